/*
 * Handles start-up and settings for the main form. StartUp shows a splash screen, checks that the
 * configured serial port exists, opens it through g_ComPort, shows the online/offline state and
 * then binds g_Config to the controls through InitControl. The constructor calls IniFileReset
 * first, so g_Config is already loaded when InitControl reads nSave, nMode, fSecond, nTimes and
 * sPath. InitControl builds g_rblMode and g_rblSave, and setFrmViewSet and getFrmViewSet read
 * them, so those two must run after it. The rest are a regex number check, an XML and binary
 * settings reader, and a routine that ends processes by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ATSCPI;
using ATMeter;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Diagnostics;
using ExcelClass;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar;
using General;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace NS_AT527
{
    public partial class AT527
    {
        /// <summary>
        /// Passes the text through Local.Text and swaps newlines for spaces, so captions such as
        /// G_sStartLog fit on one status-bar line. A positive sOffDelay sets timerTipOff's interval
        /// in milliseconds and enables it. With 0, the timer is left as it is.
        /// </summary>
        public void PrintTip(string sTip, Color ForeColor, int sOffDelay = 0)
        {
            lblTip.Text = Local.Text(sTip);
            lblTip.Text = lblTip.Text.Replace('\n', ' ');
            lblTip.ForeColor = ForeColor;
            if (sOffDelay > 0)
            {
                timerTipOff.Interval = sOffDelay;
                timerTipOff.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread from Load. Application.DoEvents lets the splash paint, and each
        /// Thread.Sleep blocks the form, about 2.5 seconds in total. The order matters: the status
        /// starts offline, then the port is checked, initialised and reported, then the model is
        /// shown, and the controls are set up only then.
        /// </summary>
        public void StartUp()
        {
            SplashScreen.Splash.ShowSplashScreen(Const.APP_VER, 4);
            Application.DoEvents();
            SplashScreen.Splash.SetStatus("Starting...._载入设置...", false);
            Thread.Sleep(500);
            // Starts from the offline look, so the status stays red unless Init reports OK.
            CtrlStatusByCom(false);
            SplashScreen.Splash.SetStatus("Checking Instrument..._与仪器建立通讯...", false);
            bool bReady = false;
            // If the configured port is not among the enumerated ports, Init is never tried and
            // bReady stays false, so the model sync is skipped.
            if (!CheckComReady())
            {
                PrintTip("Serial Port Not Found!_未找到通讯端口！", Color.Red);
                SplashScreen.Splash.Append(lblTip.Text);
            }
            else
            {
                // Only COM_STATUS_OK sets bReady. In that case m_sModel and m_sMeterRev on
                // g_ComPort are read for the splash.
                ComPort.eCOM_STATUS eStatus = g_ComPort.Init(g_Config.sComPort, g_Config.nBaud);
                switch (eStatus)
                {
                    case ComPort.eCOM_STATUS.COM_STATUS_OK:
                        string sType = ATMeter.Meter.GetName(g_ComPort.m_sModel);
                        SplashScreen.Splash.UpdateMeterInfo(g_ComPort.m_sModel, sType, g_ComPort.m_sMeterRev);
                        bReady = true;
                        SplashScreen.Splash.Append("OK");
                        break;
                    case ComPort.eCOM_STATUS.COM_STATUS_ERR_OPEN:
                    case ComPort.eCOM_STATUS.COM_STATUS_ERR_CONF:
                        SplashScreen.Splash.Append("Serial Port Cannot be Open_串行口无法打开");
                        break;
                    case ComPort.eCOM_STATUS.COM_STATUS_ERR_OFFLINE:
                        SplashScreen.Splash.Append("Offline_脱机");
                        break;
                }
                // Applies the same status to the status-bar label and tip text. For OK this also
                // prints the Ready tip.
                UpdateStatus(eStatus);
            }
            Thread.Sleep(1000);
            if (bReady)
            {
                if (!SyncInstument())
                {
                    // Clears the model label when the sync reports failure.
                    lblModel.Text = "";
                    SplashScreen.Splash.SetStatus(lblTip.Text, false);
                }
                else
                {
                    PrintTip("Ready_就绪", Color.White);
                    SplashScreen.Splash.SetStatus(lblTip.Text, false);
                }
            }
            // Runs whether or not the instrument answered, so the form can still be used and
            // configured while offline.
            InitControl();
            Localizable();
            Thread.Sleep(500);
            SplashScreen.Splash.CloseForm();
            Thread.Sleep(500);
        }

        /// <summary>
        /// Called from the constructor before InitializeComponent, so it must not touch any
        /// control. The settings file sits beside the executable. If the file is missing, the
        /// default g_Config is written first, so Load always has a file to read, and the loaded
        /// object then replaces g_Config. An empty sPath becomes StartupPath followed by year,
        /// month and day folders for today.
        /// </summary>
        private void IniFileReset()
        {
            string CurrentD = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            string ConfigFileName = CurrentD + "\\" + Const.G_SetupFileName;
            g_ConfigFile = new General.ATINI.BinFile(ConfigFileName, typeof(Config));
            if (!g_ConfigFile.FileExist())
            {
                g_ConfigFile.Save(g_Config);
            }
            g_Config = g_ConfigFile.Load() as Config;
            if (g_Config.sPath == "")
            {
                g_Config.sPath = Application.StartupPath + "\\"
                    + System.DateTime.Now.ToString("yyyy") + "\\" + System.DateTime.Now.ToString("MM") + "\\" + System.DateTime.Now.ToString("dd");
            }
        }

        /// <summary>
        /// Refills the combo item from lst and selects the entry equal to sName, or index 0 when
        /// there is no match. An empty list returns before Clear, so the existing items stay. The
        /// loop does not stop at a match, so the last duplicate wins: lst {"A","B","B"} with sName
        /// "B" gives SelectedIndex 2.
        /// </summary>
        public static void CmbAddItem(ComboBoxItem cbi, List<string> lst, string sName)
        {
            if (lst.Count == 0)
                return;

            cbi.Items.Clear();
            bool bFind = false;
            for (int i = 0; i < lst.Count; i++)
            {
                cbi.Items.Add(lst[i]);
                if (lst[i] == sName)
                {
                    cbi.Text = sName;
                    cbi.SelectedIndex = i;
                    bFind = true;
                }
            }
            if (!bFind)
                cbi.SelectedIndex = 0;
        }

        private void InitControl()
        {
            // Fallback choices, which the config indices below then override.
            rbInCsvFile.Checked = true;
            rbInterval.Checked = true;
            // The list order fixes what the config indices mean: nMode 0 is scanner, 1 Enter key,
            // 2 handler trigger and 3 interval; nSave 0 is file and 1 is Excel. The radio Click
            // handlers write the same numbers, and an index outside these ranges throws.
            g_rblMode = new List<RadioButton> { rbScanner, rbEnter, rbHandler, rbInterval };
            g_rblSave = new List<RadioButton> { rbInCsvFile, rbInExcelFile };
            txt_file.Text = g_Config.sPath;
            // Kept for SetForegroundWindow in the Enter and scanner key handlers.
            g_hMainWindow = this.Handle;
            g_rblSave[g_Config.nSave].Checked = true;
            g_rblMode[g_Config.nMode].Checked = true;
            txtSec.Text = g_Config.fSecond.ToString();
            txtTimes.Text = g_Config.nTimes.ToString();
            // Extension appended to the workbook name built when logging starts.
            VersionExcel = g_excel.ExcelVersion();
            this.Text = General.Local.Text("AT527 Series Datalogger Rev.B2_AT527系列数据记录仪 Rev.B2");
            btn_monitor.Text = General.Local.Text(this.G_sStartMonitor);
            btn_start.Text = General.Local.Text(this.G_sStartLog);
            btn_stop.Text = General.Local.Text(this.G_sStopLog);
            GroupSave.Text = General.Local.Text("Save_保存");
            GroupMode.Text = General.Local.Text("Mode_触发");

            rbInCsvFile.Text = General.Local.Text("In File_保存为文件");
            rbInExcelFile.Text = General.Local.Text("In Excel_保存为Excel文件");
            rbScanner.Text = General.Local.Text("By Scanner  Code:_扫描枪触发  编码：");
            rbEnter.Text = General.Local.Text("By Enter key_按 Enter 键触发");
            rbHandler.Text = General.Local.Text("By Handler TRIG I/O_通过外部触发");
            rbInterval.Text = General.Local.Text("Interval_间隔时间触发");

            buttonX2.Text = General.Local.Text("Browse_浏览...");
            labelX7.Text = General.Local.Text("Times (1-10000)_次数(1-10000)");
            labelX6.Text = General.Local.Text("Sec (0.2-3600)_秒(0.2-3600)");

            menuItem_setting.Text = General.Local.Text("Setting_设置");
            menuItem_About.Text = General.Local.Text("About_关于");

            // Enables only the inputs the chosen mode uses: seconds and count for interval, the
            // code box for scanner. Mode 3 leaves txtCode's enabled state unchanged.
            if (g_Config.nMode == 0)
            {
                txtSec.Enabled = false;
                txtTimes.Enabled = false;
                txtCode.Enabled = true;
            }
            else if (g_Config.nMode == 1 || g_Config.nMode == 2)
            {
                txtSec.Enabled = false;
                txtTimes.Enabled = false;
                txtCode.Enabled = false;
            }
            else if (g_Config.nMode == 3)
            {
                txtSec.Enabled = true;
                txtTimes.Enabled = true;
            }
        }

        /// <summary>
        /// Matches by substring: true when any enumerated entry contains the configured name, so
        /// "COM1" is also found inside "COM10".
        /// </summary>
        private bool InitSerialPort()
        {
            for (int i = 0; i < g_ComPort.sPortList.Count; i++)
            {
                if (g_ComPort.sPortList[i].Contains(g_Config.sComPort))
                {
                    return true;
                }
            }
            return false;
        }

        private bool CheckComReady() //检查串口是否存在
        {
            // Refreshes sPortList before it is searched.
            g_ComPort.EnumPorts();
            if (!InitSerialPort())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// OK switches the status to online. Each error status switches it to offline and shows a
        /// red tip explaining the cause.
        /// </summary>
        private void UpdateStatus(ComPort.eCOM_STATUS eStatus)
        {
            switch (eStatus)
            {
                case ComPort.eCOM_STATUS.COM_STATUS_OK:
                    CtrlStatusByCom(true);
                    break;
                case ComPort.eCOM_STATUS.COM_STATUS_ERR_CONF:
                    CtrlStatusByCom(false);
                    PrintTip("Serial Port Created Fail!_通讯端口无法配置！", Color.Red);
                    break;
                case ComPort.eCOM_STATUS.COM_STATUS_ERR_OPEN:
                    CtrlStatusByCom(false);
                    PrintTip("Serial Port Created Fail!_通讯端口无法配置，是否已经打开？", Color.Red);
                    break;
                case ComPort.eCOM_STATUS.COM_STATUS_ERR_OFFLINE:
                    CtrlStatusByCom(false);
                    PrintTip("Instument not Found!_未发现仪器，是否已经联机？", Color.Red);
                    break;
            }
        }
        /// <summary>
        /// timer2 overwrites lblSta.Text with g_ComPort.m_sStatus every 200 ms, so the text set
        /// here lasts only until the next tick. The background colour is not touched there.
        /// </summary>
        public void CtrlStatusByCom(bool bEn)
        {
            if (bEn)
            {
                lblSta.BackColor = Color.Green;
                lblSta.Text = Local.Text("Online_已联机");
                PrintTip("Ready_就绪", Color.Transparent);
            }
            else
            {
                lblSta.BackColor = Color.Red;
                lblSta.Text = Local.Text("Offline_脱机");
            }
        }

        private bool SyncInstument()
        {
            lblModel.Text = g_ComPort.m_sModel;
            return true;
        }

        public void Localizable()
        {
        }
        #region 保存界面设置
        public void setFrmViewSet()
        {
            // Keeps fos as a single snapshot by removing the old first entry before the current
            // one is added.
            if (fos.Count != 0)
            {
                fos.RemoveAt(0);
            }
            // Fallback names, used when no radio button in the group is checked. Otherwise the
            // checked control's Name is stored, and getFrmViewSet matches on that Name.
            string l_SaveInFilorInExcel = "rdbtn_in_file";
            for (int i = 0; i < g_rblSave.Count; i++)
            {
                if (g_rblSave[i].Checked)
                {
                    l_SaveInFilorInExcel = g_rblSave[i].Name;
                    break;
                }
            }
            string l_SaveToWhere = txt_file.Text;
            string l_ModeByKeyorTrigorInterval = "rdbtn_interval";
            for (int i = 0; i < g_rblMode.Count; i++)
            {
                if (g_rblMode[i].Checked)
                {
                    l_ModeByKeyorTrigorInterval = g_rblMode[i].Name;
                    break;
                }
            }
            // Stored as raw text, without the range checks btn_start_Click applies.
            string l_Sec_ = txtSec.Text;
            string l_Times = txtTimes.Text;


            SystemFrmViewSet _f = new SystemFrmViewSet()
            {
                SaveInFilorInExcel = l_SaveInFilorInExcel,
                SaveToWhere = l_SaveToWhere,
                ModeByKeyorTrigorInterval = l_ModeByKeyorTrigorInterval,
                Sec_ = l_Sec_,
                Times = l_Times
            };

            fos.Add(_f);
            // The relative path resolves against the working directory, not the executable folder
            // used by IniFileReset. FileMode.Create truncates any earlier file.
            FileStream fe = new FileStream("systemset2.smy", FileMode.Create);
            XmlSerializer xs = new XmlSerializer(typeof(List<SystemFrmViewSet>));
            xs.Serialize(fe, fos);
            fe.Close();
        }
        #endregion

        #region 读取界面设置
        /// <summary>
        /// With no file, the controls keep their current values. Only fos[0] is applied. A stored
        /// name that matches no button leaves that group unchanged. Setting Checked in code does
        /// not raise Click, so g_Config.nMode and nSave and the enabled state of the text boxes are
        /// not updated.
        /// </summary>
        public void getFrmViewSet()
        {
            if (!File.Exists("systemset2.smy"))
            {
            }
            else
            {
                int i;
                FileStream fd = new FileStream("systemset2.smy", FileMode.Open);
                XmlSerializer xs = new XmlSerializer(typeof(List<SystemFrmViewSet>));
                using (fd)
                {
                    fos = (List<SystemFrmViewSet>)xs.Deserialize(fd);
                }
                for (i = 0; i < g_rblSave.Count; i++)
                {
                    if (fos[0].SaveInFilorInExcel == g_rblSave[i].Name)
                    {
                        g_rblSave[i].Checked = true;
                        break;
                    }
                }
                txt_file.Text = fos[0].SaveToWhere;
                for (i = 0; i < g_rblMode.Count; i++)
                {
                    if (fos[0].ModeByKeyorTrigorInterval == g_rblMode[i].Name)
                    {
                        g_rblMode[i].Checked = true;
                        break;
                    }
                }
                txtSec.Text = fos[0].Sec_;
                txtTimes.Text = fos[0].Times;
            }
        }
        #endregion
        /// <summary>
        /// Returns {port name, baud}, with "COM1" and "9600" when the file is absent. The binder is
        /// built for exactly the list and element types expected. A list of exactly two entries
        /// uses the second; any other count reads the first.
        /// </summary>
        public string[] getPortRateU()
        {
            string[] l_PortRate = new string[2];
            if (!File.Exists("systemset.ini"))
            {
                l_PortRate[0] = "COM1";
                l_PortRate[1] = "9600";
                return l_PortRate;
            }
            else
            {
                FileStream fd = new FileStream("systemset.ini", FileMode.Open);
                BinaryFormatter bf = new BinaryFormatter { Binder = new General.ATINI.TypeBinder(typeof(List<SystemPortSet>), typeof(SystemPortSet)) };
                using (fd)
                {
                    fosU = (List<SystemPortSet>)bf.Deserialize(fd);
                }
                if (fosU.Count == 2)
                {
                    l_PortRate[0] = fosU[1].portname;
                    l_PortRate[1] = fosU[1].portrate;
                }
                else
                {
                    l_PortRate[0] = fosU[0].portname;
                    l_PortRate[1] = fosU[0].portrate;
                }
                return l_PortRate;
            }
        }

        /// <summary>
        /// Accepts only digit strings with at least one non-zero digit: "10" and "007" pass, while
        /// "0", "00", "", "-5" and "1.5" fail. No upper bound is checked here.
        /// </summary>
        public bool IsNumberInt(string input)
        {
            Regex g = new Regex("^[0-9]*[1-9][0-9]*$");
            if (input == "0")
            {
                return false;
            }
            return g.IsMatch(input);
        }

        /// <summary>
        /// Optional sign, digits, and an optional fraction that needs digits after the point:
        /// "0.2", "+3" and "-1.5" pass; ".5", "5." and "1e3" fail.
        /// </summary>
        public bool IsNumber(string input)
        {
            Regex g = new Regex(@"^(\-|\+)?\d+(\.\d+)?$");
            return g.IsMatch(input);
        }

        /// <summary>
        /// 结束掉Excel进程
        /// </summary>
        public void Kill()
        {
            // Ends every process whose upper-cased name is "EXCEL", whichever program started it.
            // btn_start_Click calls this before a new log begins.
            Process[] process = Process.GetProcesses();
            foreach (Process p in process)
            {
                if (p.ProcessName.ToUpper() == "EXCEL")
                {
                    p.Kill();
                }
            }
        }
    }
}

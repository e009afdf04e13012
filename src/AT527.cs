/*
 * Main form logic of a serial-port meter datalogger. btn_monitor toggles monitoring, in which
 * timer1 polls Fetch. btn_start configures the meter trigger for the checked mode and names a
 * timestamped output file. Readings then come from timer_interval, Enter/Space in ProcessCmdKey, a
 * scanned code in TxtCode_KeyPress, or the port's DataReceived handler, which timer6 polls. Every
 * reading goes through OpenExcel, which counts it, shows R/V according to func and appends a CSV
 * or workbook row unless monitoring. StopLog restores the controls, and the stop paths also close
 * the workbook, unhook DataReceived and reset the meter's trigger. g_Config and g_ComPort are
 * static and shared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ATSCPI;
using ATMeter;
using System.Runtime.InteropServices;
using System.IO.Ports;
using ExcelClass;
using System.IO;
using System.Threading;
using DevComponents.DotNetBar;
using General;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;

namespace NS_AT527
{
    public partial class AT527 : Form
    {
        private const int SW_HIDE = 0;
        private const int SW_RESTORE = 9;
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HTCAPTION = 0x2;
        /// <summary>
        /// Readings handled since the last start. OpenExcel increments it before building the row,
        /// so the first row is numbered 1, and timer_interval_Tick compares it with txtTimes.
        /// </summary>
        public int g_nCount = 0;

        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll")]
        private static extern int ReleaseCapture();

        /// <summary>
        /// Used to bring a window back to the front after the stop dialog and after key-triggered
        /// readings.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("USER32.DLL")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("USER32.DLL")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Loaded by IniFileReset, changed by the radio handlers and the start-time defaults, and
        /// written back when the form closes.
        /// </summary>
        public static Config g_Config = new Config();
        public static ComPort g_ComPort = new ComPort();
        public static General.ATINI.BinFile g_ConfigFile = null;
        /// <summary>
        /// Indices match Config.nMode and Config.nSave; both lists are built in InitControl.
        /// </summary>
        public List<RadioButton> g_rblMode = null;
        public List<RadioButton> g_rblSave = null;

        /// <summary>
        /// True from a successful start until StopLog. The Enter/Space and scanner handlers take
        /// readings only while it is set.
        /// </summary>
        public bool g_bStart { get; set; }

        public static string R_RANG { get; set; }
        public static string V_RANG { get; set; }
        /// <summary>
        /// Meter function name that decides how OpenExcel splits a reading. Refreshed when logging
        /// or monitoring starts.
        /// </summary>
        public static string func { get; set; }
        public int maxall { get; set; }

        public String PathX { get; set; }

        /// <summary>
        /// Caps txtSec at 3600 and txtTimes at 10000, then runs timer_interval at seconds × 1000
        /// ms. Convert.ToInt32 rounds half to even, so "0.25" gives 250 ms and "1.0005" gives 1000
        /// ms. The lower bound of 0.2 is enforced earlier in btn_start_Click.
        /// </summary>
        public void radio_interval()
        {
            if (Convert.ToDouble(txtSec.Text.Trim()) > 3600)
            {
                txtSec.Text = "3600";
            }
            if (Convert.ToDouble(txtTimes.Text.Trim()) > 10000)
            {
                txtTimes.Text = "10000";
            }
            timer_interval.Enabled = true;
            timer_interval.Interval = Convert.ToInt32(Convert.ToDouble(txtSec.Text.Trim()) * 1000);
        }

        public ExcelApp g_excel = new ExcelApp();
        public bool flue = false;
        public bool Kissme = true;
        public bool flower = false;
        /// <summary>
        /// Stops a second Escape from opening another confirmation while one is already shown.
        /// </summary>
        public bool g_bAskingStop = false;
        public string VersionExcel = ".xls";
        /// <summary>
        /// 0 or 1, so the DataReceived handler is added at most once and removed only if it was
        /// added. Every removal site resets it.
        /// </summary>
        public int g_nDataReceivedHooked = 0;
        /// <summary>
        /// Button state is found by comparing captions with Local.Text of these strings, so editing
        /// them changes how state is detected. While logging, btn_start shows "RUN!" instead.
        /// </summary>
        public readonly string G_sStartMonitor = "START\nMonitor_开始\n测量";
        public readonly string G_sStopMonitor = "STOP\nMonitor_停止\n测量";
        public readonly string G_sStartLog = "START\nLOG_开始\n记录";
        public readonly string G_sStopLog = "STOP\nLOG_停止\n记录";

        public AT527()
        {
            // Settings are loaded before the controls exist. The work that needs controls and the
            // window handle waits for Load.
            IniFileReset();
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            StartUp();
        }

        private void btn_start_Click(object sender, EventArgs e)
        {
            // "RUN!" in the caption marks an active log, so a second click does nothing.
            if (btn_start.Text.Contains("RUN"))
            {
                return;
            }
            timer4.Enabled = false;

            // Each failed check resets the field and the config value to a default and returns
            // without starting, so the user must press again. For example, "0.1" shows the
            // too-small message and sets txtSec to "0.2".
            if (!this.IsNumber(txtSec.Text.Trim()))
            {
                MessageBox.Show("The cycle input is incorrect!");
                txtSec.Text = "0.5";
                g_Config.fSecond = 0.5;
                return;
            }
            if (Convert.ToDouble(txtSec.Text.Trim()) < 0.2)
            {
                MessageBox.Show("Periodic too small error");
                txtSec.Text = "0.2";
                g_Config.fSecond = 0.2;
                return;
            }

            if (!IsNumberInt(txtTimes.Text.Trim()))
            {
                MessageBox.Show("The number of group input is incorrect.");
                txtTimes.Text = "1000";
                g_Config.nTimes = 1000;
                return;
            }

            // Stores the meter's reply to the terminator query on the port object before any other
            // command is sent.
            g_ComPort.m_sTerminator = g_ComPort.SendCommandA("syst:term?", 50);

            // Sets the caption that marks logging; this method, ConfirmStopLog and timer2 all
            // check it.
            btn_start.Text = "RUN!";
            btn_stop.BackColor = Color.OrangeRed;
            Thread.Sleep(20);
            g_ComPort.SetMeasurePage();
            Kill();
            Thread.Sleep(100);
            func = g_ComPort.GetFunction();
            Thread.Sleep(100);
            btn_monitor.Text = General.Local.Text(this.G_sStartMonitor);
            rbInCsvFile.Enabled = false;
            rbInExcelFile.Enabled = false;
            txt_file.Enabled = false;
            buttonX2.Enabled = false;
            labelX3.Enabled = false;
            labelX4.Enabled = false;
            this.contextMenuStrip1.Enabled = false;
            Kissme = true;
            txtSec.Enabled = false;
            txtTimes.Enabled = false;
            g_bStart = true;
            // Turning monitoring off makes OpenExcel write rows from now on.
            timer1.Enabled = false;
            g_ComPort.SetTriggerSource("ext");
            Thread.Sleep(40);
            g_nCount = 0;
            for (int j = 0; j < g_rblMode.Count; j++)
            {
                if (g_rblMode[j].Checked)
                {
                    // Both conditions hold here, since g_nCount was just reset and timer1
                    // disabled, so a new file name is made on every start.
                    if (g_nCount == 0)//every time
                    {
                        if (!timer1.Enabled)
                        {
                            // Creates the folder if it is missing. The time part of the name uses
                            // hyphens, which keeps it a valid Windows file name, and the invariant
                            // culture keeps the digits stable.
                            if (!System.IO.Directory.Exists(txt_file.Text))
                                System.IO.Directory.CreateDirectory(txt_file.Text);
                            if (rbInExcelFile.Checked)
                            {
                                g_sExcelPath = txt_file.Text + "\\" + System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + VersionExcel;
                            }
                            else
                            {
                                g_sCSVPath = txt_file.Text + "\\" + System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + ".csv";
                            }
                        }
                    }

                    setctr(true);

                    // j is the g_rblMode index. 3 interval, 1 Enter and 0 scanner switch the meter
                    // to internal trigger with fetched results. 2 handler switches it to external
                    // trigger with automatic sending and reads through DataReceived.
                    switch (j)
                    {
                        case 3:
                            g_ComPort.m_ReceiveEventFlag = true;
                            Thread.Sleep(50);
                            g_ComPort.SetTriggerSource("int");
                            Thread.Sleep(50);
                            g_ComPort.SetResultSend("fetch");
                            Thread.Sleep(50);
                            // Result discarded; logging begins with the first timer_interval tick.
                            g_ComPort.Fetch();
                            // Only the active mode's button stays enabled, so the mode cannot
                            // change during a log.
                            rbInterval.Enabled = true;
                            rbHandler.Enabled = false;
                            rbEnter.Enabled = false;
                            rbScanner.Enabled = false;
                            radio_interval();
                            break;
                        case 2:
                            Application.DoEvents();
                            g_ComPort.SetTriggerSource("ext");
                            Thread.Sleep(200);
                            g_ComPort.SetResultSend("auto");
                            if (g_nDataReceivedHooked == 0)
                            {
                                g_ComPort.m_port.DataReceived += new SerialDataReceivedEventHandler(g_ComPort.DataReceived);
                                g_nDataReceivedHooked = 1;
                            }
                            rbInterval.Enabled = false;
                            rbHandler.Enabled = true;
                            rbEnter.Enabled = false;
                            rbScanner.Enabled = false;
                            // Drops stale bytes before timer6 starts polling m_sRead every 10 ms.
                            g_ComPort.m_port.DiscardInBuffer();
                            timer6.Enabled = true;
                            g_ComPort.m_ReceiveEventFlag = false;
                            break;
                        case 1:
                            Application.DoEvents();
                            g_ComPort.m_ReceiveEventFlag = true;
                            Thread.Sleep(50);
                            g_ComPort.SetTriggerSource("int");
                            Thread.Sleep(50);
                            g_ComPort.SetResultSend("fetch");
                            rbInterval.Enabled = false;
                            rbHandler.Enabled = false;
                            rbEnter.Enabled = true;
                            rbScanner.Enabled = false;
                            break;
                        case 0:
                            Application.DoEvents();
                            g_ComPort.m_ReceiveEventFlag = true;
                            Thread.Sleep(50);
                            g_ComPort.SetTriggerSource("int");
                            Thread.Sleep(50);
                            g_ComPort.SetResultSend("fetch");
                            rbInterval.Enabled = false;
                            rbHandler.Enabled = false;
                            rbEnter.Enabled = false;
                            rbScanner.Enabled = true;
                            txtCode.Text = "";
                            txtCode.Focus();
                            break;
                    }
                    // Only the first checked mode is set up.
                    return;
                }
            }

        }

        public delegate string UpdateMainForm();
        public void Delegate_UpdateCtrl(String s)
        {

        }

        /// <summary>
        /// Runs on Escape, and only while logging with no dialog already open. Yes sets the
        /// external trigger, stops and closes the workbook in Excel mode. No re-enables timer4 and
        /// keeps logging.
        /// </summary>
        private void ConfirmStopLog()
        {
            timer4.Enabled = false;
            if (btn_start.Text.Contains("RUN"))
            {
                if (!g_bAskingStop)
                {
                    g_bAskingStop = true;
                    DialogResult r = MessageBox.Show("Do you decide to stop？", "STOP",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Re-activates whichever window is foreground once the dialog closes.
                    g_hForeground = GetForegroundWindow();
                    SetForegroundWindow(g_hForeground);
                    if (r == System.Windows.Forms.DialogResult.Yes)
                    {
                        g_ComPort.SetTriggerSource("ext");
                        StopLog("");
                        if (rbInExcelFile.Checked)
                        {
                            g_excel.CloseApp(g_sExcelPath);
                        }
                        g_bAskingStop = false;
                    }
                    else
                    {
                        g_bAskingStop = false;
                        timer4.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Stops when the status label contains "error", which timer2 sets for a closed port. An
        /// "error" fetch skips the tick without counting. With Times 10, rows 1 to 10 are logged;
        /// on the eleventh tick g_nCount is 10 and 10 &lt; 11 holds, so that reading is dropped and
        /// logging stops.
        /// </summary>
        private void timer_interval_Tick(object sender, EventArgs e)
        {
            if (lblSta.Text.ToLower().Contains("error"))
            {
                timer_interval.Enabled = false;
                StopLog("");
            }
            else
            {
                string value = g_ComPort.Fetch();
                if (value == "error")
                {
                    return;
                }
                if (Convert.ToInt32(txtTimes.Text.Trim()) < g_nCount + 1)
                {
                    Thread.Sleep(50);
                    g_ComPort.SetTriggerSource("int");
                    Thread.Sleep(50);
                    g_ComPort.SetResultSend("fetch");
                    StopLog("");
                    timer_interval.Enabled = false;
                    StopLog("");
                    if (rbInExcelFile.Checked)
                    {
                        g_excel.CloseApp(g_sExcelPath);
                    }
                }
                else
                    OpenExcel(value, "");
            }
        }

        public void getFetchData()
        {

        }

        /// <summary>
        /// Counts the reading, then shows it: RV splits "R,V", RESISTANCE shows only R and VOLTAGE
        /// only V. The absent quantity is stored as "1.0E+9", and an unknown func writes empty
        /// values. Rows are written only while timer1 is off, but g_nCount still rises while
        /// monitoring. For example, RV with "1.2E+3,5.0E+0" shows "1.2kohm" and "5.0V" and stores
        /// the raw strings.
        /// </summary>
        public void OpenExcel(string value, string sn)
        {
            g_nCount += 1;
            switch (func.ToUpper())
            {
                case "RV":
                    lbl_Rshow.Text = convertValueR(value.Split(',')[0]);
                    lbl_Vshow.Text = convertValueV(value.Split(',')[1]);
                    break;
                case "RESISTANCE":
                    lbl_Rshow.Text = convertValueR(value.Split(',')[0]);
                    lbl_Vshow.Text = "------";
                    break;
                case "VOLTAGE":
                    lbl_Vshow.Text = convertValueV(value.Split(',')[0]);
                    lbl_Rshow.Text = "------";
                    break;
            }
            string r = "";
            string v = "";
            if (func.ToUpper() == "RV")
            {
                r = value.Split(',')[0];
                v = value.Split(',')[1];
            }
            else if (func.ToUpper() == "RESISTANCE")
            {
                r = value.Split(',')[0];
                v = "1.0E+9";
            }
            else if (func.ToUpper() == "VOLTAGE")
            {
                r = "1.0E+9";
                v = value.Split(',')[0];
            }
            if (!timer1.Enabled)
            {
                string[] row1;
                // A non-empty scan code is inserted as the second column, after the count.
                if (sn.Length == 0)
                {
                    row1 = new string[] { g_nCount.ToString(), System.DateTime.Now.ToString("yyyy-MM-dd"),
                        System.DateTime.Now.ToString("HH:mm:ss"), r, v };
                }
                else
                {
                    row1 = new string[] { g_nCount.ToString(), sn,System.DateTime.Now.ToString("yyyy-MM-dd"),
                        System.DateTime.Now.ToString("HH:mm:ss"), r, v };
                }

                // The CSV file when In File is checked, otherwise the workbook, using g_nCount as
                // the row position.
                if (!rbInCsvFile.Checked)
                    g_excel.OpenExcel(g_sExcelPath, row1, g_nCount);
                else
                    g_excel.SaveCSV(row1, g_sCSVPath);

                lblLogNo.Text = "LOG NO. " + g_nCount.ToString();
            }
        }

        /// <summary>
        /// Splits at 'E' into mantissa and exponent. "+0", "+3" and "-3" append ohm, kohm and mohm
        /// without rescaling, so "12.5E+3" gives "12.5kohm". Any other exponent, or a value with no
        /// 'E' (the [1] index throws and is caught), gives "------", as "1.0E+9" does.
        /// </summary>
        public string convertValueR(string krange)
        {
            string lr = "errorR";
            string k = "9";
            try
            {
                lr = krange.Split('E')[0];
                k = krange.Split('E')[1];
            }
            catch
            {
                k = "9";
                lr = "errorR";
            }

            switch (k)
            {
                case "+0":
                    lr += "ohm";
                    break;
                case "+3":
                    lr += "kohm";
                    break;
                case "-3":
                    lr += "mohm";
                    break;
                default:
                    lr = "------";
                    break;
            }
            return lr;
        }

        /// <summary>
        /// Like convertValueR, but only the exponent "+0" is shown, with "V"; anything else gives
        /// "------".
        /// </summary>
        public string convertValueV(string krange)
        {
            string lv = "errorV";
            string k = "9";
            try
            {
                lv = krange.Split('E')[0];
                k = krange.Split('E')[1];
            }
            catch
            {
                k = "9";
                lv = "errorV";
            }
            switch (k)
            {
                case "+0":
                    lv += "V";
                    break;
                default:
                    lv = "------";
                    break;
            }
            return lv;
        }

        /// <summary>
        /// Pads with zeros to t decimal places: "3" with t=2 gives "3.00", and "3.1" with t=3 gives
        /// "3.100". A value that already has more decimals is returned unchanged, not truncated.
        /// </summary>
        public string addRtValue(string li, int t)
        {
            int DestII;
            if (li.IndexOf(".") < 0)
            {
                li += ".";
                for (int DestI = 0; DestI < t; DestI++)
                {
                    li += "0";
                }
                return li;
            }
            else
            {
                DestII = li.Length - li.IndexOf(".") - 1;
                DestII = t - DestII;
                for (int DestI = 0; DestI < DestII; DestI++)
                {
                    li += "0";
                }
                return li;
            }
        }


        private void btn_stop_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets only the UI state and the timers. Callers send the meter commands, close the
        /// workbook and unhook the handler.
        /// </summary>
        public  void StopLog(string st)
        {
            rbInterval.Enabled = true;
            rbHandler.Enabled = true;
            rbEnter.Enabled = true;
            rbScanner.Enabled = true;
            txtSec.Enabled = true;
            txtTimes.Enabled = true;
            g_bStart = false;
            timer1.Enabled = false;
            btn_start.Text = General.Local.Text(G_sStartLog);
            timer_interval.Enabled = false;
            timer4.Enabled = false;
            timer6.Enabled = false;
            rbInCsvFile.Enabled = true;
            rbInExcelFile.Enabled = true;
            txt_file.Enabled = true;
            buttonX2.Enabled = true;
            this.contextMenuStrip1.Enabled = true;
            labelX3.Enabled = true;
            labelX4.Enabled = true;
        }

        private void btn_start_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        public void StopLogTimer4(string st)
        {
            timer4.Enabled = false;
        }
        /// <summary>
        /// Sees keys at form level before the focused control does. It returns false, so every key
        /// still goes on to its normal handling. In scanner mode, Return only re-activates the
        /// window here, and TxtCode_KeyPress then takes the reading.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            const int WM_KEYDOWN = 0x100;
            const int WM_SYSKEYDOWN = 0x104;
            if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        ConfirmStopLog();
                        break;
                    case Keys.Return:
                    case Keys.Space:
                        if (rbEnter.Checked && g_bStart)
                        {
                            this.TopMost = true;
                            btn_start.Text = "RUN!";
                            string value = g_ComPort.Fetch();
                            if (value == "error")
                            {
                                break;
                            }
                            OpenExcel(value, "");
                        }
                        // Runs on every Return or Space, whether or not a reading was taken.
                        SetForegroundWindow(this.g_hMainWindow);
                        break;
                }
            }
            return false;
        }

        public IntPtr g_hMainWindow;
        public IntPtr Handle2;
        public IntPtr g_hForeground;
        public IntPtr Handle4;

        /// <summary>
        /// The caption decides which way it toggles. Start resets the count, stops any interval
        /// log, sets internal trigger with fetch, reads ranges and function, and starts timer1. It
        /// also closes the workbook and unhooks DataReceived, because monitoring uses polled Fetch
        /// instead. Stop sets the external trigger and calls StopLog.
        /// </summary>
        private void btn_monitor_Click(object sender, EventArgs e)
        {

            if (btn_monitor.Text == General.Local.Text(this.G_sStartMonitor))
            {
                g_ComPort.m_sTerminator = g_ComPort.SendCommandA("syst:term?", 70);

                g_nCount = 0;
                timer_interval.Enabled = false;
                btn_start.Text = General.Local.Text(G_sStartLog);
                Thread.Sleep(20);
                g_ComPort.SetTriggerSource("int");
                Thread.Sleep(20);
                g_ComPort.SetResultSend("fetch");
                Thread.Sleep(20);
                R_RANG = g_ComPort.GetResistanceRange();
                Thread.Sleep(20);
                V_RANG = g_ComPort.GetVoltageRange();
                Thread.Sleep(20);
                func = g_ComPort.GetFunction();
                g_ComPort.m_ReceiveEventFlag = true;
                timer1.Enabled = true;
                if (rbInExcelFile.Checked)
                {
                    g_excel.CloseApp(g_sExcelPath);
                }
                if (g_nDataReceivedHooked == 1)
                {
                    g_ComPort.m_port.DataReceived -= new SerialDataReceivedEventHandler(g_ComPort.DataReceived);
                    g_nDataReceivedHooked = 0;
                }
                labelX3.Enabled = false;
                labelX4.Enabled = false;
                this.contextMenuStrip1.Enabled = false;
                btn_monitor.Text = General.Local.Text(this.G_sStopMonitor);
            }
            else if (btn_monitor.Text == General.Local.Text(this.G_sStopMonitor))
            {
                Thread.Sleep(20);
                g_ComPort.SetTriggerSource("ext");
                // timer2 re-enables the button within 200 ms unless the status contains "error".
                btn_monitor.Enabled = false;
                timer1.Enabled = false;
                btn_monitor.Text = General.Local.Text(this.G_sStartMonitor);
                StopLog("");
                flower = false;
            }
        }

        /// <summary>
        /// Monitoring poll every 200 ms. An error stops polling and shows a message. OpenExcel
        /// updates the labels and counter, but writes no row while timer1 runs.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            string value = g_ComPort.Fetch();

            if (value == "error")
            {
                timer1.Enabled = false;
                MessageBox.Show("btn_monitor_error");
            }
            else
                OpenExcel(value, "");
        }

        /// <summary>
        /// Enabled from the designer, so it runs every 200 ms for the life of the form. It
        /// overwrites tip and status text set elsewhere. Any "error" in the status, including the
        /// closed-port text, disables start and monitor, and timer_interval_Tick reads the same
        /// label.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {

            if (g_ComPort.IsOpen())
            {
                lblTip.Text = " COM Port： " + g_ComPort.m_sPort + "   baud rate： " + g_ComPort.m_nBaud.ToString();
            }
            lblSta.Text = g_ComPort.m_sStatus;
            if (!g_ComPort.IsOpen())
            {
                lblSta.Text = "Unconnected Instrument Error)";
            }

            if (lblSta.Text.ToLower().Contains("error"))
            {
                btn_start.Enabled = false;
                btn_monitor.Enabled = false;
            }
            else
            {
                btn_start.Enabled = true;
                btn_monitor.Enabled = true;
            }

            // Green while a button offers "start", pink while it offers "stop".
            if (btn_monitor.Text.ToUpper().Contains(General.Local.Text(this.G_sStartMonitor).ToUpper()))
            {
                btn_monitor.BackColor = Color.FromArgb(205, 255, 205);
            }
            else
            {
                btn_monitor.BackColor = Color.FromArgb(255, 153, 205);
            }

            if (btn_start.Text.ToUpper().Contains(General.Local.Text(this.G_sStartLog)))
            {
                btn_start.BackColor = Color.FromArgb(205, 255, 205);
                btn_stop.BackColor = Color.FromArgb(255, 153, 205);
            }
            else
            {
                btn_stop.BackColor = Color.FromArgb(205, 255, 205);
                btn_start.BackColor = Color.FromArgb(255, 153, 205);
            }
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
            {
                // Used only by the next start, where the output file name is built.
                txt_file.Text = folder.SelectedPath;
            }
        }

        private void timer4_Tick(object sender, EventArgs e)
        {
        }

        private void setctr(Boolean st)
        {
            timer4.Enabled = st;
        }

        /// <summary>
        /// Handler mode. m_sRead is filled by g_ComPort's DataReceived handler hooked at start.
        /// Only the first two comma fields are kept, so "1.2E+0,3.4E+0,x" becomes "1.2E+0,3.4E+0".
        /// Clearing m_sRead afterwards makes each reply logged once.
        /// </summary>
        private void timer6_Tick(object sender, EventArgs e)
        {
            if (g_ComPort.m_sRead == "" || g_ComPort.m_sRead.Contains("error"))
            {
                return;
            }
            string value = g_ComPort.m_sRead.Split(',')[0] + "," + g_ComPort.m_sRead.Split(',')[1];
            btn_start.Text = "RUN!";
            OpenExcel(value, "");
            g_ComPort.m_sRead = "";
        }

        private System.Windows.Forms.Timer timer_interval;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.Timer timer5;
        private System.Windows.Forms.Timer timer6;
        private System.Windows.Forms.Timer timer7;
        private System.Windows.Forms.Timer timer8;
        /// <summary>
        /// Tick counter for timer8; it is never reset in the code shown.
        /// </summary>
        private int Smy = 0;


        public List<SystemFrmViewSet> fos = new List<SystemFrmViewSet>();
        public List<SystemPortSet> fosU = new List<SystemPortSet>();

        private void aboutToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            AboutForm f = new AboutForm();
            f.ShowDialog();
        }

        private void exitToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Saves the view settings before Close, which then runs AT527_FormClosing.
            setFrmViewSet();
            this.Close();
        }

        private void settingsToolStripMenuItem_Click_1(object sender, EventArgs e)
        {

        }

        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            setFrmViewSet();
            this.Close();
        }

        private void miniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Performs the same teardown as FormClosing. this.Close then raises FormClosing, which
        /// repeats StopLog and the port checks.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            setFrmViewSet();
            StopLog("");
            if (rbInExcelFile.Checked)
            {
                g_excel.CloseApp(g_sExcelPath);
            }
            if (g_nDataReceivedHooked == 1)
            {
                g_ComPort.m_port.DataReceived -= new SerialDataReceivedEventHandler(g_ComPort.DataReceived);
                g_nDataReceivedHooked = 0;
            }
            if (g_ComPort.IsOpen())
            {
                g_ComPort.SendData("func RV", 200);
                g_ComPort.SendData("sample:rate slow", 200);
                Thread.Sleep(50);
                g_ComPort.SetTriggerSource("int");
                Thread.Sleep(50);
                g_ComPort.SetResultSend("fetch");
                g_ComPort.Close();
            }
            this.Close();
        }

        public string g_sExcelPath;
        public string g_sCSVPath;

        /// <summary>
        /// Clears m_sRead on every tick for 100 ticks, then hands over to timer6; at 10 ms that is
        /// about one second of discarded input. Because Smy keeps its value, re-enabling timer8
        /// later hands over on the first tick.
        /// </summary>
        private void timer8_Tick(object sender, EventArgs e)
        {
            g_ComPort.m_sRead = "";
            if (Smy >= 100)
            {
                timer8.Enabled = false;
                timer6.Enabled = true;
                return;
            }
            Smy += 1;
        }

        /// <summary>
        /// Stops at once, with no confirmation. It closes the workbook in Excel mode, unhooks
        /// DataReceived, and returns the meter to internal trigger with fetch, so monitoring and
        /// Enter-mode fetches work next.
        /// </summary>
        private void btn_stop_Click_3(object sender, EventArgs e)
        {
            StopLog("");
            if (rbInExcelFile.Checked)
            {
                g_excel.CloseApp(g_sExcelPath);
            }
            if (g_nDataReceivedHooked == 1)
            {
                g_ComPort.m_port.DataReceived -= new SerialDataReceivedEventHandler(g_ComPort.DataReceived);
                g_nDataReceivedHooked = 0;
            }
            btn_stop.BackColor = Color.Green;
            btn_start.Text = General.Local.Text(this.G_sStartLog);
            Thread.Sleep(50);
            g_ComPort.SetTriggerSource("int");
            Thread.Sleep(50);
            g_ComPort.SetResultSend("fetch");
        }

        private void settingToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ComSetForm f = new ComSetForm();
            f.ShowDialog();
        }

        private void aboutToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            AboutForm f = new AboutForm();
            f.ShowDialog();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
        }


        private bool english = false;

        /// <summary>
        /// Each mode and save handler writes the index matching the g_rblMode or g_rblSave order,
        /// so the config saved on close restores the same choice.
        /// </summary>
        private void rdbtn_in_file_Click(object sender, EventArgs e)
        {
            g_Config.nSave = 0;
        }

        private void rdbtn_in_excel_Click_1(object sender, EventArgs e)
        {
            g_Config.nSave = 1;
        }

        private void rdbtn_enter_key_Click(object sender, EventArgs e)
        {
            g_Config.nMode = 1;
            txtSec.Enabled = false;
            txtTimes.Enabled = false;
            txtCode.Enabled = false;
        }

        private void rdbtn_trig_Click(object sender, EventArgs e)
        {
            g_Config.nMode = 2;
            txtSec.Enabled = false;
            txtTimes.Enabled = false;
            txtCode.Enabled = false;
        }

        private void rdbtn_interval_Click(object sender, EventArgs e)
        {
            g_Config.nMode = 3;
            txtSec.Enabled = true;
            txtTimes.Enabled = true;
            txtCode.Enabled = false;
        }

        private void RbScanner_Click(object sender, EventArgs e)
        {
            g_Config.nMode = 0;
            txtSec.Enabled = false;
            txtTimes.Enabled = false;
            txtCode.Enabled = true;
            txtCode.Focus();
        }

        private void TxtCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && txtCode.Text.Trim() != "")
            {
                if (g_bStart)
                {
                    this.TopMost = true;
                    btn_start.Text = "RUN!";
                    string value = g_ComPort.Fetch();
                    if (value == "error")
                    {
                        return;
                    }
                    OpenExcel(value, txtCode.Text);
                    txtCode.Text = "";
                }
                SetForegroundWindow(this.g_hMainWindow);
            }
        }

        /// <summary>
        /// Teardown order: UI stop, workbook close, unhook, then, if the port is open, restore the
        /// meter (RV function, slow sampling, internal trigger, fetch) and close it. The config is
        /// saved whether or not the port was open, and ExitThread runs last.
        /// </summary>
        private void AT527_FormClosing(object sender, FormClosingEventArgs e)
        {

            StopLog("");
            if (rbInExcelFile.Checked)
            {
                g_excel.CloseApp(g_sExcelPath);
            }
            if (g_nDataReceivedHooked == 1)
            {
                g_ComPort.m_port.DataReceived -= new SerialDataReceivedEventHandler(g_ComPort.DataReceived);
                g_nDataReceivedHooked = 0;
            }
            if (g_ComPort.IsOpen())
            {
                g_ComPort.SendData("func RV", 200);
                g_ComPort.SendData("sample:rate slow", 200);
                Thread.Sleep(50);
                g_ComPort.SetTriggerSource("int");
                Thread.Sleep(50);
                g_ComPort.SetResultSend("fetch");
                g_ComPort.Close();
            }
            // A saved path replaces the date-folder default that IniFileReset would otherwise
            // build.
            g_Config.sPath = txt_file.Text;
            g_ConfigFile.Save(g_Config);
            Application.ExitThread();


        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using General;

namespace NS_AT527
{
    // The Setting dialog: the serial port and baud rate of the meter.
    public class ComSetForm : Form
    {
        /// <summary>
        /// The baud rates offered. The saved rate from g_Config.nBaud is preselected.
        /// </summary>
        private static readonly List<string> g_lstBaud = new List<string> { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" };
        private readonly ComboBoxItem m_cbiPort = new ComboBoxItem();
        private readonly ComboBoxItem m_cbiBaud = new ComboBoxItem();

        public ComSetForm()
        {
            Text = Local.Text("Setting_设置");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 100);
            Bar bar = new Bar { Dock = DockStyle.Top, Height = 44 };
            bar.Items.AddRange(new BaseItem[]
            {
                new LabelItem { Text = Local.Text("COM Port_通讯端口") }, m_cbiPort,
                new LabelItem { Text = Local.Text("Baud rate_波特率") }, m_cbiBaud
            });
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(360, 60, 90, 30) };
            Button btnCancel = new Button { Text = Local.Text("Cancel_取消"), DialogResult = DialogResult.Cancel, Bounds = new Rectangle(460, 60, 90, 30) };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { bar, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // Ports are rescanned each time the dialog opens, so an adapter plugged in since the
            // last scan is listed.
            AT527.g_ComPort.EnumPorts();
            AT527.CmbAddItem(m_cbiPort, AT527.g_ComPort.sPortList, AT527.g_Config.sComPort);
            AT527.CmbAddItem(m_cbiBaud, g_lstBaud, AT527.g_Config.nBaud.ToString());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // When no port is present nothing is selected, and the saved port is kept.
            if (m_cbiPort.SelectedIndex >= 0)
            {
                AT527.g_Config.sComPort = m_cbiPort.Text;
            }
            // Settings are saved before connecting, so the choice is kept even if Init fails.
            // Init's outcome is left in g_ComPort.m_sStatus.
            AT527.g_Config.nBaud = Convert.ToInt32(m_cbiBaud.Text);
            AT527.g_ConfigFile.Save(AT527.g_Config);
            AT527.g_ComPort.Init(AT527.g_Config.sComPort, AT527.g_Config.nBaud);
        }
    }
}

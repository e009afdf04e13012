using System.Drawing;
using System.Windows.Forms;
using General;

namespace SplashScreen
{
    // The start-up window: shows each step of AT527.StartUp, then closes.
    public static class Splash
    {
        private static Form m_form = null;
        private static Label m_lblStatus = null;
        private static Label m_lblMeter = null;
        private static ProgressBar m_progress = null;

        /// <summary>
        /// nSteps becomes the bar's maximum. Later steps beyond it leave the bar full.
        /// </summary>
        public static void ShowSplashScreen(string sVersion, int nSteps)
        {
            m_form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                ClientSize = new Size(480, 180),
                BackColor = Color.FromArgb(0, 84, 147),
                ForeColor = Color.White
            };
            Label lblTitle = new Label
            {
                Text = Local.Text("AT527 Series Datalogger_AT527系列数据记录仪") + "  " + sVersion,
                Font = new Font("Arial", 14F, FontStyle.Bold),
                Bounds = new Rectangle(20, 20, 440, 36)
            };
            m_lblMeter = new Label { Bounds = new Rectangle(20, 70, 440, 28) };
            m_lblStatus = new Label { Bounds = new Rectangle(20, 104, 440, 40) };
            m_progress = new ProgressBar { Maximum = nSteps, Bounds = new Rectangle(20, 150, 440, 14) };
            m_form.Controls.AddRange(new Control[] { lblTitle, m_lblMeter, m_lblStatus, m_progress });
            // Show does not block. DoEvents lets the window paint before the caller's next step
            // runs on the same thread.
            m_form.Show();
            Application.DoEvents();
        }

        // Each status is a new step, unless bSameStep.
        public static void SetStatus(string sText, bool bSameStep)
        {
            m_lblStatus.Text = Local.Text(sText);
            // Setting Value above Maximum throws ArgumentOutOfRangeException, so any extra steps
            // stop at a full bar.
            if (!bSameStep && m_progress.Value < m_progress.Maximum)
            {
                m_progress.Value++;
            }
            Application.DoEvents();
        }

        public static void Append(string sText)
        {
            m_lblStatus.Text += "  " + Local.Text(sText);
            Application.DoEvents();
        }

        public static void UpdateMeterInfo(string sModel, string sType, string sRev)
        {
            m_lblMeter.Text = sModel + "  " + sType + "  Rev. " + sRev;
            Application.DoEvents();
        }

        /// <summary>
        /// Call this only after ShowSplashScreen and only once, because m_form is null afterwards.
        /// </summary>
        public static void CloseForm()
        {
            m_form.Close();
            m_form.Dispose();
            m_form = null;
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using General;

namespace NS_AT527
{
    /// <summary>
    /// The About dialog: product caption and program revision, closed with OK.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            Text = Local.Text("About_关于");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 150);
            Label lblName = new Label
            {
                Text = Local.Text("AT527 Series Datalogger_AT527系列数据记录仪"),
                Font = new Font("Arial", 12F, FontStyle.Bold),
                Bounds = new Rectangle(20, 20, 380, 30)
            };
            Label lblVersion = new Label { Text = Const.APP_VER, Bounds = new Rectangle(20, 56, 380, 24) };
            // Under ShowDialog, a button with DialogResult OK closes the dialog. AcceptButton
            // below lets Enter do the same.
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(310, 104, 90, 30) };
            Controls.AddRange(new Control[] { lblName, lblVersion, btnOK });
            AcceptButton = btnOK;
        }
    }
}

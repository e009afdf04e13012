using System.IO;
using System.Linq;
using System.Windows.Forms;
using ATSCPI;
using DevComponents.DotNetBar;
using General.ATINI;
using NS_AT527;
using Xunit;

namespace AT527.Tests
{
    [Collection("meter")]
    public class ConnectTests
    {
        private readonly MeterStandIn m_meter;

        public ConnectTests(MeterStandIn meter)
        {
            m_meter = meter;
        }

        [Fact]
        public void FormStartsWithoutMeterAndWritesItsSettings()
        {
            // COM1 is taken to have no meter. The form must still start, disable measuring and
            // write its settings file.
            using (NS_AT527.AT527 form = Harness.StartForm("COM1", Harness.NewLogFolder()))
            {
                Assert.True(File.Exists(Harness.SettingsFile));
                Assert.Equal("AT527 Series Datalogger Rev.B2", form.Text);
                Assert.Equal("Serial Port Not Found!", Harness.StatusItem(form, "lblTip").Text);
                Assert.Equal("Unconnected Instrument Error)", Harness.StatusItem(form, "lblSta").Text);
                Assert.False(Harness.Find<Button>(form, "btn_start").Enabled || Harness.Find<Button>(form, "btn_monitor").Enabled);
                form.Close();
            }
        }

        [Fact]
        public void FormConnectsToMeter()
        {
            using (NS_AT527.AT527 form = Harness.StartForm(MeterStandIn.Port, Harness.NewLogFolder()))
            {
                Assert.Equal("AT527", Harness.StatusItem(form, "lblModel").Text);
                Assert.Equal("Online", Harness.StatusItem(form, "lblSta").Text);
                Assert.Equal(" COM Port： " + MeterStandIn.Port + "   baud rate： 9600", Harness.StatusItem(form, "lblTip").Text);
                form.Close();
            }
            // Closing the form must release the shared port.
            Assert.False(NS_AT527.AT527.g_ComPort.IsOpen());
        }

        [Fact]
        public void InitReportsEachOutcome()
        {
            ComPort port = new ComPort();
            Assert.Equal(ComPort.eCOM_STATUS.COM_STATUS_OK, port.Init(MeterStandIn.Port, 9600));
            Assert.Equal("AT527", port.m_sModel);
            Assert.Equal("1.0.0", port.m_sMeterRev);
            Assert.Equal("Online", port.m_sStatus);
            // Baud 0 is refused by the BaudRate setter before the port is opened.
            Assert.Equal(ComPort.eCOM_STATUS.COM_STATUS_ERR_CONF, port.Init(MeterStandIn.Port, 0));
            Assert.Equal(ComPort.eCOM_STATUS.COM_STATUS_ERR_OPEN, port.Init("/dev/ttyUSB_absent", 9600));
            m_meter.WhileStopped(() => Assert.Equal(ComPort.eCOM_STATUS.COM_STATUS_ERR_OFFLINE, port.Init(MeterStandIn.Port, 9600)));
            Assert.False(port.IsOpen());
            // On a closed port WriteLine throws InvalidOperationException. Fetch turns it into
            // "error", and m_sStatus is set to "error" too.
            Assert.Equal("error", port.Fetch());
            Assert.Equal("error", port.m_sStatus);
        }

        [Fact]
        public void SettingDialogStoresPortAndConnects()
        {
            string sFile = Path.GetTempFileName();
            // Points the settings at a temporary file so the program's own settings file is not
            // touched.
            NS_AT527.AT527.g_ConfigFile = new BinFile(sFile, typeof(Config));
            NS_AT527.AT527.g_Config = new Config();
            NS_AT527.AT527.g_ComPort.Close();
            using (ComSetForm dialog = new ComSetForm())
            {
                dialog.Show();
                // The Bar hosts the combo boxes as child controls in the order added: port first,
                // then baud.
                ComboBox[] combos = dialog.Controls.OfType<Bar>().Single().Controls.OfType<ComboBox>().ToArray();
                Assert.Equal("9600", combos[1].Text);
                combos[0].SelectedItem = MeterStandIn.Port;
                combos[1].SelectedItem = "19200";
                ((Button)dialog.AcceptButton).PerformClick();
            }
            Assert.Equal(MeterStandIn.Port, NS_AT527.AT527.g_Config.sComPort);
            // Reloading from the file shows that the dialog saved before connecting.
            Assert.Equal(19200, ((Config)new BinFile(sFile, typeof(Config)).Load()).nBaud);
            Assert.True(NS_AT527.AT527.g_ComPort.IsOpen());
            Assert.Equal(19200, NS_AT527.AT527.g_ComPort.m_nBaud);
            NS_AT527.AT527.g_ComPort.Close();
        }
    }
}

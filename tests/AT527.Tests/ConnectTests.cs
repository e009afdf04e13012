using System.IO;
using System.Linq;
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
            using (NS_AT527.AT527 form = Harness.StartForm("COM1", Harness.NewLogFolder()))
            {
                Assert.True(File.Exists(Harness.SettingsFile));
                Assert.Equal("AT527 Series Datalogger Rev.B2", form.Text);
                Assert.Equal("Serial Port Not Found!", Harness.StatusItem(form, "lblTip").Text);
                Assert.Equal("Unconnected Instrument Error)", Harness.StatusItem(form, "lblSta").Text);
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
            Assert.False(NS_AT527.AT527.g_ComPort.IsOpen());
        }
    }
}

/*
 * Checks the monitor button against the shared meter: it toggles a live display of both readings
 * with units, stops updating when toggled off, and ends in exactly one error box when the meter
 * goes silent.
 */
using DevComponents.DotNetBar;
using Xunit;

namespace AT527.Tests
{
    [Collection("meter")]
    public class MonitorTests
    {
        private readonly MeterStandIn m_meter;

        public MonitorTests(MeterStandIn meter)
        {
            m_meter = meter;
        }

        [Fact]
        public void MonitorShowsReadingsWithUnitsUntilStopped()
        {
            using (NS_AT527.AT527 form = Harness.StartForm(MeterStandIn.Port, Harness.NewLogFolder()))
            {
                LabelX lblR = Harness.Find<LabelX>(form, "lbl_Rshow");
                LabelX lblV = Harness.Find<LabelX>(form, "lbl_Vshow");
                Harness.Click(form, "btn_monitor");
                // The first pair, 12.345E-3 and 3.7012E+0, shows as 12.345mohm and 3.7012V; the
                // second shows as 1.5000ohm and 3.6998V.
                Assert.True(Harness.PumpUntil(() => lblR.Text == "12.345mohm" && lblV.Text == "3.7012V"));
                Assert.True(Harness.PumpUntil(() => lblR.Text == "1.5000ohm" && lblV.Text == "3.6998V"));
                Harness.Click(form, "btn_monitor");
                string sShown = lblR.Text;
                Harness.Pump(600);
                // After the second click the label must stay the same for 600 ms, and monitoring
                // must leave the log number unset.
                Assert.Equal(sShown, lblR.Text);
                Assert.Equal("LOG NO. ---", Harness.Find<LabelX>(form, "lblLogNo").Text);

                // Sends FUNC R to the meter directly; the next monitor run must then show dashes
                // for voltage while R still reads.
                NS_AT527.AT527.g_ComPort.SendData("FUNC R", 50);
                Harness.Click(form, "btn_monitor");
                Assert.True(Harness.PumpUntil(() => lblV.Text == "------" && lblR.Text == "12.345mohm"));
                Harness.Click(form, "btn_monitor");
                form.Close();
            }
        }

        [Fact]
        public void MonitorEndsInItsErrorMessageWhenMeterStopsAnswering()
        {
            using (NS_AT527.AT527 form = Harness.StartForm(MeterStandIn.Port, Harness.NewLogFolder()))
            using (DialogAnswerer answerer = new DialogAnswerer("OK"))
            {
                Harness.Click(form, "btn_monitor");
                // The wait runs while the meter is suspended; one box must appear, and 500 ms more
                // must bring no second one.
                m_meter.WhileStopped(() => Assert.True(Harness.PumpUntil(() => answerer.Texts.Count == 1)));
                Assert.Equal("btn_monitor_error", answerer.Texts[0]);
                Harness.Pump(500);
                Assert.Single(answerer.Texts);
                form.Close();
            }
        }
    }
}

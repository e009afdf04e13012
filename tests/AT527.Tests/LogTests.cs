/*
 * Checks the program's logging modes end to end against the shared meter: interval, key press,
 * scanned code and handler trigger, along with the checks btn_start makes on its inputs. Each test
 * opens the form on a fresh log folder through Harness.StartForm, starts logging with btn_start,
 * drives it by keys, text or signals, and then reads the single CSV file that was written.
 * AssertReadingsInTurn is the check they share: lines are numbered from 1 and each carries one of
 * the two meter readings, alternating from line to line.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AT527.Tests
{
    [Collection("meter")]
    public class LogTests
    {
        private readonly MeterStandIn m_meter;

        public LogTests(MeterStandIn meter)
        {
            m_meter = meter;
        }

        private static bool IsLogging(Form form)
        {
            return ((NS_AT527.AT527)form).g_bStart;
        }

        // Each line holds number, [code,] date, time, R, V; R,V are the meter's readings in turn.
        private static void AssertReadingsInTurn(string[] sLines, int nValueAt)
        {
            for (int i = 0; i < sLines.Length; i++)
            {
                // For nValueAt 3, a line such as "1,<date>,<time>,12.345E-3,3.7012E+0" gives the
                // pair "12.345E-3,3.7012E+0", which is one of Readings; with a code column the
                // pair starts at field 4.
                string[] sFields = sLines[i].Split(',');
                Assert.Equal((i + 1).ToString(), sFields[0]);
                Assert.Contains(sFields[nValueAt] + "," + sFields[nValueAt + 1], MeterStandIn.Readings);
                if (i > 0)
                {
                    // R must differ from the line before, so two consecutive lines holding the
                    // same reading fail.
                    Assert.NotEqual(sLines[i - 1].Split(',')[nValueAt], sFields[nValueAt]);
                }
            }
        }

        [Fact]
        public void IntervalLogsTimesReadingsAndStops()
        {
            string sFolder = Harness.NewLogFolder();
            using (NS_AT527.AT527 form = Harness.StartForm(MeterStandIn.Port, sFolder))
            {
                Harness.Find<TextBox>(form, "txtSec").Text = "0.2";
                Harness.Find<TextBox>(form, "txtTimes").Text = "3";
                Harness.Click(form, "btn_start");
                Assert.True(IsLogging(form));
                // With 3 groups at 0.2 s, logging ends by itself; PumpUntil waits up to 8 s for
                // that.
                Assert.True(Harness.PumpUntil(() => !IsLogging(form)));
                // Extra pumping so the last write reaches the file before it is read.
                Harness.Pump(500);
                string[] sLines = Harness.LogLines(sFolder, ".csv");
                Assert.Equal(3, sLines.Length);
                AssertReadingsInTurn(sLines, 3);
                // The status label counts the lines logged, here 3.
                Assert.Equal("LOG NO. 3", Harness.Find<Control>(form, "lblLogNo").Text);

                string sOtherFolder = Harness.NewLogFolder();
                Harness.Find<TextBox>(form, "txt_file").Text = sOtherFolder;
                Harness.Find<TextBox>(form, "txtTimes").Text = "100";
                Harness.Click(form, "btn_start");
                // With 100 groups the run is still going when the file appears in the new folder
                // set through txt_file.
                Assert.True(Harness.PumpUntil(() => Directory.GetFiles(sOtherFolder).Length == 1));
                // Suspending the meter must make logging stop on its own while no reading arrives;
                // the meter is resumed before the file is read.
                m_meter.WhileStopped(() => Assert.True(Harness.PumpUntil(() => !IsLogging(form))));
                // After a stop of this kind, btn_start stays disabled.
                Assert.False(Harness.Find<Button>(form, "btn_start").Enabled);
                AssertReadingsInTurn(Harness.LogLines(sOtherFolder, ".csv"), 3);
                form.Close();
            }
        }

        [Fact]
        public void EnterKeyLogsEachPressUntilStopLog()
        {
            string sFolder = Harness.NewLogFolder();
            using (NS_AT527.AT527 form = Harness.StartForm(MeterStandIn.Port, sFolder))
            {
                Harness.Find<RadioButton>(form, "rbEnter").PerformClick();
                Harness.Click(form, "btn_start");
                // Return and Space each add one line while logging.
                Harness.PressKey(form, Keys.Return);
                Harness.PressKey(form, Keys.Space);
                Harness.Click(form, "btn_stop");
                Assert.False(IsLogging(form));
                // A Return after btn_stop must add nothing, so the file keeps exactly 2 lines.
                Harness.PressKey(form, Keys.Return);
                string[] sLines = Harness.LogLines(sFolder, ".csv");
                Assert.Equal(2, sLines.Length);
                AssertReadingsInTurn(sLines, 3);
                form.Close();
            }
        }

        [Fact]
        public void ScannerCodeLogsReadingWithCodeUntilEscYes()
        {
            string sFolder = Harness.NewLogFolder();
            using (NS_AT527.AT527 form = Harness.StartForm(MeterStandIn.Port, sFolder))
            {
                TextBox txtCode = Harness.Find<TextBox>(form, "txtCode");
                // OnKeyPress is protected, so it is called by reflection to let the text box see a
                // carriage return after each code, as input that ends with Enter would.
                MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
                Harness.Find<RadioButton>(form, "rbScanner").PerformClick();
                Harness.Click(form, "btn_start");
                foreach (string sCode in new[] { "SN-001", "SN-002" })
                {
                    txtCode.Text = sCode;
                    onKeyPress.Invoke(txtCode, new object[] { new KeyPressEventArgs('\r') });
                }
                // The answerer clicks Yes on the box that Escape brings up; exactly one box must
                // have appeared, with this text.
                using (DialogAnswerer answerer = new DialogAnswerer("Yes"))
                {
                    Harness.PressKey(form, Keys.Escape);
                    Assert.Equal("Do you decide to stop？", answerer.Texts.Single());
                }
                Assert.False(IsLogging(form));
                string[] sLines = Harness.LogLines(sFolder, ".csv");
                // With a code column, field 1 holds the codes in the order entered and the
                // readings move to fields 4 and 5.
                Assert.Equal(new[] { "SN-001", "SN-002" }, sLines.Select(sLine => sLine.Split(',')[1]));
                AssertReadingsInTurn(sLines, 4);
                form.Close();
            }
        }

        [Fact]
        public void HandlerTriggerLogsReadingTheMeterSends()
        {
            string sFolder = Harness.NewLogFolder();
            using (NS_AT527.AT527 form = Harness.StartForm(MeterStandIn.Port, sFolder))
            {
                Harness.Find<RadioButton>(form, "rbHandler").PerformClick();
                Harness.Click(form, "btn_start");
                // After the USR1 signal and a 200 ms wait, the port's DataReceived is called
                // directly with a null event argument instead of waiting for the port to raise it;
                // exactly one line must then be logged.
                m_meter.Signal("USR1");
                Thread.Sleep(200);
                NS_AT527.AT527.g_ComPort.DataReceived(NS_AT527.AT527.g_ComPort.m_port, null);
                Assert.True(Harness.PumpUntil(() => Directory.GetFiles(sFolder).Length == 1));
                string[] sLines = Harness.LogLines(sFolder, ".csv");
                Assert.Single(sLines);
                AssertReadingsInTurn(sLines, 3);
                Harness.Click(form, "btn_stop");
                form.Close();
            }
        }

        [Fact]
        public void StartLogChecksItsInputs()
        {
            NS_AT527.AT527 form = Harness.StartForm(MeterStandIn.Port, Harness.NewLogFolder());
            // IsNumberInt accepts positive whole numbers, leading zeros included, and rejects 0,
            // signs, decimals and empty text; IsNumber accepts signed decimals but not a trailing
            // dot or empty text.
            Assert.True(form.IsNumberInt("12") && form.IsNumberInt("0100"));
            Assert.False(form.IsNumberInt("0") || form.IsNumberInt("-3") || form.IsNumberInt("1.5") || form.IsNumberInt(""));
            Assert.True(form.IsNumber("0.5") && form.IsNumber("-2") && form.IsNumber("+3.25"));
            Assert.False(form.IsNumber("abc") || form.IsNumber("1.") || form.IsNumber(""));

            TextBox txtSec = Harness.Find<TextBox>(form, "txtSec");
            TextBox txtTimes = Harness.Find<TextBox>(form, "txtTimes");
            using (DialogAnswerer answerer = new DialogAnswerer("OK"))
            {
                // Each bad value makes btn_start show one box and reset its field; the answerer
                // clicks OK and keeps the texts in order.
                txtSec.Text = "abc";
                Harness.Click(form, "btn_start");
                Assert.Equal("0.5", txtSec.Text);
                txtSec.Text = "0.1";
                Harness.Click(form, "btn_start");
                Assert.Equal("0.2", txtSec.Text);
                // txtSec already holds 0.2 here, so this click gets past the cycle checks and
                // fails on the group count.
                txtTimes.Text = "0";
                Harness.Click(form, "btn_start");
                Assert.Equal("1000", txtTimes.Text);
                Assert.Equal(new[] { "The cycle input is incorrect!", "Periodic too small error", "The number of group input is incorrect." }, answerer.Texts);
            }
            Assert.False(IsLogging(form));
            // A refused start creates no log folder.
            Assert.False(Directory.Exists(NS_AT527.AT527.g_Config.sPath));

            // Values above the limits are clamped: 4000 s becomes 3600 and 20000 groups become
            // 10000.
            txtSec.Text = "4000";
            txtTimes.Text = "20000";
            Harness.Click(form, "btn_start");
            Assert.Equal("3600", txtSec.Text);
            Assert.Equal("10000", txtTimes.Text);
            Harness.Click(form, "btn_stop");
            // The form is outside a using block, so it is closed and disposed here.
            form.Close();
            form.Dispose();
        }
    }
}

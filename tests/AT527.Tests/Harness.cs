/*
 * Drives the AT527 program's own form from xUnit tests on its UI thread. MeterStandIn starts a
 * Python script that answers at a fixed port with two reading pairs, and xUnit shares one instance
 * across every class in the "meter" collection. Harness builds the form with chosen settings,
 * finds its controls by name, clicks buttons and sends keys, and runs the message loop with Pump
 * and PumpUntil so timers and handlers get to run between steps. DialogAnswerer depends on that
 * same loop, because its timer only ticks while something is pumping messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using NS_AT527;
using Xunit;

namespace AT527.Tests
{
    // The meter stand-in, shared by every test: it answers at Port with the two readings in turn.
    public sealed class MeterStandIn : IDisposable
    {
        public const string Port = "/dev/ttyUSB5270";
        public static readonly string[] Readings = { "12.345E-3,3.7012E+0", "1.5000E+0,3.6998E+0" };
        private readonly Process m_process;

        public MeterStandIn()
        {
            string sScript = Path.Combine(Harness.RepoRoot, "stubs", "meter", "at527sim.py");
            // The script gets the port after --link and the two value pairs in plain decimals;
            // Readings holds the same pairs in exponent form, e.g. 0.012345 as 12.345E-3.
            ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + sScript + "\" --link " + Port + " 0.012345,3.7012 1.5,3.6998")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            m_process = Process.Start(info);
            // Blocks until the script writes its first line of output, so no test can start before
            // that.
            m_process.StandardOutput.ReadLine();
        }

        public void Signal(string sName)
        {
            // Runs the system kill command with the signal name, e.g. "-STOP", and waits for it;
            // STOP suspends the script and CONT resumes it.
            Process.Start("kill", "-" + sName + " " + m_process.Id).WaitForExit();
        }

        // Runs the action while the meter answers nothing.
        public void WhileStopped(Action action)
        {
            Signal("STOP");
            try
            {
                action();
            }
            finally
            {
                // Kept in finally so the meter resumes even when the action's assertion fails;
                // otherwise every later test in the collection would find it silent.
                Signal("CONT");
            }
        }

        public void Dispose()
        {
            // TERM ends the script once the collection's tests are done, then the call waits for
            // it to exit.
            Signal("TERM");
            m_process.WaitForExit();
        }
    }

    /// <summary>
    /// xUnit builds one MeterStandIn for all classes marked [Collection("meter")] and runs those
    /// classes one after another, so they never use the port at the same time.
    /// </summary>
    [CollectionDefinition("meter")]
    public class MeterCollection : ICollectionFixture<MeterStandIn>
    {
    }

    // Answers the message boxes that the program shows, with the button named, and keeps their texts.
    public sealed class DialogAnswerer : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread only while messages are pumped, by
        /// Harness.Pump or by a modal dialog's own loop, so it can reach a box that is blocking the
        /// test's call.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 100 };

        public DialogAnswerer(string sButton)
        {
            m_timer.Tick += (sender, e) =>
            {
                // Looks for the program's own message form by type name among the open forms; a
                // tick that finds none does nothing.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box == null)
                {
                    return;
                }
                // Reads the box's private msgbox_text field by reflection; Texts then holds every
                // answered box in order.
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Texts.Add((string)text.GetValue(box));
                // Compares captions with ampersands removed, so "&Yes" matches "Yes"; First throws
                // on the UI thread if no such button exists.
                box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == sButton).PerformClick();
            };
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }

    public static class Harness
    {
        public static string RepoRoot
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // Climbs parent folders from the test output folder until one holding a stubs
                // folder is found.
                while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                {
                    dir = dir.Parent;
                }
                return dir.FullName;
            }
        }

        public static string SettingsFile
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Const.G_SetupFileName); }
        }

        public static string NewLogFolder()
        {
            // Only builds a unique path under the temp folder; nothing is created here.
            return Path.Combine(Path.GetTempPath(), "at527-" + Guid.NewGuid().ToString("N"));
        }

        // Starts the program's own form with fresh settings at the port; its Load runs StartUp.
        public static NS_AT527.AT527 StartForm(string sPort, string sLogFolder)
        {
            // The static config is set before the form exists and the settings file is deleted, so
            // the form starts from these values rather than from choices a previous test saved on
            // close.
            NS_AT527.AT527.g_Config = new Config { sComPort = sPort, sPath = sLogFolder };
            File.Delete(SettingsFile);
            return OpenForm();
        }

        // Starts the program's own form with the settings file as it is.
        public static NS_AT527.AT527 OpenForm()
        {
            NS_AT527.AT527 form = new NS_AT527.AT527();
            form.Show();
            // Gives Load and the startup work 600 ms of pumping before the test touches any
            // control.
            Pump(600);
            return form;
        }

        public static T Find<T>(Control form, string sName) where T : Control
        {
            // Searches nested containers too; [0] throws when no control has the name, and the
            // cast throws on a type mismatch.
            return (T)form.Controls.Find(sName, true)[0];
        }

        public static LabelItem StatusItem(Control form, string sName)
        {
            return (LabelItem)Find<Bar>(form, "barBottom").Items.First(item => item.Name == sName);
        }

        public static void Click(Control form, string sButton)
        {
            Find<Button>(form, sButton).PerformClick();
            Pump(100);
        }

        public static void PressKey(Form form, Keys key)
        {
            // Builds a window message carrying the key and runs it through the form's
            // PreProcessMessage, so the form's key handling sees it without real keyboard input;
            // nothing is pumped afterwards.
            Message msg = Message.Create(form.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            form.PreProcessMessage(ref msg);
        }

        public static void Pump(int nMs)
        {
            // A condition that never holds turns PumpUntil into a plain wait, e.g. Pump(600) runs
            // about 60 rounds of DoEvents and a 10 ms sleep.
            PumpUntil(() => false, nMs);
        }

        public static bool PumpUntil(Func<bool> condition, int nMs = 8000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Each round handles pending messages before checking, so a condition met by a handler
            // is seen at once; false means nMs passed without it.
            while (watch.ElapsedMilliseconds < nMs)
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(10);
            }
            return false;
        }

        public static string[] LogLines(string sLogFolder, string sExtension)
        {
            // Single throws unless exactly one file with the extension exists, so each call also
            // checks that one log file was written.
            string sFile = Directory.GetFiles(sLogFolder, "*" + sExtension).Single();
            return File.ReadAllLines(sFile);
        }
    }
}

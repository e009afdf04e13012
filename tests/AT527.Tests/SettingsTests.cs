/*
 * Checks how the program keeps its settings. Choices made on the form are saved on close and read
 * back by the next form. Settings files loaded through BinFile refuse a stored object of another
 * type. Each radio button writes its index into the static config.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using General.ATINI;
using NS_AT527;
using Xunit;

namespace AT527.Tests
{
    [Collection("meter")]
    public class SettingsTests
    {
        [Fact]
        public void ChoicesMadeBeforeClosingComeBackAtNextStart()
        {
            string sOtherFolder = Harness.NewLogFolder();
            using (NS_AT527.AT527 form = Harness.StartForm(MeterStandIn.Port, Harness.NewLogFolder()))
            {
                Harness.Find<RadioButton>(form, "rbInExcelFile").PerformClick();
                Harness.Find<RadioButton>(form, "rbEnter").PerformClick();
                Harness.Find<TextBox>(form, "txt_file").Text = sOtherFolder;
                form.Close();
            }
            // A blank config and an untouched settings file make the saved file the only source of
            // the values checked below, the port included.
            NS_AT527.AT527.g_Config = new Config();
            using (NS_AT527.AT527 form = Harness.OpenForm())
            {
                Assert.True(Harness.Find<RadioButton>(form, "rbInExcelFile").Checked);
                Assert.True(Harness.Find<RadioButton>(form, "rbEnter").Checked);
                Assert.Equal(sOtherFolder, Harness.Find<TextBox>(form, "txt_file").Text);
                // txtSec and txtTimes were never changed, so their starting values 1 and 10 come
                // back.
                Assert.Equal("1", Harness.Find<TextBox>(form, "txtSec").Text);
                Assert.Equal("10", Harness.Find<TextBox>(form, "txtTimes").Text);
                Assert.Equal(MeterStandIn.Port, NS_AT527.AT527.g_Config.sComPort);
                form.Close();
            }
        }

        [Fact]
        public void SettingsFilesBuildOnlyTheirOwnTypes()
        {
            string sFile = Path.GetTempFileName();
            new BinFile(sFile).Save(new ArrayList { new Config() });
            // Given Config as the expected type, loading a file whose stored object is an
            // ArrayList throws instead of returning it.
            Assert.Throws<SerializationException>(() => new BinFile(sFile, typeof(Config)).Load());

            using (NS_AT527.AT527 form = Harness.StartForm("COM1", Harness.NewLogFolder()))
            {
                try
                {
                    // getPortRateU reads systemset.ini from the current folder and returns its
                    // port name and rate.
                    new BinFile("systemset.ini").Save(new List<SystemPortSet> { new SystemPortSet { portname = "COM7", portrate = "19200" } });
                    Assert.Equal(new[] { "COM7", "19200" }, form.getPortRateU());
                    // Overwriting that file with the ArrayList file makes getPortRateU throw too;
                    // finally removes the file so no later test reads it.
                    File.Copy(sFile, "systemset.ini", true);
                    Assert.Throws<SerializationException>(() => form.getPortRateU());
                }
                finally
                {
                    File.Delete("systemset.ini");
                }
                form.Close();
            }
        }

        [Fact]
        public void RadioButtonsSetSaveAndModeInConfig()
        {
            using (NS_AT527.AT527 form = Harness.StartForm("COM1", Harness.NewLogFolder()))
            {
                // The array index matches the nMode each button stores: scanner 0, enter 1,
                // handler 2, interval 3.
                string[] sModes = { "rbScanner", "rbEnter", "rbHandler", "rbInterval" };
                for (int nMode = 0; nMode < sModes.Length; nMode++)
                {
                    Harness.Find<RadioButton>(form, sModes[nMode]).PerformClick();
                    Assert.Equal(nMode, NS_AT527.AT527.g_Config.nMode);
                    // Only interval mode enables txtSec, and only scanner mode enables txtCode.
                    Assert.Equal(nMode == 3, Harness.Find<TextBox>(form, "txtSec").Enabled);
                    Assert.Equal(nMode == 0, Harness.Find<TextBox>(form, "txtCode").Enabled);
                }
                Harness.Find<RadioButton>(form, "rbInExcelFile").PerformClick();
                // Excel saving sets nSave to 1, and CSV sets it back to 0.
                Assert.Equal(1, NS_AT527.AT527.g_Config.nSave);
                Harness.Find<RadioButton>(form, "rbInCsvFile").PerformClick();
                Assert.Equal(0, NS_AT527.AT527.g_Config.nSave);
                form.Close();
            }
        }
    }
}

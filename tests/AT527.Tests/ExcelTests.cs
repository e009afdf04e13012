using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace AT527.Tests
{
    [Collection("meter")]
    public class ExcelTests
    {
        [Fact]
        public void IntervalLogsReadingsIntoWorkbookRows()
        {
            string sFolder = Harness.NewLogFolder();
            using (NS_AT527.AT527 form = Harness.StartForm(MeterStandIn.Port, sFolder))
            {
                Harness.Find<RadioButton>(form, "rbInExcelFile").PerformClick();
                // A 0.2 s interval with 3 readings gives sheet rows 0 to 2, so LastRowNum is 2.
                Harness.Find<TextBox>(form, "txtSec").Text = "0.2";
                Harness.Find<TextBox>(form, "txtTimes").Text = "3";
                Harness.Click(form, "btn_start");
                Assert.True(Harness.PumpUntil(() => !form.g_bStart));
                form.Close();
            }
            string sFile = Directory.GetFiles(sFolder, "*.xls").Single();
            using (FileStream fs = File.OpenRead(sFile))
            {
                ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                Assert.Equal(2, sheet.LastRowNum);
                for (int i = 0; i <= 2; i++)
                {
                    string[] sCells = sheet.GetRow(i).Cells.Select(cell => cell.StringCellValue).ToArray();
                    Assert.Equal(5, sCells.Length);
                    // The first cell numbers the readings from 1.
                    Assert.Equal((i + 1).ToString(), sCells[0]);
                    Assert.Contains(sCells[3] + "," + sCells[4], MeterStandIn.Readings);
                }
            }
        }
    }
}

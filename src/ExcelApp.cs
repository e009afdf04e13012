using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace ExcelClass
{
    // Writes the log: comma-separated lines, or an Excel 97-2003 workbook (NPOI HSSF).
    public class ExcelApp
    {
        private HSSFWorkbook m_book = null;
        private string m_sPath = null;

        public string ExcelVersion()
        {
            return ".xls";
        }

        public void SaveCSV(string[] row, string sPath)
        {
            File.AppendAllText(sPath, string.Join(",", row) + Environment.NewLine);
        }

        // Puts the row into row nCount (from 1) of the workbook at sPath and saves it.
        public void OpenExcel(string sPath, string[] row, int nCount)
        {
            if (m_sPath != sPath)
            {
                CloseApp(m_sPath);
                if (File.Exists(sPath))
                {
                    using (FileStream fs = new FileStream(sPath, FileMode.Open, FileAccess.Read))
                    {
                        m_book = new HSSFWorkbook(fs);
                    }
                }
                else
                {
                    m_book = new HSSFWorkbook();
                    m_book.CreateSheet("Sheet1");
                }
                m_sPath = sPath;
            }
            IRow sheetRow = m_book.GetSheetAt(0).CreateRow(nCount - 1);
            for (int i = 0; i < row.Length; i++)
            {
                sheetRow.CreateCell(i).SetCellValue(row[i]);
            }
            Save();
        }

        // Lets the workbook at sPath go (OpenExcel has saved each row); nothing to do when it was never opened.
        public void CloseApp(string sPath)
        {
            if (m_book == null || m_sPath != sPath)
            {
                return;
            }
            m_book.Close();
            m_book = null;
            m_sPath = null;
        }

        private void Save()
        {
            using (FileStream fs = new FileStream(m_sPath, FileMode.Create))
            {
                m_book.Write(fs);
            }
        }
    }
}

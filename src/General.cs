using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace General
{
    public static class Local
    {
        // Captions are "English_中文": the Chinese part under a Chinese user interface, else the English part.
        public static string Text(string sText)
        {
            int nPos = sText.IndexOf('_');
            if (nPos < 0)
            {
                return sText;
            }
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh")
            {
                return sText.Substring(nPos + 1);
            }
            return sText.Substring(0, nPos);
        }
    }
}

namespace General.ATINI
{
    public class BinFile
    {
        private readonly string m_sPath;

        public BinFile(string sPath)
        {
            m_sPath = sPath;
        }

        public bool FileExist()
        {
            return File.Exists(m_sPath);
        }

        public void Save(object obj)
        {
            using (FileStream fs = new FileStream(m_sPath, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fs, obj);
            }
        }

        public object Load()
        {
            using (FileStream fs = new FileStream(m_sPath, FileMode.Open))
            {
                return new BinaryFormatter().Deserialize(fs);
            }
        }
    }
}

using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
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
    // Lets BinaryFormatter build only the types given, so that a changed file can't make it build others.
    public class TypeBinder : SerializationBinder
    {
        private readonly Type[] m_types;

        public TypeBinder(params Type[] types)
        {
            m_types = types;
        }

        public override Type BindToType(string sAssemblyName, string sTypeName)
        {
            foreach (Type type in m_types)
            {
                if (type.FullName == sTypeName)
                {
                    return type;
                }
            }
            throw new SerializationException("Type not allowed in this file: " + sTypeName);
        }
    }

    // A settings file holding one object of the types given.
    public class BinFile
    {
        private readonly string m_sPath;
        private readonly Type[] m_types;

        public BinFile(string sPath, params Type[] types)
        {
            m_sPath = sPath;
            m_types = types;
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
                return new BinaryFormatter { Binder = new TypeBinder(m_types) }.Deserialize(fs);
            }
        }
    }
}

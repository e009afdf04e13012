using System;

namespace NS_AT527
{
    public static class Const
    {
        /// <summary>
        /// The tests expect the window title to end with this revision, as in "AT527 Series
        /// Datalogger Rev.B2".
        /// </summary>
        public const string APP_VER = "Rev.B2";
        public const string G_SetupFileName = "AT527.cfg";
    }

    // The settings file (Const.G_SetupFileName beside the program), kept with BinaryFormatter.
    [Serializable]
    public class Config
    {
        public string sPath = "";
        public string sComPort = "COM1";
        public int nBaud = 9600;
        public int nSave = 0;   // 0 csv, 1 excel
        public int nMode = 3;   // 0 scanner, 1 Enter key, 2 handler trigger, 3 interval
        public double fSecond = 1;
        public int nTimes = 10;
    }

    public class SystemFrmViewSet
    {
        public string SaveInFilorInExcel { get; set; }
        public string SaveToWhere { get; set; }
        public string ModeByKeyorTrigorInterval { get; set; }
        public string Sec_ { get; set; }
        public string Times { get; set; }
    }

    [Serializable]
    public class SystemPortSet
    {
        public string portname;
        public string portrate;
    }
}

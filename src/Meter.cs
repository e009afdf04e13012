namespace ATMeter
{
    public static class Meter
    {
        // The meter's type name for the model that *IDN? reports.
        public static string GetName(string sModel)
        {
            if (sModel.StartsWith("AT527"))
            {
                return General.Local.Text("Battery Meter (R/V)_电池内阻测试仪");
            }
            return General.Local.Text("Unknown_未知");
        }
    }
}

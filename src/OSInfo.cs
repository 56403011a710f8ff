using System;

namespace UV518
{
    public class OSInfo
    {
        public string OSstm;

        public OSInfo()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor == 1)
                OSstm = "WindowsXP";
            else
                OSstm = os.Platform.ToString() + " " + os.Version.ToString();
        }
    }
}

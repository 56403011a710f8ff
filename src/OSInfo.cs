using System;

namespace UV518
{
    public class OSInfo
    {
        public string Name;

        public OSInfo()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor == 1)
                Name = "WindowsXP";
            else
                Name = os.Platform.ToString() + " " + os.Version.ToString();
        }
    }
}

// Stand-in for the Windows management service (WMI) queries of the WinForms program. There is no WMI here: the
// operating system text, the processor name and the display driver's version and date come from the machine
// description (see Machine.cs); the OS text falls back to the real one when the description has none. IsVista
// looks at the real operating system, because the caller then makes Windows-only calls (fonts, glass).
using System;

namespace openglex
{
    public static class WMI
    {
        public static bool IsVista
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                return os.Platform == PlatformID.Win32NT && os.Version.Major >= 6;
            }
        }

        public static string OSString
        {
            get
            {
                lock (Machine.Sync)
                {
                    string os = Machine.Attribute("wmi", "os");
                    return os.Length > 0 ? os : Environment.OSVersion.VersionString;
                }
            }
        }

        public static string ProcessorName
        {
            get
            {
                lock (Machine.Sync)
                    return Machine.Attribute("cpu", "specification");
            }
        }

        public static string DriverVersion
        {
            get
            {
                lock (Machine.Sync)
                    return Machine.Attribute("wmi", "driverversion");
            }
        }

        /// <summary>yyyyMMdd</summary>
        public static string DriverDate
        {
            get
            {
                lock (Machine.Sync)
                    return Machine.Attribute("wmi", "driverdate");
            }
        }
    }
}

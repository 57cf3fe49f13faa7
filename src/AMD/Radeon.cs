/*
 * Reads AMD Radeon driver details from the Windows registry. GetKey scans the video device map
 * under HKLM and follows each \Device\VideoN entry to its driver key. It returns the requested
 * value from the first key whose ProviderName is AMD's provider string, and each property passes
 * its own value name through it. The result is "N/A" when the device map is missing, and null when
 * nothing matches or any exception is caught.
 */
using Microsoft.Win32;

using System;

namespace AMD {
    class Radeon {


        private static string GetKey(string value) {
            try {
                using RegistryKey hklm = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\VIDEO", false);
                if (hklm == null)
                {
                    return "N/A";
                }

                int max = 0;
                // A missing MaxObjectNumber makes ToString throw, which is caught; an unparsable
                // one leaves max at 0, so only Video0 is checked.
                int.TryParse(hklm.GetValue("MaxObjectNumber").ToString(), out max);

                // The bound is inclusive: a MaxObjectNumber of 2 checks Video0, Video1 and Video2.
                for (int i = 0; i <= max; i++) {
                    object regloc = hklm.GetValue(@"\Device\Video" + i.ToString());
                    if (regloc != null) {
                        string strref = regloc.ToString();
                        string regref = @"\Registry\Machine\";
                        // Drops the "\Registry\Machine\" prefix so the path becomes relative to
                        // HKLM, for example "\Registry\Machine\System\X" becomes "System\X".
                        string finalref = strref.Substring(regref.Length);
                        using RegistryKey key = Registry.LocalMachine.OpenSubKey(finalref);
                        if (key != null)
                        {
                            object o = key.GetValue("ProviderName");
                            if (o != null)
                            {
                                if (o.ToString() == "Advanced Micro Devices, Inc.")
                                {
                                    // If the matching key lacks the value, ToString throws and the
                                    // catch makes the result null.
                                    return key.GetValue(value).ToString();
                                }
                            }
                        }
                    }
                }
            } catch (Exception) {
            }
            return null;
        }

        public static string Version {
            get { return GetKey("RadeonSoftwareVersion"); }
        }

        public static string DriverDate {
            get { return GetKey("DriverDate"); }
        }

        public static string Software {
            get { return GetKey("RadeonSoftwareEdition"); }
        }
    }
}

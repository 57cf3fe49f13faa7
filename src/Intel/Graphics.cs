/*
 * Reads Intel graphics driver details from the Windows registry, using the same device-map scan as
 * the Radeon reader but matching the ProviderName "Intel Corporation". GetKey walks each
 * \Device\VideoN entry to its HKLM driver key and returns the requested value from the first Intel
 * match. Both properties call it with different value names. It returns "N/A" without a device
 * map, and null when there is no match or an exception is caught.
 */
using Microsoft.Win32;

using System;




namespace Intel {
    class Graphics {


        private static string GetKey(string value) {
            try {
                using RegistryKey hklm = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\VIDEO", false);
                if (hklm == null)
                {
                    return "N/A";
                }

                int max = 0;
                // If MaxObjectNumber is absent, ToString on null throws into the catch; if
                // TryParse fails, max stays 0.
                int.TryParse(hklm.GetValue("MaxObjectNumber").ToString(), out max);

                for (int i = 0; i <= max; i++) {
                    object regloc = hklm.GetValue(@"\Device\Video" + i.ToString());
                    if (regloc != null) {
                        string strref = regloc.ToString();
                        string regref = @"\Registry\Machine\";
                        // Strips the 18-character "\Registry\Machine\" prefix; an entry shorter
                        // than that makes Substring throw, and the result is null.
                        string finalref = strref.Substring(regref.Length);
                        using RegistryKey key = Registry.LocalMachine.OpenSubKey(finalref);
                        if (key != null)
                        {
                            object o = key.GetValue("ProviderName");
                            if (o != null)
                            {
                                if (o.ToString() == "Intel Corporation")
                                {
                                    // Stops at the first Intel device, so later Intel adapters are
                                    // never read.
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
            get { return GetKey("DriverVersion"); }
        }


        public static string DriverDate {
            get { return GetKey("DriverDate"); }
        }

    }


}

/*
 * Walks the video device map to find the display adapter whose registry key names ATI or AMD as
 * provider, and returns one value from that key. GetKey returns "N/A" when the map key is missing,
 * and null when no adapter matches or any registry read throws.
 */
using Microsoft.Win32;

using System;

namespace ATI {
    class Catalyst {


        private static string GetKey(string value) {
            try {
                using RegistryKey hklm = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\VIDEO", false);
                if (hklm == null)
                {
                    return "N/A";
                }

                int max = 0;
                // A missing MaxObjectNumber throws here and ends in null; one that does not parse
                // leaves max at 0, so only Video0 is tried.
                int.TryParse(hklm.GetValue("MaxObjectNumber").ToString(), out max);

                // The bound is inclusive: with MaxObjectNumber 2, Video0 to Video2 are read.
                for (int i = 0; i <= max; i++) {
                    object regloc = hklm.GetValue(@"\Device\Video" + i.ToString());
                    if (regloc != null) {
                        string strref = regloc.ToString();
                        string regref = @"\Registry\Machine\";
                        // Map values are kernel paths; cutting \Registry\Machine\ turns
                        // \Registry\Machine\SYSTEM\X into SYSTEM\X, which is opened under HKLM.
                        string finalref = strref.Substring(regref.Length);
                        using RegistryKey key = Registry.LocalMachine.OpenSubKey(finalref);
                        if (key != null)
                        {
                            object o = key.GetValue("ProviderName");
                            if (o != null)
                            {
                                // Catalyst drivers were shipped under both provider names.
                                if (o.ToString() == "ATI Technologies Inc." || o.ToString() == "Advanced Micro Devices, Inc.")
                                {
                                    // The first ATI device found decides the result. A missing
                                    // value throws and is caught as null.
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
            get { return GetKey("Catalyst_Version"); }
        }
    }
}

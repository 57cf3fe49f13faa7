/*
 * Holds two process-wide static flags, both false until code elsewhere sets them.
 */
using System.Windows; 


namespace openglex
{
    public class TestUnit
    {
        public static bool ForceSoftwareUpdate=false;
        public static bool FastBoot=false;
    }
}

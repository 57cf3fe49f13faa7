using System;
using System.Windows.Forms;

namespace openglex
{
    static class Program
    {
        /// <summary>
        /// The main entry point of the WinForms program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new oevMain());
        }
    }
}

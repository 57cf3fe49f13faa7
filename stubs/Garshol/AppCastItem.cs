// Stand-in for the Garshol.Xsa update prompt library: an AppCastItem describes the latest release of the
// program (from the update feed) and Run asks the user about it. Compiled into the WPF program, whose string
// table it takes. Run returns -1 when the user chose to install (the download opens in the browser and the
// caller closes), else 0.
using System.Diagnostics;
using System.Windows;

using GLVIEW;

namespace Garshol.Xsa
{
    public class AppCastItem
    {
        public string AppName { get; set; }
        public string DownloadLink { get; set; }
        public string Version { get; set; }
        public string Checksum { get; set; }
        public string ReleaseNotesLink { get; set; }
        public string AppVersionInstalled { get; set; }

        public int Run(Window owner, bool hasNewRelease, TranslationDb db)
        {
            // 368: "Check for updates", 369: "You are running the latest version."
            string title = db.GetString(368, true);
            if (!hasNewRelease)
            {
                MessageBox.Show(owner, db.GetString(369, true), title, MessageBoxButton.OK, MessageBoxImage.Information);
                return 0;
            }

            string question = AppName + " " + Version + " is available (installed: " + AppVersionInstalled + ").\n"
                              + "Release notes: " + ReleaseNotesLink + "\n"
                              + "Download: " + DownloadLink + " (checksum " + Checksum + ")\n\n"
                              + "Download and install it now?";
            if (MessageBox.Show(owner, question, title, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return 0;

            Process.Start(DownloadLink);
            return -1;
        }
    }
}

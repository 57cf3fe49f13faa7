using GLVIEW;
using Garshol.Xsa;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.Threading.Tasks;

namespace openglex
{
    /// <summary>
    /// Left pane of the main window 
    /// </summary>
    public partial class CtrlLeftPane : UserControl
    {
        // Get main window
        private MainWindow thisMain =>
          Application.Current.MainWindow as MainWindow;

        // GL Viewer
        private GLVIEW.Viewer thisViewer => thisMain?.myViewer;

        /// <summary>
        /// Handler for selecting the Home tab 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectHomeTab(object sender, RoutedEventArgs e)
        {
            // Switch to the Home tab
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Tab indices: 0 Home, 1 OpenGL, 2 Vulkan, 3 DirectX, 4 CPU, 5 database. They must
                // match the tab order in MainWindow.
                if (thisMain != null)
                    thisMain.ActiveTabIndex = MainWindow.IndexTabSummary;
            }));
        }

        /// <summary>
        /// Handler for selecting GL Tab for View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectGL(object sender, MouseButtonEventArgs e)
        {
            // Switch to the GL tab
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (thisMain != null)
                    thisMain.ActiveTabIndex = MainWindow.IndexTabGL;
            }));

        }

        /// <summary>
        /// Handler for selecting DX Tab for View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectDX(object sender, MouseButtonEventArgs e)
        {
            // Switch to the DX tab
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (thisMain != null)
                    thisMain.ActiveTabIndex = MainWindow.IndexTabDx;
            }));

        }

        /// <summary>
        /// Handler for selecting Vulkan Tab for View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectVk(object sender, MouseButtonEventArgs e)
        {
            // Switch to the Vulkan tab
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (thisMain != null)
                    thisMain.ActiveTabIndex = MainWindow.IndexTabVk;
            }));

        }

        /// <summary>
        /// Handler for selecting CPU Tab for View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectCpu(object sender, MouseButtonEventArgs e)
        {
            // Switch to the CPU tab
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (thisMain != null)
                    thisMain.ActiveTabIndex = MainWindow.IndexTabCpu;
            }));

        }

        /// <summary>
        /// Handler for selecting the Support tab for View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectSupport(object sender, MouseButtonEventArgs e)
        {
            // Switch to the Support tab
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (thisMain != null)
                {
                    thisMain.ActiveTabIndex = MainWindow.IndexTabSupport;
                    // The tab control holds 7 tabs, so the index 8 selects none of them: the Support tab, shown
                    // unless a scan runs, is selected here.
                    if (thisMain.CBugReportTab.Visibility == Visibility.Visible)
                        thisMain.CBugReportTab.IsSelected = true;
                }
            }));

        }

        /// <summary>
        /// Handler for Database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnSelectDb(object sender, MouseButtonEventArgs e)
        {
            // Capture the main window and viewer on the UI thread
            var main = thisMain;
            // Both values are captured up front, so the later steps use the same window and viewer
            // even if the properties change meanwhile.
            var viewer = thisViewer;
            // Show the busy watermark and switch tabs immediately
            await Task.Run(() =>
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (main != null)
                    {
                        // Task.Run only queues this work to the dispatcher. The awaited task
                        // finishes when the work is queued, not when the tab has switched.
                        main.ActiveTabIndex = MainWindow.IndexTabDb;
                        main.CCDatabaseTab.IsBusy = true;
                    }
                }))
            );

            // Prepare the database off the UI thread
            if (viewer != null)
                await Task.Run(() => viewer.PrepareDatabase());

            // Run the database view
            await Task.Run(() =>
                this.Dispatcher.BeginInvoke(new Action(() =>
                    main?.RunDatabase()
                ))
            );

        }

        /// <summary>
        /// Handler for SubmitReport
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnSubmitReport(object sender, MouseButtonEventArgs e)
        {
            GLVIEW.Viewer viewer = thisMain?.myViewer;
            if (viewer != null)
            {
                // Submission runs on the thread pool. Afterwards Explorer opens at the common
                // application data path.
                await Task.Run(() => viewer.SubmitReports());
                if (thisMain != null)
                    RevealInExplorer(thisMain.CommonAppDataPath);
            }
        }

        /// <summary>
        /// Handler for FindOpenGLDrivers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnFindOpenGLDrivers(object sender, MouseButtonEventArgs e)
        {
            var viewer = thisViewer;
            if (viewer != null)
            {
                await Task.Run(() => viewer.FindOpenGLDrivers());
            }
        }

        /// <summary>
        /// Handler for CheckForUpdates
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnCheckForUpdates(object sender, MouseButtonEventArgs e)
        {
            var viewer = thisViewer;
            if (viewer == null || thisMain == null) return;
            bool hasNewRelease = false;
            // The blocking update check runs off the UI thread. The release details below are read
            // on the UI thread after it returns.
            await Task.Run(() => hasNewRelease = viewer.CheckForUpdates());
            AppCastItem rel = new AppCastItem();
            ProductInfo pi = thisViewer.Updates.GetProductInfo("glview");
            if (pi != null)
            {
                rel.AppName = pi.Title;
                rel.DownloadLink = pi.UrlWin32;
                rel.Version = pi.Version;
                rel.Checksum = pi.CrcWin32;
                rel.ReleaseNotesLink = pi.Changes;
                rel.AppVersionInstalled = thisViewer.FileVersion;
                // A result of -1 closes the main window. Nothing is done if no product info is
                // found for "glview".
                if (rel.Run(thisMain, hasNewRelease, TranslationManager.Instance.db) == -1)
                    thisMain.Close();
            }

        }

        /// <summary>
        /// Handler for About (Application Info)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAbout(object sender, RoutedEventArgs e)
        {
            if (thisViewer != null && thisMain != null)
            {
                dlgAbout dlg = new dlgAbout(thisViewer);
                dlg.ShowDialogAndAccepted(thisMain);
            }
        }

        /// <summary>
        /// Handler for GetAndroidVersion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnGetAndroidVersion(object sender, MouseButtonEventArgs e)
        {
            var viewer = thisViewer;
            if (viewer != null)
            {
                await Task.Run(() => viewer.GetAndroidVersion());
            }
        }

        /// <summary>
        /// Handler for GetIOSVersion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnGetIOSVersion(object sender, MouseButtonEventArgs e)
        {
            var viewer = thisViewer;
            if (viewer != null)
            {
                await Task.Run(() => viewer.GetIOSVersion());
            }
        }

        /// <summary>
        /// Handler for GetmacOSVersion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnGetMACVersion(object sender, MouseButtonEventArgs e)
        {
            var viewer = thisViewer;
            if (viewer != null)
            {
                // run the long‐running call on a thread‐pool thread:
                await Task.Run(() => viewer.GetmacOSVersion());
            }
        }

        private void RevealInExplorer(string path)
        {
            if (string.IsNullOrEmpty(path)) return;
            // the /select switch opens Explorer with that file highlighted
            var args = $"/select, \"{path}\"";
            // Produces, for a path of C:\a, the argument: /select, "C:\a"
            Process.Start("explorer.exe", args);
        }
        public CtrlLeftPane()
        {
            InitializeComponent();
        }
    }
}

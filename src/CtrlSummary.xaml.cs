using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace openglex
{
    /// <summary>
    /// Interaction logic for summary tab
    /// </summary>
    public partial class CtrlSummary : UserControl
    {
        // Get main window
        private MainWindow thisMain => Application.Current.MainWindow as MainWindow;

        /// <summary>
        /// Initialize the summary tab
        /// </summary>
        public CtrlSummary()
        {
            InitializeComponent();       
        }

        /// <summary>
        /// Override ScrollViewer’s default wheel to bind wheel events on value tables to verticall scrolling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (sender is ScrollViewer sv)
            {
                // replicate/extend the default 3-line wheel behavior vertically
                sv.ScrollToVerticalOffset(sv.VerticalOffset - e.Delta / 3.0);
                // Marking the event handled stops nested controls from consuming the wheel, so the
                // whole summary scrolls.
                e.Handled = true; // prevent interfering with nested behaviors
            }
        }

        /// <summary>
        /// Handler for selecting GL Tab for View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDetailsGL(object sender, MouseButtonEventArgs e)
        {
            // Switch to the GL tab
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (thisMain != null)
                    thisMain.ActiveTabIndex = MainWindow.IndexTabGL;

            }));
        }

        /// <summary>
        /// Handler for selecting CPU Tab for View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDetailsCpu(object sender, MouseButtonEventArgs e)
        {
            // Switch to the CPU tab
            this.Dispatcher.BeginInvoke(new Action(() =>
            {

                if (thisMain != null)
                    thisMain.ActiveTabIndex = MainWindow.IndexTabCpu;

            }));
        }

        /// <summary>
        /// Handler for selecting Vulkan Tab for View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDetailsVulkan(object sender, MouseButtonEventArgs e)
        {
            // Switch to the Vulkan tab
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (thisMain != null)
                    thisMain.ActiveTabIndex = MainWindow.IndexTabVk;

            }));
        }

        /// <summary>
        /// Handler for selecting DX Tab for View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDetailsDX(object sender, MouseButtonEventArgs e)
        {
            // Switch to the DX tab
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (thisMain != null)
                    thisMain.ActiveTabIndex = MainWindow.IndexTabDx;

            }));
        }

        /// <summary>
        /// Write-only. True shows the loading skeleton and hides the loaded summary; false does the
        /// reverse. Exactly one of the two is visible.
        /// </summary>
        public bool EnableSkeleton
        {
            set
            {
                if (value)
                {
                    SummaryLoaded.Visibility = Visibility.Collapsed;
                    SummarySkeleton.Visibility = Visibility.Visible;
                }
                else
                {
                    SummaryLoaded.Visibility = Visibility.Visible;
                    SummarySkeleton.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}

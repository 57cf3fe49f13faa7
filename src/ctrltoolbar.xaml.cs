/*
 * Code-behind for a toolbar that reaches the main window and its Viewer through
 * Application.Current on each use. It switches to the summary tab, saves the first GL device's
 * report to an XML file chosen by the user, and passes adapter combo-box changes to the main
 * window as an index into the toolbar's adapter list.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using GLview;
using GLview.Export;
using Microsoft.Win32;

namespace openglex
{
public partial class CtrlToolbar : UserControl
{
  private MainWindow thisMain => Application.Current.MainWindow as MainWindow;
  private Viewer thisViewer => thisMain?.myViewer;

  public CtrlToolbar() { InitializeComponent(); }

  private void OnSelectHomeTab(object sender, RoutedEventArgs e)
  {
    // Queued on the dispatcher instead of set directly, so the tab change runs after the current
    // click handling finishes.
    Dispatcher.BeginInvoke(new Action(() => 
      thisMain.ActiveTabIndex = MainWindow.IndexTabSummary) 
    );
  }

  private async void saveToolStripMenuItem_Click(
    object sender, RoutedEventArgs e)
  {
    var xDialog = new SaveFileDialog {
      Filter = "XML document (*.XML)|*.xml|All files (*.*)|*.*",
      FileName = System.IO.Path.GetFileName(
        thisViewer.GetGLReportPathAtRenderer(thisViewer.myGLDevices[0].myIndex)
      ),
      RestoreDirectory = true
    };

    if (xDialog.ShowDialog() == true)
      await System.Threading.Tasks.Task.Run(() => {
        thisViewer.myGLDevices[0].SaveReport(xDialog.FileName);
      });
  }

  private void OnAdapterChanged(object sender, SelectionChangedEventArgs e)
  {
    var s = (ComboBox)sender;
    var adapter = s.SelectedItem as gvBaseDevice;
    var adapters = (this.DataContext as ToolbarTab)?.myAdapters;

    // Selections that are null or not in the DataContext's adapter list are ignored, so IndexOf
    // below never returns -1.
    if (adapter is null || adapters == null || !adapters.Contains(adapter))
      return;

    Application.Current.Dispatcher.Invoke(new Action(() => { 
      thisMain.OnAdapterChanged(adapters.IndexOf(adapter));
    }));
  }
}
}

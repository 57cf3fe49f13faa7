using System.Windows;

namespace openglex
{
    /// <summary>
    /// The WPF program: its main window takes the startup arguments ("-fast" for a fast boot), so it is made
    /// here rather than through a StartupUri.
    /// </summary>
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            MainWindow window = new MainWindow(e);
            MainWindow = window;
            window.Show();
        }
    }
}

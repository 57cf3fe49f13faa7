/*
 * View model for a rendering-test tab that keeps the viewer and exposes a Monitors collection;
 * Monitors is an auto-property, so assigning it raises no change event by itself.
 */
namespace openglex
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public class RenderingTestTab : INotifyPropertyChanged
    {
        private Viewer viewer;
        public RenderingTestTab(Viewer viewer)
        {
            this.viewer = viewer;
        }

        public ObservableCollection<gvMonitor> Monitors { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

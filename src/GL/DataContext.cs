/*
 * OpenGL view model that holds four tab models built from one Viewer: report, pixel formats,
 * compliance and extensions. SearchPattern is forwarded to the extensions tab, so searching acts
 * only on that tab. RaisePropertyChanged(Viewer) builds new instances of all four tabs and then
 * notifies each property by name, so bound listeners switch to the new tabs.
 */
using System.ComponentModel;

namespace openglex.GL
{
    public class DataContext : INotifyPropertyChanged
    {
        private ExtensionsTab _extensions;
        private PixelFormatTab _pixelformats;
        private ReportTab _report;
        private ComplianceTab _compliance;

        /// <summary>
        /// Any pattern set before a rebuild is left on the extensions tab that the rebuild
        /// replaces.
        /// </summary>
        public string SearchPattern
        {
            get
            {
                return _extensions.SearchPattern;
            }
            set
            {
                _extensions.SearchPattern = value;
            }
        }

        public PixelFormatTab PixelFormats
        {
            get
            {
                return _pixelformats;
            }
        }

        public ReportTab Report {
            get
            {
                return _report;
            }
           
        }
        public ExtensionsTab Extensions
        {
            get
            {
                return _extensions;
            }

        }

        public ComplianceTab Compliance
        {
            get
            {
                return _compliance;
            }
        }

        public DataContext(Viewer viewer)
        {
            _report = new ReportTab(viewer);
            _pixelformats = new PixelFormatTab(viewer);
            _compliance = new ComplianceTab(viewer);
            _extensions = new ExtensionsTab(viewer);
        }

        /// <summary>
        /// All four fields are replaced before the first notification, so a handler for any one
        /// property already sees the whole new set of tabs.
        /// </summary>
        public void RaisePropertyChanged(Viewer viewer)
        {
            _report = new ReportTab(viewer);
            _pixelformats = new PixelFormatTab(viewer);
            _compliance = new ComplianceTab(viewer);
            _extensions = new ExtensionsTab(viewer);

            // Each string must equal its property name exactly, or the matching binding won't
            // refresh.
            RaisePropertyChanged("PixelFormats");
            RaisePropertyChanged("Report");
            RaisePropertyChanged("Extensions");
            RaisePropertyChanged("Compliance");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

/*
 * Holds the three DirectX tab models, for report, features and vendor extensions, all built from
 * one Viewer, and exposes them as read-only properties for binding. SearchPattern is forwarded to
 * the features tab. RaisePropertyChanged(Viewer) replaces all three tabs with fresh instances and
 * then raises one change notification per property, so listeners re-read the new tabs.
 */
using System.ComponentModel;

namespace openglex.DX
{
    class DataContext : INotifyPropertyChanged
    {
        private FeaturesTab _features;
        private ReportTab _report;
        private VendorExtensionsTab _vendorExtensions;
        public DataContext(Viewer viewer)
        {
            _report = new ReportTab(viewer);
            _features = new FeaturesTab(viewer);
            _vendorExtensions = new VendorExtensionsTab(viewer);
        }

        #region Properties
        /// <summary>
        /// Stores nothing itself, so a pattern set before a rebuild stays with the features tab
        /// that the rebuild discards.
        /// </summary>
        public string SearchPattern
        {
            get
            {
                return _features.SearchPattern;
            }
            set 
            { 
                _features.SearchPattern = value;
            }
        }

        public ReportTab Report
        {
            get
            {
                return _report;
            }
        }

        public FeaturesTab Features
        {
            get
            {
                return _features;
            }
        }

        public VendorExtensionsTab VendorExtensions
        {
            get
            {
                return _vendorExtensions;
            }
        }
        #endregion

        /// <summary>
        /// The tabs are replaced before any notification fires, so handlers that read Report,
        /// Features or VendorExtensions already get the new instances.
        /// </summary>
        public void RaisePropertyChanged(Viewer viewer)
        {
            _report = new ReportTab(viewer);
            _features = new FeaturesTab(viewer);
            _vendorExtensions = new VendorExtensionsTab(viewer);

            // These strings have to match the property names exactly, or listeners bound to those
            // properties won't refresh.
            RaisePropertyChanged("Report");
            RaisePropertyChanged("Features");
            RaisePropertyChanged("VendorExtensions");
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}

using System.Collections.Generic;
using System.ComponentModel;

namespace GLVIEW
{
    /// <summary>The summary tab: busy while the window rebuilds its tabs, and the state of the OpenGL driver.</summary>
    public class Summary : INotifyPropertyChanged
    {
        private readonly Viewer myViewer;
        private bool _IsBusy;

        public Summary(Viewer viewer)
        {
            myViewer = viewer;
        }

        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// Below zero when there is no OpenGL device, above zero when the renderer of the current OpenGL device is
        /// new to the OpenGL database (its report is worth submitting), zero when the database knows it.
        /// </summary>
        public int DriversStatus
        {
            get
            {
                glDevice device = myViewer.GetGLDevice();
                if (device == null)
                    return -1;

                myViewer.LoadDatabase();
                return myViewer.myGLDb.ContainsRenderer(device.myRenderer) ? 0 : 1;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>The toolbar: the adapters of the selected API, the adapter shown and the documentation site.</summary>
    public class ToolbarTab : INotifyPropertyChanged
    {
        /// <summary>The documentation sites of extension names, in the order of their base URLs (strings 109-112, 137, 383).</summary>
        internal static readonly string[] Sites = { "OpenGL.org", "NVIDIA", "Delphi3D", "Google", "Apple", "Khronos" };

        private readonly Viewer myViewer;

        public ToolbarTab(Viewer viewer)
        {
            myViewer = viewer;
            mySelectedSite = Sites[0];
            // The box shows the viewer's adapter, also the one the end of the scan selects after the box was bound.
            viewer.SelectedAdapterChanged += (sender, e) => RaisePropertyChanged("mySelectedAdapter");
        }

        public IList<gvBaseDevice> myAdapters
        {
            get { return myViewer.GetAdapters(myViewer.mySelectedApi); }
        }

        public gvBaseDevice mySelectedAdapter
        {
            get { return myViewer.mySelectedAdapter; }
            set { myViewer.mySelectedAdapter = value; }
        }

        public IList<string> mySites
        {
            get { return Sites; }
        }

        public string mySelectedSite { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

/*
 * View model for a database tab that shows linked vendor, renderer and extension columns taken
 * from either the viewer's GL or Vulkan database. API picks the database through Current and
 * rebuilds all three lists. SelectedOs sets the operating-system filter on that database and also
 * rebuilds them. OnSelect narrows the other columns from a selection and records the selected
 * column in LastColumn, which ApplyFilter then reads to decide which columns SearchPattern
 * filters. Each list setter raises change events for both the list and its count header. The lists
 * stay null until API or SelectedOs assigns them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace openglex
{
    public class DatabaseTab : INotifyPropertyChanged
    {
        private String _SearchPattern;
        private String _Api = "GL";
        /// <summary>
        /// Column of the last selection: -1 for none, 0 vendors, 1 renderers, 2 extensions.
        /// OnSelect sets it, and the API setter and Deselect reset it.
        /// </summary>
        private Int32 LastColumn = -1;

        public DatabaseTab(Viewer viewer)
        {
            myViewer = viewer;
        }

        private ObservableCollection<gvVendor> _Vendors { get; set; }
        private ObservableCollection<gvRenderer> _Renderers { get; set; }
        private ObservableCollection<gvExtension> _Extensions { get; set; }
        readonly private Viewer myViewer;
        /// <summary>
        /// True for as long as the viewer reports that its database is not prepared yet.
        /// </summary>
        public bool IsBusy { get { return !myViewer.IsDatabasePrepared(); } }
        public String SearchPattern
        {
            get { return _SearchPattern; }
            set
            {
                if (_SearchPattern != value)
                {
                    _SearchPattern = value;
                    RaisePropertyChanged("SearchPattern");
                }
            }
        }

        /// <summary>
        /// Any API value other than "GL" selects the Vulkan database, because "GL" is the only
        /// value tested.
        /// </summary>
        private gvDatabase Current { get { return this.API == "GL" ? myViewer.myGLDb : myViewer.myVKDb; } }

        public String API
        {
            get { return _Api; }
            set
            {
                // The reset happens even when the value is unchanged, and the lists below are
                // rebuilt on every assignment, so setting the same API again clears any
                // selection-based narrowing.
                LastColumn = -1;
                if (_Api != value)
                {
                    _Api = value;
                    RaisePropertyChanged("API");
                    // The OS filter is stored on each database, so switching API can change what
                    // SelectedOs returns.
                    RaisePropertyChanged("SelectedOs");
                }
                Vendors = new ObservableCollection<gvVendor>(Current.Vendors);
                Renderers = new ObservableCollection<gvRenderer>(Current.Renderers);
                Extensions = new ObservableCollection<gvExtension>(Current.Extensions);
            }
        }

        public String SelectedOs
        {
            get { return Current.FilterOperatingSystem; }
            set
            {
                // The comparison is against the filter stored on the current database, so each API
                // keeps its own OS choice.
                if (Current.FilterOperatingSystem != value)
                {
                    Current.FilterOperatingSystem = value;
                    Vendors = new ObservableCollection<gvVendor>(Current.Vendors);
                    Renderers = new ObservableCollection<gvRenderer>(Current.Renderers);
                    Extensions = new ObservableCollection<gvExtension>(Current.Extensions);
                    RaisePropertyChanged("SelectedOs");
                }
            }
        }

        /// <summary>
        /// A new list is built on every read; the empty first entry is one of the choices offered.
        /// </summary>
        public List<String> Oses { get { return new List<String> { "", "Win", "Mac", "iOS", "Android", "Linux", "Be" }; } }

        public List<String> APIs { get { return new List<String> { "GL", "Vulkan" }; } }

        /// <summary>
        /// Header texts are the item counts of the lists. The setters below raise their change
        /// events so a bound header refreshes.
        /// </summary>
        public string VendorsHeader { get { return _Vendors.Count.ToString(); } }
        public string RenderersHeader { get { return _Renderers.Count.ToString(); } }
        public string ExtensionsHeader { get { return _Extensions.Count.ToString(); } }

        public ObservableCollection<gvVendor> Vendors
        {
            get { return _Vendors; }
            set
            {
                _Vendors = value;
                RaisePropertyChanged("Vendors");
                RaisePropertyChanged("VendorsHeader");
            }
        }

        public ObservableCollection<gvRenderer> Renderers
        {
            get { return _Renderers; }
            set
            {
                _Renderers = value;
                RaisePropertyChanged("Renderers");
                RaisePropertyChanged("RenderersHeader");
            }
        }

        public ObservableCollection<gvExtension> Extensions
        {
            get { return _Extensions; }
            set
            {
                _Extensions = value;
                RaisePropertyChanged("Extensions");
                RaisePropertyChanged("ExtensionsHeader");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only the type of the first item decides the branch, and every branch returns, but the
        /// whole addedItems list is passed on. For example, selecting two vendors loads the
        /// renderers of both vendors and then the extensions of those renderers, and it leaves the
        /// vendor column as it is. An empty list changes nothing.
        /// </summary>
        internal void OnSelect(IList addedItems)
        {
            gvDatabase currentdb = Current;
            foreach (var item in addedItems)
            {
                if (item is gvVendor)
                {
                    LastColumn = 0;
                    Renderers = new ObservableCollection<gvRenderer>(currentdb.SelectRenderersFromVendors(addedItems));
                    // This reads the Renderers collection that was just assigned, so the
                    // extensions follow the narrowed renderers.
                    Extensions = new ObservableCollection<gvExtension>(currentdb.SelectExtensionsFromRenderers(Renderers));
                    return;
                }
                if (item is gvRenderer)
                {
                    LastColumn = 1;
                    Extensions = new ObservableCollection<gvExtension>(currentdb.SelectExtensionsFromRenderers(addedItems));
                    return;
                }
                if (item is gvExtension)
                {
                    LastColumn = 2;
                    Renderers = new ObservableCollection<gvRenderer>(currentdb.SelectRenderersFromExtensions(addedItems));
                    // Going the other way, the renderers that have the selected extensions decide
                    // which vendors are listed, and the extension column is left as it is.
                    Vendors = new ObservableCollection<gvVendor>(currentdb.SelectVendorFromRenderers(Renderers));
                    return;
                }
            }
        }

        /// <summary>
        /// FilterExpression is state shared on the database and is set before each list is read.
        /// With LastColumn at -1, all three columns get SearchPattern. With LastColumn at 1, only
        /// the renderers get it, and vendors and extensions are reloaded with a null expression.
        /// Each list is rebuilt from Current, which replaces any narrowing made by OnSelect.
        /// </summary>
        internal void ApplyFilter()
        {
            Current.FilterExpression = (LastColumn < 0 || LastColumn == 1) ? SearchPattern : null;
            Renderers = new ObservableCollection<gvRenderer>(Current.Renderers);
            Current.FilterExpression = (LastColumn < 0 || LastColumn == 0) ? SearchPattern : null;
            Vendors = new ObservableCollection<gvVendor>(Current.Vendors);
            Current.FilterExpression = (LastColumn < 0 || LastColumn == 2) ? SearchPattern : null;
            Extensions = new ObservableCollection<gvExtension>(Current.Extensions);
            // Cleared so that later reads of Current's lists, for example from the API or
            // SelectedOs setters, do not pick up a leftover pattern.
            Current.FilterExpression = null;
        }

        /// <summary>
        /// Clears the selected column so that the next filter pass applies SearchPattern to all
        /// three columns.
        /// </summary>
        public void Deselect()
        {
            LastColumn = -1;
            ApplyFilter();
        }
    }
}

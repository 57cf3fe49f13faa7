using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace openglex.Vk
{
    public class RootTab : INotifyPropertyChanged
    {
        public ObservableCollection<gvTreeViewItem> _Root;
        private String _SearchPattern;
        private readonly Viewer viewer;
        /// <summary>
        /// View model for the Vulkan compliance tree. Root is filled once from the viewer at
        /// construction. Setting SearchPattern to a new value passes the tree and the pattern to
        /// the viewer's SearchPattern. Neither setter raises PropertyChanged, so bindings to these
        /// properties are not told about the change.
        /// </summary>
        public RootTab(Viewer viewer)
        {
            this.viewer = viewer;
            // Root keeps the collection the viewer returned at construction; it is not read again
            // later.
            Root = viewer.VulkanComplianceTree;
        }

        public ObservableCollection<gvTreeViewItem> Root
        {
            get { return _Root; }
            set { _Root = value; }
        }

        public string SearchPattern
        {
            get { return _SearchPattern; }
            set
            {
                // An equal value is ignored, so the same search is never applied twice in a row.
                if (_SearchPattern != value)
                {
                    _SearchPattern = value;
                    viewer.SearchPattern(Root, value);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}

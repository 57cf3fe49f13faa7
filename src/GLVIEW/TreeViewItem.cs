using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace GLVIEW
{
    /// <summary>A node of a report tree: its text, the children shown and whether it is expanded.</summary>
    public class gvTreeViewItem : INotifyPropertyChanged
    {
        private bool _IsNodeExpanded;

        /// <summary>Every child, whether the search shows it or not.</summary>
        private readonly List<gvTreeViewItem> myChildren = new List<gvTreeViewItem>();

        internal gvTreeViewItem(string text)
        {
            Text = text;
            Nodes = new ObservableCollection<gvTreeViewItem>();
        }

        public string Text { get; private set; }

        public ObservableCollection<gvTreeViewItem> Nodes { get; private set; }

        public bool IsNodeExpanded
        {
            get { return _IsNodeExpanded; }
            set
            {
                if (_IsNodeExpanded != value)
                {
                    _IsNodeExpanded = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsNodeExpanded"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal void AddChild(gvTreeViewItem child)
        {
            myChildren.Add(child);
            Nodes.Add(child);
        }

        /// <summary>
        /// Shows the children that match pattern or hold a match, and tells whether this node is to be shown.
        /// An empty pattern shows every node.
        /// </summary>
        internal bool Filter(string pattern)
        {
            Nodes.Clear();
            foreach (gvTreeViewItem child in myChildren)
            {
                if (child.Filter(pattern))
                    Nodes.Add(child);
            }
            return string.IsNullOrEmpty(pattern) || Nodes.Count > 0 || Text.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }

    /// <summary>A tree built by the engine: the nodes shown, and all its roots for the search to refill it from.</summary>
    internal class gvTree : ObservableCollection<gvTreeViewItem>
    {
        internal readonly List<gvTreeViewItem> myRoots = new List<gvTreeViewItem>();
    }
}

/*
 * Base for tree views of an XML report. Subclasses supply the document, and the base holds the
 * displayed item tree, filters it through the Viewer on each new search pattern, counts its
 * leaves, and expands or collapses every node at once. Clipboard renders the document as outline
 * text each time it is read. The placeholder subclass provides an empty item list and an empty
 * document.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Xml;

using GLview;
using GLview.Export;

using MaterialDesignThemes.Wpf;

namespace openglex {
public abstract class gvDataTree : INotifyPropertyChanged
{
  public abstract XmlDocument GetDocument();
  public readonly Viewer _Viewer;
  private string _SearchPattern;
  private bool _allExpanded;

  public string Report { get; set; }
  public gvDataTree(Viewer viewer) { _Viewer = viewer; }

  public event PropertyChangedEventHandler PropertyChanged;

  public void RaisePropertyChanged(string propertyName)
  {
    if (PropertyChanged != null)
      PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
  }

  public string Clipboard
  {
    get { return new XmlTreeTextExporter().OutlineText(_Viewer, GetDocument()); }
  }

  public ObservableCollection<gvTreeViewItem> Items { get; set; }

  public string SearchPattern
  {
    get { return _SearchPattern; }

    set
    {
      if (_SearchPattern != value)
      {
        _SearchPattern = value;
        // Filtering is left to the Viewer over the existing Items, and ItemCount is raised because
        // the visible leaf count may change.
        _Viewer.SearchPattern(Items, value);
        RaisePropertyChanged("ItemCount");
      }
    }
  }

  public int ItemCount => CountLeaves(Items);

  /// <summary>
  /// A node with null or empty Nodes counts as one leaf; otherwise its children are counted
  /// recursively. For example, a root holding two leaves and a child with three leaves gives 5.
  /// </summary>
  private int CountLeaves(IEnumerable<gvTreeViewItem> nodes)
  {
    var count = 0;
    foreach (var n in nodes ?? Enumerable.Empty<gvTreeViewItem>())
    {
      if (n.Nodes == null || n.Nodes.Count == 0) count++;
      else count += CountLeaves(n.Nodes);
    }
    return count;
  }

  public bool AllExpanded
  {
    get { return _allExpanded; }

    set
    {
      // Returning early on an unchanged value avoids walking the whole tree again.
      if (_allExpanded == value) return;
      _allExpanded = value;
      SetExpanded(Items, value);
      RaisePropertyChanged("AllExpanded");
    }
  }

  /// <summary>
  /// Sets every node at every depth, not only the top level.
  /// </summary>
  private void SetExpanded(IEnumerable<gvTreeViewItem> nodes, bool expanded)
  {
    foreach (var n in nodes ?? Enumerable.Empty<gvTreeViewItem>())
    {
      n.IsNodeExpanded = expanded;
      if (n.Nodes != null) SetExpanded(n.Nodes, expanded);
    }
  }
}

public class gvDataTreePlaceHolder : gvDataTree
{
  public gvDataTreePlaceHolder(Viewer v) : base(v) { 
    this.Items = new ObservableCollection<gvTreeViewItem>(); 
  }

  public override XmlDocument GetDocument() { return new XmlDocument(); }
}

}// namespace openglex

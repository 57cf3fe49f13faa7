/*
 * View model for three linked lists (vendors, renderers, extensions) read from the Viewer's GL or
 * Vulkan database. Setting API or SelectedOs reloads all three lists from the current database.
 * OnSelect narrows the other lists from a selection in one column and remembers that column, and
 * ApplyFilter then applies SearchPattern only to that column, or to all three when no column is
 * remembered. Each list setter also raises its count header, so the view learns of changes because
 * whole collections are replaced, not edited in place.
 */
using GLview.Export;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace openglex {
public class ModelDatabase : INotifyPropertyChanged
{
  private string _SearchPattern;
  private readonly Viewer myViewer;
  /// <summary>
  /// Any value other than "GL" makes Current return the Vulkan database.
  /// </summary>
  private string _Api = "GL";
  /// <summary>
  /// Column of the last selection: -1 none, 0 vendors, 1 renderers, 2 extensions; ApplyFilter reads
  /// it.
  /// </summary>
  private int LastColumn = -1;

  public ModelDatabase(Viewer viewer) { 
    myViewer = viewer; 
  }
  /// <summary>
  /// The three lists as text: vendors, renderers, then extensions, one name a line.
  /// </summary>
  public string ExportAsString() {
    string strLine = "";
    // A list that hasn't been loaded yet counts as empty, so before API is first set the result is
    // an empty string.
    foreach (var v in _Vendors ?? new ObservableCollection<gvVendor>())
      strLine += v.ToString() + "\r\n";
    foreach (var r in _Renderers ?? new ObservableCollection<gvRenderer>())
      strLine += r.ToString() + "\r\n";
    foreach (var x in _Extensions ?? new ObservableCollection<gvExtension>())
      strLine += x.ToString() + "\r\n";
    return strLine;
  }

  private ObservableCollection<gvVendor> _Vendors { get; set; }
  private ObservableCollection<gvRenderer> _Renderers { get; set; }
  private ObservableCollection<gvExtension> _Extensions { get; set; }

  /// <summary>
  /// Busy until the viewer reports that its database is prepared.
  /// </summary>
  public bool IsBusy => !myViewer.IsDatabasePrepared();

  public string SearchPattern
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

  private gvDatabase Current =>
    _Api == "GL" ? myViewer.myGLDb : myViewer.myVKDb;

  public string API
  {
    get
    {
      return _Api;
    }

    set
    {
      // The reset and the reload below run even when the API is unchanged, so assigning the same
      // API reloads all three lists unfiltered by selection.
      this.LastColumn = -1;

      if (_Api != value)
      {
        _Api = value;
        RaisePropertyChanged("API");
        // SelectedOs reads the filter stored on the newly current database, so it has to be
        // re-read after a switch.
        RaisePropertyChanged("SelectedOs");
      }
      Vendors = new ObservableCollection<gvVendor>(Current.Vendors);
      Renderers = new ObservableCollection<gvRenderer>(Current.Renderers);
      Extensions = new ObservableCollection<gvExtension>(Current.Extensions);
    }
  }

  public string SelectedOs
  {
    get { return Current.FilterOperatingSystem; }
    set
    {
      // The OS filter is stored on the database object, so each API keeps its own.
      if (Current.FilterOperatingSystem != value) {
        Current.FilterOperatingSystem = value;
        Vendors = new ObservableCollection<gvVendor>(Current.Vendors);
        Renderers = new ObservableCollection<gvRenderer>(Current.Renderers);
        Extensions = new ObservableCollection<gvExtension>(Current.Extensions);
        RaisePropertyChanged("SelectedOs");
      }
    }
  }

  public System.Collections.Generic.List<string> Oses {
    get { return new System.Collections.Generic.List<string>(
      new string[] { "", "Win", "Mac", "iOS", "Android", "Linux", "Be" });
    }
  }

  public System.Collections.Generic.List<string> APIs {
    get { return new System.Collections.Generic.List<string>(
      new string[] { "GL", "Vulkan" });
    }
  }

  public string VendorsHeader { get { return _Vendors.Count.ToString(); }  }
  public string RenderersHeader { get { return _Renderers.Count.ToString(); }  }
  public string ExtensionsHeader { get { return _Extensions.Count.ToString(); }  }
  public ObservableCollection<gvVendor> Vendors
  {
    get { return _Vendors; }
    set { _Vendors = value;
      RaisePropertyChanged("Vendors");
      RaisePropertyChanged("VendorsHeader");
    }
  }

  public ObservableCollection<gvRenderer> Renderers
  {
    get { return _Renderers; }
    set { _Renderers = value; 
      RaisePropertyChanged("Renderers");
      RaisePropertyChanged("RenderersHeader");
    }
  }

  public ObservableCollection<gvExtension> Extensions
  {
    get { return _Extensions; }
    set { 
      _Extensions = value;
      RaisePropertyChanged("Extensions");
      RaisePropertyChanged("ExtensionsHeader");
    }
  }

  public event PropertyChangedEventHandler PropertyChanged;
  public void RaisePropertyChanged(string propertyName)
  {
    if (PropertyChanged != null)
      PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
  }

  internal void OnSelect(
    System.Collections.IList addedItems)
  {
    var db = this.Current;

    // Only the first item's type picks the branch, the whole addedItems list is passed to the
    // query, and each branch returns after it runs.
    foreach (var item in addedItems) {
      if (item is gvVendor)
        {
        this.LastColumn = 0;
        this.Renderers = new ObservableCollection<gvRenderer>(
          db.SelectRenderersFromVendors(addedItems));
        // This query reads the just-narrowed Renderers, so it has to follow the assignment above;
        // the vendor list itself is left unchanged.
        this.Extensions = new ObservableCollection<gvExtension>(
          db.SelectExtensionsFromRenderers(this.Renderers));
        return;
        }
      else if (item is gvRenderer)
        { this.LastColumn = 1;
        this.Extensions = new ObservableCollection<gvExtension>(
          db.SelectExtensionsFromRenderers(addedItems));
        return;
        }
      else if (item is gvExtension)
        {
        this.LastColumn = 2;
        // Selecting extensions narrows renderers first and then vendors from those renderers,
        // while the extension list stays as shown.
        this.Renderers = new ObservableCollection<gvRenderer>(
          db.SelectRenderersFromExtensions(addedItems));
        this.Vendors = new ObservableCollection<gvVendor>(
          db.SelectVendorFromRenderers(this.Renderers));
        return;
        }
    }
  }

  internal void ApplyFilter()
  {
    // FilterExpression is set on the shared database before each list is read, so a list gets the
    // pattern only if it is the remembered column or none is remembered. For example, with
    // LastColumn 2, renderers and vendors load unfiltered and only extensions are filtered.
    Current.FilterExpression = 
      LastColumn < 0 || LastColumn == 1 ? SearchPattern : null;
    Renderers = new ObservableCollection<gvRenderer>(Current.Renderers);

    Current.FilterExpression = 
      LastColumn < 0 || LastColumn == 0 ? SearchPattern : null;
    Vendors = new ObservableCollection<gvVendor>(Current.Vendors);

    Current.FilterExpression =
      LastColumn < 0 || LastColumn == 2 ? SearchPattern : null;
    Extensions = new ObservableCollection<gvExtension>(Current.Extensions);
    // Cleared at the end so the expression doesn't stay on the database for later reads.
    Current.FilterExpression = null;
  }

  /// <summary>
  /// Forgets the selected column, so ApplyFilter reloads all three lists with the pattern applied
  /// to each.
  /// </summary>
  public void Deselect() {
    this.LastColumn = -1;
    this.ApplyFilter();
  }
}
}

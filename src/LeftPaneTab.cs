/*
 * Holds three bindable flags for the left pane: whether submitting is allowed (true at start) and
 * whether a new release or an updated database is available. Each setter raises PropertyChanged
 * with its property name, even when the value is unchanged.
 */
using System.ComponentModel;

namespace openglex
{
  public class LeftPaneTab : INotifyPropertyChanged
  {
    private bool _CanSubmit = true;
    private bool _HasNewRelease;
    private bool _HasUpdatedDatabase;
    private Viewer viewer;
    public LeftPaneTab(Viewer viewer) { this.viewer = viewer; }

    public bool CanSubmit { get { return _CanSubmit; } set {
      _CanSubmit = value; RaisePropertyChanged("CanSubmit"); } }

    public bool HasNewRelease { get { return _HasNewRelease; } set {
      _HasNewRelease = value;
      RaisePropertyChanged("HasNewRelease");
    } }

    public bool HasUpdatedDatabase { get { return _HasUpdatedDatabase; }
      set { _HasUpdatedDatabase = value;
        RaisePropertyChanged("HasUpdatedDatabase"); } }

    public event PropertyChangedEventHandler PropertyChanged;
    public void RaisePropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}

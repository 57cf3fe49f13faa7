/*
 * Bindable status for the summary screen: it starts busy with the status text "Scanning", and
 * IsReady is always the inverse of IsBusy. Setters raise events only on a real change, and the
 * IsBusy setter raises IsReady as well. The app name is read from Store.IsWindowStore on each
 * access.
 */
using System.ComponentModel;

namespace openglex
{
  public class SummaryPlaceholder : INotifyPropertyChanged
  {
    private bool _isBusy = true;
    private string _statusScan = "Scanning";
    public SummaryPlaceholder() { }

    public bool IsBusy
    {
      get { return _isBusy; }
      set
      {
        if (_isBusy != value) {
          _isBusy = value; RaisePropertyChanged("IsBusy");
          RaisePropertyChanged("IsReady");
        }
      }
    }

    public bool IsReady => !_isBusy;
    public string m_AppName => Store.IsWindowStore ? "GLview Pro" : "GLview Extensions Viewer";

    public string m_StatusScan
    {
      get { return _statusScan; }
      set
      {
        if (_statusScan != value)
        {
          _statusScan = value; RaisePropertyChanged("m_StatusScan");
        }
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public void RaisePropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}

using System;
using System.ComponentModel;

namespace openglex
{
  public class Store
  {
    /// Indicates whether this app is running in Windows Store mode
    /// (restricted, from Microsoft Store).
    public static bool IsWindowStore { get; set; }

    /// Indicates whether the app is eligible for GLview Pro features.
    public static bool IsPro { get; set; }

    /// True when IsWindowStore is true.
    public static bool IsWindowStoreReadOnly { get { return IsWindowStore; } }

    /// <summary>
    /// Static event whose sender is always null.
    /// </summary>
    public static event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Detects the store mode once, on first use of the class. Initialize can be called again to
    /// detect it again and notify listeners.
    /// </summary>
    static Store()
    {
      Initialize();
    }

    public static void Initialize()
    {
      IsWindowStore = DetectWindowsStore();
      // When reached from the static constructor, no handler can be subscribed yet, so only later
      // calls notify anyone.
      RaisePropertyChanged("IsWindowStoreReadOnly");
    }

    private static void RaisePropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
    }

    private static bool DetectWindowsStore()
    {
      try
      {
        // Looks up the Windows Runtime package API by reflection so no compile-time reference is
        // needed. Any exception is treated as not running from the store.
        var pkgType = Type.GetType("Windows.ApplicationModel.Package, Windows, ContentType=WindowsRuntime");
        if (pkgType == null) return false;

        var current = pkgType.GetProperty("Current")?.GetValue(null, null);
        if (current == null) return false;

        var pkgId = pkgType.GetProperty("Id")?.GetValue(current, null);
        if (pkgId == null) return false;

        var fullName = pkgId.GetType().GetProperty("FullName")?.GetValue(pkgId, null) as string;
        return !String.IsNullOrWhiteSpace(fullName);
      }
      catch
      {
        return false;
      }
    }
  }
}

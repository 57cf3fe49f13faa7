/*
 * Runs the hardware scan when the window loads and then fills the tabs with the results.
 * Window_Loaded creates the ViewControllerWPF callback sink and the Viewer, shows a placeholder
 * summary, runs Viewer.Scan on a pool thread, and then calls OnScanCompleted. OnScanCompleted
 * builds the toolbar, picks the last adapter and calls OnAdapterChanged, which rebuilds and binds
 * the GL, Vk and DX data contexts. ViewModel holds the scanning flag and the status text that the
 * callbacks write; while it is scanning, only the summary tab can be selected. The nested GL
 * classes wrap Viewer data as bindable tab models.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

using GLview;
using Garshol;

namespace openglex
{
   /// <summary>
   /// MainWindow.xaml
   /// </summary>
   public partial class MainWindow : Window
   {
      /// <summary>
      /// These three values are joined, in this order, below the per-user application data folder
      /// to form the path returned by CommonAppDataPath.
      /// </summary>
      private static readonly string CompanyName       = "ZalvaRex VR";
      private static readonly string ProductionName    = "GLview Extensions Viewer";
      private static readonly string ProductionVersion = "7.4";

      /// <summary>
      /// Bound to the status bar. Each setter raises PropertyChanged only when the stored value
      /// actually changes, so assigning the same value again is silent.
      /// </summary>
      public class ViewModel : INotifyPropertyChanged
      {
         /// <summary>
         /// Starts true, so status text written before OnScanCompleted sets it to false lands in
         /// the scan slot rather than in _statusLong.
         /// </summary>
         private bool _isScanning = true;
         private double _progress;
         private string _statusShort;
         private string _statusLong;
         /// <summary>
         /// Written both by StatusLong while scanning and by StatusScan, so the two properties
         /// share this one value.
         /// </summary>
         private string _statusScan;

         public event PropertyChangedEventHandler PropertyChanged;

         public double Progress
         {
            set
            {
               if ( _progress != value )
               {
                  _progress = value;
                  OnPropertyChanged( "Progress" );
               }
            }

            get { return _progress; }
         }

         /// <summary>
         /// Has no setter of its own; the IsScanning setter raises its change notification.
         /// </summary>
         public bool IsReady
         {
            get { return !IsScanning; }
         }

         /// <summary>
         /// Also notifies IsReady and StatusLong, because both getters depend on this flag.
         /// Flipping it makes StatusLong switch from the scan slot to _statusLong without any new
         /// text being written.
         /// </summary>
         public bool IsScanning
         {
            set
            {
               if ( _isScanning != value )
               {
                  _isScanning = value;
                  OnPropertyChanged( "IsScanning" );
                  OnPropertyChanged( "IsReady" );
                  OnPropertyChanged( "StatusLong" );
               }
            }

            get
            {
               return _isScanning;
            }
         }

         public string StatusShort
         {
            set
            {
               if ( _statusShort != value )
               {
                  _statusShort = value;
                  OnPropertyChanged( "StatusShort" );
               }
            }

            get { return _statusShort; }
         }

         /// <summary>
         /// When set, receives a copy of every status line written during the scan, so the
         /// placeholder summary can show progress text.
         /// </summary>
         public SummaryPlaceholder myPlaceholderDataContextSummary { get; set; }

         public string StatusLong
         {
            set
            {
               // While a scan runs, status text goes to the scan slot and the summary placeholder.
               // Bindings see it through the getter, which returns the scan slot while IsScanning
               // is true.
               if ( IsScanning )
               {
                  // Messages written during the scan stay in _statusScan. Once IsScanning turns
                  // false, StatusLong shows the last message written outside the scan, or null if
                  // there was none.
                  if ( _statusScan != value )
                  {
                     _statusScan = value;
                     if ( myPlaceholderDataContextSummary != null )
                        myPlaceholderDataContextSummary.m_StatusScan = value;
                     OnPropertyChanged( "StatusLong" );
                  }
                  return;
               }

               if ( _statusLong != value )
               {
                  _statusLong = value;
                  OnPropertyChanged( "StatusLong" );
               }
            }

            get { return IsScanning ? _statusScan : _statusLong; }
         }

         /// <summary>
         /// Writes the same field that StatusLong uses during a scan, but raises only "StatusScan".
         /// A StatusLong write raises only "StatusLong", so bindings on one property are not told
         /// when the other property changes the field.
         /// </summary>
         public string StatusScan
         {
            set
            {
               if ( _statusScan != value )
               {
                  _statusScan = value;
                  OnPropertyChanged( "StatusScan" );
               }
            }

            get { return _statusScan; }
         }

         private void OnPropertyChanged( string name )
         {
            if ( PropertyChanged != null )
            {
               PropertyChanged.Invoke( this, new PropertyChangedEventArgs( name ) );
            }
         }
      }

      /// <summary>
      /// Receives callbacks from the Viewer, often on the scan's pool thread. Most methods marshal
      /// through Dispatcher.Invoke, which blocks the calling thread until the UI thread has run the
      /// delegate.
      /// </summary>
      private class ViewControllerWPF : ViewController
      {
         private readonly MainWindow Owner;

         /// <summary>
         /// Shows a modal error box with the assembly version, the OS version, the stage, the
         /// details and the current StatusLong text. During a scan that text is the scan slot. It
         /// does not marshal by itself; FatalError wraps it.
         /// </summary>
         public void ReportFatalError( string productionName, string stage, string aValue )
         {
            // Falls back to the literal text when the assembly name carries no version.
            string version    = Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "Unknown Version";
            string osInfo     = Environment.OSVersion.ToString();
            MessageBox.Show(
                            $"I regret to inform you that {productionName} HAS CRASHED.\n\n" +
                            $"Application Version: {version}\nOS Version: {osInfo}\n" +
                            $"Stage: {stage}\nError Details: {aValue}\nLog: {Owner.myVm.StatusLong}",
                            $"Fatal Error",
                            MessageBoxButton.OK,
                            MessageBoxImage.Hand
                           );
         }

         /// <summary>
         /// Passes the index and flag straight to the translation database with no caching.
         /// </summary>
         public string GetString( int index, bool useBased = true )
         {
            return TranslationManager.Instance.db.GetString( index, useBased );
         }

         public ViewControllerWPF( MainWindow owner )
         {
            Owner = owner;
         }

         /// <summary>
         /// The numeric stage is shown as its decimal text, for example stage 3 appears as "3".
         /// </summary>
         public void FatalError( int stage, string aValue )
         {
            Application.Current.Dispatcher.Invoke( () => {
                                                      ReportFatalError( ProductionName, stage.ToString(), aValue );
                                                   } );
         }

         /// <summary>
         /// Only the exception message reaches the status text, prefixed with "ERROR: "; the stack
         /// and inner exceptions are dropped.
         /// </summary>
         public void CaptureException( Exception ex )
         {
            Application.Current.Dispatcher.Invoke( () => {
                                                      Owner.myVm.StatusLong = $"ERROR: {ex.Message}";
                                                   } );
         }

         /// <summary>
         /// LogError and LogPrintf behave the same: each overwrites StatusLong, so only the latest
         /// message is kept.
         /// </summary>
         public void LogError( string value )
         {
            Application.Current.Dispatcher.Invoke( () => {
                                                      Owner.myVm.StatusLong = value;
                                                   } );
         }

         public void LogPrintf( string value )
         {
            Application.Current.Dispatcher.Invoke( () => {
                                                      Owner.myVm.StatusLong = value;
                                                   } );
         }

         /// <summary>
         /// The integer percent is widened to the double Progress, and the comment becomes the
         /// short status text.
         /// </summary>
         public void ReportProgress( int percent, string comment )
         {
            Application.Current.Dispatcher.Invoke( () => {
                                                      Owner.myVm.Progress    = percent;
                                                      Owner.myVm.StatusShort = comment;
                                                   } );
         }

         /// <summary>
         /// Matches exact strings; any other value is ignored. Neither branch marshals here,
         /// because OnDatabaseLoaded and OnPlatformLoaded each do their own Dispatcher work.
         /// </summary>
         public void Notify( string value )
         {
            if ( value == "DbReady" )
            {
               Owner.OnDatabaseLoaded();
            }

            if ( value == "SysReady" )
            {
               Owner.OnPlatformLoaded( true );
            }
         }
      }



      /// <summary>
      /// The Summary, GL, Vk and DX order matters: ActiveTabIndex derives the API by offsetting
      /// from IndexTabGL. The two test indices are mapped back to their API tabs.
      /// </summary>
      public const int IndexTabSummary    = 0;
      public const int IndexTabGL         = 1;
      public const int IndexTabVk         = 2;
      public const int IndexTabDx         = 3;
      public const int IndexTabCpu        = 4;
      public const int IndexTabDb         = 5;
      public const int IndexTabGLTest     = 6;
      public const int IndexTabVkTest     = 7;
      public const int IndexTabSupport    = 8;


      public ViewModel myVm { get; } = new ViewModel();

      private LeftPaneTab myLeftPaneTab;
      private Summary myDataContextSummary;

      private SummaryPlaceholder myPlaceholder;

      private GL.DataContext myGLDataContext;
      private Vk.DataContext myVkDataContext;
      private DX.DataContext myDxDataContext;

      /// <summary>
      /// Filled in the constructor with seven tabs. The test and support indices have no entry
      /// here, so the visibility loop in ActiveTabIndex cannot show them from this list.
      /// </summary>
      private readonly List<TabItem> myTabsItems;
      private ToolbarTab myToolbarTab;
      /// <summary>
      /// Assigned in Window_Loaded before the Viewer is created, because the Viewer receives it as
      /// its callback sink.
      /// </summary>
      private ViewController viewController;
      public Viewer myViewer;
      public ModelDatabase myDatabaseModel;

      /// <summary>
      /// An InitializeComponent failure is shown in a message box and construction continues.
      /// </summary>
      public MainWindow( StartupEventArgs e )
      {
         try
         {
            InitializeComponent();
         }
         catch ( Exception ex )
         {
            MessageBox.Show( $"{ex.Message}\n{ex.InnerException}", ".NET Error" );
         }

         // Check for fast boot.
         if ( e.Args.Length >= 1 && e.Args[ 0 ] == "-fast" )
         {
            // Only the first argument is checked, and it must equal "-fast" exactly. The flag is
            // later passed to Viewer.Scan.
            TestUnit.FastBoot = true;
         }

         myTabsItems = new List<TabItem>();
         myTabsItems.Add( mySummaryTab );
         myTabsItems.Add( myGLTab );
         myTabsItems.Add( myVkTab );
         myTabsItems.Add( myDxTab );
         myTabsItems.Add( CCpuTab );
         myTabsItems.Add( myDbBrowser );
         myTabsItems.Add( CBugReportTab );


         // Collapsed tabs take no layout space. The ActiveTabIndex assignment below then switches
         // them to Hidden or Visible.
         foreach ( TabItem tabItem in myTabsItems )
         {
            tabItem.Visibility = Visibility.Collapsed;
         }

         ActiveTabIndex = IndexTabSummary;
      }

      public string BuildNumber { get; set; }
      public string BuildDetails { get; set; }
      /// <summary>
      /// Each read rebuilds the path and creates the folder if it is missing, so callers can write
      /// into it at once. The result has the form ApplicationData\company\product\version.
      /// </summary>
      public string CommonAppDataPath
      {
         get
         {
            string specialFolderPath = Environment.GetFolderPath( System.Environment.SpecialFolder.ApplicationData );
            string dataPath          = specialFolderPath + '\\' + CompanyName + '\\' + ProductionName + '\\' + ProductionVersion;

            if ( !Directory.Exists( dataPath ) )
            {
               // CreateDirectory also creates any missing parent folders.
               Directory.CreateDirectory( dataPath );
            }

            return dataPath;
         }

      }

      /// <summary>
      /// Has a setter only. While a scan runs, any index other than the summary is ignored, so the
      /// selection and the visible tabs stay as they were.
      /// </summary>
      public int ActiveTabIndex
      {
         set
         {
            if ( myVm.IsScanning && value != IndexTabSummary )
            {
               return;
            }

            if ( myTabControl.SelectedIndex != value )
            {
               myTabControl.SelectedIndex = value;
            }

            // Hides every item in the tab control first. Then only the listed tab whose TabIndex
            // equals the requested value is made visible.
            foreach ( TabItem item in myTabControl.Items )
            {
               item.Visibility = Visibility.Hidden;
            }

            foreach ( TabItem tabItem in myTabsItems )
            {
               if ( tabItem.TabIndex != value )
               {
                  tabItem.Visibility = Visibility.Hidden;
               }
               else
               {
                  tabItem.Visibility = Visibility.Visible;
               }
            }

            int index;

            // Test tabs map to their API tab, for example value 7 (Vk test) becomes index 2 (Vk).
            // All other values pass through unchanged.
            switch ( value )
            {
               case IndexTabVkTest:
                  index = IndexTabVk;
                  break;
               case IndexTabGLTest:
                  index = IndexTabGL;
                  break;
               default:
                  index = value;
                  break;
            }

            // Runs only for the summary, GL, Vk and DX tabs, and only after OnScanCompleted has
            // created the toolbar.
            if ( index <= IndexTabDx && myViewer != null && myToolbarTab != null )
            {
               if ( index >= IndexTabGL && index <= IndexTabDx )
               {
                  // Offsets from Api.GL by the tab position, for example the DX tab (3) gives
                  // Api.GL + 2. This relies on the Api values following GL in the same order as
                  // the tabs.
                  myViewer.mySelectedApi = Api.GL + (index - IndexTabGL);
               }

               if ( myToolbarTab.myAdapters != null && myToolbarTab.myAdapters.Count > 0 )
               {
                  // Defaults to the last adapter, while the DX tab takes the first. With three
                  // adapters, the summary, GL and Vk tabs pick index 2 and DX picks index 0.
                  int adapterIndex = myToolbarTab.myAdapters.Count - 1;

                  if ( index == IndexTabDx )
                  {
                     adapterIndex = 0;
                  }

                  myViewer.mySelectedAdapter = myToolbarTab.mySelectedAdapter = myToolbarTab.myAdapters[ adapterIndex ];

                  if ( index == IndexTabGL )
                  {
                     myViewer.myRenderingTestGL.Setup( myToolbarTab.mySelectedAdapter, "OpenGL" );
                  }

                  if ( index == IndexTabVk )
                  {
                     myViewer.myRenderingTestVk.Setup( myToolbarTab.mySelectedAdapter, "Vulkan" );
                  }
               }

               // Raised even when there are no adapters, so the toolbar bindings refresh after
               // every tab switch in this range.
               myToolbarTab.RaisePropertyChanged( "myAdapters" );
               myToolbarTab.RaisePropertyChanged( "mySelectedAdapter" );
            }
         }
      }


      /// <summary>
      /// Reached through Notify("SysReady"), which always passes true. It binds the CPU view, sets
      /// IsScanning back to true and swaps the summary from the placeholder to the real Summary.
      /// </summary>
      private void OnPlatformLoaded( bool busy )
      {
         Application.Current.Dispatcher.Invoke( () => {
                                                   m_Cpuid.DataContext = myViewer.myCpuInfo;

                                                   myDataContextSummary.IsBusy = busy;

                                                   mySummary.EnableSkeleton = true;

                                                   myVm.IsScanning = true;

                                                   mySummary.DataContext = myDataContextSummary;
                                                } );
      }

      private void OnDatabaseLoaded()
      {
         // The model is built on the calling thread. Only the binding and the busy flag are moved
         // to the UI thread.
         myDatabaseModel = new ModelDatabase( myViewer );
         Application.Current.Dispatcher.Invoke( () => {
                                                   myDbBrowser.DataContext = myDatabaseModel;
                                                   CCDatabaseTab.IsBusy    = false;
                                                } );
      }

      /// <summary>
      /// Looks for "+build" after the start of the informational version. The text after the marker
      /// must be exactly 14 digits in yyyyMMddHHmmss form. A parsed value has
      /// DateTimeKind.Unspecified; otherwise the result is the current local time.
      /// </summary>
      private DateTime GetLinkerTimestampUtc( Assembly assembly )
      {
         // find the Build+timestamp within InformationalVersion:
         var attribute = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();
         if ( attribute?.InformationalVersion != null )
         {
            var info   = attribute.InformationalVersion;
            var plusIx = info.IndexOf( "+build" );
            if ( plusIx > 0 )
            {
               info = info.Substring( plusIx + "+build".Length );

               if ( DateTime.TryParseExact( info, "yyyyMMddHHmmss",
                                            System.Globalization.CultureInfo.InvariantCulture,
                                            System.Globalization.DateTimeStyles.None, out DateTime timeStamp ) )
               {
                  return timeStamp;
               }
            }
         }

         // fallback:
         return DateTime.Now;
      }

      /// <summary>
      /// Called from a pool thread, so all the work is marshalled to the UI thread. The toolbar
      /// must exist before OnAdapterChanged and ActiveTabIndex use it. Setting IsScanning to false
      /// last lifts the tab restriction and switches StatusLong to its normal slot.
      /// </summary>
      private void OnScanCompleted()
      {
         Application.Current.Dispatcher.Invoke(
            () => {
                     mySummary.EnableSkeleton = false;
                     myToolbarTab             = new ToolbarTab( myViewer );
                     myViewer.mySelectedApi   = Api.GL;


                     CToolbar.DataContext = myToolbarTab;
                     myDbBrowser.DataContext = myDatabaseModel;


                     myDataContextSummary.IsBusy = false;

                     // A null adapter list makes the comparison false, so in that case no adapter
                     // is selected and no contexts are built.
                     if ( myToolbarTab.myAdapters?.Count > 0 )
                     {
                        myViewer.mySelectedAdapter = myToolbarTab.myAdapters[ myToolbarTab.myAdapters.Count - 1 ];
                        OnAdapterChanged( myToolbarTab.myAdapters.Count - 1 );
                     }

                     // Cleared here; only OnCheckForUpdates sets it again.
                     myLeftPaneTab.HasNewRelease   = false;
                     m_LeftPane.DataContext        = myLeftPaneTab;
                     myDataContextSummary.IsBusy   = false;
                     myVm.IsScanning               = false;
                     myVm.StatusShort              = "OK";

                  } );
      }

      private Viewer thisViewer => myViewer;

      /// <summary>
      /// This is an async void event handler, so exceptions from either awaited task are not
      /// returned to a caller. The working directory moves to the executable's folder only when
      /// "AppFeatures.json" is not found in the current one.
      /// </summary>
      private async void Window_Loaded( object sender, RoutedEventArgs e )
      {
         // Necessary for scan to be able to create gl and vk devices.
         if(!File.Exists("AppFeatures.json"))
            Directory.SetCurrentDirectory( AppDomain.CurrentDomain.BaseDirectory );

         // Status.
         viewController = new ViewControllerWPF( this );
         m_StatusBar.DataContext = myVm;


         var    exec      = Assembly.GetExecutingAssembly();
         FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo( exec.Location );

         // The Viewer receives the callback sink, the executable path, the app data folder and the
         // file version. It must exist before any of the tab models below are built.
         myViewer = new Viewer(viewController,  exec.Location, CommonAppDataPath, fileVersionInfo.FileVersion );


         // The four headers are replaced with translated strings only when string 100 does not
         // contain "English"; otherwise the XAML headers stay.
         if ( !( ( gvXmlBridge )myViewer ).GetString( 100, true ).Contains( "English" ) )
         {
            HeaderCompliance.Header       = ( ( gvXmlBridge )myViewer ).GetString( 11, false );
            HeaderFeatures.Header         = ( ( gvXmlBridge )myViewer ).GetString( 478, false );
            HeaderPixelFormats.Header     = ( ( gvXmlBridge )myViewer ).GetString( 44, false );
            HeaderValidationLayers.Header = ( ( gvXmlBridge )myViewer ).GetString( 13, false );
         }


         // The product version is copied to both BuildConfig and the Viewer in one assignment.
         BuildConfig.Version = myViewer.BuildVersion = fileVersionInfo.ProductVersion;

         myViewer.BuildReleaseDate = GetLinkerTimestampUtc( exec ).ToLongDateString();

         // Summary
         myPlaceholder      = new SummaryPlaceholder();
         Title              = myPlaceholder.m_AppName;
         myDataContextSummary       = new Summary( myViewer );
         // The placeholder stays the summary's data context until Notify("SysReady") swaps in the
         // real Summary.
         mySummary.DataContext      = myPlaceholder;
         mySummary.EnableSkeleton   = true;
         myVm.IsScanning            = true;
         // Links the placeholder so that status lines written during the scan are copied to it.
         myVm.myPlaceholderDataContextSummary = myPlaceholder;

         // Scan controls.
         myLeftPaneTab = new LeftPaneTab( myViewer );

         // Scan.
         await Task.Run( () => myViewer.Scan( TestUnit.FastBoot ) );

         // OnScanCompleted does its own Dispatcher.Invoke, so starting it from a pool thread still
         // updates the UI on the UI thread.
         await Task.Run( () => OnScanCompleted() );
      }

      private void Window_Closing( object sender, CancelEventArgs e )
      {
      }

      /// <summary>
      /// Does nothing until OnDatabaseLoaded has created the model.
      /// </summary>
      public void RunDatabase()
      {
         if ( myDatabaseModel != null )
            myDatabaseModel.RaisePropertyChanged( "IsBusy" );
      }

      private async void OnSelectDb( object sender, MouseButtonEventArgs e )
      {
         // The tab switch is only queued, so it may run after the database preparation has
         // started. The switch is ignored while scanning.
         await Task.Run( () => Dispatcher.BeginInvoke( new Action( () => ActiveTabIndex = IndexTabDb ) ) );

         // Runs after the queued tab switch has been posted, and raises IsBusy on the model only
         // after the preparation returns.
         await Task.Run( () => myViewer.PrepareDatabase() );
         await Task.Run( () => myDatabaseModel.RaisePropertyChanged( "IsBusy" ) );
      }

      private async void OnBugReport( object sender, MouseButtonEventArgs e )
      {
         await Task.Run( () => myViewer.GetTechSupport() );
      }

      /// <summary>
      /// Explorer's "/select," switch opens the parent folder with the given item highlighted.
      /// </summary>
      private void Reveal( string path )
      {
          string args = $"/select, \"{path}\"";
          Process.Start( "explorer.exe", args );
      }

      private async void OnSubmitReport( object sender, MouseButtonEventArgs e )
      {
         await Task.Run( () => myViewer.SubmitReports() );

         // Opens the app data folder after the reports are submitted, presumably where the output
         // is written.
         Reveal( CommonAppDataPath );
      }

      /// <summary>
      /// Does the same work as OnFindOpenGLDrivers.
      /// </summary>
      private async void OnCheckUpdatedDrivers( object sender, MouseButtonEventArgs e )
      {
         await Task.Run( () => myViewer.FindOpenGLDrivers() );
      }

      private async void OnGetLatestDirectX( object sender, MouseButtonEventArgs e )
      {
         await Task.Run( () => myViewer.GetLatestDirectX() );
      }

      private async void OnGetVulkan( object sender, MouseButtonEventArgs e )
      {
         await Task.Run( () => myViewer.GetVulkan() );
      }

      private async void OnGetAndroidVersion( object sender, MouseButtonEventArgs e )
      {
         await Task.Run( () => myViewer.GetAndroidVersion() );
      }

      private async void OnGetIOSVersion( object sender, MouseButtonEventArgs e )
      {
         await Task.Run( () => myViewer.GetIOSVersion() );
      }

      private async void OnGetMACVersion( object sender, MouseButtonEventArgs e )
      {
         await Task.Run( () => myViewer.GetmacOSVersion() );
      }

      /// <summary>
      /// The lambda writes the captured local, which is read only after the await resumes on the UI
      /// thread. Nothing happens when no product info is found. A return of -1 from Run closes the
      /// window.
      /// </summary>
      private async void OnCheckForUpdates( object sender, MouseButtonEventArgs e )
      {
         bool HasNewRelease = false;
         await Task.Run( () => HasNewRelease = myViewer.CheckForUpdates() );

         Garshol.Xsa.AppCastItem item = new Garshol.Xsa.AppCastItem();
         ProductInfo info            = myViewer.Updates.GetProductInfo( "glview" );

         if ( info != null )
         {
            item.AppName             = info.Title;
            item.DownloadLink        = info.UrlWin32;
            item.Version             = info.Version;
            item.Checksum            = info.CrcWin32;
            item.ReleaseNotesLink    = info.Changes;
            item.AppVersionInstalled = myViewer.FileVersion;

            myLeftPaneTab.HasNewRelease = HasNewRelease;
            if ( item.Run( this, HasNewRelease, TranslationManager.Instance.db ) == -1 )
            {
               Close();
            }
         }
      }

      private async void OnFindOpenGLDrivers( object sender, MouseButtonEventArgs e )
      {
         await Task.Run( () => myViewer.FindOpenGLDrivers() );
      }

      /// <summary>
      /// Left empty; monitor changes have no effect here.
      /// </summary>
      private void OnMonitorChanged( object sender, SelectionChangedEventArgs e )
      {
      }

      /// <summary>
      /// Shows the About dialog modally with this window as its owner.
      /// </summary>
      private void OnAbout( object sender, RoutedEventArgs e )
      {
         dlgAbout about = new dlgAbout( myViewer );
         about.ShowDialogAndAccepted( this );
      }

      private void openToolStripMenuItem_Click( object sender, RoutedEventArgs e )
      {
         // RestoreDirectory puts the process working directory back after the dialog closes,
         // keeping the directory that Window_Loaded may have set.
         OpenFileDialog openFile = new OpenFileDialog {
            Filter = "XML document (*.XML)|*.xml|All files (*.*)|*.*", RestoreDirectory = true
         };

         openFile.ShowDialog();
      }

      /// <summary>
      /// Any exception from the adapter switch is caught here. The catch turns off the summary busy
      /// flag and shows the message, so callers never see the exception.
      /// </summary>
      public void OnAdapterChanged( int newIndex )
      {
         try
         {
            // Any exception from the adapter switch ends the busy state and goes to the status bar,
            // so the caller continues and the window keeps whatever contexts had been assigned by then.
            OnAdapterChangedUnsafe( newIndex );
         }
         catch ( Exception ex )
         {
            myDataContextSummary.IsBusy = false;
            myVm.StatusLong             = $"ERROR: {ex.Message}";
         }
      }

      /// <summary>
      /// A negative index is clamped to 0; there is no upper bound check. Fresh GL, Vk and DX
      /// contexts are built on every call, and the rendering tests are set up only for the API that
      /// is currently selected.
      /// </summary>
      private void  OnAdapterChangedUnsafe( int newIndex )
      {
         if ( newIndex < 0 )
         {
            newIndex = 0;
         }

         myViewer.mySelectedAdapterIndex = newIndex;

         if ( myViewer.mySelectedApi == Api.GL && myViewer.GetGLDevice() != null )
         {
            myViewer.myRenderingTestGL.Setup( myViewer.GetGLDevice(), "OpenGL" );
         }

         if ( myViewer.mySelectedApi == Api.Vk && myViewer.GetVkDevice() != null )
         {
            myViewer.myRenderingTestVk.Setup( myViewer.GetVkDevice(), "Vulkan" );
         }


         myGLDataContext = new GL.DataContext( myViewer );
         myVkDataContext = new Vk.DataContext( myViewer );
         myDxDataContext = new DX.DataContext( myViewer );

         myDataContextSummary.IsBusy = true;

         // Clearing these first means that reassigning the same Summary instance later still makes
         // WPF re-evaluate the bindings.
         mySummaryTab.DataContext    = null;
         myVkRenderingTab.DataContext = null;
         myGLRenderingTab.DataContext = null;

         // A negative status disables submitting and clears the text. A positive status marks the
         // database as updated, enables submitting and clears the text. Zero disables submitting
         // and leaves the status text as it is.
         int status = myDataContextSummary.DriversStatus;

         if ( status < 0 )
         {
            myLeftPaneTab.CanSubmit = false;
            myVm.StatusLong         = "";
         }
         else if ( status > 0 )
         {
            myLeftPaneTab.HasUpdatedDatabase = true;
            myLeftPaneTab.CanSubmit = true;
            myVm.StatusLong         = "";
         }
         else
            myLeftPaneTab.CanSubmit = false;

         myDataContextSummary.IsBusy = false;

         mySummaryTab.DataContext = myDataContextSummary;
         myGLTab.DataContext      = myGLDataContext;
         myVkTab.DataContext      = myVkDataContext;
         myDxTab.DataContext      = myDxDataContext;



         // Uses the first device in each list, not the selected adapter's device.
         if ( myViewer.myGLDevices.Count > 0 )
         {
            myGLRenderingTab.DataContext = myViewer.myGLDevices[ 0 ].myRenderingTestContext;
         }

         if ( myViewer.myVKDevices.Count > 0 )
         {
            myVkRenderingTab.DataContext = myViewer.myVKDevices[ 0 ].myRenderingTestContext;
         }

         myGLComponentPixelFormats.DataContext = myGLDataContext.PixelFormats;
         myGLComponentCompliance.DataContext = myGLDataContext.Compliance;

         myGLComponentExtensions.SetContext(myGLDataContext.Extensions);
         myVkComponentExtensions.SetContext(myVkDataContext.Features);
         myVkComponentRoot.DataContext = myVkDataContext.Root;
         myDXComponentFeatures.DataContext = myDxDataContext.Features;
         myDXComponentVendorExtensions.DataContext = myDxDataContext.VendorExtensions;

         myGLDataContext.RaisePropertyChanged( myViewer );
      }

      /// <summary>
      /// Reads the toolbar model, which exists only after OnScanCompleted has run.
      /// </summary>
      public string SelectedSite
      {
         get { return myToolbarTab.mySelectedSite; }
      }
   }


   namespace GL
   {
      /// <summary>
      /// With a null viewer every member stays null. Without a GL device it shows an empty tree and
      /// "Unsupported". An exception in the constructor is only written to the console, which can
      /// leave the tree or the text unset.
      /// </summary>
      public class ReportTab : INotifyPropertyChanged
      {
         private string _SearchPattern;
         private readonly Viewer viewer;

         public ReportTab( Viewer viewer )
         {
            if ( viewer != null )
            {
               try
               {
                  this.viewer = viewer;

                  if ( viewer.GetGLDevice() == null )
                  {
                     myGLTree = new ObservableCollection<gvTreeViewItem>();
                     myValue  = "Unsupported";
                     return;
                  }

                  myGLTree = viewer.GetGLDevice().myTree;

                  myValue = viewer.GetGLDevice().myReport;
               }
               catch ( Exception ex )
               {
                  Console.WriteLine( ex.Message );
               }
            }
         }


         public ObservableCollection<gvTreeViewItem> myGLTree { get; set; }

         public string myValue { get; set; }

         public string SearchPattern
         {
            // Runs the search on the tree only when the pattern changes, and raises no property
            // change itself.
            set
            {
               if ( _SearchPattern != value )
               {
                  _SearchPattern = value;
                  viewer.SearchPattern( myGLTree, value );
               }
            }

            get { return _SearchPattern; }
         }

         public event PropertyChangedEventHandler PropertyChanged;

         public void RaisePropertyChanged( string propertyName )
         {
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
         }
      }

      public class ExtensionsTab : gvDataTree
      {
         public ExtensionsTab( Viewer viewer ) :
            base( viewer )
         {
            // The tree is taken from the viewer once, at construction time.
            Items = viewer.GLExtensionsTree;
         }

         public override System.Xml.XmlDocument GetDocument()
         {
            // Reads from whichever adapter is selected at the time of the call, so the result
            // follows later adapter changes.
            return _Viewer.mySelectedAdapter.myExtensionsOrFeaturesTreeDocument;
         }
      }

      public class ComplianceTab : gvDataTree
      {
         public ComplianceTab( Viewer viewer ) :
            base( viewer )
         {
            Items = viewer.GLComplianceTree;
         }
         /// <summary>
         /// Uses XPath to pick the first item whose text_id equals the compliance ID. It
         /// deep-imports that item into a new document as its root, so the adapter's own document
         /// is never modified.
         /// </summary>
         public override System.Xml.XmlDocument GetDocument()
         {
            var node = _Viewer.mySelectedAdapter.myValidationLayers
                                .SelectSingleNode( "//item[@text_id=\"" + Ids.IDS_COMPLIANCE + "\"]" );

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlNode newNode = doc.ImportNode( node, true );
            doc.AppendChild( newNode );
            return doc;
         }
      }

      public class PixelFormatTab : INotifyPropertyChanged
      {
         private Viewer Owner;
         /// <summary>
         /// By default the first monitor is selected, along with its last display mode. The
         /// selection properties raise no change notifications when they are set.
         /// </summary>
         public PixelFormatTab( Viewer viewer )
         {
            Owner = viewer;
            if ( Monitors.Count > 0 )
            {
               SelectedMonitor = Monitors[ 0 ];
               if ( SelectedMonitor.DisplayModes.Count > 0 )
               {
                  SelectedDisplayMode = SelectedMonitor.DisplayModes[ SelectedMonitor.DisplayModes.Count - 1 ];
               }
            }
         }

         public ObservableCollection<gvMonitor> Monitors
         {
            get { return Owner.myMonitors; }
         }

         public ObservableCollection<gvPixelFormat> PixelFormats
         {
            // Each read without a GL device returns a new empty collection, so bindings get a
            // different instance each time.
            get
            {
               if ( Owner.myGLDevices.Count > 0 )
               {
                  return Owner.myGLDevices[ 0 ].myPixelFormats;
               }

               return new ObservableCollection<gvPixelFormat>();
            }
         }

         public gvMonitor SelectedMonitor { get; set; }

         public gvPixelFormat SelectedPixelFormat { get; set; }

         public gvDisplayMode SelectedDisplayMode { get; set; }

         public event PropertyChangedEventHandler PropertyChanged;

         public void RaisePropertyChanged( string propertyName )
         {
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
         }
      }
   }
}

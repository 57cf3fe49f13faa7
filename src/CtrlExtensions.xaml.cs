using GLVIEW;
using Microsoft.Web.WebView2.Core;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace openglex
{
    /// <summary>
    /// Interaction logic for CtrlExtensions.xaml
    /// </summary>
    public partial class CtrlExtensions : UserControl
    {
        /// <summary>
        /// Two-way by default so a binding on SearchPattern pushes edits back to its source without
        /// setting Mode explicitly. Changes are forwarded to the gvDataTree view model by
        /// OnSearchPatternChanged.
        /// </summary>
        public static readonly DependencyProperty SearchPatternProperty =
            DependencyProperty.Register(
                nameof(SearchPattern),
                typeof(string),
                typeof(CtrlExtensions),
                new FrameworkPropertyMetadata(
                    string.Empty,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OnSearchPatternChanged));

        public string SearchPattern
        {
            get => (string)GetValue(SearchPatternProperty);
            set => SetValue(SearchPatternProperty, value);
        }

        /// <summary>
        /// Copies the control's value into the view model only when it differs. Together with the
        /// equality check in Vm_PropertyChanged, this stops the two sides from echoing each other
        /// forever. Nothing is forwarded while DataContext is not a gvDataTree.
        /// </summary>
        private static void OnSearchPatternChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CtrlExtensions ctrl && ctrl.DataContext is gvDataTree vm)
            {
                var newValue = e.NewValue as string;
                if (!Equals(vm.SearchPattern, newValue))
                    vm.SearchPattern = newValue;
            }
        }
        /// <summary>
        /// Moves the PropertyChanged subscription from the old view model to the new one, so a
        /// replaced view model no longer drives this control. The old handler is removed for any
        /// INotifyPropertyChanged, not only gvDataTree.
        /// </summary>
        private void CtrlExtensions_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is System.ComponentModel.INotifyPropertyChanged oldVm)
                oldVm.PropertyChanged -= Vm_PropertyChanged;

            if (e.NewValue is gvDataTree vm)
            {
                // bootstrap from the VM into the control (only if different)
                if (!Equals(SearchPattern, vm.SearchPattern))
                    SearchPattern = vm.SearchPattern;

                // Listen for VM changes
                vm.PropertyChanged += Vm_PropertyChanged;
            }
        }

        /// <summary>
        /// Reacts only to SearchPattern changes, and only when the value differs, so a value that
        /// came from the control is not written back to it.
        /// </summary>
        private void Vm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(gvDataTree.SearchPattern) &&
                sender is gvDataTree vmSender && !Equals(SearchPattern, vmSender.SearchPattern))
                SearchPattern = vmSender.SearchPattern;
        }

        /// <summary>
        /// The placeholder DataContext is set before InitializeComponent, so bindings made during
        /// XAML load resolve against it. thisViewer may still be null at this point, and it is
        /// passed to the placeholder as is.
        /// </summary>
        public CtrlExtensions()
        {
            // Attach a placeholder DataContext before InitializeComponent
            DataContext = new gvDataTreePlaceHolder(thisViewer);

            InitializeComponent();
            // Called here because the property-changed callback does not fire for the default
            // value true. Before InitializeComponent the named columns are null, and the method
            // returns early.
            ApplyDocumentationPaneVisibility();
        }

        // Window this control is inside
        private MainWindow thisMain => Application.Current.MainWindow as MainWindow;

        // GL Viewer
        private GLVIEW.Viewer thisViewer => thisMain?.myViewer;

        /// <summary>
        /// Routed event for extensions selected item changed
        /// </summary>
        public static readonly RoutedEvent ExtensionsSelectedItemChangedEvent =
            EventManager.RegisterRoutedEvent(
                nameof(ExtensionsSelectedItemChanged),
                RoutingStrategy.Bubble,
                typeof(RoutedPropertyChangedEventHandler<object>),
                typeof(CtrlExtensions));

        /// <summary>
        /// Event fired when a new extension is selected
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> ExtensionsSelectedItemChanged
        {
            add => AddHandler(ExtensionsSelectedItemChangedEvent, value);
            remove => RemoveHandler(ExtensionsSelectedItemChangedEvent, value);
        }

        /// <summary>
        /// Expose the WebView2 control for external access
        /// </summary>
        public Microsoft.Web.WebView2.Wpf.WebView2 Browser => myWebBrowser;

        /// <summary>
        /// Current URL being displayed
        /// </summary>
        private string currentUrl = string.Empty;

        /// <summary>
        /// Dependency property to control visibility of the entire documentation pane
        /// </summary>
        public static readonly DependencyProperty ShowDocumentationPaneProperty =
            DependencyProperty.Register(
                nameof(ShowDocumentationPane),
                typeof(bool),
                typeof(CtrlExtensions),
                new PropertyMetadata(true, OnShowDocumentationPaneChanged));

        /// <summary>
        /// Gets or sets whether the documentation pane should be shown
        /// </summary>
        public bool ShowDocumentationPane
        {
            get => (bool)GetValue(ShowDocumentationPaneProperty);
            set => SetValue(ShowDocumentationPaneProperty, value);
        }

        private static void OnShowDocumentationPaneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CtrlExtensions ctrl)
            {
                ctrl.ApplyDocumentationPaneVisibility();
            }
        }

        /// <summary>
        /// Apply visibility changes to the documentation pane
        /// </summary>
        private void ApplyDocumentationPaneVisibility()
        {
            // The column fields are null until InitializeComponent has run, so a change made
            // earlier is only applied by the call in the constructor.
            if (TreeColumn == null || DocumentationSplitterColumn == null || DocumentationColumn == null)
                return; // Control not yet initialized

            // The shown layout matches the XAML defaults: tree 360, splitter 6, documentation
            // takes the rest with a minimum of 300.
            if (ShowDocumentationPane)
            {
                // Show documentation pane
                TreeColumn.Width = new GridLength(360); // Fixed width for tree
                DocumentationSplitterColumn.Width = new GridLength(6); // Splitter column width
                DocumentationColumn.Width = new GridLength(1, GridUnitType.Star); // Rest of space
                DocumentationColumn.MinWidth = 300;

                DocumentationSplitter.Visibility = Visibility.Visible;
                DocumentationPane.Visibility = Visibility.Visible;
            }
            else
            {
                // Hide documentation pane - tree takes full width
                TreeColumn.Width = new GridLength(1, GridUnitType.Star); // Full width for tree
                DocumentationSplitterColumn.Width = new GridLength(0);   // No splitter
                DocumentationColumn.Width = new GridLength(0);           // No documentation
                DocumentationColumn.MinWidth = 0;

                DocumentationSplitter.Visibility = Visibility.Collapsed;
                DocumentationPane.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Ensure WebView2 is initialized
        /// </summary>
        private async Task EnsureWebView2Async()
        {
            // Initialization runs once per control instance. The environment is created again for
            // each instance, even though _env is static.
            if (_webViewReady) return;

            // Choose a user data folder where your app has write access
            // e.g. %LOCALAPPDATA%\YourApp\WebView2
            var userDataFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "YourApp", "WebView2");

            // A null browserExecutableFolder uses the installed WebView2 Runtime. The environment
            // must exist before EnsureCoreWebView2Async can bind the control to it.
            _env = await CoreWebView2Environment.CreateAsync(
                browserExecutableFolder: null,   // use installed WebView2 Runtime
                userDataFolder: userDataFolder,  // safe location
                options: null
            );

            await myWebBrowser.EnsureCoreWebView2Async(_env);
            _webViewReady = true;
        }

        /// <summary>
        /// Navigate to a URI
        /// </summary>
        private async Task NavigateAsync(Uri uri)
        {
            await EnsureWebView2Async();
            // CoreWebView2 is non-null only after EnsureWebView2Async completes, so this call must
            // come after the await.
            myWebBrowser.CoreWebView2.Navigate(uri.AbsoluteUri);
        }

        // WebView2 + env
        private static CoreWebView2Environment _env;      // create once
        /// <summary>
        /// Set only after EnsureCoreWebView2Async succeeds. If creation throws, the next navigation
        /// tries again.
        /// </summary>
        private bool _webViewReady;

        /// <summary>
        /// Handles the event that is raised when the selected item in the TreeView changes.
        /// </summary>
        /// <param name="sender">The source of the event, typically the TreeView control.</param>
        /// <param name="e">An instance of RoutedPropertyChangedEventArgs containing the event data for the selected item change.</param>
        private async void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Selection is handled only for gvTreeViewItem nodes. Any other item, or a missing
            // viewer or main window, falls to the reset branch.
            gvTreeViewItem selectedItem;
            selectedItem = e.NewValue as gvTreeViewItem;

            if (selectedItem != null && thisViewer != null && thisMain != null)
            {
                // Get the URL for the selected documentation item
                string url = thisViewer.GetURL(selectedItem.Text, thisMain.SelectedSite);
                if (!string.IsNullOrEmpty(url))
                {
                    // The URL label and copy button are updated before navigation. The catch
                    // resets them if the URI is malformed or WebView2 fails to start.
                    try
                    {
                        // Store the current URL
                        currentUrl = url;

                        // Update URL display
                        txtCurrentUrl.Text = url;

                        // Enable copy button
                        btnCopyUrl.IsEnabled = true;

                        // Navigate to the documentation using WebView2
                        await NavigateAsync(new Uri(url));
                    }
                    catch (Exception)
                    {
                        // Reset to default state on error
                        currentUrl = string.Empty;
                        txtCurrentUrl.Text = "Failed to load URL";
                        btnCopyUrl.IsEnabled = false;
                    }
                }
                else
                {
                    // Reset to default state
                    currentUrl = string.Empty;
                    // If WebView2 was never initialized, CoreWebView2 is null and the page is left
                    // untouched.
                    txtCurrentUrl.Text = "No documentation available";
                    btnCopyUrl.IsEnabled = false;

                    // Clear the browser
                    myWebBrowser.CoreWebView2?.Navigate("about:blank");
                }
            }
            else
            {
                // Reset when no selection
                currentUrl = string.Empty;
                txtCurrentUrl.Text = "Select an extension to view documentation";
                btnCopyUrl.IsEnabled = false;
            }

            // Raise the custom event
            RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ExtensionsSelectedItemChangedEvent));
        }

        /// <summary>
        /// Click handler: copies dt.Clipboard to system clipboard
        /// </summary>
        private void OnCopyTreeToClipboard(object sender, RoutedEventArgs e)
        {
            // Clipboard exceptions, for example when another process holds the clipboard open, are
            // swallowed so a failed copy does nothing.
            if (this.DataContext is gvDataTree dt)
            {
                try
                {
                    string text = dt.Clipboard;
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Use the WPF clipboard helper. Must be run on the UI thread.
                        System.Windows.Clipboard.SetText(text);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Click handler: copies currentUrl to system clipboard
        /// </summary>
        private void OnCopyUrlToClipboard(object sender, RoutedEventArgs e)
        {
            // currentUrl is empty whenever no documentation loaded successfully. In that state the
            // button is disabled anyway.
            if (!string.IsNullOrEmpty(currentUrl))
            {
                try
                {
                    System.Windows.Clipboard.SetText(currentUrl);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Expand the first child node
        /// </summary>
        /// <param name="tv"></param>
        private void ExpandFirstChild(TreeView tv)
        {
            // Item containers may not exist yet when the DataContext has just changed. Expansion
            // then waits for the generator's StatusChanged event.
            if (tv is null || tv.Items.Count == 0) return;

            Action expandNow = () =>
            {
                if (tv.ItemContainerGenerator
                      .ContainerFromIndex(0) is TreeViewItem root)
                {
                    root.IsExpanded = true;      // expand <Root> itself
                    // Forces layout so the expanded root generates containers for its children.
                    // Without it, ContainerFromIndex(0) returns null.
                    root.UpdateLayout();         // make sure its children exist now

                    if (root.ItemContainerGenerator
                          .ContainerFromIndex(0) is TreeViewItem first)
                    {
                        first.IsExpanded = true; // expand the first child
                    }
                    else
                    {
                        // In case the panel is still virtualized/not realized yet
                        root.UpdateLayout();
                        if (root.ItemContainerGenerator
                              .ContainerFromIndex(0) is TreeViewItem first2)
                            first2.IsExpanded = true;
                    }
                }
            };


            // Expand immediately if ready; otherwise wait for generation
            if (tv.ItemContainerGenerator.Status ==
                System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                expandNow();
            }
            else
            {
                // The handler unsubscribes itself on the first ContainersGenerated status, so it
                // expands the tree only once.
                EventHandler handler = null;
                handler = (s, ev) =>
                {
                    if (tv.ItemContainerGenerator.Status ==
                        System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        tv.ItemContainerGenerator.StatusChanged -= handler;
                        expandNow();
                    }
                };
                tv.ItemContainerGenerator.StatusChanged += handler;
            }
        }
        /// <summary>
        /// The DataContext is set before expanding, so ExpandFirstChild sees the new items or waits
        /// for their containers.
        /// </summary>
        public void SetContext(gvDataTree t)
        {
            this.DataContext = t;
            ExpandFirstChild(mySearchedItems);
        }
    }
}

/*
 * Two WPF controls. BenchmarkConfigurationControl runs either the OpenGL or the Vulkan rendering
 * tests on a worker thread, choosing by its own Name, and then rebinds itself to the resulting
 * device's test context. CtrlCompliance mirrors its SearchPattern dependency property into the
 * gvDataTree in its DataContext and back again. It can copy the tree's clipboard text, and it
 * expands the first two tree levels once their containers exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using GLview;

namespace openglex {
	public partial class BenchmarkConfigurationControl:UserControl,INotifyPropertyChanged {
		/// <summary>
		/// Static, so it is shared by every instance: while a test runs in one tab, a click in any
		/// other instance returns at once.
		/// </summary>
		private static Boolean benchmarkRunning = false;
		public BenchmarkConfigurationControl() {
			this.InitializeComponent();
			this.DataContext = this;
			this.InitializeCollections();
		}
		private void InitializeCollections() {
		}
		private async void OnStartRenderingTest(Object sender,RoutedEventArgs e) {
			if (benchmarkRunning)
				return;
			// If the hosting window is not a MainWindow, nothing happens and the flag is left
			// untouched.
			MainWindow? myMainWindow = System.Windows.Window.GetWindow(this) as MainWindow;
			if (myMainWindow != null) {
				// The flag is set and the control disabled before the await, so clicks during the
				// run are ignored; the finally block undoes both even when a test throws.
				benchmarkRunning = true;
				this.IsEnabled = false;
				try {
					// Only the exact name "myGLRenderingTab" selects the OpenGL tests; any other
					// name runs the Vulkan tests.
					if (this.Name == "myGLRenderingTab") {
						// Task.Run keeps the test off the UI thread, and the await resumes on the
						// dispatcher, so the MessageBox and DataContext calls below run on the UI
						// thread. A nonzero result shows an error but still rebinds to the device.
						int result = await Task.Run(() => myMainWindow.myViewer.RunGLTests());
						if (result != 0)
							System.Windows.MessageBox.Show(myMainWindow,TranslationManager.Instance.Strings["RenderingTestFailed"],"GLview - OpenGL Rendering Tests",MessageBoxButton.OK,MessageBoxImage.Error);
						glDevice? myDevice = myMainWindow.myViewer.GetGLDevice();
						this.DataContext = null; // reset 1st to update all
						// If no device is returned, DataContext stays null.
						this.DataContext = myDevice?.myRenderingTestContext;
					} else {
						int result = await Task.Run(() => myMainWindow.myViewer.RunVkTests());
						if (result != 0)
							System.Windows.MessageBox.Show(myMainWindow,TranslationManager.Instance.Strings["VulkanRenderingTestFailed"],"GLview - Vulkan Rendering Tests",MessageBoxButton.OK,MessageBoxImage.Error);
						vkDevice? myDevice = myMainWindow.myViewer.GetVkDevice();
						this.DataContext = null; // reset 1st to update all
						this.DataContext = myDevice?.myRenderingTestContext;
					}
				} catch (Exception ex) {
					// The error text is chosen by the same Name test as above, so the message
					// names the API that failed.
					String strKey = this.Name == "myGLRenderingTab" ? "RenderingTestFailed" : "VulkanRenderingTestFailed";
					System.Windows.MessageBox.Show(myMainWindow,TranslationManager.Instance.Strings[strKey] + Environment.NewLine +
														 Environment.NewLine +
																							 ex.Message ,"GLview - Rendering Tests",MessageBoxButton.OK,MessageBoxImage.Error);
				} finally {
					benchmarkRunning = false;
					this.IsEnabled = true;
				}
			}
		}

		public event PropertyChangedEventHandler? PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] String? propertyName = null) {
			PropertyChanged?.Invoke(this,new PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		/// Returns false and raises no event when the default comparer finds the values equal.
		/// </summary>
		protected Boolean SetProperty<T>(ref T field,T value,[CallerMemberName] String? propertyName = null) {
			if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(field,value))
				return false;
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}
	}
	public partial class CtrlCompliance:UserControl {
		/// <summary>
		/// Two-way by default, so XAML bindings write user edits back; the default is an empty
		/// string.
		/// </summary>
		public static readonly DependencyProperty SearchPatternProperty =
	DependencyProperty.Register(nameof(SearchPattern),typeof(String),typeof(CtrlCompliance),
		new FrameworkPropertyMetadata(String.Empty,FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,OnSearchPatternChanged));
		private gvDataTree? _Tree => DataContext as gvDataTree;
		private MainWindow? thisMain => Application.Current.MainWindow as MainWindow;
		private Viewer? thisViewer => thisMain?.myViewer;
		public CtrlCompliance() {
			DataContext = new gvDataTreePlaceHolder(thisViewer);
			InitializeComponent();
		}
		public String SearchPattern {
			get => (String)GetValue(SearchPatternProperty);
			set => SetValue(SearchPatternProperty,value);
		}
		/// <summary>
		/// The equality check breaks the loop: setting tree.SearchPattern raises PropertyChanged,
		/// which calls Vm_PropertyChanged, which assigns SearchPattern back only if it differs.
		/// </summary>
		private static void OnSearchPatternChanged(DependencyObject d,DependencyPropertyChangedEventArgs e) {
			gvDataTree? tree = ((CtrlCompliance)d).DataContext as gvDataTree;
			if (tree != null) {
				String? newSearchPattern = e.NewValue as String;
				if (!Equals(tree.SearchPattern,newSearchPattern))
					tree.SearchPattern = newSearchPattern;
			}
		}
		/// <summary>
		/// Detaching from the old view model first stops a replaced tree from still pushing its
		/// pattern into this control.
		/// </summary>
		private void CtrlCompliance_DataContextChanged(Object sender,DependencyPropertyChangedEventArgs e) {
			if (e.OldValue is INotifyPropertyChanged oldVm)
				oldVm.PropertyChanged -= Vm_PropertyChanged;
			if (e.NewValue is gvDataTree vm) {
				// The control takes the new tree's pattern instead of pushing its own value onto
				// the tree.
				if (!Equals(SearchPattern,vm.SearchPattern))
					SearchPattern = vm.SearchPattern;
				vm.PropertyChanged += Vm_PropertyChanged;
			}
		}
		private void Vm_PropertyChanged(Object? sender,PropertyChangedEventArgs e) {
			if (e.PropertyName == "SearchPattern") {
				if (sender is gvDataTree vm && !Equals(SearchPattern,vm.SearchPattern)) {
					SearchPattern = vm.SearchPattern;
				}
			}
		}
		/// <summary>
		/// A null tree is ignored, so the current context stays in place.
		/// </summary>
		public void SetContext(gvDataTree? tree) {
			if (tree != null) {
				DataContext = tree;
				this.ExpandFirstChild(mySearchedItems);
			}
		}
		private void OnComplianceSelectionChanged(Object sender,RoutedPropertyChangedEventArgs<object> e) {
			if (e.NewValue != null) {
				String? report = _Tree?.Report;
			}
		}
		private void OnCopyReport(Object sender,RoutedEventArgs e) {
			if (DataContext is gvDataTree vm) {
				// Clipboard.SetText can throw when another process holds the clipboard; such
				// failures are swallowed.
				try {
					String? text = vm.Clipboard;
					if (!String.IsNullOrEmpty(text)) {
						Clipboard.SetText(text);
					}
				} catch (Exception) {
				}
			}
		}
		/// <summary>
		/// Expands at once if the containers are already generated. Otherwise it waits for the
		/// first StatusChanged that reports ContainersGenerated, expands, and detaches, so the
		/// expansion runs only once.
		/// </summary>
		private void ExpandFirstChild(TreeView tv) {
			if (tv == null || tv.Items.Count == 0)
				return;
			// Helper to expand the first container if it's already generated and its child (if any)
			void ExpandNow() {
				// Level-1: primeiro filho visual do TV (pode ser o Grid do primeiro item)
				var firstItem = tv.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
				if (firstItem == null)
					return;
				firstItem.IsExpanded = true;
				// Força medição para que os filhos sejam gerados
				firstItem.UpdateLayout();
				// Level-2: primeiro child do item (o far right container)
				var firstChild = firstItem.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
				if (firstChild == null) {
					// fallback: tenta forçar mais uma vez, depois usa ItemContainerGenerator novamente
					firstItem.UpdateLayout();
					firstChild = firstItem.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
				}
				if (firstChild != null) {
					firstChild.IsExpanded = true;
				}
			}
			if (tv.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated) {
				ExpandNow();
				return;
			}
			// Espera até containers serem gerados
			EventHandler? handler = null;
			handler = (s,e) => {
				if (tv.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated) {
					tv.ItemContainerGenerator.StatusChanged -= handler;
					ExpandNow();
				}
			};
			tv.ItemContainerGenerator.StatusChanged += handler;
		}
	}
}

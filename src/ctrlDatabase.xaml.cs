/*
 * CtrlDatabase forwards UI events to the ModelDatabase owned by the main window. Every handler
 * does nothing when the main window is not a MainWindow or has no model.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace openglex {
	public partial class CtrlDatabase:UserControl {
		public CtrlDatabase() {
			InitializeComponent();
		}
		private MainWindow? thisMain => Application.Current.MainWindow as MainWindow;
		private Viewer? thisViewer => thisMain?.myViewer;
		private ModelDatabase? myModel => thisMain?.myDatabaseModel;
		/// <summary>
		/// Write-only property: true shows the skeleton placeholder and hides the content, and
		/// false does the reverse.
		/// </summary>
		public Boolean IsBusy {
			set {
				if (value) {
					LoadedContent.Visibility = Visibility.Collapsed;
					SkeletonLoading.Visibility = Visibility.Visible;
				} else {
					LoadedContent.Visibility = Visibility.Visible;
					SkeletonLoading.Visibility = Visibility.Collapsed;
				}
			}
		}
		private void M_DbAPI_SelectionChanged(object sender,SelectionChangedEventArgs e) {
			if (myModel != null) {
				if (m_DbAPI.SelectedValue is String newSelection)
					myModel.API = newSelection;
			}
		}
		/// <summary>
		/// The filter runs on a thread pool thread. The text is not passed in; ApplyFilter works
		/// from the model's own state.
		/// </summary>
		private async void OnSearchDatabaseTextChanged(object sender,TextChangedEventArgs e) {
			if (myModel != null) {
				await Task.Run(() => {
					myModel.ApplyFilter();
				});
			}
		}
		private void OnClearSearch(object sender,RoutedEventArgs e) {
			if (myModel != null) {
				myModel.SearchPattern = String.Empty;
			}
		}
		/// <summary>
		/// The three list selections are cleared before the model is told to deselect.
		/// </summary>
		private void OnDeselect(object sender,RoutedEventArgs e) {
			if (myModel != null) {
				this.m_Renderers.UnselectAll();
				this.m_Vendors.UnselectAll();
				this.m_Extensions.UnselectAll();
				myModel.Deselect();
			}
		}
		private void OnCopyDatabaseToClipBoard(object sender,RoutedEventArgs e) {
			if (myModel != null) {
				string? text = myModel.ExportAsString();
				if (!String.IsNullOrEmpty(text)) {
					try {
						Clipboard.SetText(text);
					} catch (Exception) {
					}
				}
			}
		}

		/// <summary>
		/// Only newly added items are passed to the model; removed selections are not forwarded.
		/// </summary>
		private void M_Vendors_SelectionChanged(object sender,SelectionChangedEventArgs e) {
			if (myModel != null && e.AddedItems != null) {
				myModel.OnSelect(e.AddedItems);
			}
		}

		private void M_Renderers_SelectionChanged(object sender,SelectionChangedEventArgs e) {
			if (myModel != null && e.AddedItems != null) {
				myModel.OnSelect(e.AddedItems);
			}
		}

		private void M_Extensions_SelectionChanged(object sender,SelectionChangedEventArgs e) {
			if (myModel != null && e.AddedItems != null) {
				myModel.OnSelect(e.AddedItems);
			}
		}
	}
}

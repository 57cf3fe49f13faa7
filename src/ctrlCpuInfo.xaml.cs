/*
 * CpuInfoControl exposes a CpuData dependency property and makes each value assigned to it the
 * control's DataContext, so the XAML bindings read a CpuInfo object. CpuInfo holds CPU description
 * strings and an image, and each setter raises PropertyChanged only when the value actually
 * changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace openglex {
	public partial class CpuInfoControl:System.Windows.Controls.UserControl {
		public static readonly System.Windows.DependencyProperty CpuDataProperty =
		System.Windows.DependencyProperty.Register(
			nameof(CpuData),
			typeof(CpuInfo),
			typeof(CpuInfoControl),
			new System.Windows.PropertyMetadata(null,OnCpuDataChanged));
		public CpuInfoControl() {
			InitializeComponent();
		}
		public CpuInfo CpuData {
			get => (CpuInfo)GetValue(CpuDataProperty);
			set => SetValue(CpuDataProperty,value);
		}
		/// <summary>
		/// Sets e.NewValue directly, so assigning null to CpuData clears the DataContext.
		/// </summary>
		private static void OnCpuDataChanged(System.Windows.DependencyObject d,System.Windows.DependencyPropertyChangedEventArgs e) {
			if (d is CpuInfoControl control) {
				control.DataContext = e.NewValue;
			}
		}
	}
	public partial class CpuInfo:INotifyPropertyChanged {
		/// <summary>
		/// No constructor sets these fields, so every string starts as null until it is assigned.
		/// </summary>
		private String _Name;
		public String Name { get => _Name; set => SetProperty(ref _Name,value); }
		private String _CodeName;
		public String CodeName { get => _CodeName; set => SetProperty(ref _CodeName,value); }
		private String _Package;
		public String Package { get => _Package; set => SetProperty(ref _Package,value); }
		private String _Technology;
		public String Technology { get => _Technology; set => SetProperty(ref _Technology,value); }
		private String _Specification;
		public String Specification { get => _Specification; set => SetProperty(ref _Specification,value); }
		private String _CPUID;
		public String CPUID { get => _CPUID; set => SetProperty(ref _CPUID,value); }
		private String _Instr;
		public String Instructions { get => _Instr; set => SetProperty(ref _Instr,value); }
		private String _Family;
		public String Family { get => _Family; set => SetProperty(ref _Family,value); }
		private String _Model;
		public String Model { get => _Model; set => SetProperty(ref _Model,value); }
		private String _Stepping;
		public String Stepping { get => _Stepping; set => SetProperty(ref _Stepping,value); }
		private String _ExtFamily;
		public String ExtFamily { get => _ExtFamily; set => SetProperty(ref _ExtFamily,value); }
		private String _ExtModel;
		public String ExtModel { get => _ExtModel; set => SetProperty(ref _ExtModel,value); }
		private String _Revision;
		public String Revision { get => _Revision; set => SetProperty(ref _Revision,value); }
		private String _Cores;
		public String Cores { get => _Cores; set => SetProperty(ref _Cores,value); }
		private String _Threads;
		public String Threads { get => _Threads; set => SetProperty(ref _Threads,value); }

		private System.Windows.Media.ImageSource _BitmapSource;
		public System.Windows.Media.ImageSource BitmapSource { get => _BitmapSource; set => SetProperty(ref _BitmapSource,value); }
		public event PropertyChangedEventHandler? PropertyChanged;
		/// <summary>
		/// Object.Equals compares strings by value. For example, setting Cores to "8" twice raises
		/// PropertyChanged only the first time, and the second call returns false.
		/// </summary>
		protected Boolean SetProperty<T>(ref T field,T value,[CallerMemberName] String? propertyName = null) {
			if (System.Object.Equals(field,value))
				return false;
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}
		protected virtual void OnPropertyChanged([CallerMemberName] String? propertyName = null) {
			PropertyChanged?.Invoke(this,new PropertyChangedEventArgs(propertyName));
		}
	}
}

using System;
using System.Reflection;
using System.Windows;

namespace openglex
{
    /// <summary>
    /// About box: the product, its version and its build date.
    /// </summary>
    public partial class dlgAbout : Window
    {
        public dlgAbout(Viewer viewer)
        {
            InitializeComponent();
            myProduct.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute))).Product;
            myVersion.Text = "Version " + viewer.BuildVersion;
            myBuildDate.Text = "Built on " + viewer.BuildReleaseDate;
        }

        /// <summary>
        /// Shows the box over owner until it is closed; true when it was closed with OK.
        /// </summary>
        public bool ShowDialogAndAccepted(Window owner)
        {
            Owner = owner;
            return ShowDialog() == true;
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}

/*
 * A WPF user control whose code only loads its markup content in the constructor, adding no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace openglex
{
    /// <summary>
    /// Pixel format view
    /// </summary>
    public partial class CtrlPixelFormat : UserControl
    {
        public CtrlPixelFormat()
        {
            InitializeComponent();
        }
    }
}

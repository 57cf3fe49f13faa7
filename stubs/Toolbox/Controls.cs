// Stand-in for the Toolbox UI library: the simple controls the WinForms program places on its form
// (SimpleTabControl, SidebarPanel, ToolStripComboBox).
using System.Drawing;
using System.Windows.Forms;

namespace Toolbox.Windows.Forms
{
    /// <summary>
    /// A tab control whose tab headers can be hidden (Headless): its pages then fill the whole control and the
    /// program changes page by replacing the tab page it holds.
    /// </summary>
    public class SimpleTabControl : TabControl
    {
        private bool m_Headless;

        public bool Headless
        {
            get { return m_Headless; }
            set
            {
                m_Headless = value;
                foreach (TabPage page in TabPages)
                    page.Bounds = DisplayRectangle;
                Invalidate();
            }
        }

        public override Rectangle DisplayRectangle
        {
            get { return m_Headless ? ClientRectangle : base.DisplayRectangle; }
        }
    }

    /// <summary>The side bar of the form: a panel.</summary>
    public class SidebarPanel : Panel
    {
    }

    /// <summary>The renderer list of the tool strip: a tool strip combo box.</summary>
    public class ToolStripComboBox : System.Windows.Forms.ToolStripComboBox
    {
    }
}

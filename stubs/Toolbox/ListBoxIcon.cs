// Stand-in for the Toolbox UI library: the list box with an icon before each line that the database page of
// the WinForms program fills (ListBoxIcon) and its items (ListBoxIconItem).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Toolbox.Windows.Forms
{
    /// <summary>
    /// A list box that draws each ListBoxIconItem with its image from ImageList; a grayed item is drawn in grey.
    /// Several lines can be selected (the caller reads SelectedIndices).
    /// </summary>
    public class ListBoxIcon : ListBox
    {
        private ImageList m_ImageList;

        public ListBoxIcon()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            SelectionMode = SelectionMode.MultiExtended;
        }

        public ImageList ImageList
        {
            get { return m_ImageList; }
            set
            {
                m_ImageList = value;
                if (value != null)
                    ItemHeight = Math.Max(Font.Height, value.ImageSize.Height);
                Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count)
                return;

            object item = Items[e.Index];
            ListBoxIconItem iconItem = item as ListBoxIconItem;
            int textLeft = e.Bounds.Left;

            if (m_ImageList != null)
            {
                if (iconItem != null && iconItem.ImageIndex >= 0 && iconItem.ImageIndex < m_ImageList.Images.Count)
                    m_ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top + (e.Bounds.Height - m_ImageList.ImageSize.Height) / 2, iconItem.ImageIndex);
                textLeft += m_ImageList.ImageSize.Width + 2;
            }

            Color color = iconItem != null && iconItem.Grayed ? SystemColors.GrayText : e.ForeColor;
            Rectangle textBounds = new Rectangle(textLeft, e.Bounds.Top, e.Bounds.Right - textLeft, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, textBounds, color,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// A line of a ListBoxIcon: its text, the index of its image in the list's ImageList (-1 = none) and whether
    /// it is drawn greyed.
    /// </summary>
    public class ListBoxIconItem
    {
        private string m_Text;
        private int m_ImageIndex;
        private bool m_Grayed;

        public ListBoxIconItem(string text, int imageIndex) : this(text, imageIndex, false)
        {
        }

        public ListBoxIconItem(string text, int imageIndex, bool grayed)
        {
            m_Text = text;
            m_ImageIndex = imageIndex;
            m_Grayed = grayed;
        }

        internal int ImageIndex { get { return m_ImageIndex; } }

        internal bool Grayed { get { return m_Grayed; } }

        public override string ToString()
        {
            return m_Text;
        }
    }
}

using System.Text;
using System.Xml;

using GLVIEW;

namespace GLview.Export
{
    /// <summary>A tree document as outline text: one item a line, indented two spaces per level, as the tree shows it.</summary>
    public class XmlTreeTextExporter
    {
        public string OutlineText(Viewer viewer, XmlDocument document)
        {
            if (document == null)
                return "";

            StringBuilder text = new StringBuilder();
            foreach (XmlNode n in document.SelectNodes("//item"))
            {
                text.Append(' ', 2 * n.SelectNodes("ancestor::item").Count);
                text.Append(viewer.ItemText(n)).Append("\r\n");
            }
            return text.ToString();
        }
    }
}

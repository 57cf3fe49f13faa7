/*
 * Vulkan extensions tree over the viewer's Vulkan extensions items. GetDocument deep-copies the
 * top-level "tree" element of the adapter's document into a new XmlDocument, so callers get a copy
 * detached from the adapter's document.
 */
using System.Xml;
using GLview;

namespace openglex.Vk
{
    public class FeaturesTab : gvDataTree
    {
        public FeaturesTab(Viewer viewer)
            : base(viewer)
        {
            Items = viewer.VulkanExtensionsTree;
        }

        public override XmlDocument GetDocument()
        {
            XmlNode node = _Viewer.mySelectedAdapter.myExtensionsOrFeaturesTreeDocument.SelectSingleNode("tree");

            XmlDocument NewDoc = new XmlDocument();
            XmlNode importNode = NewDoc.ImportNode(node, true);
            NewDoc.AppendChild(importNode);

            return NewDoc;
        }
    }
}

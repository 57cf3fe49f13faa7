/*
 * Vulkan compliance tree over the viewer's compliance items. GetDocument deep-copies the top-level
 * "tree" element of the adapter's validation-layers document into a new, separate XmlDocument and
 * returns that copy.
 */
using System.Xml;
using GLview;

namespace openglex.Vk
{
    public class VulkanFeatures : gvDataTree
    {
        public VulkanFeatures(Viewer viewer)
            : base(viewer)
        {
            Items = viewer.VulkanComplianceTree;
        }

        public override XmlDocument GetDocument()
        {
            XmlNode node = _Viewer.mySelectedAdapter.myValidationLayers.SelectSingleNode("tree");

            XmlDocument NewDoc = new XmlDocument();
            XmlNode importNode = NewDoc.ImportNode(node, true);
            NewDoc.AppendChild(importNode);

            return NewDoc;
        }
    }
}

/*
 * DirectX features tree: its items come from the viewer's DX features tree, and its XML document
 * is the selected adapter's extensions-or-features document.
 */
using System.Xml;
using GLview;

namespace openglex.DX
{
    public class FeaturesTab : gvDataTree
    {
        public FeaturesTab(Viewer viewer)
            : base(viewer)
        {
            Items = viewer.DXFeaturesTree;
        }

        public override XmlDocument GetDocument()
        {
            return _Viewer.mySelectedAdapter.myExtensionsOrFeaturesTreeDocument;
        }
    }
}

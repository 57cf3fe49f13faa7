/*
 * DirectX vendor-extensions tree: its items come from the viewer, and its report text and XML
 * document come from the DX device. Both are null when there is no device.
 */
using System.Xml;
using GLview;

namespace openglex.DX
{
    public class VendorExtensionsTab : gvDataTree
    {
        public VendorExtensionsTab(Viewer viewer)
            : base(viewer)
        {
            Items = viewer.DXVendorExtensionsTree;
            Report = viewer.GetDXDevice()?.myVendorExtensions;
        }

        public override XmlDocument GetDocument()
        {
            return _Viewer.GetDXDevice()?.myVendorExtensionsTreeDocument;
        }
    }
}

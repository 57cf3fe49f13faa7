/*
 * Defines two tabs over the viewer's DX features tree, both returning the selected adapter's
 * extensions-or-features XML document; the compliance tab also holds the DX device's report.
 */
using System.Xml;

namespace openglex.DX
{
    public class ExtensionsTab : gvDataTree
    {
        public ExtensionsTab(Viewer viewer) : base(viewer)
        {
            Items = viewer.DXFeaturesTree;
        }

        public override XmlDocument GetDocument()
        {
            return _Viewer.mySelectedAdapter.myExtensionsOrFeaturesTreeDocument;
        }

    }

    public class ComplianceTab : gvDataTree
    {
        public ComplianceTab(Viewer viewer) : base(viewer)
        {
            Items = viewer.DXFeaturesTree;
            // Report stays null when GetDXDevice returns null, because of the null-conditional
            // access.
            Report = viewer.GetDXDevice()?.myReport;
        }

        public override XmlDocument GetDocument()
        {
            return _Viewer.mySelectedAdapter.myExtensionsOrFeaturesTreeDocument;
        }

    }
}

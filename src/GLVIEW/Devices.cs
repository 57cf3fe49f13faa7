using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Xml;

using openglex;
using GLview.Export;

namespace GLVIEW
{
    /// <summary>An adapter of one API, as the toolbar lists it: its name and its tree documents.</summary>
    public abstract class gvBaseDevice
    {
        internal readonly Viewer myViewer;
        private readonly string myName;

        protected gvBaseDevice(Viewer viewer, string name)
        {
            myViewer = viewer;
            myName = name;
        }

        /// <summary>OpenGL: the caps-and-extensions tree; Vulkan and DirectX: the features tree.</summary>
        public XmlDocument myExtensionsOrFeaturesTreeDocument { get; protected set; }

        /// <summary>OpenGL: the main tree (its compliance item is Ids.IDS_COMPLIANCE); Vulkan: the validation-layers tree.</summary>
        public XmlDocument myValidationLayers { get; protected set; }

        public override string ToString()
        {
            return myName;
        }
    }

    /// <summary>An OpenGL context of the native core.</summary>
    public class glDevice : gvBaseDevice
    {
        /// <summary>Name suffix of each context index, as the WinForms program lists its renderers.</summary>
        private static readonly string[] Contexts = {
            "(No Acceleration)", "", "(Forward Context 3.0)", "(Forward Context 3.1)", "(Forward Context 3.2)",
            "(Forward Context 3.3)", "(Forward Context 4.0)", "(Forward Context 4.1)", "(Forward Context 4.2)"
        };

        internal glDevice(Viewer viewer, int index)
            : this(viewer, index, Viewer.LoadTree(Win32.oevClientGetMainTree(index)))
        {
        }

        private glDevice(Viewer viewer, int index, XmlDocument mainTree)
            : base(viewer, ItemText(mainTree, 357) + Contexts[index])
        {
            myIndex = index;
            myValidationLayers = mainTree;
            myExtensionsOrFeaturesTreeDocument = Viewer.LoadTree(Win32.oevClientGetCapsAndExtTree(index));
            myVendor = ItemText(mainTree, 358);
            myRenderer = ItemText(mainTree, 357);
            myReport = viewer.ReportText(Marshal.PtrToStringAnsi(Win32.oevClientGetReport(index)));

            myPixelFormats = new ObservableCollection<gvPixelFormat>();
            foreach (XmlNode p in Viewer.LoadTree(Win32.oevClientGetPixelFormats(index)).SelectNodes("//p"))
                myPixelFormats.Add(new gvPixelFormat(p));
            myRenderingTestContext = new gvRenderingTestContext();
        }

        /// <summary>The text attribute of the item text_id in a tree, "" when there is none.</summary>
        private static string ItemText(XmlDocument tree, int textId)
        {
            XmlNode n = tree.SelectSingleNode("//item[@text_id=\"" + textId + "\"]");
            return n == null ? "" : n.Attributes["text"].Value;
        }

        public int myIndex { get; private set; }
        internal string myVendor { get; private set; }
        internal string myRenderer { get; private set; }

        /// <summary>The items of the main tree.</summary>
        public ObservableCollection<gvTreeViewItem> myTree
        {
            get { return myViewer.BuildTree(myValidationLayers); }
        }

        /// <summary>The compliance report of the context, as text.</summary>
        public string myReport { get; private set; }

        public ObservableCollection<gvPixelFormat> myPixelFormats { get; private set; }

        public gvRenderingTestContext myRenderingTestContext { get; private set; }

        public void SaveReport(string fileName)
        {
            Win32.oevSaveReport(fileName, myIndex);
        }
    }

    /// <summary>A Vulkan device of the native core.</summary>
    public class vkDevice : gvBaseDevice
    {
        internal vkDevice(Viewer viewer, int index)
            : base(viewer, Marshal.PtrToStringAnsi(Win32.gvGetVulkanDeviceName(index)))
        {
            myIndex = index;
            myExtensionsOrFeaturesTreeDocument = Viewer.LoadTree(Win32.gvGetVulkanFeaturesTree(index));
            myValidationLayers = Viewer.LoadTree(Win32.gvGetVulkanValidationLayers(index));
            myRenderingTestContext = new gvRenderingTestContext();
        }

        internal int myIndex { get; private set; }

        public gvRenderingTestContext myRenderingTestContext { get; private set; }
    }

    /// <summary>A DirectX adapter of the native core.</summary>
    public class dxDevice : gvBaseDevice
    {
        internal dxDevice(Viewer viewer, int index)
            : base(viewer, Marshal.PtrToStringAnsi(Win32.gvGetDXAdapterName(index)))
        {
            myExtensionsOrFeaturesTreeDocument = Viewer.LoadTree(Win32.gvGetDXFeaturesTree(index));
            myVendorExtensionsTreeDocument = Viewer.LoadTree(Win32.gvGetDXVendorExtensionsTree(index));
        }

        public XmlDocument myVendorExtensionsTreeDocument { get; private set; }

        /// <summary>The items of the features tree.</summary>
        public ObservableCollection<gvTreeViewItem> myTree
        {
            get { return myViewer.BuildTree(myExtensionsOrFeaturesTreeDocument); }
        }

        /// <summary>The features tree as outline text.</summary>
        public string myReport
        {
            get { return new XmlTreeTextExporter().OutlineText(myViewer, myExtensionsOrFeaturesTreeDocument); }
        }

        /// <summary>The vendor extensions tree as outline text.</summary>
        public string myVendorExtensions
        {
            get { return new XmlTreeTextExporter().OutlineText(myViewer, myVendorExtensionsTreeDocument); }
        }
    }

    public class gvMonitor
    {
        private readonly string myName;

        internal gvMonitor(string name, XmlDocument modes)
        {
            myName = name;
            DisplayModes = new ObservableCollection<gvDisplayMode>();
            foreach (XmlNode mode in modes.SelectNodes("//mode"))
                DisplayModes.Add(new gvDisplayMode(mode));
        }

        public ObservableCollection<gvDisplayMode> DisplayModes { get; private set; }

        public override string ToString()
        {
            return myName;
        }
    }

    public class gvDisplayMode
    {
        private readonly string myText;

        internal gvDisplayMode(XmlNode mode)
        {
            myText = mode.Attributes["dmPelsWidth"].Value + " x " + mode.Attributes["dmPelsHeight"].Value + " pixels, "
                     + mode.Attributes["dmBitsPerPel"].Value + " bits, " + mode.Attributes["dmDisplayFrequency"].Value + " Hz";
        }

        public override string ToString()
        {
            return myText;
        }
    }

    /// <summary>A pixel format: its id, then each attribute the native core gives for it.</summary>
    public class gvPixelFormat
    {
        private readonly string myText;

        internal gvPixelFormat(XmlNode p)
        {
            myText = p.Attributes["id"].Value + ":";
            foreach (XmlAttribute a in p.Attributes)
            {
                if (a.Name != "id")
                    myText += " " + a.Name + "=" + a.Value;
            }
        }

        public override string ToString()
        {
            return myText;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

using openglex;

namespace GLVIEW
{
    /// <summary>
    /// The order matters: MainWindow computes Api.GL + (tab - 1) for its OpenGL, Vulkan and DirectX tabs.
    /// </summary>
    public enum Api
    {
        GL,
        Vk,
        DX
    }

    public static class Ids
    {
        /// <summary>Text id of the compliance item (the OpenGL versions in a main tree, the Vulkan versions in a layers tree).</summary>
        public const int IDS_COMPLIANCE = 192;
    }

    /// <summary>
    /// Strings of Localizable.strings: numbered strings (useBased true) or named entries (useBased false, the
    /// entry named after the number).
    /// </summary>
    public interface gvXmlBridge
    {
        string GetString(int index, bool useBased);
    }

    /// <summary>
    /// What the engine tells the window: scan progress, status and error text, and the "SysReady" and "DbReady"
    /// notifications.
    /// </summary>
    public interface ViewController
    {
        void FatalError(int stage, string aValue);
        void CaptureException(Exception ex);
        void LogError(string value);
        void LogPrintf(string value);
        void ReportProgress(int percent, string comment);
        void Notify(string value);
    }

    /// <summary>
    /// The engine of the WPF program: the devices found by the scan (through the native core), their trees, the
    /// extension databases, the rendering tests, the update feed, submitting and the links.
    /// </summary>
    public class Viewer : gvXmlBridge
    {
        /// <summary>Base URL string ids of the documentation sites, in the order of ToolbarTab.Sites.</summary>
        private static readonly int[] SiteUrls = { 109, 110, 111, 112, 137, 383 };

        /// <summary>Driver pages by OpenGL vendor: the first entry contained in the vendor string wins.</summary>
        private static readonly string[,] DriverPages = {
            { "ATI Technologies Inc.", "http://ati.amd.com/support/driver.html"},
            { "Pat Sample", "http://www.mesa3d.org/"},
            { "Diamond Multimedia", "http://ati.amd.com/support/driver.html"},
            { "Intel", "http://downloadcenter.intel.com/"},
            { "Intergraph Corporation", "http://www.intergraph.com/"},
            { "Imagination Technologies", "http://www.imgtec.com/Downloads/index.asp"},
            { "Matrox", "http://www.matrox.com/graphics/en/corpo/support/drivers/home.php"},
            { "Microsoft Corporation", "http://windowsupdate.microsoft.com" },
            { "Microsoft", "http://windowsupdate.microsoft.com" },
            { "NVIDIA Corporation", "http://www.nvidia.com/Download/index.aspx?lang=en-us"},
            { "ATI", "http://ati.amd.com/support/driver.html"},
            { "3Dfx Interactive Inc.", ""},
            { "METABYTE/WICKED3D", ""},
            { "3Dlabs", "http://www.3dlabs.com/content/Legacy/drivers/driverSelect.asp"},
            { "S3", "http://www.s3graphics.com/en/resources/drivers/index.jsp"},
            { "S3 Graphics, Incorporated", "http://www.s3graphics.com/en/resources/drivers/index.jsp"},
            { "S3 Incorporated", "http://www.s3graphics.com/en/resources/drivers/index.jsp"},
            { "SGI", ""},
            { "SiS", "http://www.sis.com/download/agreement.php?url=/download/"},
            { "Trident", ""},
            { "SciTech Software, Inc.", ""},
            { "Mesa project: www.mesa3d.org", ""},
            { "Tungsten Graphics, Inc", ""},
            { "XGI", "http://www.xgitech.com/sd/sd_download.asp"},
            { null, null }
        };

        private const string DirectXUrl = "http://www.microsoft.com/downloads/details.aspx?familyid=2da43d38-db71-4c1b-bc6a-9b6652cd92a3&displaylang=en";
        private const string VulkanUrl = "https://vulkan.lunarg.com/sdk/home";
        private const string TechSupportUrl = "http://www.vendor.example/glview/support/";

        private readonly ViewController myController;
        private readonly string myExePath;
        private readonly string myDataPath;
        private readonly object myDbLock = new object();

        private readonly List<glDevice> _GLDevices = new List<glDevice>();
        private readonly List<vkDevice> _VKDevices = new List<vkDevice>();
        private readonly List<dxDevice> _DXDevices = new List<dxDevice>();

        private gvBaseDevice _SelectedAdapter;
        private glDevice mySelectedGL;
        private vkDevice mySelectedVk;
        private dxDevice mySelectedDX;

        /// <summary>The CPU facts of the scan, by CpuInfo property name (myCpuInfo is made from them).</summary>
        internal readonly Dictionary<string, string> myCpuFacts = new Dictionary<string, string>();

        public Viewer(ViewController controller, string exePath, string commonAppDataPath, string fileVersion)
        {
            myController = controller;
            myExePath = exePath;
            myDataPath = commonAppDataPath;
            FileVersion = fileVersion;
            myMonitors = new ObservableCollection<gvMonitor>();
            myRenderingTestGL = new gvRenderingTest(this);
            myRenderingTestVk = new gvRenderingTest(this);
            Updates = new gvUpdates(this);
        }

        public string BuildVersion { get; set; }
        public string BuildReleaseDate { get; set; }
        public string FileVersion { get; private set; }

        /// <summary>The openglex.CpuInfo of the scan (a WPF-bound object), null until the scan made it.</summary>
        public object myCpuInfo { get; private set; }

        internal ViewController Controller
        {
            get { return myController; }
        }

        #region Strings
        string gvXmlBridge.GetString(int index, bool useBased)
        {
            return TranslationManager.Instance.db.GetString(index, useBased);
        }

        internal string GetString(int index)
        {
            return TranslationManager.Instance.db.GetString(index, true);
        }

        /// <summary>
        /// The text of a tree item, by the rules the WinForms program fills its trees with: the item's name says
        /// which attributes and which numbered string make the text.
        /// </summary>
        internal string ItemText(XmlNode n)
        {
            switch (n.Attributes["name"].Value)
            {
                case "PUSH":
                    return GetString(TextId(n));
                case "PUSHS":
                case "STR":
                    return n.Attributes["text"].Value;
                case "PUSHSI":
                    return n.Attributes["text"].Value + " (" + n.Attributes["value"].Value + ")";
                case "PUSHI":
                    return GetString(TextId(n)) + " (" + n.Attributes["value"].Value + ")";
                case "STR2":
                    return GetString(TextId(n)).Replace("%s", n.Attributes["text"].Value);
                case "3I":
                    return string.Format(Numbered(GetString(TextId(n)), "%d"), n.Attributes["value0"].Value, n.Attributes["value1"].Value, n.Attributes["value2"].Value);
                case "2I":
                    return string.Format(Numbered(GetString(TextId(n)), "%d"), n.Attributes["value0"].Value, n.Attributes["value1"].Value);
                case "1I":
                    return GetString(TextId(n)).Replace("%d", n.Attributes["value"].Value);
                case "2F":
                    return string.Format(Numbered(GetString(TextId(n)), "%g"), n.Attributes["value0"].Value, n.Attributes["value1"].Value);
                case "1F":
                    return GetString(TextId(n)).Replace("%g", n.Attributes["value"].Value);
                default:
                    return n.Attributes["name"].Value;
            }
        }

        private static int TextId(XmlNode n)
        {
            return Convert.ToInt32(n.Attributes["text_id"].Value);
        }

        /// <summary>Turns each marker of a C-style string, in order, into {0}, {1}, ... for string.Format.</summary>
        private static string Numbered(string text, string marker)
        {
            string[] parts = text.Split(new string[] { marker }, StringSplitOptions.None);
            string result = parts[0];
            for (int i = 1; i < parts.Length; i++)
                result += "{" + (i - 1) + "}" + parts[i];
            return result;
        }

        /// <summary>The report text of a context, read from the report items as the WinForms program reads them.</summary>
        internal string ReportText(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            string str = "";
            foreach (XmlNode n in doc.SelectNodes("//item"))
            {
                string value = n.Attributes["value"].Value;
                switch (n.Attributes["type"].Value)
                {
                    case "STR": str += value; break;
                    case "LOCAL": str += GetString(int.Parse(value)); break;
                    case "STR2": str += string.Format(Numbered(GetString(int.Parse(value)), "%s"), n.Attributes["text"].Value, n.Attributes["text2"].Value); break;
                    case "1I": str += GetString(int.Parse(value)).Replace("%d", n.Attributes["text"].Value); break;
                    case "1S": str += GetString(int.Parse(value)).Replace("%s", n.Attributes["text"].Value); break;
                }
            }
            return str;
        }
        #endregion

        #region Scan
        /// <summary>
        /// Enumerates the OpenGL contexts (bit r of the renderer mask is context r), the Vulkan devices, the
        /// DirectX adapters and the monitors, reads the CPU, then tells the window "SysReady" and, once the
        /// databases are loaded, "DbReady". A fast boot reads only the highest OpenGL context, the one selected
        /// when the scan ends. A device that cannot be read is left out and its error shown.
        /// </summary>
        public void Scan(bool fastBoot)
        {
            int stage = 0;
            try
            {
                _GLDevices.Clear();
                _VKDevices.Clear();
                _DXDevices.Clear();
                myMonitors.Clear();

                int mask = Win32.oevGetValidMaskRenderer();
                for (int r = 0; r <= 8; r++)
                {
                    if ((mask & (1 << r)) == 0 || (fastBoot && (mask >> (r + 1)) != 0))
                        continue;
                    try
                    {
                        glDevice device = new glDevice(this, r);
                        _GLDevices.Add(device);
                        myController.ReportProgress(r * 5, device.ToString());
                    }
                    catch (Exception ex)
                    {
                        myController.CaptureException(ex);
                    }
                }

                stage = 1;
                int count = Win32.gvGetVulkanDeviceCount();
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        vkDevice device = new vkDevice(this, i);
                        _VKDevices.Add(device);
                        myController.ReportProgress(50, device.ToString());
                    }
                    catch (Exception ex)
                    {
                        myController.CaptureException(ex);
                    }
                }

                stage = 2;
                count = Win32.gvGetDXAdapterCount();
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        dxDevice device = new dxDevice(this, i);
                        _DXDevices.Add(device);
                        myController.ReportProgress(60, device.ToString());
                    }
                    catch (Exception ex)
                    {
                        myController.CaptureException(ex);
                    }
                }

                stage = 3;
                XmlDocument monitors = LoadTree(Win32.oevClientGetMonitorList());
                foreach (XmlNode device in monitors.SelectNodes("//device"))
                {
                    gvMonitor monitor = new gvMonitor(device.Attributes["name"].Value, LoadTree(Win32.oevClientGetDisplayModeList(device.Attributes["id"].Value)));
                    myMonitors.Add(monitor);
                    myController.ReportProgress(70, monitor.ToString());
                }

                stage = 4;
                ReadCpu();
                myController.ReportProgress(80, myCpuFacts["Name"]);
                try
                {
                    myCpuInfo = CreateCpuInfo();
                }
                catch (Exception ex)
                {
                    myController.CaptureException(ex);
                }
                myController.Notify("SysReady");

                stage = 5;
                myController.ReportProgress(90, "");
                PrepareDatabase();
                myController.ReportProgress(100, "");
            }
            catch (Exception ex)
            {
                myController.FatalError(stage, ex.Message);
            }
        }

        /// <summary>An XML document of the native core (a tree, a list), read without resolving anything.</summary>
        internal static XmlDocument LoadTree(IntPtr xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(Marshal.PtrToStringAnsi(xml));
            return doc;
        }

        private void ReadCpu()
        {
            XmlNode cpu = LoadTree(Win32.gvGetCpuInfo()).DocumentElement;
            string[,] names = {
                { "Name", "name" }, { "CodeName", "codename" }, { "Package", "package" }, { "Technology", "technology" },
                { "Specification", "specification" }, { "CPUID", "cpuid" }, { "Instructions", "instructions" },
                { "Family", "family" }, { "Model", "model" }, { "Stepping", "stepping" }, { "ExtFamily", "extfamily" },
                { "ExtModel", "extmodel" }, { "Revision", "revision" }, { "Cores", "cores" }, { "Threads", "threads" }
            };
            myCpuFacts.Clear();
            for (int i = 0; i < names.GetLength(0); i++)
            {
                XmlAttribute a = cpu.Attributes[names[i, 1]];
                myCpuFacts[names[i, 0]] = a == null ? "" : a.Value;
            }
        }

        /// <summary>
        /// CpuInfo holds a WPF image, so it is made in this method alone: where WPF is missing only this step fails.
        /// </summary>
        private object CreateCpuInfo()
        {
            CpuInfo info = new CpuInfo();
            info.Name = myCpuFacts["Name"];
            info.CodeName = myCpuFacts["CodeName"];
            info.Package = myCpuFacts["Package"];
            info.Technology = myCpuFacts["Technology"];
            info.Specification = myCpuFacts["Specification"];
            info.CPUID = myCpuFacts["CPUID"];
            info.Instructions = myCpuFacts["Instructions"];
            info.Family = myCpuFacts["Family"];
            info.Model = myCpuFacts["Model"];
            info.Stepping = myCpuFacts["Stepping"];
            info.ExtFamily = myCpuFacts["ExtFamily"];
            info.ExtModel = myCpuFacts["ExtModel"];
            info.Revision = myCpuFacts["Revision"];
            info.Cores = myCpuFacts["Cores"];
            info.Threads = myCpuFacts["Threads"];
            return info;
        }
        #endregion

        #region Devices
        public IList<glDevice> myGLDevices
        {
            get { return _GLDevices; }
        }

        public IList<vkDevice> myVKDevices
        {
            get { return _VKDevices; }
        }

        public ObservableCollection<gvMonitor> myMonitors { get; private set; }

        public Api mySelectedApi { get; set; }

        /// <summary>Raised when mySelectedAdapter is set.</summary>
        public event EventHandler SelectedAdapterChanged;

        /// <summary>The adapter shown; it also becomes the one GetGLDevice, GetVkDevice or GetDXDevice returns.</summary>
        public gvBaseDevice mySelectedAdapter
        {
            get { return _SelectedAdapter; }
            set
            {
                _SelectedAdapter = value;
                if (value is glDevice)
                    mySelectedGL = (glDevice)value;
                else if (value is vkDevice)
                    mySelectedVk = (vkDevice)value;
                else if (value is dxDevice)
                    mySelectedDX = (dxDevice)value;
                SelectedAdapterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Selects the adapter at this position among the devices of the selected API; another position selects nothing.</summary>
        public int mySelectedAdapterIndex
        {
            get { return GetAdapters(mySelectedApi).IndexOf(mySelectedAdapter); }
            set
            {
                IList<gvBaseDevice> adapters = GetAdapters(mySelectedApi);
                if (value >= 0 && value < adapters.Count)
                    mySelectedAdapter = adapters[value];
            }
        }

        internal IList<gvBaseDevice> GetAdapters(Api api)
        {
            switch (api)
            {
                case Api.GL: return new List<gvBaseDevice>(_GLDevices);
                case Api.Vk: return new List<gvBaseDevice>(_VKDevices);
                default: return new List<gvBaseDevice>(_DXDevices);
            }
        }

        /// <summary>The OpenGL device last selected, else the first one, else null.</summary>
        public glDevice GetGLDevice()
        {
            return mySelectedGL ?? (_GLDevices.Count > 0 ? _GLDevices[0] : null);
        }

        public vkDevice GetVkDevice()
        {
            return mySelectedVk ?? (_VKDevices.Count > 0 ? _VKDevices[0] : null);
        }

        public dxDevice GetDXDevice()
        {
            return mySelectedDX ?? (_DXDevices.Count > 0 ? _DXDevices[0] : null);
        }

        public string GetGLReportPathAtRenderer(int rendererIndex)
        {
            return Marshal.PtrToStringAnsi(Win32.oevGenerateReport(myDataPath, rendererIndex));
        }
        #endregion

        #region Trees
        // Each read builds a new tree, so every view filters its own copy.
        public ObservableCollection<gvTreeViewItem> GLExtensionsTree
        {
            get { return BuildTree(GetGLDevice()?.myExtensionsOrFeaturesTreeDocument); }
        }

        public ObservableCollection<gvTreeViewItem> GLComplianceTree
        {
            get { return BuildTree(GetGLDevice()?.myValidationLayers?.SelectSingleNode("//item[@text_id=\"" + Ids.IDS_COMPLIANCE + "\"]")); }
        }

        public ObservableCollection<gvTreeViewItem> VulkanExtensionsTree
        {
            get { return BuildTree(GetVkDevice()?.myExtensionsOrFeaturesTreeDocument); }
        }

        public ObservableCollection<gvTreeViewItem> VulkanComplianceTree
        {
            get { return BuildTree(GetVkDevice()?.myValidationLayers); }
        }

        public ObservableCollection<gvTreeViewItem> DXFeaturesTree
        {
            get { return BuildTree(GetDXDevice()?.myExtensionsOrFeaturesTreeDocument); }
        }

        public ObservableCollection<gvTreeViewItem> DXVendorExtensionsTree
        {
            get { return BuildTree(GetDXDevice()?.myVendorExtensionsTreeDocument); }
        }

        /// <summary>
        /// The items of root (a document, or an item with its descendants) as a tree: an item hangs under the
        /// node of its parent item, or is a root.
        /// </summary>
        internal ObservableCollection<gvTreeViewItem> BuildTree(XmlNode root)
        {
            gvTree tree = new gvTree();
            if (root == null)
                return tree;

            Dictionary<XmlNode, gvTreeViewItem> nodes = new Dictionary<XmlNode, gvTreeViewItem>();
            foreach (XmlNode n in root.SelectNodes("descendant-or-self::item"))
            {
                gvTreeViewItem item = new gvTreeViewItem(ItemText(n));
                nodes[n] = item;

                gvTreeViewItem parent;
                if (nodes.TryGetValue(n.ParentNode, out parent))
                    parent.AddChild(item);
                else
                {
                    tree.myRoots.Add(item);
                    tree.Add(item);
                }
            }
            return tree;
        }

        /// <summary>
        /// Refills a tree this engine built with the nodes whose text contains pattern (ignoring case) and their
        /// ancestors; an empty pattern shows the whole tree again.
        /// </summary>
        public void SearchPattern(ObservableCollection<gvTreeViewItem> tree, string pattern)
        {
            gvTree full = tree as gvTree;
            if (full == null)
                return;

            full.Clear();
            foreach (gvTreeViewItem item in full.myRoots)
            {
                if (item.Filter(pattern))
                    full.Add(item);
            }
        }

        /// <summary>The documentation page of an OpenGL extension on the site chosen in the toolbar; null for other names.</summary>
        public string GetURL(string text, string site)
        {
            if (text.StartsWith("GL_") || text.StartsWith("WGL_"))
            {
                // An unknown site takes the first one, OpenGL.org.
                int iDb = Math.Max(0, Array.IndexOf(ToolbarTab.Sites, site));
                return GetString(SiteUrls[iDb]) + Marshal.PtrToStringAnsi(Win32.gvCreateExtensionLinkExt(text, iDb));
            }
            return null;
        }
        #endregion

        #region Database
        public gvDatabase myGLDb { get; private set; }
        public gvDatabase myVKDb { get; private set; }

        public bool IsDatabasePrepared()
        {
            return myGLDb != null && myVKDb != null;
        }

        /// <summary>
        /// Loads the OpenGL and Vulkan databases (once) and tells the window "DbReady": it shows the Database tab
        /// again after each call.
        /// </summary>
        public void PrepareDatabase()
        {
            try
            {
                LoadDatabase();
                myController.Notify("DbReady");
            }
            catch (Exception ex)
            {
                myController.LogError(ex.Message);
            }
        }

        internal void LoadDatabase()
        {
            lock (myDbLock)
            {
                if (!IsDatabasePrepared())
                {
                    myGLDb = new gvDatabase("extensions.xml");
                    myVKDb = new gvDatabase("vulkan.xml");
                }
            }
        }
        #endregion

        #region Rendering tests
        public gvRenderingTest myRenderingTestGL { get; private set; }
        public gvRenderingTest myRenderingTestVk { get; private set; }

        public int RunGLTests()
        {
            return myRenderingTestGL.Run();
        }

        public int RunVkTests()
        {
            return myRenderingTestVk.Run();
        }
        #endregion

        #region Online
        public gvUpdates Updates { get; private set; }

        /// <summary>True when the feed's version of this program is newer than FileVersion.</summary>
        public bool CheckForUpdates()
        {
            try
            {
                ProductInfo info = Updates.GetProductInfo("glview");
                return info != null && new Version(info.Version) > new Version(FileVersion);
            }
            catch (Exception ex)
            {
                myController.LogError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The feed's URL: a relative one (the default "update.xml") is a file beside the program.
        /// </summary>
        internal string FeedUrl
        {
            get { return new Uri(new Uri(myExePath), Setting("UpdateFeedUrl")).AbsoluteUri; }
        }

        /// <summary>
        /// Saves the report of every OpenGL context in the data folder and uploads it to the reports bucket; the
        /// outcome goes to the status text.
        /// </summary>
        public void SubmitReports()
        {
            int error = 0;
            string strError = "";
            foreach (glDevice device in _GLDevices)
            {
                string fileName = GetGLReportPathAtRenderer(device.myIndex);
                // A context without a report gets a file name holding "null": nothing is sent for it.
                if (fileName.Contains("null"))
                    continue;

                device.SaveReport(fileName);
                string awsAccessKey = Setting("AWSAccessKey");
                string awsSecretKey = Setting("AWSSecretKey");
                string bucketName = Setting("AWSBucket");

                using (Amazon.S3.AmazonS3 client = Amazon.AWSClientFactory.CreateAmazonS3Client(awsAccessKey, awsSecretKey))
                {
                    try
                    {
                        Amazon.S3.Model.PutObjectRequest request = new Amazon.S3.Model.PutObjectRequest();
                        request.WithFilePath(fileName).WithBucketName(bucketName).WithKey(Path.GetFileName(fileName));
                        using (Amazon.S3.Model.S3Response response = client.PutObject(request))
                            myController.LogPrintf(Path.GetFileName(fileName));
                    }
                    catch (Amazon.S3.AmazonS3Exception ex)
                    {
                        error++;
                        if (ex.ErrorCode == "InvalidAccessKeyId" || ex.ErrorCode == "InvalidSecurity")
                            strError += "Please check the provided AWS Credentials. ";
                        else
                            strError += "An error occurred with the message " + ex.Message + " when writing an object. ";
                    }
                    catch (Exception ex)
                    {
                        error++;
                        strError += ex.Message + " ";
                    }
                }
            }

            if (error == 0)
                myController.LogPrintf("Reports have been uploaded with success.");
            else
                myController.LogError("Error during submission. " + strError);
        }

        /// <summary>Opens the driver page of the OpenGL vendor of the selected context.</summary>
        public void FindOpenGLDrivers()
        {
            glDevice device = GetGLDevice();
            if (device == null)
                return;

            for (int index = 0; DriverPages[index, 0] != null; index++)
            {
                if (device.myVendor.Contains(DriverPages[index, 0]))
                {
                    OpenUrl(DriverPages[index, 1]);
                    break;
                }
            }
        }

        public void GetLatestDirectX()
        {
            OpenUrl(DirectXUrl);
        }

        public void GetVulkan()
        {
            OpenUrl(VulkanUrl);
        }

        public void GetTechSupport()
        {
            OpenUrl(TechSupportUrl);
        }

        public void GetIOSVersion()
        {
            OpenUrl(GetString(506));
        }

        public void GetAndroidVersion()
        {
            OpenUrl(Updates.GetProductUrl("android"));
        }

        public void GetmacOSVersion()
        {
            OpenUrl(Updates.GetProductUrl("macos"));
        }

        /// <summary>
        /// Opens a page in the browser; entries without a page (empty) open nothing. Off Windows the desktop's
        /// opener (xdg-open) takes the page, as the shell of Mono does not open addresses.
        /// </summary>
        private void OpenUrl(string url)
        {
            if (url != null && url.Length > 1)
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    Process.Start(url);
                else
                    Process.Start("xdg-open", url);
            }
        }

        /// <summary>A key of the appSettings of the program's configuration file (the one beside exePath); null when absent.</summary>
        internal string Setting(string key)
        {
            KeyValueConfigurationElement setting = ConfigurationManager.OpenExeConfiguration(myExePath).AppSettings.Settings[key];
            return setting == null ? null : setting.Value;
        }
        #endregion
    }
}

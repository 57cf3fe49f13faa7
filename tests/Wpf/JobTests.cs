/*
 * Tests each job of the WPF program through a Session, which exposes the controller, toolbar,
 * viewer, per-API tab data contexts, database model, summary and left pane. Each test builds its
 * own Session, triggers an action (tab selection, search, adapter change, report save or submit,
 * opening pages) and asserts the resulting lists, tree texts, counts and clipboard exports against
 * the machine description. Leaves flattens a tree so that search results can be compared as plain
 * lists of names.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;
using GLVIEW;
using Xunit;

namespace openglex.Tests.Wpf
{
    /// <summary>
    /// One test per job of the WPF program, through the engine and the view models as MainWindow joins them
    /// (the machine: stubs/NativeCore/system.xml, OpenGL contexts 1, 2 and 6 of one NVIDIA renderer).
    /// </summary>
    public class JobTests
    {
        private const string Renderer = "NVIDIA GeForce RTX 3060/PCIe/SSE2";

        private static List<string> Leaves(IEnumerable<gvTreeViewItem> items)
        {
            // A node without children contributes its own text; otherwise the recursion collects
            // its descendants' leaves, in depth-first order. Top-level leaves are included.
            return items.SelectMany(i => i.Nodes.Count == 0 ? new List<string> { i.Text } : Leaves(i.Nodes)).ToList();
        }

        [Fact]
        public void Start_ScanReportsProgressAndReadiness_ThenTheToolbarListsTheOpenGLContexts()
        {
            Session s = new Session();

            // Notification order is checked exactly: system readiness comes before database
            // readiness.
            Assert.Equal(new[] { "SysReady", "DbReady" }, s.Controller.Notified);
            Assert.Equal(100, s.Controller.Progress.Last());
            Assert.Empty(s.Controller.Errors);
            // The list holds the software renderer followed by three entries for the hardware
            // renderer's contexts; the scan ends by selecting the fourth, the 4.0 forward context.
            Assert.Equal(new[] { "GDI Generic(No Acceleration)", Renderer, Renderer + "(Forward Context 3.0)", Renderer + "(Forward Context 4.0)" },
                         s.Toolbar.myAdapters.Select(a => a.ToString()));
            Assert.Same(s.Toolbar.myAdapters[3], s.Viewer.mySelectedAdapter);
            // The toolbar's box shows the adapter the end of the scan selected, and hears of each later selection.
            Assert.Same(s.Viewer.mySelectedAdapter, s.Toolbar.mySelectedAdapter);
            List<string> raised = new List<string>();
            s.Toolbar.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            // Changing the viewer's selection raises exactly one toolbar change notification, for
            // mySelectedAdapter.
            s.Viewer.mySelectedAdapter = s.Toolbar.myAdapters[0];
            Assert.Equal(new[] { "mySelectedAdapter" }, raised);
            // The tab headers keep their text: string 100 names English.
            Assert.Contains("English", ((gvXmlBridge)s.Viewer).GetString(100, true));
        }

        [Fact]
        public void TabNavigation_SelectsTheApiAndItsAdapter()
        {
            Session s = new Session();

            // Tab 3 is DirectX, 2 is Vulkan and 1 is OpenGL. Each switch replaces the toolbar's
            // list and selects that API's device; returning to OpenGL selects context 3 again.
            s.SelectTab(3);
            Assert.Equal(new[] { "NVIDIA GeForce RTX 3060" }, s.Toolbar.myAdapters.Select(a => a.ToString()));
            Assert.Same(s.Viewer.GetDXDevice(), s.Viewer.mySelectedAdapter);
            s.SelectTab(2);
            Assert.Same(s.Viewer.GetVkDevice(), s.Viewer.mySelectedAdapter);
            s.SelectTab(1);
            Assert.Same(s.Viewer.myGLDevices[3], s.Viewer.mySelectedAdapter);
            Assert.Same(s.Viewer.myGLDevices[3], s.Viewer.GetGLDevice());
        }

        [Fact]
        public void OpenGLExtensions_TreeSearchCountExpandCopyAndDocumentation()
        {
            Session s = new Session();
            GL.ExtensionsTab ext = s.GL.Extensions;

            // The heading carries the extension count; ItemCount covers the whole tree, and the
            // test checks that it returns to 27 once the search is cleared.
            Assert.Equal(new[] { "Renderer", "Capabilities", "Extensions (14)" }, ext.Items.Select(i => i.Text));
            Assert.Equal(27, ext.ItemCount);
            // The search is case-insensitive: "MULTI" matches lower-case extension names across
            // the GL and WGL groups.
            ext.SearchPattern = "MULTI";
            Assert.Equal(new[] { "GL_ARB_multitexture", "GL_EXT_framebuffer_multisample", "WGL_ARB_multisample" }, Leaves(ext.Items));
            Assert.Equal(3, ext.ItemCount);
            ext.SearchPattern = "";
            Assert.Equal(27, ext.ItemCount);

            ext.AllExpanded = true;
            Assert.True(ext.Items.All(i => i.IsNodeExpanded && i.Nodes.All(n => n.IsNodeExpanded)));
            // Clipboard text indents two spaces per tree level and ends each line with CRLF; the
            // WGL subgroup sits one level below the Extensions heading.
            Assert.Contains("Extensions (14)\r\n  GL_ARB_framebuffer_object\r\n", ext.Clipboard);
            Assert.Contains("  WGL (3)\r\n    WGL_ARB_multisample\r\n", ext.Clipboard);
            // Example: for GL_ARB_multitexture, the documentation URL from site entry 5 uses ARB
            // as a folder and drops the GL_ prefix from the file name.
            Assert.Equal("https://registry.khronos.org/OpenGL/extensions/ARB/ARB_multitexture.txt",
                         s.Viewer.GetURL("GL_ARB_multitexture", s.Toolbar.mySites[5]));
        }

        [Fact]
        public void OpenGLPixelFormats_MonitorsDisplayModesAndFormats()
        {
            GL.PixelFormatTab pf = new Session().GL.PixelFormats;

            Assert.Equal(new[] { "ASUS VG249Q", "DELL P2419H" }, pf.Monitors.Select(m => m.ToString()));
            // The first monitor is selected by default, along with the display mode shown below.
            Assert.Same(pf.Monitors[0], pf.SelectedMonitor);
            Assert.Equal("1920 x 1080 pixels, 32 bits, 144 Hz", pf.SelectedDisplayMode.ToString());
            Assert.Equal(5, pf.Monitors[1].DisplayModes.Count);
            Assert.Equal(6, pf.PixelFormats.Count);
            // The number shown is the list index plus one: PixelFormats[1] prints as format 2.
            Assert.StartsWith("2: acceleration=2 draw_to_window=true", pf.PixelFormats[1].ToString());
            Assert.EndsWith("sample_buffers=1 samples=4", pf.PixelFormats[1].ToString());
        }

        [Fact]
        public void OpenGLCompliance_TreeAndCopy()
        {
            GL.ComplianceTab c = new Session().GL.Compliance;

            Assert.Equal("Compliance", c.Items.Single().Text);
            Assert.Equal("Core version: 4.0.0 NVIDIA 536.23", c.Items[0].Nodes[0].Text);
            // 13 of 14 features is 92.86 %, which appears as 92, so the percentage is truncated,
            // not rounded.
            Assert.Equal("v4.0 (92 % - 13/14)", c.Items[0].Nodes.Last().Text);
            Assert.StartsWith("Compliance\r\n  Core version: 4.0.0 NVIDIA 536.23\r\n  v1.1 (100 % - 7/7)\r\n", c.Clipboard);
            // The clipboard ends with the one 4.0 feature the renderer lacks, listed under its
            // version line.
            Assert.EndsWith("  v4.0 (92 % - 13/14)\r\n    Shader subroutines (GL_ARB_shader_subroutine)\r\n", c.Clipboard);
        }

        [Fact]
        public void RenderingTests_RunShowResultsAndReportFailure()
        {
            Session s = new Session();

            // The 4.0 context runs the suites from 3.0; the description makes 3.3 fail.
            Assert.NotEqual(0, s.Viewer.RunGLTests());
            Assert.Equal(new[] { "3.0 passed renderer=6", "3.3 failed renderer=6", "4.0 passed renderer=6" },
                         s.Viewer.GetGLDevice().myRenderingTestContext.Results.Select(r => r.Name + " " + r.Result + " " + r.Settings));
            Assert.StartsWith("The OpenGL rendering test failed", TranslationManager.Instance.Strings["RenderingTestFailed"]);

            s.SelectTab(2);
            Assert.NotEqual(0, s.Viewer.RunVkTests());
            Assert.Equal(new[] { "1.0 passed", "1.1 passed", "1.2 passed", "1.3 failed" },
                         s.Viewer.GetVkDevice().myRenderingTestContext.Results.Select(r => r.Name + " " + r.Result));
            Assert.StartsWith("The Vulkan rendering test failed", TranslationManager.Instance.Strings["VulkanRenderingTestFailed"]);
            // Test failures surface through translated message strings; the controller's error
            // list stays empty.
            Assert.Empty(s.Controller.Errors);
        }

        [Fact]
        public void VulkanFeaturesAndValidationLayers_TreesSearchAndCopy()
        {
            Session s = new Session();
            s.SelectTab(2);
            Vk.FeaturesTab features = s.VkFeatures;
            Vk.VulkanFeatures layers = s.VkLayers;

            // Like the OpenGL search, this match ignores case.
            features.SearchPattern = "swapchain";
            Assert.Equal(new[] { "VK_KHR_swapchain" }, Leaves(features.Items));
            Assert.Contains("Device extensions (5)\r\n  VK_AMD_buffer_marker\r\n", features.Clipboard);
            Assert.Equal(new[] { "Compliance", "Validation layers" }, layers.Items.Select(i => i.Text));
            layers.SearchPattern = "khronos";
            Assert.Equal(new[] { "VK_LAYER_KHRONOS_validation (1.3.243)" }, Leaves(layers.Items));
            Assert.StartsWith("Compliance\r\n  Vulkan 1.0 (100 %)\r\n", layers.Clipboard);
        }

        [Fact]
        public void DirectXFeatureSetsAndVendorExtensions_TreesSearchAndCopy()
        {
            Session s = new Session();
            s.SelectTab(3);
            DX.FeaturesTab features = s.DXFeatures;
            DX.VendorExtensionsTab vendor = s.DXVendor;

            features.SearchPattern = "12_1";
            Assert.Equal(new[] { "D3D_FEATURE_LEVEL_12_1" }, Leaves(features.Items));
            Assert.StartsWith("Adapter: NVIDIA GeForce RTX 3060\r\nDedicated video memory: 12108 MB\r\n", features.Clipboard);
            // ItemCount counts the three extension leaves, not the heading; the report and the
            // clipboard text are identical.
            Assert.Equal(3, vendor.ItemCount);
            Assert.Equal("Vendor extensions\r\n  NV_EXTN_OP_SHFL\r\n  NV_EXTN_OP_FP16_ATOMIC\r\n  NV_EXTN_OP_GET_SPECIAL\r\n", vendor.Report);
            Assert.Equal(vendor.Report, vendor.Clipboard);
        }

        [Fact]
        public void Cpu_TheCpuInfoFieldsComeFromTheProcessor()
        {
            // Session.Internal reads a non-public member by name; the facts dictionary holds 15
            // entries.
            Dictionary<string, string> cpu = (Dictionary<string, string>)Session.Internal(new Session().Viewer, "myCpuFacts");

            Assert.Equal("Core i7-9700K", cpu["Name"]);
            Assert.Equal("Coffee Lake-S", cpu["CodeName"]);
            Assert.Equal("Intel(R) Core(TM) i7-9700K CPU @ 3.60GHz", cpu["Specification"]);
            Assert.Equal("906ED", cpu["CPUID"]);
            Assert.Equal("9E", cpu["ExtModel"]);
            Assert.Equal("8", cpu["Threads"]);
            Assert.Equal(15, cpu.Count);
        }

        [Fact]
        public void Database_ApiOsFilterSearchCrossSelectionDeselectAndCopy()
        {
            ModelDatabase db = new Session().Database;

            db.API = "Vulkan";
            Assert.Equal(12, db.Extensions.Count);
            db.API = "GL";
            // Switching back to GL and choosing Mac narrows the vendor list to the two with Mac
            // renderers.
            db.SelectedOs = "Mac";
            Assert.Equal(new[] { "Apple", "ATI Technologies Inc." }, db.Vendors.Select(v => v.ToString()));
            db.SearchPattern = "apple";
            // ApplyFilter is invoked by name after SearchPattern is set and before the lists are
            // read.
            Session.Internal(db, "ApplyFilter");
            Assert.Equal(new[] { "Apple M1" }, db.Renderers.Select(r => r.ToString()));
            Assert.Equal(new[] { "GL_APPLE_flush_buffer_range", "GL_APPLE_vertex_array_object" }, db.Extensions.Select(x => x.ToString()));

            // Selecting one extension widens the renderer list to every Mac renderer exposing it,
            // two here, while the vendors stay as they were.
            Session.Internal(db, "OnSelect", new List<gvExtension> { db.Extensions[0] });
            Assert.Equal(new[] { "AMD Radeon Pro 5500M OpenGL Engine", "Apple M1" }, db.Renderers.Select(r => r.ToString()));
            Assert.Equal(new[] { "Apple", "ATI Technologies Inc." }, db.Vendors.Select(v => v.ToString()));
            // Deselect returns to the search-filtered view: only the vendor matching "apple"
            // remains.
            db.Deselect();
            Assert.Equal(new[] { "Apple" }, db.Vendors.Select(v => v.ToString()));
            // The export lists the vendor, renderer and extensions, one per CRLF-terminated line.
            Assert.Equal("Apple\r\nApple M1\r\nGL_APPLE_flush_buffer_range\r\nGL_APPLE_vertex_array_object\r\n", db.ExportAsString());
        }

        [Fact]
        public void AdapterChange_RebuildsTheTabsAndSetsTheLeftPaneFromTheDriverStatus()
        {
            Session s = new Session();
            GL.DataContext before = s.GL;

            // Index 1 is the hardware renderer's plain entry, whose 4.6 core version and
            // compatibility extension differ from the 4.0 context selected at startup.
            s.AdapterChanged(1);
            Assert.Equal(Renderer, s.Viewer.mySelectedAdapter.ToString());
            Assert.Contains("GL_ARB_compatibility", Leaves(s.GL.Extensions.Items));
            Assert.Equal("Core version: 4.6.0 NVIDIA 536.23", s.GL.Compliance.Items[0].Nodes[0].Text);
            // MainWindow.OnAdapterChangedUnsafe ends with the viewer-based refresh of its GL.DataContext.
            before.RaisePropertyChanged(s.Viewer);
            Assert.Equal("Core version: 4.6.0 NVIDIA 536.23", before.Compliance.Items[0].Nodes[0].Text);
            // The renderer is in src/extensions.xml: nothing new to submit.
            Assert.Equal(0, s.Summary.DriversStatus);
            Assert.False(s.LeftPane.CanSubmit);
            Assert.False(s.LeftPane.HasUpdatedDatabase);
        }

        [Fact]
        public void SaveReport_WritesTheFirstContextUnderItsReportName()
        {
            Session s = new Session();
            // myGLDevices[0] is the software renderer; its report file name is derived from the
            // renderer name, and the saved XML records index 0.
            string name = Path.GetFileName(s.Viewer.GetGLReportPathAtRenderer(s.Viewer.myGLDevices[0].myIndex));
            string file = Path.Combine(s.DataPath, name);

            s.Viewer.myGLDevices[0].SaveReport(file);

            Assert.Equal("GDI_Generic_gdi.xml", name);
            XmlDocument report = new XmlDocument();
            report.Load(file);
            Assert.Equal("0", report.DocumentElement.GetAttribute("index"));
        }

        [Fact]
        public void Submit_SavesEveryReportInTheDataFolderAndUploadsIt()
        {
            Session s = new Session();

            s.Viewer.SubmitReports();

            // The bucket comes from the program's own exe config; the upload folder comes from the
            // current appSettings, falling back to a temp "s3" folder.
            string bucket = ConfigurationManager.OpenExeConfiguration(Path.Combine(Session.Bin, "openglex.exe")).AppSettings.Settings["AWSBucket"].Value;
            string s3 = Path.Combine(ConfigurationManager.AppSettings["S3Folder"] ?? Path.Combine(Path.GetTempPath(), "s3"), bucket);
            string[] reports = Directory.GetFiles(s.DataPath).Select(Path.GetFileName).OrderBy(f => f).ToArray();
            // One report per context. Each name is the renderer text with '/' and spaces replaced
            // by '_', followed by a suffix for the context kind.
            Assert.Equal(new[] { "GDI_Generic_gdi.xml", "NVIDIA_GeForce_RTX_3060_PCIe_SSE2_compatibility.xml", "NVIDIA_GeForce_RTX_3060_PCIe_SSE2_core40.xml",
                                 "NVIDIA_GeForce_RTX_3060_PCIe_SSE2_forward30.xml" }, reports);
            // Every uploaded file must match its saved report text exactly.
            Assert.All(reports, r => Assert.Equal(File.ReadAllText(Path.Combine(s.DataPath, r)), File.ReadAllText(Path.Combine(s3, r))));
            Assert.Equal("Reports have been uploaded with success.", s.Controller.Status.Last());
        }

        [Fact]
        public void LeftPaneAndSupportActions_OpenTheirPagesAndCheckTheFeed()
        {
            Session s = new Session();

            List<string> opened = Session.Opened(() => {
                s.Viewer.FindOpenGLDrivers();
                s.Viewer.GetAndroidVersion();
                s.Viewer.GetIOSVersion();
                s.Viewer.GetmacOSVersion();
                s.Viewer.GetTechSupport();
                s.Viewer.GetLatestDirectX();
                s.Viewer.GetVulkan();
            }, 7);

            // The opened pages are compared after ordinal sorting, so the order in which they open
            // does not matter.
            Assert.Equal(new[] {
                "http://www.microsoft.com/downloads/details.aspx?familyid=2da43d38-db71-4c1b-bc6a-9b6652cd92a3&displaylang=en",
                "http://www.nvidia.com/Download/index.aspx?lang=en-us",
                "http://www.vendor.example/glview/android/",
                "http://www.vendor.example/glview/macos/",
                "http://www.vendor.example/glview/support/",
                "https://vulkan.lunarg.com/sdk/home",
                "https://www.vendor.example/glview/ios/" }, opened.OrderBy(u => u, StringComparer.Ordinal));
            // The feed's release is the one installed: no new release, and its details for the update prompt.
            Assert.False(s.Viewer.CheckForUpdates());
            ProductInfo info = s.Viewer.Updates.GetProductInfo("glview");
            Assert.Equal(new[] { "OpenGL Extensions Viewer 7.4", "7.4", "http://www.vendor.example/glview/download/glview-7.4.exe" },
                         new[] { info.Title, info.Version, info.UrlWin32 });
        }
    }
}

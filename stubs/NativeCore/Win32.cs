// Stand-in for the native GPU probing core that the programs call as Win32.* (P/Invoke wrappers into a native
// DLL that creates OpenGL contexts and probes Vulkan and DirectX). Nothing here touches a GPU: the hardware facts
// come from the machine description (see Machine.cs), and what the core computes - vendor prefixes,
// documentation links, icon indices, report file names, saved and loaded reports, the database merge, the
// rendering-test runs - is computed from the arguments and that description. Strings are returned as ANSI
// copies that the callers read with Marshal.PtrToStringAnsi.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace openglex
{
    public static class Win32
    {
        #region Error log
        public static void gvReportSetLogFile()
        {
            lock (Machine.Sync)
                Machine.ClearLog();
        }

        public static int gvReportHasErrors()
        {
            lock (Machine.Sync)
                return Machine.Log.Length > 0 ? 1 : 0;
        }

        public static IntPtr gvReportGetLogFile()
        {
            lock (Machine.Sync)
                return Machine.Ansi(Machine.Log);
        }
        #endregion

        #region OpenGL contexts
        /// <summary>Bit r is set for each OpenGL context index r (0..8) the machine has.</summary>
        public static int oevGetValidMaskRenderer()
        {
            lock (Machine.Sync)
            {
                int mask = 0;
                foreach (XmlElement c in Machine.Nodes("opengl/context"))
                {
                    int r;
                    if (int.TryParse(c.GetAttribute("index"), out r) && r >= 0 && r <= 8)
                        mask |= 1 << r;
                    else
                        Machine.Error("Machine description: no OpenGL context index " + c.GetAttribute("index"));
                }
                return mask;
            }
        }

        public static IntPtr oevClientGetMainTree(int renderer)
        {
            lock (Machine.Sync)
                return Machine.Ansi(Machine.TreeXml(Machine.Context(renderer), "maintree"));
        }

        public static IntPtr oevClientGetCapsAndExtTree(int renderer)
        {
            lock (Machine.Sync)
                return Machine.Ansi(Machine.TreeXml(Machine.Context(renderer), "capstree"));
        }

        public static IntPtr oevClientGetPixelFormats(int renderer)
        {
            lock (Machine.Sync)
            {
                XmlElement formats = Machine.PixelFormats(Machine.Context(renderer));
                return Machine.Ansi(formats == null ? "<pixelformats/>" : formats.OuterXml);
            }
        }

        public static IntPtr oevClientGetReport(int renderer)
        {
            lock (Machine.Sync)
            {
                XmlElement c = Machine.Context(renderer);
                XmlElement report = c == null ? null : c["report"];
                return Machine.Ansi(report == null ? "<report/>" : report.OuterXml);
            }
        }

        /// <summary>0 when name is the vendor (type 0), the renderer (1) or one of the extensions (2) of context renderer.</summary>
        public static int oevIsType(string name, int renderer, int type)
        {
            lock (Machine.Sync)
            {
                XmlElement c = Machine.Context(renderer);
                switch (type)
                {
                    case 0: return c != null && Machine.ItemText(c, 358) == name ? 0 : 1;
                    case 1: return c != null && Machine.ItemText(c, 357) == name ? 0 : 1;
                    case 2: return c != null && Machine.Extensions(c).Contains(name) ? 0 : 1;
                }
                Machine.Error("oevIsType: no type " + type);
                return -1;
            }
        }
        #endregion

        #region Monitors
        public static IntPtr oevClientGetMonitorList()
        {
            lock (Machine.Sync)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement monitors = doc.CreateElement("monitors");
                doc.AppendChild(monitors);
                foreach (XmlElement d in Machine.Nodes("monitors/device"))
                {
                    XmlElement device = doc.CreateElement("device");
                    device.SetAttribute("name", d.GetAttribute("name"));
                    device.SetAttribute("id", d.GetAttribute("id"));
                    monitors.AppendChild(device);
                }
                return Machine.Ansi(doc.OuterXml);
            }
        }

        public static IntPtr oevClientGetDisplayModeList(string deviceId)
        {
            lock (Machine.Sync)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement modes = doc.CreateElement("modes");
                doc.AppendChild(modes);

                XmlElement device = null;
                foreach (XmlElement d in Machine.Nodes("monitors/device"))
                {
                    if (device == null && d.GetAttribute("id") == deviceId)
                        device = d;
                }
                if (device == null)
                    Machine.Error("No display device " + deviceId);
                else
                {
                    foreach (XmlElement mode in device.SelectNodes("mode"))
                        modes.AppendChild(doc.ImportNode(mode, true));
                }
                return Machine.Ansi(doc.OuterXml);
            }
        }

        public static int oevGetDesktopDepth()
        {
            lock (Machine.Sync)
            {
                int depth;
                if (int.TryParse(Machine.Attribute("monitors", "depth"), out depth))
                    return depth;
                Machine.Error("Machine description: no desktop depth");
                return 0;
            }
        }
        #endregion

        #region Rendering tests
        public static IntPtr oevGetRenderingTests()
        {
            lock (Machine.Sync)
                return Machine.Ansi(TestList(Machine.Nodes("opengl/renderingtests/suite")));
        }

        /// <summary>Runs the request oevMain.OnRenderingTest builds (the context is its renderer element).</summary>
        public static void oevRunRenderingTests(string xml)
        {
            lock (Machine.Sync)
                Machine.RunTests("OpenGL", xml, "renderer", r => Machine.Context(r) == null ? null : Machine.Nodes("opengl/renderingtests/suite"));
        }

        /// <summary>The last run, OpenGL or Vulkan: &lt;results api=".."&gt;&lt;t name result settings../&gt;..&lt;/results&gt;</summary>
        public static IntPtr oevGetRenderingTestResults()
        {
            lock (Machine.Sync)
            {
                Machine.Refresh();
                return Machine.Ansi(Machine.Results);
            }
        }

        public static IntPtr gvGetVulkanRenderingTests()
        {
            lock (Machine.Sync)
                return Machine.Ansi(TestList(Machine.Nodes("vulkan/device/renderingtests/suite")));
        }

        /// <summary>Runs a Vulkan request: &lt;root&gt;&lt;test&gt;1.0;1.1&lt;/test&gt;&lt;device&gt;0&lt;/device&gt;&lt;/root&gt;</summary>
        public static void gvRunVulkanRenderingTests(string xml)
        {
            lock (Machine.Sync)
            {
                Machine.RunTests("Vulkan", xml, "device", i =>
                {
                    XmlElement device = Device("vulkan/device", i, null);
                    return device == null ? null : device.SelectNodes("renderingtests/suite");
                });
            }
        }

        private static string TestList(XmlNodeList suites)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement test = doc.CreateElement("test");
            doc.AppendChild(test);
            List<string> names = new List<string>();
            foreach (XmlElement suite in suites)
            {
                string name = suite.GetAttribute("name");
                if (names.Contains(name))
                    continue;
                names.Add(name);
                XmlElement t = doc.CreateElement("t");
                t.SetAttribute("name", name);
                test.AppendChild(t);
            }
            return doc.OuterXml;
        }
        #endregion

        #region Extensions
        /// <summary>The vendor part of an extension name: GL_ARB_foo gives ARB, WGL_EXT_bar EXT; "" when there is none.</summary>
        public static IntPtr gvGetVendorFromExtension(string extension)
        {
            string[] parts = (extension ?? "").Split('_');
            return Machine.Ansi(parts.Length >= 3 ? parts[1] : "");
        }

        /// <summary>
        /// The path of the extension's documentation page on site database (0 registry, 1 NVIDIA, 2 Delphi3D,
        /// 3 Google, 4 Apple, 5 Khronos), which the caller appends to the site's base URL.
        /// </summary>
        public static IntPtr gvCreateExtensionLinkExt(string extension, int database)
        {
            lock (Machine.Sync)
            {
                string[] parts = (extension ?? "").Split(new char[] { '_' }, 3);
                if (parts.Length < 3 || parts[0].Length == 0 || parts[1].Length == 0 || parts[2].Length == 0)
                {
                    Machine.Error("Not an extension name: " + extension);
                    return Machine.Ansi("");
                }

                string api = parts[0], vendor = parts[1], name = parts[2];
                // The registries drop the GL_ of core OpenGL names but keep the WGL_ or GLX_ of the others.
                string registryName = api == "GL" ? vendor + "_" + name : extension;
                string link;
                switch (database)
                {
                    case 0: link = vendor + "/" + (api == "GL" ? name : api.ToLowerInvariant() + "_" + name) + ".txt"; break;
                    case 1: link = extension + ".txt"; break;
                    case 2:
                    case 3: link = extension; break;
                    case 4: link = registryName.ToLowerInvariant() + ".html"; break;
                    case 5: link = vendor + "/" + registryName + ".txt"; break;
                    default:
                        Machine.Error("No documentation site " + database);
                        link = "";
                        break;
                }
                return Machine.Ansi(link);
            }
        }

        /// <summary>Icon of an extension vendor prefix (ARB, EXT, NV, ...).</summary>
        public static int gvGetExtImageIcon(string vendor)
        {
            lock (Machine.Sync)
                return Icon(vendor, true);
        }

        /// <summary>Icon of a vendor or renderer name.</summary>
        public static int gvGetVendorImageIcon(string vendorOrRenderer)
        {
            lock (Machine.Sync)
                return Icon(vendorOrRenderer, false);
        }

        /// <summary>
        /// The index of the first icon of the description whose prefixes hold the vendor prefix, or whose names
        /// one is contained in the vendor or renderer name; the description's default index otherwise.
        /// </summary>
        private static int Icon(string s, bool prefix)
        {
            int index;
            foreach (XmlElement icon in Machine.Nodes("icons/icon"))
            {
                foreach (string key in icon.GetAttribute(prefix ? "prefixes" : "names").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (s != null && (prefix ? string.Equals(key, s, StringComparison.OrdinalIgnoreCase) : s.Contains(key)))
                        return int.TryParse(icon.GetAttribute("index"), out index) ? index : 0;
                }
            }
            return int.TryParse(Machine.Attribute("icons", "default"), out index) ? index : 0;
        }
        #endregion

        #region Reports and database
        /// <summary>
        /// The report file of context renderer in folder path: the renderer name and the context name, e.g.
        /// NVIDIA_GeForce_RTX_3060_PCIe_SSE2_core40.xml; null_r.xml when there is no context r.
        /// </summary>
        public static IntPtr oevGenerateReport(string path, int renderer)
        {
            lock (Machine.Sync)
            {
                XmlElement c = Machine.Context(renderer);
                string file;
                if (c == null)
                    file = "null_" + renderer;
                else
                {
                    string context = c.GetAttribute("name").Length > 0 ? c.GetAttribute("name") : renderer.ToString();
                    string name = Machine.ItemText(c, 357);
                    file = FileName(name.Length > 0 ? name + "_" + context : context);
                }
                return Machine.Ansi(Path.Combine(path ?? "", file + ".xml"));
            }
        }

        private static string FileName(string s)
        {
            StringBuilder b = new StringBuilder();
            foreach (char ch in s)
            {
                if (char.IsLetterOrDigit(ch) || ch == '.' || ch == '-')
                    b.Append(ch);
                else if (b.Length > 0 && b[b.Length - 1] != '_')
                    b.Append('_');
            }
            return b.ToString().TrimEnd('_');
        }

        /// <summary>Writes context renderer (its trees, pixel formats and report) to fileName.</summary>
        public static void oevSaveReport(string fileName, int renderer)
        {
            lock (Machine.Sync)
            {
                XmlElement c = Machine.Context(renderer);
                if (c == null)
                {
                    Machine.Error("No OpenGL context " + renderer + " to save in " + fileName);
                    return;
                }

                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement top = doc.CreateElement("context");
                top.SetAttribute("index", renderer.ToString());
                if (c.GetAttribute("name").Length > 0)
                    top.SetAttribute("name", c.GetAttribute("name"));
                doc.AppendChild(top);

                foreach (string part in new string[] { "maintree", "capstree" })
                {
                    XmlElement e = doc.CreateElement(part);
                    string xml = Machine.TreeXml(c, part);
                    XmlDocument tree = Machine.Parse(xml);
                    if (tree != null)
                        e.AppendChild(doc.ImportNode(tree.DocumentElement, true));
                    else
                        e.AppendChild(doc.CreateCDataSection(xml));
                    top.AppendChild(e);
                }
                XmlElement formats = Machine.PixelFormats(c);
                if (formats != null)
                    top.AppendChild(doc.ImportNode(formats, true));
                if (c["report"] != null)
                    top.AppendChild(doc.ImportNode(c["report"], true));

                try
                {
                    doc.Save(fileName);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
                {
                    Machine.Error("Cannot write " + fileName + ": " + ex.Message);
                }
            }
        }

        /// <summary>Reads a file written by oevSaveReport; it then answers the calls for context renderer.</summary>
        public static void oevLoadReport(string fileName, int renderer)
        {
            lock (Machine.Sync)
            {
                Machine.Refresh();
                XmlDocument doc = Machine.Load(fileName, false);
                if (doc == null)
                    return;
                if (doc.DocumentElement.Name != "context" || doc.DocumentElement["maintree"] == null)
                {
                    Machine.Error(fileName + " is not an OpenGL report");
                    return;
                }
                Machine.Reports[renderer] = doc.DocumentElement;
            }
        }

        /// <summary>
        /// Merges the machine's OpenGL contexts (renderer name, vendor, extensions) into the extensions database
        /// fileName: an ext element per extension, a renderer element per renderer and operating system; what is
        /// there already is kept and not added twice. The operating system is the description's, else Win on
        /// Windows and Linux elsewhere.
        /// </summary>
        public static void oevClientSaveDatabase(string fileName)
        {
            lock (Machine.Sync)
            {
                string os = Machine.Attribute(".", "os");
                if (os.Length == 0)
                    os = Environment.OSVersion.Platform == PlatformID.Win32NT ? "Win" : "Linux";

                XmlDocument db;
                if (File.Exists(fileName))
                {
                    db = Machine.Load(fileName, true);
                    if (db == null)
                        return;
                }
                else
                {
                    db = new XmlDocument();
                    db.AppendChild(db.CreateXmlDeclaration("1.0", "utf-8", null));
                    db.AppendChild(db.CreateElement("extensions"));
                }

                Dictionary<string, XmlElement> exts = new Dictionary<string, XmlElement>();
                foreach (XmlElement e in db.SelectNodes("//ext"))
                {
                    if (!exts.ContainsKey(e.GetAttribute("name")))
                        exts[e.GetAttribute("name")] = e;
                }

                bool changed = false;
                foreach (XmlElement c in Machine.Nodes("opengl/context"))
                {
                    string renderer = Machine.ItemText(c, 357);
                    string vendor = Machine.ItemText(c, 358);
                    if (renderer.Length == 0)
                    {
                        Machine.Error("OpenGL context " + c.GetAttribute("index") + " has no renderer name");
                        continue;
                    }

                    foreach (string name in Machine.Extensions(c))
                    {
                        XmlElement ext;
                        if (!exts.TryGetValue(name, out ext))
                        {
                            ext = db.CreateElement("ext");
                            ext.SetAttribute("name", name);
                            db.DocumentElement.AppendChild(ext);
                            exts[name] = ext;
                            changed = true;
                        }

                        bool listed = false;
                        foreach (XmlElement r in ext.SelectNodes("renderer"))
                            listed |= r.GetAttribute("name") == renderer && r.GetAttribute("os") == os;
                        if (!listed)
                        {
                            XmlElement r = db.CreateElement("renderer");
                            r.SetAttribute("name", renderer);
                            r.SetAttribute("vendor", vendor);
                            r.SetAttribute("os", os);
                            ext.AppendChild(r);
                            changed = true;
                        }
                    }
                }

                if (!changed)
                    return;
                try
                {
                    using (XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
                        db.Save(writer);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
                {
                    Machine.Error("Cannot write " + fileName + ": " + ex.Message);
                }
            }
        }
        #endregion

        #region Vulkan, DirectX and CPU
        public static int gvGetVulkanDeviceCount()
        {
            lock (Machine.Sync)
                return Machine.Nodes("vulkan/device").Count;
        }

        public static IntPtr gvGetVulkanDeviceName(int i)
        {
            lock (Machine.Sync)
            {
                XmlElement device = Device("vulkan/device", i, "Vulkan device");
                return Machine.Ansi(device == null ? "" : device.GetAttribute("name"));
            }
        }

        public static IntPtr gvGetVulkanFeaturesTree(int i)
        {
            lock (Machine.Sync)
                return Machine.Ansi(Machine.TreeXml(Device("vulkan/device", i, "Vulkan device"), "features"));
        }

        public static IntPtr gvGetVulkanValidationLayers(int i)
        {
            lock (Machine.Sync)
                return Machine.Ansi(Machine.TreeXml(Device("vulkan/device", i, "Vulkan device"), "layers"));
        }

        public static int gvGetDXAdapterCount()
        {
            lock (Machine.Sync)
                return Machine.Nodes("directx/adapter").Count;
        }

        public static IntPtr gvGetDXAdapterName(int i)
        {
            lock (Machine.Sync)
            {
                XmlElement adapter = Device("directx/adapter", i, "DirectX adapter");
                return Machine.Ansi(adapter == null ? "" : adapter.GetAttribute("name"));
            }
        }

        public static IntPtr gvGetDXFeaturesTree(int i)
        {
            lock (Machine.Sync)
                return Machine.Ansi(Machine.TreeXml(Device("directx/adapter", i, "DirectX adapter"), "features"));
        }

        public static IntPtr gvGetDXVendorExtensionsTree(int i)
        {
            lock (Machine.Sync)
                return Machine.Ansi(Machine.TreeXml(Device("directx/adapter", i, "DirectX adapter"), "vendorextensions"));
        }

        /// <summary>The CPU element of the description: &lt;cpu name codename ... cores threads/&gt;.</summary>
        public static IntPtr gvGetCpuInfo()
        {
            lock (Machine.Sync)
            {
                XmlElement root = Machine.Root;
                XmlElement cpu = root == null ? null : root["cpu"];
                return Machine.Ansi(cpu == null ? "<cpu/>" : cpu.OuterXml);
            }
        }

        /// <summary>Device i of the list; null, and an error logged when what is given, when there is none.</summary>
        private static XmlElement Device(string xpath, int i, string what)
        {
            XmlNodeList devices = Machine.Nodes(xpath);
            if (i >= 0 && i < devices.Count)
                return (XmlElement)devices[i];
            if (what != null)
                Machine.Error("No " + what + " " + i);
            return null;
        }
        #endregion
    }
}

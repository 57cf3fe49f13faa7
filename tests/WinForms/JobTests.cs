using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace openglex.Tests.WinForms
{
    /// <summary>The jobs of the WinForms program, each done once through its controls.</summary>
    public class JobTests
    {
        /// <summary>
        /// This is the last context, the one the renderer list selects after start.
        /// </summary>
        const string Last = "opengl/context[last()]/";

        static string Item(string tree, int textId, string attribute = "text")
        {
            // For example, Item("capstree", 357) evaluates
            // "opengl/context[last()]/capstree//item[@text_id='357']/@text".
            return Ui.Sys(Last + tree + "//item[@text_id='" + textId + "']/@" + attribute);
        }

        [Fact]
        public void StartDetectsTheContextsAndShowsTheSummary()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                Assert.Equal(Ui.Sys("wmi/@os"), ui.Text("m_OS"));
                Assert.Equal(Ui.Sys("cpu/@specification"), ui.Text("m_Processor"));
                Assert.Equal(Item("capstree", 357), ui.Text("m_Renderer"));
                Assert.Equal(Item("maintree", 365), ui.Text("m_Monitor"));
                Assert.Equal(Item("capstree", 366, "value") + " MB", ui.Text("m_AdapterRAM"));
                // Only the first two dotted parts are shown: "4.6.0 NVIDIA" splits into "4", "6",
                // "0 NVIDIA" and gives "4.6".
                Assert.Equal(string.Join(".", Item("capstree", 211).Split('.').Take(2)), ui.Text("m_CoreVersion"));
                Assert.Equal(Item("maintree", 409), ui.Text("label38"));
                // The date is reformatted in the current culture, so "20230115" becomes
                // "15-Jan-23".
                Assert.Equal(Ui.Sys(Last + "maintree//item[@text_id='191']/item[3]/@text") + "\nForceware® N/A\n"
                    + DateTime.ParseExact(Ui.Sys("wmi/@driverdate"), "yyyyMMdd", null).ToString("dd-MMM-yy"), ui.Text("m_Driver"));
                Assert.Equal(Item("maintree", 284), ui.Text("m_DesktopMode"));
                Assert.NotNull(ui.Get<PictureBox>("pictureBox1").Image);
                ToolStripComboBox renderers = ui.Get<ToolStripComboBox>("m_RendererList");
                int contexts = int.Parse(Ui.Sys("count(opengl/context)"));
                Assert.Equal(contexts, renderers.Items.Count);
                // The last context is the one selected.
                Assert.Equal(contexts - 1, renderers.SelectedIndex);
                Assert.Same(ui.Get<TabPage>("CMainTab"), ui.Page);
                Assert.True(ui.Form.Visible);
            });
        }

        [Fact]
        public void ChangingTheRendererRefillsTheCurrentPage()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                ui.Click("m_144");
                ui.Get<ToolStripComboBox>("m_RendererList").SelectedIndex = 2;
                // Pump lets the selection's handlers refill the page before the asserts.
                ui.Pump();
                Assert.Equal("3.0", ui.Text("m_CoreVersion2"));
                Assert.Equal(Ui.Sys("opengl/context[@index='2']/maintree//item[@text_id='211']/@text"),
                    ui.Get<TreeView>("treeView1").Nodes[0].Nodes[0].Text.Replace("Core version: ", ""));
                Assert.Same(ui.Get<TabPage>("CTabReport"), ui.Page);
            });
        }

        [Fact]
        public void LinksHomePrevAndNextPageThrough()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                string[] links = { "m_412", "m_141", "m_420", "m_270", "m_295", "m_144" };
                string[] pages = { "CMainTab", "CExtensionsTab", "CPixelFormatTab", "CRenderTestTab", "CDatabaseTab", "CTabReport" };
                // Visiting the rendering tests page opens the context chooser; its button carries
                // the renderer name.
                ui.Answer("NVIDIA GeForce RTX 3060/PCIe/SSE2(Forward Context 4.0)");
                for (int i = 0; i < links.Length; i++)
                {
                    ui.Click(links[i]);
                    Assert.Same(ui.Get<TabPage>(pages[i]), ui.Page);
                }
                ui.Click("toolStripButton2");
                Assert.Same(ui.Get<TabPage>("CMainTab"), ui.Page);
                // Each press steps back through the visited pages: from the main page to the
                // report, then to the database.
                ui.Click("toolStripButton1");
                Assert.Same(ui.Get<TabPage>("CTabReport"), ui.Page);
                ui.Click("toolStripButton1");
                Assert.Same(ui.Get<TabPage>("CDatabaseTab"), ui.Page);
                ui.Click("toolStripButton3");
                Assert.Same(ui.Get<TabPage>("CMainTab"), ui.Page);
            });
        }

        [Fact]
        public void ExtensionsPageTreeSearchLinksAndBookmarks()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                ui.Click("m_141");
                TreeView tree = ui.Get<TreeView>("m_TreeViewExt");
                TreeNode[] nodes = Flatten(tree.Nodes).ToArray();
                // Each capstree item gives exactly one node, collapsed ones included.
                Assert.Equal(int.Parse(Ui.Sys("count(" + Last + "capstree//item)")), nodes.Length);
                // No format placeholder may be left unfilled in a node text.
                Assert.DoesNotContain(nodes, n => n.Text.Contains("%") || n.Text.Contains("{"));
                Assert.Contains(nodes, n => n.Text == "Max compute work group count: 2147483647 x 65535 x 65535");
                ui.Click("collapseAllToolStripMenuItem");
                Assert.All(tree.Nodes.Cast<TreeNode>(), n => Assert.False(n.IsExpanded));
                ui.Click("expandAllToolStripMenuItem");
                Assert.All(nodes.Where(n => n.Nodes.Count > 0), n => Assert.True(n.IsExpanded));

                ComboBox search = ui.Get<ComboBox>("comboBox1");
                search.Text = "GL_ARB_multitexture";
                // Return in the search box with an exact extension name selects that node.
                ui.Call("OnKeyDownSearchExt", search, new KeyEventArgs(Keys.Return));
                Assert.Equal("GL_ARB_multitexture", tree.SelectedNode.Text);
                search.Text = "texture";
                ui.Call("OnKeyDownSearchExt", search, new KeyEventArgs(Keys.Return));
                // A partial word fills the box with the distinct matching names, leaving out
                // top-level nodes, nodes with image 32 and children of a node with image 32.
                Assert.Equal(nodes.Where(n => n.Parent != null && n.ImageIndex != 32 && n.Parent.ImageIndex != 32 && n.Text.Contains("texture"))
                    .Select(n => n.Text).Distinct().OrderBy(s => s),
                    search.Items.Cast<string>().OrderBy(s => s));

                TreeNode bgra = nodes.First(n => n.Text == "GL_EXT_bgra");
                // EnsureVisible scrolls the node into view so its Bounds give a point that the hit
                // test finds.
                bgra.EnsureVisible();
                ui.Call("m_TreeViewExt_MouseDown", tree, new MouseEventArgs(MouseButtons.Left, 1, bgra.Bounds.X + 2, bgra.Bounds.Y + 2, 0));
                Assert.Same(bgra, tree.SelectedNode);

                ui.Click("m_DbKhronos");
                string url = oevMain.GetString(383) + Marshal.PtrToStringAnsi(Win32.gvCreateExtensionLinkExt("GL_EXT_bgra", 5));
                Assert.Equal(url, ui.Opened(() => ui.Click("searchToolStripMenuItem")));
                ui.Click("m_CopyToClipboard3");
                Assert.Equal("GL_EXT_bgra", Clipboard.GetText());

                ToolStripSplitButton bookmarks = ui.Get<ToolStripSplitButton>("m_BookMarkList");
                // Bookmarking stores the Khronos URL in the item's Tag and disables the menu item
                // for the bookmarked extension.
                ui.Click("m_472");
                ToolStripItem mark = bookmarks.DropDownItems["GL_EXT_bgra"];
                Assert.Equal(url, mark.Tag);
                Assert.False(ui.Get<ToolStripMenuItem>("m_472").Enabled);
                Assert.Equal(url, ui.Opened(() => { mark.PerformClick(); ui.Pump(); }));
                ui.Click("m_473");
                Assert.Equal(3, bookmarks.DropDownItems.Count);
            });
        }

        /// <summary>
        /// Depth-first, parent before children, whether or not nodes are expanded.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in Flatten(n.Nodes))
                    yield return c;
            }
        }

        [Fact]
        public void PixelFormatsPageListsMonitorsModesAndFormats()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                ui.Click("m_420");
                ComboBox devices = ui.Get<ComboBox>("m_DeviceList");
                ListBox modes = ui.Get<ListBox>("m_DisplayList");
                // Device names are numbered from 1 in the order of the description.
                Assert.Equal(new[] { "1. " + Ui.Sys("monitors/device[1]/@name"), "2. " + Ui.Sys("monitors/device[2]/@name") }, devices.Items.Cast<string>());
                Assert.Equal(int.Parse(Ui.Sys("count(monitors/device[1]/mode)")), modes.Items.Count);
                string[] all = modes.Items.Cast<string>().ToArray();
                // The box keeps the text before the last comma of each mode, one entry per
                // distinct prefix.
                ui.Get<CheckBox>("checkBox1").Checked = true;
                Assert.Equal(all.Select(m => m.Substring(0, m.LastIndexOf(','))).Distinct(), modes.Items.Cast<string>());
                devices.SelectedIndex = 1;
                // This count relies on the second device's modes being grouped by width in the
                // description.
                Assert.Equal(int.Parse(Ui.Sys("count(monitors/device[2]/mode[not(@dmPelsWidth = following-sibling::mode[1]/@dmPelsWidth)])")), modes.Items.Count);

                NumericUpDown id = ui.Get<NumericUpDown>("numericUpDown1");
                // The id box goes up to the number of pixel formats.
                Assert.Equal(int.Parse(Ui.Sys("count(opengl/pixelformats/p)")), (int)id.Maximum);
                id.Value = 2;
                object bag = ui.Get<PropertyGrid>("propertyGrid1").SelectedObject;
                Assert.Equal(Ui.Sys("opengl/pixelformats/p[@id='2']/@samples"), TypeDescriptor.GetProperties(bag)["WGL_SAMPLES_ARB"].GetValue(bag));
                Assert.Equal(Ui.Sys("opengl/pixelformats/p[@id='2']/@color_bits"), TypeDescriptor.GetProperties(bag)["WGL_COLOR_BITS_ARB"].GetValue(bag));
                Assert.Equal(Enum.Parse(typeof(ACCELERATION), Ui.Sys("opengl/pixelformats/p[@id='2']/@acceleration")), TypeDescriptor.GetProperties(bag)["WGL_ACCELERATION_ARB"].GetValue(bag));
            });
        }

        [Fact]
        public void RenderingTestsRunWithTheChosenContextAndOptions()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                ui.Answer(f =>
                {
                    // The chooser's only check box stops it from asking again, which the end of
                    // this test checks.
                    Ui.All(f).OfType<CheckBox>().Single().Checked = true;
                    Ui.ClickButton(f, "NVIDIA GeForce RTX 3060/PCIe/SSE2");
                });
                ui.Click("m_270");
                // The renderer named by the clicked button becomes context 1.
                Assert.Equal(1, ui.Get<ToolStripComboBox>("m_RendererList").SelectedIndex);
                ComboBox tests = ui.Get<ComboBox>("m_TestList");
                Assert.Equal(new[] { "1.1", "1.3", "1.5", "2.0", "2.1" }, tests.Items.Cast<string>());
                PictureBox logo = ui.Get<PictureBox>("pictureBox2");
                // Cleared first so that a non-null logo proves that choosing a test sets it.
                logo.Image = null;
                tests.SelectedIndex = 3;
                Assert.NotNull(logo.Image);

                object bag = ui.Get<PropertyGrid>("propertyGrid2").SelectedObject;
                PropertyDescriptorCollection options = TypeDescriptor.GetProperties(bag);
                // The value is converted from text the way the property grid would do it.
                options["Multisample"].SetValue(bag, options["Multisample"].Converter.ConvertFromString("4"));
                options["Scene"].SetValue(bag, TEST_SCENE.Car);
                Assert.Contains("4", options["Multisample"].Converter.GetStandardValues().Cast<object>().Select(v => v.ToString()));
                ui.Get<CheckBox>("m_All").Checked = true;
                // Running all tests disables the choice of a single test.
                Assert.False(tests.Enabled);

                string report = null;
                // The results dialog holds a single text box; copying it out before closing lets
                // the report be checked.
                ui.Answer(f => { report = Ui.All(f).OfType<TextBox>().Single().Text; f.Close(); });
                ui.Click("m_PlayWav");
                Assert.Contains("NVIDIA GeForce RTX 3060/PCIe/SSE2", report);
                Assert.Contains("2.1: passed", report);
                // The car scene appears in the report as 2.
                Assert.Contains("multisample 4, texturelod 0, pixelformat 0, fbenable Window, scene 2", report);
                Assert.DoesNotContain(ui.Dialogs, d => d.StartsWith("OpenGL Internal Error"));

                ui.Click("m_295");
                ui.Click("m_270");
                // Only the first recorded dialog may be the chooser; revisiting the page must not
                // ask again.
                Assert.DoesNotContain(ui.Dialogs, d => d.StartsWith("Rendering tests.") && ui.Dialogs.IndexOf(d) > 0);
            });

            // The first monitor of system2.xml lists no display modes.
            Ui.Run(ui =>
            {
                // Declines the new-renderer question that this description raises at start.
                ui.Answer("No");
                ui.Start();
                ui.Click("m_270");
                Assert.Empty(ui.Get<ComboBox>("m_DisplayListTest").Items);
                ui.Answer(f => f.Close());
                ui.Click("m_PlayWav");
                Assert.StartsWith("Rendering test results|", ui.Dialogs.Last());
            }, "system2.xml");
        }

        [Fact]
        public void DatabasePageFiltersAndNarrowsItsLists()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                ui.Click("m_295");
                ListBox vendors = ui.Get<ListBox>("m_DbVendor"), renderers = ui.Get<ListBox>("m_DbRenderer"), extensions = ui.Get<ListBox>("m_DbExtensions");
                XmlDocument db = new XmlDocument();
                db.Load(Path.Combine(Ui.Bin, "extensions.xml"));
                int vendorCount = db.SelectNodes("//renderer/@vendor").Cast<XmlNode>().Select(n => n.Value).Distinct().Count();
                // The first item of each list is a count line, not an entry.
                Assert.Equal(vendorCount + " vendors", vendors.Items[0].ToString());
                Assert.Equal(db.SelectNodes("//ext").Count + " extensions", extensions.Items[0].ToString());
                Assert.False(Grayed(vendors, "NVIDIA Corporation"));
                Assert.True(Grayed(vendors, "Apple"));
                Assert.True(Grayed(extensions, "GL_APPLE_flush_buffer_range"));

                ui.Get<ComboBox>("m_DbFilter").SelectedItem = "Mac";
                Assert.Equal(new[] { "2 vendors", "Apple", "ATI Technologies Inc." }, vendors.Items.Cast<object>().Select(i => i.ToString()));

                // Index 2 is "ATI Technologies Inc.", because the count line takes index 0.
                vendors.SetSelected(2, true);
                Assert.Equal(new[] { "1 renderer", "AMD Radeon Pro 5500M OpenGL Engine" }, renderers.Items.Cast<object>().Select(i => i.ToString()));
                int ext = extensions.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("GL_ATI_texture_float");
                extensions.SetSelected(ext, true);
                // Selecting an extension narrows the vendors to those that have it, and the count
                // line becomes singular.
                Assert.Equal(new[] { "1 vendor", "ATI Technologies Inc." }, vendors.Items.Cast<object>().Select(i => i.ToString()));
                ToolStripItemCollection alias = ui.Get<ToolStripMenuItem>("toolStripMenuItem1").DropDownItems;
                Assert.Equal(new[] { "GL_ATI_texture_float", "GL_ARB_texture_float" }, alias.Cast<ToolStripItem>().Select(i => i.Text));
                string url = oevMain.GetString(109) + Marshal.PtrToStringAnsi(Win32.gvCreateExtensionLinkExt("GL_ARB_texture_float", 0));
                Assert.Equal(url, ui.Opened(() => { alias[1].PerformClick(); ui.Pump(); }));

                ui.Click("m_CopyToClipboard2");
                // The clipboard holds every item of all three lists, count lines included, each
                // followed by CRLF.
                Assert.Equal(string.Concat(new[] { vendors, renderers, extensions }.SelectMany(l => l.Items.Cast<object>()).Select(i => i + "\r\n")), Clipboard.GetText());

                extensions.SetSelected(ext, false);
                // Deselecting the extension empties the alias menu.
                Assert.Empty(alias);
            });
        }

        static bool Grayed(ListBox list, string text)
        {
            object item = list.Items.Cast<object>().Single(i => i.ToString() == text);
            // Grayed is a non-public instance property of the list items, so it is read by
            // reflection.
            return (bool)item.GetType().GetProperty("Grayed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(item);
        }

        [Fact]
        public void ReportPageShowsTheCompliancetreeAndTheReport()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                ui.Click("m_144");
                TreeView tree = ui.Get<TreeView>("treeView1");
                // The extra 1 is the root node that stands for item 192 itself.
                Assert.Equal(int.Parse(Ui.Sys("count(" + Last + "maintree//item[@text_id='192']//item)")) + 1, Flatten(tree.Nodes).Count());
                string report = ui.Get<RichTextBox>("richTextBox1").Text;
                Assert.Contains(oevMain.GetString(296), report);
                Assert.Contains(Item("capstree", 357) + ", by " + Item("capstree", 358), report);
                Assert.DoesNotContain("%", report);
            });
        }

        [Fact]
        public void SavedReportCanBeOpenedAgain()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                string file = Path.Combine(ui.Dir, "saved.xml");
                ui.Answer(f => SetFileName(f, file));
                // Wrapped in Opened so that anything the save hands to the browser goes to the
                // recording script.
                ui.Opened(() => ui.Click("saveToolStripMenuItem"));
                Assert.True(File.Exists(file));
                ui.Answer(f => SetFileName(f, file));
                ui.Click("openToolStripMenuItem");
                ToolStripComboBox renderers = ui.Get<ToolStripComboBox>("m_RendererList");
                // An opened report replaces the renderer list with its file name and locks the
                // list.
                Assert.Equal(new[] { "saved.xml" }, renderers.Items.Cast<string>());
                Assert.False(renderers.Enabled);
                Assert.Equal(Item("capstree", 357), ui.Text("m_Renderer"));
            });
        }

        internal static void SetFileName(Form dialog, string file)
        {
            // The file name field is the dialog's one editable combo box; the button reads Save or
            // Open, mnemonic included.
            Ui.All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            Ui.All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
        }

        [Fact]
        public void SubmitUploadsEveryReport()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                // Checks "Do not ask again" before submitting.
                ui.Answer(f => { Ui.All(f).OfType<CheckBox>().Single().Checked = true; Ui.ClickButton(f, "Submit"); });
                ui.Answer("Close");
                ui.Click("m_156");
                Assert.Contains("Reports have been uploaded with success.", ui.Dialogs[1]);
                XmlDocument sys = new XmlDocument();
                sys.Load(Path.Combine(Ui.Bin, "system.xml"));
                // The expected names are the reports generated for each context index of the
                // description.
                var expected = sys.SelectNodes("//opengl/context/@index").Cast<XmlNode>()
                    .Select(i => Path.GetFileName(Marshal.PtrToStringAnsi(Win32.oevGenerateReport("", int.Parse(i.Value))))).OrderBy(f => f);
                Assert.Equal(expected, Directory.GetFiles(Path.Combine(ui.Dir, "s3", "reports")).Select(Path.GetFileName).OrderBy(f => f));

                // "Do not ask again": the next click submits without asking.
                Directory.Delete(Path.Combine(ui.Dir, "s3"), true);
                ui.Answer("Close");
                ui.Click("m_156");
                // Only one more box appears, the result; the question is not asked again.
                Assert.Equal(3, ui.Dialogs.Count);
                Assert.Equal(expected, Directory.GetFiles(Path.Combine(ui.Dir, "s3", "reports")).Select(Path.GetFileName).OrderBy(f => f));
            });
        }

        [Fact]
        public void CheckForUpdatesTellsOfANewVersionOrRefreshesTheDatabase()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                // A feed that names a newer version than the running one.
                Ui.AppSetting("UpdateFeedUrl", ui.Feed("99.0"));
                LinkLabel download = null;
                string opened = ui.Opened(() =>
                {
                    ui.Answer(f => { download = Ui.All(f).OfType<LinkLabel>().First(l => l.Name == "m_Download"); Ui.ClickLink(download); Ui.ClickButton(f, "Close"); });
                    ui.Click("m_368");
                });
                Assert.StartsWith("Check for update", ui.Dialogs.Last());
                Assert.Contains("(99.0)", ui.Dialogs.Last());
                Assert.EndsWith(".exe", opened);
                Assert.Equal(download.Text, opened);

                // An equal version leads to the database being downloaded again instead of a
                // new-version notice.
                Ui.AppSetting("UpdateFeedUrl", ui.Feed(Application.ProductVersion));
                ui.Answer("OK");
                ui.Answer("OK");
                ui.Click("m_368");
                Assert.Contains("Database was re-downloaded from the server.", ui.Dialogs[ui.Dialogs.Count - 2]);
                Assert.Contains(oevMain.GetString(369), ui.Dialogs.Last());
                Assert.Equal(File.ReadAllText(Path.Combine(Ui.Bin, "extensions.xml")), File.ReadAllText(oevMain.GetExtensionsFilenameAlt()));
                int count = ui.Dialogs.Count;
                ui.Answer("OK");
                ui.Click("m_368");
                // The third check shows a single box.
                Assert.Equal(count + 1, ui.Dialogs.Count);
            });
        }

        [Fact]
        public void DriverDirectXIPhoneAndAboutLinks()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                string drivers = "http://www.nvidia.com/Download/index.aspx?lang=en-us";
                Assert.Equal(drivers, ui.Opened(() => ui.Click("m_417")));
                string directx = "http://www.microsoft.com/downloads/details.aspx?familyid=2da43d38-db71-4c1b-bc6a-9b6652cd92a3&displaylang=en";
                Assert.Equal(directx, ui.Opened(() => ui.Click("m_415")));
                Assert.Equal(oevMain.m_Strings[407], ui.Opened(() => ui.Click("m_430")));
                ui.Answer("OK");
                ui.Click("m_159");
                Assert.StartsWith("About|", ui.Dialogs.Last());
                Assert.Contains("OpenGL Extensions Viewer", ui.Dialogs.Last());
                Assert.Contains("Version 7.4", ui.Dialogs.Last());
            });
        }

        [Fact]
        public void NewRendererIsOfferedForSubmissionAndAddedToTheDatabase()
        {
            Ui.Run(ui =>
            {
                // Yes to the new-renderer question and Cancel to the box that follows it.
                ui.Answer("Yes");
                ui.Answer("Cancel");
                ui.Start();
                Assert.True(ui.Get<Label>("m_Status").Visible);
                Assert.StartsWith("New renderer|", ui.Dialogs[0]);
                XmlDocument db = new XmlDocument();
                db.Load(oevMain.GetExtensionsFilename());
                // The new renderer is written to the program's database file.
                Assert.NotNull(db.SelectSingleNode("//renderer[@name='" + Ui.Sys("opengl/context/capstree//item[@text_id='357']/@text", "system2.xml") + "']"));
            }, "system2.xml");
        }

        [Fact]
        public void WindowPlaceIsKeptFromOneStartToTheNext()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                ui.Form.Location = new System.Drawing.Point(33, 44);
                ui.Form.Size = new System.Drawing.Size(800, 600);
                // Closing stores the window place in the user settings.
                ui.Form.Close();
                // Reload reads the stored values back, so the second start is tested on what was
                // saved rather than what is in memory.
                Ui.Settings.Reload();
                ui.Start();
                Assert.Equal(new System.Drawing.Point(33, 44), ui.Form.Location);
                Assert.Equal(new System.Drawing.Size(800, 600), ui.Form.Size);
            });
        }
    }
}

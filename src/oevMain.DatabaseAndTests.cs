/*
 * Builds the form's database browser and rendering-test page from XML data. FillDatabase rebuilds
 * the vendor, renderer and extension lists, either from the whole document or from the current
 * selection in one list, and the three selection handlers call it with the mode for their list.
 * FillRenderingTests calls UpdateCollections to build the standard-value collections, lists the
 * monitors, fills the test property grid through FillPropertyBag2, and filters the test list by
 * rendering context. Bag_GetValue2 and Bag_SetValue2 map grid tags onto m_Tests. OnRenderingTest
 * then serialises m_Tests and the chosen tests into an XML request for the native runner and shows
 * the report.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Toolbox;
using Toolbox.Windows.Forms;
using System.Management;
using System.Xml;
using System.IO;
using System.Resources;
using openglex;
using StandardValuesCollection = System.ComponentModel.TypeConverter.StandardValuesCollection;
using System.Drawing.Design;

namespace openglex
{
    public partial class oevMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Mode 0 lists everything, while modes 1, 2 and 3 rebuild the other lists from the
        /// selection in the vendor, renderer or extension list. Each rebuilt list is sorted by name
        /// and paired with an icon index from imageList1, and its count label is updated before the
        /// list is filled.
        /// </summary>
        private void FillDatabase(int mode)
        {
            // The mode is stored as requested, before the downgrade to 0 below, so a caller
            // reading m_LastDbFillMode sees 1 or 2 even when a full fill ran.
            m_LastDbFillMode = mode;
            XmlNodeList nodes;
            int index;

            m_DbVendor.ImageList = imageList1;
            m_DbRenderer.ImageList = imageList1;
            m_DbExtensions.ImageList = imageList1;

            // Basic checking
            if (mode == 1 && m_DbVendor.SelectedIndex == 0) mode = 0;
            if (mode == 2 && m_DbRenderer.SelectedIndex == 0) mode = 0;

            // With nothing selected, SelectedIndex is -1, so the narrow mode still runs with an
            // empty SelectedIndices. That clears the dependent lists and sets their counts to 0.
            switch (mode)
            {
                // All database
                case(0):
                    {
                        // GetXQLFilter is appended straight after the element name, so it must
                        // yield a full bracketed predicate or nothing. GetXQLFilter2 is spliced
                        // inside an existing predicate in modes 1 and 2.
                        XmlNodeList nodesExt = m_Document.SelectNodes("//ext");
                        XmlNodeList nodesRenderer = m_Document.SelectNodes("//renderer" + GetXQLFilter());

                        Hashtable rendererList = new Hashtable();
                        Hashtable vendorList = new Hashtable();

                        // The Hashtables keep the first renderer node seen for each name and for
                        // each vendor, which removes duplicates. For example, renderers "X" by "A"
                        // and "Y" by "A" give two renderer entries and one vendor entry.
                        foreach (XmlNode r in nodesRenderer)
                        {
                            if (!rendererList.Contains(r.Attributes["name"].Value)) rendererList[r.Attributes["name"].Value] = r;
                            if (!vendorList.Contains(r.Attributes["vendor"].Value)) vendorList[r.Attributes["vendor"].Value] = r;
                        }

                        m_DbVendor.Items.Clear();
                        m_DbRenderer.Items.Clear();
                        m_DbExtensions.Items.Clear();

                        // Update Extension ListBox
                        SetExtensionCount(nodesExt.Count);

                        SortedList sortedList = new SortedList();
                        // SortedList.Add throws ArgumentException on a repeated key, so every ext
                        // name in the document must be unique. Renderer and vendor names are
                        // already unique as Hashtable keys.
                        foreach (XmlNode node in nodesExt)
                        {
                            string extName = node.Attributes["name"].Value;
                            // The extension icon comes from the vendor derived from the extension
                            // name, not from any renderer node.
                            int extIcon = Win32.gvGetExtImageIcon(GetVendorFromExtension(extName));
                            sortedList.Add(extName, extIcon);
                        }
                        foreach (DictionaryEntry entry in sortedList)
                        {
                            m_DbExtensions.Items.Add(new Toolbox.Windows.Forms.ListBoxIconItem(entry.Key.ToString(), (int)entry.Value, !isExtension(entry.Key.ToString())));
                        }

                        // Update Renderer ListBox
                        sortedList = new SortedList();

                        SetRendererCount(rendererList.Count);
                        // Hashtable order is arbitrary, so entries are copied into a SortedList to
                        // show them alphabetically.
                        foreach (DictionaryEntry dict in rendererList)
                        {
                            string rendName = ((XmlNode)dict.Value).Attributes["name"].Value;
                            string rendVendor = ((XmlNode)dict.Value).Attributes["vendor"].Value;

                            int rendIcon = Win32.gvGetVendorImageIcon(rendVendor);

                            sortedList.Add(rendName, rendIcon);
                        }
                        foreach (DictionaryEntry entry in sortedList)
                        {
                            m_DbRenderer.Items.Add(new Toolbox.Windows.Forms.ListBoxIconItem(entry.Key.ToString(), (int)entry.Value, !isRenderer(entry.Key.ToString())));
                        }
                        
                        // Update Vendor List Box
                        sortedList = new SortedList();

                        SetVendorCount(vendorList.Count);
                        foreach (DictionaryEntry dict in vendorList)
                        {
                            string vendName = ((XmlNode)dict.Value).Attributes["vendor"].Value;
                            int vendIcon = Win32.gvGetVendorImageIcon(vendName);

                            sortedList.Add(vendName, vendIcon);
                        }
                        foreach (DictionaryEntry entry in sortedList)
                        {
                            m_DbVendor.Items.Add(new Toolbox.Windows.Forms.ListBoxIconItem(entry.Key.ToString(), (int)entry.Value, !isVendor(entry.Key.ToString())));
                        }
                        break;
                    }

                // Fill only from Vendor
                case (1):
                    {
                        // Only the renderer and extension lists are cleared, so the vendor list
                        // and its selection survive the rebuild.
                        System.Windows.Forms.ListBox.SelectedIndexCollection indexes = m_DbVendor.SelectedIndices;

                        m_DbRenderer.Items.Clear();
                        m_DbExtensions.Items.Clear();

                        SortedList rendererList = new SortedList();
                        SortedList extList = new SortedList();

                        for (index = 0; index < indexes.Count; ++index)
                        {
                            string vendor = m_DbVendor.Items[indexes[index]].ToString();
                            // Renderer nodes sit under their ext node, so one query serves both
                            // loops: the renderer names first, then each parent's ext name.
                            nodes = m_Document.SelectNodes("//renderer[@vendor=\"" + vendor + "\"" + GetXQLFilter2() + "]");
                            int icon = Win32.gvGetVendorImageIcon(vendor);

                            foreach (XmlNode x in nodes)
                            {
                                string renderer = x.Attributes["name"].Value;
                                // A renderer offered by several selected vendors keeps the icon of
                                // the first vendor that listed it.
                                if (!rendererList.ContainsKey(renderer)) rendererList.Add(renderer, icon);
                            }

                            foreach (XmlNode x in nodes)
                            {

                                string ext = x.ParentNode.Attributes["name"].Value;
                                // The icon stored here is ignored later; the extension loop below
                                // recomputes the icon from the extension's own vendor.
                                if (!extList.ContainsKey(ext)) extList.Add(ext, icon);
                            }
                        }

                        SetRendererCount(rendererList.Count);
                        foreach (DictionaryEntry dict in rendererList)
                        {
                            m_DbRenderer.Items.Add(new Toolbox.Windows.Forms.ListBoxIconItem(dict.Key.ToString(), (int)dict.Value, !isRenderer(dict.Key.ToString())));
                        }

                        // The counts are taken after deduplication. Two selected vendors sharing
                        // one extension count that extension once.
                        SetExtensionCount(extList.Count);
                        foreach (DictionaryEntry dict in extList)
                        {
                            string extName = dict.Key.ToString();
                            int extIcon = Win32.gvGetExtImageIcon(GetVendorFromExtension(extName));

                            m_DbExtensions.Items.Add(new Toolbox.Windows.Forms.ListBoxIconItem(extName, extIcon, !isExtension(extName)));
                        }
                        break;
                    }

                // Fill only from Renderer
                case (2):
                    {
                        // Only the extension list is rebuilt, so the vendor and renderer lists
                        // keep their selections.
                        m_DbExtensions.Items.Clear();
                        System.Windows.Forms.ListBox.SelectedIndexCollection indexes = m_DbRenderer.SelectedIndices;
                        SortedList extList = new SortedList();

                        for (index = 0; index < indexes.Count; ++index)
                        {
                            string renderer = m_DbRenderer.Items[indexes[index]].ToString();
                            nodes = m_Document.SelectNodes("//renderer[@name=\"" + renderer + "\"" + GetXQLFilter2() + "]");

                            foreach (XmlNode x in nodes)
                            {
                                string ext = x.ParentNode.Attributes["name"].Value;
                                // The value duplicates the key only to fill the SortedList slot;
                                // icons are computed per name below.
                                if (!extList.ContainsKey(ext)) extList.Add(ext, ext);
                            }
                        }

                        SetExtensionCount(extList.Count);
                        foreach (DictionaryEntry dict in extList)
                        {
                            string extName = dict.Key.ToString();
                            int extIcon = Win32.gvGetExtImageIcon(GetVendorFromExtension(extName));

                            m_DbExtensions.Items.Add(new Toolbox.Windows.Forms.ListBoxIconItem(extName, extIcon, !isExtension(extName)));
                        }
                        break;
                    }

                // Fill only from extensions
                case (3):
                    {
                        // The extension list is not cleared here, so its selection drives the
                        // rebuild of renderers and vendors.
                        System.Windows.Forms.ListBox.SelectedIndexCollection indexes = m_DbExtensions.SelectedIndices;

                        m_DbRenderer.Items.Clear();
                        m_DbVendor.Items.Clear();

                        SortedList vendorList = new SortedList();
                        SortedList rendererList = new SortedList();

                        for (index = 0; index < indexes.Count; ++index)
                        {
                           int selected = indexes[index];
                            // Index 0 is skipped instead of downgrading the mode as for vendors
                            // and renderers, so the extension list stays as it is.
                            if (selected > 0)
                            {
                                string extension = m_DbExtensions.Items[selected].ToString();
                                XmlNode x = m_Document.SelectSingleNode("//ext[@name=\"" + extension + "\"]");

                                // The relative path selects only the renderer children of this
                                // ext, filtered by the same predicate as the full fill.
                                nodes = x.SelectNodes("renderer" + GetXQLFilter());
                                foreach (XmlNode n in nodes)
                                {
                                    string renderer = n.Attributes["name"].Value;
                                    if (!rendererList.ContainsKey(renderer)) rendererList.Add(renderer, renderer);

                                    string vendor = n.Attributes["vendor"].Value;
                                    if (!vendorList.ContainsKey(vendor)) vendorList.Add(vendor, vendor);
                                }
                            }
                        }

                        SetRendererCount(rendererList.Count);
                        foreach (DictionaryEntry dict in rendererList)
                        {
							string rendName = dict.Key.ToString();
                            // The icon lookup here is given the renderer name, while the other
                            // modes pass the vendor name to the same function.
                            int rendIcon = Win32.gvGetVendorImageIcon(rendName);
                            m_DbRenderer.Items.Add(new Toolbox.Windows.Forms.ListBoxIconItem(rendName, rendIcon, !isRenderer(rendName)));
                        }

                        SetVendorCount(vendorList.Count);
                        foreach (DictionaryEntry dict in vendorList)
                        {
							string vendName = dict.Key.ToString();
                            int vendIcon = Win32.gvGetVendorImageIcon(vendName);
                            m_DbVendor.Items.Add(new Toolbox.Windows.Forms.ListBoxIconItem(vendName, vendIcon, !isVendor(vendName)));
                        }

                        // Refresh repaints the extension list, which is not repopulated in this
                        // mode.
                        m_DbExtensions.Refresh();
                        break;
                    }
            }
        }

        /// <summary>
        /// Fires when the vendor selection changes and narrows the renderer and extension lists to
        /// the selected vendors.
        /// </summary>
        private void OnSelectDbVendor(object sender, EventArgs e)
        {
            FillDatabase(1);
        }

        private void OnSelectDbRenderer(object sender, EventArgs e)
        {
            FillDatabase(2);
        }

        /// <summary>
        /// Rebuilds renderers and vendors first, then fills the context menu with the selected
        /// extension name and, if present, its alias.
        /// </summary>
        private void OnSelectDbExtensions(object sender, EventArgs e)
        {
            FillDatabase(3);

            // Entry 0 has no ext node behind it, and with nothing selected there is no entry, so the
            // alias menu is only cleared.
            if (m_DbExtensions.SelectedIndex <= 0)
            {
                toolStripMenuItem1.DropDownItems.Clear();
            }
            else
            {
                m_DbExtName1.Text = m_DbExtensions.SelectedItem.ToString();
                m_DbExtName1.Enabled = true;

                XmlNode extNode = m_Document.SelectSingleNode("//ext[@name=\"" + m_DbExtName1.Text + "\"]");
                XmlAttribute alias = extNode.Attributes["alias"];

                toolStripMenuItem1.DropDownItems.Clear();
                toolStripMenuItem1.DropDownItems.Add(m_DbExtName1);

                // An alias must be longer than one character to get a menu entry; otherwise the
                // second item is disabled, labelled "No alias" and left out of the menu.
                if (alias != null && alias.Value.Length > 1)
                {
                    m_DbExtName2.Text = alias.Value;
                    m_DbExtName2.Enabled = true;
                    toolStripMenuItem1.DropDownItems.Add(m_DbExtName2);
                }
                else
                {
                    m_DbExtName2.Enabled = false;
                    m_DbExtName2.Text = "No alias";
                }
            }
        }

        /// <summary>
        /// The grid calls this to read a property, keyed by the Tag set in FillPropertyBag2.
        /// Boolean options are single bits of m_Tests.option. For example, option 9 with FOG at bit
        /// 1 reads FFOG as true and NVID as true.
        /// </summary>
        private void Bag_GetValue2(object sender, PropertySpecEventArgs e)
        {
            switch (e.Property.Tag as string)
            {
                case "MULT": e.Value = m_Tests.multisample; break;
                case "ANIS": e.Value = m_Tests.anisotropy; break;
                case "TLOD": e.Value = m_Tests.textureLod; break;
                // Bit 8 is the NVIDIA flag, as the trailing comments name it. The get and set
                // switches must use the same bit for each tag.
                case "FFOG": e.Value = (m_Tests.option & WGLDIAG_OPTION_FOG) != 0; break;
                case "NVID": e.Value = (m_Tests.option & 8) != 0; break;		//WGLDIAG_OPTION_NVIDIA1
                case "VSYNC": e.Value = (m_Tests.option & WGLDIAG_OPTION_VSYNC) != 0; break;
                case "CLIP": e.Value = (m_Tests.option & WGLDIAG_OPTION_CLIP_PLANE) != 0; break;
                case "SCEN": e.Value = m_Tests.scene; break;
                // Under a core profile the framebuffer choice comes from the separate fbEnable_FC
                // field, so the two profiles keep independent settings. The cast to object lets
                // the conditional mix two enum types.
                case "FRAM": e.Value = IsCoreProfile() ? (object)m_Tests.fbEnable_FC : m_Tests.fbEnable; break;
                case "FFMT": e.Value = m_Tests.fbFormat; break;
                case "PFMT": e.Value = m_Tests.pixfmt; break;
                case "TRAN": e.Value = (m_Tests.option & WGLDIAG_OPTION_TRANSPARENCY) != 0; break;
            }
        }


        /// <summary>
        /// The grid calls this to write a property. Tags must match those set in FillPropertyBag2,
        /// and an unknown tag is ignored. Flags are set with OR and cleared with AND-NOT, so other
        /// bits of option are untouched.
        /// </summary>
        private void Bag_SetValue2(object sender, PropertySpecEventArgs e)
        {
            switch (e.Property.Tag as string)
            {
                // These values are read as strings and parsed, so a non-numeric text makes
                // Int32.Parse throw FormatException.
                case "MULT": m_Tests.multisample = Int32.Parse((e.Value as string)); break;
                case "ANIS": m_Tests.anisotropy = Int32.Parse((e.Value as string)); break;
                case "TLOD": m_Tests.textureLod = Int32.Parse((e.Value as string)); break;
                case "FFOG": if ((bool)e.Value) m_Tests.option |= WGLDIAG_OPTION_FOG; else m_Tests.option &= ~WGLDIAG_OPTION_FOG; break;
                case "VSYNC": if ((bool)e.Value) m_Tests.option |= WGLDIAG_OPTION_VSYNC; else m_Tests.option &= ~WGLDIAG_OPTION_VSYNC; break;
                case "NVID": if ((bool)e.Value) m_Tests.option |= 8;	else m_Tests.option &= ~8; break;			//WGLDIAG_OPTION_NVIDIA1
                case "CLIP": if ((bool)e.Value) m_Tests.option |= WGLDIAG_OPTION_CLIP_PLANE; else m_Tests.option &= ~WGLDIAG_OPTION_CLIP_PLANE; break;
                case "SCEN": m_Tests.scene = (TEST_SCENE)e.Value; break;
                case "FRAM":
                    // The same profile test as in the getter picks the field, so a value set under
                    // one profile is not seen under the other.
                    if (IsCoreProfile()) m_Tests.fbEnable_FC = (TEST_FRAMEBUFFER_FC)e.Value;
                    else m_Tests.fbEnable = (TEST_FRAMEBUFFER)e.Value;
                    break;
                case "FFMT": m_Tests.fbFormat = (TEST_FRAMEBUFFER_FORMAT)e.Value; break;
                case "PFMT": m_Tests.pixfmt = Int32.Parse((e.Value as string)); break;
                case "TRAN": if ((bool)e.Value) m_Tests.option |= WGLDIAG_OPTION_TRANSPARENCY; else m_Tests.option &= ~WGLDIAG_OPTION_TRANSPARENCY; break;
            }
        }

        /// <summary>
        /// Replaces m_PropertyBag with a new bag on every call, wiring this file's getter and
        /// setter before any spec is added. The grid then reads and writes m_Tests only through
        /// those handlers.
        /// </summary>
        public void FillPropertyBag2(PropertyGrid propertyGrid)
        {
            // Create grid and map it to bag
            m_PropertyBag = new PropertyBag();

            m_PropertyBag.GetValue += new PropertySpecEventHandler(this.Bag_GetValue2);
            m_PropertyBag.SetValue += new PropertySpecEventHandler(this.Bag_SetValue2);

            // Each resource string is split on '|', and indexes 0, 1 and 2 are used. A string with
            // fewer than three parts throws IndexOutOfRangeException below.
            string[] s0 = GetString(457).Split('|');
            string[] s1 = GetString(458).Split('|');
            string[] s2 = GetString(459).Split('|');
            string[] s3 = GetString(460).Split('|');
            string[] s4 = GetString(461).Split('|');
            string[] s5 = GetString(462).Split('|');
            string[] s6 = GetString(463).Split('|');
            string[] s7 = GetString(464).Split('|');
            string[] s8 = GetString(465).Split('|');
            string[] s9 = GetString(466).Split('|');
            string[] s10 = GetString(467).Split('|');
            string[] s11 = GetString(486).Split('|');

            PropertySpec spec;

            // The PixelFormat, MultiSample, Anisotropy and TextureLOD types are passed as the
            // final argument of these specs; UpdateCollections, called earlier by
            // FillRenderingTests, builds the value collections for the same four settings.
            spec = new PropertySpec(s0[0], typeof(String), s0[1], s0[2], null, typeof(UITypeEditor), typeof(PixelFormat));
            spec.Tag = "PFMT";
            m_PropertyBag.Properties.Add(spec);

            spec = new PropertySpec(s1[0], typeof(String), s1[1], s1[2], null, typeof(UITypeEditor), typeof(MultiSample));
            spec.Tag = "MULT";
            m_PropertyBag.Properties.Add(spec);

            spec = new PropertySpec(s2[0], typeof(int), s2[1], s2[2], null, typeof(UITypeEditor), typeof(Anisotropy));
            spec.Tag = "ANIS";
            m_PropertyBag.Properties.Add(spec);

            spec = new PropertySpec(s3[0], typeof(TEST_FRAMEBUFFER), s3[1], s3[2]);
            spec.Tag = "FRAM";
            m_PropertyBag.Properties.Add(spec);

            spec = new PropertySpec(s4[0], typeof(TEST_FRAMEBUFFER_FORMAT), s4[1], s4[2]);
            spec.Tag = "FFMT";
            m_PropertyBag.Properties.Add(spec);

            spec = new PropertySpec(s5[0], typeof(int), s5[1], s5[2], null, typeof(UITypeEditor), typeof(TextureLOD));
            spec.Tag = "TLOD";
            m_PropertyBag.Properties.Add(spec);

            spec = new PropertySpec(s6[0], typeof(bool), s6[1], s6[2]);
            spec.Tag = "FFOG";
            m_PropertyBag.Properties.Add(spec);

            spec = new PropertySpec(s7[0], typeof(bool), s7[1], s7[2]);
            spec.Tag = "CLIP";
            m_PropertyBag.Properties.Add(spec);

            spec = new PropertySpec(s8[0], typeof(TEST_SCENE), s8[1], s8[2]);
            spec.Tag = "SCEN";
            m_PropertyBag.Properties.Add(spec);

            spec = new PropertySpec(s9[0], typeof(bool), s9[1], s9[2]);
            spec.Tag = "NVID";
            m_PropertyBag.Properties.Add(spec);

            spec = new PropertySpec(s10[0], typeof(bool), s10[1], s10[2]);
            spec.Tag = "VSYNC";
            m_PropertyBag.Properties.Add(spec);

            spec = new PropertySpec(s11[0], typeof(bool), s11[1], s11[2]);
            spec.Tag = "TRAN";
            m_PropertyBag.Properties.Add(spec);

            // Set the property bag as the grid's source
            propertyGrid.SelectedObject = m_PropertyBag;
        }

        /// <summary>
        /// Order matters here. The collections and device list must exist before the property grid
        /// and test list are filled, and OnChangeDeviceTest at the end reads the device selection
        /// set below.
        /// </summary>
        private void FillRenderingTests()
        {
            UpdateCollections();

            m_DeviceListTest.Items.Clear();

			// Build device list (multi-monitor support)
			// List all monitor(s)
            XmlNodeList nodes = m_DocMonitor.SelectNodes("//device");

			// Devices are numbered from 1 for display, but list positions still match node order,
			// which OnChangeDeviceTest relies on. SelectedIndex = 0 needs at least one device
			// node, or it throws ArgumentOutOfRangeException.
			int index = 1;
			foreach (XmlNode x in nodes)
			{
				m_DeviceListTest.Items.Add(index + ". " + x.Attributes["name"].Value);
				++index;
			}
            m_DeviceListTest.SelectedIndex = 0;

			// Fill the PropertyBag (display)
			FillPropertyBag2(propertyGrid2);

			// Refill test list
			XmlDocument xmlTest = new XmlDocument();
            string xmlTest_Data = GetRenderingTests();
            // A malformed test document is reported through InternalError, and the method then
            // carries on.
            try { xmlTest.LoadXml(xmlTest_Data); }
            catch (Exception e) { InternalError(e.Message + "\nXML dump:\n" + xmlTest_Data); }

            XmlNodeList nodesTest = xmlTest.SelectNodes("test/t");

			m_TestList.Items.Clear();
			foreach (XmlNode x in nodesTest)
			{
				string test = x.Attributes["name"].Value;
				// Each test name must be "major.minor" with integer parts, or Int32.Parse throws.
				int testMajor = Int32.Parse(test.Split('.')[0]);
				int testMinor = Int32.Parse(test.Split('.')[1]);

				// Filter Tests according the current rendering context
				if (GetRendererIndex() != 0
					|| ((testMinor == 1) || (testMajor == 1))
					)
				{
					if (GetRendererIndex() > 1
						|| (testMajor < 3)
						)
					{
						if (GetRendererIndex() < 2
							|| (testMajor >= 3)
							)
						{
							m_TestList.Items.Add(test);
						}
					}
				}
			}
            // Setting index 0 requires that the filter kept at least one test.
            m_TestList.SelectedIndex = 0;
 
			OnChangeDeviceTest();
        }
 
        ////////////////////////
        // Reminder Accessors //
        ////////////////////////

        private bool DoNotRemindRenderingContext
        {
            // Both accessors read and write the application's settings object directly, so a
            // change takes effect at once for the running process.
            get { return openglex.Properties.Settings.Default.DoNotRemindRenderingContext; }
            set { openglex.Properties.Settings.Default.DoNotRemindRenderingContext = value; }
        }

        private bool DoNotRemindPrivacy
        {
            get { return openglex.Properties.Settings.Default.DoNotRemindPrivacy; }
            set { openglex.Properties.Settings.Default.DoNotRemindPrivacy = value; }
        }

        /// <summary>
        /// The dialog appears only when the renderer list has more than two entries and the
        /// reminder has not been turned off. The chosen command button index becomes the renderer
        /// selection.
        /// </summary>
        private void OnRenderTest(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // If we have more than one possible renderer : ask to select the renderer.
            if (m_RendererList.Items.Count > 2 && !DoNotRemindRenderingContext)
            {
                string args = "";
                foreach (string s in m_RendererList.Items)
                {
                    // The entries are joined with '|' and the trailing separator is removed. For
                    // example, "A", "B" and "C" give "A|B|C".
                    args += s + "|";
                }
                args = args.Substring(0, args.Length - 1);

                cTaskDialog.ShowTaskDialogBox("Rendering tests.", "Choosing OpenGL context.", "Select your OpenGL context in order to use pre-OpenGL 3.0 tests.", 
                    "Some rendering tests will be not available in some OpenGL contexts.", "", "Do not ask again", "", args, eTaskDialogButtons.OK, eSysIcons.Information, eSysIcons.Warning);

                m_RendererList.SelectedIndex = cTaskDialog.CommandButtonResult;
                DoNotRemindRenderingContext = cTaskDialog.VerificationChecked;
            }

            // Flash back to page 3
            SetPage(3);
        }

        /// <summary>
        /// Reloads the display-mode document for the selected device. The selected index is used
        /// directly as the device node index, which holds because FillRenderingTests adds one item
        /// per node in document order.
        /// </summary>
        private void OnChangeDeviceTest()
        {
			// This is used to determine list of resolution
			XmlNodeList nodes = m_DocMonitor.SelectNodes("//device");

			m_DocDisplay = new XmlDocument();
			m_DocDisplay.LoadXml(ClientGetDisplayModeList(nodes[m_DeviceListTest.SelectedIndex].Attributes["id"].Value));

			FillDisplayMode(checkBox3.Checked);
        }

        private void OnTestAll(object sender, EventArgs e)
        {
            // With "all tests" checked the single-test list is disabled, since OnRenderingTest
            // then sends every listed test.
            m_TestList.Enabled = !m_All.Checked;
        }

        /// <summary>
        /// Serialises the current test settings into a root element with one child per setting,
        /// runs the native tests synchronously on that XML, and then shows any error dialog before
        /// the report.
        /// </summary>
        private void OnRenderingTest(object sender, EventArgs e)
        {
            bool isCore = IsCoreProfile();

            XmlDocument doc = new XmlDocument();
            XmlElement xmlRoot = doc.CreateElement("root");

            XmlElement option = doc.CreateElement("option");
            XmlElement anisotropy = doc.CreateElement("anisotropy");
            XmlElement multisample = doc.CreateElement("multisample");
            XmlElement texlod = doc.CreateElement("texturelod");
            XmlElement renderer = doc.CreateElement("renderer");
            XmlElement pxfrmt = doc.CreateElement("pixelformat");
            XmlElement fbEnable = doc.CreateElement("fbenable");
            XmlElement scene = doc.CreateElement("scene");
            XmlElement fbFormat = doc.CreateElement("fbformat");

            XmlElement displayMode = doc.CreateElement("displaymode");

            // The full-screen bit is written into m_Tests.option itself, so it persists after this
            // run. It is set only when a display mode exists to run in.
            if (m_Fs.Checked && m_DisplayListTest.Items.Count > 0) m_Tests.option |= WGLDIAG_OPTION_FS;
            else m_Tests.option &= ~WGLDIAG_OPTION_FS;

            option.InnerText = m_Tests.option.ToString();
            anisotropy.InnerText = m_Tests.anisotropy.ToString();
            multisample.InnerText = m_Tests.multisample.ToString();
            texlod.InnerText = m_Tests.textureLod.ToString();
            renderer.InnerText = GetRendererIndex().ToString();
            pxfrmt.InnerText = m_Tests.pixfmt.ToString();

            // fbEnable and fbFormat are sent as enum names through ToString, while the other
            // numeric settings are sent as decimal text.
            if (isCore) fbEnable.InnerText = m_Tests.fbEnable_FC.ToString();
            else fbEnable.InnerText = m_Tests.fbEnable.ToString();

            fbFormat.InnerText = m_Tests.fbFormat.ToString();

            // The display mode element stays empty when no mode is selected, as on a device with no
            // modes. The selected index maps into DisplayToArray, which must stay parallel to
            // m_DisplayListTest.Items.
            if (m_DisplayListTest.SelectedIndex >= 0) displayMode.InnerText = DisplayToArray[m_DisplayListTest.SelectedIndex].ToString();

            // The scene is sent as a number from 0 to 3. Any other TEST_SCENE value leaves the
            // element empty.
            if (m_Tests.scene == TEST_SCENE.Cube) scene.InnerText = "0";
            if (m_Tests.scene == TEST_SCENE.Multiple_Cubes) scene.InnerText = "1";
            if (m_Tests.scene == TEST_SCENE.Car) scene.InnerText = "2";
            if (m_Tests.scene == TEST_SCENE.Iron_Fist_Boxing_Kings) scene.InnerText = "3";

            // Fill the test selector
            XmlElement testElement = doc.CreateElement("test");
            // In single mode the list must have a selected item. In "all" mode every test is
            // prefixed with ';' and the first character is dropped, so "1.0" and "2.1" give
            // "1.0;2.1"; an empty list makes Substring(1) throw.
            if (!m_All.Checked)
            {
                testElement.InnerText = m_TestList.SelectedItem.ToString();
            }
            else
            {
                foreach (string test in m_TestList.Items)
                {
                    testElement.InnerText += ";" + test;
                }
                testElement.InnerText = testElement.InnerText.Substring(1);
            }

            // The test element is appended first, ahead of the settings elements.
            xmlRoot.AppendChild(testElement);

            // Make root
            xmlRoot.AppendChild(option);
            xmlRoot.AppendChild(anisotropy);
            xmlRoot.AppendChild(multisample);
            xmlRoot.AppendChild(texlod);
            xmlRoot.AppendChild(renderer);
            xmlRoot.AppendChild(pxfrmt);
            xmlRoot.AppendChild(fbEnable);
            xmlRoot.AppendChild(scene);
            xmlRoot.AppendChild(fbFormat);
            xmlRoot.AppendChild(displayMode);

            doc.AppendChild(xmlRoot);

            // Setup log file
            Win32.gvReportSetLogFile();

            // Rendering test is done in the executable's working dir.
            Directory.SetCurrentDirectory(StartupDirectory);

            // Start rendering test
            Win32.oevRunRenderingTests(doc.InnerXml);

            // Check for errors
            if (Win32.gvReportHasErrors() != 0)
            {
                oevError error = new oevError();
                error.ShowDialog();
            }

            // The config text is three lines: renderer, processor, display mode. Convert.ToString
            // turns a missing display selection into an empty line, while the renderer list must
            // have a selection.
            oevReportTest reportTest = new oevReportTest(GetRendererIndex());
            reportTest.Config = m_RendererList.SelectedItem.ToString() + "\n" + m_Processor.Text + "\n" + System.Convert.ToString(m_DisplayListTest.SelectedItem) + "\n";
            reportTest.ShowDialog();
        }

        private void OnChangePixelFormat(object sender, EventArgs e)
        {
            // This refreshes propertyGrid1 through FillPropertyBag, not the test grid filled by
            // FillPropertyBag2.
            FillPropertyBag(propertyGrid1);
        }

        // Internal helper function
        private void InternalError(string szReason)
        {
            // The full text goes to the console and the log file, but the message box shows at
            // most the first 1024 characters, always followed by "...".
            System.Console.Write(szReason);
            MessageBox.Show(szReason.Substring(0, Math.Min(szReason.Length, 1024)) + "...", "OpenGL Internal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // FileMode.Create truncates any existing debug.log on the desktop, so only the latest
            // error is kept.
            System.IO.StreamWriter w = new StreamWriter(System.IO.File.Open(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + "\\debug.log", System.IO.FileMode.Create));
            w.WriteLine(szReason);
            w.Close();
        }


        /// <summary>
        /// Rebuilds the four standard-value collections for the current renderer index. Each call
        /// replaces the previous collections.
        /// </summary>
        private void UpdateCollections()
        {
            // List all pixel format available
            m_DocPixelFormat = new XmlDocument();
            string xmlPixFormat_Data = ClientGetPixelFormats(GetRendererIndex());
            try { m_DocPixelFormat.LoadXml(xmlPixFormat_Data); }
            catch (Exception e) { InternalError(e.Message + "\nXML dump:\n" + xmlPixFormat_Data); }

            ArrayList pixelFormats = new ArrayList();
            ArrayList multiSamples = new ArrayList();
            ArrayList textureLods = new ArrayList();
            ArrayList anisotropys = new ArrayList();

            XmlNodeList nodes = m_DocPixelFormat.SelectNodes("//p");

            // Add empty one.
            pixelFormats.Add("0");

            foreach (XmlNode x in nodes)
            {
                pixelFormats.Add(x.Attributes["id"].Value);
                XmlAttribute sampleAttribute = x.Attributes["samples"];
                // Sample counts are kept as strings, deduplicated in first-seen order. Nodes
                // without a samples attribute add nothing.
                if (sampleAttribute != null && !multiSamples.Contains(sampleAttribute.Value)) multiSamples.Add(sampleAttribute.Value);
            }

            // Create lod bias collection
            for (int i = -8; i <= 8; ++i)
            {
                textureLods.Add(i);
            }

            // Anisotropy runs from 0 to the value of item 201, inclusive; a value of 16 gives 17
            // entries. Without that item the collection is empty.
            XmlNode anisotropyItem = m_DocExt.SelectSingleNode("//item[@text_id=\"201\"]");
            if (anisotropyItem != null)
            {
                for (int i = Convert.ToInt32(anisotropyItem.Attributes["value"].Value), j = 0; j <= i; ++j)
                {
                    anisotropys.Add(j);
                }
            }

            // The collections are kept as boxed strings or ints exactly as added above.
            m_PixelFormatCollection = new StandardValuesCollection(pixelFormats);
            m_MultiSampleCollection = new StandardValuesCollection(multiSamples);
            m_TextureLODCollection = new StandardValuesCollection(textureLods);
            m_AnisotropyCollection = new StandardValuesCollection(anisotropys);
        }
    }
}

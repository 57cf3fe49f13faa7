/*
 * Builds the main viewer window from XML reports fetched for each OpenGL renderer. Scan probes
 * every renderer enabled in ValidMaskRenderer by calling SetRenderer in fast mode and records the
 * ones that load in two parallel lists, m_RendererIndex and m_RendererStrings. OnFormLoad then
 * reads the language string file, localises the controls and fills the renderer list from those
 * lists. It calls SetRenderer in full mode for the last entry, which fills the summary labels,
 * driver text and vendor logo. FillPropertyBag and Bag_GetValue together show the attributes of
 * one pixel-format node, chosen by numericUpDown1, in a property grid.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

using Toolbox.Windows.Forms;
using nVidia;
using ATI;

namespace openglex
{
    public partial class oevMain : Form
    {
        #region Renderer Driver

        /// <summary>
        /// Replaces m_DocMain and m_DocExt with fresh documents built from the XML text returned
        /// for this renderer number. With bFast it returns true as soon as both are loaded, which
        /// is how Scan probes renderers cheaply. Otherwise it goes on to fill the summary controls.
        /// It returns false only when the main tree has no item with text_id 192. In that case the
        /// labels written before that point keep their new values.
        /// </summary>
        private bool SetRenderer(Assembly assembly, int renderer, bool bFast)
        {
            m_DocMain = new XmlDocument();
            // With a null resolver, no external DTDs or entities named in the XML string are
            // fetched while it is parsed.
            m_DocMain.XmlResolver = null;

            // The raw text is kept in s so that it can be appended to the error message if parsing
            // fails.
            string s = ClientGetMainTree(renderer);

            try
            {
                m_DocMain.LoadXml(s);
            }
            catch (Exception ex)
            {
                // Parse failures go to InternalError with the whole XML dump attached. No
                // exception is rethrown here, so execution continues with whatever the document
                // holds.
                InternalError(ex.Message + "\nXML dump:\n" + s);
            }

            // Caps and extension data live in a second document, so each text_id lookup below must
            // target the right tree. For example, 366 is read from m_DocExt using its value
            // attribute rather than text.
            m_DocExt = new XmlDocument();
            m_DocExt.XmlResolver = null;

            s = ClientGetCapsAndExtTree(renderer);

            try
            {
                m_DocExt.LoadXml(s);
            }
            catch (Exception ex)
            {
                InternalError(ex.Message + "\nXML dump:\n" + s);
            }

            // Fast mode stops after loading, so no controls are touched. Scan relies on this while
            // it walks through the renderers.
            if (bFast == true)
                return true;

            m_DocMain.SelectNodes("//item");

            m_OS.Text = WMI.OSString;
            m_Processor.Text = WMI.ProcessorName;
            // Chipset
            m_Renderer.Text = GetStringFromIndex(357);
            // Monitor Description
            XmlNode n;

            // The XPath is built by string concatenation, e.g. //item[@text_id="365"], and
            // SelectSingleNode returns the first match in document order. If no item matches,
            // m_Monitor keeps the text from an earlier call.
            n = m_DocMain.SelectSingleNode("//item[@text_id=\"" + 365 + "\"]");

            if (n != null)
                m_Monitor.Text = n.Attributes["text"].Value;

            n = m_DocExt.SelectSingleNode("//item[@text_id=\"" + 366 + "\"]");

            // The raw value gets a unit suffix, so a value attribute of 256 is shown as "256 MB".
            if (n != null)
                m_AdapterRAM.Text = n.Attributes["value"].Value + " MB";

            m_DocMain.SelectNodes("//item[@text_id=\""+177+"\"]");

            // Version       

            string[] values;
            XmlNode n1, n2, n3, n4;
            
            // Whether this item exists decides the method's result: every later step runs only
            // when it is present.
            n2 = m_DocMain.SelectSingleNode("//item[@text_id=\"" + 192 + "\"]");
            if (n2 != null)
            {
                n2.SelectNodes("//item[@name=\"PUSHS\"]");

                string core = GetStringFromIndex(211);

                // The core version string is cut to major.minor. For example, "3.3.0" splits into
                // three parts and is shown as "3.3". A string with no dot leaves values with one
                // element, and values[1] then throws.
                values = core.Split(new char[] { '.' });

                m_CoreVersion2.Text = m_CoreVersion.Text = values[0]+"."+values[1];
            }
            else
            {
                // Only the second core-version label is marked N/A. The cursor is restored before
                // returning false, so the remaining controls keep their previous contents.
                m_CoreVersion2.Text = "N/A";
                Cursor = Cursors.Default;
                return false;
            }

            // Wordsizes
            n1 = m_DocMain.SelectSingleNode("//item[@text_id=\""+409+"\"]");
            n2 = m_DocMain.SelectSingleNode("//item[@text_id=\"" + 410 + "\"]");

            // Each word-size label falls back to "N/A" on its own when its item is missing.
            if (n1 != null)
                label38.Text = n1.Attributes["text"].Value;
            else
                label38.Text = "N/A";
            if (n2 != null)
                label39.Text = n2.Attributes["text"].Value;
            else
                label39.Text = "N/A";

            // Driver
            
            n3 = m_DocMain.SelectSingleNode("//item[@text_id=\"" + 191 + "\"]");

            if (n3 != null)
            {
                // This takes the third child of the driver item. XmlNodeList's indexer returns
                // null when the node has fewer than three children, and the WMI driver version is
                // then used instead.
                n4 = n3.ChildNodes[2];

                if(n4 != null)
                    m_Driver.Text = n4.Attributes["text"].Value;
                else
                    m_Driver.Text = WMI.DriverVersion;
            }
            else
                m_Driver.Text = WMI.DriverVersion;

            // The vendor string is checked with Contains for one vendor and StartsWith for the
            // other. On a match, a second line with that vendor's driver-package version, read
            // from its helper class, is appended to m_Driver.
            if (GetStringFromIndex(358).Contains("NVIDIA") == true)                
                m_Driver.Text += "\nForceware® " + nVidia.Forceware.Version;                
            else if(GetStringFromIndex(358).StartsWith("ATI") == true)
                m_Driver.Text += "\nCatalyst® " + ATI.Catalyst.Version;

            
           // Driver date
           string d = WMI.DriverDate;

            // The driver date is read as yyyyMMdd from its first eight characters and rebuilt as
            // yyyy-MM-dd for an exact invariant parse. A string of length 0 or 1 skips the date
            // line. ParseExact throws if the characters do not form a valid date.
            if (d.Length > 1)
            {
                DateTime theTime = DateTime.ParseExact(d.Substring(0, 4) + "-" + d.Substring(4, 2) + "-" + d.Substring(6, 2), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                
                // dd-MMM-yy uses the current culture's abbreviated month name, so the appended
                // date line changes with the user's locale.
                m_Driver.Text += "\n" + theTime.ToString("dd-MMM-yy");
            }

            // The desktop mode comes from GetStringFromIndex2 rather than GetStringFromIndex and
            // is trimmed of surrounding whitespace.
            m_DesktopMode.Text = GetStringFromIndex2(284).Trim();

            // Logo

            string[,] vendorLogos = new string[,] { { "ATI Technologies Inc.", "openglex.Resources.ati.png" },
                                                    { "Jordan Sample", "openglex.Resources.mesa.png" },
                                                    { "Diamond Multimedia", "openglex.Resources.3dlabs.png" },
                                                    { "Intel", "openglex.Resources.intel.png" },
                                                    { "Intergraph Corporation", "openglex.Resources.intergraph.png" },
                                                    { "Imagination Technologies", "openglex.Resources.imagine.png" },
                                                    { "Matrox", "openglex.Resources.matrox.png" },
                                                    { "Microsoft Corporation", "openglex.Resources.gdi.png" },
                                                    { "Microsoft", "openglex.Resources.gdi.png" },
                                                    { "NVIDIA Corporation", "openglex.Resources.nvidia.png" },
                                                    { "ATI", "openglex.Resources.ati.png" },
                                                    { "3Dfx Interactive Inc.", "openglex.Resources.3dfx.png" },
                                                    { "METABYTE/WICKED3D", "openglex.Resources.3dfx.png" },
                                                    { "3Dlabs", "openglex.Resources.3dlabs.png" },
                                                    { "S3", "openglex.Resources.s3.png" },
                                                    { "S3 Graphics, Incorporated", "openglex.Resources.s3.png" },
                                                    { "S3 Incorporated", "openglex.Resources.s3.png" },
                                                    { "SGI", "openglex.Resources.sgi.png" },
                                                    { "SiS", "openglex.Resources.sis.png" },
                                                    { "Trident", "openglex.Resources.trident.png" },
                                                    { "SciTech Software, Inc.", "openglex.Resources.scitech.png" },
                                                    { "Mesa project: www.mesa3d.org", "openglex.Resources.mesa.png" },
                                                    { "Tungsten Graphics, Inc", "openglex.Resources.tg.png" },
                                                    { "XGI", "openglex.Resources.xgi.png"  },
                                                    { null, null }
                                                   };

            // j walks the rows of vendorLogos, and logofilename stays null unless a row matches.
            int j = 0;
            string logofilename = null;

            // The {null, null} row is the sentinel that ends the scan, so new vendors must be
            // inserted above it.
            for (; vendorLogos[j, 0] != null; j++)
            {
                // Matching is by substring, and the first matching row wins. Row order therefore
                // matters when one key is contained in another vendor string. For example, a
                // string containing "S3 Graphics, Incorporated" is caught by the earlier "S3" row,
                // which maps to the same image.
                if (GetStringFromIndex(358).Contains(vendorLogos[j, 0]))
                {
                    logofilename = vendorLogos[j, 1];
                    break;
                }
            }
            
     
            // When no row matches, pictureBox1 keeps whatever image it already had.
            if (logofilename != null)
            {
                // The name must be the exact embedded resource name, e.g.
                // openglex.Resources.sgi.png. GetManifestResourceStream returns null for a name
                // that is not embedded.
                Stream stream = assembly.GetManifestResourceStream(logofilename);
                pictureBox1.Image = new Bitmap(stream);
            }            
            // The cursor is reset on both full-mode exits. The fast-mode return leaves it as it
            // is.
            Cursor = Cursors.Default;            
           return true;
        }
        /// <summary>
        /// Page numbers used by SetPage in this file are 0 for summary, 1 for extensions, 2 for
        /// pixel formats and 4 for the database. OnChangeFilterDb tests m_Page against the same 4.
        /// </summary>
        private void OnDatabase(object sender, EventArgs e)
        {
            SetPage(4);
        }
        private void OnSummary(object sender, EventArgs e)
        {
            SetPage(0);           
        }
        private void OnExtensionPage(object sender, EventArgs e)
        {
            SetPage(1);
        }
        #endregion
        #region EventHandlers
    

        /// <summary>
        /// Raised by the property grid for each property. It looks up the p node whose id equals
        /// the current spinner value in m_DocPixelFormat. If the node or attribute is missing,
        /// e.Value is left untouched.
        /// </summary>
        private void Bag_GetValue(object sender, PropertySpecEventArgs e)
        {
           
            // numericUpDown1.Value is a decimal that holds a whole number, so it concatenates as
            // plain digits, e.g. //p[@id="3"].
            XmlNode n = m_DocPixelFormat.SelectSingleNode("//p[@id=\"" + numericUpDown1.Value + "\"]");

            if (n != null)
            {
                // The attribute name comes from the property name by dropping its first four and
                // last four characters and lowercasing the rest. For example, a 12-character name
                // "abcdWXYZefgh" gives Substring(4, 4) = "WXYZ" and then "wxyz". A name shorter
                // than eight characters makes Substring throw.
                string s = e.Property.Name.Substring(4, e.Property.Name.Length - 8).ToLower();

                XmlAttribute a = n.Attributes[s];
                                    
                if (a != null)
                {
                    // The acceleration property takes the attribute's value as an ACCELERATION.
                    if (e.Property.Type == typeof(ACCELERATION))
                    {
                        
                        // Enum.Parse ignores case here and also accepts a numeric string. It
                        // throws if the attribute value names no ACCELERATION member.
                        e.Value = Enum.Parse(typeof(ACCELERATION), a.Value, true);
                    }
                    else
                        e.Value = a.Value;
                }
            }
        }
		
        private void Bag_SetValue(object sender, PropertySpecEventArgs e)
        {

        }

        #endregion
        #region PropertyBags        
        /// <summary>
        /// Builds a new PropertyBag on every call and hooks both value events to it, then makes the
        /// bag the grid's selected object. Each localised string from 433 to 456 and 489 to 494
        /// must hold "name|description". Index 0 becomes the property name and index 1 its
        /// description, so a string without '|' throws on [1].
        /// </summary>
        public void FillPropertyBag(PropertyGrid propertyGrid)
        {
            m_PropertyBag = new PropertyBag();

            m_PropertyBag.GetValue += new PropertySpecEventHandler(Bag_GetValue);
            m_PropertyBag.SetValue += new PropertySpecEventHandler(Bag_SetValue);

            // Each split yields the name and description, e.g. "Name|Description" gives ["Name",
            // "Description"].
            String[] in433 = GetString(433).Split(new char[] { '|' });
            String[] in434 = GetString(434).Split(new char[] { '|' });
            String[] in435 = GetString(435).Split(new char[] { '|' });
            String[] in436 = GetString(436).Split(new char[] { '|' });
            String[] in437 = GetString(437).Split(new char[] { '|' });
            String[] in438 = GetString(438).Split(new char[] { '|' });
            String[] in439 = GetString(439).Split(new char[] { '|' });
            String[] in440 = GetString(440).Split(new char[] { '|' });
            String[] in441 = GetString(441).Split(new char[] { '|' });
            String[] in442 = GetString(442).Split(new char[] { '|' });
            String[] in443 = GetString(443).Split(new char[] { '|' });
            String[] in444 = GetString(444).Split(new char[] { '|' });
            String[] in445 = GetString(445).Split(new char[] { '|' });
            String[] in446 = GetString(446).Split(new char[] { '|' });
            String[] in447 = GetString(447).Split(new char[] { '|' });
            String[] in448 = GetString(448).Split(new char[] { '|' });
            String[] in449 = GetString(449).Split(new char[] { '|' });
            String[] in450 = GetString(450).Split(new char[] { '|' });
            String[] in451 = GetString(451).Split(new char[] { '|' });
            String[] in452 = GetString(452).Split(new char[] { '|' });
            String[] in453 = GetString(453).Split(new char[] { '|' });
            String[] in454 = GetString(454).Split(new char[] { '|' });
            String[] in455 = GetString(455).Split(new char[] { '|' });
            String[] in456 = GetString(456).Split(new char[] { '|' });
            String[] in489 = GetString(489).Split(new char[] { '|' });
            String[] in490 = GetString(490).Split(new char[] { '|' });
            String[] in491 = GetString(491).Split(new char[] { '|' });
            String[] in492 = GetString(492).Split(new char[] { '|' });
            String[] in493 = GetString(493).Split(new char[] { '|' });
            String[] in494 = GetString(494).Split(new char[] { '|' });

            // This is the only ACCELERATION-typed property, so it is the only one whose value
            // Bag_GetValue converts. Every other property receives the raw attribute string.
            m_PropertyBag.Properties.Add(new PropertySpec(in435[0], typeof(ACCELERATION), "Hardware", in435[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in453[0], typeof(int), "Bits", in453[1]));

            m_PropertyBag.Properties.Add(new PropertySpec(in434[0], typeof(bool), "GDI", in434[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in451[0], typeof(int), "Bits", in451[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in433[0], typeof(bool), "GDI", in433[1]));

            m_PropertyBag.Properties.Add(new PropertySpec(in436[0], typeof(int), "Bits", in436[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in437[0], typeof(int), "Bits", in437[1]));

            m_PropertyBag.Properties.Add(new PropertySpec(in442[0], typeof(bool), "GDI", in442[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in443[0], typeof(bool), "GDI", in443[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in444[0], typeof(bool), "GDI", in444[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in445[0], typeof(bool), "GDI", in445[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in448[0], typeof(bool), "GDI", in448[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in449[0], typeof(bool), "GDI", in449[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in452[0], typeof(int), "Bits", in452[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in446[0], typeof(bool), "GDI", in446[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in447[0], typeof(bool), "GDI", in447[1]));

            m_PropertyBag.Properties.Add(new PropertySpec(in440[0], typeof(int), "Overlay", in440[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in450[0], typeof(int), "Hardware", in450[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in456[0], typeof(int), "Hardware", in456[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in454[0], typeof(int), "Bits", in454[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in441[0], typeof(int), "Overlay", in441[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in455[0], typeof(int), "Overlay", in455[1]));

            // GDI
            m_PropertyBag.Properties.Add(new PropertySpec(in438[0], typeof(int), "GDI", in438[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in439[0], typeof(int), "GDI", in439[1]));

            // PBUFFER
            m_PropertyBag.Properties.Add(new PropertySpec(in489[0], typeof(int), "PBuffer", in489[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in490[0], typeof(int), "PBuffer", in490[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in491[0], typeof(int), "PBuffer", in491[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in492[0], typeof(int), "PBuffer", in492[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in493[0], typeof(int), "PBuffer", in493[1]));
            m_PropertyBag.Properties.Add(new PropertySpec(in494[0], typeof(int), "PBuffer", in494[1]));

            

            // After this assignment, the grid reads each value through Bag_GetValue. The values
            // shown therefore depend on m_DocPixelFormat and on the spinner value at the time the
            // grid reads them.
            propertyGrid.SelectedObject = m_PropertyBag;            
        }


        /// <summary>
        /// Lists the devices from m_DocMonitor and selects the first. It then calls
        /// FillDisplayDevice and UpdateCollections in that order, and finally sets the spinner
        /// range from the pixel-format ids.
        /// </summary>
        private void FillPixelFormat()
        {
            m_DeviceList.Items.Clear();

            XmlNodeList nodeList = m_DocMonitor.SelectNodes("//device");
            int i = 1;

            foreach (XmlNode n in nodeList)
            {
                // Entries are numbered from 1 in document order, e.g. "1. " followed by the first
                // device's name attribute.
                m_DeviceList.Items.Add(i + ". " + n.Attributes["name"].Value);
                i++;
            }

            // Setting SelectedIndex to 0 throws if the device list is empty, so at least one
            // device node is needed.
            m_DeviceList.SelectedIndex = 0;

            FillDisplayDevice();
    
            UpdateCollections();

            // Max Value
            numericUpDown1.Value = numericUpDown1.Minimum = new decimal(1);
            // Maximum is reset to 1 before the scan so that the largest id in the current document
            // is used, not one left over from a previous call.
            numericUpDown1.Maximum = new decimal (1);            

            {
                // The spinner's upper bound becomes the largest p id found. For ids 1 to 48 it
                // ends at 48, and with no p nodes it stays 1.
                XmlNodeList nodeList1 = m_DocPixelFormat.SelectNodes("//p");

                foreach (XmlNode n in nodeList1)
                {
                    int num = 0;

                    // Ids must be integer strings, because int.Parse throws on anything else.
                    num = int.Parse(n.Attributes["id"].Value);

                    if (numericUpDown1.Maximum < num)
                        numericUpDown1.Maximum = num;
                }
            }
            
        }

        #endregion        
        #region Form Events

        private void OnPixelFormats(object sender, EventArgs e)
        {            
            SetPage(2);
        }

    

        /// <summary>
        /// Persists the window placement on close. When the window is maximised or minimised,
        /// RestoreBounds.Size is stored, so the next start uses the normal-state size instead of
        /// the full screen.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.WindowLocation = Location;

            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.WindowSize = Size;
            }
            else
            { 
                // Save the RestoreBounds
                Properties.Settings.Default.WindowSize = RestoreBounds.Size;
            }

            // Save writes the user settings to disk. This includes RemindUpdateRenderer, which
            // OnFormLoad sets in memory.
            Properties.Settings.Default.Save();           
        }
        #endregion
        #region Initialization & Localisation

        /// <summary>
        /// Shows an error box and closes the form. Codes of -100 or less skip the message box and
        /// only close. For other codes the detail comes from GetErrorMessage when the native report
        /// has errors. Otherwise -4 gets a fixed text, and any other code shows "(undefined)", e.g.
        /// "Code -31, (undefined)".
        /// </summary>
        private void OnApplicationError(int error)
        {
            string gl_error = "(undefined)";

            // system errors are <= -100

            if (error > -100)
            {
                if (Win32.gvReportHasErrors() != 0)
                {
                    gl_error = GetErrorMessage();
                }
                else
                {
                    if (error == -4)
                    {
                        gl_error = "GL Context creation error";
                    }
                }
            

            MessageBox.Show("ERROR: OpenGL Internal Error" + "\nCode " + (error) + ", " + gl_error, "OpenGL Extensions Viewer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
		
            Close();
        }

        /// <summary>
        /// Runs the start-up sequence with the form hidden. Each check that fails calls
        /// OnApplicationError and stops the load: a missing language file gives -100, a nonzero
        /// LoadExtensions result gives -102, and a null renderer list (which Scan fills) gives
        /// -101.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            Hide();

            // Check message file has not been removed
            if (File.Exists(GetLanguageFilename()) == false)
            {
                OnApplicationError(-100);
                return;
            }

            // The strings must be read before Localise and before any GetString call further down.
            ReadStringFile();

            Localise();

            if (LoadExtensions() != 0)
            {
                OnApplicationError(-102);
                return;
            }
			
			if (m_RendererStrings == null)
            {
                OnApplicationError(-101);
                return;
            }           
			
            // m_RendererStrings and m_RendererIndex are parallel, so list entry i corresponds to
            // renderer number m_RendererIndex[i].
            foreach (String s in m_RendererStrings)
                m_RendererList.Items.Add(s);

            // The last renderer is selected before OnChangeRenderer is hooked at the end of this
            // method, so this initial selection does not fire that handler. With no entries,
            // m_RendererIndex[Count - 1] on the next line throws, so at least one renderer must
            // have been recorded.
            m_RendererList.SelectedIndex = m_RendererList.Items.Count - 1;

            // Full mode is used here so that the summary page is filled for the selected renderer.
            SetRenderer(m_Assembly, (int) m_RendererIndex[m_RendererIndex.Count - 1], false);
            
            // The monitor document is loaded after the renderer trees. FillPixelFormat later reads
            // its device nodes.
            m_DocMonitor = new XmlDocument();
            m_DocMonitor.XmlResolver = null;

            string s2 = ClientGetMonitorList();

            try
            {
                m_DocMonitor.LoadXml(s2);
            }
            catch (Exception ex)
            {
                InternalError(ex.Message + "\nXML dump:\n" + s2);
            }	

            SetPage(0);

            // Hooking the handler only now keeps the selection changes made during loading from
            // triggering a renderer switch.
            m_RendererList.SelectedIndexChanged += new EventHandler(OnChangeRenderer);
  
            // Select our default database
            m_DbFilter.SelectedIndex = 0;
            m_DbOpenGL.Checked = true;

            m_TabControl.Headless = true;

            if (Properties.Settings.Default.WindowLocation != null)
            {
                Location = Properties.Settings.Default.WindowLocation;

            }

            if (Properties.Settings.Default.WindowSize != null)
            {
                Size = Properties.Settings.Default.WindowSize;
            }

            if (Properties.Settings.Default.WindowLocation != null)
            {
                Location = Properties.Settings.Default.WindowLocation;
            }

            
            // Force render update
            Properties.Settings.Default.RemindUpdateRenderer = true;            
        }

        // SLOW
        public void Scan(BackgroundWorker worker)
        {
            // Fresh parallel lists are built: each successful probe adds its renderer number to
            // m_RendererIndex and its display label to m_RendererStrings at the same position.
            // Renderers are probed in order 0 to 8, each only if its bit is set in
            // ValidMaskRenderer.
            m_RendererIndex = new ArrayList();
            m_RendererStrings = new ArrayList();
    
            if ((ValidMaskRenderer & RENDERER_GDI) != 0)
            {
                if (SetRenderer(m_Assembly, 0, true) == false)
                {
                    OnApplicationError(-3);
                    return;
                }

                m_RendererIndex.Add(0);
                // The label is read from the tree SetRenderer has just loaded, with a suffix
                // marking the unaccelerated renderer.
                m_RendererStrings.Add(GetStringFromIndex(357) + "(No Acceleration)");
            }

            // Progress starts at 50 and rises by 7 after each report: 50, 57, 64, 71, 78, 85 and
            // 92, then a final 100. ReportProgress throws unless the worker has
            // WorkerReportsProgress enabled.
            int progress = 50;
            int inc = 7; // Progress increment = 50 / Number of renderers

            worker.ReportProgress(progress, GetStringFromIndex(357));
            progress += inc;

            SetRenderer(m_Assembly, 1, true);
            
            // Do Software renderer, if we find it, else we need to add it
            if ((ValidMaskRenderer & RENDERER_2_0) != 0)
            {
                // When a probe fails, renderer 0 is loaded again as a fallback. The failed
                // renderer is then left out of both lists, and only a failure of that fallback as
                // well aborts with -31.
                if (SetRenderer(m_Assembly, 1, true) != true)
                {
                    // 2nd attempt
                    if (SetRenderer(m_Assembly, 0, true) != true)
                    {
                        OnApplicationError(-31);
                        return;
                    }
                }
                else
                {
                    // Renderer 1 is added with the plain label and no suffix, unlike the others.
                    m_RendererIndex.Add(1);
                    m_RendererStrings.Add(GetStringFromIndex(357));
                }
            }

            worker.ReportProgress(progress, GetStringFromIndex(357));
            progress += inc;

            if ((ValidMaskRenderer & RENDERER_3_0) != 0)
            {
                // Do OpenGL30 renderer, if we find it, else we need to add it
                if (SetRenderer(m_Assembly, 2, true) != true)
                {
                    // 2nd attempt
                    if (SetRenderer(m_Assembly, 0, true) != true)
                    {
                        OnApplicationError(-31);
                        return;
                    }
                }
                else
                {
                    // The context-version suffix separates the entries, which would otherwise
                    // share the same base label from the loaded tree.
                    m_RendererIndex.Add(2);
                    m_RendererStrings.Add(GetStringFromIndex(357) + "(Forward Context 3.0)");
                }
            }

            worker.ReportProgress(progress, GetStringFromIndex(357));
            progress += inc;

            if ((ValidMaskRenderer & RENDERER_3_1) != 0)
            {
                // Do OpenGL31 renderer, if we find it, else we need to add it
                if (SetRenderer(m_Assembly, 3, true) != true)
                {
                    // 2nd attempt
                    if (SetRenderer(m_Assembly, 0, true) != true)
                    {
                        OnApplicationError(-31);
                        return;
                    }
                }
                else
                {
                    m_RendererIndex.Add(3);
                    m_RendererStrings.Add(GetStringFromIndex(357) + "(Forward Context 3.1)");
                }
            }

            worker.ReportProgress(progress, GetStringFromIndex(357));
            progress += inc;

            if ((ValidMaskRenderer & RENDERER_3_2) != 0)
            {
                // Do OpenGL32 renderer, if we find it, else we need to add it
                if (SetRenderer(m_Assembly, 4, true) != true)
                {
                    // 2nd attempt
                    if (SetRenderer(m_Assembly, 0, true) != true)
                    {
                        OnApplicationError(-31);
                        return;
                    }
                }
                else
                {
                    m_RendererIndex.Add(4);
                    m_RendererStrings.Add(GetStringFromIndex(357) + "(Forward Context 3.2)");
                }
            }

            worker.ReportProgress(progress, GetStringFromIndex(357));
            progress += inc;

            if ((ValidMaskRenderer & RENDERER_3_3) != 0)
            {
                // Do OpenGL33 renderer, if we find it, else we need to add it
                if (SetRenderer(m_Assembly, 5, true) != true)
                {
                    // 2nd attempt
                    if (SetRenderer(m_Assembly, 0, true) != true)
                    {
                        OnApplicationError(-31);
                        return;
                    }
                }
                else
                {
                    m_RendererIndex.Add(5);
                    m_RendererStrings.Add(GetStringFromIndex(357) + "(Forward Context 3.3)");
                }
            }

            worker.ReportProgress(progress, GetStringFromIndex(357));
            progress += inc;

            if ((ValidMaskRenderer & RENDERER_4_0) != 0)
            {
                // Do OpenGL40 renderer, if we find it, else we need to add it
                if (SetRenderer(m_Assembly, 6, true) != true)
                {
                    // 2nd attempt
                    if (SetRenderer(m_Assembly, 0, true) != true)
                    {
                        OnApplicationError(-31);
                        return;
                    }
                }
                else
                {
                    m_RendererIndex.Add(6);
                    m_RendererStrings.Add(GetStringFromIndex(357) + "(Forward Context 4.0)");
                }
            }

            worker.ReportProgress(progress, GetStringFromIndex(357));
            progress += inc;

            if ((ValidMaskRenderer & RENDERER_4_1) != 0)
            {
                // Do OpenGL41 renderer, if we find it, else we need to add it
                if (SetRenderer(m_Assembly, 7, true) != true)
                {
                    // 2nd attempt
                    if (SetRenderer(m_Assembly, 0, true) != true)
                    {
                        OnApplicationError(-31);
                        return;
                    }
                }
                else
                {
                    m_RendererIndex.Add(7);
                    m_RendererStrings.Add(GetStringFromIndex(357) + "(Forward Context 4.1)");
                }
            }

            if ((ValidMaskRenderer & RENDERER_4_2) != 0)
            {
                // Do OpenGL42 renderer, if we find it, else we need to add it
                if (SetRenderer(m_Assembly, 8, true) != true)
                {
                    // 2nd attempt
                    if (SetRenderer(m_Assembly, 0, true) != true)
                    {
                        OnApplicationError(-31);
                        return;
                    }
                }
                else
                {
                    m_RendererIndex.Add(8);
                    m_RendererStrings.Add(GetStringFromIndex(357) + "(Forward Context 4.2)");
                }
            }

       // The final report carries an empty text and marks the scan as complete.
       worker.ReportProgress(100, "");
        }

        /// <summary>
        /// Fills m_Strings with one entry per line that contains a double quote. The entry is the
        /// text between the first and second quote, so a line such as 12 "Open" yields "Open".
        /// Lines without a quote are skipped, so an entry's index follows the order of quoted lines
        /// in the file.
        /// </summary>
        private void ReadStringFile()
        {
            m_Strings = new ArrayList();

            // File.OpenText reads the file as UTF-8.
            StreamReader sr = File.OpenText(GetLanguageFilename());

            String input = null;

            while ((input = sr.ReadLine()) != null)
            {
                String[] v = input.Split(new char[] { '"' });

                if (v.Length > 1)
                {
                    m_Strings.Add(v[1]);
                }
            }

            sr.Close();
        }

        /// <summary>
        /// Moves the horizontal rule label so that it starts at the right edge of its text label,
        /// at half the text's height, while keeping the rule's right edge fixed. For example, a
        /// rule spanning X 100 to 400 beside text ending at 180 becomes X 180 with width 220.
        /// </summary>
        private void AdjustHR(Label iText, Label iLine)
        {
            int w;

            // The rule's right edge is recorded before it is moved, so the width can be recomputed
            // from it.
            w = iLine.Location.X + iLine.Size.Width;

            iLine.Location = new Point(iText.Location.X + iText.Size.Width, iText.Location.Y + iText.Size.Height / 2);
            iLine.Size = new Size(w - iLine.Location.X, iLine.Size.Height);
        }


        /// <summary>
        /// Copies the localised strings into the controls by string index. The text-based layout
        /// adjustments are done last, because they depend on the label sizes after the new texts
        /// are set.
        /// </summary>
        private void Localise()
        {            
            // Set all window strings
            m_412.Text = GetString(412);

            m_141.Text = GetString(141);
            m_420.Text = GetString(420);
            m_270.Text = GetString(270);
            m_295.Text = GetString(295);
            m_144.Text = GetString(144);
            m_368.Text = GetString(368);
            m_419.Text = GetString(419);
            m_156.Text = GetString(156);
            m_414.Text = GetString(414);
            m_417.Text = GetString(417);
            m_478c.Text = GetString(478);
            m_415.Text = GetString(415);
            m_416.Text = GetString(416);
            m_159.Text = GetString(159);
            m_421.Text = GetString(421);
            m_413.Text = GetString(413);
            m_422.Text = GetString(422);
            m_423.Text = GetString(423);
            m_423.Text = GetString(423);
            m_424.Text = GetString(424);
            m_425.Text = GetString(425);
            m_426.Text = GetString(426);
            m_426b.Text = GetString(426);
            m_427.Text = GetString(427);
            m_428.Text = GetString(428); 
            m_429.Text = GetString(430);
            m_430.Text = GetString(429);
            m_143c.Text = GetString(143);
            m_142c.Text = GetString(142);
            m_144b.Text = GetString(144);
            m_426b.Text = GetString(426);
            m_192.Text = GetString(192);
            m_416.Text = GetString(416);
            m_Fs.Text = GetString(475);
            m_All.Text = GetString(480);
            m_213.Text = GetString(213);
            m_270b.Text = GetString(270);
            m_474.Text = GetString(474);
            m_141c.Text = GetString(141);
            m_212c.Text = GetString(212);
            label4.Text = GetString(481);
            m_Status.Text = GetString(479);
            label7.Text = GetString(488);
            label23.Text = GetString(487);
            label17.Text = GetString(487);
            label15.Text = GetString(416);

            

            // Menu
            openToolStripMenuItem.Text = GetString(151);
            saveToolStripMenuItem.Text = GetString(153);
            expandAllToolStripMenuItem.Text = GetString(179);
            collapseAllToolStripMenuItem.Text = GetString(180);
            searchToolStripMenuItem.Text = GetString(212);
            m_CopyToClipboard2.Text = GetString(302);
            m_CopyToClipboard3.Text = GetString(302);
            toolStripMenuItem1.Text = GetString(212);
            toolStripButton3.Text = GetString(412);
            
            // Database

            checkBox3.Text = checkBox1.Text = GetString(468);
            toolStripButton1.Text = GetString(469);
            toolStripButton2.Text = GetString(470);
            m_BookMarkList.Text = GetString(471);
            m_472.Text = GetString(472);
            m_473.Text = GetString(473);
            label32.Text = GetString(426);


            // Each rule is realigned after its text label has been given its localised text.
            AdjustHR(m_425, m_l425);
            AdjustHR(label11, label10);
            AdjustHR(label41, label40);
            AdjustHR(m_270b, label24);
            AdjustHR(label15, label13);
            AdjustHR(m_474, label2);
            AdjustHR(m_141c, label26);
            AdjustHR(m_142c, label19);
            AdjustHR(m_143c, label21);
  
            // m_DbFilter
            m_DbFilter.Location = new Point(label4.Location.X + label4.Size.Width, m_DbFilter.Location.Y);
        }

        /// <summary>
        /// Adds a count line to m_DbRenderer, using string 351 when c is above 1 and string 350
        /// otherwise, including for 0. The printf-style %d becomes {0} for String.Format, so "%d
        /// items" with c = 3 gives "3 items". The item uses icon index -1, and existing items are
        /// not cleared.
        /// </summary>
        private void SetRendererCount(int c)
        {
            string s = GetString(c > 1 ? 351 : 350).Replace("%d", "{0}");

            m_DbRenderer.Items.Add(new ListBoxIconItem(String.Format(s, c), -1));
        }

        /// <summary>
        /// Same pattern as SetRendererCount, choosing between strings 349 and 348 and adding the
        /// line to m_DbVendor.
        /// </summary>
        private void SetVendorCount(int c)
        {
            string s = GetString(c > 1 ? 349 : 348).Replace("%d", "{0}");

            m_DbVendor.Items.Add(new ListBoxIconItem(String.Format(s, c), -1));
        }

        /// <summary>
        /// Same pattern again, choosing between strings 353 and 352 and adding the line to
        /// m_DbExtensions.
        /// </summary>
        private void SetExtensionCount(int c)
        {
            string s = GetString(c > 1 ? 353 : 352).Replace("%d", "{0}");

            m_DbExtensions.Items.Add(new ListBoxIconItem(String.Format(s, c), -1));
        }

        #endregion
        #region Database utilities

        /// <summary>
        /// The three type checks differ only in the category code passed to the native call: 0 for
        /// vendor, 1 for renderer and 2 for extension. Each uses the current renderer index and
        /// treats a return value of 0 as a match.
        /// </summary>
        private bool isVendor(string s)
        {
            return Win32.oevIsType(s, this.GetRendererIndex(), 0) == 0;
        }

        private bool isRenderer(string s)
        {
            return Win32.oevIsType(s, this.GetRendererIndex(), 1) == 0;
        }

        private bool isExtension(string s)
        {
            return Win32.oevIsType(s, this.GetRendererIndex(), 2) == 0;
        }

        private string GetXQLFilter()
        {
            return m_DbFilter.SelectedIndex <= 0 ? "" : "[@os=\"" + m_DbFilter.Text + "\"]";
        }

        private string GetXQLFilter2()
        {
            return m_DbFilter.SelectedIndex <= 0 ? "" : " and @os=\"" + m_DbFilter.Text + "\"";
        }

        /// <summary>
        /// The database is refilled only while page 4, the database page, is showing.
        /// </summary>
        private void OnChangeFilterDb(object sender, EventArgs e)
        {
            if (m_Page == 4)
                FillDatabase(0);
        }

        #endregion              
    }
}

/*
 * Event handlers and helpers for the main form. They fill the display-mode lists from XML that the
 * client returns for the selected device, and they switch among six tab pages by index. They also
 * build extension lookup URLs from the checked database menu item and open them in the embedded
 * browser or with the desktop opener, keep a bookmark menu, turn report XML into rich-text
 * content, and upload saved reports to an Amazon S3 bucket. Shared form fields link these steps:
 * m_Page holds the current page for SetPage and the next/previous handlers, m_szLastURL and
 * m_szLastExt carry the last searched extension from Bookmark to OnAddBookmark, and
 * FillDisplayDevice must load m_DocDisplay before FillDisplayMode reads it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using System.Net.NetworkInformation;
using Toolbox;

namespace openglex
{
	public partial class oevMain : System.Windows.Forms.Form
	{
	  //
	  //
	  //
	  #region FillForm
	  private void FillDisplayMode(Boolean bFilter)
      {
			// Both lists are rebuilt together, so their row indexes match each other and
			// DisplayToArray, which maps a shown row back to its position in the XML mode list.
			m_DisplayList.Items.Clear();
            m_DisplayListTest.Items.Clear();
			XmlNodeList ModeNodes = m_DocDisplay.SelectNodes("//mode");
			// The desktop colour depth is used only to preselect the row that matches the current
			// screen mode.
			int DesktopDepth = Win32.oevGetDesktopDepth();
			// These hold the size and depth of the last kept mode. With filtering on, a mode equal
			// to it in all three values is skipped, which drops modes that differ only in refresh
			// rate, but only when those modes are adjacent in XML order.
			int LastWidth=0,LastHeight=0,LastDepth=0;
			// Mode counts every XML mode, kept or not, so after the increment Mode-1 is the
			// zero-based position of the current node in ModeNodes.
			int Mode=0;
			string str;
            DisplayToArray = new ArrayList();
			foreach(XmlNode ModeNode in ModeNodes)
			{
				// Get field from string
                int PelsWidth = int.Parse(ModeNode.Attributes["dmPelsWidth"].Value);
                int PelsHeight = int.Parse(ModeNode.Attributes["dmPelsHeight"].Value);
                int BitsPerPel = int.Parse(ModeNode.Attributes["dmBitsPerPel"].Value);
                str = PelsWidth.ToString() + " x " + PelsHeight.ToString() + " pixels, " + BitsPerPel.ToString() + " bits";
				// The refresh rate is shown only when unfiltered, because a filtered row stands
				// for every rate of that size and depth.
				if (!bFilter)
					str += ", " + ModeNode.Attributes["dmDisplayFrequency"].Value+" Hz";
				Mode++;
				// Example with filtering on: modes 1024x768x32 at 60 Hz, 1024x768x32 at 75 Hz and
				// 1280x1024x32 at 60 Hz. The first is kept as row 0, the second matches the Last
				// values and is skipped, and the third is kept as row 1, so DisplayToArray becomes
				// {0, 2}.
				if (bFilter==false || LastWidth!=PelsWidth || LastHeight!=PelsHeight || LastDepth!=BitsPerPel)
				{
                    // keep mode
                    DisplayToArray.Add(Mode-1);

                    // add things
					m_DisplayList.Items.Add(str);
                    m_DisplayListTest.Items.Add(str);

				  	// try to get the current display mode
					if (PelsWidth==System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width)
					{
						if (PelsHeight==System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height)
						{
							if (BitsPerPel==DesktopDepth)
                            {
							  	m_DisplayListTest.SelectedIndex = m_DisplayListTest.Items.Count-1;
                                // The count of m_DisplayListTest works for both lists because
                                // every kept row is added to both.
                                m_DisplayList.SelectedIndex = m_DisplayListTest.Items.Count - 1;
                            }
						}
					}
					// The Last values change only for kept rows, so the comparison is always
					// against the previous visible row.
					LastWidth = PelsWidth;
					LastHeight = PelsHeight;
					LastDepth = BitsPerPel;
				}
			}
	   }
	  //
	  //
	  //
	  //
	  private void FillDisplayDevice()
      {
			// The device list's SelectedIndex indexes the device nodes directly, so the list order
			// must match the order of device nodes in m_DocMonitor.
			XmlNodeList Devices = m_DocMonitor.SelectNodes("//device");
			// A new document replaces the previous device's modes on each change.
			m_DocDisplay = new XmlDocument();
            m_DocDisplay.LoadXml(ClientGetDisplayModeList(Devices[m_DeviceList.SelectedIndex].Attributes["id"].Value));
			// This path always takes the filter from checkBox1, whereas OnChangeFilterFreq may use
			// checkBox3.
			FillDisplayMode(checkBox1.Checked);
	   }
	   private void OnChangeDisplayDevice(object sender, System.EventArgs e)
	   {
		  FillDisplayDevice();
	   }
	   #endregion
	  //
	  //
	  //
	  #region RendererTestEvent
	   private void OnChangeRenderer(object sender, System.EventArgs e)
	   {
		  // The renderer is switched first, then the current page is rebuilt so that its content
		  // reflects the new renderer.
		  SetRenderer(m_Assembly, GetRendererIndex(), false);
		  SetPage(m_Page);	// reset current window
	   }

       private void OnExpandAllExtensions(object sender, EventArgs e)
       {
            // Expanding each root with ExpandAll opens every subtree of the extension tree.
            foreach (TreeNode Node in m_TreeViewExt.Nodes)
                Node.ExpandAll();
       }

       private void OnCollapseAllExtensions(object sender, EventArgs e)
       {
           // Each root is collapsed, which hides all nodes below it.
           foreach (TreeNode Node in m_TreeViewExt.Nodes)
               Node.Collapse();
       }

       internal static void OpenUrl(string szUrl)
       {
           // Strings of zero or one character are ignored, which covers the empty driver URLs in
           // OnFindOpenGLDrivers.
           if (szUrl.Length>1)
           {
               // Mono runs a URL or a document given to Process.Start as a program, so off Windows the
               // desktop's opener takes it.
               if (Environment.OSVersion.Platform == PlatformID.Unix)
                   System.Diagnostics.Process.Start("xdg-open", "\"" + szUrl + "\"");
               else
                   System.Diagnostics.Process.Start(szUrl);
           }
       }

        /// <summary>
        /// Only names starting with GL_ or WGL_ get a URL; any other text returns null, which every
        /// caller checks to do nothing. The result is a database-specific base string from the
        /// string table followed by the suffix from CreateExtensionLinkExt.
        /// </summary>
        string GetURL(string szText)
        {
            /// internal extensions
		    if (szText.StartsWith("GL_") || szText.StartsWith("WGL_"))
            {
			    int[] Urls ={109,110,111,112,137,383};

			    // m_DbOpenGL has no if of its own, so when it is the checked item none of the
			    // tests below fire and iDb keeps this default.
			    int iDb=GV_DB_SGI; // default database is OpenGL.org

			    // These are plain ifs, so the last checked box wins. OnChooseDatabase normally
			    // leaves just one checked. The iDb values are positions in Urls.
			    if (m_DbNvidia.Checked)		iDb=GV_DB_NVIDIA;
			    if (m_DbDelphi3D.Checked)	iDb=GV_DB_DELPHI3D;
			    if (m_DbApple.Checked)	iDb=GV_DB_APPLE;
			    if (m_DbGoogle.Checked)	iDb=GV_DB_GOOGLE;
			    if (m_DbKhronos.Checked)	iDb=GV_DB_KHRONOS;

			    // The suffix is built for the same database index, so base and suffix always come
			    // from one database.
			    string Extension = CreateExtensionLinkExt(szText,iDb);
                return GetString(Urls[iDb]) + Extension;
            }
            else return null;
        }

 		/// <summary>
 		/// Shows the page in the embedded browser without bookmarking it; new Uri throws if the
 		/// combined text is not an absolute URI.
 		/// </summary>
 		private void OnUpdateWebPage(string szText)
		{
            string szFullURL = GetURL(szText);
            if (szFullURL != null)
                webBrowser1.Navigate(new Uri(szFullURL));
        }

        /// <summary>
        /// Searching by text records the URL for the bookmark menu before opening it with the
        /// desktop opener.
        /// </summary>
        private void OnSearchExtension( string szText )
        {
			string szFullURL = GetURL(szText);
            if (szFullURL != null)
            {
                Bookmark(szText, szFullURL);
                OpenUrl(szFullURL);
            }
		}

        /// <summary>
        /// Nothing is added to the menu here; the last search is only remembered and m_472 is
        /// enabled, so OnAddBookmark can add it later and then disable m_472 again.
        /// </summary>
        private void Bookmark(string szExt,string szFullUrl)
        {
            m_szLastURL = szFullUrl;
            m_szLastExt = szExt;
            m_472.Enabled = true;
            }

		/// <summary>
		/// Menu handler for the extension tree; it does nothing when no node is selected.
		/// </summary>
		private void OnSearchExtension(object sender, System.EventArgs e)
		{
			TreeNode Node = this.m_TreeViewExt.SelectedNode;
            if (Node != null)
                OnSearchExtension(Node.Text);
		}

        /// <summary>
        /// The selected test index picks an embedded logo: indexes 2 and 3 share one image, and any
        /// other index, including -1 for no selection, falls to the default.
        /// </summary>
        void DisplayLogo()
        {
            System.IO.Stream logoStream;
            switch (m_TestList.SelectedIndex)
            {
                case 1: logoStream = m_Assembly.GetManifestResourceStream("openglex.Resources.opengl11.png"); break;
                case 2: logoStream = m_Assembly.GetManifestResourceStream("openglex.Resources.opengl13.png"); break;
                case 3: logoStream = m_Assembly.GetManifestResourceStream("openglex.Resources.opengl13.png"); break;
                case 4: logoStream = m_Assembly.GetManifestResourceStream("openglex.Resources.opengl15.png"); break;
                case 5: logoStream = m_Assembly.GetManifestResourceStream("openglex.Resources.opengl20.png"); break;
                case 6: logoStream = m_Assembly.GetManifestResourceStream("openglex.Resources.opengl21.png"); break;
                default: logoStream = m_Assembly.GetManifestResourceStream("openglex.Resources.opengl11.png"); break;
            }
            System.Drawing.Bitmap pBitmap = new System.Drawing.Bitmap(logoStream);
            // The previous bitmap is disposed before it is replaced so its GDI handle is released.
            if (pictureBox2.Image != null) pictureBox2.Image.Dispose();
            pictureBox2.Image = pBitmap;
        }

        // on change test
        private void OnChangeTest(object sender, System.EventArgs e)
        {
            DisplayLogo();
        }
        #endregion
		
       /// <summary>
       /// All six database items are cleared and then only the clicked one is checked, which makes
       /// them behave as a radio group; the sender must be a ToolStripMenuItem.
       /// </summary>
       private void OnChooseDatabase(object sender, System.EventArgs e)
       {
           m_DbApple.Checked = false;
           m_DbDelphi3D.Checked = false;
           m_DbGoogle.Checked = false;
           m_DbOpenGL.Checked = false;
           m_DbNvidia.Checked = false;
           m_DbKhronos.Checked = false;
           (sender as ToolStripMenuItem).Checked = true;
       }

        /// <summary>
        /// An exact key match in m_StringToTree expands, reveals, focuses and selects that node.
        /// Otherwise the combo drop-down is refilled with the Text of every node whose key contains
        /// the typed text, using a case-sensitive ordinal match, in the map's enumeration order.
        /// </summary>
        private void OnSearchInTree()
        {
            TreeNode Node = m_StringToTree[comboBox1.Text] as TreeNode;
            if (Node!=null)
            {
                Node.ExpandAll();
                Node.EnsureVisible();
                m_TreeViewExt.Select();
                m_TreeViewExt.SelectedNode = Node;
            }
            else
            {
                // with start
               IDictionaryEnumerator it = m_StringToTree.GetEnumerator();
               // An empty combo text matches every key, since Contains with an empty string is
               // true, so the drop-down then lists every node.
               comboBox1.Items.Clear();
               while(it.MoveNext())
               {
                   if ((it.Key as string).Contains(comboBox1.Text))
                   {
                        Node = it.Value as TreeNode;
                        comboBox1.Items.Add(Node.Text);
                   }
               }
            }
        }

        private void OnKeyDownSearchExt(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return clears the drop-down before searching; the miss path in OnSearchInTree
            // refills it with the partial matches.
            if (e.KeyCode == Keys.Return)
            {
                comboBox1.Items.Clear();
                OnSearchInTree();
            }
        }

        /// <summary>
        /// Both database search handlers need an item selected in m_DbExtensions, but they take the
        /// searched name from different fields: m_DbExtName2 here and m_DbExtName1 below.
        /// </summary>
        private void OnSearchFromDatabase2(object sender, EventArgs e)
        {
            if (m_DbExtensions.SelectedItem!=null)
                OnSearchExtension(m_DbExtName2.Text);
        }

        private void OnSearchFromDatabase(object sender, EventArgs e)
        {
            if (m_DbExtensions.SelectedItem!=null)
                OnSearchExtension(m_DbExtName1.Text);
        }

        private void OnClickBookmark(object sender, EventArgs e)
        {
            // Tag holds the full URL stored by OnAddBookmark.
            ToolStripItem iBookmark = sender as ToolStripItem;
            OpenUrl(iBookmark.Tag as string);
        }

        private void OnAddBookmark(object sender, EventArgs e)
        {
            // The extension name is the item key, so an extension already in the menu is not added
            // a second time, and an empty name is never added.
            if (!m_BookMarkList.DropDownItems.ContainsKey(m_szLastExt))
            {
                if (m_szLastExt.Length>0)
                {
                    ToolStripItem iBookmark = new ToolStripMenuItem();
                    iBookmark.Name = m_szLastExt;
                    iBookmark.Text = m_szLastExt;
                    iBookmark.Tag = m_szLastURL;
                    iBookmark.ToolTipText = m_szLastURL;
                    iBookmark.Click += new EventHandler(OnClickBookmark);
                    m_BookMarkList.DropDownItems.Add(iBookmark);
                    m_472.Enabled = false;
                }
            }
        }

        private void OnClearBookmarks(object sender, EventArgs e)
        {
            // Clear also removes the fixed items, so m_472, m_473 and the separator are added back
            // in that order, which leaves the menu as it was before any bookmark was added.
            m_BookMarkList.DropDownItems.Clear();
            m_BookMarkList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { m_472, m_473, toolStripSeparator5 });
        }

        private void OnCheckForUpdates(object sender, EventArgs e)
        {
            try
            {
                // The update dialog is created with false here and with true in GetLatestDatabase;
                // only an OK result leads to the version check.
                Form dlg = new oevSoftwareUpdate(false);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    XmlNode node = oevSoftwareUpdate.SUGLView.SelectSingleNode("version");
                    if (node != null)
                    {
                        // The server version text is compared with m_Version using string
                        // CompareTo, which compares character by character under the current
                        // culture rather than as numbers. A greater value opens the update form;
                        // otherwise the database is refreshed through CheckLatestDatabase and a
                        // message from the string table is shown.
                        if (node.InnerText.CompareTo(m_Version) > 0)
                        {
                            dlg = new oevSoftwareUpdateForm();
                            dlg.ShowDialog();                        
                        }
                        else
                        {
                            CheckLatestDatabase();
                            MessageBox.Show(GetString(369), GetString(368), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Any exception from the dialogs or the XML lookup is reported in a box instead of
                // leaving the handler.
                MessageBox.Show(x.Message, "Check for update", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnFindOpenGLDrivers(object sender, EventArgs e)
        {
            // Rows pair a vendor name with a driver page, and the final null row ends the scan.
            string[,] Vendors ={
                { "ATI Technologies Inc.","http://ati.amd.com/support/driver.html"},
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
                { null,null }
            };
            
            int index=0;
            string Vendor = GetStringFromIndex(358);
            // The first row whose name appears in the vendor string wins, so a shorter name listed
            // before a longer name that contains it catches that vendor first. A row with an empty
            // URL still ends the loop, and OpenUrl ignores it. The match is case-sensitive, and no
            // match opens nothing.
            while (Vendors[index,0]!=null)
            {
                if (Vendor.Contains(Vendors[index,0]))
                {
                    OpenUrl(Vendors[index,1]);
                    break;
                }
                index++;
            }
        }

        private void OnCopyToClipboardExt(object sender, EventArgs e)
        {
            // Passing true to SetDataObject keeps the text on the clipboard after the application
            // exits.
            Clipboard.SetDataObject(this.m_TreeViewExt.SelectedNode.Text, true);
        }

        private void OnCopyToClipboardDb(object sender, EventArgs e)
        {
            string strLine = "";
            // Vendor, renderer and extension rows are joined in that order, each followed by CRLF.
            for (int i = 0; i < m_DbVendor.Items.Count; i++)
            {
              strLine += m_DbVendor.Items[i].ToString();
              strLine += "\r\n";
            }
            for (int i = 0; i < m_DbRenderer.Items.Count; i++)
            {
              strLine += m_DbRenderer.Items[i].ToString();
              strLine += "\r\n";
            }
            for (int i = 0; i < m_DbExtensions.Items.Count; i++)
            {
              strLine += m_DbExtensions.Items[i].ToString();
              strLine += "\r\n";
            }
            Clipboard.SetText(strLine);
        }
 
        /// <summary>
        /// Static completion callback with the AsyncCompletedEventHandler signature; it shows the
        /// ToString of the event args in a box.
        /// </summary>
        public static void MailSendCompleted(object sender, AsyncCompletedEventArgs e)
        {
              MessageBox.Show(e.ToString(), "Submit renderer", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Each renderer in the list is mapped to its context index, its report is written to disk,
        /// and that file is uploaded to the bucket named in the application settings. Failures are
        /// counted and their messages gathered, and a single summary dialog is shown at the end.
        /// </summary>
        private void SubmitByCloud()
        {
            int ErrorCount=0;
            string strError = "";
            for (int i = 0; i < this.m_RendererList.Items.Count; i++)
            {
                // The list position maps to the context's renderer index, as GetRendererIndex maps the selection.
                int renderer = (int)m_RendererIndex[i];
                string Filename = GetReportFilename(renderer);
                // Renderers whose report filename contains "null" are skipped without writing,
                // uploading or counting an error.
                if (!Filename.Contains("null"))   // if not null
                {
                    // The report must be saved before the upload because PutObject reads the file
                    // from this path.
                    Win32.oevSaveReport(Filename, renderer);
                    // Get your AWS credentials from http://aws.amazon.com/account/.
                    string awsAccessKey = System.Configuration.ConfigurationManager.AppSettings["AWSAccessKey"];
                    // The settings are read again for each renderer; a missing key yields null
                    // here.
                    string awsSecretKey = System.Configuration.ConfigurationManager.AppSettings["AWSSecretKey"];
                    string bucketName = System.Configuration.ConfigurationManager.AppSettings["AWSBucket"];

                    // Amazon S3 client object for bucket operations.
                    using (Amazon.S3.AmazonS3 client = Amazon.AWSClientFactory.CreateAmazonS3Client(awsAccessKey, awsSecretKey))
                    {

                        try
                        {
                            // Container for parameters required by PutObject.
                            var request = new Amazon.S3.Model.PutObjectRequest();
                            // Set the file path of the file to upload.
                            request.WithFilePath(@Filename);
                            // Destination bucket.
                            request.WithBucketName(bucketName);
                            // Key name that needs to be unique across many buckets.
                            request.WithKey(Path.GetFileName(Filename));
                            // PUT object into bucket.
                            using (Amazon.S3.Model.S3Response response = client.PutObject(request))
                            {
                                System.Diagnostics.Debug.WriteLine(string.Format("Successfully added file to S3."));
                            }

                        }
                        catch (Amazon.S3.AmazonS3Exception amazonS3Exception)
                        {
                            // ErrorCount counts failed uploads across all renderers. The success box appears
                            // only when none failed, and also when there were no renderers at all.
                            ErrorCount++;
                            // These two error codes point to bad credentials and get a fixed hint;
                            // any other S3 error appends its own message.
                            if (amazonS3Exception.ErrorCode != null &&
                                (amazonS3Exception.ErrorCode.Equals("InvalidAccessKeyId") ||
                                amazonS3Exception.ErrorCode.Equals("InvalidSecurity")))
                            {
                                strError += "Please check the provided AWS Credentials.";
                                strError += "If you haven't signed up for Amazon S3, please visit http://aws.amazon.com/s3";

                            }
                            else
                            {
                                strError += "An error occurred with the message " + amazonS3Exception.Message + " when writing an object ";
                            }
                        }
                        catch (Exception ex)
                        {
                            strError = ex.Message;
                            ErrorCount++;
                        }
                    }
                }

            }
            if (ErrorCount==0) cTaskDialog.ShowTaskDialogBox( "Submitting OpenGL report.", "Reports have been uploaded with success.", "The content of extensions has been submitted anonymously to a server. Thanks", "", "", "", "", "", eTaskDialogButtons.Close, eSysIcons.Information, eSysIcons.Question);
            else cTaskDialog.ShowTaskDialogBox( "Submitting OpenGL report.", "Error during submission.", strError, "", "", "", "", "", eTaskDialogButtons.Close, eSysIcons.Question, eSysIcons.Question);
        }
            
        private void OnSubmitRenderer(object sender, EventArgs e)
        {
            if (!DoNotRemindPrivacy)
            {
            // The task dialog offers Submit and Cancel as command buttons plus a verification
            // checkbox.
            DialogResult result = cTaskDialog.ShowTaskDialogBox( "Submitting OpenGL report.", "Submitting OpenGL report.",
                "The content of extensions will be submitted anonymously to a server.", "No email or user information will be transfered.", "", "Do not ask again", "", "Submit|Cancel", eTaskDialogButtons.None, eSysIcons.Information, eSysIcons.Question);
            // The "Do not ask again" state is stored whichever button was pressed, before the
            // result box of SubmitByCloud replaces it. Once DoNotRemindPrivacy is true, this handler
            // submits without asking.
            DoNotRemindPrivacy = cTaskDialog.VerificationChecked;
            // Only an OK result with command button 0, which is Submit, uploads; Cancel or closing
            // the dialog sends nothing.
            if (result == System.Windows.Forms.DialogResult.OK)
                if (cTaskDialog.CommandButtonResult == 0)
                    SubmitByCloud();
            }
            else
                SubmitByCloud();
        }

        public static string Replace2(string str, string strDuplicated)
        {
            int first = str.IndexOf(strDuplicated);
            int second = str.IndexOf(strDuplicated, first + 1);
            // Assumes strDuplicated is two characters long and occurs at least twice in str. The
            // middle length, second - first - 2, is the text between the two markers. With
            // "a %s b %s c", first=2 and second=7, so the parts are "a ", Substring(4, 3) = " b "
            // and Substring(9) = " c", giving "a {0} b {1} c".
            return str.Substring(0, first) + "{0}" + str.Substring(first + 2, second - first - 2) + "{1}" + str.Substring(second + 2);
        }

        /// <summary>
        /// Builds the text from every item node in document order, and the result is assigned to a
        /// RichTextBox's Rtf, so together the pieces must form RTF. STR appends value as it is,
        /// LOCAL appends the string-table text for value, STR2 fills two %s markers with text and
        /// text2, and 1I and 1S fill %d or %s with text. Any other type adds nothing.
        /// </summary>
        public static string ConvertRtf(string szText)
        {
            System.Xml.XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(szText);
            string str="";

            XmlNodeList arr = Doc.SelectNodes("//item");
            foreach (XmlNode n in arr)
            {
                switch (n.Attributes["type"].Value)
                {
                    case "STR": str += n.Attributes["value"].Value; break;
                    case "LOCAL": str += GetString(int.Parse(n.Attributes["value"].Value)); break;
                    case "STR2":
                        {
                            string s0 = GetString(int.Parse(n.Attributes["value"].Value));
                            string s1 = n.Attributes["text"].Value;
                            string s2 = n.Attributes["text2"].Value;
                            str += string.Format(Replace2(s0, "%s"), s1, s2);
                        } break;
                    case "1I":
                        {
                            string s0 = GetString(int.Parse(n.Attributes["value"].Value));
                            // Every %d becomes {0}, so a table string with "Found %d items" and
                            // text "12" gives "Found 12 items", and several markers would all
                            // repeat the same value.
                            string s = s0.Replace("%d", "{0}");
                            string s1 = n.Attributes["text"].Value;
                            str += string.Format(s, s1);
                        }
                        break;
                    case "1S":
                        {
                            string s0 = GetString(int.Parse(n.Attributes["value"].Value));
                            string s = s0.Replace("%s", "{0}");
                            string s1 = n.Attributes["text"].Value;
                            str += string.Format(s, s1);
                        }
                        break;
                }
            }
            return str;
        }

        private void FillReport()
        {
            // The report subtree is the item with text_id 192; without it the rich text box is
            // emptied.
            XmlNode iNode = m_DocMain.SelectSingleNode("//item[@text_id=\"" + 192 + "\"]");
            if (iNode != null)
            {
                System.Xml.XmlDocument d = new XmlDocument();
                // A node from one XmlDocument cannot be appended to another, so it is imported
                // deeply first; the new document's //item query then includes that imported root
                // as well as its descendants.
                XmlNode n = d.ImportNode(iNode,true);
                d.AppendChild(n);
                FillTree(treeView1, d.SelectNodes("//item"));
                // The report text is fetched for the renderer that is currently selected, so it is
                // refreshed each time SetPage shows page 5.
                richTextBox1.Rtf = oevMain.ConvertRtf(ClientGetReport(GetRendererIndex()));
            }
            else richTextBox1.Rtf = "";
        }
        #region Navigation
       private void OnHome(object sender, System.EventArgs e)
	   {
	       // Home shows the summary view.
	       OnSummary(sender,e);
	   }
        #endregion
        #region Sets
        /// <summary>
        /// A new Font is built on each call from the system default family and size, with only the
        /// style changing.
        /// </summary>
        void SetBold(System.Windows.Forms.Label iLink,Boolean bEnable)
        {
            if (bEnable)
                iLink.Font = new Font(SystemFonts.DefaultFont.FontFamily, SystemFonts.DefaultFont.Size, FontStyle.Bold);
            else
                iLink.Font = new Font(SystemFonts.DefaultFont.FontFamily, SystemFonts.DefaultFont.Size, FontStyle.Regular);
        }

        void SetActive(LinkLabel iLink,Boolean bEnable)
        {
            // The active page link looks visited and is always underlined; the others are
            // underlined only on hover.
            iLink.LinkVisited = bEnable;
            if (bEnable)
                iLink.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline; 
            else
                iLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline; 
        }

        #endregion
        /// <summary>
        /// Any negative page becomes 5 and any page above 5 becomes 0, so next and previous wrap
        /// around. All tabs are removed and only the chosen one is added back, after its fill
        /// method runs, so each visit to pages 1 to 5 refills that page.
        /// </summary>
        private void SetPage(int page)
        {
            m_TabControl.TabPages.Clear();
            if (page<0) page=5;
            if (page>5) page=0;

            // Exactly one of the six links is marked active, in page order 0 to 5.
            SetActive(m_412,page==0);
            SetActive(m_141,page==1);
            SetActive(m_420,page==2);
            SetActive(m_270,page==3);
            SetActive(m_295,page==4);
            SetActive(m_144,page==5);

            switch(page)
            {
                case 0: { m_TabControl.TabPages.Add(CMainTab); } break;
                case 1: { FillExtensions(); m_TabControl.TabPages.Add(CExtensionsTab); } break;
                case 2: { FillPixelFormat(); m_TabControl.TabPages.Add(CPixelFormatTab); } break;
                case 3: { FillRenderingTests(); m_TabControl.TabPages.Add(CRenderTestTab); } break;
                case 4: { FillDatabase(0); m_TabControl.TabPages.Add(CDatabaseTab);} break;
                case 5: { FillReport(); m_TabControl.TabPages.Add(CTabReport); } break;
            }

            // m_Page is set only after the fill call, so during a fill it still holds the previous
            // page.
            m_Page = page;
        }

       private void OnNextPage(object sender, System.EventArgs e)
       {
           // SetPage handles the wrap from page 5 to page 0, and the handler below goes from page
           // 0 to page 5.
           SetPage(m_Page+1);
       }

       private void OnPrevPage(object sender, System.EventArgs e)
       {
           SetPage(m_Page-1);
       }

       private void OnReport(object sender, System.EventArgs e)
       {
           SetPage(5);
       }

       private void OnZalvarexVR(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
       {
       }

	  private void OnGetDirectX(object sender, EventArgs e)
	  {
		// Opens a fixed download page with the desktop opener.
		OpenUrl("http://www.microsoft.com/downloads/details.aspx?familyid=2da43d38-db71-4c1b-bc6a-9b6652cd92a3&displaylang=en");
	  }

       /// <summary>
       /// On OK the extensions are reloaded and the current renderer is applied again; the method
       /// returns true whether or not the dialog was accepted.
       /// </summary>
       private Boolean GetLatestDatabase()
       {
           Form dlg = new oevSoftwareUpdate(true);
           if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
           {
               LoadExtensions();
               SetRenderer(m_Assembly, GetRendererIndex(), false);
           }
           return true;
       }

       private Boolean CheckLatestDatabase()
       {
           // bSpam limits this to one run per form instance: the first call sets it after the
           // message, and each later call returns false without opening the dialog.
           if (bSpam) return false;
           if (GetLatestDatabase())
            {
               MessageBox.Show("Database was re-downloaded from the server.", "Check for update", MessageBoxButtons.OK, MessageBoxIcon.Information);
               bSpam = true;
           }
           return true;
       }

       private void OnFormShown(object sender, EventArgs e)
       {
           // When m_DatabaseUpdate is 1 and the reminder setting is on, the information dialog
           // runs. Yes submits the renderer, and any result except No saves the database to the
           // extensions file, so Yes saves as well. Otherwise the reminder setting is turned back
           // on.
           if (m_DatabaseUpdate == 1)
           {
               if (Properties.Settings.Default.RemindUpdateRenderer)
               {
                   Form dlg = new oevInformation();
                   dlg.ShowDialog();
                   if (dlg.DialogResult == DialogResult.Yes)
                       OnSubmitRenderer(sender, e);
                   if (dlg.DialogResult != DialogResult.No)
                       Win32.oevClientSaveDatabase(GetExtensionsFilename());
               }
           }
           else
           {
               Properties.Settings.Default.RemindUpdateRenderer = true;
           }
       }

       private void m_SubmitRenderer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
       {
           // Sets this form's DialogResult to Yes; for a form shown with ShowDialog, that also
           // closes it.
           this.DialogResult = DialogResult.Yes;
       }

       private void OnPrint(object sender, EventArgs e)
       {
       }

       private void OnZalvarex(object sender, EventArgs e)
       {
           OpenUrl("http://www.vendor.example/glview/");
       }

       private void OnChangeFilterFreq(object sender, EventArgs e)
       {
           // Page 2 takes the filter from checkBox1 and every other page from checkBox3; both
           // refill the same two lists.
           if (m_Page==2)
                FillDisplayMode(checkBox1.Checked);
           else
                FillDisplayMode(checkBox3.Checked);
       }

       private void m_TreeViewExt_MouseDown(object sender, MouseEventArgs e)
       {
            // Selecting the node under the pointer on mouse down means a right click also selects
            // it, and the embedded browser follows the selection; a click on empty space finds no
            // node and changes nothing.
            TreeNode tn = m_TreeViewExt.GetNodeAt(e.Location);
            if (tn != null)
            {
                m_TreeViewExt.SelectedNode = tn;
                TreeNode Node = this.m_TreeViewExt.SelectedNode;
                if (Node != null)
                    OnUpdateWebPage(Node.Text);
            }
       }
       #region Load/Save
       private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
       {
            SaveFileDialog saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            saveFileDlg.Filter = "XML document (*.XML)|*.xml|All files (*.*)|*.*";
            // The suggested name is only the file part of the report filename for the current
            // renderer.
            saveFileDlg.FileName =Path.GetFileName(GetReportFilename(GetRendererIndex()));
            saveFileDlg.RestoreDirectory = true;

            if (saveFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The report is written to the chosen path and then opened with the system's
                // handler for that file type.
                Win32.oevSaveReport(saveFileDlg.FileName, GetRendererIndex());
                OpenUrl(saveFileDlg.FileName);
            }
       }

       private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
       {
            OpenFileDialog openFileDlg = new System.Windows.Forms.OpenFileDialog();
            openFileDlg.Filter = "XML document (*.XML)|*.xml|All files (*.*)|*.*";
            openFileDlg.RestoreDirectory = true;

            if (openFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The file is loaded into slot 0, and the renderer list is replaced by one
                // disabled entry named after the file, so renderer 0 refers to the loaded report.
                Win32.oevLoadReport(openFileDlg.FileName, 0);
                this.m_RendererList.Enabled= false;
                this.m_RendererList.Items.Clear();
                this.m_RendererList.Items.Add(Path.GetFileName(openFileDlg.FileName));

                SetRenderer(m_Assembly, 0, false);
                // m_270 is the link for page 3, the rendering tests, which is hidden while a
                // loaded report is shown.
                m_270.Visible = false;
            }
       }
       #endregion
       private void OnAbout(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
       {
           Form dlg = new oevAbout();
           dlg.ShowDialog();
       }

       private void OnGetiPhone(object sender, LinkLabelLinkClickedEventArgs e)
       {
         // The URL comes from m_Strings at key 407 and passes through OpenUrl's length check.
         string url = m_Strings[407] as string;
         OpenUrl(url);
       }

       protected override void Dispose(bool disposing)
       {
           // Designer components are disposed only on an explicit Dispose, not from a finalizer,
           // and the base form is disposed in both cases.
           if (disposing && components != null)
               components.Dispose();
           base.Dispose(disposing);
       }
   }
}

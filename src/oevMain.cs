/*
 * Main window of an OpenGL extensions viewer, holding shared state in static fields that other
 * code reads: the XML documents, the string table, the assembly and a `Singleton` pointer to the
 * form. Data comes from native calls in `Win32`, each returning a pointer to an ANSI string that a
 * thin wrapper turns into a managed string. The constructor must run before the static path
 * helpers, because it sets `AppDataPath`. A combo-box position maps to a renderer id through
 * `m_RendererIndex`. `FillTree` turns XML `item` nodes into a `TreeView` and collects searchable
 * node texts, which `FillExtensions` feeds into the search box's autocomplete.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection.Emit;
using System.Management;
using System.Xml;
using System.Security.Policy;
using System.CodeDom;
using System.CodeDom.Compiler;
using Toolbox;
using Toolbox.Windows.Forms;
using Renderers;
using ICSharpCode.SharpZipLib.Zip;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon;
using Microsoft.Win32;    

namespace openglex 
{
	public partial class oevMain : System.Windows.Forms.Form 
	{
		// The version of the program
		private string				m_Version;
		private string				m_FullVersion;

		// XML main document
		public	static XmlDocument	m_Document;
		/// <summary>
		/// `GetStringFromIndex2` looks up `item` nodes by `text_id` in this document, as
		/// `GetStringFromIndex` does in `m_DocExt`.
		/// </summary>
		public	static XmlDocument	m_DocMain;
		public static XmlDocument	m_DocExt;
		public static XmlDocument	m_DocMonitor;
		public static XmlDocument	m_DocDisplay;
		public static XmlDocument	m_DocPixelFormat;
		// Mask of valid renderers
		public static int			ValidMaskRenderer;
		// Strings
		public static ArrayList		m_Strings;
		/// <summary>
		/// Set in the constructor from the form's own type and used to read the embedded icon
		/// strip.
		/// </summary>
		public static Assembly		m_Assembly;
		// Data folder and startup directory
		private static string		AppDataPath; 
		/// <summary>
		/// Captured in the constructor from the working directory at startup, before anything can
		/// change it.
		/// </summary>
		private static string		StartupDirectory; 
		// Renderer Index
		private ArrayList			m_RendererIndex;
		// Database
		private	int					m_DatabaseUpdate			= 0;
		/// <summary>
		/// Set first thing in the constructor, before `InitializeComponent`, so it points at the
		/// form even while the controls are being built.
		/// </summary>
		public static oevMain		Singleton = null;

		/// <summary>
		/// Maps a tree node's text to the first `TreeNode` that had it. `FillTree` rebuilds it on
		/// every call, so it only reflects the last tree filled.
		/// </summary>
		private Hashtable			m_StringToTree;
		private PropertyBag			m_PropertyBag;

		private ArrayList			m_RendererStrings;

		private	int					m_LastDbFillMode			= 0;
		static TypeConverter.StandardValuesCollection m_PixelFormatCollection;
		static TypeConverter.StandardValuesCollection m_MultiSampleCollection;
		static TypeConverter.StandardValuesCollection m_TextureLODCollection;
		static TypeConverter.StandardValuesCollection m_AnisotropyCollection;
		private ArrayList			DisplayToArray;

		private ToolStripMenuItem m_DbExtName1 = new ToolStripMenuItem();
		private ToolStripMenuItem m_DbExtName2 = new ToolStripMenuItem();

		private gvRenderingTestCaps m_Tests = new gvRenderingTestCaps();
		private string m_szLastURL;
		private string m_szLastExt;
		private int	 m_Page;
		private bool bSpam = false;

		#region Windows Forms

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_421;
		private System.Windows.Forms.Label m_414;
		private System.Windows.Forms.LinkLabel m_295;
		private System.Windows.Forms.LinkLabel m_270;
		private System.Windows.Forms.LinkLabel m_368;
		private System.Windows.Forms.LinkLabel m_417;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabPage CMainTab;
		private System.Windows.Forms.Label m_Monitor;
		private System.Windows.Forms.Label m_426b;
		private System.Windows.Forms.Label m_Renderer;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label m_l425;
		private System.Windows.Forms.Label m_425;
		private System.Windows.Forms.Label m_413;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TabPage CExtensionsTab;
		private System.Windows.Forms.Label m_OS;
		private System.Windows.Forms.Label m_CoreVersion;
		private System.Windows.Forms.TreeView m_TreeViewExt;
		private System.Windows.Forms.LinkLabel m_412;
		private System.Windows.Forms.LinkLabel m_141;
		private System.Windows.Forms.LinkLabel m_420;
		private System.Windows.Forms.TabPage CPixelFormatTab;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label m_142c;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label m_143c;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.ComboBox m_DeviceList;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.TabPage CRenderTestTab;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label m_270b;
		private System.Windows.Forms.TabPage CDatabaseTab;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Toolbox.Windows.Forms.ListBoxIcon m_DbExtensions;
		private Toolbox.Windows.Forms.ListBoxIcon m_DbRenderer;
		private Toolbox.Windows.Forms.ListBoxIcon m_DbVendor;
		private System.Windows.Forms.ListBox m_DisplayList;
		private System.Windows.Forms.ToolStrip m_ToolStrip;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.Label m_Driver;
		private System.Windows.Forms.Label m_478c;
		private System.Windows.Forms.Label m_DesktopMode;
		private System.Windows.Forms.LinkLabel m_429;
		private System.Windows.Forms.LinkLabel m_415;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label m_474;
		private System.Windows.Forms.PropertyGrid propertyGrid2;
		private System.Windows.Forms.ComboBox m_TestList;
		private Toolbox.Windows.Forms.SidebarPanel panel1;
		private System.Windows.Forms.LinkLabel m_156;
		private System.Windows.Forms.ComboBox m_DbFilter;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ContextMenuStrip m_ContextMenuDb;
		private System.Windows.Forms.ToolStripMenuItem m_CopyToClipboard2;
		private System.Windows.Forms.ContextMenuStrip m_ContextMenuExt;
		private System.Windows.Forms.ToolStripMenuItem expandAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem collapseAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
		private System.Windows.Forms.ComboBox m_DisplayListTest;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem m_DbOpenGL;
		private System.Windows.Forms.ToolStripMenuItem m_DbNvidia;
		private System.Windows.Forms.ToolStripMenuItem m_DbDelphi3D;
		private System.Windows.Forms.ToolStripMenuItem m_DbGoogle;
		private System.Windows.Forms.ToolStripMenuItem m_DbApple;
		private System.Windows.Forms.ComboBox m_DeviceListTest;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label m_213;
		private System.Windows.Forms.CheckBox m_All;
		private System.Windows.Forms.Button m_PlayWav;
		private System.Windows.Forms.Label m_212c;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label m_141c;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.ToolStripSplitButton m_BookMarkList;
		private System.Windows.Forms.ToolStripMenuItem m_472;
		private System.Windows.Forms.ToolStripMenuItem m_473;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.CheckBox m_Fs;
		private System.Windows.Forms.ToolStripMenuItem m_CopyToClipboard3;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TabPage CTabReport;
		private System.Windows.Forms.Label m_CoreVersion2;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Label m_144b;
		private System.Windows.Forms.LinkLabel m_144;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.Label m_424;
		private System.Windows.Forms.Label m_416;
		private System.Windows.Forms.Label m_419;
		private System.Windows.Forms.Label m_428;
		private System.Windows.Forms.Label m_Status;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.Label m_426;
		private System.Windows.Forms.Label m_427;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.LinkLabel m_430;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label m_423;
		private System.Windows.Forms.Label m_Processor;
		private Toolbox.Windows.Forms.SimpleTabControl m_TabControl;
		private System.Windows.Forms.Label m_AdapterRAM;
		private System.Windows.Forms.Label m_422;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.ToolStripDropDownButton toolStripButton4;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private Toolbox.Windows.Forms.ToolStripComboBox m_RendererList;
		private System.Windows.Forms.ToolStripMenuItem m_DbKhronos;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel m_159;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label m_192;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.WebBrowser webBrowser1;

		#endregion

		#region Extensions database flags
		/// <summary>
		/// Each flag is a distinct power of two, so several can be OR-ed into one int and tested
		/// with a bitwise AND.
		/// </summary>
		private const int	RENDERER_GDI			= 1;
		private const int	RENDERER_2_0			= 2;
		private const int	RENDERER_3_0			= 4;
		private const int	RENDERER_3_1			= 8;
		private const int	RENDERER_3_2			= 16;
		private const int	RENDERER_3_3			= 32;
		private const int	RENDERER_4_0			= 64;
		private const int	RENDERER_4_1			= 128;
		private const int	RENDERER_4_2			= 256;
		#endregion

		#region OpenGL OpenGL Renderer Caps database flags
		/// <summary>
		/// Option bits are built as shifts, so each constant has exactly one bit set and they
		/// combine into one mask.
		/// </summary>
		private const int	WGLDIAG_OPTION_ANISO				= 1 << 0;
		private const int	WGLDIAG_OPTION_MULTISAMPLE			= 1 << 1;
		private const int	WGLDIAG_OPTION_PBUFFER				= 1 << 2;
		private const int	WGLDIAG_OPTION_MULTISAMPLEHINT		= 1 << 3;
		private const int	WGLDIAG_OPTION_LODBIAS				= 1 << 4;
		private const int	WGLDIAG_OPTION_FOG					= 1 << 5;
		private const int	WGLDIAG_OPTION_FBO					= 1 << 6;
		private const int	WGLDIAG_OPTION_ARGB					= 1 << 7;
		private const int	WGLDIAG_OPTION_FB_FLOAT32			= 1 << 8;
		private const int	WGLDIAG_OPTION_CLIP_PLANE			= 1 << 10;
		private const int	WGLDIAG_OPTION_FS					= 1 << 11;
		private const int	WGLDIAG_OPTION_VSYNC				= 1 << 12;
		private const int	WGLDIAG_OPTION_TRANSPARENCY			= 1 << 13;
		#endregion

		/// <summary>
		/// Plain sequential ids from 0 to 6, not bit flags, so only one can be chosen at a time.
		/// </summary>
		private const int	GV_DB_SGI							= 0;
		private const int	GV_DB_NVIDIA						= 1;
		private const int	GV_DB_DELPHI3D						= 2;
		private const int	GV_DB_GOOGLE						= 3;
		private const int	GV_DB_APPLE							= 4;
		private const int	GV_DB_KHRONOS						= 5;
		private const int	GV_DB_ZALVAREX						= 6;

		/// <summary>
		/// Turns the selected position in `m_RendererList` into a renderer id via
		/// `m_RendererIndex`. With no selection it returns 0, and a position past the end of the
		/// table is returned unchanged. With a table of [0,1,3,4], position 2 gives 3 and position
		/// 6 gives 6.
		/// </summary>
		private int GetRendererIndex()
		{
			if (m_RendererList.SelectedIndex < 0)
				return 0;
			if (m_RendererList.SelectedIndex >= m_RendererIndex.Count)
				return m_RendererList.SelectedIndex;

			return (int)m_RendererIndex[m_RendererList.SelectedIndex];
		}
		private bool IsCoreProfile()
		{
			// Any renderer id above 1 counts as a core profile, so ids 0 and 1 do not.
			return GetRendererIndex() > 1;
		}

		/// <summary>
		/// Inverse of `GetRendererIndex`: it finds the list position whose table entry equals
		/// `value`. A value not less than the table's Count is returned as is, before the table is
		/// searched. With [0,1,3,4], value 3 gives position 2, and a value missing from the table
		/// gives 0.
		/// </summary>
		private int SetRendererIndex(int value)
		{
			if (value >= m_RendererIndex.Count)
				return value;

			for (int i=0;i<m_RendererIndex.Count;i++)
			{
				int index = (int)m_RendererIndex[i];
				if (index == value)
					return i;
			}

			return 0;
		}

		#region XML Helpers
		/// <summary>
		/// Builds the path from `AppDataPath`, so it returns only "\extensions.xml" until the
		/// constructor has set that field.
		/// </summary>
		public static string GetExtensionsFilenameAlt()
		{
			string filename = "extensions.xml";

			return AppDataPath + "\\" + filename;
		}
		
		/// <summary>
		/// Picks between the relative "extensions.xml" and the copy under `AppDataPath`. The later
		/// copy is returned only when its last-write time is strictly newer, so on a tie the
		/// relative name wins. With no `AppDataPath` copy, the relative name is resolved against
		/// the current directory. Any exception falls back to the bare relative name.
		/// </summary>
		public static string GetExtensionsFilename()
		{		
			string filename = "extensions.xml";

			try
			{
				string filename2 = GetExtensionsFilenameAlt();
				
				if (File.Exists(filename2) == true)
				{
					// `File.GetLastWriteTime` does not throw for a missing file; it returns a
					// fixed earliest date, so a missing local file loses the comparison.
					DateTime time1 = File.GetLastWriteTime(filename);
					DateTime time2 = File.GetLastWriteTime(filename2);
					
					if (time1 < time2)
						return filename2;
					else 
						return filename;
				}
				else
				{
					return Path.GetFullPath(filename);
				}
			}
			catch
			{
				return filename;
			}
		}	

		/// <summary>
		/// Always returns the same relative name; no language choice is made.
		/// </summary>
		public static string GetLanguageFilename()
		{			
			// Choose language
			string filename = "Localizable.strings";

			return filename;
		}	
		#endregion

		#region Log

		private	string	GetErrorMessage()
		{
			// The native call owns the returned buffer. `Marshal.PtrToStringAnsi` copies it into a
			// managed string and yields null for a zero pointer.
			IntPtr	ptr = Win32.gvReportGetLogFile();
			return Marshal.PtrToStringAnsi(ptr);
		}
		private string GetReportFilename(int index)
		{
			// Same native entry point as `GenerateReport`, with the folder fixed to `AppDataPath`.
			IntPtr	ptr = Win32.oevGenerateReport(AppDataPath,index);

			return Marshal.PtrToStringAnsi(ptr);
		}

		#endregion

		#region Client API
		/// <summary>
		/// Every `Client*` wrapper below follows the same pattern: one native call returning a
		/// null-terminated ANSI string, copied into a managed string. The renderer argument is an
		/// id as returned by `GetRendererIndex`, not a list position.
		/// </summary>
		private string ClientGetMainTree(int renderer)
		{
			IntPtr	ptr = Win32.oevClientGetMainTree(renderer);
			return Marshal.PtrToStringAnsi(ptr);
		}
		private string ClientGetCapsAndExtTree(int renderer)
		{
			IntPtr	ptr = Win32.oevClientGetCapsAndExtTree(renderer);
			return Marshal.PtrToStringAnsi(ptr);
		}
		private string ClientGetMonitorList()
		{
			IntPtr	ptr = Win32.oevClientGetMonitorList();
			return Marshal.PtrToStringAnsi(ptr);
		}

		private string GetRenderingTests()
		{
			IntPtr ptr = Win32.oevGetRenderingTests();
			return Marshal.PtrToStringAnsi(ptr);
		}

		private string ClientGetDisplayModeList(string a)
		{
			IntPtr ptr = Win32.oevClientGetDisplayModeList(a);
			return Marshal.PtrToStringAnsi(ptr);
		}
		private string ClientGetPixelFormats(int i)
		{
			IntPtr buffer = Win32.oevClientGetPixelFormats(i);
			return Marshal.PtrToStringAnsi(buffer);
		}

		private string GetVendorFromExtension(string a)
		{
			IntPtr buffer = Win32.gvGetVendorFromExtension(a);
			return Marshal.PtrToStringAnsi(buffer);
		}
		
		private string CreateExtensionLinkExt(string a,int b)
		{
			IntPtr buffer = Win32.gvCreateExtensionLinkExt(a,b);
			return Marshal.PtrToStringAnsi(buffer);
		}

		/// <summary>
		/// Unlike `GetReportFilename`, the caller picks the folder passed to the native report
		/// generator.
		/// </summary>
		private string GenerateReport(string s,int i)
		{
			IntPtr ptr = Win32.oevGenerateReport(s,i);
			return Marshal.PtrToStringAnsi(ptr);
		}
		private string ClientGetReport(int a)
		{
			IntPtr ptr = Win32.oevClientGetReport(a);
			return Marshal.PtrToStringAnsi(ptr);
		}
		#endregion

		#region Database
		
		/// <summary>
		/// Shows the detection dialog modally and reads its result only after it closes. Yes sets
		/// `m_DatabaseUpdate` to 1 and shows `m_Status`; any other result sets 0 and hides it. The
		/// method always returns 0.
		/// </summary>
		private int LoadExtensions()
		{
			// Detect

			Form form = new oevDetect();
			form.ShowDialog();
			if (form.DialogResult == DialogResult.Yes)
				m_DatabaseUpdate = 1;
			else 
				m_DatabaseUpdate = 0;

			if (m_DatabaseUpdate != 0)
			{
				m_156.Enabled	 = true;

				m_Status.Visible = true;
			}
			else
			{
				m_156.Enabled = true;
				m_Status.Visible = false;
			}

			return 0;
		}
		#endregion

		public oevMain()
		{
			Singleton = this;
			
			// Controls must exist before the code below sets fonts, images and event handlers on
			// them.
			InitializeComponent();
			
			Type t = this.GetType();
			m_Assembly = Assembly.GetAssembly(t);

			m_Version		= Application.ProductVersion;
			m_FullVersion	= m_Version + " Build "+Assembly.GetExecutingAssembly().GetName().Version.ToString();

			// Form title
			this.Text = "OpenGL Extensions Viewer " + Application.ProductVersion;

			string[] resNames = m_Assembly.GetManifestResourceNames();

			// Load image list
			Stream image		= m_Assembly.GetManifestResourceStream("openglex.Resources.icons.bmp");
			Bitmap icons		= new Bitmap(image);				
			// `AddStrip` cuts the bitmap into images as wide as the list's `ImageSize`, so the
			// strip's width must be a multiple of it.
			imageList1.Images.AddStrip(icons);

			Console.WriteLine(ATI.Catalyst.Version);

			// Static fields set here are shared by every instance and by the static helpers such
			// as `GetExtensionsFilenameAlt`.
			AppDataPath = Application.CommonAppDataPath;
			StartupDirectory	= Directory.GetCurrentDirectory();

			// On Vista or later the form switches to Segoe UI, and the glass frame is extended
			// only when composition is both supported and enabled.
			if (WMI.IsVista == true)
			{
				this.Font = new Font("Segoe UI",9.0f,FontStyle.Regular,GraphicsUnit.Point,((Byte)(0)));

				m_413.Font = new Font("Segoe UI",11.25f,FontStyle.Regular,GraphicsUnit.Point,((Byte)(0)));

				m_CoreVersion2.Font = new Font("Segoe UI",9.0f,FontStyle.Bold,GraphicsUnit.Point,((Byte)(0)));
				m_CoreVersion.Font = new Font("Segoe UI",9.0f,FontStyle.Bold,GraphicsUnit.Point,((Byte)(0)));

				// On Vista, add the glass effect
				if (GlassUtility.IsGlassSupported && GlassUtility.IsGlassEnabled) 
				{
					m_ToolStrip.Renderer = new WindowsVistaRenderer();
					m_ToolStrip.BackColor = Color.Black;

					// Glass is extended down to the toolbar's bottom edge; the black back color
					// lets the glass show through.
					GlassUtility.ExtendGlass(this, new Padding (0, m_ToolStrip.Bounds.Bottom,0,0 ),Color.Black);
				}
			}
			else 
			{
				// On older systems only the two version labels change, becoming bold versions of
				// the default system font.
				m_CoreVersion.Font = new Font(SystemFonts.DefaultFont.FontFamily, SystemFonts.DefaultFont.Size, FontStyle.Bold, GraphicsUnit.Point,((Byte)(0)));
				m_CoreVersion2.Font = new Font(SystemFonts.DefaultFont.FontFamily, SystemFonts.DefaultFont.Size, FontStyle.Bold, GraphicsUnit.Point,((Byte)(0)));
			}

			SetBold(m_421,true);
			SetBold(m_414,true);

			// These two menu items are created in code, not in the designer, so their handlers are
			// attached here.
			m_DbExtName1.Click += new EventHandler(OnSearchFromDatabase);
			m_DbExtName2.Click += new EventHandler(OnSearchFromDatabase2);
		}

		/// <summary>
		/// Re-applies or removes the toolbar's glass look whenever desktop composition is switched,
		/// so the form matches the current DWM state. Hidden forms are skipped. Every message,
		/// handled or not, still goes to `base.WndProc`.
		/// </summary>
		protected override void WndProc(ref Message msg)
		{
			switch (msg.Msg)
			{
			case Native.WM_DWMCOMPOSITIONCHANGED:
				if(Visible == true)
				{
					if(GlassUtility.IsGlassEnabled) 
					{
						m_ToolStrip.Renderer = new WindowsVistaRenderer();
						m_ToolStrip.BackColor = Color.Black;

						GlassUtility.ExtendGlass(this, new Padding (0, m_ToolStrip.Bounds.Bottom,0,0 ),Color.Black);
					}
					else
					{
						// Without glass the toolbar reverts to the standard professional renderer
						// on white.
						m_ToolStrip.Renderer = new ToolStripProfessionalRenderer();
						m_ToolStrip.BackColor = Color.White;
					}
				}
				break;
			}
	
			base.WndProc (ref msg);
		}

		/// <summary>
		/// The string table starts at id 99, so id 99 reads element 0 and id 105 reads element 6.
		/// An id below 99 gives a negative index, which throws.
		/// </summary>
		public static string GetString(int index)
		{
			return (string)m_Strings[index-99];
		}

		public static string GetStringFromIndex(int index)
		{
			// The id is inserted into an XPath query matching any `item` whose `text_id` attribute
			// equals it. A matching node must carry a `text` attribute, or `.Value` throws. When
			// no node matches, an empty string is returned.
			XmlNode node = m_DocExt.SelectSingleNode("//item[@text_id=\""+index+"\"]");

			if (node != null)
				return node.Attributes["text"].Value;
			else 
				return "";
		}

		public static string GetStringFromIndex2(int index)
		{
			XmlNode node = m_DocMain.SelectSingleNode("//item[@text_id=\""+index+"\"]");

			if (node != null)
				return node.Attributes["text"].Value;
			else 
				return "";
		}

		/// <summary>
		/// Builds the tree in one pass over `xItems`, relying on document order so that each XML
		/// parent is converted before its children. `nodeHashTable` maps every `XmlNode` to its
		/// `TreeNode`. An item whose XML parent is not `tree` and was not converted becomes a root.
		/// It returns the distinct texts of non-root nodes for search.
		/// </summary>
		private ArrayList FillTree(TreeView xTree,XmlNodeList xItems)
		{
			ArrayList	arrayToReturn	= new ArrayList();
			ArrayList	arrayRoots		= new ArrayList();
			Hashtable	nodeHashTable	= new Hashtable();

			if (m_StringToTree != null)
				m_StringToTree.Clear();

			// A fresh table replaces the cleared one, so searches only find nodes from this call.
			m_StringToTree = new Hashtable();

			xTree.Nodes.Clear();
			
			foreach (XmlNode n in xItems)
			{
				bool	bSm			= true;
				
				TreeNode	node = new TreeNode();

				// Every item must carry numeric `image1` and `name` attributes, or the conversion
				// or lookup throws.
				int			imageIndex	= System.Convert.ToInt32(n.Attributes["image1"].Value);

		// The `name` attribute selects how the label is built from `text_id`, `text` and `value`
		// attributes. Unknown names show the name itself.
		switch (n.Attributes["name"].Value)
		{
		case "PUSH":
			node.Text = GetString(System.Convert.ToInt32(n.Attributes["text_id"].Value));
			break;
		case "PUSHS":
			node.Text = n.Attributes["text"].Value;
			break;
		case "PUSHSI":
			node.Text = n.Attributes["text"].Value + " (" + n.Attributes["value"].Value + ")";
			break;
		case "PUSHI":
			{
			int		nStringId		= System.Convert.ToInt32(n.Attributes["text_id"].Value);
			string	szValue			= n.Attributes["value"].Value;
			// For example, a string "Max textures" with `value` "8" becomes "Max textures (8)".
			node.Text = GetString(nStringId) + " (" + szValue + ")";
			}
			break;
		case "STR":
			node.Text = n.Attributes["text"].Value;
			bSm = true;
			break;
		case "STR2":
			node.Text = GetString(System.Convert.ToInt32(n.Attributes["text_id"].Value));
			// Every "%s" in the looked-up string is replaced by the item's `text` attribute.
			node.Text = node.Text.Replace("%s",n.Attributes["text"].Value);
			break;
		case "3I":
			node.Text = GetString(System.Convert.ToInt32(n.Attributes["text_id"].Value));
			// Any "%d" still left after `Replace2` becomes `{2}`, the third `String.Format` slot,
			// filled from `value2`.
			node.Text = Replace2(node.Text,"%d").Replace("%d","{2}");
			node.Text = String.Format(node.Text,
				n.Attributes["value0"].Value,
				n.Attributes["value1"].Value,
				n.Attributes["value2"].Value);
			break;
		case "2I":
			node.Text = GetString(System.Convert.ToInt32(n.Attributes["text_id"].Value));
			node.Text = Replace2(node.Text,"%d");
			node.Text = String.Format(node.Text,
				n.Attributes["value0"].Value,
				n.Attributes["value1"].Value);
			break;
		case "1I":
			{
			int nStringId		= System.Convert.ToInt32(n.Attributes["text_id"].Value);
			string szValue		= n.Attributes["value"].Value;
			node.Text			= GetString(nStringId);
			// Every "%d" is replaced by the same `value`, so a string with two "%d" shows the
			// value twice.
			node.Text			= node.Text.Replace("%d",szValue);
			}
			break;
		case "2F":
			node.Text = GetString(System.Convert.ToInt32(n.Attributes["text_id"].Value));
			node.Text = Replace2(node.Text,"%g");
			node.Text = String.Format(node.Text,
				n.Attributes["value0"].Value,
				n.Attributes["value1"].Value);
			break;
		case "1F":
			node.Text = GetString(System.Convert.ToInt32(n.Attributes["text_id"].Value));
			// Every "%g" is replaced directly with the `value` text, without number formatting.
			node.Text = node.Text.Replace("%g",n.Attributes["value"].Value);
			break;
		default:
			node.Text = n.Attributes["name"].Value;
			break;
		}

				node.SelectedImageIndex = node.ImageIndex = imageIndex;

				// The `XmlNode` is kept in `Tag` so handlers can reach the source attributes from
				// a selected tree node.
				node.Tag = n;
				nodeHashTable[n] = node;

				// Items directly under the document's `tree` element are always roots.
				if (n.ParentNode.Name != "tree")
				{
					TreeNode parent = (TreeNode)nodeHashTable[n.ParentNode];

					if (parent != null)
						parent.Nodes.Add(node);
					else 
					{
						xTree.Nodes.Add(node);
						arrayRoots.Add(node);
					}
				}
				else 
				{
					xTree.Nodes.Add(node);
					arrayRoots.Add(node);
				}

				if (bSm == true && node.Parent != null)
				{
					// Nodes with image index 32, or whose parent has it, are not added to the
					// search list.
					if (imageIndex != 32 && node.Parent.ImageIndex != 32)
					{
						// Only the first node with a given text is kept, so duplicate labels map
						// to their earliest node.
						if (m_StringToTree[node.Text] == null)
						{
							arrayToReturn.Add(node.Text);
							m_StringToTree[node.Text]  = node;
						}
					}
				}
			}

			// Every root is expanded and scrolled into view once all nodes are attached, so
			// children added later still show.
			foreach (TreeNode n in arrayRoots)
			{
				n.EnsureVisible();
				n.Expand();
			}


			return arrayToReturn;
		}
		
		private void FillExtensions()
		{
			// `//item` returns all items at any depth in document order, which `FillTree` needs to
			// attach children to parents.
			XmlNodeList	nodeList	= m_DocExt.SelectNodes("//item");

			ArrayList	array		= FillTree(m_TreeViewExt,nodeList);

			comboBox1.AutoCompleteMode = AutoCompleteMode.Append;
			comboBox1.AutoCompleteSource  = AutoCompleteSource.CustomSource;

			string[] strings = new string[array.Count];

			for (int i=0;i<array.Count;i++)
				strings[i] = array[i] as string;

			// `AddRange` appends to the existing collection, so calling this again keeps entries
			// from earlier fills.
			comboBox1.AutoCompleteCustomSource.AddRange(strings);
		}
	}
}

namespace openglex
{
    partial class oevMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_421 = new System.Windows.Forms.Label();
            this.m_414 = new System.Windows.Forms.Label();
            this.m_295 = new System.Windows.Forms.LinkLabel();
            this.m_270 = new System.Windows.Forms.LinkLabel();
            this.m_368 = new System.Windows.Forms.LinkLabel();
            this.m_417 = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CMainTab = new System.Windows.Forms.TabPage();
            this.m_Monitor = new System.Windows.Forms.Label();
            this.m_426b = new System.Windows.Forms.Label();
            this.m_Renderer = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.m_l425 = new System.Windows.Forms.Label();
            this.m_425 = new System.Windows.Forms.Label();
            this.m_413 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.CExtensionsTab = new System.Windows.Forms.TabPage();
            this.m_OS = new System.Windows.Forms.Label();
            this.m_CoreVersion = new System.Windows.Forms.Label();
            this.m_TreeViewExt = new System.Windows.Forms.TreeView();
            this.m_412 = new System.Windows.Forms.LinkLabel();
            this.m_141 = new System.Windows.Forms.LinkLabel();
            this.m_420 = new System.Windows.Forms.LinkLabel();
            this.CPixelFormatTab = new System.Windows.Forms.TabPage();
            this.label19 = new System.Windows.Forms.Label();
            this.m_142c = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.m_143c = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.m_DeviceList = new System.Windows.Forms.ComboBox();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.CRenderTestTab = new System.Windows.Forms.TabPage();
            this.label24 = new System.Windows.Forms.Label();
            this.m_270b = new System.Windows.Forms.Label();
            this.CDatabaseTab = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_DbExtensions = new Toolbox.Windows.Forms.ListBoxIcon();
            this.m_DbRenderer = new Toolbox.Windows.Forms.ListBoxIcon();
            this.m_DbVendor = new Toolbox.Windows.Forms.ListBoxIcon();
            this.m_DisplayList = new System.Windows.Forms.ListBox();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_Driver = new System.Windows.Forms.Label();
            this.m_478c = new System.Windows.Forms.Label();
            this.m_DesktopMode = new System.Windows.Forms.Label();
            this.m_429 = new System.Windows.Forms.LinkLabel();
            this.m_415 = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_474 = new System.Windows.Forms.Label();
            this.propertyGrid2 = new System.Windows.Forms.PropertyGrid();
            this.m_TestList = new System.Windows.Forms.ComboBox();
            this.panel1 = new Toolbox.Windows.Forms.SidebarPanel();
            this.m_156 = new System.Windows.Forms.LinkLabel();
            this.m_DbFilter = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_ContextMenuDb = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_CopyToClipboard2 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ContextMenuExt = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DisplayListTest = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_DbOpenGL = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DbNvidia = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DbDelphi3D = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DbGoogle = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DbApple = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DeviceListTest = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_213 = new System.Windows.Forms.Label();
            this.m_All = new System.Windows.Forms.CheckBox();
            this.m_PlayWav = new System.Windows.Forms.Button();
            this.m_212c = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.m_141c = new System.Windows.Forms.Label();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.m_BookMarkList = new System.Windows.Forms.ToolStripSplitButton();
            this.m_472 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_473 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_Fs = new System.Windows.Forms.CheckBox();
            this.m_CopyToClipboard3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.CTabReport = new System.Windows.Forms.TabPage();
            this.m_CoreVersion2 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.m_144b = new System.Windows.Forms.Label();
            this.m_144 = new System.Windows.Forms.LinkLabel();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.m_424 = new System.Windows.Forms.Label();
            this.m_416 = new System.Windows.Forms.Label();
            this.m_419 = new System.Windows.Forms.Label();
            this.m_428 = new System.Windows.Forms.Label();
            this.m_Status = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.m_426 = new System.Windows.Forms.Label();
            this.m_427 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.m_430 = new System.Windows.Forms.LinkLabel();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.m_423 = new System.Windows.Forms.Label();
            this.m_Processor = new System.Windows.Forms.Label();
            this.m_TabControl = new Toolbox.Windows.Forms.SimpleTabControl();
            this.m_AdapterRAM = new System.Windows.Forms.Label();
            this.m_422 = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_RendererList = new Toolbox.Windows.Forms.ToolStripComboBox();
            this.m_DbKhronos = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.m_159 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label32 = new System.Windows.Forms.Label();
            this.m_192 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panel2.SuspendLayout();
            this.CMainTab.SuspendLayout();
            this.CExtensionsTab.SuspendLayout();
            this.CPixelFormatTab.SuspendLayout();
            this.CRenderTestTab.SuspendLayout();
            this.CDatabaseTab.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_ContextMenuDb.SuspendLayout();
            this.m_ContextMenuExt.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.CTabReport.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.m_TabControl.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // m_421
            // 
            this.m_421.AutoSize = true;
            this.m_421.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_421.Location = new System.Drawing.Point(10, 16);
            this.m_421.Name = "m_421";
            this.m_421.Text = "Links";
            // 
            // m_414
            // 
            this.m_414.AutoSize = true;
            this.m_414.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_414.Location = new System.Drawing.Point(10, 166);
            this.m_414.Name = "m_414";
            this.m_414.Text = "Tasks";
            // 
            // m_295
            // 
            this.m_295.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_295.AutoEllipsis = true;
            this.m_295.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_295.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_295.Location = new System.Drawing.Point(20, 116);
            this.m_295.Name = "m_295";
            this.m_295.Size = new System.Drawing.Size(172, 17);
            this.m_295.Text = "Database";
            this.m_295.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnDatabase);
            // 
            // m_270
            // 
            this.m_270.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_270.AutoEllipsis = true;
            this.m_270.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_270.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_270.Location = new System.Drawing.Point(20, 96);
            this.m_270.Name = "m_270";
            this.m_270.Size = new System.Drawing.Size(172, 17);
            this.m_270.Text = "Rendering tests";
            this.m_270.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnRenderTest);
            // 
            // m_368
            // 
            this.m_368.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_368.AutoEllipsis = true;
            this.m_368.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_368.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_368.Location = new System.Drawing.Point(20, 186);
            this.m_368.Name = "m_368";
            this.m_368.Size = new System.Drawing.Size(172, 17);
            this.m_368.Text = "Check for updates";
            this.m_368.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnCheckForUpdates);
            // 
            // m_417
            // 
            this.m_417.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_417.AutoEllipsis = true;
            this.m_417.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_417.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_417.Location = new System.Drawing.Point(20, 258);
            this.m_417.Name = "m_417";
            this.m_417.Size = new System.Drawing.Size(172, 17);
            this.m_417.Text = "Find OpenGL drivers";
            this.m_417.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnFindOpenGLDrivers);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.m_TabControl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(200, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(684, 596);
            this.panel2.TabIndex = 2;
            // 
            // CMainTab
            // 
            this.CMainTab.BackColor = System.Drawing.SystemColors.Window;
            this.CMainTab.Controls.Add(this.m_413);
            this.CMainTab.Controls.Add(this.pictureBox1);
            this.CMainTab.Controls.Add(this.label11);
            this.CMainTab.Controls.Add(this.label10);
            this.CMainTab.Controls.Add(this.tableLayoutPanel1);
            this.CMainTab.Controls.Add(this.m_425);
            this.CMainTab.Controls.Add(this.m_l425);
            this.CMainTab.Controls.Add(this.tableLayoutPanel2);
            this.CMainTab.Controls.Add(this.label41);
            this.CMainTab.Controls.Add(this.label40);
            this.CMainTab.Controls.Add(this.tableLayoutPanel3);
            this.CMainTab.Location = new System.Drawing.Point(4, 22);
            this.CMainTab.Name = "CMainTab";
            this.CMainTab.Padding = new System.Windows.Forms.Padding(3);
            this.CMainTab.Size = new System.Drawing.Size(676, 570);
            this.CMainTab.TabIndex = 0;
            this.CMainTab.Text = "Summary";
            // 
            // m_Monitor
            // 
            this.m_Monitor.AutoSize = true;
            this.m_Monitor.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_Monitor.Name = "m_Monitor";
            this.m_Monitor.Text = "";
            // 
            // m_426b
            // 
            this.m_426b.AutoSize = true;
            this.m_426b.Name = "m_426b";
            this.m_426b.Text = "Details";
            // 
            // m_Renderer
            // 
            this.m_Renderer.AutoSize = true;
            this.m_Renderer.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_Renderer.Name = "m_Renderer";
            this.m_Renderer.Text = "";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.Location = new System.Drawing.Point(70, 58);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(598, 2);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(14, 50);
            this.label11.Name = "label11";
            this.label11.Text = "System";
            // 
            // m_l425
            // 
            this.m_l425.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_l425.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_l425.Location = new System.Drawing.Point(100, 134);
            this.m_l425.Name = "m_l425";
            this.m_l425.Size = new System.Drawing.Size(568, 2);
            // 
            // m_425
            // 
            this.m_425.AutoSize = true;
            this.m_425.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_425.Location = new System.Drawing.Point(14, 126);
            this.m_425.Name = "m_425";
            this.m_425.Text = "Graphics card";
            // 
            // m_413
            // 
            this.m_413.AutoSize = true;
            this.m_413.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_413.Location = new System.Drawing.Point(14, 12);
            this.m_413.Name = "m_413";
            this.m_413.Text = "Your graphics system";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // CExtensionsTab
            // 
            this.CExtensionsTab.BackColor = System.Drawing.SystemColors.Window;
            this.CExtensionsTab.Controls.Add(this.m_141c);
            this.CExtensionsTab.Controls.Add(this.label26);
            this.CExtensionsTab.Controls.Add(this.comboBox1);
            this.CExtensionsTab.Controls.Add(this.splitContainer1);
            this.CExtensionsTab.Location = new System.Drawing.Point(4, 22);
            this.CExtensionsTab.Name = "CExtensionsTab";
            this.CExtensionsTab.Padding = new System.Windows.Forms.Padding(3);
            this.CExtensionsTab.Size = new System.Drawing.Size(676, 570);
            this.CExtensionsTab.TabIndex = 1;
            this.CExtensionsTab.Text = "Extensions";
            // 
            // m_OS
            // 
            this.m_OS.AutoSize = true;
            this.m_OS.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_OS.Name = "m_OS";
            this.m_OS.Text = "";
            // 
            // m_CoreVersion
            // 
            this.m_CoreVersion.AutoSize = true;
            this.m_CoreVersion.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_CoreVersion.Name = "m_CoreVersion";
            this.m_CoreVersion.Text = "";
            // 
            // m_TreeViewExt
            // 
            this.m_TreeViewExt.ContextMenuStrip = this.m_ContextMenuExt;
            this.m_TreeViewExt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TreeViewExt.HideSelection = false;
            this.m_TreeViewExt.ImageIndex = 0;
            this.m_TreeViewExt.ImageList = this.imageList1;
            this.m_TreeViewExt.Location = new System.Drawing.Point(0, 18);
            this.m_TreeViewExt.Name = "m_TreeViewExt";
            this.m_TreeViewExt.SelectedImageIndex = 0;
            this.m_TreeViewExt.Size = new System.Drawing.Size(260, 502);
            this.m_TreeViewExt.TabIndex = 0;
            this.m_TreeViewExt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_TreeViewExt_MouseDown);
            // 
            // m_412
            // 
            this.m_412.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_412.AutoEllipsis = true;
            this.m_412.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_412.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_412.Location = new System.Drawing.Point(20, 36);
            this.m_412.Name = "m_412";
            this.m_412.Size = new System.Drawing.Size(172, 17);
            this.m_412.Text = "Summary";
            this.m_412.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnSummary);
            // 
            // m_141
            // 
            this.m_141.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_141.AutoEllipsis = true;
            this.m_141.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_141.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_141.Location = new System.Drawing.Point(20, 56);
            this.m_141.Name = "m_141";
            this.m_141.Size = new System.Drawing.Size(172, 17);
            this.m_141.Text = "Extensions";
            this.m_141.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnExtensionPage);
            // 
            // m_420
            // 
            this.m_420.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_420.AutoEllipsis = true;
            this.m_420.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_420.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_420.Location = new System.Drawing.Point(20, 76);
            this.m_420.Name = "m_420";
            this.m_420.Size = new System.Drawing.Size(172, 17);
            this.m_420.Text = "Display modes and pixel formats";
            this.m_420.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnPixelFormats);
            // 
            // CPixelFormatTab
            // 
            this.CPixelFormatTab.BackColor = System.Drawing.SystemColors.Window;
            this.CPixelFormatTab.Controls.Add(this.m_142c);
            this.CPixelFormatTab.Controls.Add(this.label19);
            this.CPixelFormatTab.Controls.Add(this.label23);
            this.CPixelFormatTab.Controls.Add(this.m_DeviceList);
            this.CPixelFormatTab.Controls.Add(this.m_DisplayList);
            this.CPixelFormatTab.Controls.Add(this.checkBox1);
            this.CPixelFormatTab.Controls.Add(this.m_143c);
            this.CPixelFormatTab.Controls.Add(this.label21);
            this.CPixelFormatTab.Controls.Add(this.label7);
            this.CPixelFormatTab.Controls.Add(this.numericUpDown1);
            this.CPixelFormatTab.Controls.Add(this.m_416);
            this.CPixelFormatTab.Controls.Add(this.propertyGrid1);
            this.CPixelFormatTab.Location = new System.Drawing.Point(4, 22);
            this.CPixelFormatTab.Name = "CPixelFormatTab";
            this.CPixelFormatTab.Padding = new System.Windows.Forms.Padding(3);
            this.CPixelFormatTab.Size = new System.Drawing.Size(676, 570);
            this.CPixelFormatTab.TabIndex = 2;
            this.CPixelFormatTab.Text = "Pixel formats";
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.label19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label19.Location = new System.Drawing.Point(100, 18);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(568, 2);
            // 
            // m_142c
            // 
            this.m_142c.AutoSize = true;
            this.m_142c.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_142c.Location = new System.Drawing.Point(12, 10);
            this.m_142c.Name = "m_142c";
            this.m_142c.Text = "Display modes";
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.label21.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label21.Location = new System.Drawing.Point(100, 270);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(568, 2);
            // 
            // m_143c
            // 
            this.m_143c.AutoSize = true;
            this.m_143c.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_143c.Location = new System.Drawing.Point(12, 262);
            this.m_143c.Name = "m_143c";
            this.m_143c.Text = "Pixel formats";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(15, 228);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "Hide modes that differ only in frequency";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.OnChangeFilterFreq);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(14, 38);
            this.label23.Name = "label23";
            this.label23.Text = "Monitor:";
            // 
            // m_DeviceList
            // 
            this.m_DeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_DeviceList.FormattingEnabled = true;
            this.m_DeviceList.Location = new System.Drawing.Point(110, 34);
            this.m_DeviceList.Name = "m_DeviceList";
            this.m_DeviceList.Size = new System.Drawing.Size(320, 21);
            this.m_DeviceList.TabIndex = 0;
            this.m_DeviceList.SelectedIndexChanged += new System.EventHandler(this.OnChangeDisplayDevice);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.propertyGrid1.HelpVisible = true;
            this.propertyGrid1.Location = new System.Drawing.Point(15, 334);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(654, 224);
            this.propertyGrid1.TabIndex = 4;
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // CRenderTestTab
            // 
            this.CRenderTestTab.BackColor = System.Drawing.SystemColors.Window;
            this.CRenderTestTab.Controls.Add(this.m_270b);
            this.CRenderTestTab.Controls.Add(this.label24);
            this.CRenderTestTab.Controls.Add(this.m_213);
            this.CRenderTestTab.Controls.Add(this.m_TestList);
            this.CRenderTestTab.Controls.Add(this.m_All);
            this.CRenderTestTab.Controls.Add(this.m_PlayWav);
            this.CRenderTestTab.Controls.Add(this.pictureBox2);
            this.CRenderTestTab.Controls.Add(this.m_474);
            this.CRenderTestTab.Controls.Add(this.label2);
            this.CRenderTestTab.Controls.Add(this.label17);
            this.CRenderTestTab.Controls.Add(this.m_DeviceListTest);
            this.CRenderTestTab.Controls.Add(this.m_DisplayListTest);
            this.CRenderTestTab.Controls.Add(this.checkBox3);
            this.CRenderTestTab.Controls.Add(this.m_Fs);
            this.CRenderTestTab.Controls.Add(this.label15);
            this.CRenderTestTab.Controls.Add(this.label13);
            this.CRenderTestTab.Controls.Add(this.propertyGrid2);
            this.CRenderTestTab.Location = new System.Drawing.Point(4, 22);
            this.CRenderTestTab.Name = "CRenderTestTab";
            this.CRenderTestTab.Padding = new System.Windows.Forms.Padding(3);
            this.CRenderTestTab.Size = new System.Drawing.Size(676, 570);
            this.CRenderTestTab.TabIndex = 3;
            this.CRenderTestTab.Text = "Rendering tests";
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.label24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label24.Location = new System.Drawing.Point(110, 18);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(558, 2);
            // 
            // m_270b
            // 
            this.m_270b.AutoSize = true;
            this.m_270b.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_270b.Location = new System.Drawing.Point(12, 10);
            this.m_270b.Name = "m_270b";
            this.m_270b.Text = "Rendering tests";
            // 
            // CDatabaseTab
            // 
            this.CDatabaseTab.BackColor = System.Drawing.SystemColors.Window;
            this.CDatabaseTab.Controls.Add(this.label4);
            this.CDatabaseTab.Controls.Add(this.m_DbFilter);
            this.CDatabaseTab.Controls.Add(this.tableLayoutPanel4);
            this.CDatabaseTab.Location = new System.Drawing.Point(4, 22);
            this.CDatabaseTab.Name = "CDatabaseTab";
            this.CDatabaseTab.Padding = new System.Windows.Forms.Padding(3);
            this.CDatabaseTab.Size = new System.Drawing.Size(676, 570);
            this.CDatabaseTab.TabIndex = 4;
            this.CDatabaseTab.Text = "Database";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.Controls.Add(this.m_422, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_OS, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_423, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_Processor, 1, 1);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(20, 70);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(648, 44);
            // 
            // m_DbExtensions
            // 
            this.m_DbExtensions.ContextMenuStrip = this.m_ContextMenuDb;
            this.m_DbExtensions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DbExtensions.FormattingEnabled = true;
            this.m_DbExtensions.IntegralHeight = false;
            this.m_DbExtensions.Name = "m_DbExtensions";
            this.m_DbExtensions.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_DbExtensions.Size = new System.Drawing.Size(212, 534);
            this.m_DbExtensions.SelectedIndexChanged += new System.EventHandler(this.OnSelectDbExtensions);
            // 
            // m_DbRenderer
            // 
            this.m_DbRenderer.ContextMenuStrip = this.m_ContextMenuDb;
            this.m_DbRenderer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DbRenderer.FormattingEnabled = true;
            this.m_DbRenderer.IntegralHeight = false;
            this.m_DbRenderer.Name = "m_DbRenderer";
            this.m_DbRenderer.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_DbRenderer.Size = new System.Drawing.Size(212, 534);
            this.m_DbRenderer.SelectedIndexChanged += new System.EventHandler(this.OnSelectDbRenderer);
            // 
            // m_DbVendor
            // 
            this.m_DbVendor.ContextMenuStrip = this.m_ContextMenuDb;
            this.m_DbVendor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DbVendor.FormattingEnabled = true;
            this.m_DbVendor.IntegralHeight = false;
            this.m_DbVendor.Name = "m_DbVendor";
            this.m_DbVendor.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_DbVendor.Size = new System.Drawing.Size(212, 534);
            this.m_DbVendor.SelectedIndexChanged += new System.EventHandler(this.OnSelectDbVendor);
            // 
            // m_DisplayList
            // 
            this.m_DisplayList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_DisplayList.FormattingEnabled = true;
            this.m_DisplayList.IntegralHeight = false;
            this.m_DisplayList.Location = new System.Drawing.Point(15, 62);
            this.m_DisplayList.Name = "m_DisplayList";
            this.m_DisplayList.Size = new System.Drawing.Size(654, 160);
            this.m_DisplayList.TabIndex = 1;
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RendererList,
            this.toolStripSeparator1,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripSeparator3,
            this.toolStripDropDownButton1,
            this.m_BookMarkList,
            this.toolStripSeparator4,
            this.toolStripButton4});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.m_ToolStrip.Size = new System.Drawing.Size(884, 25);
            this.m_ToolStrip.TabIndex = 0;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton1.Text = "Back";
            this.toolStripButton1.Click += new System.EventHandler(this.OnPrevPage);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton2.Text = "Next";
            this.toolStripButton2.Click += new System.EventHandler(this.OnNextPage);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(56, 22);
            this.toolStripButton3.Text = "Summary";
            this.toolStripButton3.Click += new System.EventHandler(this.OnHome);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_Driver
            // 
            this.m_Driver.AutoSize = true;
            this.m_Driver.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_Driver.Name = "m_Driver";
            this.m_Driver.Text = "";
            // 
            // m_478c
            // 
            this.m_478c.AutoSize = true;
            this.m_478c.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_478c.Name = "m_478c";
            this.m_478c.Text = "Features";
            // 
            // m_DesktopMode
            // 
            this.m_DesktopMode.AutoSize = true;
            this.m_DesktopMode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_DesktopMode.Name = "m_DesktopMode";
            this.m_DesktopMode.Text = "";
            // 
            // m_429
            // 
            this.m_429.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_429.AutoEllipsis = true;
            this.m_429.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_429.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_429.Location = new System.Drawing.Point(20, 348);
            this.m_429.Name = "m_429";
            this.m_429.Size = new System.Drawing.Size(172, 17);
            this.m_429.Text = "VR edition";
            this.m_429.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnZalvarex);
            // 
            // m_415
            // 
            this.m_415.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_415.AutoEllipsis = true;
            this.m_415.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_415.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_415.Location = new System.Drawing.Point(20, 308);
            this.m_415.Name = "m_415";
            this.m_415.Size = new System.Drawing.Size(172, 17);
            this.m_415.Text = "Get DirectX";
            this.m_415.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnGetDirectX);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.pictureBox2.Location = new System.Drawing.Point(572, 30);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(96, 96);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabStop = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(70, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(598, 2);
            // 
            // m_474
            // 
            this.m_474.AutoSize = true;
            this.m_474.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_474.Location = new System.Drawing.Point(12, 132);
            this.m_474.Name = "m_474";
            this.m_474.Text = "Display";
            // 
            // propertyGrid2
            // 
            this.propertyGrid2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.propertyGrid2.Location = new System.Drawing.Point(15, 268);
            this.propertyGrid2.Name = "propertyGrid2";
            this.propertyGrid2.Size = new System.Drawing.Size(654, 290);
            this.propertyGrid2.TabIndex = 7;
            this.propertyGrid2.ToolbarVisible = false;
            // 
            // m_TestList
            // 
            this.m_TestList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_TestList.FormattingEnabled = true;
            this.m_TestList.Location = new System.Drawing.Point(110, 34);
            this.m_TestList.Name = "m_TestList";
            this.m_TestList.Size = new System.Drawing.Size(120, 21);
            this.m_TestList.TabIndex = 0;
            this.m_TestList.SelectedIndexChanged += new System.EventHandler(this.OnChangeTest);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Controls.Add(this.m_421);
            this.panel1.Controls.Add(this.m_412);
            this.panel1.Controls.Add(this.m_141);
            this.panel1.Controls.Add(this.m_420);
            this.panel1.Controls.Add(this.m_270);
            this.panel1.Controls.Add(this.m_295);
            this.panel1.Controls.Add(this.m_144);
            this.panel1.Controls.Add(this.m_414);
            this.panel1.Controls.Add(this.m_368);
            this.panel1.Controls.Add(this.m_156);
            this.panel1.Controls.Add(this.m_Status);
            this.panel1.Controls.Add(this.m_417);
            this.panel1.Controls.Add(this.m_419);
            this.panel1.Controls.Add(this.m_415);
            this.panel1.Controls.Add(this.m_430);
            this.panel1.Controls.Add(this.m_429);
            this.panel1.Controls.Add(this.linkLabel1);
            this.panel1.Controls.Add(this.m_159);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 596);
            this.panel1.TabIndex = 1;
            // 
            // m_156
            // 
            this.m_156.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_156.AutoEllipsis = true;
            this.m_156.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_156.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_156.Location = new System.Drawing.Point(20, 206);
            this.m_156.Name = "m_156";
            this.m_156.Size = new System.Drawing.Size(172, 17);
            this.m_156.Text = "Submit your renderer";
            this.m_156.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnSubmitRenderer);
            // 
            // m_DbFilter
            // 
            this.m_DbFilter.Items.AddRange(new object[] {
            "All",
            "Win",
            "Mac",
            "iOS",
            "Android",
            "Linux",
            "Be"});
            this.m_DbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_DbFilter.FormattingEnabled = true;
            this.m_DbFilter.Location = new System.Drawing.Point(110, 10);
            this.m_DbFilter.Name = "m_DbFilter";
            this.m_DbFilter.Size = new System.Drawing.Size(120, 21);
            this.m_DbFilter.TabIndex = 0;
            this.m_DbFilter.SelectedIndexChanged += new System.EventHandler(this.OnChangeFilterDb);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 14);
            this.label4.Name = "label4";
            this.label4.Text = "Operating system:";
            // 
            // m_ContextMenuDb
            // 
            this.m_ContextMenuDb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_CopyToClipboard2,
            this.toolStripMenuItem1});
            this.m_ContextMenuDb.Name = "m_ContextMenuDb";
            this.m_ContextMenuDb.Size = new System.Drawing.Size(161, 48);
            // 
            // m_CopyToClipboard2
            // 
            this.m_CopyToClipboard2.Name = "m_CopyToClipboard2";
            this.m_CopyToClipboard2.Size = new System.Drawing.Size(160, 22);
            this.m_CopyToClipboard2.Text = "Copy to clipboard";
            this.m_CopyToClipboard2.Click += new System.EventHandler(this.OnCopyToClipboardDb);
            // 
            // m_ContextMenuExt
            // 
            this.m_ContextMenuExt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandAllToolStripMenuItem,
            this.collapseAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.searchToolStripMenuItem,
            this.m_CopyToClipboard3});
            this.m_ContextMenuExt.Name = "m_ContextMenuExt";
            this.m_ContextMenuExt.Size = new System.Drawing.Size(161, 98);
            // 
            // expandAllToolStripMenuItem
            // 
            this.expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
            this.expandAllToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.expandAllToolStripMenuItem.Text = "Expand all";
            this.expandAllToolStripMenuItem.Click += new System.EventHandler(this.OnExpandAllExtensions);
            // 
            // collapseAllToolStripMenuItem
            // 
            this.collapseAllToolStripMenuItem.Name = "collapseAllToolStripMenuItem";
            this.collapseAllToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.collapseAllToolStripMenuItem.Text = "Collapse all";
            this.collapseAllToolStripMenuItem.Click += new System.EventHandler(this.OnCollapseAllExtensions);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.searchToolStripMenuItem.Text = "Search online";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.OnSearchExtension);
            // 
            // m_DisplayListTest
            // 
            this.m_DisplayListTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_DisplayListTest.FormattingEnabled = true;
            this.m_DisplayListTest.Location = new System.Drawing.Point(110, 184);
            this.m_DisplayListTest.Name = "m_DisplayListTest";
            this.m_DisplayListTest.Size = new System.Drawing.Size(320, 21);
            this.m_DisplayListTest.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 290);
            this.label7.Name = "label7";
            this.label7.Text = "Pixel format:";
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label13.Location = new System.Drawing.Point(70, 254);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(598, 2);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(12, 246);
            this.label15.Name = "label15";
            this.label15.Text = "Settings";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(14, 160);
            this.label17.Name = "label17";
            this.label17.Text = "Monitor:";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_DbOpenGL,
            this.m_DbNvidia,
            this.m_DbDelphi3D,
            this.m_DbGoogle,
            this.m_DbApple,
            this.m_DbKhronos});
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(100, 22);
            this.toolStripDropDownButton1.Text = "Documentation";
            this.toolStripDropDownButton1.ToolTipText = "Site of the extension pages";
            // 
            // m_DbOpenGL
            // 
            this.m_DbOpenGL.Name = "m_DbOpenGL";
            this.m_DbOpenGL.Size = new System.Drawing.Size(152, 22);
            this.m_DbOpenGL.Text = "OpenGL.org";
            this.m_DbOpenGL.Click += new System.EventHandler(this.OnChooseDatabase);
            // 
            // m_DbNvidia
            // 
            this.m_DbNvidia.Name = "m_DbNvidia";
            this.m_DbNvidia.Size = new System.Drawing.Size(152, 22);
            this.m_DbNvidia.Text = "NVIDIA";
            this.m_DbNvidia.Click += new System.EventHandler(this.OnChooseDatabase);
            // 
            // m_DbDelphi3D
            // 
            this.m_DbDelphi3D.Name = "m_DbDelphi3D";
            this.m_DbDelphi3D.Size = new System.Drawing.Size(152, 22);
            this.m_DbDelphi3D.Text = "Delphi3D";
            this.m_DbDelphi3D.Click += new System.EventHandler(this.OnChooseDatabase);
            // 
            // m_DbGoogle
            // 
            this.m_DbGoogle.Name = "m_DbGoogle";
            this.m_DbGoogle.Size = new System.Drawing.Size(152, 22);
            this.m_DbGoogle.Text = "Google";
            this.m_DbGoogle.Click += new System.EventHandler(this.OnChooseDatabase);
            // 
            // m_DbApple
            // 
            this.m_DbApple.Name = "m_DbApple";
            this.m_DbApple.Size = new System.Drawing.Size(152, 22);
            this.m_DbApple.Text = "Apple";
            this.m_DbApple.Click += new System.EventHandler(this.OnChooseDatabase);
            // 
            // m_DeviceListTest
            // 
            this.m_DeviceListTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_DeviceListTest.FormattingEnabled = true;
            this.m_DeviceListTest.Location = new System.Drawing.Point(110, 156);
            this.m_DeviceListTest.Name = "m_DeviceListTest";
            this.m_DeviceListTest.Size = new System.Drawing.Size(320, 21);
            this.m_DeviceListTest.TabIndex = 3;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.Controls.Add(this.m_Monitor, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_428, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_DesktopMode, 1, 1);
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Location = new System.Drawing.Point(20, 350);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(648, 44);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.Controls.Add(this.m_424, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_Renderer, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_AdapterRAM, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_427, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_Driver, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_478c, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_CoreVersion, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_426, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.label38, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.label39, 1, 5);
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(20, 146);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(648, 132);
            // 
            // comboBox1
            // 
            this.toolTip1.SetToolTip(this.comboBox1, "Type a name and press Enter");
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(15, 34);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(320, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownSearchExt);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.pictureBox1.Location = new System.Drawing.Point(540, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 48);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // m_213
            // 
            this.m_213.AutoSize = true;
            this.m_213.Location = new System.Drawing.Point(14, 38);
            this.m_213.Name = "m_213";
            this.m_213.Text = "Test:";
            // 
            // m_All
            // 
            this.m_All.AutoSize = true;
            this.m_All.Location = new System.Drawing.Point(246, 36);
            this.m_All.Name = "m_All";
            this.m_All.TabIndex = 1;
            this.m_All.Text = "Run all tests";
            this.m_All.CheckedChanged += new System.EventHandler(this.OnTestAll);
            // 
            // m_PlayWav
            // 
            this.m_PlayWav.Location = new System.Drawing.Point(110, 64);
            this.m_PlayWav.Name = "m_PlayWav";
            this.m_PlayWav.Size = new System.Drawing.Size(120, 26);
            this.m_PlayWav.TabIndex = 2;
            this.m_PlayWav.Text = "Run";
            this.m_PlayWav.UseVisualStyleBackColor = true;
            this.m_PlayWav.Click += new System.EventHandler(this.OnRenderingTest);
            // 
            // m_212c
            // 
            this.m_212c.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_212c.Location = new System.Drawing.Point(0, 0);
            this.m_212c.Name = "m_212c";
            this.m_212c.Size = new System.Drawing.Size(390, 18);
            this.m_212c.Text = "Search online";
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label26.Location = new System.Drawing.Point(80, 18);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(588, 2);
            // 
            // m_141c
            // 
            this.m_141c.AutoSize = true;
            this.m_141c.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_141c.Location = new System.Drawing.Point(12, 10);
            this.m_141c.Name = "m_141c";
            this.m_141c.Text = "Extensions";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem1.Text = "Search online";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(110, 286);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown1.TabIndex = 3;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.OnChangePixelFormat);
            // 
            // m_BookMarkList
            // 
            this.m_BookMarkList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_BookMarkList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_472,
            this.m_473,
            this.toolStripSeparator5});
            this.m_BookMarkList.Name = "m_BookMarkList";
            this.m_BookMarkList.Size = new System.Drawing.Size(80, 22);
            this.m_BookMarkList.Text = "Bookmarks";
            // 
            // m_472
            // 
            this.m_472.Enabled = false;
            this.m_472.Name = "m_472";
            this.m_472.Size = new System.Drawing.Size(160, 22);
            this.m_472.Text = "Add bookmark";
            this.m_472.Click += new System.EventHandler(this.OnAddBookmark);
            // 
            // m_473
            // 
            this.m_473.Name = "m_473";
            this.m_473.Size = new System.Drawing.Size(160, 22);
            this.m_473.Text = "Clear bookmarks";
            this.m_473.Click += new System.EventHandler(this.OnClearBookmarks);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // m_Fs
            // 
            this.m_Fs.AutoSize = true;
            this.m_Fs.Location = new System.Drawing.Point(450, 186);
            this.m_Fs.Name = "m_Fs";
            this.m_Fs.TabIndex = 6;
            this.m_Fs.Text = "Fullscreen";
            // 
            // m_CopyToClipboard3
            // 
            this.m_CopyToClipboard3.Name = "m_CopyToClipboard3";
            this.m_CopyToClipboard3.Size = new System.Drawing.Size(160, 22);
            this.m_CopyToClipboard3.Text = "Copy to clipboard";
            this.m_CopyToClipboard3.Click += new System.EventHandler(this.OnCopyToClipboardExt);
            // 
            // toolTip1
            // 
            // 
            // CTabReport
            // 
            this.CTabReport.BackColor = System.Drawing.SystemColors.Window;
            this.CTabReport.Controls.Add(this.m_144b);
            this.CTabReport.Controls.Add(this.m_192);
            this.CTabReport.Controls.Add(this.m_CoreVersion2);
            this.CTabReport.Controls.Add(this.tableLayoutPanel5);
            this.CTabReport.Location = new System.Drawing.Point(4, 22);
            this.CTabReport.Name = "CTabReport";
            this.CTabReport.Padding = new System.Windows.Forms.Padding(3);
            this.CTabReport.Size = new System.Drawing.Size(676, 570);
            this.CTabReport.TabIndex = 5;
            this.CTabReport.Text = "Report";
            // 
            // m_CoreVersion2
            // 
            this.m_CoreVersion2.AutoSize = true;
            this.m_CoreVersion2.Location = new System.Drawing.Point(110, 34);
            this.m_CoreVersion2.Name = "m_CoreVersion2";
            this.m_CoreVersion2.Text = "";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(420, 498);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            // 
            // m_144b
            // 
            this.m_144b.AutoSize = true;
            this.m_144b.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_144b.Location = new System.Drawing.Point(12, 10);
            this.m_144b.Name = "m_144b";
            this.m_144b.Text = "Report";
            // 
            // m_144
            // 
            this.m_144.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_144.AutoEllipsis = true;
            this.m_144.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_144.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_144.Location = new System.Drawing.Point(20, 136);
            this.m_144.Name = "m_144";
            this.m_144.Size = new System.Drawing.Size(172, 17);
            this.m_144.Text = "Report";
            this.m_144.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnReport);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(110, 212);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.TabIndex = 5;
            this.checkBox3.Text = "Hide modes that differ only in frequency";
            this.checkBox3.CheckedChanged += new System.EventHandler(this.OnChangeFilterFreq);
            // 
            // m_424
            // 
            this.m_424.AutoSize = true;
            this.m_424.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_424.Name = "m_424";
            this.m_424.Text = "Renderer";
            // 
            // m_416
            // 
            this.m_416.AutoSize = true;
            this.m_416.Location = new System.Drawing.Point(14, 316);
            this.m_416.Name = "m_416";
            this.m_416.Text = "Settings";
            // 
            // m_419
            // 
            this.m_419.AutoSize = true;
            this.m_419.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_419.Location = new System.Drawing.Point(10, 288);
            this.m_419.Name = "m_419";
            this.m_419.Text = "Online";
            // 
            // m_428
            // 
            this.m_428.AutoSize = true;
            this.m_428.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_428.Name = "m_428";
            this.m_428.Text = "Desktop mode";
            // 
            // m_Status
            // 
            this.m_Status.ForeColor = System.Drawing.Color.Firebrick;
            this.m_Status.Location = new System.Drawing.Point(20, 226);
            this.m_Status.Name = "m_Status";
            this.m_Status.Size = new System.Drawing.Size(172, 30);
            this.m_Status.Text = "Your renderer is not in the database yet.";
            this.m_Status.Visible = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel4.Controls.Add(this.m_DbVendor, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_DbRenderer, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_DbExtensions, 2, 0);
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36F));
            this.tableLayoutPanel4.Location = new System.Drawing.Point(12, 40);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(660, 518);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // m_426
            // 
            this.m_426.AutoSize = true;
            this.m_426.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_426.Name = "m_426";
            this.m_426.Text = "Details";
            // 
            // m_427
            // 
            this.m_427.AutoSize = true;
            this.m_427.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_427.Name = "m_427";
            this.m_427.Text = "Driver version";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.label38.Name = "label38";
            this.label38.Text = "";
            // 
            // m_430
            // 
            this.m_430.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_430.AutoEllipsis = true;
            this.m_430.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_430.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_430.Location = new System.Drawing.Point(20, 328);
            this.m_430.Name = "m_430";
            this.m_430.Size = new System.Drawing.Size(172, 17);
            this.m_430.Text = "Get the iPhone and iPad version";
            this.m_430.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnGetiPhone);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.label39.Name = "label39";
            this.label39.Text = "";
            // 
            // label40
            // 
            this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.label40.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label40.Location = new System.Drawing.Point(70, 338);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(598, 2);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(14, 330);
            this.label41.Name = "label41";
            this.label41.Text = "Monitor";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.SteelBlue;
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(200, 6);
            this.pictureBox3.TabStop = false;
            // 
            // m_423
            // 
            this.m_423.AutoSize = true;
            this.m_423.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_423.Name = "m_423";
            this.m_423.Text = "Processor";
            // 
            // m_Processor
            // 
            this.m_Processor.AutoSize = true;
            this.m_Processor.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_Processor.Name = "m_Processor";
            this.m_Processor.Text = "";
            // 
            // m_TabControl
            // 
            this.m_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TabControl.Location = new System.Drawing.Point(0, 0);
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.Controls.Add(this.CMainTab);
            this.m_TabControl.Controls.Add(this.CExtensionsTab);
            this.m_TabControl.Controls.Add(this.CPixelFormatTab);
            this.m_TabControl.Controls.Add(this.CRenderTestTab);
            this.m_TabControl.Controls.Add(this.CDatabaseTab);
            this.m_TabControl.Controls.Add(this.CTabReport);
            this.m_TabControl.SelectedIndex = 0;
            this.m_TabControl.Size = new System.Drawing.Size(684, 596);
            this.m_TabControl.TabIndex = 0;
            // 
            // m_AdapterRAM
            // 
            this.m_AdapterRAM.AutoSize = true;
            this.m_AdapterRAM.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_AdapterRAM.Name = "m_AdapterRAM";
            this.m_AdapterRAM.Text = "";
            // 
            // m_422
            // 
            this.m_422.AutoSize = true;
            this.m_422.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_422.Name = "m_422";
            this.m_422.Text = "Operating system";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Controls.Add(this.m_426b, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.richTextBox1, 0, 1);
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(426, 520);
            this.tableLayoutPanel6.TabIndex = 1;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel5.Controls.Add(this.treeView1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 1, 0);
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel5.Location = new System.Drawing.Point(12, 56);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(660, 502);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem});
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(38, 22);
            this.toolStripButton4.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.openToolStripMenuItem.Text = "Open report...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.saveToolStripMenuItem.Text = "Save report...";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // m_RendererList
            // 
            this.m_RendererList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_RendererList.Name = "m_RendererList";
            this.m_RendererList.Size = new System.Drawing.Size(320, 25);
            this.m_RendererList.ToolTipText = "OpenGL renderer";
            // 
            // m_DbKhronos
            // 
            this.m_DbKhronos.Name = "m_DbKhronos";
            this.m_DbKhronos.Size = new System.Drawing.Size(152, 22);
            this.m_DbKhronos.Text = "Khronos";
            this.m_DbKhronos.Click += new System.EventHandler(this.OnChooseDatabase);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.label1.Name = "label1";
            this.label1.Text = "Adapter RAM";
            // 
            // m_159
            // 
            this.m_159.ActiveLinkColor = System.Drawing.Color.Red;
            this.m_159.AutoEllipsis = true;
            this.m_159.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_159.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.m_159.Location = new System.Drawing.Point(20, 388);
            this.m_159.Name = "m_159";
            this.m_159.Size = new System.Drawing.Size(172, 17);
            this.m_159.Text = "About";
            this.m_159.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnAbout);
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = System.Drawing.Color.Red;
            this.linkLabel1.AutoEllipsis = true;
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.linkLabel1.Location = new System.Drawing.Point(20, 368);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(172, 17);
            this.linkLabel1.Text = "www.vendor.example/glview";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnZalvarex);
            // 
            // label32
            // 
            this.label32.Dock = System.Windows.Forms.DockStyle.Top;
            this.label32.Location = new System.Drawing.Point(0, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(260, 18);
            this.label32.Text = "Details";
            // 
            // m_192
            // 
            this.m_192.AutoSize = true;
            this.m_192.Location = new System.Drawing.Point(14, 34);
            this.m_192.Name = "m_192";
            this.m_192.Text = "Compliance";
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(224, 520);
            this.treeView1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.splitContainer1.Location = new System.Drawing.Point(15, 62);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.label32);
            this.splitContainer1.Panel1.Controls.Add(this.m_TreeViewExt);
            this.splitContainer1.Panel2.Controls.Add(this.m_212c);
            this.splitContainer1.Panel2.Controls.Add(this.webBrowser1);
            this.splitContainer1.Size = new System.Drawing.Size(654, 496);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.TabIndex = 1;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 18);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(390, 502);
            this.webBrowser1.TabIndex = 0;
            // 
            // oevMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 621);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_ToolStrip);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "oevMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "OpenGL Extensions Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.OnFormShown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.m_TabControl.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.CTabReport.ResumeLayout(false);
            this.CTabReport.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.m_ContextMenuExt.ResumeLayout(false);
            this.m_ContextMenuExt.PerformLayout();
            this.m_ContextMenuDb.ResumeLayout(false);
            this.m_ContextMenuDb.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.CDatabaseTab.ResumeLayout(false);
            this.CDatabaseTab.PerformLayout();
            this.CRenderTestTab.ResumeLayout(false);
            this.CRenderTestTab.PerformLayout();
            this.CPixelFormatTab.ResumeLayout(false);
            this.CPixelFormatTab.PerformLayout();
            this.CExtensionsTab.ResumeLayout(false);
            this.CExtensionsTab.PerformLayout();
            this.CMainTab.ResumeLayout(false);
            this.CMainTab.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

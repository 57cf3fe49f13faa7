using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace openglex
{
    /// <summary>
    /// The About box: product, version and company of the program.
    /// </summary>
    public class oevAbout : Form
    {
        private Label m_Product;
        private Label m_Version;
        private Label m_Company;
        private Button m_OK;

        public oevAbout()
        {
            InitializeComponent();
            Assembly assembly = typeof(oevAbout).Assembly;
            // Each of these attributes must be present in the assembly; a missing one gives null
            // and the property read throws.
            m_Product.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            m_Version.Text = "Version " + ((AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyInformationalVersionAttribute))).InformationalVersion
                + " (build " + assembly.GetName().Version + ")";
            m_Company.Text = "\u00a9 " + ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute))).Company;
        }

        private void InitializeComponent()
        {
            this.m_Product = new System.Windows.Forms.Label();
            this.m_Version = new System.Windows.Forms.Label();
            this.m_Company = new System.Windows.Forms.Label();
            this.m_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_Product
            // 
            this.m_Product.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 11.25F, System.Drawing.FontStyle.Bold);
            this.m_Product.Location = new System.Drawing.Point(12, 12);
            this.m_Product.Name = "m_Product";
            this.m_Product.Size = new System.Drawing.Size(316, 24);
            // 
            // m_Version
            // 
            this.m_Version.Location = new System.Drawing.Point(12, 44);
            this.m_Version.Name = "m_Version";
            this.m_Version.Size = new System.Drawing.Size(316, 20);
            // 
            // m_Company
            // 
            this.m_Company.Location = new System.Drawing.Point(12, 68);
            this.m_Company.Name = "m_Company";
            this.m_Company.Size = new System.Drawing.Size(316, 20);
            // 
            // m_OK
            // 
            this.m_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OK.Location = new System.Drawing.Point(253, 98);
            this.m_OK.Name = "m_OK";
            this.m_OK.Size = new System.Drawing.Size(75, 25);
            this.m_OK.Text = "OK";
            // 
            // oevAbout
            // 
            this.AcceptButton = this.m_OK;
            this.CancelButton = this.m_OK;
            this.ClientSize = new System.Drawing.Size(340, 134);
            this.Controls.Add(this.m_OK);
            this.Controls.Add(this.m_Company);
            this.Controls.Add(this.m_Version);
            this.Controls.Add(this.m_Product);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oevAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}

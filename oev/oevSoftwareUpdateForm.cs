/*
 * Fills a fixed dialog from the glview product node that oevSoftwareUpdate stored, so that check
 * must have run first. The download and changes labels show URLs that open when clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace openglex
{
    /// <summary>
    /// Tells of a newer version found by oevSoftwareUpdate (oevSoftwareUpdate.SUGLView), with its download
    /// link and its list of changes.
    /// </summary>
    public class oevSoftwareUpdateForm : Form
    {
        private Label m_Title;
        private LinkLabel m_Download;
        private LinkLabel m_Changes;
        private Button m_Close;

        public oevSoftwareUpdateForm()
        {
            InitializeComponent();

            // A missing title, version, urlwin32 or changes child makes InnerText throw here.
            XmlNode product = oevSoftwareUpdate.SUGLView;
            m_Title.Text = "A new version is available: " + product.SelectSingleNode("title").InnerText
                + " (" + product.SelectSingleNode("version").InnerText + ")";
            m_Download.Text = product.SelectSingleNode("urlwin32").InnerText;
            m_Changes.Text = product.SelectSingleNode("changes").InnerText;
        }

        private void InitializeComponent()
        {
            this.m_Title = new System.Windows.Forms.Label();
            this.m_Download = new System.Windows.Forms.LinkLabel();
            this.m_Changes = new System.Windows.Forms.LinkLabel();
            this.m_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_Title
            // 
            this.m_Title.Location = new System.Drawing.Point(12, 12);
            this.m_Title.Name = "m_Title";
            this.m_Title.Size = new System.Drawing.Size(436, 20);
            // 
            // m_Download
            // 
            this.m_Download.AutoEllipsis = true;
            this.m_Download.Location = new System.Drawing.Point(12, 40);
            this.m_Download.Name = "m_Download";
            this.m_Download.Size = new System.Drawing.Size(436, 20);
            this.m_Download.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOpenLink);
            // 
            // m_Changes
            // 
            this.m_Changes.AutoEllipsis = true;
            this.m_Changes.Location = new System.Drawing.Point(12, 64);
            this.m_Changes.Name = "m_Changes";
            this.m_Changes.Size = new System.Drawing.Size(436, 20);
            this.m_Changes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOpenLink);
            // 
            // m_Close
            // 
            this.m_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_Close.Location = new System.Drawing.Point(373, 94);
            this.m_Close.Name = "m_Close";
            this.m_Close.Size = new System.Drawing.Size(75, 25);
            this.m_Close.Text = "Close";
            // 
            // oevSoftwareUpdateForm
            // 
            this.AcceptButton = this.m_Close;
            this.CancelButton = this.m_Close;
            this.ClientSize = new System.Drawing.Size(460, 130);
            this.Controls.Add(this.m_Close);
            this.Controls.Add(this.m_Changes);
            this.Controls.Add(this.m_Download);
            this.Controls.Add(this.m_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oevSoftwareUpdateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check for update";
            this.ResumeLayout(false);
        }

        private void OnOpenLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both links share this handler, since each label's whole text is its URL.
            oevMain.OpenUrl((sender as LinkLabel).Text);
        }
    }
}

using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace openglex
{
    /// <summary>
    /// Reads the update feed (the URL in the appSettings key UpdateFeedUrl; a relative one is taken from the
    /// program folder) and keeps its glview product in SUGLView. With databaseOnly it also downloads the
    /// feed's extensions database into the data folder, where GetExtensionsFilename prefers the newer copy.
    /// The work is done when the dialog is made, so a failure reaches the caller as an exception; the dialog
    /// then shows what was found and closes with OK.
    /// </summary>
    public class oevSoftwareUpdate : Form
    {
        public static XmlNode SUGLView;

        private Label m_Text;
        private ProgressBar m_Progress;

        public oevSoftwareUpdate(bool databaseOnly)
        {
            InitializeComponent();

            Uri feed = new Uri(new Uri(AppDomain.CurrentDomain.BaseDirectory),
                ConfigurationManager.AppSettings["UpdateFeedUrl"]);

            XmlDocument doc = new XmlDocument();
            using (WebClient client = new WebClient())
            {
                doc.LoadXml(client.DownloadString(feed));

                SUGLView = doc.SelectSingleNode("products/product[@id=\"glview\"]");

                if (databaseOnly)
                {
                    Uri database = new Uri(feed, doc.SelectSingleNode("products/product[@id=\"database\"]/url").InnerText);
                    client.DownloadFile(database, oevMain.GetExtensionsFilenameAlt());
                    m_Text.Text = "The extensions database was downloaded from " + database;
                }
                else
                    m_Text.Text = "Latest version: " + SUGLView.SelectSingleNode("version").InnerText;
            }
            m_Progress.Value = 100;
        }

        private void InitializeComponent()
        {
            this.m_Text = new System.Windows.Forms.Label();
            this.m_Progress = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // m_Text
            // 
            this.m_Text.AutoEllipsis = true;
            this.m_Text.Location = new System.Drawing.Point(12, 12);
            this.m_Text.Name = "m_Text";
            this.m_Text.Size = new System.Drawing.Size(396, 20);
            // 
            // m_Progress
            // 
            this.m_Progress.Location = new System.Drawing.Point(12, 40);
            this.m_Progress.Name = "m_Progress";
            this.m_Progress.Size = new System.Drawing.Size(396, 20);
            // 
            // oevSoftwareUpdate
            // 
            this.ClientSize = new System.Drawing.Size(420, 76);
            this.ControlBox = false;
            this.Controls.Add(this.m_Progress);
            this.Controls.Add(this.m_Text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "oevSoftwareUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check for update";
            this.Shown += new System.EventHandler(this.OnShown);
            this.ResumeLayout(false);
        }

        private void OnShown(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}

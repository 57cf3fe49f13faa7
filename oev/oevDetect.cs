/*
 * OnLoad stores the renderer mask in oevMain and starts the worker, whose DoWork runs oevMain's
 * Scan off the UI thread. Progress reports come back on the UI thread to move the bar and caption.
 * On completion the extensions database is loaded into oevMain's shared document, then each
 * detected renderer's tree is checked against it before the dialog result is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace openglex
{
    /// <summary>
    /// Startup dialog: scans the OpenGL contexts of this machine on a background worker while showing the
    /// progress, then loads the extensions database. It closes with Yes when a detected renderer is missing
    /// from the database (the database can then be updated with it), else with No.
    /// </summary>
    public class oevDetect : Form
    {
        private Label m_Text;
        private ProgressBar m_Progress;
        private BackgroundWorker m_Worker;

        public oevDetect()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_Text = new System.Windows.Forms.Label();
            this.m_Progress = new System.Windows.Forms.ProgressBar();
            this.m_Worker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // m_Text
            // 
            this.m_Text.AutoEllipsis = true;
            this.m_Text.Location = new System.Drawing.Point(12, 12);
            this.m_Text.Name = "m_Text";
            this.m_Text.Size = new System.Drawing.Size(396, 20);
            this.m_Text.Text = "Detecting OpenGL renderers...";
            // 
            // m_Progress
            // 
            this.m_Progress.Location = new System.Drawing.Point(12, 40);
            this.m_Progress.Name = "m_Progress";
            this.m_Progress.Size = new System.Drawing.Size(396, 20);
            // 
            // m_Worker
            // 
            this.m_Worker.WorkerReportsProgress = true;
            this.m_Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnDoWork);
            this.m_Worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnProgressChanged);
            this.m_Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnWorkCompleted);
            // 
            // oevDetect
            // 
            this.ClientSize = new System.Drawing.Size(420, 76);
            this.ControlBox = false;
            this.Controls.Add(this.m_Progress);
            this.Controls.Add(this.m_Text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "oevDetect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OpenGL Extensions Viewer";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Stored before the worker starts; HasNewRenderer later uses its bits 0 to 8 to skip
            // renderer slots that were not detected.
            oevMain.ValidMaskRenderer = Win32.oevGetValidMaskRenderer();
            m_Worker.RunWorkerAsync();
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            // Scan gets the worker so it can report progress, which raises OnProgressChanged on
            // the UI thread.
            oevMain.Singleton.Scan(sender as BackgroundWorker);
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value throws above its Maximum, 100 by default, so a report of 120 shows
            // as 100; a null or empty UserState keeps the previous caption.
            m_Progress.Value = Math.Min(e.ProgressPercentage, 100);
            if (!string.IsNullOrEmpty(e.UserState as string))
                m_Text.Text = e.UserState as string;
        }

        private void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            oevMain.m_Document = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            oevMain.m_Document.XmlResolver = null;
            oevMain.m_Document.Load(oevMain.GetExtensionsFilename());

            // Setting DialogResult on the modal form closes it, so the dialog ends only once the
            // database is loaded.
            DialogResult = HasNewRenderer() ? DialogResult.Yes : DialogResult.No;
        }

        /// <summary>
        /// True when the renderer of a detected context (text_id 357) has no entry in the database.
        /// </summary>
        private bool HasNewRenderer()
        {
            // Slots 0 to 8; a mask of 5 (binary 101) checks only slots 0 and 2.
            for (int r = 0; r < 9; r++)
            {
                if ((oevMain.ValidMaskRenderer & (1 << r)) == 0)
                    continue;

                XmlDocument tree = new XmlDocument();
                tree.XmlResolver = null;
                // A tree that fails to parse is skipped, not counted as new.
                try { tree.LoadXml(Marshal.PtrToStringAnsi(Win32.oevClientGetCapsAndExtTree(r))); }
                catch (XmlException) { continue; }

                XmlNode name = tree.SelectSingleNode("//item[@text_id=\"357\"]/@text");
                // Returns on the first renderer whose name has no matching renderer element; a
                // tree lacking item 357 counts as known.
                if (name != null && oevMain.m_Document.SelectSingleNode("//renderer[@name=\"" + name.Value + "\"]") == null)
                    return true;
            }
            return false;
        }
    }
}

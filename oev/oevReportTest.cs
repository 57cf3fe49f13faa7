/*
 * Shows one renderer's rendering test results in a read-only text box. Setting Config writes the
 * given configuration, then appends one line per test read from the native results XML. The
 * constructor must run first, because it stores the renderer index and creates m_Report.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace openglex
{
    /// <summary>
    /// Shows the results of the last rendering test of a renderer (OpenGL context index), after the
    /// configuration text the caller sets in Config.
    /// </summary>
    public class oevReportTest : Form
    {
        private TextBox m_Report;
        private Button m_Close;
        private int m_Renderer;

        public oevReportTest(int renderer)
        {
            m_Renderer = renderer;
            InitializeComponent();
        }

        /// <summary>
        /// The configuration the test ran on, one item a line; the results follow it.
        /// </summary>
        public string Config
        {
            set
            {
                StringBuilder text = new StringBuilder(value);

                XmlDocument results = new XmlDocument();
                results.LoadXml(Marshal.PtrToStringAnsi(Win32.oevGetRenderingTestResults()));
                // Only t elements for this index match; for renderer 2 the XPath is
                // results/t[@renderer="2"].
                foreach (XmlNode t in results.SelectNodes("results/t[@renderer=\"" + m_Renderer + "\"]"))
                {
                    // Each line reads "name: result", then every other attribute as ", key value".
                    text.Append("\n" + t.Attributes["name"].Value + ": " + t.Attributes["result"].Value);
                    foreach (XmlAttribute a in t.Attributes)
                        if (a.Name != "name" && a.Name != "result" && a.Name != "renderer")
                            text.Append(", " + a.Name + " " + a.Value);
                }
                // A multiline TextBox breaks lines only at Environment.NewLine.
                m_Report.Text = text.ToString().Replace("\n", Environment.NewLine);
            }
        }

        private void InitializeComponent()
        {
            this.m_Report = new System.Windows.Forms.TextBox();
            this.m_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_Report
            // 
            this.m_Report.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Report.Location = new System.Drawing.Point(12, 12);
            this.m_Report.Multiline = true;
            this.m_Report.Name = "m_Report";
            this.m_Report.ReadOnly = true;
            this.m_Report.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_Report.Size = new System.Drawing.Size(536, 226);
            this.m_Report.WordWrap = false;
            // 
            // m_Close
            // 
            this.m_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_Close.Location = new System.Drawing.Point(473, 248);
            this.m_Close.Name = "m_Close";
            this.m_Close.Size = new System.Drawing.Size(75, 25);
            this.m_Close.Text = "OK";
            // 
            // oevReportTest
            // 
            this.AcceptButton = this.m_Close;
            this.CancelButton = this.m_Close;
            this.ClientSize = new System.Drawing.Size(560, 284);
            this.Controls.Add(this.m_Close);
            this.Controls.Add(this.m_Report);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oevReportTest";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rendering test results";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

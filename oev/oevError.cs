/*
 * Shows the native log text, read once when the form is built, in a resizable read-only box.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace openglex
{
    /// <summary>
    /// Shows the error log of the native core (the errors of the last rendering test).
    /// </summary>
    public class oevError : Form
    {
        private TextBox m_Log;
        private Button m_Close;

        public oevError()
        {
            InitializeComponent();
            // A null pointer gives an empty box; CRLF is collapsed to LF first so the second
            // Replace does not turn it into CR CR LF.
            m_Log.Text = (Marshal.PtrToStringAnsi(Win32.gvReportGetLogFile()) ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        private void InitializeComponent()
        {
            this.m_Log = new System.Windows.Forms.TextBox();
            this.m_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_Log
            // 
            this.m_Log.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Log.Location = new System.Drawing.Point(12, 12);
            this.m_Log.Multiline = true;
            this.m_Log.Name = "m_Log";
            this.m_Log.ReadOnly = true;
            this.m_Log.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_Log.Size = new System.Drawing.Size(476, 206);
            this.m_Log.WordWrap = false;
            // 
            // m_Close
            // 
            this.m_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_Close.Location = new System.Drawing.Point(413, 228);
            this.m_Close.Name = "m_Close";
            this.m_Close.Size = new System.Drawing.Size(75, 25);
            this.m_Close.Text = "OK";
            // 
            // oevError
            // 
            this.AcceptButton = this.m_Close;
            this.ClientSize = new System.Drawing.Size(500, 264);
            this.Controls.Add(this.m_Close);
            this.Controls.Add(this.m_Log);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "oevError";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OpenGL Internal Error";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

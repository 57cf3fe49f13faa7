/*
 * Holds no logic: Yes and No set the matching DialogResult, closing the modal form, and Enter
 * picks Yes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace openglex
{
    /// <summary>
    /// Shown once the main window is up when a detected renderer is new to the database: asks whether to
    /// submit it (Yes) or not (No).
    /// </summary>
    public class oevInformation : Form
    {
        private Label m_Text;
        private Button m_Yes;
        private Button m_No;

        public oevInformation()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_Text = new System.Windows.Forms.Label();
            this.m_Yes = new System.Windows.Forms.Button();
            this.m_No = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_Text
            // 
            this.m_Text.Location = new System.Drawing.Point(12, 12);
            this.m_Text.Name = "m_Text";
            this.m_Text.Size = new System.Drawing.Size(396, 84);
            this.m_Text.Text = "Your renderer is not in the extensions database yet.\n\n" +
                "Would you like to submit it anonymously, so that it is added for everyone?";
            // 
            // m_Yes
            // 
            this.m_Yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_Yes.Location = new System.Drawing.Point(252, 106);
            this.m_Yes.Name = "m_Yes";
            this.m_Yes.Size = new System.Drawing.Size(75, 25);
            this.m_Yes.Text = "&Yes";
            // 
            // m_No
            // 
            this.m_No.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_No.Location = new System.Drawing.Point(333, 106);
            this.m_No.Name = "m_No";
            this.m_No.Size = new System.Drawing.Size(75, 25);
            this.m_No.Text = "&No";
            // 
            // oevInformation
            // 
            this.AcceptButton = this.m_Yes;
            this.ClientSize = new System.Drawing.Size(420, 142);
            this.Controls.Add(this.m_No);
            this.Controls.Add(this.m_Yes);
            this.Controls.Add(this.m_Text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oevInformation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New renderer";
            this.ResumeLayout(false);
        }
    }
}

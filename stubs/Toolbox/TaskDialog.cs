// Stand-in for the Toolbox UI library: the task dialog the WinForms program asks its questions with
// (cTaskDialog, eTaskDialogButtons, eSysIcons), drawn as a plain modal WinForms dialog.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Toolbox
{
    /// <summary>The common buttons a task dialog shows below its command buttons.</summary>
    public enum eTaskDialogButtons
    {
        None,
        OK,
        Close
    }

    /// <summary>The system icons a task dialog shows beside its main instruction and its footer.</summary>
    public enum eSysIcons
    {
        Information,
        Warning,
        Question
    }

    public static class cTaskDialog
    {
        private const int TextLeft = 56;
        private const int TextWidth = 400;

        /// <summary>Index of the command button that closed the last dialog, -1 when none did.</summary>
        public static int CommandButtonResult { get; private set; } = -1;

        /// <summary>Whether the verification check box of the last dialog was ticked.</summary>
        public static bool VerificationChecked { get; private set; }

        /// <summary>
        /// Shows a modal dialog: title, main instruction, content, expanded information, one button per
        /// '|'-separated command button text (each closes it with DialogResult.OK), the common buttons, the
        /// verification check box when its text is given, and the footer. The callers never pass radio buttons,
        /// so none are shown. Returns how the dialog was closed.
        /// </summary>
        public static DialogResult ShowTaskDialogBox(string title, string mainInstruction, string content, string expandedInfo, string footer,
            string verificationText, string radioButtons, string commandButtons, eTaskDialogButtons buttons, eSysIcons mainIcon, eSysIcons footerIcon)
        {
            CommandButtonResult = -1;
            VerificationChecked = false;

            using (Form form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.BackColor = SystemColors.Window;

                PictureBox icon = new PictureBox();
                icon.Image = GetIcon(mainIcon).ToBitmap();
                icon.SetBounds(12, 12, 32, 32);
                form.Controls.Add(icon);

                int y = 12;
                using (Font instructionFont = new Font(form.Font.FontFamily, form.Font.Size * 1.3f, FontStyle.Bold))
                {
                    y = AddText(form, mainInstruction, instructionFont, Color.Navy, TextLeft, y, TextWidth);
                }
                y = AddText(form, content, form.Font, SystemColors.ControlText, TextLeft, y, TextWidth);
                y = AddText(form, expandedInfo, form.Font, SystemColors.ControlText, TextLeft, y, TextWidth);

                if (!string.IsNullOrEmpty(commandButtons))
                {
                    string[] commands = commandButtons.Split('|');
                    for (int i = 0; i < commands.Length; ++i)
                    {
                        int index = i;
                        Button command = new Button();
                        command.Text = commands[i];
                        command.TextAlign = ContentAlignment.MiddleLeft;
                        command.SetBounds(TextLeft, y, TextWidth, 32);
                        command.Click += delegate
                        {
                            CommandButtonResult = index;
                            form.DialogResult = DialogResult.OK;
                        };
                        form.Controls.Add(command);
                        y += 36;
                    }
                }

                // The strip at the bottom: the verification check box on the left, the common button on the right.
                y += 8;
                int stripHeight = 0;
                CheckBox verification = null;
                if (!string.IsNullOrEmpty(verificationText))
                {
                    verification = new CheckBox();
                    verification.Text = verificationText;
                    verification.BackColor = SystemColors.Window;
                    verification.SetBounds(12, y, TextLeft + TextWidth - 12 - 100, 24);
                    form.Controls.Add(verification);
                    stripHeight = 24;
                }
                if (buttons != eTaskDialogButtons.None)
                {
                    Button common = new Button();
                    common.Text = buttons == eTaskDialogButtons.OK ? "OK" : "Close";
                    common.DialogResult = buttons == eTaskDialogButtons.OK ? DialogResult.OK : DialogResult.Cancel;
                    common.BackColor = SystemColors.Control;
                    common.SetBounds(TextLeft + TextWidth - 88, y, 88, 26);
                    form.Controls.Add(common);
                    form.AcceptButton = common;
                    form.CancelButton = common;
                    stripHeight = 26;
                }
                y += stripHeight;

                if (!string.IsNullOrEmpty(footer))
                {
                    Label line = new Label();
                    line.BorderStyle = BorderStyle.Fixed3D;
                    line.SetBounds(0, y + 8, TextLeft + TextWidth + 12, 2);
                    form.Controls.Add(line);
                    y += 16;

                    PictureBox smallIcon = new PictureBox();
                    smallIcon.Image = new Bitmap(GetIcon(footerIcon).ToBitmap(), 16, 16);
                    smallIcon.SetBounds(12, y, 16, 16);
                    form.Controls.Add(smallIcon);
                    y = AddText(form, footer, form.Font, SystemColors.ControlText, 34, y, TextLeft + TextWidth - 34);
                }

                form.ClientSize = new Size(TextLeft + TextWidth + 12, y + 12);

                DialogResult result = form.ShowDialog();
                if (verification != null)
                    VerificationChecked = verification.Checked;
                return result;
            }
        }

        private static Icon GetIcon(eSysIcons icon)
        {
            switch (icon)
            {
                case eSysIcons.Warning: return SystemIcons.Warning;
                case eSysIcons.Question: return SystemIcons.Question;
                default: return SystemIcons.Information;
            }
        }

        /// <summary>Adds a wrapped label for a non-empty text at (left, y) and returns the y below it.</summary>
        private static int AddText(Form form, string text, Font font, Color color, int left, int y, int width)
        {
            if (string.IsNullOrEmpty(text))
                return y;

            Size size = TextRenderer.MeasureText(text, font, new Size(width, 0), TextFormatFlags.WordBreak);
            Label label = new Label();
            label.Text = text;
            label.Font = new Font(font, font.Style);
            label.ForeColor = color;
            label.SetBounds(left, y, width, size.Height + 4);
            form.Controls.Add(label);
            return y + size.Height + 10;
        }
    }
}

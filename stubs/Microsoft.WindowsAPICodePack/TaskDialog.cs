// Stand-in for the Windows API Code Pack task dialog (Microsoft.WindowsAPICodePack.Dialogs): a plain Windows Forms dialog with instruction, text, command links, footer and standard buttons that returns the user's choice.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum TaskDialogResult { None, Ok, Cancel, Close }

    [Flags]
    public enum TaskDialogStandardButtons { None = 0, Ok = 1, Cancel = 8 }

    public enum TaskDialogStandardIcon { None, Warning, Error, Information }

    public class TaskDialogCommandLink
    {
        public TaskDialogCommandLink(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; private set; }
        public string Text { get; private set; }
        public string Instruction { get; set; }

        /// <summary>Raised when the link is clicked; the dialog stays open unless the handler closes it.</summary>
        public event EventHandler Click;

        internal void RaiseClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }

    public class TaskDialogControlCollection
    {
        internal readonly List<TaskDialogCommandLink> Links = new List<TaskDialogCommandLink>();

        public void Add(TaskDialogCommandLink link)
        {
            Links.Add(link);
        }
    }

    public class TaskDialog
    {
        private Form form;
        private TaskDialogResult result;

        public TaskDialog()
        {
            Controls = new TaskDialogControlCollection();
        }

        public string Caption { get; set; }
        public string InstructionText { get; set; }
        public string Text { get; set; }
        public string FooterText { get; set; }
        public TaskDialogStandardIcon Icon { get; set; }
        public TaskDialogStandardIcon FooterIcon { get; set; }
        public TaskDialogStandardButtons StandardButtons { get; set; }

        /// <summary>Whether Escape and the window's close box end the dialog (with Cancel).</summary>
        public bool Cancelable { get; set; }

        public TaskDialogControlCollection Controls { get; private set; }

        public event EventHandler Opened;
        /// <summary>
        /// Here Closing is a plain EventHandler, so handlers get neither the result nor a way to
        /// keep the dialog open, unlike the Code Pack, whose Closing passes
        /// TaskDialogClosingEventArgs with a Cancel flag.
        /// </summary>
        public event EventHandler Closing;

        /// <summary>Shows the dialog modally; Ok or Cancel for the standard buttons, Close or the given result when closed from code.</summary>
        public TaskDialogResult Show()
        {
            result = TaskDialogResult.Cancel;
            using (form = Build())
            {
                form.Shown += (s, e) =>
                {
                    if (Opened != null)
                        Opened(this, EventArgs.Empty);
                };
                form.FormClosing += (s, e) =>
                {
                    if (e.CloseReason == CloseReason.UserClosing && form.Tag == null && !Cancelable)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (Closing != null)
                        Closing(this, EventArgs.Empty);
                };
                form.ShowDialog();
            }
            form = null;
            return result;
        }

        public void Close()
        {
            Close(TaskDialogResult.Close);
        }

        public void Close(TaskDialogResult closingResult)
        {
            if (form == null || form.IsDisposed)
                return;
            End(closingResult);
        }

        private void End(TaskDialogResult r)
        {
            result = r;
            form.Tag = r;
            form.Close();
        }

        private static Icon SystemIcon(TaskDialogStandardIcon icon)
        {
            switch (icon)
            {
                case TaskDialogStandardIcon.Warning: return SystemIcons.Warning;
                case TaskDialogStandardIcon.Error: return SystemIcons.Error;
                case TaskDialogStandardIcon.Information: return SystemIcons.Information;
                default: return null;
            }
        }

        private Form Build()
        {
            var f = new Form
            {
                Text = Caption ?? string.Empty,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterScreen,
                MinimizeBox = false,
                MaximizeBox = false,
                ControlBox = Cancelable,
                ShowInTaskbar = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(12)
            };
            var main = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
            Icon icon = SystemIcon(Icon);
            if (icon != null)
                main.Controls.Add(new PictureBox { Image = icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize }, 0, 0);
            var body = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            main.Controls.Add(body, 1, 0);
            if (!string.IsNullOrEmpty(InstructionText))
                body.Controls.Add(Label(InstructionText, new Font(f.Font.FontFamily, f.Font.Size * 1.3f, FontStyle.Bold)));
            if (!string.IsNullOrEmpty(Text))
                body.Controls.Add(Label(Text, f.Font));
            foreach (TaskDialogCommandLink link in Controls.Links)
            {
                TaskDialogCommandLink l = link;
                string caption = string.IsNullOrEmpty(l.Instruction) ? l.Text : l.Text + Environment.NewLine + l.Instruction;
                // Command links appear here as ordinary left-aligned buttons with the instruction
                // on a second line, not as the native task dialog's command links with their arrow
                // glyph.
                var b = new Button { Text = caption, Name = l.Name, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, MinimumSize = new Size(400, 0), Padding = new Padding(6) };
                b.Click += (s, e) => l.RaiseClick();
                body.Controls.Add(b);
            }
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            if ((StandardButtons & TaskDialogStandardButtons.Cancel) != 0)
            {
                // The Cancel caption is fixed text here, whereas the native task dialog takes its
                // standard button captions from the system's language.
                var cancel = new Button { Text = "Abbrechen", AutoSize = true };
                cancel.Click += (s, e) => End(TaskDialogResult.Cancel);
                buttons.Controls.Add(cancel);
                f.CancelButton = cancel;
            }
            if ((StandardButtons & TaskDialogStandardButtons.Ok) != 0)
            {
                var ok = new Button { Text = "OK", AutoSize = true };
                ok.Click += (s, e) => End(TaskDialogResult.Ok);
                buttons.Controls.Add(ok);
                f.AcceptButton = ok;
            }
            main.Controls.Add(buttons, 1, 1);
            if (!string.IsNullOrEmpty(FooterText))
            {
                var footer = new FlowLayoutPanel { AutoSize = true };
                Icon footerIcon = SystemIcon(FooterIcon);
                if (footerIcon != null)
                    footer.Controls.Add(new PictureBox { Image = new Bitmap(footerIcon.ToBitmap(), 16, 16), SizeMode = PictureBoxSizeMode.AutoSize });
                footer.Controls.Add(Label(FooterText, f.Font));
                main.Controls.Add(footer, 0, 2);
                main.SetColumnSpan(footer, 2);
            }
            f.Controls.Add(main);
            if (Cancelable)
                f.KeyPreview = true;
            f.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape && Cancelable)
                    End(TaskDialogResult.Cancel);
            };
            return f;
        }

        private static Label Label(string text, Font font)
        {
            return new Label { Text = text, Font = font, AutoSize = true, MaximumSize = new Size(480, 0), Margin = new Padding(3, 3, 3, 9) };
        }
    }
}

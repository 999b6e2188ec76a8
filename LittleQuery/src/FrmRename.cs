using System.Drawing;
using System.Windows.Forms;

namespace LittleQuery
{
    /// <summary>
    /// Umbenennen eines Command-Tabs: txtOld zeigt den alten Namen, txtNew nimmt den neuen auf.
    /// </summary>
    public class FrmRename : Form
    {
        /// <summary>
        /// Public so the caller fills txtOld before showing the dialog and reads txtNew only when
        /// the result is OK.
        /// </summary>
        public TextBox txtOld;
        public TextBox txtNew;

        public FrmRename()
        {
            Text = "Rename Command";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 104);

            Controls.Add(new Label { Text = "Old name:", Location = new Point(12, 15), Size = new Size(70, 18) });
            txtOld = new TextBox { ReadOnly = true, Location = new Point(86, 12), Size = new Size(202, 20) };
            Controls.Add(new Label { Text = "New name:", Location = new Point(12, 43), Size = new Size(70, 18) });
            txtNew = new TextBox { Location = new Point(86, 40), Size = new Size(202, 20) };
            // DialogResult on the buttons closes the dialog without handlers; Enter means OK and
            // Escape means Cancel.
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(132, 70), Size = new Size(75, 24) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 70), Size = new Size(75, 24) };
            Controls.AddRange(new Control[] { txtOld, txtNew, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // Focus starts on the editable box, because txtOld is read-only and only shows the
            // current name.
            ActiveControl = txtNew;
        }
    }
}

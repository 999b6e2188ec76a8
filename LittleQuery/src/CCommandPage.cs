/*
 * Builds a tab page that holds a single multiline, unwrapped, monospaced text box filling the
 * page, for typing SQL command text; the font size is read from the application settings.
 */
using System.Drawing;
using System.Windows.Forms;

using LittleQuery.Properties;

namespace LittleQuery {
    class CCommandPage : TabPage {
        // Fields.
        TextBox txtCommand;

        // Constructor.
        public CCommandPage(string caption)
            : base(caption) {

            txtCommand = new System.Windows.Forms.TextBox();
            // AcceptsReturn and AcceptsTab keep Enter and Tab as typed input in the editor, so
            // they do not press a default button or move focus to the next control.
            txtCommand.AcceptsReturn = true;
            txtCommand.AcceptsTab = true;
            txtCommand.AllowDrop = true;
            txtCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            txtCommand.Font = new System.Drawing.Font("Courier New", Settings.Default.FontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtCommand.Location = new System.Drawing.Point(3, 3);
            txtCommand.Margin = new System.Windows.Forms.Padding(20);
            txtCommand.Multiline = true;
            // The text box takes the page caption as its control name.
            txtCommand.Name = caption;
            txtCommand.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtCommand.Size = new System.Drawing.Size(973, 172);
            txtCommand.TabIndex = 1;
            txtCommand.WordWrap = false;

            this.Controls.Add(txtCommand);
        }

    }
}

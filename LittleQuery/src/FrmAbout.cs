using System.Drawing;
using System.Windows.Forms;

namespace LittleQuery
{
    /// <summary>
    /// Info: Programm, Datenbank-Serverversion und Benutzer der offenen Verbindung.
    /// </summary>
    public class FrmAbout : Form
    {
        /// <summary>
        /// datenbank may be null; without it, or without an open connection, the label shows "No
        /// open database." instead of a server query.
        /// </summary>
        public FrmAbout(CDatenbank datenbank)
        {
            Text = "About Little Query";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 150);

            string text = "Little Query\nSQL console for Firebird database files\n\n";
            // Ohne offene Datenbank gibt es keine Serverversion.
            if (datenbank != null && datenbank.Connection != null)
                text += "Server version: " + datenbank.Version() + "\nUser: " + datenbank.UserName;
            else
                text += "No open database.";

            Controls.Add(new Label { Text = text, Location = new Point(12, 12), Size = new Size(316, 96) });
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(253, 114), Size = new Size(75, 24) };
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            // Escape also closes with OK, since the dialog has only the one button.
            CancelButton = btnOK;
        }
    }
}

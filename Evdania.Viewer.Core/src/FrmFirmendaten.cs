/*
 * Edits the nine company fields of the report header held in Einstellungen.Firmendaten. The
 * constructor builds one label and one text box per field from the current values. The OK handler
 * writes all nine back as a new object and saves the settings. Cancel leaves the settings
 * untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Firmendaten des Berichtskopfes (Büro, Anschrift, Telefon, Fax, E-Mail, Internet, Logo) bearbeiten; mit OK
    /// stehen sie in den Einstellungen und werden gespeichert.
    /// </summary>
    public class FrmFirmendaten : Form
    {
        readonly Einstellungen einstellungen;
        /// <summary>
        /// The arrays felder, beschriftungen and werte share one index order. Index 8 is the logo,
        /// and BtnOk_Click uses the same indices. Adding a field means extending all of them and
        /// resizing the dialog.
        /// </summary>
        readonly TextBox[] felder = new TextBox[9];
        static readonly string[] beschriftungen = { "Büro 1", "Büro 2", "Straße", "Ort", "Telefon", "Fax", "E-Mail", "Internet", "Logo" };

        public FrmFirmendaten(Einstellungen einstellungen)
        {
            this.einstellungen = einstellungen;
            Text = "Firmendaten";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 330);

            // If no company data are stored yet, an empty object supplies the starting values. The
            // settings themselves change only when OK is clicked.
            EinstellungenFirmendaten daten = einstellungen.Firmendaten ?? new EinstellungenFirmendaten();
            string[] werte = { daten.Buero1, daten.Buero2, daten.Strasse, daten.Ort, daten.Telefon, daten.Fax, daten.EMail, daten.Web, daten.Logo };
            for (int i = 0; i < felder.Length; i++)
            {
                // Rows are 30 px apart, and each label sits 3 px lower than its text box so that
                // the texts line up. The last row (i = 8) is at y 252 and the buttons at 292.
                Controls.Add(new Label { Text = beschriftungen[i], Location = new Point(12, 15 + i * 30), Size = new Size(90, 20) });
                felder[i] = new TextBox { Text = werte[i], Location = new Point(110, 12 + i * 30), Size = new Size(295, 20) };
                Controls.Add(felder[i]);
            }
            Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(224, 292), Size = new Size(85, 25) };
            Button btnAbbrechen = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(320, 292), Size = new Size(85, 25) };
            Controls.Add(btnOk);
            Controls.Add(btnAbbrechen);
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
            btnOk.Click += BtnOk_Click;
        }

        void BtnOk_Click(object sender, EventArgs e)
        {
            // The whole Firmendaten object is replaced with the texts of the boxes.
            einstellungen.Firmendaten = new EinstellungenFirmendaten
            {
                Buero1 = felder[0].Text,
                Buero2 = felder[1].Text,
                Strasse = felder[2].Text,
                Ort = felder[3].Text,
                Telefon = felder[4].Text,
                Fax = felder[5].Text,
                EMail = felder[6].Text,
                Web = felder[7].Text,
                Logo = felder[8].Text
            };
            // Saving happens inside the click handler, so the settings are written before the
            // caller sees DialogResult.OK.
            einstellungen.Save();
        }
    }
}

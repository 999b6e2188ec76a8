/*
 * Shows a dialog for comparing one table or view of the active database with the same one in
 * another open database. The constructor reads ViewerManager.Manager once to fill the database
 * combo box and the table list. The click handler takes the current selections and passes them to
 * ViewerManager.Manager.OpenVergleichstabelle. The form stays open, so the user can run several
 * comparisons in a row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Ergebnisvergleich: eine Tabelle oder Ansicht der aktiven Datenbank wird mit derselben einer zweiten
    /// geöffneten Datenbank verglichen und als Vergleichstabelle gezeigt (ViewerManager.OpenVergleichstabelle).
    /// </summary>
    public class FrmErgebnisvergleich : Form
    {
        readonly ComboBox cbVergleichsdatenbank = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        readonly ListBox lstTabellen = new ListBox { Dock = DockStyle.Fill };
        readonly CheckBox chkIgnoreNull = new CheckBox { Text = "Leere Werte nicht vergleichen", Dock = DockStyle.Bottom };
        /// <summary>
        /// DialogResult.None keeps the dialog open after a comparison, unlike the Schließen button,
        /// which closes it with Cancel.
        /// </summary>
        readonly Button btnVergleichen = new Button { Text = "Vergleichen", DialogResult = DialogResult.None, Width = 100 };
        readonly Button btnSchliessen = new Button { Text = "Schließen", DialogResult = DialogResult.Cancel, Width = 100 };
        /// <summary>
        /// Holds one XML node per entry of lstTabellen, in the same order, so the list's
        /// SelectedIndex is also the index into this list. Both must always be filled together.
        /// </summary>
        readonly List<XmlNode> tabellen = new List<XmlNode>();

        public FrmErgebnisvergleich()
        {
            Text = "Ergebnisvergleich";
            ClientSize = new Size(420, 420);
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = btnSchliessen;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnSchliessen);
            buttons.Controls.Add(btnVergleichen);
            // WinForms lays out docked controls from the last added to the first. The Fill list
            // box is added first so that it gets only the space left over. The buttons end up at
            // the very bottom with the check box above them, and the labels and combo box stack
            // from the top.
            Controls.Add(lstTabellen);
            Controls.Add(new Label { Text = "Tabelle", Dock = DockStyle.Top, Height = 20 });
            Controls.Add(cbVergleichsdatenbank);
            Controls.Add(new Label { Text = "Vergleichsdatenbank", Dock = DockStyle.Top, Height = 20 });
            Controls.Add(chkIgnoreNull);
            Controls.Add(buttons);

            DatenbankManager aktuelle = ViewerManager.Manager.AktuelleDatenbank;
            foreach (DatenbankManager db in ViewerManager.Manager.DatenbankListe)
            {
                // Only databases that are open and are not the active one can be chosen. If there
                // are none, the combo box stays empty and the Vergleichen button does nothing.
                if (db != aktuelle && db.IsOpen)
                {
                    cbVergleichsdatenbank.Items.Add(new Eintrag(db.Basename, db));
                }
            }
            if (cbVergleichsdatenbank.Items.Count > 0)
            {
                cbVergleichsdatenbank.SelectedIndex = 0;
            }

            // With no active database or no mode, config is null and the table list stays empty.
            XmlDocument config = aktuelle?.CurrentMode?.Config;
            if (config != null)
            {
                foreach (XmlNode node in config.SelectNodes("/Viewdefinition/Tabelle | /Viewdefinition/Ansicht"))
                {
                    // Nodes without a Name attribute are skipped because the click handler needs
                    // that name. The visible text is DisplayName, or Name when DisplayName is
                    // missing.
                    XmlNode name = node.SelectSingleNode("@Name");
                    if (name == null)
                    {
                        continue;
                    }
                    tabellen.Add(node);
                    lstTabellen.Items.Add(node.SelectSingleNode("@DisplayName")?.Value ?? name.Value);
                }
            }
            btnVergleichen.Click += BtnVergleichen_Click;
        }

        void BtnVergleichen_Click(object sender, EventArgs e)
        {
            DatenbankManager aktuelle = ViewerManager.Manager.AktuelleDatenbank;
            Eintrag vergleich = cbVergleichsdatenbank.SelectedItem as Eintrag;
            // Nothing happens unless a comparison database and a table are both selected.
            if (aktuelle == null || vergleich == null || lstTabellen.SelectedIndex < 0)
            {
                return;
            }
            XmlNode tabelle = tabellen[lstTabellen.SelectedIndex];
            string name = tabelle.SelectSingleNode("@Name").Value;
            // The selected Name and its shown text go in with the node itself. The flag is true
            // for a Tabelle and false for an Ansicht. The check box decides whether empty values
            // are compared.
            if (!ViewerManager.Manager.OpenVergleichstabelle(aktuelle.CurrentMode, aktuelle, vergleich.Datenbank, name, (string)lstTabellen.SelectedItem,
                new Dictionary<string, bool>(), new Dictionary<string, int>(), tabelle, tabelle.Name == "Tabelle", null, false, chkIgnoreNull.Checked, null, false))
            {
                // A false result is reported as an empty table, using the name shown in the list.
                MessageBox.Show(this, string.Format(Properties.Resources.TabelleIstLeer, lstTabellen.SelectedItem), Text);
            }
        }

        /// <summary>
        /// Combo box entry that pairs a database with its display text. ToString supplies the text
        /// the ComboBox shows.
        /// </summary>
        sealed class Eintrag
        {
            public Eintrag(string text, DatenbankManager datenbank)
            {
                Text = text;
                Datenbank = datenbank;
            }

            public string Text { get; }

            public DatenbankManager Datenbank { get; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}

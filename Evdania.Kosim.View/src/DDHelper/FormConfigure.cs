/*
 * Lets the user pick a CSV file and apply one of five structure-changing operations to the
 * inventory held by the InventoryManager passed to the constructor. The execute handler first
 * checks that the file exists, then tests the radio buttons in a fixed order, creates the matching
 * generator with the stored manager and calls its Run with the file path. A true result leads to a
 * shared report that confirms the change and offers to copy any recorded errors to the clipboard,
 * while a false result shows a generic error message.
 */
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.View.Properties;
using System;
using System.Windows.Forms;

namespace Evdania.Kosim.View.DDHelper
{
    public partial class FormConfigure : Form
    {
        /// <summary>
        /// Manager handed to every generator created in cmdExecute_Click; it is set once in the
        /// constructor and not replaced afterwards.
        /// </summary>
        private InventoryManager im = null;

        public FormConfigure(InventoryManager manager)
        {
            im = manager;
            InitializeComponent();

            // Positionierung des Fensters
            StartPosition = FormStartPosition.CenterParent;
            // These assignments run after InitializeComponent, so they take precedence over the
            // designer settings: the window cannot be resized or maximized and gets no taskbar
            // button.
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ControlBox = true;


        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdSelectCsv_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "CSV Datei (*.csv)|*.csv|Alle Dateien (*.*)|*.*";
                openFileDialog.RestoreDirectory = true;
                openFileDialog.Multiselect = false;
                // Only an OK result overwrites the text box; cancelling keeps whatever path was
                // already there.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtCsvDatei.Text = openFileDialog.FileName;
                }
            }
        }

        private void cmdExecute_Click(object sender, EventArgs e)
        {

            // A missing file or an unusable path stops here, before any generator is created, so
            // Run only ever receives a path to an existing file.
            if (!System.IO.File.Exists(txtCsvDatei.Text))
            {
                MessageBox.Show("Die angegebene Datei existiert nicht", Resources.Fehler, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // Each branch returns, so at most one operation runs per click, and branches are
            // tested in this order. A false result from Run gives only a generic message; detailed
            // errors are shown only through ShowMessage after a successful run.
            if (rbGebieteMitAnschlObj.Checked)
            {
                var StrGen = new GebietsStrukturGen(im);
                var retVal = StrGen.Run(txtCsvDatei.Text);
                if (retVal)
                {
                    ShowMessage(StrGen);
                    return;
                }
                else
                {
                    MessageBox.Show("Unbekannter Fehler beim Ändern der Struktur.",
                    Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (rbEelMitAnschlObj.Checked)
            {
                var StrGen = new EelStrukturGen(im);
                var retVal = StrGen.Run(txtCsvDatei.Text);
                if (retVal)
                {
                    ShowMessage(StrGen);
                    return;
                }

                else
                {
                    MessageBox.Show("Unbekannter Fehler beim Ändern der Struktur.",
                    Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (rbLoescheGebitUndEEL.Checked)
            {
                var StrGen = new StrukturLoeschen(im);
                var retVal = StrGen.Run(txtCsvDatei.Text);
                if (retVal)
                {
                    ShowMessage(StrGen);
                    return;
                }

                else
                {
                    MessageBox.Show("Unbekannter Fehler beim Ändern der Struktur.",
                    Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            if (rbFlaechenInGebiet.Checked)
            {
                var StrGen = new FlaechenStrukturGen(im);
                var retVal = StrGen.Run(txtCsvDatei.Text);
                if (retVal)
                {
                    ShowMessage(StrGen);
                    return;
                }

                else
                {
                    MessageBox.Show("Unbekannter Fehler beim Ändern der Struktur.",
                    Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (rbTwAbflussspenden.Checked)
            {
                var StrGen = new TwAbflussGen(im);
                var retVal = StrGen.Run(txtCsvDatei.Text);
                if (retVal)
                {
                    ShowMessage(StrGen);
                    return;
                }

                else
                {
                    MessageBox.Show("Unbekannter Fehler beim Ändern der Struktur.",
                    Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Reached only if none of the five radio buttons is checked.
            MessageBox.Show("Bitte eine Option auswählen");
        }

        /// <summary>
        /// Takes the base type so all five generators share one reporting path, which reads only
        /// the Errors list.
        /// </summary>
        private void ShowMessage(StrukturGenBase strukturGen)
        {
            MessageBox.Show("Die Struktur wurden erfolgreich geändert."
                            + Environment.NewLine
                            + "Nach Datei speichern und erneutem Öffnen sind die Änderungen in der Grafik sichtbar. In den Tabellendialogen bereits jetzt.");

            // The && short-circuit asks the question only when errors were recorded despite a
            // successful Run. With 3 errors the prompt reads "Es wurden 3 Fehler vermerkt." and
            // Yes copies three lines.
            if (strukturGen.Errors.Count > 0
                && MessageBox.Show($"Es wurden {strukturGen.Errors.Count} Fehler vermerkt.{Environment.NewLine}"
                                   + "Sollen die aufgetretenen Fehler in die Zwischeablage kopiert werden?",
                    Resources.Frage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Joins the entries one per line so the clipboard text can be pasted as a plain
                // list.
                var errors = string.Join(Environment.NewLine, strukturGen.Errors);
                Clipboard.SetText(errors);
            }
        }

        private void cmdHilfe_Click(object sender, EventArgs e)
        {
            // The help text comes from the resource file, so changing it needs no code change.
            MessageBox.Show(Resources.StrukturUeberCSVaendernHilfe, "Hilfe", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

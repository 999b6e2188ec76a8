/*
 * Adds single-element values to an extended mass evaluation. The user picks a table or view from
 * the Viewdefinition, and the dialog reads it from the first found database to offer its columns
 * and element names. Each selected element, combined with the chosen column, becomes a
 * ViewdefinitionSpalte appended to the caller's list, which is changed in place. nameSpalte is set
 * when a table is read and is used when values are built, so a table must be read before values
 * are added. The static helpers set up and refill a three-column table that lists these values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Evdania.Extran.Database;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Viewer;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Erweiterte Massenauswertung: zusätzliche Werte einzelner Elemente (eine Spalte einer Tabelle oder Ansicht
    /// der Viewdefinition für ein Element) kommen als Ergebnisspalten dazu. Die Auswahl liest die erste gefundene
    /// Datenbank.
    /// </summary>
    public class FrmMassenauswertgErw : Form
    {
        /// <summary>
        /// The caller's list, extended directly by Hinzufuegen rather than copied.
        /// </summary>
        readonly List<ViewdefinitionSpalte> elementwerte;
        readonly XmlDocument config;
        readonly string datenbank;
        readonly ComboBox cbTabelle = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        readonly ComboBox cbSpalte = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        readonly ListBox lstElemente = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };
        readonly List<XmlNode> tabellen = new List<XmlNode>();
        /// <summary>
        /// The column holding the element names of the table read last. It starts as NAME and is
        /// replaced by TabelleGewaehlt.
        /// </summary>
        string nameSpalte = "NAME";

        /// <summary>Die Spalten der Tabelle der zusätzlichen Werte: Tabelle, Spalte, Element.</summary>
        public static void InitGridSelektierteElemWerte(DataTable table, C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            table.Columns.Add(Properties.Resources.Tabelle, typeof(string));
            table.Columns.Add(Properties.Resources.Spalte, typeof(string));
            table.Columns.Add(Properties.Resources.Element, typeof(string));
            grid.DataSource = table;
        }

        /// <summary>Füllt die Tabelle mit den zusätzlichen Werten (DisplayName "Spalte, Element").</summary>
        public static void FillGridSelektierteElemWerte(DataTable table, List<ViewdefinitionSpalte> elementwerte)
        {
            table.Rows.Clear();
            foreach (ViewdefinitionSpalte wert in elementwerte)
            {
                // Hinzufuegen builds DisplayName as "column, element", so the element suffix is
                // cut off here. For example, "WSP, H12" with element "H12" gives a length of 8 − 3
                // − 2 = 3, which leaves "WSP". Without that suffix the full DisplayName is shown.
                string spalte = wert.DisplayName ?? string.Empty;
                string element = wert.Variablenname ?? string.Empty;
                if (spalte.EndsWith(", " + element))
                {
                    spalte = spalte.Substring(0, spalte.Length - element.Length - 2);
                }
                table.Rows.Add(wert.TabellenDisplayName, spalte, element);
            }
        }

        public FrmMassenauswertgErw(FileInfo configFile, List<ViewdefinitionSpalte> elementwerte, string verzeichnis, List<string> gefundeneDatenbanken)
        {
            this.elementwerte = elementwerte;
            // The first found database name is joined with the directory. If that file does not
            // exist, the name is used as it stands. With no databases found, datenbank is null and
            // no table is ever read.
            datenbank = gefundeneDatenbanken.Count > 0 ? Path.Combine(verzeichnis, gefundeneDatenbanken[0]) : null;
            if (datenbank != null && !File.Exists(datenbank))
            {
                datenbank = gefundeneDatenbanken[0];
            }
            // Without a config file, config is null and the table combo box stays empty.
            config = configFile == null ? null : ConfigFile.OpenXMLWithInclude(configFile.FullName, false);

            Text = Properties.Resources.Massenauswertung;
            ClientSize = new Size(420, 460);
            StartPosition = FormStartPosition.CenterParent;
            Button btnHinzu = new Button { Text = "Hinzufügen", Width = 100 };
            Button btnSchliessen = new Button { Text = "Schließen", Width = 100, DialogResult = DialogResult.OK };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnSchliessen);
            buttons.Controls.Add(btnHinzu);
            Controls.Add(lstElemente);
            Controls.Add(new Label { Text = Properties.Resources.Element, Dock = DockStyle.Top, Height = 20 });
            Controls.Add(cbSpalte);
            Controls.Add(new Label { Text = Properties.Resources.Spalte, Dock = DockStyle.Top, Height = 20 });
            Controls.Add(cbTabelle);
            Controls.Add(new Label { Text = Properties.Resources.Tabelle, Dock = DockStyle.Top, Height = 20 });
            Controls.Add(buttons);
            AcceptButton = btnSchliessen;

            if (config != null)
            {
                foreach (XmlNode node in config.SelectNodes("/Viewdefinition/Tabelle | /Viewdefinition/Ansicht"))
                {
                    // Only nodes with a Name attribute are listed. tabellen matches the combo box
                    // items index for index, which AktuelleTabelle relies on.
                    if (node.SelectSingleNode("@Name") != null)
                    {
                        tabellen.Add(node);
                        cbTabelle.Items.Add(node.SelectSingleNode("@DisplayName")?.Value ?? node.SelectSingleNode("@Name").Value);
                    }
                }
            }
            // Every change of table reloads its columns and elements from the database.
            cbTabelle.SelectedIndexChanged += (s, e) => TabelleGewaehlt();
            btnHinzu.Click += (s, e) => Hinzufuegen();
        }

        XmlNode AktuelleTabelle
        {
            get { return cbTabelle.SelectedIndex < 0 ? null : tabellen[cbTabelle.SelectedIndex]; }
        }

        static string NameSpalte(DataTable table)
        {
            // the element names are in NAME, else in the first column
            return table.Columns.Contains("NAME") ? "NAME" : table.Columns[0].ColumnName;
        }

        void TabelleGewaehlt()
        {
            // Both lists are cleared first, so entries of the previous table never remain when the
            // new one has no data or fails to load.
            cbSpalte.Items.Clear();
            lstElemente.Items.Clear();
            XmlNode tabelle = AktuelleTabelle;
            if (tabelle == null || datenbank == null)
            {
                return;
            }
            // A new connection is opened for each table choice and closed in finally, even on
            // error. A failure is logged and shown, and the lists may then be only partly filled.
            DirectDatabase db = new DirectDatabase();
            try
            {
                db.Open(datenbank);
                DataTable table = db.GetTableBySQL(Abfrage(tabelle, db.DbManagerType));
                foreach (DataColumn column in table.Columns)
                {
                    cbSpalte.Items.Add(column.ColumnName);
                }
                // The name column is stored here for Hinzufuegen. Without it, the WHERE clause
                // there would use the column of an earlier table.
                nameSpalte = NameSpalte(table);
                foreach (DataRow row in table.Rows)
                {
                    lstElemente.Items.Add(row[nameSpalte].ToString());
                }
                if (cbSpalte.Items.Count > 0)
                {
                    cbSpalte.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                MessageBox.Show(this, ex.Message, Text);
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// For an Ansicht with SQL children, the statement that suits the database type is chosen.
        /// Otherwise, including an Ansicht without SQL, the whole table is read by its Name.
        /// </summary>
        static string Abfrage(XmlNode tabelle, EnumDbManagerType typ)
        {
            if (tabelle.Name == "Ansicht" && tabelle.SelectSingleNode("SQL") != null)
            {
                return SqlHelper.GetSuitableSqlStatement(tabelle.SelectNodes("SQL"), typ);
            }
            return "SELECT * FROM " + tabelle.SelectSingleNode("@Name").Value;
        }

        void Hinzufuegen()
        {
            XmlNode tabelle = AktuelleTabelle;
            // Nothing is added without a table and a selected column.
            if (tabelle == null || cbSpalte.SelectedItem == null)
            {
                return;
            }
            string tabellenName = tabelle.SelectSingleNode("@Name").Value;
            string spalte = (string)cbSpalte.SelectedItem;
            // The list allows multiple selection, so one click can add a value for each selected
            // element.
            foreach (string element in lstElemente.SelectedItems)
            {
                // Each element gets its own value. For table "Haltung", column "WSP" and element
                // "H12", Name becomes "Haltung_WSP_H12" and DisplayName "WSP, H12". Single quotes
                // are doubled, so A'1 appears as 'A''1' in the query.
                ViewdefinitionSpalte wert = new ViewdefinitionSpalte();
                wert.Name = tabellenName + "_" + spalte + "_" + element;
                wert.DisplayName = spalte + ", " + element;
                wert.TabellenDisplayName = (string)cbTabelle.SelectedItem;
                wert.Variablenname = element;
                wert.IsViewSpalte = tabelle.Name == "Ansicht";
                wert.Visible = true;
                // A view's query is wrapped as a subquery aliased T so that the WHERE clause can
                // filter it. Here it is always taken in the SQLite form, whatever database was
                // read.
                string quelle = wert.IsViewSpalte ? "(" + Abfrage(tabelle, EnumDbManagerType.SQLite) + ") T" : tabellenName;
                // the options keep the query as text (Erweitert/@SQL), so the element's name stands in it quoted
                wert.Abfrage = new List<SingleSqlExpression>
                {
                    new SingleSqlExpression { Value = "SELECT " + spalte + " FROM " + quelle + " WHERE " + nameSpalte + " = '" + element.Replace("'", "''") + "'" }
                };
                // Name is the identity of a value. Adding the same table, column and element again
                // leaves the single existing entry.
                if (!elementwerte.Exists(w => w.Name == wert.Name))
                {
                    elementwerte.Add(wert);
                }
            }
        }
    }
}

/*
 * Builds and shows a side-by-side comparison of one table read from two databases: A, the form's
 * own database, and B, the comparison database held in the wrapper. FillDataTable lets the base
 * class read A's rows and appends B's rows into the same DataTable, along with flag columns that
 * mark each row's origin, whether it is new, and which column indices differ.
 * CreateVergleichsDataTable then pairs rows by key, compares them column by column, and rebuilds
 * the table with only the rows the display mode keeps. The grid handlers and menu actions read
 * those flag columns to shade B rows, bold differing cells, hide unchanged columns, print a
 * three-part report or create groups in both databases. The Load handler and the column setup look
 * up the flag and key columns, so they expect FillDataTable to have run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using C1.Win.C1TrueDBGrid;


using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
	/// <summary>
	/// Zeigt den unterschied zwîschen Modell und Auflage
	/// </summary>
	public class FrmShowTableVergleich : FrmShowTable
	{
        //Zuordnung des aktuellen Datatable zu DatenbankManager und Einstellungen das zu vergleichende Modell betreffend
        private TableVergleichWrapper wrapper;
        /// <summary>
        /// The same DatenbankManager handed to the base constructor; here it acts as database A for
        /// subtable queries, the footer label and group creation.
        /// </summary>
        private DatenbankManager aktDatenbank;

        //Name der Primärschlüsselspalte
        private string pKeySpalte;

        //bool ob es sich um eine single-row-Tabelle handelt (Tabelle nur mit 0 oder 1 Zeile)
        private bool isSingleRowTab;

        //Spaltenname, Flag-Platzhalter
        private static string ColNameFlagVgl = "FlagVergl";
        /// <summary>
        /// Set to true on the single row of a key that exists in only one database; FlagVergl on
        /// that row tells which database it is.
        /// </summary>
        private static string ColNameFlagNew = "FlagNew";
        /// <summary>
        /// Holds the table column indices, separated by semicolons, at which a B row differs from
        /// its A row, e.g. "3;7"; an empty string means no difference was recorded.
        /// </summary>
        private static string ColNameFlagDiffs = "FlagDiffs";
        /// <summary>
        /// Added only when a subtable comparison runs; it holds one of two resource texts, the
        /// equal text by default, and the difference text on both rows of a pair whose subtables
        /// differ.
        /// </summary>
        private static string ColNameFlagUntertabelleDiff = "FlagUntertabelleDiff";

        /// <summary>
        /// Optional callback taking a column name; when it returns true for a column the
        /// configuration would compare, that column is left out of the comparison.
        /// </summary>
        private Func<string, bool> isDepColumn;
        /// <summary>
        /// Set in FillDataTable only when MitUntertabelle is on and the table configuration has
        /// Untertabelle nodes; it decides whether the subtable flag column is added, filled and
        /// shown.
        /// </summary>
        private bool doUntertabelleVergleich;
        /// <summary>
        /// The Untertabelle nodes read in FillDataTable; each supplies a ForeignKey column name and
        /// an SQL format template for GetVergleichUntertabellen.
        /// </summary>
        private XmlNodeList xmlNodesUntertabelleVergleich;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Exposes the inherited tableManager, whose XML table configuration supplies the key
        /// column, column settings and subtable settings used here.
        /// </summary>
        public EvdaniaTableManager TableManager
        {
            get { return tableManager; }
        }

        /// <summary>
        /// When true, the columns to compare are chosen by GetIsColumnVisibleForModellCompare,
        /// otherwise by GetIsColumnVisibleFromConfig; it is read per column in
        /// VergleicheHauptUndVergleichsRow.
        /// </summary>
        public bool NurStammdaten { get; set; }

        /// <summary>
        /// Has to be set before FillDataTable runs, since only there the Untertabelle configuration
        /// is read and doUntertabelleVergleich decided.
        /// </summary>
        public bool MitUntertabelle { get; set; }

        /// <summary>
        /// Only the initial checked state of the changed-columns menu entry; the Load handler
        /// copies it into the menu.
        /// </summary>
        public bool OnlyShowChangedColumns { get; set; }


        #region Konstruktoren

        /// <summary/>
		public FrmShowTableVergleich() : base()
        {
			InitializeComponent();
            NurStammdaten = false;
		}

        /// <summary/>
        public FrmShowTableVergleich(DatenbankManager datenbank, TableVergleichWrapper settingsVerglTabelle, string text, string title, ViewModus mode, string was, string dateiname, Func<string, bool> isDepColumn) : base(datenbank, text, title, mode, was, string.Empty)
        {
			InitializeComponent();
            NurStammdaten = false;
            MitUntertabelle = false;
            // Stored for the column selection in VergleicheHauptUndVergleichsRow; when null, the
            // table configuration alone decides which columns are compared.
            this.isDepColumn = isDepColumn;

			aktDatenbank = datenbank;
			wrapper = settingsVerglTabelle;

            showAggregateValues = false;

			//extened Table-Manager Funktionalitâten
			this.Text += ": " + tableManager.Fenstertitel;
        }

        /// <summary>
        /// Variant that hands a ready reader to the base class; it leaves isDepColumn null and
        /// MitUntertabelle false, so only the configuration selects compared columns and no
        /// subtables are read.
        /// </summary>
        public FrmShowTableVergleich(DatenbankManager datenbank, TableVergleichWrapper settingsVerglTabelle, DbDataReader reader, string text, string title, ViewModus mode, string was, string dateiname) : base(datenbank, reader, text, title, mode, was, string.Empty)
        {
			InitializeComponent();
            NurStammdaten = false;

			aktDatenbank = datenbank;
			wrapper = settingsVerglTabelle;
            showAggregateValues = false;

			//extened Table-Manager Funktionalitâten
			this.Text += ": " + tableManager.Fenstertitel;
        }

        #endregion

        #region UI
        /// <summary>
        /// Beim Laden des Formulars diverse Grid-Eigenschaften setzen und die zuvor aufbereitete Datatable in das Grid laden
        /// </summary>
        private void FrmShowTableVergleich_Load(object sender, EventArgs e)
        {
            // Entries for opening another comparison table are hidden in this form, while the
            // changed-columns and report entries are shown.
            mnuVerglTabelle.Visible = false;
            btnVerglTabelle.Visible = false;

            mnuOnlyShowChangedColumns.Visible = true;
            mnuVergleichsberichtDrucken.Visible = true;

            //ggf. Filterung vorausgehender Vergleichsgruppen anwenden
            if (wrapper != null && !string.IsNullOrEmpty(wrapper.gruppenFilter))
            {
                string nameColumn = tableManager.GetNameColumn();
                // Restricts the rows to the elements of preceding comparison groups, built from
                // the comparison database, the group filter and the name column; a grid filter
                // from the report settings further down replaces this filter.
                table.DefaultView.RowFilter = EvdaniaTableManager.GruppenFilterErzeugen(wrapper.dbVergleich, wrapper.gruppenFilter, nameColumn, Objekttyp, wrapper.ignoreGruppe);
            }

            // Filtering and sorting in the grid are switched off, which keeps the key-sorted row
            // order built in CreateVergleichsDataTable, with each A row ahead of its B row.
            grid.AllowFilter = false;
            grid.FilterBar = false;
            grid.AllowSort = false;
            grid.AlternatingRows = false;
            // Needed for the grid to raise FetchRowStyle, which grid_FetchRowStyle uses to shade B
            // rows.
            grid.FetchRowStyles = true;

            //Sichtbarkeiten wieder einstellen
            if (wrapper.colsVisibility != null && wrapper.colsVisibility.Count > 0)
            {
                // Restores column visibility saved in the wrapper; each key has to name an
                // existing display column of the grid.
                foreach (KeyValuePair<string, bool> dict in wrapper.colsVisibility)
                {
                    grid.Splits[0].DisplayColumns[dict.Key].Visible = dict.Value;
                }
            }

            //Anzeige-Bool-Flag anpassen
            C1DisplayColumn colFlagVgl = grid.Splits[0].DisplayColumns[ColNameFlagVgl];
            colFlagVgl.Visible = true;
            colFlagVgl.DataColumn.Caption = Resources.Datenbank;
            colFlagVgl.DataColumn.ValueItems.Presentation = PresentationEnum.Normal;
            colFlagVgl.DataColumn.ValueItems.Translate = true;
            // False is shown as "A" and True as "B", matching the A:/B: database names written
            // into the footer by SetTabellenfussInfos.
            colFlagVgl.DataColumn.ValueItems.Values.Add(new ValueItem("False", "A"));
            colFlagVgl.DataColumn.ValueItems.Values.Add(new ValueItem("True", "B"));

            // The subtable flag column exists only when the subtable comparison runs, so it is set
            // up only then.
            if (doUntertabelleVergleich)
            {
                C1DisplayColumn colFlagUntertabelleDiff = grid.Splits[0].DisplayColumns[ColNameFlagUntertabelleDiff];
                colFlagUntertabelleDiff.Visible = true;
                colFlagUntertabelleDiff.DataColumn.Caption = Resources.Abweichung_Untertabelle;
                colFlagUntertabelleDiff.DataColumn.ValueItems.Presentation = PresentationEnum.Normal;
            }

            // Gridlayout sichern
            HelperClassGeneral.SaveFileGridLayout(grid, uniqueFenstername);

            //ggf. Filterungsdaten aus Report-Settings anwenden
            if (wrapper.doFilter && wrapper.gridFilter != null && wrapper.gridFilter.Length > 0)
            {
                // This assignment replaces any group filter set above, so a report grid filter
                // takes precedence.
                table.DefaultView.RowFilter = wrapper.gridFilter;
            }

            mnuVergleichgruppenErzeugen.Visible = true;
            // Group creation needs a known object type, so the entry is disabled when Objekttyp is
            // null or the text "Undefiniert".
            mnuVergleichgruppenErzeugen.Enabled = TableManager.Objekttyp != null && TableManager.Objekttyp != "Undefiniert";
            mnuOnlyShowChangedColumns.Checked = OnlyShowChangedColumns;
        }

        /// <summary>
        /// Reports whether rows remain after the current row filter of the default view; a data
        /// source that is not a DataTable counts as having records.
        /// </summary>
        public bool HasRecords()
        {
            DataTable table = grid.DataSource as DataTable;
            return table == null || table.DefaultView.Count > 0;
        }

        /// <summary>
        /// Writes group gruppe into database db with the given key values, tagged with the object
        /// type and table name. An empty list writes nothing; an existing group is only written
        /// after the user answers Yes, and the change is committed at once.
        /// </summary>
        private void CreateGruppe(string gruppe, string kommentar, List<string> elemente, DatenbankManager db)
        {
            if (elemente.Count == 0)
            {
                return;
            }

            GruppenHelper gruppenHelper = new GruppenHelper(db.DB);
            if (gruppenHelper.Exist(gruppe))
            {
                if (MessageBox.Show(string.Format(Resources.GruppeExistiert, gruppe), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            gruppenHelper.CreateGruppenzuordnung(TableManager.Objekttyp, gruppe, kommentar, elemente, table.TableName);
            gruppenHelper.Commit();
        }

        /// <summary>
        /// Splits the rows by their flags into keys found only in A, keys found only in B, and
        /// changed keys, then stores them as groups in both databases under the two names entered
        /// in the dialog.
        /// </summary>
        protected override void VergleichsgruppenErzeugen()
        {
            FrmVergleichsgruppenErzeugen dlg =new FrmVergleichsgruppenErzeugen(tableManager.Fenstertitel);
            if (dlg.ShowDialog() == DialogResult.OK)
            {

                Cursor = Cursors.WaitCursor;

                string gruppeNeu = dlg.GroupNew;
                string gruppeChanged = dlg.GroupChanged;

                List<string> elementeNew = new List<string>();
                List<string> elementeIdentical = new List<string>();
                List<string> elementeChanged = new List<string>();
                
                foreach (DataRow row in table.Rows)
                {
                    // The casts rely on the flag columns that FillDataTable adds only when a
                    // comparison database is set.
                    bool boolFlagNew = (bool)row[ColNameFlagNew];
                    bool boolFlagVgl = (bool)row[ColNameFlagVgl];

                    //Gleiche neue Elemente
                    if (boolFlagNew && boolFlagVgl)
                    {
                        // FlagNew with FlagVergl true marks a key present only in B; these keys go
                        // into B's copy of the new-elements group.
                        elementeIdentical.Add(row[pKeySpalte].ToString());
                    }

                    //Neue Elemente
                    if (boolFlagNew && boolFlagVgl == false)
                    {
                        elementeNew.Add(row[pKeySpalte].ToString());
                    }

                    //Geänderte Elemente
                    if (string.IsNullOrEmpty(row[ColNameFlagDiffs].ToString()) == false && boolFlagVgl == true)
                    {
                        // Difference indices are written only on B rows, so each changed key is
                        // collected once, from its B row.
                        elementeChanged.Add(row[pKeySpalte].ToString());
                    }
                }

                // The new-elements group gets the same name in both databases but different
                // members: A-only keys in A and B-only keys in B.
                CreateGruppe(gruppeNeu, string.Empty, elementeNew, aktDatenbank);
                CreateGruppe(gruppeNeu, string.Empty, elementeIdentical, wrapper.dbVergleich);

                // The changed-elements group is written with the same key list to both databases.
                CreateGruppe(gruppeChanged, string.Empty, elementeChanged, aktDatenbank);
                CreateGruppe(gruppeChanged, string.Empty, elementeChanged, wrapper.dbVergleich);

                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Formularsteuerung

        /// <summary>
        /// Geerbten Code übernehmen und die eingelesene Datatable aufbereiten 
        /// </summary>
        public override void FillDataTable()
        {
            // The base class fills table first; those rows come before the comparison rows
            // appended further down, and the pairing in CreateVergleichsDataTable relies on that
            // order.
            base.FillDataTable();

			// Without a comparison database the table stays a plain single-database view and no
			// flag columns are added.
			if (wrapper.dbVergleich == null)
            {
                return;
			}

            try
            {
                // Reset before the lookups below, which set it in rising priority: the standard
                // key column of TypTabelle, then the configured PKeySpalte attribute, then KNOTEN
                // or KANTE only if still unset, and finally the master's JoinBy column for
                // master-detail tables if still empty.
                pKeySpalte = null;

                //Konfigschalter für single-row-Tabellenvgl-Abwicklung aus dem Tableconfig-Xml des Modells auslesen
                bool istSingleRow = false;
                // The field isSingleRowTab is written by TryParse, which leaves it false when the
                // value does not parse; without the attribute the field keeps its earlier value.
                XmlNode settingIsSingleRow = tableManager.XmlTabelle.Attributes.GetNamedItem("SingleRow");
                if (settingIsSingleRow != null)
                {
                    // istSingleRow is true only when the attribute parses to true, so only then is
                    // the key search below skipped.
                    istSingleRow = bool.TryParse(settingIsSingleRow.Value, out isSingleRowTab) && isSingleRowTab;
                }

                //Wenn das Modell eine single-row-Tabelle ist, ist das aufbereitete Datatable auch am Ende eine single-row-Tabelle
                if (istSingleRow == false)
                {
                    #region Erzeugen des Datatable in der Form, dass modell- und auflagensätze nebeneinander präsentierbar sind

                    Viewer.TypTabelle generalTableType = new Viewer.TypTabelle(); //einfach nur, damit per Konstante kompatibel zu gängigen Tabellen ist

                    if (pKeySpalte == null && table.Columns.Contains(generalTableType.PKeySpalte))
                    {
                        pKeySpalte = generalTableType.PKeySpalte;
                    }

                    //Pkey-Spalte alternativ aus Config holen
                    if (tableManager.XmlTabelle != null)
                    {
                        XmlNode pKeyNode = tableManager.XmlTabelle.Attributes.GetNamedItem("PKeySpalte");

                        // The configured key column is taken only if the table really has a column
                        // of that name.
                        if (pKeyNode != null && table.Columns.Contains(pKeyNode.Value))
                        {
                            pKeySpalte = pKeyNode.Value;
                        }
                    }

                    if (pKeySpalte == null)
                    {
                        if (table.Columns.Contains("KNOTEN"))
                        {
                            pKeySpalte = "KNOTEN";
                        }
                        else if (table.Columns.Contains("KANTE"))
                        {
                            pKeySpalte = "KANTE";
                        }
                    }

                    #endregion
                }


                #region lese die Sätze der Vergleichsdatenbank ein
                // Reader for database B; it stays null, and no B rows are loaded, when an AdHoc
                // table has no SQL node or a MasterDetail node lacks a MergeBy value or a Master
                // node.
                DbDataReader readerVergl =  null;

                XmlNode xnMasterDetail = tableManager.XmlTabelle.SelectSingleNode("MasterDetail");
                if (xnMasterDetail != null)
                {
                    XmlNode master = xnMasterDetail.SelectSingleNode("Master");
                    XmlNode detail = xnMasterDetail.SelectSingleNode("Detail");
                    XmlNode xnMerge = detail?.SelectSingleNode("@MergeBy");

                    // For master-detail tables, B is read as one merged table built from the
                    // master and detail settings rather than as the plain table.
                    if (xnMerge != null && !string.IsNullOrEmpty(xnMerge.Value) && master != null)
                    {
                        //read only master tables
                        string base_table_name = master.SelectSingleNode("@Tabelle").Value;
                        string base_schema_colname = master.SelectSingleNode("@JoinBy").Value;
                        string merge_table_name = detail.SelectSingleNode("@Tabelle").Value;
                        string merge_column_name = detail.SelectSingleNode("@JoinBy").Value;
                        string merge_subkey_column_name = detail.SelectSingleNode("@MergeBy").Value;
                        string merge_subkey_view_name = detail.SelectSingleNode("@MergeView").Value;
                        string merge_subkey_mergecolumn_name = detail.SelectSingleNode("@MergeKey").Value;

                        // The Master's Tabelle and JoinBy attributes and the Detail's Tabelle,
                        // JoinBy, MergeBy, MergeView and MergeKey attributes are all read with
                        // .Value and so are required here.
                        DataTable masterdetailtable = wrapper.dbVergleich.DB.GetMasterDetailTable(base_table_name, base_schema_colname, merge_table_name, merge_column_name, merge_subkey_column_name, merge_subkey_view_name, merge_subkey_mergecolumn_name);
                        readerVergl = masterdetailtable.CreateDataReader(); //in diesem Fall kommt die Info aus Settings

                        if (string.IsNullOrEmpty(pKeySpalte))
                        {
                            pKeySpalte = master.SelectSingleNode("@JoinBy").Value; //die "merge_key"-Spalte in der Mastertabelle
                        }
                    }
                }
                else
                {
                    XmlNode xnAdHoc = tableManager.XmlTabelle.SelectSingleNode("@AdHoc");
                    // AdHoc tables run the configured SQL text against B; the attribute is matched
                    // as "true" in any letter case.
                    if (xnAdHoc != null && xnAdHoc.Value.ToLower() == "true")
                    {
                        XmlNode xnSql = tableManager.XmlTabelle.SelectSingleNode("SQL");
                        if (xnSql != null)
                        {
                            readerVergl = wrapper.dbVergleich.DB.ReadSelect(xnSql.InnerText);
                        }
                    }
                    else
                    {
                        // Default case: B's table with the same name as A's table.
                        readerVergl = wrapper.dbVergleich.DB.ReadTable(table.TableName);
                    }
                }

                //Konfigschalter für Untertabellenvgl-Abwicklung aus dem Tableconfig-Xml des Modells auslesen
                if(MitUntertabelle)
                {
                    xmlNodesUntertabelleVergleich = tableManager.XmlTabelle.SelectNodes("Untertabelle");
                    if (xmlNodesUntertabelleVergleich != null && xmlNodesUntertabelleVergleich.Count > 0)
                    {
                        // doUntertabelleVergleich becomes true only when at least one Untertabelle
                        // node exists.
                        doUntertabelleVergleich = MitUntertabelle;
                    }
                }
                #endregion


                //Neue Spalten nach den eigentlichen Einträgen hinzufügen
                DataColumn columnVgl = new DataColumn();
                columnVgl.DataType = System.Type.GetType("System.Boolean");
                columnVgl.ColumnName = ColNameFlagVgl;
                columnVgl.ReadOnly = true;
                columnVgl.DefaultValue = false;
                // Rows already in the table, the ones the base class loaded from A, receive the
                // default false when the column is added.
                table.Columns.Add(columnVgl);
                // Switching the default to true after the add gives the rows appended later by
                // table.Load, the ones from B, the value true, so this flag tells the two sources
                // apart.
                columnVgl.DefaultValue = true;

                // FlagNew starts false and is set only in VergleicheHauptUndVergleichsRow for a
                // key with a single row.
                DataColumn columnNew = new DataColumn();
                columnNew.DataType = System.Type.GetType("System.Boolean");
                columnNew.ColumnName = ColNameFlagNew;
                columnNew.DefaultValue = false;
                table.Columns.Add(columnNew);

                // An empty string means no differing column; FetchCellStyle,
                // UnveraenderteSpaltenAnzeigen and VergleichsgruppenErzeugen read this column.
                DataColumn columnDiffs = new DataColumn();
                columnDiffs.DataType = System.Type.GetType("System.String");
                columnDiffs.ColumnName = ColNameFlagDiffs;
                columnDiffs.DefaultValue = "";
                table.Columns.Add(columnDiffs);

                if (doUntertabelleVergleich)
                {
                    DataColumn columnDiffUntertable = new DataColumn();
                    columnDiffUntertable.DataType = System.Type.GetType("System.String");
                    columnDiffUntertable.ColumnName = ColNameFlagUntertabelleDiff;
                    // Starts with the equal text; the difference text is written only when a
                    // pair's subtables differ.
                    columnDiffUntertable.DefaultValue = Resources.UntertabelleVergleichGleich;
                    table.Columns.Add(columnDiffUntertable);
                }


                    // table.Load appends B's rows after A's rows, so within the table rows from A
                    // precede rows from B.
                    if (readerVergl != null)
                    {
                    // When A returned no rows, its column types may differ from B's, so they are
                    // switched to the reader's types; DataColumn.DataType may only be changed
                    // while the table holds no data, which this row count check ensures.
                    if (readerVergl.HasRows && table.Rows.Count < 1)
                        {
                            for (int i = 0; i < readerVergl.FieldCount; i++)
                            {
                            string columnName = readerVergl.GetName(i);
                            // Datentyp auf dem des Readers setzen
                            System.Type typeOfColumn = readerVergl.GetFieldType(i);
                            if (table.Columns.Contains(columnName) && table.Columns[columnName].DataType != typeOfColumn)
                                table.Columns[columnName].DataType = typeOfColumn;
                        }
                    }

                    // Lade DataTable
                    table.Load(readerVergl);
                }

                // Pairs and compares the mixed A and B rows, then rebuilds table from the rows the
                // display mode keeps.
                CreateVergleichsDataTable();
            }
            catch (Exception ex)
            {
                // Any error while reading or comparing is shown and logged, and the table keeps
                // whatever state it had reached.
                MessageBox.Show(ex.GetType().Name + ": " + ex.Message);
                Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Splaten-Anzeige vorsortieren und Ausnahmen zuweisen
        /// </summary>
        public override void SetWeitereGridDisplayColumnsEigenschaften()
        {
            // Moves each display column named in wrapper.colsIndex to its saved position by
            // removing and reinserting it; entries are applied in dictionary order, so a later
            // move can shift a column placed earlier, and names not found in the grid are skipped.
            foreach (KeyValuePair<string, int> dict in wrapper.colsIndex)
            {
                C1DisplayColumn column = null;

                string cName = dict.Key;

                foreach (C1DisplayColumn x in grid.Splits[0].DisplayColumns)
                {
                    if (x.DataColumn.DataField == cName)
                    {
                        column = x;
                        break;
                    }
                }

                if (column != null)
                {
                    grid.Splits[0].DisplayColumns.RemoveAt(grid.Splits[0].DisplayColumns.IndexOf(column));
                    grid.Splits[0].DisplayColumns.Insert(dict.Value, column);
                }
            }

            //base.SetWeitereGridDisplayColumnsEigenschaften() muß nach dem ersten Fill X aufgerufen werden, da hier ggf. neue Spalten entstehen !!!
            doSetColPropFromEinstellungen = false;

            int cStyle = 0;
            // Every visible column except the key column gets FetchStyle, so FetchCellStyle is
            // raised for its cells and can bold differing values; the handler is attached only if
            // at least one such column exists.
            foreach (C1DisplayColumn c in grid.Splits[0].DisplayColumns)
            {
                if (!c.DataColumn.DataField.Equals(pKeySpalte) && c.Visible)
                {
                    c.FetchStyle = true;
                    cStyle++;
                }
            }

            if (cStyle > 0)
            {
                grid.FetchCellStyle += new FetchCellStyleEventHandler(grid_FetchCellStyle);
            }
        }


        /// <summary>
        /// Groups the table's rows by key value, keeping table order in each list, so A rows come
        /// before B rows. Example: keys 5 from A, 7 from A and 5 from B give 5 mapped to [A row, B
        /// row] and 7 mapped to [A row].
        /// </summary>
        private Dictionary<object, List<DataRow>> createRowIndex(DataTable table, string pKeySpalte)
        {
            Dictionary<object, List<DataRow>> rowIndex = new Dictionary<object, List<DataRow>>();

            foreach (DataRow singleRow in table.Rows)
            {
                object key = singleRow[pKeySpalte];

                if (!rowIndex.ContainsKey(key))
                {
                    rowIndex.Add(key, new List<DataRow> { singleRow });
                }
                else
                {
                    rowIndex[key].Add(singleRow);
                }
            }

            return rowIndex;
        }


        /// <summary>
        /// Builds the final comparison table: it pairs each A row with the B row of the same key,
        /// or takes the one or two rows of a single-row table directly, lets
        /// VergleicheHauptUndVergleichsRow flag and filter them into foundRows, then replaces the
        /// table's rows with copies of foundRows in that order.
        /// </summary>
        private void CreateVergleichsDataTable()
        {
            // Empty clone with the same columns, used as a holding table so the values survive
            // table.Rows.Clear() below, which removes the rows that foundRows refers to.
            DataTable dtRes = table.Clone();

            DataRow rowVergl = null;
            DataRow row = null;

            List<DataRow> foundRows = new List<DataRow>();

            // A single-row table has no key to pair on, so its two rows, one per database, are
            // compared directly. A single row exists in only one database and is flagged as
            // new. With any other row count this falls through to the key-based path.
            if (isSingleRowTab && table.Rows.Count == 1)
            {
                row = table.Rows[0];
                // FlagVergl true means the only row came from B, so it is passed as the comparison
                // row and gets FlagNew there.
                if (row[ColNameFlagVgl].Equals(true))
                {
                    VergleicheHauptUndVergleichsRow(null, row, ref foundRows);
                }
                else
                {
                    VergleicheHauptUndVergleichsRow(row, null, ref foundRows);
                }
            }
            else if (isSingleRowTab && table.Rows.Count == 2)
            {
                // Rows loaded earlier come first in the table, so index 0 holds A's row and index
                // 1 holds B's row.
                row = table.Rows[0];
                rowVergl = table.Rows[1];

                if (row[ColNameFlagVgl].Equals("True"))
                {
                    row = table.Rows[1];
                    rowVergl = table.Rows[0];
                }

                VergleicheHauptUndVergleichsRow(row, rowVergl, ref foundRows);
            }
            else
            {
                // Without a usable key column the comparison is abandoned with a warning, and the
                // table keeps A's and B's rows unpaired with their default flags.
                if (pKeySpalte != null && table.Columns.Contains(pKeySpalte))
                {
                    // Distinct key values sorted by the key column; the loop below walks them in
                    // this order, which becomes the row order of the rebuilt table.
                    DataTable dtPKeys = SelectDistinctPrimaryKeys("PKeyItems", table, pKeySpalte);
                    SortDataTable(dtPKeys, pKeySpalte);

                    Dictionary<object, List<DataRow>> rowIndex = createRowIndex(table, pKeySpalte);

                    //Durchlaufe alle "pKeySpalte"-Werte und finde korrespondierende Sätze
                    foreach (DataRow sKeyRow in dtPKeys.Rows)
                    {
                        // Reset for each key so rows of the previous key do not carry over.
                        row = null;
                        rowVergl = null;

                        // dtPKeys and rowIndex are both built from the rows of table, so the
                        // lookup finds a list for each key.
                        List<DataRow> foundRowsForSameKey = rowIndex[sKeyRow[pKeySpalte]];

                        // One row means the key exists in only one database, and row holds it
                        // whichever database that is; with two rows A's row comes first; with more
                        // rows both stay null, and the comparison adds no row for two null rows.
                        if (foundRowsForSameKey.Count == 1)
                        {
                            row = foundRowsForSameKey[0];
                        }
                        else if (foundRowsForSameKey.Count == 2)
                        {
                            row = foundRowsForSameKey[0];
                            rowVergl = foundRowsForSameKey[1];

                            if (row[ColNameFlagVgl].Equals("True"))
                            {
                                row = foundRowsForSameKey[1];
                                rowVergl = foundRowsForSameKey[0];
                            }
                        }


                        // Subtables are read for the key's first row from both databases before
                        // the pair is compared.
                        var untertabellenVergleich = GetVergleichUntertabellen(row);
                        VergleicheHauptUndVergleichsRow(row, rowVergl, untertabellenVergleich, ref foundRows);
                    }
                }
                else
                {
                    string message = String.Format(Resources.Vergleichstab_PKeyFehlt, tableManager.Fenstertitel);
                    Logger.Log.Message(message);
                    System.Windows.Forms.MessageBox.Show(message, Resources.Warnung, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
            }


            // foundRows holds rows of table and possibly detached copies of B rows that carry
            // difference indices; their values are copied into dtRes by column position.
            DataRow[] resultRowArray = foundRows.ToArray();

            for (int j = 0; j < resultRowArray.Length; j++)
            {
                object[] itemArray = new object[table.Columns.Count];

                for (int i = 0; i < table.Columns.Count; i++)
                {
                    itemArray[i] = resultRowArray[j][i];
                }

                DataRow dr = dtRes.NewRow();
                dr.ItemArray = itemArray;
                dtRes.Rows.Add(dr);
            }

            // Clearing drops every row that the display mode did not keep; the table is then
            // refilled from dtRes in key order.
            table.Rows.Clear();

            for (int i = 0; i < dtRes.Rows.Count; i++)
            {
                object[] itemArray = new object[table.Columns.Count];

                for (int j = 0; j < table.Columns.Count; j++)
                {
                    itemArray[j] = dtRes.Rows[i][j];
                }

                DataRow dr = table.NewRow();
                dr.ItemArray = itemArray;
                table.Rows.Add(dr);
            }
        }

        /// <summary>
        /// For each configured subtable, puts the value of row's ForeignKey column into the SQL
        /// template and runs the same query on A and on B, returning the result pairs. Example: a
        /// template ending in "ID = {0}" with key 42 ends in "ID = 42". Without a subtable
        /// comparison the list is empty.
        /// </summary>
        private List<(DataTable, DataTable)> GetVergleichUntertabellen(DataRow row)
        {
            List<(DataTable, DataTable)> untertabellen = new List<(DataTable, DataTable)>();
            if (!doUntertabelleVergleich)
            {
                return untertabellen;
            }

            foreach (XmlNode xmlNode in xmlNodesUntertabelleVergleich)
            {
                string fkName = xmlNode.SelectSingleNode("@ForeignKey").Value;
                string sqlTemplate = xmlNode.SelectSingleNode("@SQL").Value;

                object foreignKeyValue = row[fkName];
                // A DataRow field holds DBNull rather than null, so both are skipped.
                if (foreignKeyValue == null || foreignKeyValue == DBNull.Value)
                {
                    continue;
                }

                string sql = string.Format(sqlTemplate,foreignKeyValue);

                // A's and B's results for the same query form one pair, which
                // VergleicheUntertabelle compares later.
                var untertabelleA = aktDatenbank.DB.GetTableBySQL(sql);
                var untertabelleB = wrapper.dbVergleich.DB.GetTableBySQL(sql);
                untertabellen.Add((untertabelleA, untertabelleB));
            }

            return untertabellen;
        }

        /// <summary>
        /// Overload without subtables, used for single-row tables.
        /// </summary>
        private void VergleicheHauptUndVergleichsRow(DataRow row, DataRow rowVgl, ref List<DataRow> listFoundRows)
        {
            VergleicheHauptUndVergleichsRow(row, rowVgl, null, ref listFoundRows);
        }

        /// <summary>
        /// Returns true when both subtables hold the same values in the same row order. Two nulls
        /// are equal, while one null or different row counts differ. Cells are compared by
        /// position; doubles and floats count as equal within an absolute 0.0001, e.g. 2.00004 and
        /// 2.0, and other values go to HelperClass.WertEqualsWertVergleich with the same tolerance.
        /// Because rows are matched by index, the same rows in another order count as different.
        /// </summary>
        private bool VergleicheUntertabelle(DataTable untertabelle, DataTable untertabelleVgl)
        {
            if (untertabelle == null && untertabelleVgl == null)
            {
                return true;
            }
            if (untertabelle == null && untertabelleVgl != null || untertabelle != null && untertabelleVgl == null)
            {
                return false;
            }
            if(untertabelle.Rows.Count != untertabelleVgl.Rows.Count)
            {
                return false;
            }

            for (int i = 0; i < untertabelle.Rows.Count; i++)
            {
                DataRow row = untertabelle.Rows[i];
                DataRow rowVgl = untertabelleVgl.Rows[i];
                // The column count of A's row drives the loop, and B's row is read at the same
                // positions.
                for (int j = 0; j < row.ItemArray.Length; j++)
                {
                    object wert = row.ItemArray[j];
                    object wertVergl = rowVgl.ItemArray[j];

                    if(wert is double && wertVergl is double)
                    {
                        var wertDouble = (double)wert;
                        var wertVglDouble = (double)wertVergl;

                        if (Math.Abs(wertDouble - wertVglDouble) < 0.0001)
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (wert is float && wertVergl is float)
                    {
                        var wertFloat = (float)wert;
                        var wertVglFloat = (float)wertVergl;

                        if (Math.Abs(wertFloat - wertVglFloat) < 0.0001)
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (!HelperClass.WertEqualsWertVergleich(wert, wertVergl, false, string.Empty, 0.0001))
                    {
                        return false;
                    }
                }


            }

            return true;
        }




        /// <summary>
        /// Compares one key's rows and decides which of them go into listFoundRows; row is A's row
        /// or the key's only row, and rowVgl is B's row or null. A missing partner counts as a
        /// difference and sets FlagNew on the present row. For a pair, each selected column is
        /// compared and the indices of differing columns go into FlagDiffs of a copy of B's row;
        /// differing subtables mark both rows as well. The display mode then picks the rows to
        /// keep.
        /// </summary>
        private void VergleicheHauptUndVergleichsRow(DataRow row, DataRow rowVgl, List<(DataTable, DataTable)> untertabellenVergleich, ref List<DataRow> listFoundRows)
        {
            //Für Stammdatenbestimmung modell und auflage
            void ReplaceDoubleMaxValuesWithDBNull(DataRow ds)
            {
                // Replaces double.MaxValue and float.MaxValue cells with DBNull, writing directly
                // into the row; the cell is read again after the double step, so a cell already
                // replaced is not tested as a float.
                for (int j = 0; j < ds.ItemArray.Length; j++)
                {
                    object wert = ds[j];
                    if (wert is double)
                    {
                        var wertDouble = (double)wert;
                        if (wertDouble == Double.MaxValue)
                        {
                            //gefundenen Sentinel Value aussortieren
                            ds[j] = DBNull.Value;
                        }
                    }

                    wert = ds[j];
                    if(wert is float)
                    {
                        var wertFloat = (float)wert;
                        if (wertFloat == Single.MaxValue)
                        {
                            //gefundenen Sentinel Value aussortieren
                            ds[j] = DBNull.Value;
                        }
                    }
                }
            }


            // Stays false only for a complete pair whose compared columns and subtables are all
            // equal.
            bool isDiffFound = false;

            if (row == null || rowVgl == null)
            {
                //ein Satz ist vorhanden, der andere nicht -> NEU setzen
                isDiffFound = true;
            }
            else
            {
                // Collects the indices of differing columns, e.g. "2;5", which are later written
                // into FlagDiffs of B's row.
                StringBuilder strBufferCol = new StringBuilder();
                for (int j = 0; j < row.ItemArray.Length; j++)
                {
                    bool isVisible;
                    string colName = row.Table.Columns[j].ColumnName;

                    // A column is compared only when the chosen configuration call returns true
                    // and isDepColumn, if given, returns false; isVisible holds the negation of
                    // that.
                    if (NurStammdaten)
                    {
                        //hier Tabellenkonfiguration heranziehen für die Sichtbarkeit, zum Abgleich mit dem Export
                        isVisible = !tableManager.GetIsColumnVisibleForModellCompare(colName, 0);
                    }
                    else
                    {
                        //hier Tabellenkonfiguration heranziehen für die Sichtbarkeit, aber nicht mit dem Modell abgleichen (dient zur Anzeige und zum Ausblenden ganzer Spalten)
                        isVisible = !tableManager.GetIsColumnVisibleFromConfig(colName, 0);
                    }

                    if(!isVisible && isDepColumn != null)
                    {
                        isVisible = isDepColumn(colName);
                    }


                    if (!isVisible)
                    {
                        // The flag columns added by FillDataTable are never compared.
                        if (row.Table.Columns[j].ColumnName.Equals(ColNameFlagVgl) == false &&
                            row.Table.Columns[j].ColumnName.Equals(ColNameFlagNew) == false &&
                            row.Table.Columns[j].ColumnName.Equals(ColNameFlagDiffs) == false &&
                            row.Table.Columns[j].ColumnName.Equals(ColNameFlagUntertabelleDiff) == false
                            )
                        {
                            SpaltenInfo colInfo = new SpaltenInfo(row.Table.Columns[j].ColumnName);
                            bool colDoInfosZugewiesen = false;

                            // Column settings are read from the configuration once per column name
                            // and kept in the inherited listColumnInfos; later rows reuse the
                            // entry found by name.
                            if (listColumnInfos.Contains(colInfo))
                            {
                                foreach (SpaltenInfo item in listColumnInfos)
                                {
                                    if (item.Name.Equals(row.Table.Columns[j].ColumnName))
                                    {
                                        colInfo = item;
                                        colDoInfosZugewiesen = true;
                                        break;
                                    }
                                }
                            }

                            //Werte aus Tabellen-Konfiguration holen
                            if (!colDoInfosZugewiesen)
                            {
                                // Number format, enum flag, tolerance and factor come from the
                                // table configuration and are passed on to
                                // WertEqualsWertVergleich.
                                colInfo.Numberformat = tableManager.GetColumnNumberFormatFromConfig(colInfo.Name);
                                colInfo.IsEnumSpalte = tableManager.GetIsColumnEnumColFromConfig(colInfo.Name);
                                colInfo.toleranzVergleich = tableManager.GetColumnVergleichToleranz(colInfo.Name);
                                colInfo.faktor = tableManager.GetColumnFaktorFromConfig(colInfo.Name);

                                listColumnInfos.Add(colInfo);
                            }


                            object wert = row.ItemArray[j];
                            object wertVgl = rowVgl.ItemArray[j];

                            // wrapper.ignoreNull lets an empty value on A's side count as equal to
                            // any value on B's side.
                            if (WertEqualsWertVergleich(wert, wertVgl, colInfo, colInfo.faktor, wrapper.ignoreNull) == false)
                            {
                                isDiffFound = true;

                                if (strBufferCol.Length > 0)
                                {
                                    strBufferCol.Append(";");
                                }

                                strBufferCol.Append(j.ToString());
                            }
                        }
                    }
                }

                //ggf. Änderungsinfos am aktuellen Auflagensatz setzen, sonst isDiffFound auf true belassen, weil der Pk neu ist bzw. die Quellabweichung bereits beim ersten Satz auftrat
                if (strBufferCol.Length > 0)
                {
                    // rowVgl is of the underlying table, therefor it has to be a copy and not a reference.
                    // Otherwise the source table would be changed.
                    DataRow rowVglNew = table.NewRow();
                    object[] itemArray = rowVgl.ItemArray;
                    for (int i = 0; i < rowVgl.ItemArray.Length; i++)
                    {
                        // Values are copied by column position, except FlagDiffs, which receives
                        // the collected indices.
                        if (i == table.Columns.IndexOf(ColNameFlagDiffs))
                        {
                            rowVglNew[i] = strBufferCol.ToString();
                        }
                        else
                        {
                            rowVglNew[i] = itemArray[i];
                        }
                    }

                    // From here on rowVgl is the detached copy, so later writes such as the
                    // subtable marks go to the copy, and the copy is what reaches listFoundRows.
                    rowVgl = rowVglNew;
                }
            }

            //ggf. Untertabelleninfo am aktuellen Auflagensatz setzen
            if (doUntertabelleVergleich && row != null && rowVgl != null)
            {
                // Subtables are checked only for complete pairs; the first differing subtable pair
                // marks both rows and ends the loop.
                foreach ((DataTable untertableA, DataTable untertableB) in untertabellenVergleich)
                {
                    if(!VergleicheUntertabelle(untertableA, untertableB))
                    {
                        isDiffFound = true;

                        row[ColNameFlagUntertabelleDiff] = Resources.UntertabelleVergleichUnterschied;
                        rowVgl[ColNameFlagUntertabelleDiff] = Resources.UntertabelleVergleichUnterschied;

                        // FlagDiffs defaults to an empty string, so strCol is not null here. The
                        // subtable flag's column index is appended so FetchCellStyle bolds that
                        // cell too, e.g. "2;5" becomes "2;5;12" when the flag is column 12, and ""
                        // becomes "12".
                        string strCol = rowVgl.Field<string>(ColNameFlagDiffs);
                        int colIndex = table.Columns.IndexOf(ColNameFlagUntertabelleDiff);
                        rowVgl[ColNameFlagDiffs] = $"{rowVgl[ColNameFlagDiffs]}{(strCol.Length > 0 ? string.Format(";{0}", colIndex) : string.Format("{0}", colIndex))}";
                        break;
                    }
                }
            }


            // Only rows with a difference get their MaxValue entries replaced by DBNull; rows of
            // equal pairs keep them.
            if (isDiffFound)
            {
                //NEU-Flag setzen
                if (row != null && rowVgl == null)
                {
                    // A row without partner is flagged new; FlagVergl on the same row tells
                    // whether the key is missing in B or in A.
                    row[ColNameFlagNew] = true;
                }

                if (rowVgl != null && row == null)
                {
                    rowVgl[ColNameFlagNew] = true;
                }

                // Finde, ersetze und lösche: Double.MaxValue, DBNull.Value
                if (row != null)
                {
                    ReplaceDoubleMaxValuesWithDBNull(row);
                }

                if (rowVgl != null)
                {
                    ReplaceDoubleMaxValuesWithDBNull(rowVgl);
                }
            }

            //Je nach Anzeigemodus ergänzen
            switch (wrapper.eDiffAnzeigeModus)
            {
                // Alles keeps every present row, whether or not a difference was found.
                case EReportDiffAnzeigeModus.Alles:
                    if (row != null) { listFoundRows.Add(row); }   //immer
                    if (rowVgl != null) { listFoundRows.Add(rowVgl); }  //immer
                    break;

                // NurAbweichungenLang keeps the first row every time and B's row only when
                // something differs.
                case EReportDiffAnzeigeModus.NurAbweichungenLang:
                    if (row != null) { listFoundRows.Add(row); }   //immer
                    if (isDiffFound && rowVgl != null) { listFoundRows.Add(rowVgl); } //bei Abweichung
                    break;

                // NurAbweichungenKurz keeps both rows only when something differs, so equal pairs
                // disappear.
                case EReportDiffAnzeigeModus.NurAbweichungenKurz:
                    if (isDiffFound)
                    {
                        if (row != null) { listFoundRows.Add(row); }   //bei Abweichung
                        if (rowVgl != null) { listFoundRows.Add(rowVgl); }   //bei Abweichung
                    }
                    break;

                // Any other mode adds no row for this key.
                default:
                    return;
            }
        }

        /// <summary>
        /// Ohne diese Funktion wird der eingestellte Stil weder in der Tabelle noch im Drucklayout übernommen
        /// </summary>
        private void grid_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
        {
            // Rows whose FlagVergl cell is true come from database B and get a light blue
            // background; errors while reading the cell are ignored so drawing continues.
            try
            {
                //Zeilen schattieren, die aus der Vergleichsdatenbank stammen
                if (grid.Columns[ColNameFlagVgl].CellValue(e.Row).Equals(true))
                {
                    e.CellStyle.BackColor = Color.PowderBlue;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Temporär Text fett setzen, wenn Wert lt. Flag sich von der Vergleichsquelle unterscheidet
        /// Hintergrund: Alternativ Weg muss übers Komponenten Hauptmenü gehen, dann aber Zelleninhalt setzen => verändert aber die Datentabelle und führt zu Folgeproblemen, z.B. doppelte Sätze bei Diagonalansichten/Exports...
        /// </summary>
        private void grid_FetchCellStyle(object sender, FetchCellStyleEventArgs e)
        {
            try
            {
                // e.Row indexes the bound list, which follows the view's row filter, so the
                // DataRow is fetched through the CurrencyManager rather than through table.Rows.
                CurrencyManager cm = (CurrencyManager)BindingContext[grid.DataSource, grid.DataMember];
                DataRow currLine = ((DataRowView)cm.List[e.Row]).Row;

                // Difference indices exist only on B rows, so A rows are left unchanged.
                if (currLine == null || currLine[ColNameFlagVgl].ToString().Equals("True") == false)
                {
                    return; //nur für Datenbank B wichtig
                }

                object diffCols = currLine[table.Columns.IndexOf(ColNameFlagDiffs)];


                if (diffCols.ToString().Length <= 0)
                {
                    return; //Satz muss Unterschied haben, ansonsten nicht parsen
                }

                // A cell is bolded when its column's position in table is listed in FlagDiffs;
                // e.g. "3;7" bolds the cells of table columns 3 and 7, whatever their display
                // order.
                C1DataColumn dtColCTest = grid.Splits[0].DisplayColumns[e.Col].DataColumn;
                string[] parseColIndices = diffCols.ToString().Split(';');
                foreach (string ind in parseColIndices)
                {
                    int colIndexR = -1;
                    if (int.TryParse(ind, out colIndexR))
                    {
                        //Wenn die aktuell formatiert werden soll, dann Style setzen
                        if (colIndexR == table.Columns.IndexOf(dtColCTest.DataField))
                        {
                            // A new Font is built from the cell style's font with bold added.
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Überschreiben, bei Vergleichstabellen keine Datensatzanzahle ausgeben
        /// </summary>
        public override void SetTabellenfussInfos()
        {
            // The row count is blanked; the footer names databases A and B and the display mode,
            // plus a note when the report filter was taken over.
            this.lblAnzahl.Text = string.Empty;
            lblDatenbank.Text = "A:" + aktDatenbank.Basename + "  -  B:" + wrapper.dbVergleich.Basename;
            lblDatenbank.Text += "   " + wrapper.anzeigeModus;

            if (wrapper.doFilter && wrapper.gridFilter != null && wrapper.gridFilter.Length > 0)
            {
                lblDatenbank.Text += ", " + Resources.VerglTabFilterUebernommen;
            }
        }

        /// <summary>
        /// Reloads the layout saved in the Load handler together with the default data view,
        /// keeping the current row filter and bringing the form-view menu in line with the reloaded
        /// view; errors while loading the layout are ignored.
        /// </summary>
        protected override void ResetGridLayout()
        {
            bool formularview = mnuFormular.Checked;
            // Captured first and reapplied after the reload, so resetting the layout leaves the
            // rows filtered as before.
            string grfilter = table.DefaultView.RowFilter;
            try
            {
                HelperClassGeneral.LoadFileGridLayout(grid, uniqueFenstername);
                grid.DataView = dataViewDefaultState;
            }
            catch { }

            table.DefaultView.RowFilter = grfilter;

            //mnuFormular wieder korrigieren, weil Layout evtl. vorher umgestellt wurde
            mnuFormular.Checked = grid.DataView == DataViewEnum.Form;
            // The form-view image and tooltip are refreshed only when the reload changed the view
            // mode.
            if (formularview != mnuFormular.Checked)
            {
                tableManager.SetFormularansichtImageTooltip();
            }
            // The reloaded layout shows its saved column set again, so the changed-columns entry
            // is unchecked.
            mnuOnlyShowChangedColumns.Checked = false;
        }

        /// <summary>
        /// When the menu entry is checked, hides each visible display column in which no row of
        /// table has a recorded difference, except the key and FlagVergl columns; when unchecked,
        /// restores the saved layout through ResetGridLayout.
        /// </summary>
        protected override void UnveraenderteSpaltenAnzeigen()
        {
            if (mnuOnlyShowChangedColumns.Checked)
            {
                // Union of FlagDiffs indices over all rows of table, not only the filtered ones;
                // e.g. "3;7" and "7;9" give {3, 7, 9}.
                HashSet<int> colsUnique = new HashSet<int>();

                foreach (DataRow singleRow in table.Rows)
                {
                    object diffCols = singleRow[table.Columns.IndexOf(ColNameFlagDiffs)];

                    if (diffCols.ToString().Length > 0)
                    {
                        string[] parseColIndices = diffCols.ToString().Split(';');
                        foreach (string ind in parseColIndices)
                        {
                            int colIndexR = -1;
                            if (int.TryParse(ind, out colIndexR))
                            {
                                colsUnique.Add(colIndexR);
                            }
                        }
                    }
                }

                // Table column indices become display positions by matching column names, since
                // the grid's display order can differ from the table's column order.
                HashSet<int> visibleCols = new HashSet<int>();
                foreach (int cUniqueInOri in colsUnique)
                {
                    string columnNameCurr = table.Columns[cUniqueInOri].ColumnName;

                    int colIndexDiffAngezeigt = -1;
                    foreach (C1DisplayColumn dcol in grid.Splits[0].DisplayColumns)
                    {
                        colIndexDiffAngezeigt++;
                        if (dcol.DataColumn.DataField == columnNameCurr)
                        {
                            visibleCols.Add(colIndexDiffAngezeigt);
                            break;
                        }
                    }
                }

                int colIndexNormal = -1;
                foreach (C1DisplayColumn dcol in grid.Splits[0].DisplayColumns)
                {
                    colIndexNormal++;
                    // Columns already hidden stay hidden, and the key and origin columns are never
                    // hidden here, so each row can still be identified.
                    if (!visibleCols.Contains(colIndexNormal) && dcol.Visible && dcol.DataColumn.DataField != pKeySpalte && dcol.DataColumn.DataField != ColNameFlagVgl)
                    {
                        dcol.Visible = false;
                    }
                }

                return;
            }

            ResetGridLayout();
        }

        /// <summary>
        /// Builds a printable report with three grids: keys found only in A, keys found only in B,
        /// and keys present in both. The grid layout is kept in a memory stream while the report is
        /// built, and the menu state and row filter are restored afterwards.
        /// </summary>
        protected override void VergleichsberichtDrucken()
        {
            using (new WaitCursorHelper())
            {
                bool doIgnoreNumericDiff = mnuOnlyShowChangedColumns.Checked;

                FrmShowReportTable form = new FrmShowReportTable(this.Text, aktDatenbank.Basename, wrapper.dbVergleich.Basename);

                form.CreatePageHeader();
                form.CreateDeckblatt();

                DataView dvCurren = table.DefaultView;
                string strCachePageFilter = dvCurren.RowFilter;

                try
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        grid.SaveLayout(ms);

                        // FlagNew without FlagVergl selects rows that exist only in A.
                        dvCurren.RowFilter = $"{ColNameFlagNew} AND NOT {ColNameFlagVgl}";
                        form.AddGrid(grid, Resources.VergleichsberichtA);

                        // FlagNew with FlagVergl selects rows that exist only in B.
                        dvCurren.RowFilter = $"{ColNameFlagNew} AND {ColNameFlagVgl}";
                        form.AddGrid(grid, Resources.VergleichsberichtB);

                        mnuOnlyShowChangedColumns.Checked = true;
                        // NOT FlagNew keeps the rows whose key exists in both databases.
                        dvCurren.RowFilter = $"NOT {ColNameFlagNew}";

                        // The layout saved before the first grid is loaded again before the third
                        // grid is added.
                        ms.Seek(0, SeekOrigin.Begin);
                        grid.LoadLayout(ms);

                        form.AddGrid(grid, Resources.VergleichsberichtAB);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                // The document is generated and shown even when adding a grid failed, since the
                // error is only reported.
                form.GenerateDocument();

                form.Show();
                // The user's menu state and row filter are restored after the report form is
                // shown.
                mnuOnlyShowChangedColumns.Checked = doIgnoreNumericDiff;
                dvCurren.RowFilter = strCachePageFilter;
            }
        }


        /// <summary>
        /// Equality for key values: two DBNull values are equal, a single DBNull is not, and
        /// otherwise Equals decides, so values of different boxed types compare unequal.
        /// </summary>
        private bool ColumnEqual(object A, object B)
        {
            if (A == DBNull.Value && B == DBNull.Value) //  both are DBNull.Value
                return true;
            if (A == DBNull.Value || B == DBNull.Value) //  only one is DBNull.Value
                return false;
            return (A.Equals(B));  // value type standard comparison
        }


        /// <summary>
        /// Returns a one-column table of the distinct values of FieldName, walking rows sorted by
        /// that field and adding a value only when it differs from the previous one. Example: keys
        /// 5, 3, 5 sort to 3, 5, 5 and give 3, 5.
        /// </summary>
        private DataTable SelectDistinctPrimaryKeys(string TableName, DataTable SourceTable, string FieldName)
        {
            DataTable dt = new DataTable(TableName);
            dt.Columns.Add(FieldName, SourceTable.Columns[FieldName].DataType);
            // null marks that no row has been read yet; a DBNull key is not null, so ColumnEqual
            // handles it.
            object lastValue = null;

            foreach (DataRow dr in SourceTable.Select("", FieldName))
            {
                if (lastValue == null || !(ColumnEqual(lastValue, dr[FieldName])))
                {
                    lastValue = dr[FieldName];
                    dt.Rows.Add(new[] { lastValue });
                }
            }
            return dt;
        }

        /// <summary>
        /// Sorts dt in place by the sort expression, copying the sorted rows into a clone and back.
        /// The values go into dtTemp before dt.Rows.Clear(), because the sorted DataRow objects
        /// belong to dt and are removed by the clear. A null or empty sort expression leaves dt
        /// unchanged.
        /// </summary>
        private static void SortDataTable(DataTable dt, string sort)
        {
            if (sort == null || sort.Length == 0)
            {
                return;
            }

            DataTable dtTemp = dt.Clone();

            int rowCount = dt.Rows.Count;

            DataRow[] drArray = dt.Select(null, sort);

            for (int i = 0; i < rowCount; i++)
            {
                object[] itemArray = new object[dt.Columns.Count];

                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    itemArray[j] = drArray[i][j];
                }

                DataRow dr = dtTemp.NewRow();
                dr.ItemArray = itemArray;
                dtTemp.Rows.Add(dr);
            }

            dt.Rows.Clear();

            for (int i = 0; i < dtTemp.Rows.Count; i++)
            {
                object[] itemArray = new object[dt.Columns.Count];

                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    itemArray[j] = dtTemp.Rows[i][j];
                }

                DataRow dr = dt.NewRow();
                dr.ItemArray = itemArray;
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Returns a detached row of the same table holding copied values; it is not added to any
        /// table.
        /// </summary>
        private DataRow CopyDataRow(DataRow sourceDataRow)
        {
            object[] itemArray = new object[sourceDataRow.ItemArray.Length];

            for (int i = 0; i < sourceDataRow.ItemArray.Length; i++)
            {
                itemArray[i] = sourceDataRow.ItemArray[i];
            }

            DataRow newDataRow = sourceDataRow.Table.NewRow();
            newDataRow.ItemArray = itemArray;

            return newDataRow;
        }


        /// <summary>
        /// WertEqualsWertVergleich erweitert um eine Berücksichtung der Vergleichstoleranz
        /// Bsp.: Faktor 30000
        /// Bsp.: Striktheit  100
        /// </summary>
        private static bool WertEqualsWertVergleich(object wert, object wertVergl, SpaltenInfo colInfo, double faktor, bool ignoreNull)
        {

            //Stammdaten-Abgleich für single-world-Projekt, was die HE-Standardtabellenstruktur verwendet
            if (wert is double)
            {
                // double.MaxValue on either side is treated as an empty value before the
                // comparison.
                var wertDouble = (double)wert;
                if (wertDouble == Double.MaxValue)
                {
                    wert = DBNull.Value;
                }
            }
            if (wertVergl is double)
            {
                var wertDouble = (double)wertVergl;
                if (wertDouble == Double.MaxValue)
                {
                    wertVergl = DBNull.Value;
                }
            }


            //We need ignore values marked as NULL, empty or NullOrEmpty        
            if (ignoreNull)
            {
                // With ignoreNull only A's side is checked: null, DBNull or an empty string on A
                // counts as equal, whatever B holds.
                if (wert == DBNull.Value || wert == null)
                {
                    return true;
                }

                var strWert = wert as string;
                if (strWert != null && string.IsNullOrEmpty(strWert) == true)
                {
                    return true;
                }
            }


            object wertVal;
            object wertValVergl;

            // With a factor other than 1 both values are multiplied before the tolerance
            // comparison, e.g. 0.0002 with factor 30000 gives 6. The type of A decides the
            // parsing; if either side fails to parse or the type is not numeric, the original
            // values are compared unscaled.
            if (faktor == 1)
            {
                wertVal = wert;
                wertValVergl = wertVergl;
            }
            else
            {
                wertVal = wert;
                wertValVergl = wertVergl;


                // The scaling is chosen by A's type alone and parses both values from their text,
                // so a DBNull on B, whose text is empty, fails parsing and both values stay
                // unscaled.
                if (wert is double)
                {
                    //Double
                    double valDbl;
                    double valDblVgl;
                    bool wertGeparst = double.TryParse(wert.ToString(), out valDbl);
                    bool wertVerglGeparst = double.TryParse(wertVergl.ToString(), out valDblVgl);

                    if (wertGeparst && wertVerglGeparst)
                    {
                        wertVal = valDbl * faktor;
                        wertValVergl = valDblVgl * faktor;
                    }
                }
                else if (wert is Int16)
                {
                    //Int16
                    Int16 valInt16;
                    Int16 valInt16Vgl;
                    bool wertGeparst = Int16.TryParse(wert.ToString(), out valInt16);
                    bool wertVerglGeparst = Int16.TryParse(wertVergl.ToString(), out valInt16Vgl);

                    if (wertGeparst && wertVerglGeparst)
                    {
                        // Integer values multiplied by the double factor become doubles, so each
                        // scaled case passes doubles on to the tolerance comparison.
                        wertVal = valInt16 * faktor;
                        wertValVergl = valInt16Vgl * faktor;
                    }
                }
                else if (wert is Int32)
                {
                    //Int32
                    Int32 valInt32;
                    Int32 valInt32Vgl;
                    bool wertGeparst = Int32.TryParse(wert.ToString(), out valInt32);
                    bool wertVerglGeparst = Int32.TryParse(wertVergl.ToString(), out valInt32Vgl);

                    if (wertGeparst && wertVerglGeparst)
                    {
                        wertVal = valInt32 * faktor;
                        wertValVergl = valInt32Vgl * faktor;
                    }
                }
                else
                {
                    //Int64
                    if (wert is Int64)
                    {
                        Int64 valInt64;
                        Int64 valInt64Vgl;
                        bool wertGeparst = Int64.TryParse(wert.ToString(), out valInt64);
                        bool wertVerglGeparst = Int64.TryParse(wertVergl.ToString(), out valInt64Vgl);

                        if (wertGeparst && wertVerglGeparst)
                        {
                            wertVal = valInt64 * faktor;
                            wertValVergl = valInt64Vgl * faktor;
                        }
                    }
                }
            }

            // Receives the scaled or original values together with the column's enum flag, number
            // format and tolerance.
            return HelperClass.WertEqualsWertVergleich(wertVal, wertValVergl, colInfo.IsEnumSpalte, colInfo.Numberformat, colInfo.toleranzVergleich);
        }

        /// <summary>
        /// Disposes the designer component container, then lets the base form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup of grid images, print settings and layout resources; it also attaches
        /// grid_FetchRowStyle and the Load handler, which the comparison display depends on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmShowTableVergleich));
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75D;
            this.grid.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.grid.PrintInfo.MeasurementPrinterName = null;
            this.grid.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.grid_FetchRowStyle);
            this.grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // FrmShowTableVergleich
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FrmShowTableVergleich";
            this.Load += new System.EventHandler(this.FrmShowTableVergleich_Load);
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

}

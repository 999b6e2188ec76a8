/*
 * Builds and drives one table window: column definitions come either from a database reader's
 * schema or from a master-detail DataSet, and an XML view definition is used to give the grid
 * columns captions, units, number formats, enum texts, aggregates, visibility and order. The
 * control behind IEvdaniaTableControl owns the DataTable, grid and widgets, while this manager
 * keeps the reader, the ViewModus and the resolved table node in xmlTabelle. Display sets up the
 * columns, has the control fill the table, binds the grid and then calls the per-column config
 * lookups, the factor conversion, the aggregate footers and the group combo setup. Later user
 * actions call back in to rebuild the row filter from column and group filters, export or copy
 * cells, build the context menu, and update the footer labels. CloseReader, which the finalizer
 * also calls, releases the reader and the master-detail DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Xml;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Klasse zur Verwaltung der dynamischen Formulare. Erzeugt den View mit dem IEvdaniaTableControl-Interface.
    /// </summary>
    public class EvdaniaTableManager
    {
        #region Member

        /// <summary>
        /// Instanz des IEvdaniaTableControl-Interface.
        /// </summary>
        private IEvdaniaTableControl tableControl;

        /// <summary>
        /// Instanz des System.Data.Common.DbDataReader.
        /// </summary>
        private System.Data.Common.DbDataReader dataReader;

        /// <summary>
        /// Datenbankabhaengige Konfigurationsdatei.
        /// </summary>
        private ViewModus viewMode;

        /// <summary>
        /// Instanz des System.Xml.XmlDocument.
        /// <remarks>
        /// Wird verwendet, wenn keine ViewerManager.Manager.ConfigDoc zur Verfuegung steht.
        /// </remarks>
        /// </summary>
        private System.Xml.XmlDocument xmlConfigDoc;

        /// <summary>
        /// Instanz des System.Xml.XmlNode für die aktuelle Tabelle.
        /// </summary>
        private System.Xml.XmlNode xmlTabelle;

        /// <summary>
        /// bool: Enthaelt die Tabelle nur einen Datensatz.
        /// </summary>
        private bool oneRow;

        /// <summary>
        /// bool: Neues füllen der Tabelle erforderlich.
        /// </summary>
        private bool refreshTable;

        /// <summary>
        /// Objekttyo.
        /// </summary>
        private string objekttyp;

        /// <summary>
        /// string: Name der Spalte, die das Objekt in der gewählten Datenbank bezeichnet.
        /// </summary>
        private string nameColumn;

        /// <summary>
        /// Instanz des DatenbankManager.
        /// </summary>
        private DatenbankManager datenBank;

        /// <summary>
        /// Name der gewählten Datenbank.
        /// </summary>
        private string datenbankName;

        /// <summary>
        /// Der Name der Tabelle.
        /// </summary>
        private string fenstertitel;

        /// <summary>
        /// Liste der Gruppennamen.
        /// </summary>
        private List<string> gruppen;

        /// <summary>
        /// Holds the context-menu handler from the latest right click in the data area.
        /// DoGridMouseDown replaces it with a new instance each time, sets its element name, type
        /// and diagram list from the clicked row, and then assigns its menu to the grid.
        /// </summary>
        private TableMenuHandler cmenuHdl;

        /// <summary>
        /// DataSet für MasterDetail-Ansichten.
        /// </summary>
        private System.Data.DataSet masterDetailDataset;
        #endregion

        #region Public Properties
        /// <summary>
        /// Der Viewmode der Tabelle (default, Comparison).
        /// </summary>
        public ViewModus ViewMode => viewMode;

        /// <summary>
        /// Sets the config document and table node directly. Display overwrites xmlTabelle whenever
        /// it has a reader and a view config, and again in the master-detail branch when the node
        /// is still null. A node set here therefore only survives when neither branch runs.
        /// </summary>
        public void SetConfigData(System.Xml.XmlDocument xmlConfigDocument, System.Xml.XmlNode xmlConfigTabelle)
        {
            xmlConfigDoc = xmlConfigDocument;
            xmlTabelle = xmlConfigTabelle;
        }

        /// <summary>
        /// Zeigt an, ob die Tabelle geladen wird bzw. gerade gefüllt wird.
        /// </summary>
        public bool RefreshTable => refreshTable;

        public string Objekttyp
        {
            get
            {
                if (objekttyp == null)
                {
                    string xpathSuffix = string.Format("/Viewdefinition/{0}[@Name=\"{1}\"]", art, tableControl.Table.TableName);
                    if (viewMode != null && viewMode.Config != null)
                    {

                        XmlNode tmpNode = viewMode.Config.SelectSingleNode(xpathSuffix);
                        if (tmpNode == null)
                        {
                            // The fallback treats the DataTable name as the InternerName of a
                            // MasterDetail definition, so a master-detail view inherits the object
                            // type of its master table.
                            xpathSuffix = string.Format("/Viewdefinition/MasterDetail[@InternerName=\"{0}\"]", tableControl.Table.TableName);
                            XmlNode tmpNodeMD = viewMode.Config.SelectSingleNode(xpathSuffix);
                            if (tmpNodeMD != null)
                            {
                                // A matching MasterDetail element is expected to have a Master
                                // child with a Tabelle attribute, because the value is read
                                // without a null check.
                                string masterTableName = tmpNodeMD.SelectSingleNode("Master/@Tabelle").Value;
                                tmpNode = GetTabelleAnsicht(masterTableName);
                            }
                        }
                        if (tmpNode != null)
                        {
                            XmlNode tmp = tmpNode.SelectSingleNode("@Objekttyp");
                            if (tmp != null)
                            {
                                objekttyp = tmp.Value;
                            }
                        }
                    }
                }
                // When no node or attribute is found, the result is null. The cache test is on
                // null, so a miss repeats the XPath lookups on every access, and Display alone
                // reads this property up to four times.
                return objekttyp;
            }
        }

        public XmlNode XmlTabelle => xmlTabelle;

        public string Art => art;

        public string Fenstertitel
        {
            get => fenstertitel;
            set => fenstertitel = value;
        }

        /// <summary>
        /// Konstruktur für die Gitteransteuerung im Analyseprogramm HE-Viewer.
        /// </summary>
        /// <param name="tableControl">Das zu erzeugende Control.</param>
        /// <param name="dataset">Das MasterDetail-DataSet.</param>
        /// <param name="viewMode">Die Konfigurationsdatei der Tabelle.</param>
        /// <param name="datenbank">Die aktuell gewählte Datenbank.</param>
        /// <param name="dateiname">Dateiname der gewählten Datenbank.</param>
        public EvdaniaTableManager(IEvdaniaTableControl tableControl, DataSet dataset, ViewModus viewMode, DatenbankManager datenbank, string dateiname)
            : this(tableControl, null, viewMode, "MasterDetail", datenbank, dateiname)
        {
            // The chained constructor runs first with a null reader and art "MasterDetail", so
            // RefreshGruppen has already run before the DataSet is stored. Display binds the
            // DataSet as a hierarchical grid, and CloseReader later disposes it.
            this.masterDetailDataset = dataset;
        }


        /// <summary>
        /// Art der Ansicht.
        /// </summary>
        private string art = "";

        /// <summary>
        /// Reader nach dem Einlesen der Daten schließen.
        /// </summary>
        private bool closeReaderAfterRead = true;


        /// <summary>
        /// Konstruktor für die Anbindung an die Datenbank.
        /// </summary>
        /// <param name="tableControl">Das zu erzeugende Control.</param>
        /// <param name="dataReader">Der DataReader.</param>
        /// <param name="viewMode">Die Consfigurationsdatei der Tabelle.</param>
        /// <param name="art">Ansichts- oder Tabellenkonfiguration.</param>
        /// <param name="datenbank">Die aktuell gewählte Datenbank.</param>
        /// <param name="dateiname">Dateiname der gewählten Datenbank.</param>
        /// <param name="closeReader">Reader nach Nutzung der Tabelle nicht schließen, für den Aufruf in Schacht, Schlauch, Schächte, Schläuche</param>
        public EvdaniaTableManager(IEvdaniaTableControl tableControl, System.Data.Common.DbDataReader dataReader, ViewModus viewMode, string art, DatenbankManager datenbank, string dateiname, bool closeReader = true)
        {
            // Stores the inputs without checking them. Later calls dereference tableControl and
            // viewMode.Config on many paths, so those must be set before Display is called.
            this.tableControl = tableControl;
            this.dataReader = dataReader;
            this.viewMode = viewMode;
            this.art = art;
            datenBank = datenbank;
            datenbankName = dateiname;
            // If false, FillDataTableAllgemein leaves the reader open after its last row. Closing
            // it is then left to CloseReader or the caller.
            closeReaderAfterRead = closeReader;
            // Fills the group combo at construction time. When a database is given, tableControl
            // must already be set, because its combo box is written.
            RefreshGruppen();
        }

        /// <summary>
        /// Falls nur eine Gruppe vorhanden ist, wird diese in der .Config verankert.
        /// </summary>
        public void LoadGruppenTreeViewIfNecessary()
        {
            // Reads all group assignments of the database. Only when exactly one entry exists does
            // it set the product to the active result type; zero or more entries leave the
            // database unchanged.
            Evdania.Extran.Database.GruppenzuordnungsListe gruppenListe = (new Evdania.Extran.Database.GruppenHelper(datenBank.DB)).GetList();
            if (gruppenListe.Count == 1)
            {
                datenBank.SetProdukt(datenBank.ActiveResultType);
            }
        }


        #endregion

        private readonly InfoTableBuilder infoTableBuilder = new InfoTableBuilder();

        #region Public Methoden

        /// <summary>
        /// Lädt die Gruppennamen aus der Datenbank in die Gruppenauswahl.
        /// </summary>
        public void RefreshGruppen()
        {
            // The list is rebuilt from scratch. The first entry is always the "(Alle)" placeholder
            // meaning no group filter, which is why CreateGroupFilter treats index 0 as "no
            // filter" and ExecuteFilterEntfernen resets to it. Without a database, the list stays
            // empty and the combo box is not touched.
            gruppen = new List<string>();
            if (datenBank != null)
            {
                gruppen.Add("(" + Resources.Alle + ")");
                gruppen.AddRange(datenBank.DB.Gruppen.GetList());
                tableControl.ComboBoxGruppen.Items.Clear();
                tableControl.ComboBoxGruppen.Items.AddRange(gruppen.ToArray());
            }
        }

        /// <summary>
        /// Works as a chain of overrides that can only disable: the combo is enabled only when the
        /// list has more than the placeholder, the control has an object type, the table has a
        /// KNOTEN, KANTE or NAME column, and the table was not found to have at most one row.
        /// Example: entries "(Alle)" and "G1", type Knoten, a KNOTEN column and five rows leave it
        /// enabled.
        /// </summary>
        public void RefreshGruppenCB()
        {
            if (gruppen.Count <= 1)
            {
                tableControl.ComboBoxGruppen.Enabled = false;
            }
            else
            {
                tableControl.ComboBoxGruppen.Enabled = true;
            }

            if (tableControl.Objekttyp == null)
            {
                tableControl.ComboBoxGruppen.Enabled = false;
            }

            if (gruppen.Count > 0)
            {
                // Selects the "(Alle)" entry, so after each Display the group filter starts out
                // inactive.
                tableControl.ComboBoxGruppen.SelectedIndex = 0;
            }

            // GetNameColumn and GruppenFilterErzeugen need one of these columns as the IN target,
            // so without them no group filter expression could be built.
            if (!tableControl.Table.Columns.Contains("KNOTEN") &&
                !tableControl.Table.Columns.Contains("KANTE") &&
                !tableControl.Table.Columns.Contains("NAME"))
            {
                // Nach Datum oder Diagramm kann nicht gefiltert werden.
                tableControl.ComboBoxGruppen.Enabled = false;
            }
            // oneRow is only set when Display had to fill the table itself and found zero or one
            // rows.
            if (oneRow)
            {
                tableControl.ComboBoxGruppen.Enabled = false;
            }
        }


        /// <summary>
        /// Destruktor der Klasse.
        /// </summary>
        ~EvdaniaTableManager()
        {
            // Runs CloseReader so the reader and the master-detail DataSet are released when the
            // manager is collected. CloseReader nulls its fields, so an earlier explicit call
            // makes this a no-op.
            CloseReader();
        }

        /// <summary>
        /// Methode zum Wechsel zwischen Formular und Gitteransicht per Mausklick.
        /// </summary>
        public void ChangeGridView()
        {
            // Grouped and hierarchical views keep their layout. The toggle only switches between
            // the Form and Normal views.
            if (tableControl.Grid.DataView == C1.Win.C1TrueDBGrid.DataViewEnum.GroupBy ||
                tableControl.Grid.DataView == C1.Win.C1TrueDBGrid.DataViewEnum.Hierarchical)
            {
                return;
            }

            // Callers set IsFormularOn before calling this method, as Display does, and it then
            // applies the matching view.
            if (tableControl.IsFormularOn)
            {
                //ergibt Formularansicht
                tableControl.Grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.Form;
                tableControl.Grid.EvenRowStyle.BackColor = System.Drawing.Color.White;
                tableControl.Grid.Splits[0].HeadingStyle.BackColor = System.Drawing.Color.LightGray;
                tableControl.Grid.Splits[0].HeadingStyle.ForeColor = System.Drawing.Color.Black;
                tableControl.Grid.Splits[0].RecordSelectors = false;
                foreach (C1.Win.C1TrueDBGrid.C1DataColumn dataColumn in tableControl.Grid.Columns)
                {
                    // Display appends units as "\n[unit]". Form view turns the line break into a
                    // space, so "Q\n[l/s]" becomes "Q [l/s]", and the Normal branch below turns "
                    // [" back into "\n[" to restore the two-line header.
                    dataColumn.Caption = dataColumn.Caption.Replace("\n", " ");
                }

                foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn displayColumn in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    displayColumn.Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Near;
                    // AutoSize runs after the caption change, so widths fit the one-line captions.
                    displayColumn.AutoSize();
                }
            }
            else
            {
                //ergibt Tabellenansicht
                tableControl.Grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.Normal;
                tableControl.Grid.EvenRowStyle.BackColor = System.Drawing.Color.LightGray;
                // Record selectors are shown only in the normal table view. The form view hides
                // them in the other branch.
                tableControl.Grid.Splits[0].RecordSelectors = true;
                foreach (C1.Win.C1TrueDBGrid.C1DataColumn dataColumn in tableControl.Grid.Columns)
                {
                    dataColumn.Caption = dataColumn.Caption.Replace(" [", "\n[");
                }

                foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn displayColumn in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    displayColumn.Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.General;
                    displayColumn.AutoSize();
                }
            }

        }

        /// <summary>
        /// Schließt bestehende Datenbankverbindungen.
        /// </summary>
        internal void CloseReader()
        {
            // Each field is nulled after release, so calling this method again closes or disposes
            // nothing twice.
            if (this.dataReader != null)
            {
                dataReader.Close();
                dataReader = null;
            }
            if (masterDetailDataset != null)
            {
                masterDetailDataset.Dispose();
                masterDetailDataset = null;
            }
        }

        /// <summary>
        /// Gesamte Tabelle im CSV-Format exportieren.
        /// </summary>
        /// <param name="writer">Der CSVWriter.</param>
        /// <param name="immerMitDezimalpunkt">Exportiert alle Werte immer mit Dezimalpunkt.</param>
        internal void CSVExportKomplett(CSVWriter writer, bool immerMitDezimalpunkt)
        {
            // Exports every row regardless of the user's filter and layout. It saves the current
            // grid layout under a temporary name (table name plus "2") and clears the row filter.
            // It then loads the layout stored under the window's unique name, writes the rows,
            // restores the temporary layout, deletes it and puts back the old filter. The filter
            // must be read before it is cleared, or it could not be restored.
            string tempName = tableControl.Table.TableName + "2";
            HelperClassGeneral.SaveFileGridLayout(tableControl.Grid, tempName);
            string rowFilter = tableControl.Table.DefaultView.RowFilter;
            // With the filter removed, the grid's split rows cover the whole DataTable, which
            // SchreibeCSVZeilen then iterates.
            tableControl.Table.DefaultView.RowFilter = null;
            HelperClassGeneral.LoadFileGridLayout(tableControl.Grid, tableControl.UniqueFenstername);

            SchreibeCSVZeilen(writer, immerMitDezimalpunkt);

            HelperClassGeneral.LoadFileGridLayout(tableControl.Grid, tempName);
            HelperClassGeneral.DeleteFileGridLayout(tempName);
            tableControl.Table.DefaultView.RowFilter = rowFilter;
        }

        /// <summary>
        /// Tabellenansicht wie aktuell dargestellt im CSV-Format exportieren.
        /// </summary>
        /// <param name="writer">Der CSVWriter.</param>
        /// <param name="immerMitDezimalpunkt">Exportiert alle Werte immer mit Dezimalpunkt.</param>
        internal void CSVExportWieAnsicht(CSVWriter writer, bool immerMitDezimalpunkt)
        {
            // Writes the grid's current rows and visible columns unchanged, so the active filter,
            // sort order and hidden columns all apply.
            SchreibeCSVZeilen(writer, immerMitDezimalpunkt);
        }

        /// <summary>
        /// Ausgewählte Zellen der Tabelle im CSV-Format exportieren.
        /// </summary>
        /// <param name="writer">Der CSVWriter.</param>
        /// <param name="immerMitDezimalpunkt">Exportiert alle Werte immer mit Dezimalpunkt.</param>
        internal void CSVExportMarkierteZellen(CSVWriter writer, bool immerMitDezimalpunkt)
        {
            SchreibeCSVAusMarkierteZellen(writer, immerMitDezimalpunkt);
        }

        /// <summary>
        /// Kopiert den ausgewählten Bereich ins Clipboard. 
        /// </summary>
        /// <param name="wasKopieren">Welche tabellarischen Daten sollen kopiert werden?</param>
        public void CopyIntoClipboard(MyCopyTableKind wasKopieren)
        {
            // All three export modes write into an in-memory stream with tab separators, which
            // suits pasting into a spreadsheet. Values always keep the local decimal format here,
            // because false is passed for the decimal-point option. Kinds not listed fall back to
            // the complete export.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CSVWriter writer = new CSVWriter(ms);
            writer.Separator = CSVWriter.SeparatorType.TAB;
            switch (wasKopieren)
            {
                case MyCopyTableKind.All:
                    CSVExportKomplett(writer, false);
                    break;
                case MyCopyTableKind.AsSeen:
                    CSVExportWieAnsicht(writer, false);
                    break;
                case MyCopyTableKind.SelectedCells:
                    CSVExportMarkierteZellen(writer, false);
                    break;
                default:
                    CSVExportKomplett(writer, false);
                    break;
            }
            // The export methods flush the writer themselves. The stream is rewound to the start
            // before reading, otherwise ReadToEnd would begin at the end and return an empty
            // string.
            ms.Flush();
            System.IO.StreamReader streamReader = new System.IO.StreamReader(ms);
            streamReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            string clptxt = streamReader.ReadToEnd();
            // Empty output leaves the clipboard unchanged, so an export that wrote nothing does
            // not wipe its current content.
            if (!string.IsNullOrEmpty(clptxt))
            {
                //negative Unendlichkeit hat sonst 3 vorangestellte Leerzeichen, bei der if-Schleife unten wird das hinten gekickt
                clptxt = clptxt.Replace("-∞", " -∞");
                System.Windows.Forms.Clipboard.SetText(clptxt, System.Windows.Forms.TextDataFormat.UnicodeText);
            }

        }

        /// <summary>
        /// Schreibt die Einträge des DataSets gefiltert in einen CSVWriter.
        /// </summary>
        /// <param name="writer">Der CSVWriter.</param>
        /// <param name="immerMitDezimalpunkt">Exportiert alle Werte immer mit Dezimalpunkt.</param>
        public void SchreibeCSVZeilen(CSVWriter writer, bool immerMitDezimalpunkt)
        {
            writer.Write(tableControl.Tabellentitel); //Tabellentitel
            // write column titles first
            foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn displayColumn in tableControl.Grid.Splits[0].DisplayColumns)
            {
                if (displayColumn.Visible)
                {
                    string s = displayColumn.DataColumn.Caption;
                    s = s.Replace("\n", "");
                    s = s.Replace("\r", " ");
                    writer.Write(s);
                }
            }
            writer.NextLine();

            bool csvGanzenZahlenMitDezimalpunktOhneTrenner;
            // Conversion applies only when the current culture uses a comma as decimal separator
            // and the caller asked for decimal points. Under a culture with a point separator, the
            // flag is false and cell texts pass through as displayed.
            csvGanzenZahlenMitDezimalpunktOhneTrenner = (NumberFormatInfo.CurrentInfo.NumberDecimalSeparator == ",") && immerMitDezimalpunkt;
            // write the rows of the table
            for (int rowIndex = 0; rowIndex < tableControl.Grid.Splits[0].Rows.Count; rowIndex++)
            {
                writer.Write(tableControl.Tabellentitel); //Tabellentitel
                foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn displayColumn in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    if (displayColumn.Visible)
                    {
                        // CellText is the cell's display text, so the column's NumberFormat and
                        // any enum translation are already applied.
                        string s = displayColumn.DataColumn.CellText(rowIndex);
                        if (csvGanzenZahlenMitDezimalpunktOhneTrenner)
                        {
                            // Only float and double columns are rewritten. Example: "1.000,5"
                            // first loses the group separator to give "1000,5", then the comma
                            // becomes a point to give "1000.5". Columns of other types are written
                            // exactly as displayed.
                            if (displayColumn.DataColumn.DataType == typeof(float) || displayColumn.DataColumn.DataType == typeof(double))
                            {
                                //1.000,5 => 1000,5
                                s = s.Replace(".", "");
                                //1000,5 => 1000.5
                                s = s.Replace(",", ".");
                            }
                        }
                        writer.Write(s);
                    }
                }
                writer.NextLine();
            }



            // Flushes once at the end, so CopyIntoClipboard can rewind and read the complete
            // output.
            writer.Flush();
        }

        /// <summary>
        /// Handles four selection cases in order: rows and columns selected gives their
        /// intersection, columns alone give all grid rows of those columns, rows alone give all
        /// visible columns of those rows, and no selection gives the current cell. Unlike
        /// SchreibeCSVZeilen, no header line is written in any case, but each line still starts
        /// with the table title.
        /// </summary>
        private void SchreibeCSVAusMarkierteZellen(CSVWriter writer, bool immerMitDezimalpunkt)
        {
            bool csvGanzenZahlenMitDezimalpunktOhneTrenner;
            csvGanzenZahlenMitDezimalpunktOhneTrenner = (NumberFormatInfo.CurrentInfo.NumberDecimalSeparator == ",") && immerMitDezimalpunkt;
            if (tableControl.Grid.SelectedRows.Count > 0 && tableControl.Grid.SelectedCols.Count > 0)
            {
                // Rows come out in the order of the SelectedRows collection and columns in the
                // order of SelectedCols, not in display order.
                foreach (int rowIndex in tableControl.Grid.SelectedRows)
                {
                    writer.Write(tableControl.Tabellentitel); //Tabellentitel
                    foreach (C1.Win.C1TrueDBGrid.C1DataColumn dataColumn in tableControl.Grid.SelectedCols)
                    {
                        // The display column is looked up by the data column's DataField, so a
                        // selected column that is hidden is left out.
                        if (tableControl.Grid.Splits[0].DisplayColumns[dataColumn.DataField].Visible)
                        {
                            string s = dataColumn.CellText(rowIndex);
                            if (csvGanzenZahlenMitDezimalpunktOhneTrenner)
                            {
                                if (dataColumn.DataType == typeof(float) || dataColumn.DataType == typeof(double))
                                {
                                    //1.000,5 => 1000,5
                                    s = s.Replace(".", "");
                                    //1000,5 => 1000.5
                                    s = s.Replace(",", ".");
                                }
                            }
                            writer.Write(s);
                        }
                    }
                    writer.NextLine();
                }
            }
            else if (tableControl.Grid.SelectedCols.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < tableControl.Grid.Splits[0].Rows.Count; rowIndex++)
                {
                    writer.Write(tableControl.Tabellentitel); //Tabellentitel
                    foreach (C1.Win.C1TrueDBGrid.C1DataColumn dataColumn in tableControl.Grid.SelectedCols)
                    {
                        if (tableControl.Grid.Splits[0].DisplayColumns[dataColumn.DataField].Visible)
                        {
                            string s = dataColumn.CellText(rowIndex);
                            if (csvGanzenZahlenMitDezimalpunktOhneTrenner)
                            {
                                if (dataColumn.DataType == typeof(float) || dataColumn.DataType == typeof(double))
                                {
                                    //1.000,5 => 1000,5
                                    s = s.Replace(".", "");
                                    //1000,5 => 1000.5
                                    s = s.Replace(",", ".");
                                }
                            }
                            writer.Write(s);
                        }
                    }
                    writer.NextLine();
                }
            }
            else if (tableControl.Grid.SelectedRows.Count > 0)
            {
                foreach (int rowIndex in tableControl.Grid.SelectedRows)
                {
                    writer.Write(tableControl.Tabellentitel); //Tabellentitel
                    foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn displayColumn in tableControl.Grid.Splits[0].DisplayColumns)
                    {
                        if (displayColumn.Visible)
                        {
                            string s = displayColumn.DataColumn.CellText(rowIndex);
                            if (csvGanzenZahlenMitDezimalpunktOhneTrenner)
                            {
                                if (displayColumn.DataColumn.DataType == typeof(float) || displayColumn.DataColumn.DataType == typeof(double))
                                {
                                    //1.000,5 => 1000,5
                                    s = s.Replace(".", "");
                                    //1000,5 => 1000.5
                                    s = s.Replace(",", ".");
                                }
                            }
                            writer.Write(s);
                        }
                    }
                    writer.NextLine();
                }
            }
            else
            {
                writer.Write(tableControl.Tabellentitel); //Tabellentitel
                // Row and Col give the current cell. Col is used as an index into the display
                // columns of the first split.
                int rowIndex = tableControl.Grid.Row;
                int colIndex = tableControl.Grid.Col;
                C1.Win.C1TrueDBGrid.C1DisplayColumn displayColumn = tableControl.Grid.Splits[0].DisplayColumns[colIndex];
                string s = displayColumn.DataColumn.CellText(rowIndex);
                if (csvGanzenZahlenMitDezimalpunktOhneTrenner)
                {
                    if (displayColumn.DataColumn.DataType == typeof(float) || displayColumn.DataColumn.DataType == typeof(double))
                    {
                        //1.000,5 => 1000,5
                        s = s.Replace(".", "");
                        //1000,5 => 1000.5
                        s = s.Replace(",", ".");
                    }
                }
                writer.Write(s);
                writer.NextLine();
            }

            writer.Flush();

        }

        /// <summary>
        /// Macht je nach Konfigurationsdatei aus einem Tabellenelement ein Ansichts- oder Untertabellenelement und wandert
        /// im XML hinauf bis zu den auf der ersten Ebene angeklatschten ViewDefinitionen.
        /// </summary>
        /// <param name="name">Name der Tabelle bzw. Ansicht.</param>
        /// <returns>XmlNode des gefundenen Tabellenelements.</returns>
        private System.Xml.XmlNode GetTabelleAnsicht(string name)
        {
            // Tabelle takes precedence over Ansicht for the same name, and null is returned when
            // neither exists. This method needs viewMode.Config to be set.
            string xpathSuffix = string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", name);
            XmlNode returnXml = viewMode.Config.SelectSingleNode(xpathSuffix);
            if (returnXml == null)
            {
                xpathSuffix = string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", name);
                returnXml = viewMode.Config.SelectSingleNode(xpathSuffix);
            }

            return returnXml;
        }

        /// <summary>
        /// Holt die Untertabelle, die für MasterDetailViews hinzugefügt wurde und fügt sie dem übergebenen XmlNode hinzu.
        /// </summary>
        /// <param name="mdName">Name des MasterDetail-Elements.</param>
        private XmlNode GetMasterDetailXML(string mdName)
        {
            // Builds the column definition for a master-detail view from the Master table's node.
            // For each distinct merge key and each detail column other than the JoinBy and MergeBy
            // columns, a renamed clone is appended. Example: merge keys "A" and "B" and a detail
            // column Q shown as "Abfluss" give the columns A_Q "A Abfluss" and B_Q "B Abfluss".
            // The clones are appended to the master node inside the config document itself, not to
            // a copy. Null is returned when no MasterDetail element has this InternerName.
            System.Xml.XmlNode returnXml = null;
            string xpathSuffix = string.Format("/Viewdefinition/MasterDetail[@InternerName=\"{0}\"]", mdName);
            XmlNode masterDetailElement = viewMode.Config.SelectSingleNode(xpathSuffix);
            if (masterDetailElement != null)
            {
                XmlNode masterXML = masterDetailElement.SelectSingleNode("Master");
                XmlNode detailXML = masterDetailElement.SelectSingleNode("Detail");
                string masterName = masterXML.SelectSingleNode("@Tabelle").Value;
                string detailName = detailXML.SelectSingleNode("@Tabelle").Value;
                string joinBy = detailXML.SelectSingleNode("@JoinBy").Value;
                string mergeBy = detailXML.SelectSingleNode("@MergeBy").Value;
                string mergeView = detailXML.SelectSingleNode("@MergeView").Value;
                string mergeKey = detailXML.SelectSingleNode("@MergeKey").Value;
                returnXml = GetTabelleAnsicht(masterName);
                XmlNode tmpViewNode = GetTabelleAnsicht(detailName);

                //Hole alle benötigten Merge-Strings
                string mergeSql = string.Format("SELECT {0} FROM {1} ORDER BY {0}", mergeKey, mergeView);
                IDataReader tmpReader = datenBank.DB.ReadSelect(mergeSql);
                List<string> mergeList = new List<string>();
                while (tmpReader.Read())
                {
                    // GetString(0) requires the key column to hold strings.
                    mergeList.Add(tmpReader.GetString(0));
                }

                foreach (XmlNode ms in tmpViewNode.SelectNodes("Spalte"))
                {
                    //Die zu ergänzenden Spalten müssen an den XML-Knoten mit den ergänzten DataColumns gehängt werden
                    string spName = ms.SelectSingleNode("@Name").Value;
                    // JoinBy and MergeBy columns only link the detail rows, so they get no per-key
                    // copies.
                    if (spName != joinBy && spName != mergeBy)
                    {
                        //joinBy und mergyBy nicht mit in die Tabelle aufnehmen
                        string spDName = ms.SelectSingleNode("@DisplayName").Value;
                        foreach (string mString in mergeList)
                        {
                            string mRealName = string.Format("{0}_{1}", mString, spName);
                            // The clone keeps all other attributes of the detail column, such as
                            // format, unit and visibility. Only Name and DisplayName are
                            // rewritten.
                            XmlNode mergeNode = ms.Clone();
                            mergeNode.SelectSingleNode("@Name").Value = mRealName;
                            mergeNode.SelectSingleNode("@DisplayName").Value = string.Format("{0} {1}", mString, spDName);
                            returnXml.AppendChild(mergeNode);
                        }
                    }
                }
                // A copy of the MasterDetail element is placed under the returned node, so its
                // Master/Detail settings travel with the table definition.
                returnXml.AppendChild(masterDetailElement.Clone());

            }
            return returnXml;
        }


        #endregion

        #region Im Wesentlichen die Methoden des Viewer-Baums

        /// <summary>
        /// Die Funktion von Display() holt die Spaltenkonfiguration und konfiguriert damit die View.
        /// </summary>
        public void Display()
        {
            // Resets the description, because later steps only append to it or set it. The order
            // below matters: columns must exist before the table is filled, the grid must be bound
            // before its columns can be configured, and factor conversion must run before the
            // aggregates and AcceptChanges.
            tableControl.Beschreibung = string.Empty;

            if (dataReader != null)
            {
                // The schema table has one row per result column, with at least ColumnName and
                // DataType. These rows define the DataTable columns added below.
                DataTable dataTable = dataReader.GetSchemaTable();
                if (viewMode != null && viewMode.Config != null)
                {
                    // art is used as the element name, so "Tabelle" and "Ansicht" search different
                    // elements for the same table name.
                    string xpathSuffix = string.Format("/Viewdefinition/{0}[@Name=\"{1}\"]", art, tableControl.Table.TableName);
                    xmlTabelle = viewMode.Config.SelectSingleNode(xpathSuffix);
                    // An Ansicht with no own definition may be a master-detail view.
                    // GetMasterDetailXML then returns the master node enriched with the merged
                    // detail columns.
                    if (xmlTabelle == null && art == "Ansicht")
                    {
                        //Ansichten können MasterDetailAnsichten sein
                        xmlTabelle = GetMasterDetailXML(tableControl.Table.TableName);
                    }
                }

                // evtl. Ergaenzung noetig: ID, Nummer, KANTE, KNOTEN
                foreach (DataRow row in dataTable.Rows)
                {
                    Type type = (System.Type)row["DataType"];

                    string colName = (string)row["ColumnName"];
                    // Binary columns and any column whose name contains "geometry" are left out.
                    // GetReaderOrdinal skips the same fields, so its mapping of columns to reader
                    // fields stays aligned.
                    if (type == typeof(System.Byte[]) || colName.ToLowerInvariant().Contains("geometry"))
                    {
                        continue; // Geometry-Kram koennen wir bei row["DataType"] == System.Byte[]) nicht brauchen
                    }

                    // Names are upper-cased. A duplicate gets the current column count appended.
                    // Example: with three columns already present, a second "ID" becomes "ID3",
                    // while its caption stays "ID". GetReaderOrdinal uses that caption to map the
                    // column back to the right reader field.
                    string origName = row["ColumnName"].ToString().ToUpper();
                    string uniqueName = origName;
                    if (tableControl.Table.Columns.Contains(uniqueName))
                    {
                        uniqueName += tableControl.Table.Columns.Count;
                    }

                    tableControl.Table.Columns.Add(uniqueName, type);
                    tableControl.Table.Columns[uniqueName].Caption = origName;
                    // Nullable, because FillDataTableAllgemein stores DBNull both for database
                    // nulls and for double.MaxValue.
                    tableControl.Table.Columns[uniqueName].AllowDBNull = true;
                }
            }

            // Reset on every call, so oneRow only reflects the fill done in this call.
            oneRow = false;

            // A table that already has rows is not refilled. Only an empty table is loaded through
            // the control, and only then is oneRow set; zero or one rows count as one row.
            if (tableControl.Table == null || tableControl.Table.Rows.Count == 0)
            {
                tableControl.FillDataTable();
                oneRow = (tableControl.Table.Rows.Count <= 1);
            }

            //Hole Dataset in Grid
            if (masterDetailDataset != null)
            {
                // The DataSet is bound as a hierarchical grid with the filter bar on.
                // DoGridFilterChanged then writes its filters into the DataSet's view settings
                // instead of the table's default view.
                tableControl.Grid.DataSource = masterDetailDataset;
                tableControl.Grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.Hierarchical;
                tableControl.Grid.AllowFilter = true;
                // Only runs when no node was found yet and the view is a MasterDetail one. The
                // DataSet's name is then looked up as the InternerName.
                if (viewMode != null && viewMode.Config != null && xmlTabelle == null && art == "MasterDetail")
                {
                    string xpathSuffix = string.Format("/Viewdefinition/MasterDetail[@InternerName=\"{0}\"]", masterDetailDataset.DataSetName);
                    xmlTabelle = viewMode.Config.SelectSingleNode(xpathSuffix);
                    if (xmlTabelle != null)
                    {
                        //Die Untertabelle hole ich mir später aus der XML, um Tabellenübergreifende Untertabellen umsetzen zu können.
                        XmlNode masterXML = xmlTabelle.SelectSingleNode("Master");
                        XmlNode detailXML = xmlTabelle.SelectSingleNode("Detail");
                        string masterName = masterXML.SelectSingleNode("@Tabelle").Value;
                        // DataMember picks the master table inside the DataSet as the top level of
                        // the hierarchy.
                        tableControl.Grid.DataMember = masterName;
                        string detailName = detailXML.SelectSingleNode("@Tabelle").Value;
                        string joinBy = detailXML.SelectSingleNode("@JoinBy").Value;
                        //Details sollen nachgeladen werden? (Spezielle EvdaniaMenus ubr InfoSuche usw.)
                        XmlNode refreshEigen = xmlTabelle.SelectSingleNode("@Refresh");
                        // Only the exact text "true" sets the flag. Nothing in this class clears
                        // it again.
                        if (refreshEigen != null && refreshEigen.Value == "true")
                        {
                            refreshTable = true;
                        }
                        XmlNode descEigen1 = xmlTabelle.SelectSingleNode("Beschreibung");
                        if (descEigen1 != null)
                        {
                            // For art "MasterDetail", the later Beschreibung step is skipped, so
                            // this description from the MasterDetail element is kept.
                            tableControl.Beschreibung = descEigen1.InnerText;
                        }

                        // From here on, xmlTabelle is the master table's own Tabelle or Ansicht
                        // node. All later column lookups use that node, extended with the detail
                        // columns added below.
                        xmlTabelle = viewMode.Config.SelectSingleNode(string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", masterName));
                        if (xmlTabelle == null)
                        {
                            xmlTabelle = viewMode.Config.SelectSingleNode(string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", masterName));
                        }

                        //Bis dahin ist das Table-Element bereits definiert. Hier beginnen die InsertAfter's
                        XmlNode end = null;
                        // Finds the last Spalte among the leading Spalte and Untertabelle
                        // children. The scan stops at the first child of any other kind, such as
                        // whitespace, a comment or Beschreibung. If no Spalte comes first, end
                        // stays null, and InsertAfter with a null reference inserts at the start
                        // of the child list.
                        foreach (XmlNode k in xmlTabelle.ChildNodes)
                        {
                            if (k.Name == "Untertabelle")
                            {
                                //Go on
                            }
                            else if (k.Name == "Spalte")
                            {
                                end = k;
                            }
                            else
                            {
                                //leerer Zeilenumbruch?
                                break;
                            }
                        }

                        //Jetzt kommt die Untertabelle
                        XmlNode detailTable = viewMode.Config.SelectSingleNode(string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", detailName));
                        if (detailTable == null)
                        {
                            detailTable = viewMode.Config.SelectSingleNode(string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", detailName));
                        }

                        // The clones get Level="1", so lookups filtered by @Level can tell a
                        // detail column from a master column of the same name. The detail's join
                        // column is forced to Visible="false" whether or not it had that
                        // attribute.
                        List<XmlNode> toAdd = new List<XmlNode>();
                        foreach (XmlNode detailSpalte in detailTable.ChildNodes)
                        {
                            if (detailSpalte.Name == "Spalte")
                            {
                                XmlNode k = detailSpalte.Clone();
                                toAdd.Add(k);
                                //fügt das Level-Attribut für Untertabellen hinzu
                                XmlAttribute xa = xmlTabelle.OwnerDocument.CreateAttribute("Level");
                                xa.Value = "1";
                                k.Attributes.Append(xa);
                                //die Join-Spalte der Untertabelle wird ausgeblendet
                                if (k.Attributes["Name"].Value == joinBy)
                                {
                                    if (k.SelectSingleNode("@Visible") == null)
                                    {
                                        xa = xmlTabelle.OwnerDocument.CreateAttribute("Visible");
                                        xa.Value = "false";
                                        k.Attributes.Append(xa);
                                    }
                                    else
                                    {
                                        k.Attributes["Visible"].Value = "false";
                                    }
                                }
                            }
                        }
                        // Each clone goes after the previously inserted one, which keeps the
                        // detail columns in their config order behind the master's columns. These
                        // insertions change the shared config document.
                        foreach (XmlNode k in toAdd)
                        {
                            end = xmlTabelle.InsertAfter(k, end);
                        }

                    }
                }
            }
            else
            {
                tableControl.Grid.DataSource = tableControl.Table;
            }




            bool foundAggregates = false;
            bool hasNrKnSt = false;
            // A non-empty ResultFunction marks columns flagged KannStatistik with a "** " caption
            // prefix further down.
            string _nrknstString = null;
            if (datenBank != null)
            {
                _nrknstString = datenBank.ResultFunction;
            }
            if (!string.IsNullOrEmpty(_nrknstString)) 
            {
               hasNrKnSt = true; 
            }

            foreach (C1.Win.C1TrueDBGrid.C1DataColumn dataColumn in tableControl.Grid.Columns)
            {
                // Default formats come from the settings by type name. A later UnitReference or
                // @Format on the column overrides them.
                if (dataColumn.DataType.Name == "Double")
                {
                    dataColumn.NumberFormat = Settings.Default.NumberFormat;
                }
                if (dataColumn.DataType.Name == "DateTime")
                {
                    dataColumn.NumberFormat = Settings.Default.DateFormat;
                }

                //wird keine Ansicht verwendet, dann xmlTabelle== null -> SQL-Statement abfühlen
                if (xmlTabelle != null)
                {
                    XmlNode node = null;
                    if (dataColumn.Level == 0)
                    {
                        // Case-insensitive match: translate lowers the @Name attribute and the
                        // DataField is lowered too. Example: DataField "KNOTEN" becomes "knoten"
                        // and matches Name="Knoten".
                        node = xmlTabelle.SelectSingleNode("Spalte[" + CreateCaseInsensitiveXPathCompareExp("@Name") + "=\"" + dataColumn.DataField.ToLower() + "\"]");
                    }
                    else
                    {
                        //Für Untertabellen als Untertabelle bekomme ich sonst die falsche Spalte
                        node = xmlTabelle.SelectSingleNode(string.Format("Spalte[{0}=\"{1}\" and @Level=\"{2}\"]",CreateCaseInsensitiveXPathCompareExp("@Name"), dataColumn.DataField.ToLower(), dataColumn.Level));
                    }

                    if (node != null)
                    {
                        XmlNode attr = node.SelectSingleNode("@DisplayName");
                        if (attr != null)
                        {
                            dataColumn.Caption = attr.Value;
                        }

                        // Speichert die Spaltenueberschrift bevor die Einheit angehaengt wird. 
                        string aktuelleSpaltenueberschrift = dataColumn.Caption;

                        string einheitString = string.Empty;
                        attr = node.SelectSingleNode("@UnitReference");
                        if (attr != null)
                        {
                            // With a ViewModus config, the reference is resolved through viewMode;
                            // otherwise it is read from the node's own document. A reference that
                            // cannot be resolved leaves the caption and format unchanged.
                            UnitReference unitRef = null;
                            if (viewMode != null && viewMode.Config != null)
                            {
                                unitRef = viewMode.GetUnitReference(attr.Value);
                            }
                            else
                            {
                                XmlNode unitRefNode = xmlTabelle.OwnerDocument.SelectSingleNode(string.Format("/Viewdefinition/UnitReference[@Name=\"{0}\"]", attr.Value));
                                if (unitRefNode != null)
                                {
                                    unitRef = new UnitReference(unitRefNode);
                                }
                            }

                            if (unitRef != null)
                            {
                                dataColumn.Caption = dataColumn.Caption + "\n[" + unitRef.Text + "]";
                                einheitString = unitRef.Text;
                                dataColumn.NumberFormat = unitRef.Format;
                            }
                        }

                        attr = node.SelectSingleNode("@Unit");
                        if (attr != null)
                        {
                            // @Unit is appended after any UnitReference. With both present, the
                            // caption gets two bracket suffixes and the info table shows the @Unit
                            // text.
                            dataColumn.Caption = dataColumn.Caption + "\n[" + attr.Value + "]";
                            einheitString = attr.Value;
                        }

                        attr = node.SelectSingleNode("@Format");
                        if (attr != null)
                        {
                            // @Format is applied last, so it wins over both the type default and
                            // the UnitReference format.
                            dataColumn.NumberFormat = attr.Value;
                        }

                        // ***Enum Kolumnen werden im Viewer nicht bekannt***
                        attr = node.SelectSingleNode("@Enum");
                        if (attr != null)
                        {
                            // Each Wertepaar maps a stored Wert to its DisplayName. Translate
                            // shows the display texts, and the filter dropdown starts with
                            // "(Alle)". SelectNodes returns an empty list rather than null when
                            // nothing matches, so an unknown enum name still switches on
                            // translation and the dropdown, just without values.
                            XmlNodeList wertePaarListe = null;
                            if (viewMode != null && viewMode.Config != null)
                            {
                                wertePaarListe = viewMode.Config.SelectNodes(string.Format("/Viewdefinition/Enum[@Name=\"{0}\"]/Wertepaar", attr.Value));
                            }
                            else
                            {
                                wertePaarListe = xmlTabelle.OwnerDocument.SelectNodes(string.Format("/Viewdefinition/Enum[@Name=\"{0}\"]/Wertepaar", attr.Value));
                            }

                            if (wertePaarListe != null)
                            {
                                //Darstellung von Statusspalten als Text und Farbe
                                foreach (XmlNode enumNode in wertePaarListe)
                                {
                                    // Both the Wert and DisplayName attributes must exist on every
                                    // Wertepaar, as they are read without null checks.
                                    C1.Win.C1TrueDBGrid.ValueItem valueItem = new C1.Win.C1TrueDBGrid.ValueItem(enumNode.Attributes["Wert"].Value, enumNode.Attributes["DisplayName"].Value);
                                    dataColumn.ValueItems.Values.Add(valueItem);
                                }
                                dataColumn.ValueItems.Translate = true;
                                dataColumn.FilterDropdown = true;
                                dataColumn.FilterDropdownText = "(" + Resources.Alle + ")";
                            }
                        }

                        // Wir können evtl. auch Beschreibung: erfassen und in infoID ablegen.
                        attr = node.SelectSingleNode("Beschreibung");
                        if (attr != null)
                        {
                            infoTableBuilder.AddInfo(aktuelleSpaltenueberschrift, einheitString, attr.InnerText);
                        }

                        // Any factor other than 1 registers the column in the control's
                        // ColumnsMitFaktor. DoUmrechnenBeiColsMitFaktor then multiplies its
                        // values. This lookup matches Name case-sensitively, unlike the XPath
                        // above.
                        double faktor = GetColumnFaktorFromConfig(dataColumn.DataField);
                        if (faktor != 1.0)
                        {
                            tableControl.ColumnsMitFaktor.Add(dataColumn.DataField, faktor);
                        }

                        attr = node.SelectSingleNode("@Aggregat");
                        // Aggregates are only taken from the config when the control allows
                        // settings-based column properties. A value matching none of the five
                        // kinds still sets foundAggregates.
                        if (attr != null && tableControl.DoSetColPropFromEinstellungen)
                        {
                            if (attr.Value.Equals(Viewer.TypAggregat.Durchschnitt.ToString()))
                            {
                                dataColumn.Aggregate = C1.Win.C1TrueDBGrid.AggregateEnum.Average;
                            }
                            else if (attr.Value.Equals(Viewer.TypAggregat.Maximum.ToString()))
                            {
                                dataColumn.Aggregate = C1.Win.C1TrueDBGrid.AggregateEnum.Max;
                            }
                            else if (attr.Value.Equals(Viewer.TypAggregat.Minimum.ToString()))
                            {
                                dataColumn.Aggregate = C1.Win.C1TrueDBGrid.AggregateEnum.Min;
                            }
                            else if (attr.Value.Equals(Viewer.TypAggregat.Summe.ToString()))
                            {
                                dataColumn.Aggregate = C1.Win.C1TrueDBGrid.AggregateEnum.Sum;
                            }
                            else if (attr.Value.Equals(Viewer.TypAggregat.Anzahl.ToString()))
                            {
                                dataColumn.Aggregate = C1.Win.C1TrueDBGrid.AggregateEnum.Count;
                            }
                            foundAggregates = true;
                        }

                        attr = node.SelectSingleNode("@IsColor");

                        if (attr != null && attr.Value.ToLower() == "true")
                        {
                            // The tag is read later, when the display columns are configured, to
                            // enable FetchStyle for color columns.
                            dataColumn.Tag = "IsColor";
                        }
                        else
                        {
                            dataColumn.Tag = null;
                        }

                        if (hasNrKnSt)
                        {
                            attr = node.SelectSingleNode("@KannStatistik");
                            if (attr != null && attr.Value.ToLower() == "true")
                            {
                                // Marks columns that support statistics, but only when the
                                // database has a result function.
                                dataColumn.Caption = "** " + dataColumn.Caption;
                            }

                        }
                    }
                }
                else
                {
                    // Without a config, the DataTable column is looked up by the grid caption, and
                    // its caption (the original reader name) is shown. If no such column exists,
                    // the exception is swallowed and the caption stays as it is.
                    try
                    {
                        //namen geändert, wenn keine Konfiguration vorhanden 
                        DataColumn dc = tableControl.Table.Columns[dataColumn.Caption];
                        if (!string.IsNullOrEmpty(dc.Caption))
                        {
                            dataColumn.Caption = dc.Caption;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // The footer row is shown only if at least one column got an aggregate and the control
            // is set to show aggregate values.
            tableControl.Grid.ColumnFooters = foundAggregates && tableControl.ShowAggregateValues;
            tableControl.Grid.FooterStyle.BackColor = System.Drawing.Color.LightYellow;

            //some DataGrid Property to set here
            if (xmlTabelle != null)
            {
                // For art "MasterDetail", the description from the MasterDetail element was
                // already set and is kept.
                if (art != "MasterDetail")
                {
                    XmlNode descNode = xmlTabelle.SelectSingleNode("Beschreibung");
                    if (descNode != null)
                    {
                        tableControl.Beschreibung = descNode.InnerText;
                    }
                }

                XmlNode objAttr = xmlTabelle.SelectSingleNode("@Objekttyp");
                Viewer.TypTabelleObjekttyp objTmp;
                if (objAttr != null)
                {
                    // An Objekttyp text that does not parse as an enum value leaves the control's
                    // type unchanged.
                    if (Enum.TryParse(objAttr.Value, out objTmp))
                    {
                        tableControl.Objekttyp = objTmp;
                    }
                }
                //grouping nebenbei
                XmlNode groupBy = xmlTabelle.SelectSingleNode("@GroupBy");
                //group the datagrid
                if (groupBy != null)
                {
                    // GroupBy lists DataField names separated by commas. Each name must match a
                    // grid column exactly, and names with no matching column are skipped. Once the
                    // view is GroupBy, ChangeGridView leaves it alone.
                    tableControl.Grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.GroupBy;
                    string[] groupCols = groupBy.Value.Split(',');
                    foreach (string s in groupCols)
                    {
                        foreach (C1.Win.C1TrueDBGrid.C1DataColumn c3 in tableControl.Grid.Columns)
                        {
                            if (c3.DataField == s)
                            {
                                tableControl.Grid.GroupedColumns.Add(c3);
                                break;
                            }
                        }
                    }
                }
            }

            // Konvertiert die Werte im Dataset und im Grid die Spalten mit Faktor haben sollen.
            DoUmrechnenBeiColsMitFaktor();
            RecalculateAggregateValues();

            // Uebernimmt die Aenderungen in der DataTable
            tableControl.Table.AcceptChanges();

            //Spaltenfilter setzen
            foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn dispCol in tableControl.Grid.Splits[0].DisplayColumns)
            {
                //set hide states 
                dispCol.Visible = GetIsColumnVisibleFromConfig(dispCol.DataColumn.DataField, dispCol.DataColumn.Level);

                //Minimaldarstellung als Spaltenbreite
                dispCol.AutoSize();

                // FetchStyle lets the grid ask for a style per cell, which is enabled only for
                // columns the config marks as colors.
                if (dispCol.DataColumn.Tag != null && dispCol.DataColumn.Tag.ToString() == "IsColor")
                {
                    dispCol.FetchStyle = true;
                }
                else
                {
                    dispCol.FetchStyle = false;
                }

            }
            tableControl.SetWeitereGridDisplayColumnsEigenschaften();

            if (infoTableBuilder.HasInfo)
            {
                // Passes each display column's text to the builder before its HTML is read.
                foreach (object column in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    infoTableBuilder.SetColumn(column.ToString());
                }
                if (!string.IsNullOrEmpty(tableControl.Beschreibung))
                {
                    // The column info table is appended after the table description, separated by
                    // three HTML line breaks.
                    tableControl.Beschreibung = tableControl.Beschreibung + "<br><br><br>" + infoTableBuilder.HTML;
                }
                else
                {
                    tableControl.Beschreibung = infoTableBuilder.HTML;
                }
            }


            // A single row in a plain view switches to form view automatically. Otherwise the
            // config's Standardansicht="Formular" does the same.
            if (tableControl.Table.Rows.Count == 1 && 
                tableControl.Grid.DataView != C1.Win.C1TrueDBGrid.DataViewEnum.GroupBy &&
                tableControl.Grid.DataView != C1.Win.C1TrueDBGrid.DataViewEnum.Hierarchical)
            {
                tableControl.IsFormularOn = true;
                ChangeGridView();
            }
            else if (xmlTabelle != null)
            {
                XmlNode standardnode = xmlTabelle.SelectSingleNode("@Standardansicht");

                if (standardnode != null && standardnode.Value == "Formular")
                {
                    tableControl.IsFormularOn = true;
                    ChangeGridView();
                }
            }

            // Called only now, because it depends on oneRow and on the object type just set from
            // the config.
            RefreshGruppenCB();

            // Stored for the group filter and for ExecuteNewGroup, which both use it as the column
            // holding the element names.
            nameColumn = GetNameColumn();
            if (tableControl.ButtonNewGroup != null)
            {
                // New groups can only be made from tables whose config object type is Knoten or
                // Kante.
                tableControl.ButtonNewGroup.Enabled = (!String.IsNullOrEmpty(Objekttyp) &&
                    (Objekttyp == "Knoten" || Objekttyp == "Kante"));
            }
            if (tableControl.MenuItemNewGroup != null)
            {
                tableControl.MenuItemNewGroup.Enabled = (!String.IsNullOrEmpty(Objekttyp) &&
    (Objekttyp == "Knoten" || Objekttyp == "Kante"));
            }
            tableControl.SetTabellenfussInfos();
        }

        /// <summary>
        /// Checks KNOTEN, then KANTE, then NAME, and returns the first one present. A NAME column
        /// is returned as "Name". If none of the three exists, the result is an empty string.
        /// </summary>
        public string GetNameColumn()
        {
            System.Data.DataColumnCollection dC = tableControl.Table.Columns;
            string result = String.Empty;
            if (dC.Contains("KNOTEN"))
            {
                result = "KNOTEN";
            }
            else if (dC.Contains("KANTE"))
            {
                result = "KANTE";
            }
            else if (dC.Contains("NAME"))
            {
                result = "Name";
            }
            return result;
        }


        /// <summary>
        /// Fuellt die DataTable aus der Datenbank.
        /// </summary>
        public void FillDataTableAllgemein()
        {
            // Only does something when a reader exists. BeginLoadData and EndLoadData bracket the
            // bulk insert, so per-row notifications and checks are suspended while rows are added.
            if (dataReader != null)
            {
                tableControl.Table.BeginLoadData();
                while (dataReader.Read())
                {
                    DataRow dr = null;
                    dr = tableControl.Table.NewRow();
                    foreach (System.Data.DataColumn dc in tableControl.Table.Columns)
                    {
                        // <DatumFix>
                        int ordinal = GetReaderOrdinal(dc);
                        if (dataReader.IsDBNull(ordinal))
                        {
                            dr[dc] = DBNull.Value;
                        }
                        else
                        {
                            object v = dataReader.GetValue(ordinal);
                            bool die_maxwertAusschluss = true;
                            // double.MaxValue is stored as an empty cell instead of the value.
                            // Example: a stored 1.7976931348623157E+308 shows as blank.
                            if (v is double && (double)v == double.MaxValue)
                            {
                                dr[dc] = DBNull.Value;
                                die_maxwertAusschluss = false;
                            }
                            
                            if (die_maxwertAusschluss == true)
                            {
                                dr[dc] = v;
                            }


                        }
                        // </DatumFix>
                    }
                    tableControl.Table.Rows.Add(dr);
                }
                tableControl.Table.EndLoadData();
                // The reader is closed only if the constructor's closeReader was true. Otherwise
                // it stays open for the caller to reuse.
                if (closeReaderAfterRead)
                {
                    dataReader.Close();
                }
            }
        }

        /// <summary>
        /// Maps a DataTable column back to its reader field. It counts how many earlier columns
        /// share this caption, then takes that many-th matching reader field, skipping binary and
        /// geometry fields the same way Display does. Example: reader fields "id", "x", "ID" give
        /// table columns ID, X and ID2, the last with caption "ID". For ID2 the count is 1, so
        /// field 0 uses up the count and field 2 is returned. If nothing matches, GetOrdinal on the
        /// caption is the fallback.
        /// </summary>
        private int GetReaderOrdinal(System.Data.DataColumn dc)
        {
            int occurrence = 0;
            for (int i = 0; i < dc.Ordinal; i++)
            {
                if (dc.Table.Columns[i].Caption == dc.Caption)
                {
                    occurrence++;
                }
            }
            for (int i = 0; i < dataReader.FieldCount; i++)
            {
                string name = dataReader.GetName(i);
                if (dataReader.GetFieldType(i) == typeof(System.Byte[]) || name.ToLowerInvariant().Contains("geometry"))
                {
                    continue;
                }
                // The decrement only happens when the name matches, because && stops at the first
                // false operand.
                if (name.ToUpper() == dc.Caption && occurrence-- == 0)
                {
                    return i;
                }
            }
            return Convert.ToInt32(dataReader.GetOrdinal(dc.Caption));
        }

        /// <summary>
        /// Multiplies every non-null cell of each registered column by its factor. Example: factor
        /// 0.001 turns 2500 into 2.5. The cast needs the column to hold doubles. Each call
        /// multiplies the stored values once more.
        /// </summary>
        public void DoUmrechnenBeiColsMitFaktor()
        {
            if (tableControl.ColumnsMitFaktor.Count > 0)
            {
                foreach (KeyValuePair<string, double> col in tableControl.ColumnsMitFaktor)
                {
                    foreach (DataRow dr in tableControl.Table.Rows)
                    {
                        if (dr[tableControl.Table.Columns[col.Key]] != DBNull.Value)
                        {
                            double a = (double)dr[tableControl.Table.Columns[col.Key]];
                            dr[tableControl.Table.Columns[col.Key]] = a * col.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes the footers from the grid's visible rows: count is the filtered view's size and
        /// the unfiltered table size is kept for the Count footer. Cells are read as text through
        /// the grid indexer and parsed as float with the current culture, and blank cells are
        /// skipped. An exception, for example from text that does not parse, is logged and stops
        /// the remaining columns for this call.
        /// </summary>
        public void RecalculateAggregateValues()
        {
            if (!tableControl.ShowAggregateValues)
            {
                return;
            }

            int count = tableControl.Table.DefaultView.Count;
            int countUnfiltered = tableControl.Table.Rows.Count;
            try
            {
                foreach (C1.Win.C1TrueDBGrid.C1DataColumn dataColumn in tableControl.Grid.Columns)
                {
                    if (dataColumn.Aggregate == C1.Win.C1TrueDBGrid.AggregateEnum.Average)
                    {
                        float result = 0;
                        for (int i = 0; i < count; i++)
                        {
                            string tmp = tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(dataColumn)].ToString();
                            if (!string.IsNullOrEmpty(tmp))
                            {
                                result += float.Parse(tmp);
                            }
                        }
                        // The sum is divided by all visible rows, blank ones included. Example: 2,
                        // 4 and a blank cell over three rows give 6 / 3 = 2. With no rows, the
                        // result stays 0.
                        if (count > 0)
                        {
                            result /= count;
                        }
                        string tmps = result.ToString(dataColumn.NumberFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        dataColumn.FooterText = Resources.AggregatDurchschnitt + ":\n" + tmps;
                    }
                    else if (dataColumn.Aggregate == C1.Win.C1TrueDBGrid.AggregateEnum.Max)
                    {
                        float result = 0;
                        for (int i = 0; i < count; i++)
                        {
                            string tmp = tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(dataColumn)].ToString();
                            if (!string.IsNullOrEmpty(tmp))
                            {
                                float r2 = string.IsNullOrEmpty(tmp) ? 0 : float.Parse(tmp);
                                // The first row's value is the starting point, and later rows only
                                // replace it when larger.
                                if (i == 0)
                                {
                                    result = r2;
                                }
                                else
                                {
                                    if (r2 > result)
                                    {
                                        result = r2;
                                    }
                                }
                            }
                        }
                        string tmps = result.ToString(dataColumn.NumberFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        dataColumn.FooterText = Resources.AggregatMaximum + ":\n" + tmps;
                    }
                    else if (dataColumn.Aggregate == C1.Win.C1TrueDBGrid.AggregateEnum.Min)
                    {
                        float result = 0;
                        for (int i = 0; i < count; i++)
                        {
                            string tmp = tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(dataColumn)].ToString();
                            if (!string.IsNullOrEmpty(tmp))
                            {
                                float r2 = float.Parse(tmp);
                                // Mirrors the maximum branch with the comparison reversed.
                                if (i == 0)
                                {
                                    result = r2;
                                }
                                else
                                {
                                    if (r2 < result)
                                    {
                                        result = r2;
                                    }
                                }
                            }
                        }
                        string tmps = result.ToString(dataColumn.NumberFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        dataColumn.FooterText = Resources.AggregatMinimum + ":\n" + tmps;
                    }
                    else if (dataColumn.Aggregate == C1.Win.C1TrueDBGrid.AggregateEnum.Sum)
                    {
                        float result = 0;
                        for (int i = 0; i < count; i++)
                        {
                            string tmp = tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(dataColumn)].ToString();
                            if (!string.IsNullOrEmpty(tmp))
                            {
                                result += float.Parse(tmp);
                            }
                        }
                        string tmps = result.ToString(dataColumn.NumberFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        dataColumn.FooterText = Resources.AggregatSumme + ":\n" + tmps;
                    }
                    else if (dataColumn.Aggregate == C1.Win.C1TrueDBGrid.AggregateEnum.Count)
                    {
                        // Shows the visible count. With an active row filter, the unfiltered total
                        // is added, e.g. "12 / 40".
                        dataColumn.FooterText = Resources.AggregatAnzahl + ":\n" + count.ToString();
                        if (tableControl.Table.DefaultView.RowFilter != null && tableControl.Table.DefaultView.RowFilter.Length > 0)
                        {
                            dataColumn.FooterText += " / " + countUnfiltered.ToString();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
            }
        }

        public string GetColumnNumberFormatFromConfig(string columnFieldName)
        {
            string result = "";
            if (xmlTabelle == null)
            {
                return result;
            }
            XmlNode spalte = xmlTabelle.SelectSingleNode(string.Format("Spalte[@Name=\"{0}\"]", columnFieldName));
            if (spalte != null)
            {
                XmlNode att = spalte.SelectSingleNode("@Format");
                if (att != null)
                {
                    result = att.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// The default factor is 1, which Display treats as "no conversion". The attribute is
        /// parsed with the invariant culture, so "0.001" works under any user culture.
        /// </summary>
        public double GetColumnFaktorFromConfig(string columnFieldName)
        {
            double result = 1;
            if (xmlTabelle == null)
            {
                return result;
            }
            XmlNode spalte = xmlTabelle.SelectSingleNode(string.Format("Spalte[@Name=\"{0}\"]", columnFieldName));
            if (spalte != null)
            {
                XmlNode att = spalte.SelectSingleNode("@Faktor");
                if (att != null)
                {
                    double.TryParse(att.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
                }
            }
            return result;
        }

        /// <summary>
        /// Holt aus der Viewer-Config die Vergleichstoleranz für eine Column.
        /// </summary>
        /// <param name="columnFieldName">Name der Spalte in der Datenbank.</param>
        /// <returns>Liefert die Vergleichstoleranz für diese Column als double zurück.</returns>
        public double GetColumnVergleichToleranz(string columnFieldName)
        {
            double result = 0.0;
            if (xmlTabelle == null)
            {
                return result;
            }
            XmlNode spalte = xmlTabelle.SelectSingleNode(string.Format("Spalte[@Name=\"{0}\"]", columnFieldName));
            if (spalte != null)
            {
                XmlNode att = spalte.SelectSingleNode("@Vergleichstoleranz");
                if (att != null)
                {
                    double.TryParse(att.Value, out result);
                }
                else
                {
                    att = spalte.SelectSingleNode("@VerglToleranzParamGruppe");
                    if (att != null)
                    {
                        Dictionary<string, double> paramGruppeVerglToleranzen = GetListParamGruppeVerglToleranzwerteFromConfig();
                        if (paramGruppeVerglToleranzen != null && paramGruppeVerglToleranzen.Count > 0)
                        {
                            foreach (KeyValuePair<string, double> kvp in paramGruppeVerglToleranzen)
                            {
                                if (kvp.Key.Equals(att.Value))
                                {
                                    result = kvp.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        public bool GetIsColumnEnumColFromConfig(string columnFieldName)
        {
            bool result = false;
            if (xmlTabelle == null)
            {
                return result;
            }
            XmlNode spalte = xmlTabelle.SelectSingleNode(string.Format("Spalte[@Name=\"{0}\"]", columnFieldName));
            if ((spalte != null) && (spalte.SelectSingleNode("@Enum") != null))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Liest für ModellvergleichsTabellen die Visible-Eigenschaft jeder Spalte aus der config aus.
        /// </summary>
        /// <param name="columnFieldName">Name der Spalte.</param>
        /// <param name="level">Ebene der Spalte (0 = Haupttabelle).</param>
        /// <returns>Visible-Eigenschaft der Spalte oder True falls nicht definiert.</returns>
        public bool GetIsColumnVisibleForModellCompare(string columnFieldName, int level = 0)
        {
            bool result = true;
            if (xmlTabelle == null)
            {
                return true;
            }
            XmlNode spalte = null;
            if (level == 0)
            {
                //Alter Kram (erhardt die Beziehungen zu spaltenbezogenen Eigenschaften)
                spalte = xmlTabelle.SelectSingleNode(string.Format("Spalte[@Name=\"{0}\"]", columnFieldName));
            }
            else
            {
                //für Untertabellen als Untertabelle...
                spalte = xmlTabelle.SelectSingleNode(string.Format("Spalte[@Name=\"{0}\" and @Level=\"{1}\"]", columnFieldName, level));
            }
            if (spalte != null)
            {
                XmlNode att = spalte.SelectSingleNode("@Visible");
                if (att != null)
                {
                    // bool.Parse accepts only "true" or "false" in any letter case and throws for
                    // any other text.
                    result = bool.Parse(att.Value);
                }

                att = spalte.SelectSingleNode("@InternalUse");
                if ((att != null) && result)
                {
                    if (bool.Parse(att.Value))
                    {
                        // soll nur bei Flaggung "InternalUse" und in der HE7-Variante angezeigt werden
                        result = HelperClassGeneral.HE7intern();
                    }
                }

                XmlNode att2 = spalte.SelectSingleNode("@KeinStammattribut");
                if ((att2 != null))
                {
                    if (bool.Parse(att2.Value))
                    {
                        result = false;
                    }
                }

                if (result && viewMode != null)
                {
                    att = spalte.SelectSingleNode("@AbVersion");
                    if (att != null)
                    {
                        // The column stays visible only if the program version compares equal to
                        // or after the AbVersion value.
                        result = viewMode.Programmversion.CompareTo(att.Value) >= 0;
                    }
                    if (result)
                    {
                        att = spalte.SelectSingleNode("@InvisibleKlasse");
                        if (att != null && !string.IsNullOrEmpty(att.Value))
                        {
                            if (viewMode.IsInVisible(att.Value))
                            {
                                result = false;
                            }
                            else
                            {
                                if (tableControl.DoSetColPropFromEinstellungen)
                                {
                                    tableControl.DoSetColPropFromEinstellungen = false;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Muss die Spalte in der Config übergangen werden (InterneUse=False), dann soll bei der Haken raus kommen "auch interne anzeigen"
                if (!Settings.Default.InterneDarstellung)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Liest je nach Einstellung die Visible-Eigenschaft jeder Spalte aus der config aus.
        /// </summary>
        /// <param name="columnFieldName">Name der Spalte.</param>
        /// <param name="level">Ebene der Spalte (0 = Haupttabelle).</param>
        /// <returns>Visible-Eigenschaft der Spalte oder True falls nicht definiert.</returns>
        public bool GetIsColumnVisibleFromConfig(string columnFieldName, int level = 0)
        {
            bool result = true;
            if (xmlTabelle == null)
            {
                return true;
            }
            XmlNode spalte = null;
            if (level == 0)
            {
                spalte = xmlTabelle.SelectSingleNode(string.Format("Spalte[{0}=\"{1}\"]",
                    CreateCaseInsensitiveXPathCompareExp("@Name"), columnFieldName.ToLower()));
            }
            else
            {
                //für Untertabellen als Untertabelle...
                spalte = xmlTabelle.SelectSingleNode(string.Format("Spalte[{0}=\"{1}\" and @Level=\"{2}\"]",
                    CreateCaseInsensitiveXPathCompareExp("@Name"), columnFieldName.ToLower(), level));
            }
            if (spalte != null)
            {
                XmlNode att = spalte.SelectSingleNode("@Visible");
                if (att != null)
                {
                    result = bool.Parse(att.Value);
                }

                att = spalte.SelectSingleNode("SQLVisible");
                if (att != null)
                {
                    if (!string.IsNullOrEmpty(att.InnerText))
                    {
                        // The query result must be a string. Text that does not parse as a boolean
                        // makes TryParse set false and hides the column.
                        bool.TryParse((string)datenBank.DB.ReadSingleValue(att.InnerText), out result);
                    }
                }

                att = spalte.SelectSingleNode("@InternalUse");
                if ((att != null) && result)
                {
                    if (bool.Parse(att.Value))
                    {
                        // soll nur bei Flaggung "InternalUse" und in der HE7-Variante angezeigt werden
                        result = HelperClassGeneral.HE7intern();
                    }
                }

                if (result && viewMode != null)
                {
                    att = spalte.SelectSingleNode("@AbVersion");
                    if (att != null)
                    {
                        result = viewMode.Programmversion.CompareTo(att.Value) >= 0;
                    }
                    if (result)
                    {
                        att = spalte.SelectSingleNode("@InvisibleKlasse");
                        if (att != null && !string.IsNullOrEmpty(att.Value))
                        {
                            if (viewMode.IsInVisible(att.Value))
                            {
                                result = false;
                            }
                            else
                            {
                                if (tableControl.DoSetColPropFromEinstellungen)
                                {
                                    tableControl.DoSetColPropFromEinstellungen = false;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Muss die Spalte in der Config übergangen werden (InterneUse=False), dann soll bei der Haken raus kommen "auch interne anzeigen"
                if (!Settings.Default.InterneDarstellung)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Liest aus der Viewer-Config alle Parametergruppen samt Vergleichstoleranzen aus.
        /// </summary>
        /// <returns>Liste mit Parametergruppen und Vergleichstoleranzen.</returns>
        private Dictionary<string, double> GetListParamGruppeVerglToleranzwerteFromConfig()
        {
            Dictionary<string, double> result = new Dictionary<string, double>();

            XmlNode xmlNode = viewMode.Config.SelectSingleNode("/Viewdefinition/ParametergruppenToleranz");
            if (xmlNode == null)
            {
                return result;
            }
            foreach (XmlNode child in xmlNode)
            {
                string ksTable = child.SelectSingleNode("@Name").Value;
                if (ksTable == null || ksTable.Length == 0)
                {
                    continue;
                }
                string strVerglTol = child.SelectSingleNode("@Vergleichstoleranz").Value;
                double verglTol = 0.0;
                double.TryParse(strVerglTol, out verglTol);

                result.Add(ksTable, verglTol);
            }

            return result;
        }


        /// <summary>
        /// Reorders the grid's display columns to follow the config's Spalte order, moving each
        /// found column to the next free position from the left. Columns the config does not
        /// mention stay behind them in their old relative order. Example: config order B, A and
        /// grid order A, B, C: B moves to position 0, giving B, A, C, and A is already at position
        /// 1.
        /// </summary>
        public void SetWeitereGridDisplayColumnsEigenschaftenAllgemein()
        {
            // Massenauswertung nodes and tables without a config keep their grid order.
            if (xmlTabelle == null || xmlTabelle.Name.Equals("Massenauswertung"))
            {
                return;
            }

            XmlNodeList spalten = xmlTabelle.SelectNodes("Spalte");
            int counter = 0;
            List<string> loaded = new List<string>();
            foreach (XmlNode spalte in spalten)
            {
                C1.Win.C1TrueDBGrid.C1DisplayColumn aktuelleSpalte = null;

                string cName = spalte.SelectSingleNode("@Name").Value;
                // A Name is processed only once, even if it appears again with a different Level.
                if (!loaded.Contains(cName))
                {
                    loaded.Add(cName);
                    int level = 0;
                    XmlNode att = spalte.SelectSingleNode("@Level");
                    if (att != null)
                    {
                        level = int.Parse(att.Value);
                    }

                    foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn displayColumn in tableControl.Grid.Splits[0].DisplayColumns)
                    {
                        if (string.Equals(displayColumn.DataColumn.DataField, cName, StringComparison.OrdinalIgnoreCase) && level == displayColumn.DataColumn.Level)
                        {
                            aktuelleSpalte = displayColumn;
                            break;
                        }
                    }

                    if (aktuelleSpalte != null)
                    {
                        // Setze die aktuelle spalte ganz nach links

                        int loadIndex = tableControl.Grid.Splits[0].DisplayColumns.IndexOf(aktuelleSpalte);
                        if (loadIndex != counter)
                        {
                            tableControl.Grid.Splits[0].DisplayColumns.RemoveAt(loadIndex);
                            // After the removal, the target index is clamped to the last index of
                            // the shortened collection.
                            int addIndex = Math.Min(counter, tableControl.Grid.Splits[0].DisplayColumns.Count - 1);
                            tableControl.Grid.Splits[0].DisplayColumns.Insert(addIndex, aktuelleSpalte);
                        }

                        counter++;
                    }
                }
            }
        }

        /// <summary>
        /// Erzeuge den WhereClauseFilter für die Gruppe von Knoten aus der aktuellen Datenbank
        /// </summary>
        public static string GruppenFilterErzeugen(DatenbankManager datenBank, string gruppenName, string nameColumn, Viewer.TypTabelleObjekttyp? tabelleObjekttyp, bool invers)
        {
            Evdania.Extran.Database.GruppenzuordnungsListe gruppenzuordnungsliste = datenBank.DB.Gruppen.GetGruppe(gruppenName);

            System.Text.StringBuilder crit = new System.Text.StringBuilder();
            foreach (Evdania.Extran.Database.Gruppenzuordnung zuo in gruppenzuordnungsliste)
            {
                if (tabelleObjekttyp == Viewer.TypTabelleObjekttyp.Knoten)
                {
                    if (!zuo.IsKnoten)
                    {
                        continue;
                    }
                }
                else if (tabelleObjekttyp == Viewer.TypTabelleObjekttyp.Kante)
                {
                    if (!zuo.IsKante)
                        continue;
                }
                else if (tabelleObjekttyp == Viewer.TypTabelleObjekttyp.Einzelflaeche)
                {
                    if (!zuo.IsEinzelflaeche)
                        continue;
                }
                string knoten = zuo.ElementName;

                // The column name and the opening "in (" are written only before the first value.
                // Later values are only preceded by a comma.
                if (crit.Length == 0)
                {
                    crit.Append(" ");
                    crit.Append(nameColumn);
                    if (invers)
                    {
                        crit.Append(" not");
                    }
                    crit.Append(" in (");
                }
                else
                {
                    crit.Append(",");
                }
                crit.Append("'");
                crit.Append(knoten?.Replace("'", "''"));
                crit.Append("'");
            }

            if (crit.Length > 0)
            {
                crit.Append(")");
            }

            return crit.ToString();
        }

        /// <summary>
        /// Liefert einen RowFilter, der die Gruppenzugehörigkeit in Betracht zieht.
        /// </summary>
        private string CreateGroupFilter()
        {
            if (!tableControl.ComboBoxGruppen.Enabled)
            {
                return string.Empty;
            }

            if (tableControl.ComboBoxGruppen.SelectedIndex == 0)
            {
                return string.Empty;
            }

            string gruppenName = string.Empty;
            if (tableControl.ComboBoxGruppen.SelectedIndex != -1)
            {
                gruppenName = tableControl.ComboBoxGruppen.SelectedItem.ToString();
            }

            return GruppenFilterErzeugen(datenBank, gruppenName, nameColumn, tableControl.Objekttyp, false);
        }

        /// <summary>
        /// Spaltensppezifisches Filtern in den DataTable-Eigenschaften od bei MasterDetail-DataSets.
        /// </summary>
        public void DoGridFilterChanged()
        {
            System.Text.StringBuilder rowFilter = new System.Text.StringBuilder();
            System.Text.StringBuilder rowFilter2 = new System.Text.StringBuilder();

            Evdania.Gui.Controls.DataTableWhereClauseParser wcp = new Evdania.Gui.Controls.DataTableWhereClauseParser();
            foreach (C1.Win.C1TrueDBGrid.C1DataColumn dataColumn in tableControl.Grid.Columns)
            {
                string filterText = dataColumn.FilterText;
                if (dataColumn.ValueItems.Values.Count > 0)
                {
                    foreach (C1.Win.C1TrueDBGrid.ValueItem valueItem in dataColumn.ValueItems.Values)
                    {
                        if (valueItem.DisplayValue.ToString() == dataColumn.FilterText)
                        {
                            // Enum columns show display texts, but the data holds the stored
                            // values. An exact match is therefore replaced by its value, e.g. the
                            // filter text "offen" for the pair Wert "1" becomes "1".
                            filterText = dataColumn.FilterText.Replace(valueItem.DisplayValue.ToString(), valueItem.Value.ToString());
                            break;
                        }
                    }
                }
                // The parser turns the user's filter text for one column into a DataView
                // expression, with a comma as list separator. An empty result means the column
                // adds no condition.
                string colFilter = wcp.Parse(tableControl.Grid.Col, dataColumn.DataType, dataColumn.DataField, filterText, ',');
                System.Text.StringBuilder tmpFilt = rowFilter;
                if (dataColumn.Level == 1)
                {
                    tmpFilt = rowFilter2;
                }
                if (colFilter.Length > 0)
                {
                    if (tmpFilt.Length > 0)
                    {
                        tmpFilt.Append(" AND ");
                    }
                    tmpFilt.Append(colFilter);
                }
            }

            string groupFilter = CreateGroupFilter();
            if (!string.IsNullOrEmpty(groupFilter))
            {
                if (rowFilter.Length > 0)
                {
                    rowFilter.Append(" AND ");
                }
                rowFilter.Append(groupFilter);
            }
            else if (tableControl.ComboBoxGruppen.Enabled && tableControl.ComboBoxGruppen.SelectedIndex > 1)
            {
                // aktiv, aber noch kein Element da (bzw. alle bereits geloescht)
                if (rowFilter.Length > 0)
                {
                    rowFilter.Append(" AND ");
                }
                rowFilter.Append("1 = 0");
            }

            // In master-detail mode, the first view setting gets the master filter and the second
            // gets the detail filter. If either assignment throws, both are reset to their earlier
            // values.
            if (masterDetailDataset != null)
            {
                string alterFilterMaster = masterDetailDataset.DefaultViewManager.DataViewSettings[0].RowFilter;
                string alterFilterDetail = masterDetailDataset.DefaultViewManager.DataViewSettings[1].RowFilter;
                try
                {
                    masterDetailDataset.DefaultViewManager.DataViewSettings[0].RowFilter = rowFilter.ToString();
                    masterDetailDataset.DefaultViewManager.DataViewSettings[1].RowFilter = rowFilter2.ToString();
                }
                catch
                {
                    masterDetailDataset.DefaultViewManager.DataViewSettings[0].RowFilter = alterFilterMaster;
                    masterDetailDataset.DefaultViewManager.DataViewSettings[1].RowFilter = alterFilterDetail;
                }
            }
            else
            {
                // letzten gueltigen Filter holen 
                string rowFilterDefaultReset = tableControl.Table.DefaultView.RowFilter;
                // uebernimmt rowfilter in der query
                try
                {
                    tableControl.Table.DefaultView.RowFilter = rowFilter.ToString();
                    // For the database currently active in the viewer, the selection is handed the
                    // filtered table, and a non-empty filter also selects the matching elements
                    // there.
                    if (datenBank != null && datenBank == ViewerManager.Manager.AktuelleDatenbank && tableControl.Selection != null)
                    {
                        tableControl.Selection.DataTable = tableControl.Table;
                        if (rowFilter.ToString().Trim().Length > 0)
                        {
                            tableControl.Selection.SelectNetz();
                        }
                    }
                    tableControl.SetTabellenfussInfos();

                }
                catch (Exception)
                {
                    tableControl.Table.DefaultView.RowFilter = rowFilterDefaultReset;
                }
            }
            // Footers are recomputed after every filter change, because they are based on the
            // filtered view's row count.
            RecalculateAggregateValues();
        }

        /// <summary>
        /// Only right clicks in the data area build a menu. A click elsewhere removes the context
        /// menu. The clicked row becomes the current row before its element name is read.
        /// </summary>
        public void DoGridMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }

            if (tableControl.Grid.PointAt(e.X, e.Y) != C1.Win.C1TrueDBGrid.PointAtEnum.AtDataArea)
            {
                tableControl.Grid.ContextMenu = null;
                return;
            }
            cmenuHdl = new TableMenuHandler(datenBank);
            cmenuHdl.NetzansichtOwner = ViewerManager.Manager.GetSucheInNetzansicht();
            // erzeuge den Dynamischen ContextMenu for PrintLabel
            tableControl.Grid.Row = tableControl.Grid.RowContaining(e.Y);
            #region leicht problematisch vorallem, falls Tabelle mehr als eine Spalte enthält iser mit K* in Bezeichnung
            // This block is skipped only when the config object type is exactly "Undefiniert".
            if (string.IsNullOrEmpty(Objekttyp) || Objekttyp != "Undefiniert")
            {
                int colIdx = -1;
                int ctr = 0;
                // Takes the first level-0 column named KNOTEN, KANTE, BAUWERK or NAME, and fills
                // in the control's object type from it if it has none yet. ctr counts the level-0
                // grid columns before the match and is then used as the DataRow column index, so
                // it relies on the grid's column order matching the table's.
                foreach (C1.Win.C1TrueDBGrid.C1DataColumn tmpCol in tableControl.Grid.Columns)
                {
                    if (tmpCol.Level > 0)
                    {
                        continue;
                    }
                    if (tmpCol.DataField.ToUpper() == "KNOTEN")
                    {
                        colIdx = ctr;
                        if (tableControl.Objekttyp == null)
                        {
                            tableControl.Objekttyp = Viewer.TypTabelleObjekttyp.Knoten;
                        }
                        break;
                    }
                    else if (tmpCol.DataField.ToUpper() == "KANTE")
                    {
                        colIdx = ctr;
                        if (tableControl.Objekttyp == null)
                        {
                            tableControl.Objekttyp = Viewer.TypTabelleObjekttyp.Kante;
                        }
                        break;
                    }
                    else if (tmpCol.DataField.ToUpper() == "BAUWERK")
                    {
                        colIdx = ctr;
                        if (tableControl.Objekttyp == null)
                        {
                            tableControl.Objekttyp = Viewer.TypTabelleObjekttyp.Bauwerk;
                        }
                        break;
                    }
                    else if (tmpCol.DataField.ToUpper() == "NAME")
                    {
                        colIdx = ctr;
                        break;
                    }
                    ++ctr;
                }
                
                if (colIdx != -1)
                {
                    // get column value using index, not column name
                    DataRow curDataRow = ((DataRowView) tableControl.Grid[tableControl.Grid.Row]).Row;
                    cmenuHdl.ElementName = curDataRow[colIdx].ToString();
                }


            }

          // If the type is still unknown and the config gives none, the element name is searched
          // first among all nodes and then among all edges of the database. The first exact match
          // sets the type.
          if (tableControl.Objekttyp == null && cmenuHdl.ElementName != null && string.IsNullOrEmpty(Objekttyp)
                    && datenBank != null && cmenuHdl.ElementName.Length > 0)
            {//check if it's Knoten, Kanten, Name or whatever...
                List<string> listKn = datenBank.getListeAllerKnoten();
                foreach (string tmnam in listKn)
                {
                    if (tmnam.Equals(cmenuHdl.ElementName))
                    {
                        tableControl.Objekttyp = Viewer.TypTabelleObjekttyp.Knoten;
                        break;
                    }
                }
                if (tableControl.Objekttyp == null)
                {

                    List<string> listKa = datenBank.getListeAllerKanten();
                    foreach (string tmnam in listKa)
                    {
                        if (tmnam.Equals(cmenuHdl.ElementName))
                        {
                            tableControl.Objekttyp = Viewer.TypTabelleObjekttyp.Kante;
                            break;
                        }
                    }
                }
            }
            #endregion
            cmenuHdl.Objekttyp = tableControl.Objekttyp;
            // Nodes and edges get an element type number and their diagram list. For any other
            // type, no diagram list is set.
            if (tableControl.Objekttyp == Viewer.TypTabelleObjekttyp.Knoten)
            {
                cmenuHdl.ElementtypNummer = HelperClass.TryGetElementtypNrForTable(cmenuHdl.ElementName, true, datenBank);
                cmenuHdl.m_DiagrammListe = datenBank.GetListeAllerKnotenDiagramme();
            }
            else if (tableControl.Objekttyp == Viewer.TypTabelleObjekttyp.Kante)
            {
                cmenuHdl.ElementtypNummer = HelperClass.TryGetElementtypNrForTable(cmenuHdl.ElementName, false, datenBank);
                cmenuHdl.m_DiagrammListe = datenBank.GetListeAllerKantenDiagramme();
            }
            else
            {
                cmenuHdl.m_DiagrammListe = null;
            }
            tableControl.Grid.ContextMenu = cmenuHdl.GetContextMenu();
        }

        /// <summary>
        /// Öffnet bei einer Massenauswertung die Datenbank der doppelt angeklickten Zeile.
        /// </summary>
        /// <param name="e">Die Mausereignisdaten.</param>
        public void DoGridMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            if (tableControl.Grid.PointAt(e.X, e.Y) != C1.Win.C1TrueDBGrid.PointAtEnum.AtDataArea)
            {
                return;
            }

            if (!tableControl.Tabellentitel.StartsWith(Resources.Massenauswertung))
            {
                return;
            }

            tableControl.Grid.Row = tableControl.Grid.RowContaining(e.Y);

            DataRow row = ((DataRowView)tableControl.Grid[tableControl.Grid.Row]).Row;

            System.IO.FileInfo info = new System.IO.FileInfo(fenstertitel + "\\" + row["RelDateipfad"].ToString() + @"\" + row["Dateiname"].ToString());

            if (System.IO.File.Exists(info.FullName))
            {
                List<string> pfadNameListe = new List<string>();
                pfadNameListe.Add(info.FullName);

                // The file is opened as a new database in the viewer, and the main window is
                // brought forward.
                ViewerManager.Manager.OpenDatabase(pfadNameListe);
                ViewerManager.Manager.ActivateMainForm();
            } 
        }

        /// <summary>
        /// In master-detail mode, the count is the master table's rows. The singular text is used
        /// for exactly one row.
        /// </summary>
        public void SetTabellenfussInfosAllgemein()
        {
            int anzahl = tableControl.Table.Rows.Count;
            if (masterDetailDataset != null)
            {
                anzahl = masterDetailDataset.Tables[0].Rows.Count;
            }
            if (anzahl == 1)
            {
                tableControl.LabelAnzahlText = String.Format(Resources.AnzahlEiner, anzahl);
            }
            else
            {
                tableControl.LabelAnzahlText = String.Format(Resources.Anzahl, anzahl);
            }

            tableControl.LabelDatenbankText = datenbankName;

            // zeige übrige gefilterte gefundene Datensätze an
            if (tableControl.Table.Rows.Count == tableControl.Table.DefaultView.Count)
            {
                tableControl.LabelGefiltertText = String.Empty;
            }
            else if (tableControl.Table.DefaultView.Count == 1)
            {
                tableControl.LabelGefiltertText = string.Format("{1} {0}",
                    Resources.Gefiltert,
                    string.Format(Resources.AnzahlEiner, tableControl.Table.DefaultView.Count));
            }
            else
            {
                tableControl.LabelGefiltertText = string.Format("{1} {0}",
                    Resources.Gefiltert,
                    string.Format(Resources.Anzahl, tableControl.Table.DefaultView.Count));
            }
        }

        /// <summary>
        /// The display column indexer throws ArgumentException for an unknown name, which gives
        /// false. An existing column sets filterSpalte and gives true.
        /// </summary>
        private bool TestFilterSpalte(string spalte)
        {
            try
            {
                if (tableControl.Grid.Splits[0].DisplayColumns[spalte] != null)
                {
                    filterSpalte = spalte;
                }
            }
            catch (ArgumentException)
            {
                // Spalte gibt es nicht.
                return false;
            }
            return true;
        }

        private string filterSpalte;

        /// <summary>
        /// Picks the column used by "filter on selection": Name first, then ZEITPUNKT, then KNOTEN
        /// or KANTE depending on the control's object type. filterSpalte stays empty when none
        /// exists.
        /// </summary>
        private void DefineFilterSpalte()
        {
            filterSpalte = string.Empty;
            if (TestFilterSpalte("Name"))
            {
                // ok
            }
            else if (TestFilterSpalte("ZEITPUNKT"))
            {
                // ok
            }
            else if (tableControl.Objekttyp != null)
            {
                if (tableControl.Objekttyp == Viewer.TypTabelleObjekttyp.Knoten)
                {
                    TestFilterSpalte("KNOTEN");
                }
                else if (tableControl.Objekttyp == Viewer.TypTabelleObjekttyp.Kante)
                {
                    TestFilterSpalte("KANTE");
                }
            }
        }

        /// <summary>
        /// Aktiviert bzw. deaktiviert die Tabellenfunktionen je nach aktuellem Zustand.
        /// </summary>
        public void SetFunctionsEnabled()
        {
            bool vergl = false;
            // A comparison table needs another open database with a different file name but the
            // same program name. The search stops at the first such database, and master-detail
            // views never offer it.
            if (datenBank != null && ViewerManager.Manager.DatenbankListe.Count > 1 && masterDetailDataset == null)
            {
                int anzahlGleicheProduktart = 0;
                foreach (DatenbankManager db in ViewerManager.Manager.DatenbankListe)
                {
                    if (!db.Dateiname.Equals(datenBank.Dateiname))
                    {
                        if (db.CurrentMode.Programmname.Equals(datenBank.CurrentMode.Programmname))
                        {
                            anzahlGleicheProduktart++;
                        }
                    }
                    if (anzahlGleicheProduktart > 0)
                    {
                        break;
                    }
                }

                if (anzahlGleicheProduktart < 1)
                {
                    //Zu wenig DBs mit gleicher Produktart als Ziel für Vergleichstabelle vorhanden
                    vergl = false;
                }
                else
                {
                    //Vergleichstabelle anwendbar
                    vergl = true;
                }
            }
            tableControl.SetVergleichstabelleEnabled(vergl);

            bool filternetz = false;
            // Only for the database currently active in the viewer with a selection object. The
            // selection gets this table and reports whether a filter exists.
            filternetz = datenBank != null && datenBank == ViewerManager.Manager.AktuelleDatenbank &&
                         tableControl.Selection != null;
            if (filternetz)
            {
                tableControl.Selection.DataTable = tableControl.Table;
                filternetz = tableControl.Selection.FilterVorhanden();
            }
            tableControl.SetFilterNetz2TabelleEnabled(filternetz);

            DefineFilterSpalte();
            // Filter on selection needs at least one selected row and a column found by
            // DefineFilterSpalte.
            bool filterAufAuswahl = tableControl.Grid.SelectedRows.Count > 0 && !string.IsNullOrEmpty(filterSpalte);
            tableControl.SetFilterAufAuswahlEnabled(filterAufAuswahl);
        }

        /// <summary>
        /// Öffnet die Auswahl für eine Vergleichstabelle.
        /// </summary>
        public void OpenVergleichstabelle()
        {
            // The form receives the current row filter, plus each column's visibility and display
            // position keyed by DataField, so it can open the comparison with the same view.
            string filter = tableControl.Table.DefaultView.RowFilter;

            //Sichtbare Spalten
            Dictionary<string, bool> dictVisible = new Dictionary<string, bool>();
            foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn dCol in tableControl.Grid.Splits[0].DisplayColumns)
            {
                dictVisible.Add(dCol.DataColumn.DataField, dCol.Visible);
            }


            //Spaltenreihenfolge
            Dictionary<string, int> dictIndizes = new Dictionary<string, int>();
            for (int i = 0; i < (tableControl.Grid.Splits[0].DisplayColumns).Count; i++)
            {
                C1.Win.C1TrueDBGrid.C1DisplayColumn dCol = tableControl.Grid.Splits[0].DisplayColumns[i];
                dictIndizes.Add(dCol.DataColumn.DataField, i);
            }


            // The wait cursor only covers building the form; the dialog itself then runs modally.
            ViewerManager.Manager.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            FrmSelectVergleichsTabelle frm = new FrmSelectVergleichsTabelle(tableControl.Table.TableName, tableControl.Tabellentitel, viewMode, art, tableControl.LabelDatenbankText, filter, dictVisible, dictIndizes, datenBank);
            ViewerManager.Manager.Cursor = System.Windows.Forms.Cursors.Default;
            frm.ShowDialog();
        }

        /// <summary>
        /// Setzt das Layout des Grids zurück und entfernt die Filter.
        /// </summary>
        public void ResetGridLayoutAllgemein()
        {
            bool prevMode = tableControl.IsFormularOn;

            try
            {
                HelperClassGeneral.LoadFileGridLayout(tableControl.Grid, tableControl.UniqueFenstername);
                tableControl.Grid.DataView = tableControl.DataViewDefaultState;
            }
            catch { }
            // Filter auf dem Grid entfernen.
            tableControl.Table.DefaultView.RowFilter = null;
            // Aggregatsberechnung auf Gesamtanzahl
            RecalculateAggregateValues();
            tableControl.SetTabellenfussInfos();

            tableControl.IsFormularOn = tableControl.Grid.DataView == C1.Win.C1TrueDBGrid.DataViewEnum.Form;

            if (prevMode != tableControl.IsFormularOn)
            {
                SetFormularansichtImageTooltip();
            }
        }

        /// <summary>
        /// The button shows the view it would switch to: in form view the table icon and text,
        /// otherwise the form icon and text. A missing embedded resource leaves the button
        /// unchanged.
        /// </summary>
        public void SetFormularansichtImageTooltip()
        {
            System.Reflection.Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream file = null;
            string imagetext = "";
            if (tableControl.IsFormularOn)
            {
                imagetext = Resources.Tabellenansicht;
                file = thisExe.GetManifestResourceStream("Evdania.Viewer.Icons.Table.bmp");
            }
            else
            {
                imagetext = Resources.Formularansicht;
                file = thisExe.GetManifestResourceStream("Evdania.Viewer.Icons.Formular.bmp");
            }
            if (file != null)
            {
                tableControl.SetFormularansichtImageTooltiptext(System.Drawing.Image.FromStream(file), imagetext);
            }
        }

        /// <summary>
        /// Entfernt alle Filter der Tabelle.
        /// </summary>
        public void ExecuteFilterEntfernen()
        {
            // alle Filter entfernen
            tableControl.Grid.FilterActive = false;
            // The grid's filter texts are cleared as well as the row filter, so the filter bar and
            // the data agree. The group combo is set back to "(Alle)" when it is enabled.
            foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn dispCol in tableControl.Grid.Splits[0].DisplayColumns)
            {
                if (dispCol.DataColumn.FilterText.Length > 0)
                {
                    tableControl.Grid.Columns[dispCol.DataColumn.DataField].FilterText = string.Empty;
                }
            }
            tableControl.Table.DefaultView.RowFilter = string.Empty;
            if (tableControl.ComboBoxGruppen.Enabled)
            {
                tableControl.ComboBoxGruppen.SelectedIndex = 0;
            }

            SetTabellenfussInfosAllgemein();
        }
        /// <summary>
        /// Legt aus den gefilterten Zeilen eine neue Gruppe an.
        /// </summary>
        public void ExecuteNewGroup() // Wenn e Objekttyp vorhanden ist und es sich nicht um eine Massenauswertung handelt.
        {
            // Requires an object type from the config. The group is written to the database that
            // is active in the viewer, which is not necessarily the one this table reads.
            if (!String.IsNullOrEmpty(Objekttyp))
            {
                FrmGruppeBezeichnung gruppe = new FrmGruppeBezeichnung();
                if (gruppe.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // GruppenHelper für die ganze Datenbank erstellen nicht mehr nur für Tabelle of Current Object
                    Evdania.Extran.Database.GruppenHelper gHelper = new Evdania.Extran.Database.GruppenHelper(ViewerManager.Manager.AktuelleDatenbank.DB);

                    // If the name already exists, the user must confirm; any answer other than Yes
                    // cancels without changes.
                    if (gHelper.Exist(gruppe.Gruppe))
                    {
                        if (System.Windows.Forms.MessageBox.Show(
                            string.Format(Resources.GruppeExistiert, gruppe.Gruppe),
                            string.Empty,
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Question)
                            != System.Windows.Forms.DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    string gruppenName = gruppe.Gruppe;
                    string gruppenKommentar = gruppe.Kommentar;

                    // Tabelle im Hintergrund mit der selben Filtereinstellung beheld, die die aktuelle Tabelle nutzt.
                    DataRow[] vistableRows = tableControl.Table.Select(tableControl.Table.DefaultView.RowFilter);

                    List<string> liste = new List<string>();
                    foreach (DataRow row in vistableRows)
                    {
                        liste.Add(row[nameColumn].ToString());
                    }

                    gHelper.CreateGruppenzuordnung(Objekttyp, gruppenName, gruppenKommentar, liste, tableControl.Table.TableName);
                    gHelper.Commit();
                }
            }
        }


        /// <summary>
        /// Filtert die Tabelle auf die ausgewählten Zeilen.
        /// </summary>
        public void ExecuteAufAuswahlSelektieren()
        {
            // Replaces the current filter with "column in (...)" built from the selected rows.
            // Example: KNOTEN values K1 and K2 give "KNOTEN in ('K1','K2')". The values are the
            // cells' display texts with single quotes doubled. An expression the view rejects
            // restores the previous filter. The previous filter is not combined with the new one
            // but replaced.
            if (tableControl.Grid.SelectedRows.Count == 0)
            {
                return;
            }

            System.Text.StringBuilder selektierenMitNetzansicht = new System.Text.StringBuilder();

            string bisherigerFilter = "";

            //create column filter
            DefineFilterSpalte();
            if (string.IsNullOrEmpty(filterSpalte))
            {
                return;
            }

            foreach (int row in tableControl.Grid.SelectedRows)
            {
                if (selektierenMitNetzansicht.Length == 0)
                {
                    selektierenMitNetzansicht.Append(filterSpalte + " in (");
                }
                else
                {
                    selektierenMitNetzansicht.Append(",");
                }

                selektierenMitNetzansicht.Append("'");

                string aw = tableControl.Grid.Splits[0].DisplayColumns[filterSpalte].DataColumn.CellText(row);
                selektierenMitNetzansicht.Append(aw?.Replace("'", "''"));
                selektierenMitNetzansicht.Append("'");
            }
            selektierenMitNetzansicht.Append(")");

            // letzten genutzen rowfilter holen.
            bisherigerFilter = tableControl.Table.DefaultView.RowFilter;
            // uebernimmt rowfilter in der query
            try
            {
                tableControl.Table.DefaultView.RowFilter = selektierenMitNetzansicht.ToString();
                // The selection is cleared once the filter is set, since the selected row indices
                // no longer point to the same rows.
                tableControl.Grid.SelectedRows.Clear();
            }
            catch (Exception)
            {
                tableControl.Table.DefaultView.RowFilter = bisherigerFilter;
            }

            SetTabellenfussInfosAllgemein();
        }


        /// <summary>
        /// Setzt eine Case-Insensitive XPatch-CompareExpression inklusive UTF-8
        /// </summary>
        /// <param name="attribName">Der zu vergleichende XPath-Ausdruck.</param>
        /// <returns>Der XPath-Ausdruck in Kleinbuchstaben.</returns>
        public static string CreateCaseInsensitiveXPathCompareExp(string attribName)
        {
            return "translate(" + attribName + ", 'ABCDEFGHIJKLMNOPQRSTUVWXYZÜÖÄ', 'abcdefghijklmnopqrstuvwxyzüöä')";

        }

        /// <summary>
        /// Liefert eine Prüffunktion für abhängige Eigenschaften aus dem konfigurierten Modellvergleichs-AddOn.
        /// </summary>
        /// <param name="currentViewMode">Die aktuelle Konfiguration.</param>
        /// <returns>Funktion (Tabellenname, Eigenschaftsname), die angibt, ob die Eigenschaft abhängig ist.</returns>
        internal static Func<string, string, bool> CreateDependantPropertyCheck(ViewModus currentViewMode)
        {
            IModellvergleichPropertyCheck worker = null;
            foreach (XmlNode addOn in currentViewMode.Config.SelectNodes("/Viewdefinition/AddOn[@Art=\"Modellvergleich\"]"))
            {
                string assemblyName = addOn.SelectSingleNode("@Assembly").Value;
                string klasse = addOn.SelectSingleNode("@Klasse").Value;
                worker = ExtraFabrik.GetInterface<IModellvergleichPropertyCheck>(assemblyName, klasse);
                break;
            }
            return (tableName, propName) => worker != null && worker.IsDependantProperty(tableName, propName);
        }
        #endregion
    }
}

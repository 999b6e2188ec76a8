/*
 * Shows table data in a grid window: the constructors build an EvdaniaTableManager from a data
 * reader or a DataTable, and nearly every toolbar and menu handler forwards to that manager, to
 * which the form passes itself. On Load the manager displays the data, the default grid layout is
 * written to a temporary file, and the saved settings entry whose title matches the window title
 * restores size, position, column widths, visibility and order. On FormClosing that entry is
 * updated from the current window and columns and the temporary layout file is deleted, then
 * FormClosed closes the reader. Virtual hooks let subclasses replace display, filling, reset,
 * footer and comparison behaviour.
 */
namespace Evdania.Viewer.Core {
    using Evdania.Gui.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using C1.Win.C1TrueDBGrid;
    using Viewer;
    using Evdania.IO;

    public class FrmShowTable : FrmBaseWithViewerLogo, IEvdaniaTableControl {
        /// <summary>
        /// Shared by all instances and incremented only by the two reader constructors that name
        /// their table Select_n, so each such window in the process gets the next number.
        /// </summary>
        private static int zaehler;

        /// <summary>
        /// Holds the display, export, copy, filter and enable logic that the handlers below
        /// delegate to; the main constructor creates it, the parameterless constructor leaves it
        /// null.
        /// </summary>
        protected EvdaniaTableManager tableManager;
        private string helpId;
        /// <summary>
        /// Starts as an empty table whose TableName the constructors set; the two DataTable
        /// constructors replace it outright. TableName feeds both the layout file name and the
        /// default CSV file name.
        /// </summary>
        protected DataTable table = new DataTable();
        public string TableText;
        protected bool showAggregateValues = true;
        protected bool doSetColPropFromEinstellungen = true;
        private TypTabelleObjekttyp? objekttyp;
        /// <summary>
        /// Null until Load creates an empty dictionary, so ColumnsMitFaktor yields null before the
        /// window has loaded.
        /// </summary>
        private Dictionary<string, double> colsMitFaktor;
        /// <summary>
        /// Set on Load from table name and runtime type; names the temporary grid layout file that
        /// Load writes and FormClosing deletes.
        /// </summary>
        protected string uniqueFenstername;

        /// <summary>
        /// Recreated as an empty list on every Load.
        /// </summary>
        protected List<SpaltenInfo> listColumnInfos;
        /// <summary>
        /// Holds the grid's DataView as it was right after Display, before saved settings were
        /// applied.
        /// </summary>
        protected DataViewEnum dataViewDefaultState;

        // for send filter to HE-Netz
        private SelectionTabelleNetz selection;

        public TypTabelleObjekttyp? Objekttyp {
            get { return objekttyp; }
            set { objekttyp = value; }
        }

        public Dictionary<string, double> ColumnsMitFaktor {
            get { return colsMitFaktor; }
        }

        #region ITabellenControl Members

        public bool ShowAggregateValues {
            get { return showAggregateValues; }
        }

        /// <summary>
        /// When false, Load restores only size and position and leaves column widths, visibility
        /// and order at their defaults; the configuration constructor sets it from its argument.
        /// </summary>
        public bool DoSetColPropFromEinstellungen {
            get { return doSetColPropFromEinstellungen; }
            set { doSetColPropFromEinstellungen = value; }
        }

        /// <summary>
        /// Exposes the groups combo box; changing its selection reruns the same filter routine as a
        /// grid filter change.
        /// </summary>
        public ToolStripComboBox ComboBoxGruppen {
            get { return cbGruppen; }
        }

        /// <summary>
        /// This window has no new-group button, so the interface member yields null.
        /// </summary>
        public ToolStripButton ButtonNewGroup {
            get {
                return null;
            }
        }

        /// <summary>
        /// Likewise there is no new-group menu item here, so null is returned.
        /// </summary>
        public ToolStripMenuItem MenuItemNewGroup {
            get {
                return null;
            }
        }

        /// <summary>
        /// Meaningful only after Load, which records it.
        /// </summary>
        public DataViewEnum DataViewDefaultState {
            get { return dataViewDefaultState; }
        }

        #endregion

        #region ISelectionProvider Members (wird mittels Unterklasse implementiert)

        /// <summary>
        /// The filter handler calls FilterTabelle on the selection stored here.
        /// </summary>
        public SelectionTabelleNetz Selection {
            get { return selection; }
            set {
                selection = value;
                // Leaving a selection that is present and in read view mode does not enable the
                // filter buttons again; they are only switched off here.
                if (selection == null || !selection.ReadViewModus()) {
                    btnFilterNetz2Tabelle.Enabled = false;
                    mnuFilterNetz2Tabelle.Enabled = false;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Builds only the designer controls; no manager exists, which is why Load returns early in
        /// design mode.
        /// </summary>
        public FrmShowTable() {
            InitializeComponent();
        }

        /// <summary>
        /// Every other constructor chains to this one, so tableManager always exists once
        /// construction is done and the parameterless designer constructor is the only exception.
        /// </summary>
        public FrmShowTable(string dateiname, DbDataReader dataReader, ViewModus viewMode, string art, DatenbankManager datenbank) {
            // Runs first so every designer control already exists when the form is handed to the
            // manager.
            InitializeComponent();

            // dataReader may be null here, because the DataTable constructors chain with a null
            // reader and no database.
            tableManager = new EvdaniaTableManager(this, dataReader, viewMode, art, datenbank, dateiname, true);

            // Sets the form-view button image and tooltip once at construction;
            // mnuFormular_CheckedChanged repeats this whenever the form view is toggled.
            tableManager.SetFormularansichtImageTooltip();

            // Default help topic for every chained constructor; the configuration constructor
            // replaces it.
            helpId = EvdaniaHelpTopicId_HEViewer.ArbeitTabellenfenster;
        }

        /// <summary>
        /// Reads the table named by text from the database and passes the resulting reader on; text
        /// also becomes the table name, so it names the layout file and the default CSV file.
        /// </summary>
        public FrmShowTable(DatenbankManager datenbank,
                            string text,
                            string title,
                            ViewModus mode,
                            string was,
                            string dateiname)
            : this(dateiname, datenbank.DB.ReadTable(text), mode, was, datenbank) {
            table.TableName = text;
            TableText = table.TableName;
            if (tableManager != null) {
                tableManager.Fenstertitel = title;
            }
            // The window title is what TitleSearch cuts to find the saved settings, so the title
            // decides which stored size and columns the window gets.
            Text = title;
        }

        /// <summary>
        /// Same as the previous constructor but with a reader the caller has opened; the window
        /// keeps it until FormClosed.
        /// </summary>
        public FrmShowTable(DatenbankManager datenbank,
                            DbDataReader reader,
                            string text,
                            string title,
                            ViewModus mode,
                            string was,
                            string dateiname)
            : this(dateiname, reader, mode, was, datenbank) {
            table.TableName = text;
            TableText = table.TableName;
            if (tableManager != null) {
                tableManager.Fenstertitel = title;
            }
            Text = title;
        }

        /// <summary>
        /// No database is passed, so the manager gets null for it, and the manager's window title
        /// is not set.
        /// </summary>
        public FrmShowTable(DbDataReader reader, string text, string title, ViewModus mode, string was, string dateiname)
            : this(dateiname, reader, mode, was, null) {
            table.TableName = text;
            TableText = table.TableName;
            Text = title;
        }

        /// <summary>
        /// Used for a bare reader with no view mode and an empty kind string.
        /// </summary>
        public FrmShowTable(DbDataReader reader, string dateiname, string title)
            : this(dateiname, reader, null, "", null) {
            // zaehler is static, so every window opened from a bare reader across the application
            // gets its own name, Select_0, Select_1 and so on; the name feeds the layout file name
            // and must not repeat.
            table.TableName = string.Format("Select_{0}", zaehler);
            TableText = table.TableName;
            zaehler++;
            Text = title;
        }

        /// <summary>
        /// The passed table replaces the field after the chained constructor has already given the
        /// manager the empty default table.
        /// </summary>
        public FrmShowTable(DataTable tab, string title, string dateiname)
            : this(dateiname, null, null, "", null) {
            table = tab;
            TableText = table.TableName;
            Text = title;
        }

        /// <summary>
        /// Chains through the DataTable constructor, then gives the XML configuration to the
        /// manager and hides the comparison, network filter and select-on-selection functions.
        /// </summary>
        public FrmShowTable(DataTable table,
                            string title,
                            string dateiname,
                            XmlDocument configDocument,
                            XmlNode xmlTabellendefinition,
                            bool doSetColPropsFromEinstellungen,
                            string helpId,
                            string startverzeichnis)
            : this(table, title, dateiname) {
            // tableManager is used here before the null check below; the chained constructor
            // always creates it.
            tableManager.SetConfigData(configDocument, xmlTabellendefinition);

            // Stored before Load, which reads it to decide whether saved column properties are
            // applied.
            doSetColPropFromEinstellungen = doSetColPropsFromEinstellungen;

            // Replaces the default topic from the main constructor; mnuHelp_Click shows this
            // topic.
            this.helpId = helpId;

            if (tableManager != null) {
                // The manager gets startverzeichnis as its title while the form title gets it
                // appended after a space. Example: title "Kosten" and startverzeichnis "Projekt"
                // give "Kosten Projekt"; without " - " TitleSearch keeps the whole text as the
                // settings key.
                tableManager.Fenstertitel = startverzeichnis;
            }
            Text = Text + " " + startverzeichnis;

            // folgende Funktionen sind bei Kostenverleich-Tabellen nicht relevant
            btnVerglTabelle.Visible = false;
            mnuVerglTabelle.Visible = false;
            btnFilterNetz2Tabelle.Visible = false;
            mnuFilterNetz2Tabelle.Visible = false;
            btnAufAuswahlSelektieren.Visible = false;
            mnuAusAuswahlSelektieren.Visible = false;
        }

        /// <summary>
        /// Like the reader-and-title constructor, but the generated Select_n name is also the
        /// window title, so each such window has its own settings key.
        /// </summary>
        public FrmShowTable(DbDataReader reader, string dateiname)
            : this(dateiname, reader, null, "", null) {
            table.TableName = string.Format("Select_{0}", zaehler);
            TableText = table.TableName;
            zaehler++;
            Text = table.TableName;
        }

        #endregion

        private void FrmShowTable_Load(object sender, EventArgs e) {
            // In the designer there is no manager, so the handler stops before any call on it.
            if (DesignMode) {
                return;
            }

            mnuTabelle.Visible = true;

            // Die Fenster sollen i.d.R. den selben Owner haben.
            Owner = ViewerManager.Manager.Form;

            // The application cursor set here is only reset at the end of the method; an exception
            // in Display or while applying settings leaves the wait cursor on.
            ViewerManager.Manager.Cursor = Cursors.WaitCursor;

            // Both collections are recreated before Display runs.
            listColumnInfos = new List<SpaltenInfo>();
            colsMitFaktor = new Dictionary<string, double>();

            // Display fills the grid; everything after it reads the grid's display columns, so it
            // must come first.
            tableManager.Display();
            // The layout file name combines the table name with the runtime type, so a subclass
            // showing the same table keeps a separate file.
            uniqueFenstername = table.TableName + "_" + GetType().ToString();
            // The layout is saved right after Display and before saved widths are applied, so it
            // holds the default layout that ResetGridLayout can return to.
            HelperClassGeneral.SaveFileGridLayout(grid, uniqueFenstername);
            // Recorded before the saved settings are applied, so it reflects the grid's default
            // view.
            dataViewDefaultState = grid.DataView;

            mnuTabelle.Visible = true;

            // With no matching entry the window keeps its designer size, position and default
            // column layout.
            string title = TitleSearch();
            var einstellung = ViewerManager.Settings.Tabellenfenster.Find(delegate(EinstellungenTabellenfenster f) {
                                                                              return f.Title == title;
                                                                          });
            if (einstellung != null) {
                Height = einstellung.Height;
                Width = einstellung.Width;

                // The saved position is applied only when it is a valid coordinate, so a window
                // never reopens outside the desktop; the size is applied in any case.
                if (HelperClassGeneral.IsCoordinateValid(einstellung.X, einstellung.Y)) {
                    SetDesktopLocation(einstellung.X, einstellung.Y);
                }

                // If any grid column has no saved entry, the saved layout is ignored entirely, so
                // a table whose columns changed keeps its default layout instead of getting
                // partial widths or positions.
                bool colsDiffer = false;
                // Matching is by DataField with ordinal string comparison. Example: grid columns
                // A, B, C and saved entries A, B: C has no entry, colsDiffer becomes true and no
                // column setting is applied; saved entries for columns no longer in the grid do
                // not count.
                foreach (C1DisplayColumn dc in grid.Splits[0].DisplayColumns) {
                    bool docIsInEinst = false;
                    foreach (EinstellungenTabellenfensterTabellenspalte s in einstellung.Tabellenspalte) {
                        if (dc.DataColumn.DataField.Equals(s.Name)) {
                            docIsInEinst = true;
                            break;
                        }
                    }
                    if (!docIsInEinst) {
                        colsDiffer = true;
                        break;
                    }
                }
                // Saved column properties are skipped when a caller turns them off, which the
                // cost-comparison constructor can do.
                if (!colsDiffer && doSetColPropFromEinstellungen) {
                    // Entries are applied in ascending Spaltenindex order so that each move
                    // inserts at a target position whose earlier slots are already final; applying
                    // them in another order would shift columns placed before.
                    einstellung.Tabellenspalte.Sort(EinstellungenTabellenfensterTabellenspalte.CompareSpaltenindex);
                    // For each saved entry the inner loop scans the display columns, counting
                    // their position in idx, until one has the entry's name; entries whose name no
                    // column has change nothing.
                    foreach (EinstellungenTabellenfensterTabellenspalte s in einstellung.Tabellenspalte) {
                        int idx = 0;
                        foreach (C1DisplayColumn dc in grid.Splits[0].DisplayColumns) {
                            if (dc.DataColumn.DataField.Equals(s.Name)) {

                                // A saved width of 0 marks a hidden column; the closing handler
                                // writes 0 for every invisible column.
                                if (s.Spaltenbreite > 0) {
                                    dc.Visible = true;
                                    dc.Width = s.Spaltenbreite;
                                } else {
                                    dc.Visible = false;
                                }

                                // A saved index at or past the current column count is skipped,
                                // leaving that column where it is. Example: with 5 display
                                // columns, a saved Spaltenindex of 7 does not move the column.
                                if (s.Spaltenindex != idx && s.Spaltenindex < grid.Splits[0].DisplayColumns.Count) {
                                    // The column is looked up by its DataColumn before RemoveAt,
                                    // because after removal idx no longer refers to it.
                                    var temp = grid.Splits[0].DisplayColumns[dc.DataColumn];
                                    // Example: columns A, B, C and an entry for C with
                                    // Spaltenindex 0: idx is 2, C is removed at 2 and inserted at
                                    // 0, giving C, A, B.
                                    grid.Splits[0].DisplayColumns.RemoveAt(idx);
                                    grid.Splits[0].DisplayColumns.Insert(s.Spaltenindex, temp);
                                }

                                // Leaving the inner loop here is required: after RemoveAt and
                                // Insert, idx and the enumeration no longer match the collection.
                                break;
                            }
                            idx++;
                        }
                    }
                }
            }

            // Refreshes which toolbar and menu functions are enabled once the layout is final.
            tableManager.SetFunctionsEnabled();

            ViewerManager.Manager.Cursor = Cursors.Default;
        }

        public string Beschreibung { get; set; }

        #region ITabellenControl Members

        /// <summary>
        /// Virtual so subclasses can set extra column properties; the base form uses the manager's
        /// general routine.
        /// </summary>
        public virtual void SetWeitereGridDisplayColumnsEigenschaften() {
            tableManager.SetWeitereGridDisplayColumnsEigenschaftenAllgemein();
        }

        /// <summary>
        /// Virtual fill hook; the base form uses the manager's general fill routine.
        /// </summary>
        public virtual void FillDataTable() {
            tableManager.FillDataTableAllgemein();
        }

        /// <summary>
        /// Called from both the reset button and the reset menu item.
        /// </summary>
        protected virtual void ResetGridLayout() {
            tableManager.ResetGridLayoutAllgemein();
        }

        #endregion

        /// <summary>
        /// Windows are matched to settings by the part of the title before the first " - ".
        /// Example: "Knoten - Projekt A" and "Knoten - Projekt B" share the entry "Knoten".
        /// </summary>
        private string TitleSearch() {
            // The cut is at the first occurrence, so "A - B - C" gives "A".
            string title = Text;
            if (title.Contains(" - ")) {
                title = title.Substring(0, title.IndexOf(" - "));
            }
            return title;
        }

        #region Funktionen der Toolstrip-Buttons

        /// <summary>
        /// CheckOnClick has already flipped Checked when Click is raised, so ChangeGridView sees
        /// the new state.
        /// </summary>
        private void mnuFormular_Click(object sender, EventArgs e) {
            tableManager.ChangeGridView();
        }

        private void btnFormularansicht_Click(object sender, EventArgs e) {
            // The button toggles the menu check by hand because only the menu item has
            // CheckOnClick; the menu handler relies on that automatic toggle.
            mnuFormular.Checked = !mnuFormular.Checked;
            // The toggle comes before ChangeGridView; setting Checked also raises CheckedChanged,
            // which updates the button image and tooltip.
            tableManager.ChangeGridView();
        }

        private void mnuPrint_Click(object sender, EventArgs e) {
            // Sets the form's own cursor, unlike Load, which sets the application cursor.
            Cursor = Cursors.WaitCursor;

            // The report window is opened modeless with the grid and the window title, so the
            // cursor returns to default as soon as it is shown.
            FrmShowReportTable frm = new FrmShowReportTable(grid, Text);
            frm.Show();

            Cursor = Cursors.Default;
        }

        private void mnuCSVExport_Click(object sender, EventArgs e) {
            // Default file name is the table name plus ".txt", for example Select_0.txt.
            saveFileDialog1.FileName = table.TableName + ".txt";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                CSVWriter writer = new CSVWriter(saveFileDialog1.FileName);
                // This handler uses the complete export; the second CSV handler is identical
                // except that it uses the as-seen export.
                tableManager.CSVExportKomplett(writer, true);
                writer.Close();
            }
        }

        private void mnuCSVExport2_Click(object sender, EventArgs e) {
            saveFileDialog1.FileName = table.TableName + ".txt";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                CSVWriter writer = new CSVWriter(saveFileDialog1.FileName);
                tableManager.CSVExportWieAnsicht(writer, true);
                writer.Close();
            }
        }

        /// <summary>
        /// The data reader stays open for the window's whole life and is closed only here.
        /// </summary>
        private void FrmShowTable_FormClosed(object sender, FormClosedEventArgs e) {
            // Runs after FormClosing, so the settings have been saved before the reader is closed.
            tableManager.CloseReader();
        }

        private void windowMenu_Click(object sender, EventArgs e) {
            Activate();
            if (WindowState == FormWindowState.Minimized) {
                WindowState = FormWindowState.Normal;
            }
        }

        private void FrmShowTable_FormClosing(object sender, FormClosingEventArgs e) {
            // es dürfen nur normale Fenster gespeichert werden
            if (WindowState == FormWindowState.Normal) {
                // An exception while saving settings is shown and logged but does not cancel
                // closing, and the layout file below is still deleted.
                try {
                    // eine Tabelle ist eindeutig über den Tabellentitel identifizierbar
                    string title = TitleSearch();
                    EinstellungenTabellenfenster einstellung = ViewerManager.Settings.Tabellenfenster.Find(delegate(EinstellungenTabellenfenster f) {
                                                                                                               return f.Title == title;
                                                                                                           });
                    // The first close of a window with a new title adds an entry to the in-memory
                    // settings list.
                    if (einstellung == null) {
                        einstellung = new EinstellungenTabellenfenster();
                        einstellung.Title = title;
                        ViewerManager.Settings.Tabellenfenster.Add(einstellung);
                    }
                    // Load restores these values, the position only when IsCoordinateValid accepts
                    // it.
                    einstellung.Height = Height;
                    einstellung.Width = Width;
                    einstellung.X = DesktopLocation.X;
                    einstellung.Y = DesktopLocation.Y;
                    // In form view the grid columns are not the table layout, so only size and
                    // position are saved and earlier column settings stay untouched.
                    if (!mnuFormular.Checked) {
                        //die Breite und Position der Spalten kann man nur beim Schließen (oder Umschalten ins Formular)
                        // erhalten, da der Benutzersich später noch z.B. die letzte Spalte hätte vergrößern können.
                        int i = 0;
                        // i counts the display position and becomes Spaltenindex, which Load sorts
                        // by. Example: visible A width 80, then hidden B, gives A (80, 0) and B
                        // (0, 1).
                        foreach (C1DisplayColumn dc in grid.Splits[0].DisplayColumns) {
                            EinstellungenTabellenfensterTabellenspalte s = null;
                            bool docIsInEinst = false;
                            foreach (EinstellungenTabellenfensterTabellenspalte x in einstellung.Tabellenspalte) {
                                if (x.Name.Equals(dc.DataColumn.DataField)) {
                                    s = x;
                                    docIsInEinst = true;
                                    break;
                                }
                            }
                            // Columns seen for the first time are appended; entries for columns no
                            // longer in the grid are kept in the settings.
                            if (!docIsInEinst) {
                                s = new EinstellungenTabellenfensterTabellenspalte();
                                s.Name = dc.DataColumn.DataField;
                                einstellung.Tabellenspalte.Add(s);
                            }
                            if (dc.Visible) {
                                s.Spaltenbreite = dc.Width;
                            } else {
                                s.Spaltenbreite = 0;
                            }
                            s.Spaltenindex = i++;
                        }
                    }
                } catch (Exception exc) {
                    MessageBox.Show(exc.Message);
                    Logger.Log.Message(exc);
                }
            }
            // This runs for every window state, so the temporary layout file written at load is
            // removed even when settings were not saved.
            HelperClassGeneral.DeleteFileGridLayout(uniqueFenstername);
        }


        private void mnuHelp_Click(object sender, EventArgs e) {
            // Shows the topic set by the main constructor or by the configuration constructor.
            EvdaniaHelp.ShowHelp(helpId);
        }


        private void mnuCopy_Click(object sender, EventArgs e) {
            // The three copy handlers differ only in the kind passed; Ctrl+C in the grid uses
            // SelectedCells like mnuCopySelectedCells.
            tableManager.CopyIntoClipboard(MyCopyTableKind.All);
        }

        private void mnuCopy2_Click(object sender, EventArgs e) {
            tableManager.CopyIntoClipboard(MyCopyTableKind.AsSeen);
        }

        private void mnuCopySelectedCells_Click(object sender, EventArgs e) {
            tableManager.CopyIntoClipboard(MyCopyTableKind.SelectedCells);
        }

        private void grid_FilterChange(object sender, EventArgs e) {
            // The form cursor shows waiting while the manager reapplies the filter.
            Cursor = Cursors.WaitCursor;
            tableManager.DoGridFilterChanged();
            Cursor = Cursors.Default;
        }

        private void mnuFormular_CheckedChanged(object sender, EventArgs e) {
            // Runs on every change of Checked, whether from the menu click, the toolbar button or
            // the IsFormularOn setter.
            tableManager.SetFormularansichtImageTooltip();
        }

        private void mnuResetAnsicht_Click(object sender, EventArgs e) {
            ResetGridLayout();
        }


        private void grid_MouseDown(object sender, MouseEventArgs e) {
            tableManager.DoGridMouseDown(e);
        }

        private void grid_MouseDoubleClick(object sender, MouseEventArgs e) {
            tableManager.DoGridMouseDoubleClick(e);
        }


        private void mnuVerglTabelle_Click(object sender, EventArgs e) {
            // Activates this window again after the manager opens the comparison table.
            tableManager.OpenVergleichstabelle();
            Activate();
        }

        /// <summary>
        /// Only reachable while the buttons are enabled; the Selection setter disables them when no
        /// usable selection is set.
        /// </summary>
        private void mnuFilterNetz2Tabelle_Click(object sender, EventArgs e) {
            // Filterung der Objekte im Netz auf die Tabelle
            selection.FilterTabelle();
            // Footer infos are refreshed through the virtual method, so a subclass override is
            // used.
            SetTabellenfussInfos();
        }

        /// <summary>
        /// Enabled states are refreshed on mouse enter, mouse move and menu opening rather than on
        /// every data change.
        /// </summary>
        private void toolStrip1_MouseEnter(object sender, EventArgs e) {
            tableManager.SetFunctionsEnabled();
        }

        /// <summary>
        /// Virtual footer hook; the base form uses the manager's general routine.
        /// </summary>
        public virtual void SetTabellenfussInfos() {
            tableManager.SetTabellenfussInfosAllgemein();
        }

        /// <summary>
        /// Unlike the load handler, this also rejects zero or negative coordinates.
        /// </summary>
        public void SetFensterLocation(int x, int y) {
            if (x > 0 && y > 0 && HelperClassGeneral.IsCoordinateValid(x, y)) {
                SetDesktopLocation(x, y);
            }
        }

        #endregion

        #region ITableControl Members

        /// <summary>
        /// Setting a new value raises CheckedChanged, which updates image and tooltip, but does not
        /// call ChangeGridView.
        /// </summary>
        public bool IsFormularOn {
            get { return mnuFormular.Checked; }
            set { mnuFormular.Checked = value; }
        }

        public C1TrueDBGrid Grid {
            get { return grid; }
        }

        public DataTable Table {
            get { return table; }
        }

        /// <summary>
        /// Null until Load sets it.
        /// </summary>
        public string UniqueFenstername {
            get { return uniqueFenstername; }
        }

        public string LabelAnzahlText {
            set { lblAnzahl.Text = value; }
        }

        public string LabelDatenbankText {
            get {
                return lblDatenbank.Text;
            }
            set {
                lblDatenbank.Text = value;
            }
        }

        public string LabelGefiltertText {
            set { lblGefiltert.Text = value; }
        }

        /// <summary>
        /// Each of these setters sets the menu item and its toolbar button together, so both always
        /// show the same enabled state.
        /// </summary>
        public void SetVergleichstabelleEnabled(bool value) {
            mnuVerglTabelle.Enabled = value;
            btnVerglTabelle.Enabled = value;
        }

        public void SetFilterNetz2TabelleEnabled(bool value) {
            mnuFilterNetz2Tabelle.Enabled = value;
            btnFilterNetz2Tabelle.Enabled = value;
        }

        public void SetFilterAufAuswahlEnabled(bool value) {
            mnuAusAuswahlSelektieren.Enabled = value;
            btnAufAuswahlSelektieren.Enabled = value;
        }

        #region fuer die KostenbezogeneAuswertung     
        /// <summary>
        /// Returns the full window text, including any startverzeichnis suffix, not the prefix
        /// TitleSearch cuts.
        /// </summary>
        public string Tabellentitel {
            get { return Text; }
        }
        #endregion

        #endregion

        public void SetFormularansichtImageTooltiptext(Image image, string text) {
            // A null image keeps the current button image; the tooltip text is always set on both
            // button and menu item.
            if (image != null) {
                btnFormularansicht.Image = image;
            }
            btnFormularansicht.ToolTipText = text;
            mnuFormular.ToolTipText = text;
        }

        /// <summary>
        /// Set in grid_KeyDown and cleared by the next KeyPress.
        /// </summary>
        private bool is_CtrlC_On = false;

        /// <summary>
        /// Ctrl+C is handled here, and the flag makes the following KeyPress be swallowed so the
        /// grid does not also process the control character.
        /// </summary>
        private void grid_KeyDown(object sender, KeyEventArgs e) {
            // KeyDown does not set Handled, so the grid still sees the key down; Ctrl+C then
            // produces a KeyPress with character 3, which grid_KeyPress swallows.
            if (e.Control && e.KeyCode == Keys.C) {
                tableManager.CopyIntoClipboard(MyCopyTableKind.SelectedCells);

                is_CtrlC_On = true;
            }
        }

        private void grid_KeyPress(object sender, KeyPressEventArgs e) {
            if (is_CtrlC_On) {
                e.Handled = true;
                is_CtrlC_On = false;
            }
        }

        private void mnuFilterEntfernen_Click(object sender, EventArgs e) {
            tableManager.ExecuteFilterEntfernen();
        }

        private void mnuAusAuswahlSelektieren_Click(object sender, EventArgs e) {
            tableManager.ExecuteAufAuswahlSelektieren();
        }


        private void grid_MouseMove(object sender, MouseEventArgs e) {
            // Runs on every mouse move over the grid, so the enabled states are recomputed often.
            tableManager.SetFunctionsEnabled();
        }

        private void aktionToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
            tableManager.SetFunctionsEnabled();
        }

        private void cbGruppen_SelectedIndexChanged(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            // Uses the same filter routine as grid_FilterChange, so group selection and grid
            // filter are applied together.
            tableManager.DoGridFilterChanged();
            Cursor = Cursors.Default;
        }


        private void cbGruppen_EnabledChanged(object sender, EventArgs e) {
            // The label follows the combo box, so both appear enabled or grayed together.
            lblGruppen.Enabled = cbGruppen.Enabled;
        }

        /// <summary>
        /// Empty on purpose so the plain window can serve manual comparisons; subclasses override
        /// it.
        /// </summary>
        protected virtual void VergleichsgruppenErzeugen() {
            // nicht automatisch umleiten in FrmShowTableNetVergl, damit im manuellen Vergleich FrmShowTable benutzt werden kann
        }

        /// <summary>
        /// Bound to CheckedChanged of the only-changed-columns item, so it runs both when that item
        /// is checked and when it is unchecked.
        /// </summary>
        protected virtual void UnveraenderteSpaltenAnzeigen() {
            // nicht automatisch umleiten in FrmShowTableNetVergl, damit im manuellen Vergleich FrmShowTable benutzt werden kann
        }

        /// <summary>
        /// Empty in the base form; the print item for comparison reports does nothing unless a
        /// subclass overrides it.
        /// </summary>
        protected virtual void VergleichsberichtDrucken() {
            // nicht automatisch umleiten in FrmShowTableNetVergl, damit im manuellen Vergleich FrmShowTable benutzt werden kann
        }

        private void mnuVergleichgruppenErzeugen_Click(object sender, EventArgs e) {
            VergleichsgruppenErzeugen();
        }

        private void mnuUnveränderteSpaltenAusblenden_CheckedChanged(object sender, EventArgs e) {
            UnveraenderteSpaltenAnzeigen();
        }

        private void mnuVergleichsberichtDrucken_Click(object sender, EventArgs e) {
            VergleichsberichtDrucken();
        }
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem mnuCSVExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Protected so subclasses can read and change the grid directly.
        /// </summary>
        protected C1.Win.C1TrueDBGrid.C1TrueDBGrid grid;
        private System.Windows.Forms.ToolStripButton btnFormularansicht;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnCSVExport;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolStripButton btnResetAnsicht;
        private System.Windows.Forms.ToolStripMenuItem mnuResetAnsicht;
        private System.Windows.Forms.ToolStripMenuItem mnuCSVExport2;
        private System.Windows.Forms.ToolStripButton btnCSVExport2;
        protected System.Windows.Forms.ToolStripMenuItem mnuVerglTabelle;
        private System.Windows.Forms.ToolStripMenuItem mnuPrint;
        protected System.Windows.Forms.ToolStripButton btnVerglTabelle;
        private System.Windows.Forms.ToolStrip toolStrip1;
        protected System.Windows.Forms.ToolStripStatusLabel lblDatenbank;
        protected System.Windows.Forms.ToolStripStatusLabel lblAnzahl;
        private System.Windows.Forms.ToolStripButton btnFilterNetz2Tabelle;
        private System.Windows.Forms.ToolStripMenuItem mnuFilterNetz2Tabelle;
        private System.Windows.Forms.ToolStripStatusLabel lblGefiltert;
        protected System.Windows.Forms.ToolStripMenuItem mnuFormular;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnCopy2;
        private System.Windows.Forms.ToolStripButton btnCopySelectedCells;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelectedCells;
        private System.Windows.Forms.ToolStripMenuItem mnuFilterEntfernen;
        private System.Windows.Forms.ToolStripMenuItem mnuAusAuswahlSelektieren;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnFilterEntfernen;
        private System.Windows.Forms.ToolStripButton btnAufAuswahlSelektieren;
        private System.Windows.Forms.ToolStripLabel lblGruppen;
        private System.Windows.Forms.ToolStripComboBox cbGruppen;
        private System.Windows.Forms.MenuStrip mnuTabelle;
        protected System.Windows.Forms.ToolStripMenuItem mnuVergleichgruppenErzeugen;
        private System.Windows.Forms.ToolStripMenuItem aktionToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem mnuOnlyShowChangedColumns;
        protected System.Windows.Forms.ToolStripMenuItem mnuVergleichsberichtDrucken;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components holds toolTip1; controls added to the form are disposed by base.Dispose.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmShowTable));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mnuTabelle = new System.Windows.Forms.MenuStrip();
            this.aktionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormular = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVergleichsberichtDrucken = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerglTabelle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCSVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCSVExport2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopySelectedCells = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuResetAnsicht = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOnlyShowChangedColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterEntfernen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterNetz2Tabelle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAusAuswahlSelektieren = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVergleichgruppenErzeugen = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblAnzahl = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblDatenbank = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblGefiltert = new System.Windows.Forms.ToolStripStatusLabel();
            this.grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnFormularansicht = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnVerglTabelle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCSVExport = new System.Windows.Forms.ToolStripButton();
            this.btnCSVExport2 = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnCopy2 = new System.Windows.Forms.ToolStripButton();
            this.btnCopySelectedCells = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnResetAnsicht = new System.Windows.Forms.ToolStripButton();
            this.btnFilterEntfernen = new System.Windows.Forms.ToolStripButton();
            this.btnFilterNetz2Tabelle = new System.Windows.Forms.ToolStripButton();
            this.btnAufAuswahlSelektieren = new System.Windows.Forms.ToolStripButton();
            this.lblGruppen = new System.Windows.Forms.ToolStripLabel();
            this.cbGruppen = new System.Windows.Forms.ToolStripComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.mnuTabelle.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuTabelle
            // 
            this.mnuTabelle.BackColor = System.Drawing.SystemColors.Control;
            this.mnuTabelle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aktionToolStripMenuItem});
            resources.ApplyResources(this.mnuTabelle, "mnuTabelle");
            this.mnuTabelle.Name = "mnuTabelle";
            // 
            // aktionToolStripMenuItem
            // 
            this.aktionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFormular,
            this.mnuPrint,
            this.mnuVergleichsberichtDrucken,
            this.mnuVerglTabelle,
            this.toolStripSeparator1,
            this.mnuCSVExport,
            this.mnuCSVExport2,
            this.mnuCopy,
            this.mnuCopy2,
            this.mnuCopySelectedCells,
            this.toolStripSeparator2,
            this.mnuResetAnsicht,
            this.mnuOnlyShowChangedColumns,
            this.mnuFilterEntfernen,
            this.mnuFilterNetz2Tabelle,
            this.mnuAusAuswahlSelektieren,
            this.mnuVergleichgruppenErzeugen});
            this.aktionToolStripMenuItem.Name = "aktionToolStripMenuItem";
            resources.ApplyResources(this.aktionToolStripMenuItem, "aktionToolStripMenuItem");
            this.aktionToolStripMenuItem.DropDownOpening += new System.EventHandler(this.aktionToolStripMenuItem_DropDownOpening);
            // 
            // mnuFormular
            // 
            this.mnuFormular.CheckOnClick = true;
            this.mnuFormular.Name = "mnuFormular";
            resources.ApplyResources(this.mnuFormular, "mnuFormular");
            this.mnuFormular.CheckedChanged += new System.EventHandler(this.mnuFormular_CheckedChanged);
            this.mnuFormular.Click += new System.EventHandler(this.mnuFormular_Click);
            // 
            // mnuPrint
            // 
            this.mnuPrint.Name = "mnuPrint";
            resources.ApplyResources(this.mnuPrint, "mnuPrint");
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // mnuVergleichsberichtDrucken
            // 
            this.mnuVergleichsberichtDrucken.Name = "mnuVergleichsberichtDrucken";
            resources.ApplyResources(this.mnuVergleichsberichtDrucken, "mnuVergleichsberichtDrucken");
            this.mnuVergleichsberichtDrucken.Click += new System.EventHandler(this.mnuVergleichsberichtDrucken_Click);
            // 
            // mnuVerglTabelle
            // 
            this.mnuVerglTabelle.Name = "mnuVerglTabelle";
            resources.ApplyResources(this.mnuVerglTabelle, "mnuVerglTabelle");
            this.mnuVerglTabelle.Click += new System.EventHandler(this.mnuVerglTabelle_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mnuCSVExport
            // 
            this.mnuCSVExport.Name = "mnuCSVExport";
            resources.ApplyResources(this.mnuCSVExport, "mnuCSVExport");
            this.mnuCSVExport.Click += new System.EventHandler(this.mnuCSVExport_Click);
            // 
            // mnuCSVExport2
            // 
            this.mnuCSVExport2.Name = "mnuCSVExport2";
            resources.ApplyResources(this.mnuCSVExport2, "mnuCSVExport2");
            this.mnuCSVExport2.Click += new System.EventHandler(this.mnuCSVExport2_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            resources.ApplyResources(this.mnuCopy, "mnuCopy");
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuCopy2
            // 
            this.mnuCopy2.Name = "mnuCopy2";
            resources.ApplyResources(this.mnuCopy2, "mnuCopy2");
            this.mnuCopy2.Click += new System.EventHandler(this.mnuCopy2_Click);
            // 
            // mnuCopySelectedCells
            // 
            this.mnuCopySelectedCells.Name = "mnuCopySelectedCells";
            resources.ApplyResources(this.mnuCopySelectedCells, "mnuCopySelectedCells");
            this.mnuCopySelectedCells.Click += new System.EventHandler(this.mnuCopySelectedCells_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mnuResetAnsicht
            // 
            this.mnuResetAnsicht.Name = "mnuResetAnsicht";
            resources.ApplyResources(this.mnuResetAnsicht, "mnuResetAnsicht");
            this.mnuResetAnsicht.Click += new System.EventHandler(this.mnuResetAnsicht_Click);
            // 
            // mnuOnlyShowChangedColumns
            // 
            this.mnuOnlyShowChangedColumns.CheckOnClick = true;
            this.mnuOnlyShowChangedColumns.Name = "mnuOnlyShowChangedColumns";
            resources.ApplyResources(this.mnuOnlyShowChangedColumns, "mnuOnlyShowChangedColumns");
            this.mnuOnlyShowChangedColumns.CheckedChanged += new System.EventHandler(this.mnuUnveränderteSpaltenAusblenden_CheckedChanged);
            // 
            // mnuFilterEntfernen
            // 
            this.mnuFilterEntfernen.Name = "mnuFilterEntfernen";
            resources.ApplyResources(this.mnuFilterEntfernen, "mnuFilterEntfernen");
            this.mnuFilterEntfernen.Click += new System.EventHandler(this.mnuFilterEntfernen_Click);
            // 
            // mnuFilterNetz2Tabelle
            // 
            this.mnuFilterNetz2Tabelle.Name = "mnuFilterNetz2Tabelle";
            resources.ApplyResources(this.mnuFilterNetz2Tabelle, "mnuFilterNetz2Tabelle");
            this.mnuFilterNetz2Tabelle.Click += new System.EventHandler(this.mnuFilterNetz2Tabelle_Click);
            // 
            // mnuAusAuswahlSelektieren
            // 
            this.mnuAusAuswahlSelektieren.Name = "mnuAusAuswahlSelektieren";
            resources.ApplyResources(this.mnuAusAuswahlSelektieren, "mnuAusAuswahlSelektieren");
            this.mnuAusAuswahlSelektieren.Click += new System.EventHandler(this.mnuAusAuswahlSelektieren_Click);
            // 
            // mnuVergleichgruppenErzeugen
            // 
            this.mnuVergleichgruppenErzeugen.Name = "mnuVergleichgruppenErzeugen";
            resources.ApplyResources(this.mnuVergleichgruppenErzeugen, "mnuVergleichgruppenErzeugen");
            this.mnuVergleichgruppenErzeugen.Click += new System.EventHandler(this.mnuVergleichgruppenErzeugen_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAnzahl,
            this.lblDatenbank,
            this.lblGefiltert});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblAnzahl
            // 
            this.lblAnzahl.Name = "lblAnzahl";
            resources.ApplyResources(this.lblAnzahl, "lblAnzahl");
            // 
            // lblDatenbank
            // 
            this.lblDatenbank.Name = "lblDatenbank";
            resources.ApplyResources(this.lblDatenbank, "lblDatenbank");
            // 
            // lblGefiltert
            // 
            this.lblGefiltert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGefiltert.Name = "lblGefiltert";
            resources.ApplyResources(this.lblGefiltert, "lblGefiltert");
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
            this.grid.Name = "grid";
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75;
            this.grid.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.grid.PrintInfo.MeasurementPrinterName = null;
            this.grid.UseCompatibleTextRendering = false;
            this.grid.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Office2007Blue;
            this.grid.FilterChange += new System.EventHandler(this.grid_FilterChange);
            this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
            this.grid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grid_KeyPress);
            this.grid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDoubleClick);
            this.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);
            this.grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grid_MouseMove);
            this.grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFormularansicht,
            this.btnPrint,
            this.btnVerglTabelle,
            this.toolStripSeparator3,
            this.btnCSVExport,
            this.btnCSVExport2,
            this.btnCopy,
            this.btnHelp,
            this.btnCopy2,
            this.btnCopySelectedCells,
            this.toolStripSeparator4,
            this.btnResetAnsicht,
            this.btnFilterEntfernen,
            this.btnFilterNetz2Tabelle,
            this.btnAufAuswahlSelektieren,
            this.lblGruppen,
            this.cbGruppen});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // btnFormularansicht
            // 
            this.btnFormularansicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFormularansicht, "btnFormularansicht");
            this.btnFormularansicht.Name = "btnFormularansicht";
            this.btnFormularansicht.Click += new System.EventHandler(this.btnFormularansicht_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // btnVerglTabelle
            // 
            this.btnVerglTabelle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnVerglTabelle, "btnVerglTabelle");
            this.btnVerglTabelle.Name = "btnVerglTabelle";
            this.btnVerglTabelle.Click += new System.EventHandler(this.mnuVerglTabelle_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // btnCSVExport
            // 
            this.btnCSVExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCSVExport, "btnCSVExport");
            this.btnCSVExport.Name = "btnCSVExport";
            this.btnCSVExport.Click += new System.EventHandler(this.mnuCSVExport_Click);
            // 
            // btnCSVExport2
            // 
            this.btnCSVExport2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCSVExport2, "btnCSVExport2");
            this.btnCSVExport2.Name = "btnCSVExport2";
            this.btnCSVExport2.Click += new System.EventHandler(this.mnuCSVExport2_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // btnCopy2
            // 
            this.btnCopy2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopy2, "btnCopy2");
            this.btnCopy2.Name = "btnCopy2";
            this.btnCopy2.Click += new System.EventHandler(this.mnuCopy2_Click);
            // 
            // btnCopySelectedCells
            // 
            this.btnCopySelectedCells.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopySelectedCells, "btnCopySelectedCells");
            this.btnCopySelectedCells.Name = "btnCopySelectedCells";
            this.btnCopySelectedCells.Click += new System.EventHandler(this.mnuCopySelectedCells_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // btnResetAnsicht
            // 
            this.btnResetAnsicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnResetAnsicht, "btnResetAnsicht");
            this.btnResetAnsicht.Name = "btnResetAnsicht";
            this.btnResetAnsicht.Click += new System.EventHandler(this.mnuResetAnsicht_Click);
            // 
            // btnFilterEntfernen
            // 
            this.btnFilterEntfernen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFilterEntfernen, "btnFilterEntfernen");
            this.btnFilterEntfernen.Name = "btnFilterEntfernen";
            this.btnFilterEntfernen.Click += new System.EventHandler(this.mnuFilterEntfernen_Click);
            // 
            // btnFilterNetz2Tabelle
            // 
            this.btnFilterNetz2Tabelle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFilterNetz2Tabelle, "btnFilterNetz2Tabelle");
            this.btnFilterNetz2Tabelle.Name = "btnFilterNetz2Tabelle";
            this.btnFilterNetz2Tabelle.Click += new System.EventHandler(this.mnuFilterNetz2Tabelle_Click);
            // 
            // btnAufAuswahlSelektieren
            // 
            this.btnAufAuswahlSelektieren.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnAufAuswahlSelektieren, "btnAufAuswahlSelektieren");
            this.btnAufAuswahlSelektieren.Name = "btnAufAuswahlSelektieren";
            this.btnAufAuswahlSelektieren.Click += new System.EventHandler(this.mnuAusAuswahlSelektieren_Click);
            // 
            // lblGruppen
            // 
            this.lblGruppen.Name = "lblGruppen";
            resources.ApplyResources(this.lblGruppen, "lblGruppen");
            // 
            // cbGruppen
            // 
            this.cbGruppen.Name = "cbGruppen";
            resources.ApplyResources(this.cbGruppen, "cbGruppen");
            this.cbGruppen.SelectedIndexChanged += new System.EventHandler(this.cbGruppen_SelectedIndexChanged);
            this.cbGruppen.EnabledChanged += new System.EventHandler(this.cbGruppen_EnabledChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // FrmShowTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mnuTabelle);
            this.MainMenuStrip = this.mnuTabelle;
            this.Name = "FrmShowTable";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmShowTable_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmShowTable_FormClosed);
            this.Load += new System.EventHandler(this.FrmShowTable_Load);
            this.mnuTabelle.ResumeLayout(false);
            this.mnuTabelle.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

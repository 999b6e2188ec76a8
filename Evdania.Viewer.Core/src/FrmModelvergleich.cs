/*
 * Lets the user pick two model database files and a set of master-data tables and views, then
 * compares each of them between the two files through the viewer manager. On load, the selection
 * list is filled from the view configuration. The file buttons and drag-and-drop set the two
 * paths, and the group drop-down reads group names lazily from database B. btnShow_Click opens
 * both databases, walks the tables and views of database A and filters them by the selection and
 * by configuration attributes. For each remaining table it builds a column lookup, calls
 * OpenVergleichstabelle and records "different" or "same" in the result list. The fields running
 * and canClose are shared between that loop and the Abort button, and the Application.DoEvents
 * calls inside the loop let an Abort click be handled between tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Data.Common;

using Evdania.Basestructures;
using System.Data;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
    public partial class FrmModelvergleich : FrmBaseWithViewerLogo
    {
        #region Variablen

        /// <summary>
        /// Supplied by the constructor; opens both databases and performs each per-table
        /// comparison.
        /// </summary>
        ViewerManager manager;

        /// <summary>
        /// True only while the comparison loop runs; btnAbort_Click clears it, and the loop checks
        /// it at the start of each table row and then stops.
        /// </summary>
        private bool running = false;
        #endregion

        #region Properties

        /// <summary>
        ///  Name der Datenbank A (mit vollem Pfad)
        /// </summary>
        public string DatenbankA
        {
            // Returned as typed; btnShow_Click checks that it is non-empty and that the file
            // exists before using it.
            get { return txtA.Text; }
        }

        /// <summary>
        ///  Name der Datenbank B (mit vollem Pfad)
        /// </summary>
        public string DatenbankB
        {
            get { return txtB.Text; }
        }
        #endregion

        /// <summary>
        /// Standardkonstuktor
        /// </summary>
        /// <param name="manager">Manager</param>
        public FrmModelvergleich(ViewerManager manager)
        {
            InitializeComponent();
            this.manager = manager;
            // Filter f¸r die Dateidialogs nach Modellen
            openFileDialog1.DefaultExt = "idbm";
            // Restricts the shared file dialog to model databases; DefaultExt is appended when a
            // name is typed without an extension.
            openFileDialog1.Filter = EvdaniaInfo.ModelDatabaseFilterStrict;
        }

        /// <summary>
        /// False while a comparison is being prepared or running, so an Abort click in that phase
        /// never closes the dialog; every exit path of btnShow_Click sets it back to true.
        /// </summary>
        private bool canClose = true;

   
        /// <summary>
        /// Runs one comparison; if either path is empty or names no existing file, the click does
        /// nothing.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            #region Argumentprüfung

            // Pr¸fen, ob wir zwei g¸ltige Pfade haben....
            if (!String.IsNullOrEmpty(txtA.Text) && !String.IsNullOrEmpty(txtB.Text) &&
                File.Exists(txtA.Text) && File.Exists(txtB.Text))
            #endregion
            {
                Cursor = Cursors.WaitCursor;
                running = true;
                canClose = false;

                // The status text names the database being opened, because opening can take a
                // while under the wait cursor.
                status.Text = String.Format(Resources.OeffneDatenbank, "A");

                DatenbankManager dbmanA = manager.OpenDatabase(DatenbankA);

                status.Text = String.Format(Resources.OeffneDatenbank, "B");

                DatenbankManager dbmanB = manager.OpenDatabase(DatenbankB);

                status.Text = String.Empty;
                Cursor = Cursors.Default;

                // Pr¸fung: Beide Datenbanken vom HE-Modell?
                if ((dbmanA.HasResultType("HE-Modell")==false) ||
                    (dbmanB.HasResultType("HE-Modell")==false))
                {
                    // Both files must report the result type "HE-Modell"; otherwise the flags are
                    // reset so the dialog can be closed or retried, and an error message is shown.
                    running = false;
                    canClose = true;
                    MessageBox.Show(Resources.ModellvergleichFehler);
                    return;
                }

                if (!running)
                {
                    canClose = true;
                    return;
                }

                // The view mode of database A alone supplies the configuration used for both
                // databases.
                ViewModus modus = dbmanA.CurrentMode;

                // Without a mode or configuration the method returns silently, leaving the dialog
                // usable.
                if (modus == null || modus.Config == null)
                {
                    running = false;
                    canClose = true;
                    return;
                }

                Cursor = Cursors.WaitCursor;

                // Turns the dialog into a result view: inputs are locked, the selection area is
                // hidden, and the result list takes its height. Nothing in this class shows
                // btnShow again, so each dialog instance runs one comparison.
                btnShow.Enabled = false;
                btnA.Enabled = false;
                btnB.Enabled = false;
                txtA.ReadOnly = true;
                txtB.ReadOnly = true;
                lstResult.Visible = true;
                lstResult.Size = new System.Drawing.Size(lstResult.Size.Width, lstAuswahl.Size.Height);
                gbAuswahl.Visible = false;
                lstAuswahl.Visible = false;
                gbOptionen.Enabled = false;
                btnShow.Visible = false;
                lblGruppe.Enabled = cbGruppe.Enabled = false;

                // From here on, the Abort button is labelled as a close button; while running, it
                // still stops the loop first.
                btnAbort.Text = Resources.Schliessen;

                // Repaints the changed layout before the table list of database A is read.
                Application.DoEvents();

                // Datenbank auslesen, Tabellen/Spalten mappen...
                DataTable dtTables = dbmanA.DB.GetTablesAndViews();

                bool isTable = false;
                
                // Collects the Tag, the configuration table name, of every checked selection item;
                // duplicates collapse in the set.
                HashSet<string> tablesToCheck = new HashSet<string>();
                // die zu prüfenden TAbellen bestimmen
                foreach (ListViewItem item in lstAuswahl.Items)
                {
                    if (item.Checked)
                        tablesToCheck.Add(item.Tag.ToString());
                }

                // Definition der Abhängigkeiten um zu markieren, was sich geändert haben KANN - nicht muss!
                Func<string, string, bool> isDepProperty = null;
                // nur falls Abhängigkeiten nicht angezeigt werden sollen, benötigen wir eine passende Checkfunktion
                if (!chkShowDependantChanges.Checked)
                {
                    // Built only when dependent changes are to be hidden; otherwise it stays null
                    // and no column is disabled for dependency reasons.
                    isDepProperty = GetPropertyCheckFunction(modus);
                }


                // Only tables and views present in database A are considered; tables found only in
                // B never appear.
                foreach (DataRow dwRow in dtTables.Rows)
                {
                    if (!running) 
                        break;

                    // Rows whose TABLE_TYPE is neither TABLE nor VIEW are skipped by the default
                    // branches of the switch.
                    ETableType tt = GetTableType(dwRow);

                    switch(tt)
                    {
                        case ETableType.Internal: continue;
                        case ETableType.Table: isTable = true; break;
                        case ETableType.View: isTable = false; break;
                        default: continue;
                    }

                    // Upper-cased so the selection check is case-insensitive. XPath compares
                    // case-sensitively, so the Name in the configuration must also be upper-case
                    // to match. The selection filter applies only while lstAuswahl is enabled;
                    // without a configuration at load, every table is compared.
                    string tablename = dwRow["TABLE_NAME"].ToString().ToUpperInvariant();

                    // Prüfen, ob diese Tabelle verglichen werden soll:
                    if (lstAuswahl.Enabled && !tablesToCheck.Any(st => st.ToUpperInvariant() == tablename))
                        continue;

                    // Defaults to the table name and is replaced by the DisplayName attribute when
                    // present; names containing '$' are skipped as system tables.
                    string displayName = tablename;

                    // System-Tabellen nicht verarbeiten
                    if (tablename.Contains('$')) continue;

                    string configQuery;
                    if (isTable)
                    {
                        // For a table "ABC" this yields /Viewdefinition/Tabelle[@Name="ABC"]; for
                        // a view, the Ansicht element is searched instead.
                        configQuery = string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", tablename);
                    }
                    else
                        configQuery = string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", tablename);

                    XmlNode xnTableConfig = modus.Config.SelectSingleNode(configQuery);
                    // Tables without a matching configuration entry get a null here and are
                    // skipped entirely.
                    XmlNode xnTableName = xnTableConfig != null ? xnTableConfig.SelectSingleNode("@Name") : null;

                    // lookups maps each visible column to whether it takes part in the comparison,
                    // and lookupIndex gives its position among them. For columns X (visible), Y
                    // (Visible=false) and Z (KeinStammattribut=true), the result is {X:true,
                    // Z:false} and {X:0, Z:1}. A duplicate column name makes Add throw.
                    Dictionary<string, bool> lookups = new Dictionary<string, bool>();
                    Dictionary<string, int> lookupIndex = new Dictionary<string, int>();
                    int iLookIdx = 0;

                    // Holds the object type of the last evaluated column and is captured by
                    // depEval below.
                    string objektType = string.Empty;
                    if (xnTableName != null)
                    {

                        // auf keinen Fall die Interna und sonstige interne/interessante Spalten anzeigen:
                        XmlNode xnInternalUse = xnTableName.SelectSingleNode(configQuery + "/@InternalUse");
                        // The queries below use absolute paths, so they resolve against the whole
                        // document regardless of the context node. Tables with InternalUse=true
                        // are skipped unless HE7intern returns true, and bool.Parse throws on
                        // values other than true or false.
                        bool e7intern = HelperClassGeneral.HE7intern();
                        if (xnInternalUse == null || bool.Parse(xnInternalUse.Value) == false || (e7intern))
                        {


                            // Tabelle muss Stammdatentabelle sein...
                            XmlNode xnStammdaten = xnTableName.SelectSingleNode(configQuery + "/@Stammdaten");
                            // Only tables marked Stammdaten=true are compared.
                            if ((xnStammdaten != null) && (bool.Parse(xnStammdaten.Value) == true))
                            {
                                XmlNode xnTableObject = xnTableName.SelectSingleNode(configQuery + "/@Name");
                                // Anzeigename aus der Konfiguration übernehmen
                                XmlNode xnDisplayName = xnTableName.SelectSingleNode(configQuery + "/@DisplayName");
                                if (xnDisplayName != null)
                                    displayName = xnDisplayName.Value;

                                foreach (XmlNode xnSpaltenName in xnTableName.SelectNodes(configQuery + "/Spalte"))
                                {
                                    XmlNode xnSpalte = xnSpaltenName.SelectSingleNode("@Name");

                                    if (xnSpalte != null)
                                    {
                                        string spalte = xnSpalte.Value;

                                        XmlNode xnVisible = xnSpaltenName.SelectSingleNode("@Visible");

                                        // A missing Visible attribute counts as visible.
                                        if ((xnVisible == null) 
                                            || (bool.Parse(xnVisible.Value)))
                                        {
                                            // A column stays listed but is excluded from the
                                            // comparison when it is marked KeinStammattribut or is
                                            // a dependent property.
                                            bool isEnabled = true;
                                            //keinstammattribut=true auch nicht anzeigen!
                                            XmlNode xnKeinStamm = xnSpaltenName.SelectSingleNode("@KeinStammattribut");
                                            if (xnKeinStamm != null && bool.Parse(xnKeinStamm.Value) == true)
                                                isEnabled = false;

                                            // Wenn Funktion f¸r Anzeige der Felder mit Abh‰ngigkeit definiert ist, nutzen
                                            if (isDepProperty != null)
                                            {
                                                // Tables use their Name as the object type and views
                                                // their Objekttyp attribute, so a view needs that
                                                // attribute whenever the dependency check is active.
                                                objektType = isTable ? xnTableObject.Value : xnTableName.SelectSingleNode(configQuery + "/@Objekttyp").Value;
                                                if (isDepProperty(objektType, xnSpalte.Value))
                                                {
                                                    isEnabled = false;
                                                }
                                            }
                                            
                                            lookups.Add(spalte, isEnabled);
                                            lookupIndex.Add(spalte, iLookIdx++);
                                        }
                                    }
                                }

                                
                                // The row is shown before the comparison starts; its result column
                                // is filled once OpenVergleichstabelle returns.
                                ListViewItem lvItem = lstResult.Items.Add(displayName);
                                lvItem.EnsureVisible();
                                Application.DoEvents();
                                // Binds the current object type, so the manager can check
                                // dependencies with a column name alone.
                                Func<string, bool> depEval = null;
                                if (isDepProperty != null)
                                    depEval = s => isDepProperty(objektType, s);
                                
                                // A true return means differences were found; the group, the
                                // ignore options and the changed-columns option are passed through
                                // unchanged.
                                if (manager.OpenVergleichstabelle(modus, dbmanA, dbmanB, tablename, displayName, lookups, lookupIndex, xnTableName, isTable, aktuelleGruppe, chkIgnorieren.Checked, chkIgnoreNull.Checked, depEval, chkOnlyShowChangedColumns.Checked))
                                    lvItem.SubItems.Add(Resources.ModellVergleichUnterschied);
                                else
                                    lvItem.SubItems.Add(Resources.ModellVergleichGleich);

                                // Brings focus back to this dialog after each table and lets
                                // pending clicks, including Abort, be processed.
                                Activate();
                                Application.DoEvents();
                            }
                        }
                    }
                }

                // Reached both after a full run and after an abort; afterwards Abort closes the
                // dialog.
                running = false;
                canClose = true;
                Cursor = Cursors.Default;
                status.Text = Resources.Fertig;
                Activate();
            }
        }
        #region TableTypeDetermination
        /// <summary>
        /// Internal covers every TABLE_TYPE other than TABLE or VIEW.
        /// </summary>
        private enum ETableType { Internal = 0, Table, View }
        private ETableType GetTableType(DataRow row)
        {
            // The type text is compared case-insensitively by upper-casing it.
            if (row["TABLE_TYPE"].ToString().ToUpperInvariant() == "TABLE")
                return ETableType.Table;
            if (row["TABLE_TYPE"].ToString().ToUpperInvariant() == "VIEW")
                return ETableType.View;

            return ETableType.Internal;
        }
        #endregion

        #region Anzeige Feldänderungen mit oder ohne Abhängigkeiten
        /// <summary>
        /// Getter für die Funktion der Abhängigen ProerptyPr¸fung (astkatalogeintrag/stammklasse beim HE...)
        /// nutzt den Assembly und Klasse aus der viewdefinition um dierekt die gewünschte Funktion zu liefern...
        /// </summary>
        /// <param name="currentViewMode"></param>
        /// <returns></returns>
        private Func<string, string, bool> GetPropertyCheckFunction(ViewModus currentViewMode)
        {
            // Only the first AddOn of kind Modellvergleich is used; the loop breaks after it.
            IModellvergleichPropertyCheck checkInterface = null;
            foreach (System.Xml.XmlNode xnAddOn in currentViewMode.Config.SelectNodes("/Viewdefinition/AddOn[@Art=\"Modellvergleich\"]"))
            {
                string assembly = xnAddOn.SelectSingleNode("@Assembly").Value;
                string klasse = xnAddOn.SelectSingleNode("@Klasse").Value;
                checkInterface = ExtraFabrik.GetInterface<IModellvergleichPropertyCheck>(assembly, klasse);
                break;
            }
                

            // When no add-on was found or no interface was created, the delegate always returns
            // false, so no column is treated as dependent.
            return delegate(string tableName, string propName)
            {
                return checkInterface != null ? checkInterface.IsDependantProperty(tableName, propName) : false;
            };
        }
        #endregion

        /// <summary>
        /// The dialog opens on the current path of A.
        /// </summary>
        private void btnA_Click(object sender, EventArgs e)
        {
            // Dateiauswahl (txtA)
            openFileDialog1.FileName = txtA.Text;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // ausgewählte Datei verwenden
                txtA.Text = openFileDialog1.FileName;
            }
        }

        private void btnB_Click(object sender, EventArgs e)
        {
            // Dateiauswahl (txtB)
            openFileDialog1.FileName = txtB.Text;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // ausgewählte Datei verwenden
                txtB.Text = openFileDialog1.FileName;
            }
            // Runs even when the dialog is cancelled. Setting lastDbB to null makes it differ from
            // any text, so the next drop-down reloads the groups, and the ignore option is
            // disabled until a group is chosen again.
            cbGruppe.Items.Clear();
            lastDbB = null;
            aktuelleGruppe = string.Empty;
            chkIgnorieren.Checked = false;
            chkIgnorieren.Enabled = false;
        }

        /// <summary>
        /// While running, the first click only stops the loop; once it has ended, a click closes
        /// the dialog.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Dialog beenden...
            if (running)
            {
                running = false;
            }
            else if (canClose)
                Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Hilfe öffnen...
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.Modelvergleich);
        }

        #region Auswahl Tabellen/Ansichten fuer Vergleich
        /// <summary>
        /// prüft ob tabellen und ansichten der Stammdaten sind... 
        /// ggf wird die Methode delegiert um Tabellen im Listview "zur Auswahl" darzustellen
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="addNodeToSelection"></param>
        private void CheckNode(XmlNode xmlNode, Action<string, string> addNodeToSelection)
        {
            // Every Tabelle or Ansicht entry needs a Name attribute here.
            string tableName = xmlNode.SelectSingleNode("@Name").Value;
            string displayName = tableName;
            XmlNode xnInternalUse = xmlNode.SelectSingleNode("@InternalUse");
            // auf keinen Fall die Interna und sonstige interne/interessante Spalten anzeigen:
            if ((xnInternalUse != null && bool.Parse(xnInternalUse.Value) == true && HelperClassGeneral.HE7intern() == false))
                return;

            // Tabelle muss Stammdatentabelle sein...
            XmlNode xnStammdaten = xmlNode.SelectSingleNode("@Stammdaten");
            // Applies the same InternalUse and Stammdaten rules as the comparison loop, so the
            // list offers only tables that the loop can compare.
            if ((xnStammdaten == null) || (bool.Parse(xnStammdaten.Value) == false))
                return;

            // Anzeigename aus der Konfiguration übernehmen
            XmlNode xnDisplayName = xmlNode.SelectSingleNode("@DisplayName");
            if (xnDisplayName != null)
                displayName = xnDisplayName.Value;

            addNodeToSelection(tableName, displayName);
        }

        /// <summary>
        /// The Tag keeps the configuration name used for matching, while the text shows the display
        /// name; lstAuswahl sorts by that text.
        /// </summary>
        private void addNodeToSelection(string tableName, string displayName)
        {
            ListViewItem item = lstAuswahl.Items.Add(displayName);
            item.Tag = tableName;
            // New items start checked, so by default every offered table is compared.
            item.Checked = true;
        }

        /// <summary>
        /// The selection is built from a configuration file with a fixed name, independent of the
        /// two chosen databases.
        /// </summary>
        private void FrmModelvergleich_Load(object sender, EventArgs e)
        {
            XmlDocument config = ConfigFile.OpenXMLWithInclude("HE-Modell.view.config.xml", false);
            // Without a configuration the list is disabled, which tells btnShow_Click to skip the
            // selection filter.
            if (config != null)
            {
                foreach (XmlNode xnTable in config.SelectNodes("/Viewdefinition/Tabelle"))
                {
                    // prüfen ob tabelle in liste (als stammdaten und nicht interne) aufgenomen werden soll 
                    CheckNode(xnTable, addNodeToSelection);
                }
                foreach (XmlNode xnView in config.SelectNodes("/Viewdefinition/Ansicht"))
                {
                    // und ansichten (als stammdaten und nicht interne) aufgenomen werden soll 
                    CheckNode(xnView, addNodeToSelection);
                }

            }
            else
            {
                // ohne Konfiguration keine Auswahl - es werden alle Tabellen verglichen
                lstAuswahl.Enabled = false;
            }
        }

        /// <summary>
        /// Checks every item in the selection list.
        /// </summary>
        private void cmdAlle_Click(object sender, EventArgs e)
        {
            foreach (var item in lstAuswahl.Items)
            {
                (item as ListViewItem).Checked = true;
            }
        }

        /// <summary>
        /// Unchecks every item; if the list is enabled, a comparison started now compares no
        /// tables.
        /// </summary>
        private void cmdAuswahlKeine_Click(object sender, EventArgs e)
        {
            foreach (var item in lstAuswahl.Items)
            {
                (item as ListViewItem).Checked = false;
            }
        }

        /// <summary>
        /// Reloads the groups only when the path of B has changed since the last load; the first
        /// entry is an empty string meaning "no group".
        /// </summary>
        private void cbGruppe_DropDown(object sender, EventArgs e)
        {
            if (lastDbB != txtB.Text)
            {
                lastDbB = txtB.Text;
                cbGruppe.Items.Clear();
                cbGruppe.Items.Add("");
                if (string.IsNullOrEmpty(lastDbB) == false)
                {
                    if (File.Exists(lastDbB) == true)
                    {
                        DirectDatabase db = new DirectDatabase();
                        db.Open(lastDbB);
                        

                        try
                        {
                            // Group names come from database B, sorted by name; a failing query is
                            // swallowed, leaving the names read up to that point.
                            DbDataReader rd = db.ReadSelect("SELECT NAME FROM GRUPPE order BY NAME");
                            while (rd.Read())
                            {
                                cbGruppe.Items.Add(rd.GetString(0));
                            }
                            rd.Close();
                        }
                        catch (Exception)
                        {
                        }
                        
                        db.Close();
                    }
                }
            }
        }

        /// <summary>
        /// lastDbB is the path the group list was last loaded from, and aktuelleGruppe is the group
        /// passed to each comparison.
        /// </summary>
        private string lastDbB = String.Empty;
        private string aktuelleGruppe = String.Empty;
        private void cbGruppe_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbGruppe.SelectedItem != null)
                aktuelleGruppe = cbGruppe.SelectedItem.ToString();
            else
                aktuelleGruppe = String.Empty;

            // The ignore option can be used only while a group is selected.
            chkIgnorieren.Enabled = !String.IsNullOrEmpty(aktuelleGruppe);
        }

        #endregion

        #region Drag&Drop
        
        private void txtB_DragDrop(object sender, DragEventArgs e)
        {
            // Dropping something that yields no file leaves the path unchanged.
            string path = HelperClassGeneral.GetDropFile(e);
            if (path != null)
                txtB.Text = path;
        }


        private void txtB_DragEnter(object sender, DragEventArgs e)
        {
            // Only files with the ".idbm" extension are accepted for dropping.
            HelperClassGeneral.DragEnterFile(e, ".idbm");

        }

        private void txtA_DragEnter(object sender, DragEventArgs e)
        {
            HelperClassGeneral.DragEnterFile(e, ".idbm");
        }

        private void txtA_DragDrop(object sender, DragEventArgs e)
        {
            string path = HelperClassGeneral.GetDropFile(e);
            if (path != null)
                txtA.Text = path;
        }


        #endregion

        /// <summary>
        /// Inverts the check state of every item in the selection list.
        /// </summary>
        private void cmdAuswahUmkehr_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstAuswahl.Items)
            {
                item.Checked = !item.Checked;
            }
        }
    }
}

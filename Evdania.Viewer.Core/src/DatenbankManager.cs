/*
 * Stands for one opened result database. Open picks SQLite or Firebird from the file header, loads
 * the view definition of each distinct program listed in the database into ViewModi, adds a root
 * node to the tree and activates the first program through SetProdukt. SetProdukt sets
 * CurrentMode, reads the simulation period and rebuilds the tree. Most other members read the
 * active view definition (CurrentMode.Config) and run its SQL through DB, returning empty results
 * when there is no mode or no open database. Windows opened from here are tracked in fensterListe,
 * alleForms and alleControls, so that Close can shut them before it removes the root node and
 * closes DB.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.HE_Viewer.Controls;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Report;
using HEManagerInterface;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Eine geöffnete Ergebnisdatenbank: die Verbindung, je Programm der Datenbank (Evdania$ProgInfo) die
    /// Sicht aus dessen Viewdefinition (ViewModus), die aktive davon, der Knoten im Baum mit den
    /// Tabellen und Ansichten und die Fenster, die aus ihr geöffnet sind.
    /// </summary>
    public class DatenbankManager : IViewerDatenbankManager, IDatenbankManager
    {
        /// <summary>
        /// May be null; every step that touches the tree is then skipped.
        /// </summary>
        readonly UcTreeView ucTreeView;
        string dateiname = string.Empty;
        /// <summary>
        /// Filled by TreeNodeGenerator.DisplayTables through its ref parameter and replaced on each
        /// SetProdukt; ShowTable looks names up in it to record the window it opens.
        /// </summary>
        Dictionary<string, TableInfo> uebersicht = new Dictionary<string, TableInfo>();

        /// <summary>Der Baum darf null sein (Datenbank nur für Abfragen, z.B. die Ganglinienliste).</summary>
        public DatenbankManager(UcTreeView ucTreeView)
        {
            // The lists and colour dictionaries are created here, so they are usable even when
            // Open is never called or fails.
            this.ucTreeView = ucTreeView;
            AllowMessageBox = true;
            EinzeleinleiterVisible = true;
            ViewModi = new List<ViewModus>();
            ListProduktnamen = new List<string>();
            fensterListe = new List<IUcManager>();
            alleForms = new List<Form>();
            alleControls = new List<Control>();
            DictKnotenFarbe = new Dictionary<string, EvdaniaColor>();
            DictKantenFarbe = new Dictionary<string, EvdaniaColor>();
            DictEinzelflaechenFarbe = new Dictionary<string, EvdaniaColor>();
            DictEinzugsflaechenFarbe = new Dictionary<string, EvdaniaColor>();
            DictStrassenablaeufeFarbe = new Dictionary<string, EvdaniaColor>();
        }

        /// <summary>Ordner der Viewdefinitionen (<see cref="ConfigFile.PathConfigfiles"/>)</summary>
        public static string PathConfigfiles
        {
            // Static and forwarded to ConfigFile, so a change affects every instance.
            get { return ConfigFile.PathConfigfiles; }
            set { ConfigFile.PathConfigfiles = value; }
        }

        #region Datenbank

        /// <summary>
        /// Set by Open and null again after a failed open.
        /// </summary>
        public DirectDatabase DB { get; private set; }

        public IDirectDatabase IDB { get { return DB; } }

        /// <summary>Vollständiger Dateiname, leer ohne geöffnete Datenbank</summary>
        public string Dateiname { get { return dateiname; } }

        /// <summary>
        /// The file name without folder or extension; Open uses it as the text of the root node.
        /// </summary>
        public string Basename { get { return Path.GetFileNameWithoutExtension(dateiname); } }

        public bool IsOpen { get { return DB != null && DB.IsOpen; } }

        /// <summary>Fehler beim Öffnen werden auch als Meldung gezeigt (sonst nur ins Log geschrieben).</summary>
        public bool AllowMessageBox { get; set; }

        /// <summary>Der Baum zeigt die Tabellen schon (die Baumansicht baut sie dann nicht neu auf).</summary>
        public bool TablesAlreadyOpen { get; set; }

        /// <summary>
        /// Öffnet die Datenbank (null: leerer Platzhalter ohne Datenbank), liest je Programm der Datenbank dessen
        /// Viewdefinition und zeigt die Tabellen der ersten im Baum.
        /// </summary>
        public void Open(string db)
        {
            // A null argument leaves the instance without a database: DB stays null and IsOpen
            // stays false.
            if (db == null)
            {
                return;
            }

            try
            {
                // SQLite or Firebird is chosen from the file contents, not from the extension.
                DB = new DirectDatabase(IsSQLiteFile(db) ? EnumDbManagerType.SQLite : EnumDbManagerType.Firebird);
                DB.Open(db);
                // Dateiname comes from the opened database, not from the argument.
                dateiname = DB.DatabaseName;

                foreach (EvdaniaProgInfo info in DB.GetProgInfos())
                {
                    // Empty names and repeats are skipped, so each program gets at most one
                    // ViewModus. A program without a view definition still appears in
                    // ListProduktnamen but not in ViewModi.
                    if (string.IsNullOrEmpty(info.Programm) || ListProduktnamen.Contains(info.Programm))
                    {
                        continue;
                    }
                    ListProduktnamen.Add(info.Programm);
                    ViewModus modus = ReadConfig(new ViewModus(), info.Programm);
                    if (modus != null)
                    {
                        modus.Programmversion = info.Version ?? string.Empty;
                        ViewModi.Add(modus);
                    }
                }
                // The error names the expected file of the first program, for example
                // "A.view.config.xml" in PathConfigfiles for program "A"; the catch below handles
                // it like any other failure.
                if (ViewModi.Count == 0)
                {
                    // no program of the database has a view definition: nothing could be shown
                    string config = Path.Combine(PathConfigfiles, (ListProduktnamen.FirstOrDefault() ?? string.Empty) + ".view.config.xml");
                    throw new FileNotFoundException(string.Format(Properties.Resources.configNotFound, config), config);
                }

                ResultFunction = ReadResultFunction();
                ResultFunctionKuerzel = DB.GetFunctionKuerzel();

                if (ucTreeView != null)
                {
                    // The root node is tagged with this manager before SetProdukt, so FindRootNode
                    // can find it there and have the tables filled in.
                    TreeNode root = ucTreeView.TreeViewControl.Nodes.Add(Basename);
                    NodeTag.CreateDatabase(root, this);
                }
                // The first program in database order that has a view definition becomes the
                // active one.
                SetProdukt(ViewModi[0].Programmname);
            }
            catch (Exception ex)
            {
                // Any failure is logged and, when allowed, shown; the database is then closed and
                // the instance left not open.
                Log.Message(ex);
                if (AllowMessageBox)
                {
                    MessageBox.Show(ex.Message, db, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                DB?.Close();
                DB = null;
                dateiname = string.Empty;
            }
        }

        static bool IsSQLiteFile(string db)
        {
            // an SQLite file starts with "SQLite format 3\0"; the others are Firebird databases
            if (!File.Exists(db))
            {
                // A path that does not exist counts as SQLite.
                return true;
            }
            byte[] kopf = new byte[16];
            using (FileStream stream = File.OpenRead(db))
            {
                // A file shorter than 16 bytes, or with any other header, counts as Firebird.
                return stream.Read(kopf, 0, 16) == 16 && System.Text.Encoding.ASCII.GetString(kopf) == "SQLite format 3\0";
            }
        }

        string ReadResultFunction()
        {
            try
            {
                object wert = DB.ReadSingleValue("SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'Function'");
                // A missing row or a NULL value both give null.
                return wert == null || wert == DBNull.Value ? null : wert.ToString();
            }
            catch (DbException)
            {
                // a database without that table is no evaluation of several databases
                return null;
            }
        }

        /// <summary>Schließt die Fenster der Datenbank, nimmt sie aus dem Baum und schließt sie.</summary>
        public void Close()
        {
            // A copy is iterated, so a Close that changes fensterListe does not break the loop.
            new List<IUcManager>(fensterListe).ForEach(f => f?.Close());
            fensterListe.Clear();
            foreach (Form form in alleForms.ToArray())
            {
                // Disposed forms are skipped because closing them again would throw.
                if (form != null && !form.IsDisposed)
                {
                    form.Close();
                }
            }
            alleForms.Clear();
            foreach (Control control in alleControls.ToArray())
            {
                control?.Dispose();
            }
            alleControls.Clear();

            // The root is found by its tag rather than its text, so two databases with the same
            // base name stay apart.
            TreeNode root = FindRootNode();
            root?.Remove();

            DB?.Close();
        }

        TreeNode FindRootNode()
        {
            if (ucTreeView == null)
            {
                return null;
            }
            foreach (TreeNode node in ucTreeView.TreeViewControl.Nodes)
            {
                // A node whose tag is missing or belongs to another manager is passed over.
                if (NodeTag.GetTag(node)?.DbManager == this)
                {
                    return node;
                }
            }
            return null;
        }

        public string GetDBKurzinfo()
        {
            // Empty without an active view definition, a DBKurzinfo element or a database.
            XmlNode kurzinfo = CurrentMode?.Config?.SelectSingleNode("/Viewdefinition/DBKurzinfo");
            if (kurzinfo == null || DB == null)
            {
                return string.Empty;
            }
            // The element may hold several SQL variants; GetSuitableSqlStatement picks the one for
            // this database type.
            string sql = SqlHelper.GetSuitableSqlStatement(kurzinfo.SelectNodes("SQL"), DB.DbManagerType);
            object wert = string.IsNullOrEmpty(sql) ? null : DB.ReadSingleValue(sql);
            return wert == null || wert == DBNull.Value ? string.Empty : wert.ToString();
        }

        public string GetTableDescription(string tabelle)
        {
            // Tables are searched before views, so a table and a view with the same name give the
            // table's description.
            XmlNode node = CurrentMode?.Config?.SelectSingleNode(string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]/@Beschreibung", tabelle))
                ?? CurrentMode?.Config?.SelectSingleNode(string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]/@Beschreibung", tabelle));
            return node?.Value ?? string.Empty;
        }

        #endregion

        #region Programme (Ergebnistypen) und ihre Viewdefinition

        /// <summary>Programme, deren Ergebnisse die Datenbank hält (Evdania$ProgInfo)</summary>
        public List<string> ListProduktnamen { get; private set; }

        public List<string> ResultTypeList { get { return ListProduktnamen; } }

        /// <summary>Je Programm mit Viewdefinition deren Sicht</summary>
        public List<ViewModus> ViewModi { get; private set; }

        public string ActiveResultType { get; private set; }

        /// <summary>Sicht des aktiven Programms, null ohne Datenbank</summary>
        public ViewModus CurrentMode { get; private set; }

        public bool HasResultType(string resultType)
        {
            // Compares without regard to letter case, while SetProdukt needs an exact match.
            return ListProduktnamen.Any(p => string.Equals(p, resultType, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Aktiviert die Sicht des Programms und baut den Baum der Datenbank damit neu auf.</summary>
        public void SetProdukt(string produkt)
        {
            // An unknown program changes nothing: the previous mode and tree stay.
            ViewModus modus = ViewModi.Find(vm => vm.Programmname == produkt);
            if (modus == null)
            {
                return;
            }
            ActiveResultType = produkt;
            CurrentMode = modus;
            // Must follow setting CurrentMode, because ReadWert reads the queries from the new
            // mode's definition.
            ReadSimulationszeitraum();

            TreeNode root = FindRootNode();
            if (root != null)
            {
                // A fresh dictionary is used, so entries of the previous program do not survive.
                uebersicht = new Dictionary<string, TableInfo>();
                new TreeNodeGenerator(ucTreeView).DisplayTables(ref root, this, CurrentMode, ref uebersicht);
            }
        }

        /// <summary>
        /// Liest die Viewdefinition des Programms in die Sicht (mit der Datenbank auch deren Archiv, Einheiten und
        /// Tooltips); null, wenn es keine gibt.
        /// </summary>
        public ViewModus ReadConfig(ViewModus viewModus, string resultType)
        {
            // Returns null when the program has no view definition; the caller then skips the
            // program.
            ViewModus modus = ConfigFile.ReadConfig(DB, viewModus, resultType);
            if (modus != null)
            {
                modus.Programmname = resultType;
                // The Ganglinie nodes are cached here; HatGanglinien and ShowGanglinien rely on
                // them.
                modus.XmlGanglinien = modus.Config.SelectNodes("/Viewdefinition/Ganglinie");
            }
            return modus;
        }

        /// <summary>Zeilen je Tabelle und die Fenster dazu (die Baumansicht füllt es)</summary>
        public Dictionary<string, TableInfo> Uebersicht { get { return uebersicht; } }

        #endregion

        #region Simulationszeitraum und Auswertungsfunktion

        public DateTime Simulationsbeginn { get; private set; }

        public DateTime Simulationsende { get; private set; }

        public TimeSpan Berichtszeitschritt { get; private set; }

        /// <summary>Auswertungsfunktion einer Sammeldatenbank (EVDANIA$VARIABLEN, Function), sonst null</summary>
        public string ResultFunction { get; private set; }

        public string ResultFunctionKuerzel { get; private set; }

        void ReadSimulationszeitraum()
        {
            // each element of the view definition holds the query of its value; the report time step in seconds
            Simulationsbeginn = ReadZeitpunkt("Simulationsbeginn", DateTime.MinValue);
            Simulationsende = ReadZeitpunkt("Simulationsende", DateTime.MinValue);
            object schritt = ReadWert("Berichtszeitschritt");
            // The value is in seconds, for example 300 gives five minutes; without a value the
            // step is TimeSpan.Zero.
            Berichtszeitschritt = schritt == null ? TimeSpan.Zero : TimeSpan.FromSeconds(Convert.ToDouble(schritt, System.Globalization.CultureInfo.InvariantCulture));
        }

        DateTime ReadZeitpunkt(string element, DateTime standard)
        {
            object wert = ReadWert(element);
            // A missing query or value gives the default, here DateTime.MinValue.
            return wert == null ? standard : Convert.ToDateTime(wert, System.Globalization.CultureInfo.InvariantCulture);
        }

        object ReadWert(string element)
        {
            // The inner text of the element is itself the query, a single statement without
            // variants for each database type.
            XmlNode node = CurrentMode?.Config?.SelectSingleNode("/Viewdefinition/" + element);
            if (node == null || DB == null)
            {
                return null;
            }
            try
            {
                object wert = DB.ReadSingleValue(node.InnerText);
                // A NULL result counts as no value; query errors are logged and also give null.
                return wert == DBNull.Value ? null : wert;
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                return null;
            }
        }

        public bool HatGanglinien
        {
            get { return CurrentMode?.XmlGanglinien != null && CurrentMode.XmlGanglinien.Count > 0; }
        }

        #endregion

        #region Fenster

        /// <summary>
        /// Public so that code opening windows can add them; Close closes and clears all three
        /// lists.
        /// </summary>
        public List<IUcManager> fensterListe;
        public List<Form> alleForms;
        public List<Control> alleControls;

        /// <summary>
        /// Öffnet eine Tabelle, Ansicht oder Master-Detail-Sicht der aktiven Viewdefinition als Tabellenfenster
        /// (art: "Tabelle", "Ansicht", "MasterDetail").
        /// </summary>
        public UcShowTable ShowTable(string name, string titel, string art, SelectionTabelleNetz selektion)
        {
            if (!IsOpen)
            {
                return null;
            }
            UcShowTable ucShowTable;
            // For art "Tabelle" and name "X" this selects /Viewdefinition/Tabelle[@Name="X"]; a
            // master-detail view is looked up by InternerName instead.
            XmlNode node = CurrentMode.Config.SelectSingleNode(string.Format("/Viewdefinition/{0}[@{1}=\"{2}\"]", art, art == "MasterDetail" ? "InternerName" : "Name", name));
            if (art == "MasterDetail" && node != null)
            {
                // Master and Detail each need the Tabelle and JoinBy attributes; the Merge
                // attributes are optional and passed as null when missing.
                XmlNode master = node.SelectSingleNode("Master");
                XmlNode detail = node.SelectSingleNode("Detail");
                System.Data.DataSet dataset = new System.Data.DataSet(name);
                dataset.Tables.Add(DB.GetMasterDetailTable(master.SelectSingleNode("@Tabelle").Value, master.SelectSingleNode("@JoinBy").Value,
                    detail.SelectSingleNode("@Tabelle").Value, detail.SelectSingleNode("@JoinBy").Value,
                    detail.SelectSingleNode("@MergeBy")?.Value, detail.SelectSingleNode("@MergeView")?.Value, detail.SelectSingleNode("@MergeKey")?.Value));
                // The joined table is renamed to the requested name so the window shows it under
                // that name.
                dataset.Tables[0].TableName = name;
                ucShowTable = new UcShowTable(Dateiname, dataset, CurrentMode, this, titel);
            }
            else if (art == "Ansicht" && node != null && node.SelectSingleNode("SQL") != null)
            {
                string sql = SqlHelper.GetSuitableSqlStatement(node.SelectNodes("SQL"), DB.DbManagerType);
                ucShowTable = new UcShowTable(this, name, titel, CurrentMode, art, Dateiname, sql);
            }
            else
            {
                // tables, and views the database holds itself
                ucShowTable = new UcShowTable(this, name, titel, CurrentMode, art, Dateiname);
            }
            ucShowTable.Selection = selektion;

            if (uebersicht.TryGetValue(name, out TableInfo info))
            {
                // Records the new window in the overview entry of the same name, if there is one.
                info.Dialog = ucShowTable;
            }
            return ucShowTable;
        }

        /// <summary>Öffnet die Auswahl der Ganglinien der aktiven Viewdefinition; false, wenn sie keine hat.</summary>
        public bool ShowGanglinien(GetUcManager ucManagerDelegate)
        {
            if (!HatGanglinien)
            {
                return false;
            }
            FrmSelectGraph frm = new FrmSelectGraph(CurrentMode.XmlGanglinien, ucManagerDelegate);
            // Tracked so that Close closes it with the database.
            alleForms.Add(frm);
            frm.Show();
            return true;
        }

        /// <summary>Auswahl der Ganglinien, die der Bericht zusätzlich ausgibt</summary>
        public DialogResult ShowGanglinienForReport(Bericht bericht, XmlDocument docConfigFile)
        {
            using (FrmSelectGraphsForReport frm = new FrmSelectGraphsForReport(bericht, docConfigFile))
            {
                // Shown modally and disposed at once, so it is not tracked.
                return frm.ShowDialog();
            }
        }

        /// <summary>
        /// Zeigt die Info eines Netzelements: die Ansicht der Viewdefinition, deren Abfrage mit dem Namen des
        /// Elements (@1) gefiltert wird.
        /// </summary>
        public void ShowInfoDialog(string elementName, XmlNode ansicht)
        {
            if (!IsOpen || ansicht == null)
            {
                return;
            }
            string sql = SqlHelper.GetSuitableSqlStatement(ansicht.SelectNodes("SQL"), DB.DbManagerType);
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }
            // Single quotes in the name are doubled so it stays one SQL text literal, for example
            // a'b becomes a''b.
            sql = sql.Replace("@1", elementName.Replace("'", "''"));
            string name = ansicht.SelectSingleNode("@Name")?.Value ?? string.Empty;
            // For DisplayName "Schacht" and element "S1" the title is "Schacht: S1"; without
            // DisplayName the view name is used.
            string titel = (ansicht.SelectSingleNode("@DisplayName")?.Value ?? name) + ": " + elementName;
            FrmShowTable frm = new FrmShowTable(DB.ReadSelect(sql), name, titel, CurrentMode, "Ansicht", Dateiname);
            alleForms.Add(frm);
            frm.Show();
        }

        /// <summary>Berichtsoptionen, die der Berichtsassistent über seine Aufrufe hinweg behält</summary>
        public ReportEinstellung Reporteinstellungen { get; set; }

        /// <summary>Längsschnittdatei der Projekteinstellungen (relativ zur Datenbank) und ihr Inhalt</summary>
        public string RelPathLaengsschnittdatei { get; set; }

        public Projekteinstellung ProjEinstLaengsschnitt { get; set; }

        /// <summary>
        /// Projekteinstellung der aktiven Sicht: die offenen Tabellen- und Ganglinienfenster dieser Datenbank und die
        /// Ganglinien, die der Bericht zusätzlich ausgibt
        /// </summary>
        public Projekteinstellung GetProjekteinstellung(bool ignoriere0Koordinaten)
        {
            // Needs an active view definition, since CurrentMode is read without a null check.
            ProjekteinstellungProduktbezogeneEinstellungen produkt = new ProjekteinstellungProduktbezogeneEinstellungen { Produkt = CurrentMode.Programmname };
            foreach (IUcManager fenster in fensterListe)
            {
                // Disposed windows are left out, so only windows still open are saved.
                if (fenster is UcShowTable tabelle && !tabelle.IsDisposed)
                    produkt.TabellenFenster.Add(new TypTabelle { Name = tabelle.TableText, Tabellentitel = tabelle.Text, Art = tabelle.Art });
                else if (fenster is UcShowGraph ganglinie && !ganglinie.IsDisposed)
                    produkt.GanglinienFenster.Add(ganglinie.Diagramm);
            }
            if (Reporteinstellungen != null)
            {
                // Report settings are saved only once the report wizard has set
                // Reporteinstellungen.
                produkt.Berichtseinstellungen = new TypBerichtseinstellungen { mitNachtraeglichDefiniertenGLs = Reporteinstellungen.mitEigenerGLDef };
                produkt.Berichtseinstellungen.GanglinienBericht.AddRange(Reporteinstellungen.listNachtrSelectedGLs
                    .Select(gl => new TypDiagramm { Ganglinientyp = gl.Ganglinientyp, Name = gl.Name, Abschnittsname = gl.Abschnittsname }));
            }
            Projekteinstellung einstellung = new Projekteinstellung { IgnoreKoordinate0 = ignoriere0Koordinaten };
            einstellung.ProduktbezogeneEinstellungen.Add(produkt);
            return einstellung;
        }

        #endregion

        #region Netzansicht und Einfärbung

        /// <summary>Ansicht (Dokument, Position, Maßstab) der Netzansicht, als die Datenbank zuletzt aktiv war</summary>
        public Northwoods.Go.GoDocument NetzansichtDocument { get; private set; }

        public System.Drawing.PointF NetzansichtPosition { get; private set; }

        public float NetzansichtScale { get; private set; }

        public void SaveView(NetzansichtView view)
        {
            // Saves the document, position and scale so the view can be restored when this
            // database becomes active again.
            NetzansichtDocument = view.Document;
            NetzansichtPosition = view.DocPosition;
            NetzansichtScale = view.DocScale;
        }

        /// <summary>Farben der Einfärbung je Element (gespeichert, um sie beim Wiederöffnen zu setzen)</summary>
        public Dictionary<string, EvdaniaColor> DictKnotenFarbe { get; private set; }
        public Dictionary<string, EvdaniaColor> DictKantenFarbe { get; private set; }
        public Dictionary<string, EvdaniaColor> DictEinzelflaechenFarbe { get; private set; }
        public Dictionary<string, EvdaniaColor> DictEinzugsflaechenFarbe { get; private set; }
        public Dictionary<string, EvdaniaColor> DictStrassenablaeufeFarbe { get; private set; }

        public bool HatNetzObjekteMitColor
        {
            get
            {
                // True as soon as any one of the five element kinds has a colour.
                return DictKnotenFarbe.Count > 0 || DictKantenFarbe.Count > 0 || DictEinzelflaechenFarbe.Count > 0
                    || DictEinzugsflaechenFarbe.Count > 0 || DictStrassenablaeufeFarbe.Count > 0;
            }
        }

        public bool IsBtnEinfaerbungenAnzeigenOn { get; set; }

        public bool IsEinfaerbungTempOff { get; set; }

        public bool EinzeleinleiterVisible { get; set; }

        /// <summary>Gruppe, auf die die Netzansicht gefiltert ist (leer: alle)</summary>
        public string GruppenFilter { get; set; }

        #endregion

        #region Elemente, Diagramme und Infos der Viewdefinition

        /// <summary>Namen aller Knoten der Netzansicht</summary>
        public List<string> getListeAllerKnoten()
        {
            return GetNamen("Knoten");
        }

        public List<string> getListeAllerKanten()
        {
            return GetNamen("Kanten");
        }

        /// <summary>
        /// Keeps the order of GetElemente and drops the type numbers.
        /// </summary>
        List<string> GetNamen(string element)
        {
            List<string> namen = new List<string>();
            foreach (KeyValuePair<string, int> eintrag in GetElemente(element))
            {
                namen.Add(eintrag.Key);
            }
            return namen;
        }

        /// <summary>
        /// Die Elemente eines Typs der Netzansicht (Netzansicht/Knoten oder /Kanten, deren Abfrage sie liest):
        /// Name (Spalte NAME) und Elementtypnummer (erste Spalte).
        /// </summary>
        internal List<KeyValuePair<string, int>> GetElemente(string typ)
        {
            List<KeyValuePair<string, int>> elemente = new List<KeyValuePair<string, int>>();
            XmlNode node = CurrentMode?.Config?.SelectSingleNode("/Viewdefinition/Netzansicht/" + typ);
            if (node == null || !IsOpen)
            {
                return elemente;
            }
            string sql = SqlHelper.GetSuitableSqlStatement(node.SelectNodes("SQL"), DB.DbManagerType);
            if (string.IsNullOrEmpty(sql))
            {
                return elemente;
            }
            using (DbDataReader reader = DB.ReadSelect(sql))
            {
                // The query must return a column named NAME, or GetOrdinal throws.
                int spalteName = reader.GetOrdinal("NAME");
                while (reader.Read())
                {
                    // Rows without a name are skipped; names are trimmed, so trailing padding does
                    // not split one element into two.
                    if (!reader.IsDBNull(spalteName))
                    {
                        // The type number is the first column, or -1 when it is NULL.
                        int nummer = reader.IsDBNull(0) ? -1 : Convert.ToInt32(reader.GetValue(0));
                        elemente.Add(new KeyValuePair<string, int>(reader.GetValue(spalteName).ToString().Trim(), nummer));
                    }
                }
            }
            return elemente;
        }

        /// <summary>
        /// Die Ganglinien der Viewdefinition, die ein Diagramm den Knoten (sonst den Kanten) zuordnet
        /// (Diagramm/@Objekttyp, Diagramm/@InternerName = Ganglinie/@InternerName).
        /// </summary>
        public List<XmlNode> GetListeAllerDiagramme(ViewModus viewModus, bool IsKnoten)
        {
            // Diagrams use the singular "Kante", while the network view elements are named
            // "Kanten".
            return GetDiagramme(viewModus, IsKnoten ? "Knoten" : "Kante");
        }

        public List<XmlNode> GetListeAllerKnotenDiagramme()
        {
            return GetDiagramme(CurrentMode, "Knoten");
        }

        public List<XmlNode> GetListeAllerKantenDiagramme()
        {
            return GetDiagramme(CurrentMode, "Kante");
        }

        public List<XmlNode> GetListeAllerAgDiagramme()
        {
            return GetDiagramme(CurrentMode, "Aussengebiet");
        }

        public List<XmlNode> GetListeAllerRwbDiagramme()
        {
            return GetDiagramme(CurrentMode, "Regenwasserbehandlung");
        }

        static List<XmlNode> GetDiagramme(ViewModus modus, string objekttyp)
        {
            List<XmlNode> liste = new List<XmlNode>();
            XmlDocument config = modus?.Config;
            if (config == null)
            {
                return liste;
            }
            foreach (XmlNode diagramm in config.SelectNodes(string.Format("/Viewdefinition/Diagramm[@Objekttyp=\"{0}\"]", objekttyp)))
            {
                XmlNode name = diagramm.SelectSingleNode("@InternerName");
                // A diagram without InternerName, or without a Ganglinie of that name, is skipped;
                // the rest keep the diagram order.
                XmlNode ganglinie = name == null ? null : config.SelectSingleNode(string.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", name.Value));
                if (ganglinie != null)
                {
                    liste.Add(ganglinie);
                }
            }
            return liste;
        }

        /// <summary>
        /// Each of these passes the element name under Netzansicht that holds its Info entries.
        /// </summary>
        public List<MenuInfoNode> GetListeAllerKnotenInfos() { return GetInfos("Knoten"); }
        public List<MenuInfoNode> GetListeAllerKantenInfos() { return GetInfos("Kanten"); }
        public List<MenuInfoNode> GetListeAllerEELInfos() { return GetInfos("Einzeleinleiter"); }
        public List<MenuInfoNode> GetListeAllerAGebietInfos() { return GetInfos("Aussengebiet"); }
        public List<MenuInfoNode> GetListeAllerBwInfos() { return GetInfos("Bauwerk"); }
        public List<MenuInfoNode> GetListeAllerRwbInfos() { return GetInfos("Regenwasserbehandlung"); }
        public List<MenuInfoNode> GetListeAllerRegenschreiberInfos() { return GetInfos("Regenschreiber"); }
        public List<MenuInfoNode> GetListeAllerStrassenablaufInfos() { return GetInfos("Strassenablauf"); }
        public List<MenuInfoNode> GetListeAllerEinzelflaechenInfos() { return GetInfos("Einzelflaeche"); }
        public List<MenuInfoNode> GetListeAllerEinzugsflaechenInfos() { return GetInfos("Einzugsflaeche"); }
        public List<MenuInfoNode> GetListeAllerFlurstueckInfos() { return GetInfos("Flurstueck"); }
        public List<MenuInfoNode> GetListeAllerNotizInfos() { return GetInfos("Notiz"); }

        /// <summary>
        /// Die Infos eines Elementtyps der Netzansicht (Netzansicht/&lt;Typ&gt;/Info): je Eintrag die Ansicht
        /// (@Ansicht), die sie zeigt, für die Elementtypnummer @ElementtypNummer (ohne: alle, -1).
        /// </summary>
        List<MenuInfoNode> GetInfos(string element)
        {
            List<MenuInfoNode> liste = new List<MenuInfoNode>();
            XmlDocument config = CurrentMode?.Config;
            if (config == null)
            {
                return liste;
            }
            foreach (XmlNode info in config.SelectNodes("/Viewdefinition/Netzansicht/" + element + "/Info"))
            {
                string ansichtName = info.SelectSingleNode("@Ansicht")?.Value;
                XmlNode ansicht = ansichtName == null ? null : config.SelectSingleNode(string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", ansichtName));
                // An Info entry whose view is missing or not found is skipped.
                if (ansicht == null)
                {
                    continue;
                }
                XmlNode nummer = info.SelectSingleNode("@ElementtypNummer");
                // A present ElementtypNummer must be an integer, or int.Parse throws.
                liste.Add(new MenuInfoNode(nummer == null ? -1 : int.Parse(nummer.Value), ansicht, info));
            }
            return liste;
        }

        #endregion
    }
}

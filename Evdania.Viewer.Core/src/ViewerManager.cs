/*
 * Keeps one shared manager for the result databases open in the viewer. It tracks which database
 * is active and forwards UI requests to the main form; without a main form it falls back to local
 * fields, a delegate, or an exception. Opening a database resolves its file, wraps it in a
 * DatenbankManager, appends it to datenbankListe and activates it through SetActiveDatabase and
 * SetzeAktuelleDatenbank. Closing removes managers and clears the active one, which re-enters
 * OpenDatabase(null) so that an unopened placeholder manager becomes active. Windows are tracked
 * both in one global set and in each database's own list. The constructor must run before Manager
 * is read, TooltipMap must be set before EvdaniaMap, and LoadSettings must run before the static
 * Settings is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1SuperTooltip;
using Evdania.Viewer.Core.Coloring;
using Evdania.Viewer.Core.Properties;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Viewer;
using Evdania.Gui.Controls;
using Evdania.HE_Viewer.Controls;
using Evdania.Viewer.ManagerInterface;
using Evdania.IO;
using HEManagerInterface;
using Evdania.Business.Framework;

namespace Evdania.Viewer.Core
{
    public class ViewerManager : IViewer2Fog, IViewerManager
    {
        /// <summary>
        /// Cached result of IsHeViewerStarted; null means the entry assembly has not been inspected
        /// yet.
        /// </summary>
        private bool? isHEViewerStarted;
        /// <summary>
        /// Computed once, on first read, from the entry assembly's full name: true only when the
        /// name starts with one of the two fixed prefixes below, false otherwise and when there is
        /// no entry assembly. In this class it decides whether FileClose also clears the map
        /// layers.
        /// </summary>
        public bool IsHeViewerStarted
        {
            get
            {
                if (!isHEViewerStarted.HasValue)
                {
                    System.Reflection.Assembly exe = System.Reflection.Assembly.GetEntryAssembly();
                    if (exe != null)
                    {
                        if (exe.FullName.StartsWith("HE-Viewer") || exe.FullName.StartsWith("KOSIM-Viewer"))
                        {
                            isHEViewerStarted = true;
                        }
                        else
                        {
                            isHEViewerStarted = false;
                        }
                    }
                    else
                    {
                        isHEViewerStarted = false;
                    }
                }
                return (bool)isHEViewerStarted;
            }
        }

        /// <summary>
        /// Log file path from the constructor; it is registered with Logger only when not null.
        /// </summary>
        private string logFile;
        /// <summary>
        /// Static and filled by LoadSettings; it stays null before that call, and also after it
        /// when neither the user file nor the shipped file could be loaded.
        /// </summary>
        public static Einstellungen Settings;

        #region Einstellungen
        /// <summary>
        /// Forwards to the static Einstellungen.SaveDirectory, so a value set here changes the
        /// folder LoadSettings reads from and migrates into.
        /// </summary>
        public string SaveDirectoryEinstellungen
        {
            get { return Einstellungen.SaveDirectory; }
            set { Einstellungen.SaveDirectory = value; }
        }
        #endregion ////// End Einstellungen ///////
        public string CommonAppDataPath { get; set; }
        /// <summary>
        /// When this is null, members below either fall back to local fields or the delegate, do
        /// nothing, or throw NotImplementedException.
        /// </summary>
        private IFrmViewerMain mainForm;

        public IFrmViewerMain MainForm
        {
            get { return this.mainForm; }
            set { this.mainForm = value; }
        }
        /// <summary>
        /// Set only by SetTreeViewControl and may be null; every DatenbankManager created in
        /// OpenDatabase receives it.
        /// </summary>
        internal UcTreeView ucTreeView;


        public bool IsKosimViewer { get; set; }

        #region Zugriff auf Datenbanken, die evtl. nicht geladen sind

        /// <summary>
        /// Builds a new list of file names on each read, in opening order, so callers cannot change
        /// datenbankListe through it.
        /// </summary>
        public List<string> DatabaseList
        {
            get
            {
                List<string> dbList = new List<string>();

                foreach (DatenbankManager db in datenbankListe)
                {
                    dbList.Add(db.Dateiname);
                }
                return dbList;
            }
        }

        /// <summary>
        /// One ResultDatabase per open manager, in the same order as datenbankListe, each built by
        /// GetResultDatabase.
        /// </summary>
        public List<ResultDatabase> ResultDatabases
        {
            get
            {
                List<ResultDatabase> dbList = new List<ResultDatabase>();

                foreach (DatenbankManager db in datenbankListe)
                {
                    ResultDatabase rb = GetResultDatabase(db);
                    dbList.Add(rb);
                }
                return dbList;
            }
        }

		/// <summary>
		/// Copies a manager's state into a new ResultDatabase: the DB handle, each product name,
		/// one ResultConfig per view mode (config, program name, invisible classes), the file name
		/// and the active result type.
		/// </summary>
		public ResultDatabase GetResultDatabase(DatenbankManager dbMan)
		{
			ResultDatabase rb = new ResultDatabase();
			rb.DataBase = dbMan.DB;

			dbMan.ListProduktnamen.ForEach(pn => rb.Produktnamen.Add(pn));

			foreach (ViewModus vm in dbMan.ViewModi)
			{
				ResultConfig rc = new ResultConfig(vm.Config, vm.Programmname, vm.InvisibleKlassen);
				rb.ResultConfigs.Add(rc);
			}
			rb.Dateiname = dbMan.Dateiname;
			rb.ActiveResultType = dbMan.ActiveResultType;

			return rb;
		}

        /// <summary>
        /// The passed control must be a UcTreeView; the flags are copied onto it and it gets a back
        /// reference to this manager for its context menu and active-node handling.
        /// </summary>
        public void SetTreeViewControl(IUcTreeView uc_TreeView, bool isInterneDarstellung, string prefixActiveDbNode, bool isContextMenuItemInfo, bool isContextMenuItemCloseDb, bool isChangeActDbAllowed)
        {
            this.ucTreeView = uc_TreeView as UcTreeView;
            this.ucTreeView.IsInterneDarstellung = isInterneDarstellung;
            this.ucTreeView.PrefixActiveDbNode = prefixActiveDbNode;
            this.ucTreeView.IsContextMenuItemInfo = isContextMenuItemInfo;
            this.ucTreeView.IsContextMenuItemCloseDb = isContextMenuItemCloseDb;
            this.ucTreeView.IsChangeActiveDbAllowed = isChangeActDbAllowed;
            this.ucTreeView.ViewerManager = this;
        }

        /// <summary>
        /// Active database; it is replaced in SetzeAktuelleDatenbank and cleared directly in
        /// CloseDatabase.
        /// </summary>
        DatenbankManager aktuelleDatenbank = null;
        public DatenbankManager AktuelleDatenbank
        {
            get { return aktuelleDatenbank; }
        }

        /// <summary>
        /// Returns an empty string rather than null when nothing is active; SetActiveResultType
        /// tests this value with IsNullOrEmpty.
        /// </summary>
        public string ActiveDatabase
        {
            get 
            {
                if (aktuelleDatenbank != null)
                {
                    return aktuelleDatenbank.Dateiname;
                }
                return "";
            }
        }

        #endregion


        ////// Klassenelement Manager ///////
        private static ViewerManager manager = null;
        /// <summary>
        /// Returns the instance set by the constructor or GetInstance, and null before any instance
        /// exists.
        /// </summary>
        public static ViewerManager Manager
        {
            get 
            {
                if (manager != null)
                    return manager;

                new Exception("Use method GetInstance first.");
                return null;
            }
        }

        /// <summary>
        /// Gibt die einzige Instanz dieser Klasse zurück.
        /// </summary>
        public static ViewerManager GetInstance(string ConfigPath, string logfile)
        {
            // Only the first call creates an instance; later calls ignore both arguments and
            // return the existing one. Because the public constructor also assigns manager,
            // constructing directly replaces the shared instance.
            if (manager == null)
                manager = new ViewerManager(ConfigPath, logfile);
            return manager;
        }

        /// <summary>
        /// Open managers in opening order; the file name is the lookup key, and GetDatenbankManager
        /// takes the first match.
        /// </summary>
        internal List<DatenbankManager> datenbankListe = new List<DatenbankManager>();
        /// <summary>
        /// Every registered window across all databases; being a set, it holds no duplicates. The
        /// per-database lists are each manager's fensterListe.
        /// </summary>
        readonly System.Collections.Generic.HashSet<IUcManager> alleFenster = new System.Collections.Generic.HashSet<IUcManager>();

        public ViewerManager(string configPath, string logfile)
        {
            logFile = logfile;

            // Wichtig, damit manager vor dem Setzen der einzelnen Eigenschaften gesetzt ist
            manager = this;

            if (logfile != null)
                Logger.AddFile(this.logFile);

            // Static path also used by LoadSettings for the shipped settings file, so it is set
            // before any settings are loaded.
            DatenbankManager.PathConfigfiles = configPath;

            // laengsschnittHelper must exist before EvdaniaMap is assigned, because the
            // EvdaniaMap setter passes it to the new view.
            this.laengsschnittHelper = new LaengsschnittHelper();

            // In this mode OpenDatabase skips the SQLite conversion, and the net view instead of
            // the GIS view serves longitudinal sections and table selection.
            IsKosimViewer = false;
        }

        /// <summary>
        /// Read only when EvdaniaMap is assigned, and handed to the view built there.
        /// </summary>
        public C1SuperTooltip TooltipMap { get; set; }

        Gis.UI.EvdaniaMap evdaniaMap;
        public Gis.UI.EvdaniaMap EvdaniaMap 
        {
            get 
            { 
                return evdaniaMap; 
            }
            // Every assignment builds a new EvdaniaViewerView. TooltipMap must therefore be set
            // before the map, or the view gets whatever tooltip value is current at that moment.
            set 
            {
                evdaniaMap = value;
                // ViewManager, LaengsschnittNetzansicht and ShowTable use the view built here;
                // before the first assignment they get null.
                this.viewManager = new Gis.Viewer.EvdaniaViewerView(evdaniaMap, TooltipMap, this.laengsschnittHelper, this);
            }
        }

        /// <summary>
        /// Lädt und initialisiert Grafikobjekte
        /// z.B. HMiHydraulicModel, HMiDKellerAmpel
        /// </summary>
        public void LoadSettings()
        {
            // Ensures the settings folder exists and moves an old settings file into it only when
            // the new location has none. It then loads user settings and merges in the shipped
            // window settings on first start or after a version change. Example: on first start
            // Settings is null, so the shipped object is used whole; after an upgrade the user
            // object is kept and only Fenster, FrmViewerMain and Tabellenfenster are replaced.
            Exception exc = null;
            if (!Directory.Exists(Einstellungen.SaveDirectory))
                Directory.CreateDirectory(Einstellungen.SaveDirectory);

            // Wenn Einstellungen neu ist, bereits vorhandene verschieben
            if (!File.Exists(Einstellungen.SaveDirectory + "\\Einstellungen.config.xml") && File.Exists(Einstellungen.SaveDirectoryOld + "\\Einstellungen.config.xml"))
                File.Move(Einstellungen.SaveDirectoryOld + "\\Einstellungen.config.xml", Einstellungen.SaveDirectory + "\\Einstellungen.config.xml");

            // Load errors come back in exc instead of being thrown; they are only logged, and
            // Settings may stay null.
            Einstellungen.LoadFromFile(Einstellungen.SaveDirectory + "\\Einstellungen.config.xml", out Settings, out exc);
            if (exc != null)
                Logger.Log.Message(exc);

            //Auch bei erster Ausführung die Einstellungen aus der alten Datei übernehmen. ---> Sind in "Fenster", "FrmViewerMain", "Tabellenfenster" abgelegt
            string lastUsedVersion = Properties.Settings.Default.LastUsedVersion;
            string currentVersion = GetVersion();
            // Nur ausführen, wenn die Version aktualisiert wird!! Erst dann Altdaten mit Einstellungen.config übernehmen
            if(Settings == null || HelperClassGeneral.GetIsLastUsedProgramVersionOlder(lastUsedVersion, currentVersion))
            {
                Einstellungen einstellungen = null;
                Exception uebernommeneSettings = null;
                // Without settings of its own (first start) the shipped ones are taken whole.
                Einstellungen.LoadFromFile(DatenbankManager.PathConfigfiles + "\\Einstellungen.config.xml", out einstellungen, out uebernommeneSettings);
                // If the shipped file also fails to load, nothing is merged and Settings keeps
                // whatever the user load produced, possibly null.
                if (einstellungen != null)
                {
                    // The fallback comes first, so on first start the three assignments below copy
                    // the shipped values onto themselves.
                    Settings = Settings ?? einstellungen;
                    Settings.Fenster = einstellungen.Fenster;
                    Settings.FrmViewerMain = einstellungen.FrmViewerMain;
                    Settings.Tabellenfenster = einstellungen.Tabellenfenster;
                }
            }
            // Stored in the user settings; it is written to disk only when
            // Properties.Settings.Default.Save runs, as in CloseAllDatabases.
            Properties.Settings.Default.LastUsedVersion = GetVersion();
        }

        /// <summary>
        /// Uses the executing assembly (this library), not the entry assembly; a missing version
        /// gives "Name, " with nothing after it.
        /// </summary>
        public string GetVersion()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ", " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString();
        }

        /// <summary>
        /// Returns true at once, without touching the tree view, when the name is already active.
        /// Otherwise it searches the open managers and activates the first exact match. The result
        /// is true only when a match was found and a tree view is set, so a successful switch
        /// without a tree view still returns false; a null name matches nothing and returns false.
        /// </summary>
        public bool SetActiveDatabase(string database)
        {
            bool retVal = true;
            if (database != null && (aktuelleDatenbank != null && database.Equals(aktuelleDatenbank.Dateiname)))
                return true;

            bool isFound = false;
            foreach (DatenbankManager dbm in datenbankListe)
            {
                if (dbm.Dateiname.Equals(database))
                {
                    isFound = true;

                    SetzeAktuelleDatenbank(dbm);
                    break;
                }
            }

            if (isFound && ucTreeView != null)
            {
                ucTreeView.MarkActiveDatabase();
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Gives an empty list when nothing is active, otherwise the active manager's
        /// ResultTypeList.
        /// </summary>
        public List<string> GetResultTypeList()
        {
            List<string> result = new List<string>();

            if (aktuelleDatenbank != null)
            {
                result = aktuelleDatenbank.ResultTypeList;
            }

            return result;
        }

        /// <summary>
        /// Null when no database is active.
        /// </summary>
        public string GetResultFunction()
        {
            if (aktuelleDatenbank != null)
            {
                return aktuelleDatenbank.ResultFunction;
            }
            return null;
        }

        /// <summary>
        /// Null when no database is active.
        /// </summary>
        public string GetResultFunctionKuerzel()
        {
            if (aktuelleDatenbank != null)
            {
                return aktuelleDatenbank.ResultFunctionKuerzel;
            }
            return null;
        }

        /// <summary>
        /// Null, not an empty dictionary, when no database is open; keys are file names, and
        /// Dictionary.Add throws ArgumentException if two managers share one.
        /// </summary>
        public Dictionary<string, List<string>> ResultTypeLists
        {
            get
            {
                if (datenbankListe.Count == 0)
                {
                    return null;
                }

                Dictionary<string, List<string>> resultTypeLists = new Dictionary<string, List<string>>();
                foreach (DatenbankManager dbMgr in datenbankListe)
                {
                    resultTypeLists.Add(dbMgr.Dateiname, dbMgr.ResultTypeList);
                }
                return resultTypeLists;
            }
        }

        /// <summary>
        /// Empty string when no database is active.
        /// </summary>
        public string ActiveResultType
        {
            get
            {
                if (aktuelleDatenbank != null)
                {
                    return aktuelleDatenbank.ActiveResultType;
                }

                return "";
            }
        }

        /// <summary>
        /// The return value only reports whether an active file name exists. SetProdukt is still
        /// called whenever a manager is active, including a placeholder whose name is empty, and
        /// its outcome is not returned.
        /// </summary>
        public bool SetActiveResultType(string Produktname)
        {
            bool retVal = true;
            if (string.IsNullOrEmpty(this.ActiveDatabase))
            {
                retVal = false;
            }

            if (aktuelleDatenbank != null)
            {
                aktuelleDatenbank.SetProdukt(Produktname);
            }

            return retVal;
        }

        /// <summary>
        /// Exact, case-sensitive match on the file name; returns the first match or null.
        /// </summary>
        DatenbankManager GetDatenbankManager(string dbName)
        {
            foreach (DatenbankManager dbm in datenbankListe)
            {
                if (dbm.Dateiname == dbName)
                    return dbm;
            }
            return null;
        }

        /// <summary>
        /// Dekonstruktion: 
        /// - Freigabe der Ressourcen (Tabellen, Datenbank) ---> done in Close() der DatenbankManager
        /// manuell gesteuerten Code freigeben
        /// </summary>
        public void CloseDatabase(List<string> listDatabases)
        {
            // Messages for names that are missing on disk or not open are collected here while
            // each name is resolved.
            StringBuilder closeDbLog = new StringBuilder();
            closeDbLog.Append("CloseDatabase(List<string> listDatabases)\n");
            List<DatenbankManager> dbList = new List<DatenbankManager>();

            foreach (string db in listDatabases)
            {
                FileInfo fi = new FileInfo(db);
                // A missing file is only logged; a name that is still open is closed below even
                // when its file is gone.
                if (fi == null || !File.Exists(fi.FullName))
                {
                    closeDbLog.Append("ERROR invalid path: " + db + "\n");
                }

                bool found = false;
                foreach (DatenbankManager currentDb in datenbankListe)
                {
                    if (currentDb.Dateiname.Equals(db))
                    {
                        found = true;
                        dbList.Add(currentDb);
                        break;
                    }
                }
                if (!found)
                {
                    closeDbLog.Append("ERROR Db is not open: " + db + "\n");
                }
            }

            // The second pass closes the resolved managers, so the first pass never removes from
            // datenbankListe while iterating it.
            if (dbList.Count > 0)
            {
                foreach (DatenbankManager dbMgr in dbList)
                {
                    if (aktuelleDatenbank != null)
                    {
                        if (dbMgr.Dateiname.Equals(aktuelleDatenbank.Dateiname))
                        {
                            // Clearing the active database here means the later
                            // SetzeAktuelleDatenbank call does not save the view of a database
                            // that is being closed.
                            aktuelleDatenbank = null;
                        }
                    }

                    datenbankListe.Remove(dbMgr);
                    dbMgr.Close();

                    closeDbLog.Append(dbMgr.Dateiname + "\n");
                }
            }
         
            // Runs even when nothing was closed; with a null argument it re-enters
            // OpenDatabase(null) and a placeholder manager becomes active.
            this.SetzeAktuelleDatenbank(null);

            GC.Collect();
        }

        public void CloseAllDatabases()
        {
            // The names are copied first because CloseDatabase removes entries from
            // datenbankListe, and removing while enumerating it directly would throw
            // InvalidOperationException.
            List<string> dbList = new List<string>();
            foreach (DatenbankManager dbMgr in datenbankListe)
            {
                dbList.Add(dbMgr.Dateiname);
            }

            CloseDatabase(dbList);

            // Persists the user settings, including the LastUsedVersion set in LoadSettings.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Nur hierüber dürfen Datenbanken geöffnet werden. 
        /// Update im TreeViewControl über Event möglich
        /// </summary>
        /// <param name="listDatabases">Liste von Dateinamen (Schlüssel)</param>
        /// <returns></returns>
        public bool OpenDatabase(List<string> listDatabases)
        {
            // Returns false only for a null list; otherwise true whatever each single open does,
            // so callers must check the managers themselves.
            bool bRet = true;

            if (listDatabases == null)
                return false;

            foreach (string db in listDatabases)
            {
                this.OpenDatabase(db);                
            }
            return bRet;
        }
        public string GetTreeViewName(string fileName)
        {
            // Tree node label: the file name without folder, with the extension removed only for
            // ".idbr" and ".idbm" (case-sensitive). Example: "C:\data\net.idbm" gives "net", while
            // "net.txt" stays "net.txt".
            FileInfo fi = new FileInfo(fileName);
            string tvsTag = fi.Name;
            if (fileName.EndsWith(".idbr") || fileName.EndsWith(".idbm"))
            {
                tvsTag = Path.ChangeExtension(tvsTag, null);
            }

            return tvsTag;
        }

        public DatenbankManager OpenDatabase(string db)
        {
            // A null name installs an unopened placeholder as active and returns it.
            if (db == null)
            {
                this.SetzeKeineAktuelleDatenbank();
                return this.aktuelleDatenbank;
            }

            // An already open database is only activated again and returned; no second manager is
            // created.
            DatenbankManager dbm = GetDatenbankManager(db);
            if (dbm != null)
            {
                this.SetActiveDatabase(db);
                return dbm;
            }

            // Das ist unangenehm, wenn im KOSIM-Viewer geladen wird und auch im HE-Viewer läuft, 
            // dann werden ggf. alle Schemas in der Datenbank hinzugefügt.
            ExtranSystem system = new ExtranSystem();

            bool canOpenDb = true;
            bool hideMessageBox = false;
            // Conversion runs only with SQLite as the default manager type and outside that viewer
            // mode; after a successful conversion the manager's message boxes are suppressed.
            if (DirectDatabase.DefaultDbManagerType == EnumDbManagerType.SQLite && !this.IsKosimViewer)
            {
                canOpenDb = system.UpdateToSqliteIfFirebird(db, true, false, true);
                hideMessageBox = canOpenDb;
            }

            // If conversion fails, the placeholder becomes active and is returned instead of an
            // opened database.
            if (!canOpenDb)
            {
                this.SetzeKeineAktuelleDatenbank();
                return this.aktuelleDatenbank;
            }

            // Workaround für die neue Ergebnisdatenablage in Kanaldatenbank
            if (!File.Exists(db))
            {
                // Es liegt Ergebnisdatenbank vor. Dann auf Kanaldatenbank umstellen.
                if (File.Exists(Path.ChangeExtension(db, "idbm")))
                {
                    // Example: "x.idbr" does not exist but "x.idbm" does, so "x.idbm" is opened;
                    // .idbm is tried before .idbr.
                    db = Path.ChangeExtension(db, "idbm");
                }
                // Es liegt Kanaldatenbank vor. Dann auf ggf. nicht vorhandene Ergebnisdatenbank umstellen.
                else if (File.Exists(Path.ChangeExtension(db, "idbr")))
                {
                    db = Path.ChangeExtension(db, "idbr");
                }
            }

            // Create db manager
            DatenbankManager dbManager = new DatenbankManager(this.ucTreeView);
            dbManager.AllowMessageBox = !hideMessageBox; 
            dbManager.Open(db);

            // A failed open returns the unopened manager without adding it to the list or changing
            // the active database, so callers must test IsOpen.
            if (!dbManager.IsOpen) // OpenDatabase returns on error
            {
                return dbManager;
            }

            // Added before SetActiveDatabase because that method searches datenbankListe for the
            // name.
            datenbankListe.Add(dbManager);
 
            // Uses db after the extension fallback, which may differ from the name passed in.
            SetActiveDatabase(db);

            // aktive Datenbank anwählen

            if (aktuelleDatenbank != null && aktuelleDatenbank.Basename.Length > 0 && ucTreeView != null)
            {
                // Selects the tree node whose tag refers to a manager with the active file name,
                // and stops at the first one.
                foreach (TreeNode tn in ucTreeView.treeViewControl.Nodes)
                {
                    NodeTag tnTag = NodeTag.GetTag(tn);
                    IDatenbankManager dbMgr = tnTag.DbManager;
                    if (dbMgr != null)
                    {
                        if (dbMgr.Dateiname.Equals(aktuelleDatenbank.Dateiname))
                        {
                            ucTreeView.treeViewControl.SelectedNode = tn;
                            break;
                        }
                    }
                }
            }

            // Standard coloring of the net is applied only when a main form exists.
            if (mainForm != null)
                NetzEinfaerben.StandardEinfaerbung();

            return dbManager;
        }
        /// <summary>
        /// After this call an active manager object always exists, even without a file. Trace:
        /// SetzeAktuelleDatenbank(null) calls OpenDatabase(null), which calls this method, which
        /// calls SetzeAktuelleDatenbank with a non-null manager, so the recursion ends.
        /// </summary>
        private void SetzeKeineAktuelleDatenbank()
        {
            DatenbankManager dbm = new DatenbankManager(this.ucTreeView);
            dbm.Open(null);
            this.SetzeAktuelleDatenbank(dbm);
        }

        public void SetProduktSelected(string produktname)
        {
            if (this.mainForm != null)
            {
                this.mainForm.SetProduktSelected(produktname);
            }
            else
            {
                // Without a main form this member always throws.
                throw new NotImplementedException("mainForm.SetProduktSelected(produktname);");
            }
        }

        /// <summary>
        /// Requires an active database. Order: remove it from the list, keep a reference, let
        /// SetzeAktuelleDatenbank(null) save its view and install the placeholder, clear the map
        /// layers in the matching entry-assembly case, and only then close it.
        /// </summary>
        public void FileClose()
        {
            datenbankListe.Remove(this.AktuelleDatenbank);
            DatenbankManager dbm = this.AktuelleDatenbank;

            this.SetzeAktuelleDatenbank(null);
            if (this.IsHeViewerStarted)
            {
                this.viewManager?.LayerManager?.ClearContent(false, false);
            }
            dbm.Close();

            GC.Collect();
        }

        /// <summary>
        /// Returns the live internal list, not a copy.
        /// </summary>
        public List<DatenbankManager> DatenbankListe { get { return datenbankListe; } }

        /// <summary>
        /// Used only when no main form is set, to tell the host which file is active (empty string
        /// for none).
        /// </summary>
        private SetGuiForActiveDatabase setGuiForActiveDatabase;
        /// <summary>
        /// Delegate Wird z.B. in KOSIM.HandyReporter gesetzt, um die Funktionalität des Hauptmenüs auf Informationen aus den ViewModi zugreifen zu lassen (vergleich quasi die Property IsHandyreporterDblSelected)
        /// </summary>
        public SetGuiForActiveDatabase DelegateSetGuiForActiveDatabase
        {
            set { setGuiForActiveDatabase = value; }
        }

        /// <summary>
        /// Switches the active database and propagates the change. With a main form it first saves
        /// the coloring-button state and view of the outgoing database. Reselecting the same
        /// non-null database only refreshes the error status label. A null argument clears the
        /// remembered curve and re-enters OpenDatabase(null), which installs the placeholder.
        /// </summary>
        internal void SetzeAktuelleDatenbank(DatenbankManager db)
        {
            if (this.mainForm != null)
            {
                if (this.AktuelleDatenbank != null && this.mainForm.Netzansicht != null)
                {
                    this.AktuelleDatenbank.IsBtnEinfaerbungenAnzeigenOn = this.mainForm.IsBtnEinfaerbungenAnzeugenOn;
                    this.AktuelleDatenbank.SaveView(this.mainForm.Netzansicht);
                }

                if (this.AktuelleDatenbank == db && db != null)
                {
                    this.mainForm.UpdateLabelFehlerStatus();
                    return;
                }
            }

            this.aktuelleDatenbank = db;
            if (aktuelleDatenbank == null)
            {
                UcShowGraph.setGemerkteGanglinieNull();
                this.OpenDatabase((string)null);
            }

            if (this.mainForm != null)
            {
                // The main form takes precedence; the delegate is called only when there is no
                // main form.
                this.mainForm.SetzeAktuelleDatenbank(db);
            }
            else if (this.setGuiForActiveDatabase != null)
            {
                if (db != null)
                {
                    this.setGuiForActiveDatabase(db.Dateiname);
                }
                else
                {
                    this.setGuiForActiveDatabase("");
                }
            }

            // Recoloring runs only for databases with colored net objects. The color maps for
            // nodes, edges, single areas, catchment areas and street inlets are pushed to the
            // layer manager, which is then repainted. The saved toggle state is restored
            // afterward. The cast throws InvalidCastException if LayerManager is not a
            // ViewerLayerManager.
            if (db != null && db.HatNetzObjekteMitColor)
            {
                ((ViewerLayerManager)this.ViewManager?.LayerManager)?.Einfaerben(db.DictKnotenFarbe, db.DictKantenFarbe, db.DictEinzelflaechenFarbe, db.DictEinzugsflaechenFarbe, db.DictStrassenablaeufeFarbe, false);
                this.ViewManager?.LayerManager?.Einfaerben();
                this.mainForm?.ToggleShowEinfaerbungen(db.IsBtnEinfaerbungenAnzeigenOn);
            }
        }

        /// <summary>
        /// Null without a main form.
        /// </summary>
        internal NetzansichtView Netzansicht
        {
            get 
            {
                if (this.mainForm != null)
                    return this.mainForm.Netzansicht;
                return null;
            }
        }

        /// <summary>
        /// In that viewer mode the main form's net view is used (null without a main form),
        /// otherwise the GIS view, which is null until EvdaniaMap is set.
        /// </summary>
        internal Gui.Controls.IEvdaniaLaengsschnittNetzansicht LaengsschnittNetzansicht
        {
            get
            {
                if (this.IsKosimViewer)
                {
                    return Netzansicht;
                }
                return ViewManager;
            }

        }

        /// <summary>
        /// Adds the window to the list of the open database named by f.Database, avoiding
        /// duplicates there. It is always added to the global set, even when the database is not
        /// open.
        /// </summary>
        public void AddWindow(IUcManager f)
        {
            DatenbankManager db = GetDatenbankManager(f.Database);
            if (db != null)
            {
                if (!db.fensterListe.Contains(f))
                {
                    db.fensterListe.Add(f);
                }
            }

            alleFenster.Add(f);

        }

        /// <summary>
        /// Mirror of AddWindow: removes the window from its database's list when that database is
        /// open, and always from the global set.
        /// </summary>
        public void RemoveWindow(IUcManager f)
        {
            DatenbankManager db = GetDatenbankManager(f.Database);
            if (db != null)
            {
                db.fensterListe.Remove(f);
            }

            alleFenster.Remove(f);
        }

        /// <summary>
        /// Returns the live set, so callers see and can change the registrations directly.
        /// </summary>
        public HashSet<IUcManager> GetFensterliste()
        {
            return alleFenster;
        }

        /// <summary>
        /// Methode zum schliessen aller geöffneten Fenster
        /// zu schliessende Fenster unterscheiden sich zu MA-Fenstern, die sich im Hintergrund schliessen
        /// </summary>
        public void CloseAllWindows()
        {                                             
             // Iterates a copy so that the loop is not affected if closing a window changes
             // alleFenster.
             List<IUcManager> lst = new List<IUcManager>(alleFenster);
             lst.ForEach(f =>
             {
                 if (f != null)
                     f.Close();
             });

            foreach (DatenbankManager dbMgr in datenbankListe)
            {
                List<IUcManager> lst_db = new List<IUcManager>(dbMgr.fensterListe);
                lst_db.ForEach(f =>
                {
                    if (f != null)
                        f.Close();
                });
                dbMgr.fensterListe.Clear(); 
                // Drains the form list from the front; disposed or null entries are removed
                // without calling Close.
                while (dbMgr.alleForms.Count > 0)
                {
                    if (dbMgr.alleForms[0] != null && !dbMgr.alleForms[0].IsDisposed)
                        dbMgr.alleForms[0].Close();
                    dbMgr.alleForms.RemoveAt(0);
                }
            }

            alleFenster.Clear();
        }

        Cursor cursor = Cursors.Default;

        /// <summary>
        /// Reads and writes go to the main form when one exists; otherwise to the local field,
        /// which starts as Cursors.Default.
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                if (mainForm != null)
                    return mainForm.Cursor;
                return cursor;
            }
            set
            {
                if (mainForm != null)
                    mainForm.Cursor = value;
                else
                    cursor = value;
            }
        }

        Icon icon = null;

        /// <summary>
        /// The getter prefers the main form's icon, but the setter only stores the local field, so
        /// a value set here is returned only while no main form exists.
        /// </summary>
        public Icon Icon
        {
            get
            {
                if (mainForm != null)
                    return ((HEManagerInterface.IFrmMain)mainForm).Icon;
                return icon;
            }
            set
            {
                icon = value;
            }
        }

        /// <summary>
        /// Passes the recent-files list to both main form methods; it does nothing without a main
        /// form.
        /// </summary>
        public void SetLastFiles()
        {
            if (mainForm != null)
            {
                mainForm.SetLastFiles(Properties.Settings.Default.MRU);
                mainForm.SetLastFilesv2(Properties.Settings.Default.MRU);
            }
        }

        /// <summary>
        /// Falls back to the form set through Form when there is no main form; if neither exists,
        /// nothing happens.
        /// </summary>
        internal void ActivateMainForm()
        {

            if (mainForm != null)
            {
                mainForm.Activate();
            }
            else
            {
                if (form != null)
                    form.Activate();
            }
        }

        /// <summary>
        /// Only used when there is no main form; per its summary it is set only for hosts with
        /// docking tabs.
        /// </summary>
        Form form;
        /// <summary>
        /// Nur gesetzt wenn Form mit DockingTabs
        /// </summary>
        public Form Form
        {
            get
            {
                if (mainForm != null)
                    return mainForm.GetForm();
                return form;
            }
            set
            {
                form = value;
            }
        }

        /// <summary>
        /// Without a main form this member always throws.
        /// </summary>
        internal C1DockingTab DockTabVorlage
        {
            get
            {
                if (mainForm != null)
                    return mainForm.DockTabVorlage;
                throw new NotImplementedException("mainForm.DockTabVorlage");
            }
        }

        /// <summary>
        /// Without a main form this member always throws.
        /// </summary>
        internal C1CommandDock DockBottom
        {
            get
            {
                if (mainForm != null)
                    return mainForm.DockBottom;
                throw new NotImplementedException("mainForm.DockBottom");
            }
        }

        /// <summary>
        /// True when there is no main form; otherwise the main form's setting.
        /// </summary>
        internal bool IsGLmitKonstanten
        {
            
            get
            {
                return (mainForm == null || mainForm.IsGLmitKonstanten);
            }
        }

        /// <summary>
        /// Without a main form this member always throws.
        /// </summary>
        internal void Toggle0KoordsIgnoreChecked(bool isChecked)
        {
            if (mainForm != null)
            {
                mainForm.Toggle0KoordsIgnoreChecked(isChecked);
            }
            else
                throw new NotImplementedException(" mainForm.Toggle0KoordsIgnoreChecked(isChecked)");
        }

        /// <summary>
        /// Without a main form this member always throws.
        /// </summary>
        internal bool IsZoomToolOn
        {
            get
            {
                if (mainForm != null)
                    return mainForm.IsZoomToolOn;
                throw new NotImplementedException("mainForm.IsZoomToolOn");
            }
        }

		#region IViewerManager
		/// <summary>
		/// Silently does nothing without a main form.
		/// </summary>
		public void SetLabelAnzahlText(string text)
        {
            if (mainForm != null)
            {
                mainForm.SetLabelAnzahlText(text);
            }
        }

        /// <summary>
        /// Silently does nothing without a main form.
        /// </summary>
        public void SetInfoText(string text)
        {
            if (mainForm != null)
            {
                mainForm.SetInfoText(text);
            }
        }

        #region ShowReportAssistant

        public void ShowIDBFInfoDialog()
        {
        }

        /// <summary>
        /// Uses the given database or else the active one, and returns false when neither exists.
        /// Missing report settings are created first, so the dialog always receives some. The
        /// dialog is modal; any exception is shown in a message box and logged, and the result is
        /// false. Otherwise true is returned once the dialog closes, whatever the user chose there.
        /// </summary>
        public bool ShowReportAssistant(DatenbankManager datenbank, ViewModus viewModus = null)
        {
            DatenbankManager CreateFromDatenbank = datenbank ?? AktuelleDatenbank;
            bool ok = true;

            if (CreateFromDatenbank == null)
            {
                return false;
            }

            if (CreateFromDatenbank.Reporteinstellungen == null)
            {
                CreateFromDatenbank.Reporteinstellungen = new ReportEinstellung();
            }

            try
            {
                FrmReportManager reportAssistant = new FrmReportManager(CreateFromDatenbank, viewModus);

                reportAssistant.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Logger.Log.Message(ex);
                ok = false;
            }

            return ok;
        }

        /// <summary>
        /// Uses the active database and no view mode.
        /// </summary>
        public bool ShowReportAssistant()
        {
            return this.ShowReportAssistant(null, null);
        }
        #endregion

        /// <summary>
        /// Returns null when Db names no open database. A caller-supplied manager that is not an
        /// IUcManagerCore switches the shared UcBasis.ucUseStandard to floating while the control
        /// is built, and the old value is restored right after.
        /// </summary>
        public UserControl ShowTable(string tableName, string Db, string titel, bool table, IUcManager ucManager)
		{
			DatenbankManager db = GetDatenbankManager(Db);
			bool bUseDefaultUcManagerCore = ucManager != null && !(ucManager is IUcManagerCore);
			UcShowTable ucShowTable = null;

			if (db != null)
			{
				SelectionTabelleNetz selTabNetz = null;
				if (Netzansicht != null)
				{
					// A selection link to the net view exists only with a main form net view; in
					// that viewer mode it gets no GIS view.
					selTabNetz = new SelectionTabelleNetz(Netzansicht, IsKosimViewer? null: ViewManager);
				}
				eUcUse ucUseOld = UcBasis.ucUseStandard;
				if (bUseDefaultUcManagerCore)
					UcBasis.ucUseStandard = eUcUse.ucFloating;
				// The last argument chooses between table mode ("Tabelle") and view mode
				// ("Ansicht").
				ucShowTable = db.ShowTable(tableName, titel, table ? "Tabelle" : "Ansicht", selTabNetz);

				if (bUseDefaultUcManagerCore)
					UcBasis.ucUseStandard = ucUseOld;

				if (ucShowTable != null)
				{
					ucShowTable.Database = Db;

					ucShowTable.PlaceUserControl();// adds this.UcManager to ManagerListLoadedAfterMouseOverFromView when not yet set

					// The caller's manager is attached only when placement left the control
					// without one, and its caption is then refreshed.
					if (ucShowTable.UcManager == null)
					{
						if (ucManager != null)
							ucShowTable.UcManager = ucManager;

						if (ucManager != null) ucManager.SetCaption();
					}
				}

				db.fensterListe.Add(ucShowTable);
			}

			return ucShowTable;
		}

        /// <summary>
        /// Returns null for a database that is not open, a curve name with no match, or a first
        /// data table that is missing or empty. As in ShowTable, a non-core manager causes floating
        /// placement while the control is built. Here the caller's manager is attached before
        /// PlaceUserControl, whereas ShowTable attaches it afterward.
        /// </summary>
        public UserControl ShowCurve(string elementName, ElementType elementType, string variable2Name, string curve, string Db, IUcManager ucManager)
        {
            DatenbankManager db = GetDatenbankManager(Db);
            bool bUseDefaultUcManagerCore = ucManager != null && !(ucManager is IUcManagerCore);

            if (db != null)
            {
                // Infos über den Element Typen holen
                int iElementtypNummer;
                bool? isKnoten;
                string tabelle;
                ElementType2ElementtypNummer(elementType, out iElementtypNummer, out isKnoten, out tabelle);

                // Alle Ganglinien dieses Datenbankmanagers holen
                // Für alle Ganglinien überprüfen, ob zu diesem Typen passt
                System.Collections.Generic.List<System.Xml.XmlNode> diagramme = null;
                // Types mapped to nodes use the node diagrams and all others the edge diagrams,
                // including unknown types, which the mapper reports as edges. Rural areas, whose
                // node flag is null, use their own list.
                if (isKnoten.HasValue)
                {
                    diagramme = (isKnoten.Value) ? db.GetListeAllerKnotenDiagramme() : db.GetListeAllerKantenDiagramme();
                }
                else if(elementType == ElementType.RuralArea) // AG-Ganglinien stehen abhängig von ggf. vorhandenen "EXTG.DownstreamID"-Index in GanglinieAussengebiete oder GanglinieAussengebieteIndex
                {
                    diagramme = db.GetListeAllerAgDiagramme();
                }

                if (diagramme == null)
                {
                    return null;
                }
                
                System.Xml.XmlNode diagramm = null;
                foreach (System.Xml.XmlNode d in diagramme)
                {
                    // Matching is on the exact internal name given as curve; the first match wins.
                    string gID = d.Attributes.GetNamedItem("InternerName").InnerText;
                    if (gID == curve)
                    {
                        diagramm = d;
                        break;
                    }
                }
                if (diagramm == null)
                {
                    return null;
                }

                List<DataTable> dtLST_TabellenGL = FrmSelectGraph.ReadGanglinienTables(diagramm, elementName, null);
                if (dtLST_TabellenGL.Count == 0)
                {
                    return null;
                }
                if (dtLST_TabellenGL[0].Rows.Count == 0)
                {
                    return null;
                }

                eUcUse ucUseOld = UcBasis.ucUseStandard;
                if (bUseDefaultUcManagerCore)
                    UcBasis.ucUseStandard = eUcUse.ucFloating;

                UcShowGraph diag = new UcShowGraph(dtLST_TabellenGL, elementName, null, db.Basename,
                    false, diagramm, iElementtypNummer, db);


                if (bUseDefaultUcManagerCore)
                    UcBasis.ucUseStandard = ucUseOld;

    			if (diag.UcManager == null)
                {
                    diag.UcManager = ucManager;
                }

                diag.PlaceUserControl(); // adds this.UcManager to ManagerListLoadedAfterMouseOverFromView when not yet set

                if (ucManager != null) ucManager.SetCaption();

                return diag;
            }
            return null;
        }

        /// <summary>
        /// Works without any open database: a temporary view mode and manager are filled from the
        /// configuration for resultType. An unknown element type (number -1) or an empty resultType
        /// gives an empty list.
        /// </summary>
        public List<string> GetCurveList(ElementType elementtyp, string resultType)
        {
            List<string> v = new List<string>();

            // Infos über den Elementtypen holen
            int iElementtypNummer;
            bool? isKnoten;
            string tabelle;
            this.ElementType2ElementtypNummer(elementtyp, out iElementtypNummer, out isKnoten, out tabelle);

            if(iElementtypNummer == -1)
            {
                return v;
            }

            if (String.IsNullOrEmpty(resultType))
            {
                return v;
            }

            // ViewModus
            ViewModus viewmodus = new ViewModus();
            DatenbankManager db = new DatenbankManager(null);
            db.ReadConfig(viewmodus, resultType);

            // Alle Ganglinien dieses Datenbankmanagers holen
            // Für alle Ganglinien überprüfen, ob zu diesem Typen passt
            System.Collections.Generic.List<System.Xml.XmlNode> diagramme = null;
            if (isKnoten.HasValue)
            {
                diagramme = db.GetListeAllerDiagramme(viewmodus, isKnoten.Value);
            }
            else if (elementtyp == Evdania.Viewer.ManagerInterface.ElementType.RuralArea) // AG-Ganglinien stehen abhängig von ggf. vorhandenen "EXTG.DownstreamID"-Index in GanglinieAussengebiete oder GanglinieAussengebieteIndex
            {
            diagramme = db.GetListeAllerAgDiagramme();
            }

            // Example for Weir (number 1, table "WEHR"): ElementtypNummer="1" is included,
            // ElementtypNummerAusnahme="1" is excluded and "0" is included, and a diagram with
            // neither attribute is included only if it has a FilterElementtyp child with
            // Elementtyptabelle="WEHR".
            foreach (System.Xml.XmlNode n in diagramme)
            {
                // 1. Möglichkeit: Ganglinienfilter nach ElementtypNummer
                System.Xml.XmlNode nodeElementtypNummer = n.Attributes.GetNamedItem("ElementtypNummer");
                if (nodeElementtypNummer != null)
                {
                    if (nodeElementtypNummer.InnerText == iElementtypNummer.ToString())
                    {
                        v.Add(n.Attributes.GetNamedItem("InternerName").InnerText);
                    }
                }
                else
                {
                    // 2. Möglichkeit: Ganglinienfilter nach (neuem, ab Bibliotheksstand "v-10.5.8-20" nur in Standarddateien enthaltenem) Attribut "ElementtypNummerAusnahme"
                    nodeElementtypNummer = n.Attributes.GetNamedItem("ElementtypNummerAusnahme");
                    if (nodeElementtypNummer != null)
                    {
                        if (nodeElementtypNummer.InnerText != iElementtypNummer.ToString())
                        {
                            v.Add(n.Attributes.GetNamedItem("InternerName").InnerText);
                        }
                    }
                    else
                    {
                        // 3. Möglichkeit: Ganglinienfilter nach ElementtypTabelle
                        if (n.SelectSingleNode(string.Format("FilterElementtyp[@Elementtyptabelle=\"{0}\"]", tabelle)) != null)
                        {
                            v.Add(n.Attributes.GetNamedItem("InternerName").InnerText);
                        }
                    }
                }
            }

            return v;
        }

        /// <summary>
        /// False when no database is active; otherwise the result of the active manager's
        /// ShowGanglinien.
        /// </summary>
        public bool ShowCurveManager(GetUcManager ucManagerDelegate)
        {
            return aktuelleDatenbank != null && aktuelleDatenbank.ShowGanglinien(ucManagerDelegate);
        }

        /// <summary>
        /// Zum Umrechnen der im TN_POINT_TYP angegebenen Knotentypen in die entsprechenden
        /// Elementtypnummern, die wir sonst in den Deklarationen der Variablen sehen
        /// </summary>
        /// <param name="elementtyp">Knotentyp, gemäß des im KK Steuergefäß beschriebenen Musters</param>
        /// <param name="nummer"></param>
        /// <param name="IsKnoten"></param>
        private void ElementType2ElementtypNummer(ElementType elementtyp, out int nummer, out bool? IsKnoten, out string tabelle)
        {
            // Edge types are numbered 0 to 7 and node types 0 to 3, so numbers overlap (Pipe and
            // Manhole are both 0). The node flag decides which diagram list they refer to. Rural
            // areas get 0 with a null flag, and unknown types get -1, false and no table.
            switch (elementtyp)
            {
                case ElementType.Pipe:
                    nummer = 0;
                    IsKnoten = false;
                    tabelle = "ROHR";
                    break;
                case ElementType.Weir:
                    nummer = 1;
                    IsKnoten = false;
                    tabelle = "WEHR";
                    break;
                case ElementType.Pump:
                    nummer = 2;
                    IsKnoten = false;
                    tabelle = "PUMPE";
                    break;
                case ElementType.Orifice:
                    nummer = 3;
                    IsKnoten = false;
                    tabelle = "GRUNDSEITENAUSLASS";
                    break;
                case ElementType.Valve:
                    nummer = 4;
                    IsKnoten = false;
                    tabelle = "SCHIEBER";
                    break;
                case ElementType.QController:
                    nummer = 5;
                    IsKnoten = false;
                    tabelle = "QREGLER";
                    break;
                case ElementType.HController:
                    nummer = 6;
                    IsKnoten = false;
                    tabelle = "HREGLER";
                    break;
                case ElementType.Throttle:
                    nummer = 7;
                    IsKnoten = false;
                    tabelle = "DROSSEL";
                    break;
                case ElementType.Manhole:
                    nummer = 0;
                    IsKnoten = true;
                    tabelle = "SCHACHT";
                    break;
                case ElementType.Basin:
                    nummer = 1;
                    IsKnoten = true;
                    tabelle = "SPEICHERSCHACHT";
                    break;
                case ElementType.Outlet:
                    nummer = 2;
                    IsKnoten = true;
                    tabelle = "AUSLASS";
                    break;
                case ElementType.Soakaway:
                    nummer = 3;
                    IsKnoten = true;
                    tabelle = "VERSICKERUNGSELEMENT";
                    break;
                case ElementType.RuralArea:
                    nummer = 0;
                    IsKnoten = null;
                    tabelle = "AUSSENGEBIET";
                    break;
                default:
                    nummer = -1;
                    IsKnoten = false;
                    tabelle = null;
                    break;
            }
        }

        private bool IsKnoten(ElementType elementtyp)
        {
            // Same node and edge split as ElementType2ElementtypNummer, but with no rural-area
            // case, so that type and unknown types throw.
            switch (elementtyp)
            {
                case ElementType.Pipe:
                    return false;
                case ElementType.Weir:
                    return false;
                case ElementType.Pump:
                    return false;
                case ElementType.Orifice:
                    return false;
                case ElementType.Valve:
                    return false;
                case ElementType.QController:
                    return false;
                case ElementType.HController:
                    return false;
                case ElementType.Throttle:
                    return false;
                case ElementType.Manhole:
                    return true;
                case ElementType.Basin:
                    return true;
                case ElementType.Outlet:
                    return true;
                case ElementType.Soakaway:
                    return true;
                default:
                    throw new NotImplementedException("UnknownElementType");
            }
        }
        #endregion

#region Ausertungsfenster Massendaten und Maximaldaten
        /// <summary>
        /// Kept so that repeated calls reuse one open dialog. Once the dialog has been closed and
        /// disposed, Show throws ObjectDisposedException and a new instance replaces it. A
        /// minimized dialog is restored and then brought to front.
        /// </summary>
        private FrmMassenauswertg dialogMassenauswertung;
        public void ShowMassDataAnalysis()
        {

            // Reinitialisieren, im Fall, das Dialog geschlossen worden ist.
            if (dialogMassenauswertung == null)
            {
                dialogMassenauswertung = new FrmMassenauswertg();
            }

            try
            {
                dialogMassenauswertung.Show();
            }
            catch (ObjectDisposedException)
            {
                dialogMassenauswertung = new FrmMassenauswertg();
                dialogMassenauswertung.Show();
            }
            if (dialogMassenauswertung.WindowState == FormWindowState.Minimized)
            {
                dialogMassenauswertung.WindowState = FormWindowState.Normal;
            }

            dialogMassenauswertung.Activate();
        }

        /// <summary>
        /// Same reuse, recreate-on-dispose and restore handling as the mass-data dialog.
        /// </summary>
        private FrmMaximalauswertg dialogMaximalauswertung;
        public void ShowMaximumDataAnalysis()
        {
            if (dialogMaximalauswertung == null)
            {
                dialogMaximalauswertung = new FrmMaximalauswertg();
            }

            try
            {
                dialogMaximalauswertung.Show();
            }
            catch (ObjectDisposedException)
            {
                dialogMaximalauswertung = new FrmMaximalauswertg();

                dialogMaximalauswertung.Show();
            }
            if (dialogMaximalauswertung.WindowState == FormWindowState.Minimized)
            {
                dialogMaximalauswertung.WindowState = FormWindowState.Normal;
            }

            dialogMaximalauswertung.Activate();
        }

        public void ShowErgebnisvergleich()
        {
            // A new modal dialog on every call, using this manager's icon.
            Form vergleich = new FrmErgebnisvergleich();
            vergleich.Icon = this.Icon;
            vergleich.ShowDialog();
        }

		/// <summary>
		/// Compares tableName between dbManager and dbVergleich, showing only short deviations.
		/// With a MasterDetail definition for the table in the view config, joined master and
		/// detail data are read only when MergeBy is non-empty; otherwise false is returned and
		/// nothing is shown. Without such a definition a plain table or view form is shown. In both
		/// paths the form is shown first and closed again if it has no records, so true means a
		/// form with records stays open.
		/// </summary>
		public bool OpenVergleichstabelle(ViewModus viewmode, DatenbankManager dbManager, DatenbankManager dbVergleich, string tableName,
			string displayName, Dictionary<string, bool> colsVisibility, Dictionary<string, int> colsIndex, System.Xml.XmlNode xmlNodeName, 
            bool isTable, string gruppe, bool gruppeIgnorieren, bool ignoreNull, Func<string, bool> isDepProperty, bool onlyShowChangedColumns)
		{
			bool ok = true;

			ReportDiffAnzeigeModus tabellenmodus = new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.NurAbweichungenKurz);
			TableVergleichWrapper twVergleich = new TableVergleichWrapper(dbVergleich, tabellenmodus, null, false, colsVisibility, colsIndex, tabellenmodus.ToString(), gruppe, gruppeIgnorieren, ignoreNull);

			string xpathMasterDetail = string.Format("/Viewdefinition/MasterDetail[@InternerName=\"{0}\"]", tableName);
			System.Xml.XmlNode masterDetail = viewmode.Config.SelectSingleNode(xpathMasterDetail);
			if (masterDetail != null)
			{
				System.Xml.XmlNode master = masterDetail.SelectSingleNode("Master");
				System.Xml.XmlNode detail = masterDetail.SelectSingleNode("Detail");
				System.Xml.XmlNode mergeBy = detail.SelectSingleNode("@MergeBy");

				if (mergeBy != null && !string.IsNullOrEmpty(mergeBy.Value))
				{
					DbDataReader iDataReader = 
						dbManager.DB.GetMasterDetailTable(master.SelectSingleNode("@Tabelle").Value,
							master.SelectSingleNode("@JoinBy").Value,
							detail.SelectSingleNode("@Tabelle").Value,
							detail.SelectSingleNode("@JoinBy").Value,
							detail.SelectSingleNode("@MergeBy").Value,
							detail.SelectSingleNode("@MergeView").Value,
							detail.SelectSingleNode("@MergeKey").Value).CreateDataReader();

					FrmShowTableVergleich frmSHTVergleich = new FrmShowTableVergleich(dbManager, twVergleich, iDataReader, tableName, displayName, viewmode, 
                        "MasterDetail", string.Empty){OnlyShowChangedColumns = onlyShowChangedColumns};
					frmSHTVergleich.Show();

					if (!frmSHTVergleich.HasRecords())
					{
						frmSHTVergleich.Close();
						ok = false;
					}
				}
				else
				{
					ok = false;
				}
			}
			else
			{
				FrmShowTableVergleich frmSHTVergleich = 
					new FrmShowTableVergleich(dbManager, twVergleich, tableName, displayName, viewmode, isTable ? "Tabelle" : "Ansicht", string.Empty, isDepProperty){OnlyShowChangedColumns = onlyShowChangedColumns};
				// Registered in the database's form list, so CloseAllWindows closes it; the
				// master-detail form above is not added there.
				dbManager.alleForms.Add(frmSHTVergleich);

				frmSHTVergleich.TableManager.SetConfigData(viewmode.Config, xmlNodeName);
				frmSHTVergleich.NurStammdaten = true;
				frmSHTVergleich.MitUntertabelle = true;

				frmSHTVergleich.Show();

				if (!frmSHTVergleich.HasRecords())
				{
					frmSHTVergleich.Close();
					ok = false;
				}
			}

			return ok;
		}

		private FrmModelvergleich _dialogModellvergleich = null;

		public void ShowModelvergleich()
		{
			// Recreated when never built or already disposed; the icon is set only when the dialog
			// is created.
			if (_dialogModellvergleich == null || _dialogModellvergleich.IsDisposed)
			{
				_dialogModellvergleich = new FrmModelvergleich(this);
                _dialogModellvergleich.Icon = Icon;
            }

			_dialogModellvergleich.Show();
		}
		#endregion

		#region Suche im Viewer
		private IEvdaniaSucheInNetzansicht _sucheInNetzansicht;

		internal Gui.Controls.IEvdaniaSucheInNetzansicht GetSucheInNetzansicht()
		{
			// When the property falls back to the main form, this is non-null only if the main
			// form implements the search interface.
			return SucheInNetzansicht as IEvdaniaSucheInNetzansicht;
		}

		/// <summary>
		/// Enthält die Fachdaten Suchfunktionen
		/// NULL - main form übernimmt Suche
		/// KOSIM: Sucher im Viewer
		/// </summary>
		public object SucheInNetzansicht
		{
			// With no search object set, the main form is returned so it handles searching;
			// without either, the result is null.
			get
			{
				if(this._sucheInNetzansicht == null && this.MainForm != null)
				{
					return this.MainForm;
				}
				return this._sucheInNetzansicht;
			}
			// Values that do not implement the search interface are stored as null.
			set { this._sucheInNetzansicht = value as IEvdaniaSucheInNetzansicht; }
		}
		#endregion

		#region Long Profilansicht
		/// <summary>
		/// Built only by the EvdaniaMap setter; null before the first map assignment.
		/// </summary>
		private EvdaniaViewerView viewManager;

		public Gis.Viewer.EvdaniaViewerView ViewManager
		{
			get
			{
				return viewManager;
			}
		}

		/// <summary>
		/// Created in the constructor, so it exists before any map view is built.
		/// </summary>
		private ILaengsschnitthelper laengsschnittHelper;

		public ILaengsschnitthelper LaengsschnittHelper
		{
			get
			{
				return laengsschnittHelper;
			}
		}
		#endregion

		public FesteProduktabhaengeEinstellung CreateFesteEinstellung()
		{
			// Wraps the user settings object of this library.
			return new FesteProduktabhaengeEinstellung(Properties.Settings.Default);
		}

		public UserControl GetEinstellungenGanglinien()
		{
            // Builds a new control on every call, passing the static Settings (null until
            // LoadSettings succeeds) and the live list of open databases.
            return new UcEinstellungenDiagramm(Settings, HelperClassGeneral.ProductName, DatenbankListe, true);
		}
	}
}

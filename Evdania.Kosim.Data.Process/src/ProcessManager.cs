/*
 * Coordinates reading, post-processing and writing of simulation results. The results sit in a
 * typed process dataset, next to an inventory dataset taken from the inventory manager. Read picks
 * a CSV or binary reader by Format, then reads inventory-derived tables, prepares report data and
 * computes per-run balances; for final binary input it also runs the A102 and water balance
 * post-processing. Write dispatches to CSV, FTN, PDF, HTML or binary writers and can add process
 * tables and a Firebird database afterwards. Binary access from every instance is guarded by a
 * static open flag that both paths poll before touching a file. HTML output can also run
 * asynchronously, tracked per task id and reported through the HTMLCompleted event.
 */
namespace Evdania.Kosim.Data.Process
{
    using Evdania.IO;
    using Evdania.Kosim.Data.Database;
    using Evdania.Kosim.Data.Inventory;
    using Evdania.Kosim.Data.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    ///  Ablaufprozesse, die für den Nachweis- oder den Bemessungslauf
    ///  immer gleich ablaufen
    /// </summary>
    public class ProcessManager : Component, IProcessDatenUtil
    {
        #region IComponent Members.

        #region Delegates and Events.

        /// <summary>
        /// Raised once for each finished asynchronous HTML task. It fires on the context captured
        /// when WriteHTMLAsync created the AsyncOperation, and the event args carry the writer's
        /// exception and whether the task was canceled.
        /// </summary>
        public event HTMLCompletedEventHandler HTMLCompleted;

        #endregion

        #endregion

        #region Public Static Fields and Properties.

        internal static bool bPerformancekritischeBilanzgroessen = true;

        /// <summary>
        /// identifier for a csv process file
        /// </summary>
        public static string KENNUNG_CSV = "EVDANIA KOSIM 7.8 PROC";

        // version of this program module
        #region Other Public Members                  
        public static string VERSION_TEXT = "7.8.1";
        /// <summary>
        /// These public values repeat the static version fields below but are separate variables,
        /// so changing one set does not change the other. The Firebird export receives
        /// VERSION_TEXT, not the Version object.
        /// </summary>
        public static short VERSION_MAJOR = 7;
        public static short VERSION_MINOR = 8;
        public static short VERSION_REVISION = 1;
        public static short VERSION_BUILD = 1;

        /// <summary>
        /// Static backing field: TypProgramm is an instance property, yet every ProcessManager
        /// reads and writes this one shared value.
        /// </summary>
        private static int typProgramm = 0;
        public int TypProgramm
        {
            get
            {
                return typProgramm;
            }

            set
            {
                typProgramm = value;
            }
        }

        /// <summary>
        /// Shared by all instances. The Version* instance properties write here, so setting
        /// VersionMajor on one manager changes GetVersion and Version for every other manager too.
        /// </summary>
        private static int versionMajor = 7;
        private static int versionMinor = 8;
        private static int versionBuild = 1;
        private static int versionRevision = 1;

        /// <summary>
        /// Builds a new Version from the shared fields on each get, in the constructor order major,
        /// minor, build, revision; 7, 8, 1, 1 gives 7.8.1.1.
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(this.VersionMajor, this.VersionMinor, this.VersionBuild, this.VersionRevision);
            }
        }

        /// <summary>
        /// Static counterpart of the Version property. InitVersion reads it, so each new instance
        /// starts from whatever the shared fields hold at that moment.
        /// </summary>
        public static Version GetVersion()
        {
            return new Version(versionMajor, versionMinor, versionBuild, versionRevision);
        }

        /// <summary>
        /// A property given to access to revive the major version number or to change it
        /// </summary>
        public int VersionMajor
        {
            get
            {
                return versionMajor;
            }
            set
            {
                versionMajor = value;
            }
        }

        /// <summary>
        /// A property given to access to revive the minor version number or to change it
        /// </summary>
        public int VersionMinor
        {
            get
            {
                return versionMinor;
            }
            set
            {
                versionMinor = value;
            }
        }

		/// <summary>
		/// A property given to access to revive the build version number or to change it
		/// </summary>
		public int VersionBuild
		{
			get
			{
				return versionBuild;
			}
            set
            {
                versionBuild = value;
            }
		}

        /// <summary>
        /// A property given to access to revive the revision version number or to change it
        /// </summary>
        public int VersionRevision
        {
            get
            {
                return versionRevision;
            }
            set
            {
                versionRevision = value;
            }
        }

        /// <summary>
        /// A property like <c>VersionMajor</c>, <c>VersionMinor</c>, but as one string
        /// for the complete version description.
        /// </summary>
        public string VersionText { get; set; }

        /// <summary>
        /// Property for the requested kind of outputvalues for the table
        /// <code>Process</code>.
        /// </summary>
        public TypAusgabeProcessKind TypAusgabeProzess
        {
            get
            {
                return typAusgabeProzess;
            }
            set
            {
                typAusgabeProzess = value;
            }
        }

        /// <summary>
        /// Property for sortingkind
        /// </summary>
        public SortierungKind Sortierung
        {
            get
            {
                return this.sortierung;
            }
            set
            {
                this.sortierung = value;
        }
        }

        /// <summary>
        /// Property for export "einstau" yes/no
        /// </summary>
        public bool AusgabeOhneEinstau
        {
            get
            {
                return this.ausgabeOhneEinstau;
            }
            set
            {
                this.ausgabeOhneEinstau = value;
            }
        }

        /// <summary>
        /// Property for export "Jahreswerte" yes/no
        /// </summary>
        public bool AusgabeOhneJahreswerte
        {
            get
            {
                return this.ausgabeOhneJahreswerte;
            }
            set
            {
                this.ausgabeOhneJahreswerte = value;
            }
        }

        /// <summary>
        /// Property of flag, if the new format for kf-Values should be used.
        /// </summary>
        public bool KfWert
        {
            get
            {
                return bKfWert;
            }
            set
            {
                bKfWert = value;
            }
        }

        /// <summary>
        /// Property of flag; if set, the process tables are not written together with the binary output.
        /// </summary>
        public bool Tenelsen
        {
            get
            {
                return bTenelsen;
            }
            set
            {
                bTenelsen = value;
            }
        }

        /// <summary>
        /// Property of the complete filename of the used .kpr-file
        /// </summary>
        public string ProcessFile
        {
            get
            {
                return this.processFile;
            }

            set
            {
                this.processFile = value;
            }
        }

        /// <summary>
        /// Read passes this path to the binary reader in its BINtmp branch; nothing here checks
        /// that it is set or that the file exists.
        /// </summary>
        public string TmpBinOutputFile { get; set; }

        /// <summary>
        /// When set, Write creates the Firebird database after a final binary write, but only if
        /// simtype is KOSIM_NACHWEIS.
        /// </summary>
        public bool CreateFirebirdDB { get; set; }
        public bool CreateSQLiteDB { get; set; }

        #endregion
        #endregion

        #region Public Fields Definitions.

        // typed dataset fuer die Ergebnisdatensaetze
        public KosimProcess dsKosimProcess;
        /// <summary>
        /// Set in Init to the inventory manager's own dataset, so changes made here by UpdateDaten
        /// in PostProc and by the water balance steps are seen through the inventory manager as
        /// well.
        /// </summary>
        public KosimInventory dsKosimInventory;

        #region Reasource management declarations
        /// <summary>
        /// Looks up strings in the KosimObjektY resources of this assembly, such as the run marker
        /// that ConvertCSVToBIN waits for and the type names returned by TypAsString.
        /// </summary>
        internal ResourceManager rm;
        /// <summary>
        /// Static, so the Init of each new instance replaces it with a fresh manager for the
        /// ResxStrings resources.
        /// </summary>
        internal static ResourceManager rmStr;
        #endregion
        // Simulationstyp der im Programm gespeichert werden soll
        public Simulationstyp simtype;

        // Kind of output values of process 
        private TypAusgabeProcessKind typAusgabeProzess;

        /// <summary>
        /// Stores the path of the project file
        /// </summary>
        private string processFile = "";
        /// <summary>
        /// Kept for ReadInventory and WriteEinstau, which hand it on by reference.
        /// </summary>
        private InventoryManager managerInvent;
        /// <summary>
        /// Maps each HTML task id to its AsyncOperation. An id counts as running while it is
        /// present and as canceled once it is removed. Every write to the table locks its SyncRoot.
        /// </summary>
        private System.Collections.Specialized.HybridDictionary userStateToLifetime = new System.Collections.Specialized.HybridDictionary();
        /// <summary>
        /// Completion callback that WriteHTMLAsyncDelegate posts through the AsyncOperation; it is
        /// reassigned on every WriteHTMLAsync call.
        /// </summary>
        private SendOrPostCallback onCompletedDelegate;
        #region SimulationRun-Counter
        /// <summary>
        /// Run counters, one per simulation type. ConvertCSVToBIN counts them and
        /// SetRechenlaufanzahl sets them. CalculateBilanzAndStatistik loops over runs 1 to the
        /// counter of the current simtype.
        /// </summary>
        internal int countRLFZB;
        internal int countRLBem;
        internal int countRLNw;
        internal int countRLOptimierung;
        internal int countRLSensitivitaet;
        /// <summary>
        /// Description of sortingkind
        /// </summary>
        private SortierungKind sortierung;

        /// <summary>
        /// Ausgabe des Einstau aus Performanceaspekten optional oder nicht
        /// </summary>
        private bool ausgabeOhneEinstau;

        /// <summary>
        /// Ausgabe der Jahreswerte aus Performanceaspekten optional oder nicht
        /// </summary>
        private bool ausgabeOhneJahreswerte;

        #endregion
        #endregion
        #region Local consts
        private const int ROUNDFAKTOR = 1;
        #endregion

        /// <summary>
        /// Holds one area with its size and its LFZ and MJW gross rainfall. CalcNBrutto uses it to
        /// form an area-weighted mean when rain is not uniform. Both rainfall values stay 0 when no
        /// process row carries the area's ID.
        /// </summary>
        class FlaecheXYZ
        {
            public int Id;
            public double Flaeche;
            public double NBruttoLFZ;
            public double NBruttoMJW;
            public FlaecheXYZ(int iId, double dFlaeche)
            {
                this.Id = iId;
                this.Flaeche = dFlaeche;
            }
        }

        #region Public (external) methods
        #region Constructors
        /// <summary>
        /// Starts with SIMULATIONSTYP_NICHT_DEFINIERT. Under that type CalculateBilanzAndStatistik
        /// finds no runs and PostProc does nothing until simtype is assigned.
        /// </summary>
        public ProcessManager(ref InventoryManager managerInventory)
        {
            Init(ref managerInventory);
            this.simtype = Simulationstyp.SIMULATIONSTYP_NICHT_DEFINIERT;
        }

        /// <summary>
        /// Same setup, but with the simulation type chosen by the caller. simtype selects which run
        /// counter, which rows and which post-processing steps the later calls use.
        /// </summary>
        public ProcessManager(ref InventoryManager managerInventory, Simulationstyp st)
        {
            Init(ref managerInventory);
            this.simtype = st;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Selects the reader in Read and the writer in Write. Init sets it to XML, which neither
        /// dispatch chain handles, so callers set it before either call.
        /// </summary>
        public Formattyp Format
        {
            get { return this.format; }
            set { this.format = value; }
        }

        /// <summary>
        /// Base path for output. ConvertCSVToBIN replaces it with the binary file name, and the XML
        /// and Firebird exports derive their file names by swapping its extension.
        /// </summary>
        public string Filename
        {
            get { return this.filename; }
            set { this.filename = value; }
        }
        #endregion

        /// <summary>
        /// Checks whether the asynchronous operation was canceled.
        /// </summary>
        /// <param purpose="taskId">Unique identifier for this task.</param>
        internal bool TaskCanceled(object taskId)
        {
            // A null id is reported as canceled, so WriteHTMLAsyncDelegate does no work for it.
            if (taskId == null)
            {
                return true;
            }
            // Otherwise the task counts as canceled once its id is gone from the table.
            // CancelAsync removes it, normal completion removes it, and PHTMLCompleted clears the
            // whole table. The HybridDictionary indexer returns null for a missing key.
            return (this.userStateToLifetime[taskId] == null);
        }

        /// <summary>
        /// Cancel the asynchronous operation.
        /// </summary>
        /// <param purpose="taskId">Unique identifier for this task.</param>
        public void CancelAsync(object taskId)
        {
            // Removes the entry only when it holds an AsyncOperation; an unknown id is ignored.
            // The writer is not stopped mid-way: WriteHTMLAsyncDelegate notices the cancel after
            // writing and flags it in the completed args.
            if (this.userStateToLifetime[taskId] is AsyncOperation)
            {
                lock (this.userStateToLifetime.SyncRoot)
                {
                    this.userStateToLifetime.Remove(taskId);
                }
            }
        }

        /// <summary>
        /// Does not look at taskId and reports the shared HtmlGenerationRunning flag, which
        /// PHTMLCompleted sets to false.
        /// </summary>
        public bool IsStillRunning(object taskId)
        {
            return this.HtmlGenerationRunning;
        }

        public bool IsRunning(object taskId)
        {
            // Unlike TaskCanceled, a null id counts as not running here.
            if (taskId == null)
            {
                return false;
            }
            return (this.userStateToLifetime[taskId] != null);
        }

        #region Completion methodes  

        /// <summary>
        /// Runs through the callback that the AsyncOperation posts. Besides raising HTMLCompleted
        /// it clears every id from the lifetime table, so any other task still registered also
        /// reads as canceled afterwards.
        /// </summary>
        private void PHTMLCompleted(object operationState)
        {
            HTMLCompletedEventArgs e =
                operationState as HTMLCompletedEventArgs;

            OnPHTMLCompleted(e);
            this.HtmlGenerationRunning = false;
            lock (this.userStateToLifetime.SyncRoot)
            {
                this.userStateToLifetime.Clear();
            }
        }
        /// <summary>
        /// Handlers run synchronously on the calling thread with this manager as sender; with no
        /// subscriber nothing happens.
        /// </summary>
        protected void OnPHTMLCompleted(HTMLCompletedEventArgs e)
        {
            if (HTMLCompleted != null)
            {
                HTMLCompleted(this, e);
            }
        }

        #endregion

        #region definition of variables

        #region locally used objects
        private Formattyp format;
        private string filename;
        private bool bKfWert;
        /// <summary>
        /// Backs Tenelsen, which Write checks after a final binary write to decide whether process
        /// tables are written.
        /// </summary>
        private bool bTenelsen;

        /// <summary>
        /// Static, so one flag covers every ProcessManager in the process. Read and Write wait on
        /// it in CheckBinIsClosed and set it around binary access.
        /// </summary>
        private static bool bBinFileIsOpen = false;
        /// <summary>
        /// Sequence behind GetFreeID; Read resets it to 0 before each binary read.
        /// </summary>
        private static int freeID = 0;
        #endregion
        #endregion
        #region Konstanten

        /// <summary>
        /// Labels of rain rows that stand for Mulde, RRB and RWB areas. The water balance leaves
        /// rows with these names out of area runoff and recharge.
        /// </summary>
        private string MULDENFLAECHE = "Muldenflächen";
        private string RRBFLAECHE = "RRB-Flächen";
        private string RWBFLAECHE = "RWB-Flächen";

        #endregion

        #endregion

        #region public functions
        /// <summary>
        /// ReaderException-Funktion
        /// </summary>
        public static void ReaderException(ref ProcessManager manager, Exception e)
        {
            // Shows the read error in a modal message box with a hand icon, so Read blocks until
            // the user closes it.
            MessageBox.Show(KosimObjektY.msgFehlerBeimLesen + e.Message,
                KosimObjektY.msgFormatfehler, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        /// <summary>
        /// WriterException-Funktion
        /// </summary>
        public static void WriterException(ref ProcessManager manager, Exception e)
        {
            // Write errors only go to the trace output and the log, with no dialog. Callers of
            // Write, WriteProcess and ConvertCSVToBIN therefore see no exception.
            Trace.WriteLine(KosimObjektY.msgDateiKonnteNichtGeschriebenWerden + e.Message);
            Logger.Log.Message(KosimObjektY.msgDateiKonnteNichtGeschriebenWerden + e.Message);
        }

        #endregion
        #region private functions

        #region definition of functions
        private void Init(ref InventoryManager managerInventory)
        {
            // XML is the starting format; callers switch it before calling Read or Write.
            this.format = Formattyp.XML;

            // Both resource managers read resources embedded in this assembly by their base names.
            this.rm = new ResourceManager("Evdania.Kosim.Data.Process.KosimObjektY", this.GetType().Assembly);
            rmStr = new System.Resources.ResourceManager("Evdania.Kosim.Data.Process.ResxStrings", this.GetType().Assembly);

            // Each manager starts with its own empty process dataset, while the inventory dataset
            // is the one owned by the inventory manager.
            this.dsKosimProcess = new KosimProcess();
            this.dsKosimInventory = managerInventory.dsKosimInventory;
            this.managerInvent = managerInventory;
            this.InitVersion();
        }

        /// <summary>
        /// Copies the shared version values back into the same static fields through the instance
        /// properties. Its net effect is to build VersionText from major, minor and build, so 7, 8,
        /// 1 becomes 7.8.1; the revision is left out of the text.
        /// </summary>
        private void InitVersion()
        {
            // get version from the static version fields.
            Version ver = ProcessManager.GetVersion();

            //// Major Version
            this.VersionMajor = ver.Major;

            // Minor Version
            this.VersionMinor = ver.Minor;

            // Build Version
            this.VersionBuild = ver.Build;

			// Revision
			this.VersionRevision = ver.Revision;

            // create the version text out of the version information
            this.VersionText = String.Format("{0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);
        }

        /// <summary>
        /// Reads a CSV result file through CSVManager and writes it again as a binary file. It
        /// checks the file marker, then reads the system block to learn the simulation type and
        /// resets that type's run counter. Next it skips constants up to the first run marker, then
        /// reads run after run while counting them. Finally BINManager writes everything to
        /// Filename with the klsb extension.
        /// </summary>
        public void ConvertCSVToBIN()
        {
            // Filled by ReadSystem through ref. If the system block names none of the five handled
            // types, no counter is reset or counted.
            int simtypeLocal = 0;
            bool dateikennungOk;
            string sReader;

            // The reader and writer take the manager by ref, which a plain this cannot be passed
            // as, hence the local copy.
            ProcessManager p = this;
            CSVManager reader = new CSVManager(ref p);
            BINManager writer = new BINManager(ref p);

            // A wrong file marker ends the conversion before anything is read or written.
            dateikennungOk = reader.ReadDateikennung();
            if (dateikennungOk == true)
            {
                sReader = reader.ReadSystem(ref simtypeLocal);

                switch (simtypeLocal)
                {
                    case (int)Simulationstyp.KOSIM_BEMESSUNG:
                        this.countRLBem = 0;
                        break;
                    case (int)Simulationstyp.KOSIM_NACHWEIS:
                        this.countRLNw = 0;
                        break;
                    case (int)Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
                        this.countRLFZB = 0;
                        break;
                    case (int)Simulationstyp.KOSIM_OPTIMIERUNG:
                        this.countRLOptimierung = 0;
                        break;
                    case (int)Simulationstyp.KOSIM_SENSITIVITAET:
                        this.countRLSensitivitaet = 0;
                        break;
                    default:
                        break;
                }
            }
            else
                return;

            // ReadKonstant returns the next line to examine. The loop stops at the run marker text
            // from the resources or at end of input, and that marker line then opens the first run
            // below.
            while (sReader != null && sReader != p.rm.GetString("CSVKennungRechenlauf"))
            {
                sReader = reader.ReadKonstant(sReader);
            }

            if (dateikennungOk == true)
            {
                // TrimEnd strips any trailing run of the letters k, t, s and c, not a fixed
                // suffix. For example run.ksc loses c, s and k to become run., and then run.klsb.
                char[] trimChars = ("ktsc").ToCharArray();
                filename = filename.TrimEnd(trimChars) + "klsb";
            }

            // Each pass counts one run for the detected type before ReadRechenlauf reads that run;
            // the loop ends when it returns null.
            while (sReader != null)
            {
                switch (simtypeLocal)
                {
                    case (int)Simulationstyp.KOSIM_BEMESSUNG:
                        this.countRLBem++;     // Inkrementiere die RL-Anzahl
                        break;
                    case (int)Simulationstyp.KOSIM_NACHWEIS:
                        this.countRLNw++;     // Inkrementiere die RL-Anzahl
                        break;
                    case (int)Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
                        this.countRLFZB++;     // Inkrementiere die RL-Anzahl
                        break;
                    case (int)Simulationstyp.KOSIM_OPTIMIERUNG:
                        this.countRLOptimierung++;     // Inkrementiere die RL-Anzahl
                        break;
                    case (int)Simulationstyp.KOSIM_SENSITIVITAET:
                        this.countRLSensitivitaet++;     // Inkrementiere die RL-Anzahl
                        break;
                    default:
                        break;
                }

                sReader = reader.ReadRechenlauf(sReader);
            }

            // Schreibe im Binaerformat
            try
            {
                // A failure while writing is passed to WriterException and only logged. The CSV
                // stream below is closed whether the write succeeded or failed.
                writer.Write(filename, ref p);
            }
            catch (Exception ex)
            {
                WriterException(ref p, ex);
            }
            reader.csv.Close();
        }

        /// <summary>
        /// Loads results in the selected format and derives everything the reports need.
        /// bUpdateDataForDb only matters for BINfinal, where it is passed on to PostProc to add the
        /// EGLV values.
        /// </summary>
        public void Read(bool bUpdateDataForDb = false)
        {
            InitialisiereZeitenprotokoll();
            bool bCheckIsClosed = false;

            // Dictionary of processing order of the simulation run types
            KosimSystem.processingOrder.Clear();

            try
            {
                // CSV input needs no guard; only the two binary branches wait on the shared open
                // flag.
                if (this.format == Formattyp.CSV)
                {
                    this.ReadCSV();
                }
                else if (this.format == Formattyp.BINtmp)
                {
                    // If another reader or writer keeps the flag set past the wait, the read is
                    // skipped without any error. The steps after the try block still run on
                    // whatever the dataset already holds.
                    if (CheckBinIsClosed())
                    {
                        // Remembers that this call took the flag, so the catch block only releases
                        // a flag that this call set.
                        bCheckIsClosed = true;
                        bBinFileIsOpen = true;
                        ProcessManager.freeID = 0; // Enumerator auf 0 setzen (vor jedem Lesezugriff)
                        // Reads the temporary file named by TmpBinOutputFile; the final read below
                        // takes no path here.
                        ReadBINTemp();
                        bBinFileIsOpen = false;
                    }
                }
                else if (this.format == Formattyp.BINfinal)
                {
                    if (CheckBinIsClosed())
                    {
                        bCheckIsClosed = true;
                        bBinFileIsOpen = true;
                        ProcessManager.freeID = 0; // Enumerator auf 0 setzen (vor jedem Lesezugriff)
                        ReadBINFinal();
                        bBinFileIsOpen = false;
                    }
                }
            }
            catch (Exception eX)
            {
                // In Nachweis a read error is shown to the user and Read returns at once. The
                // inventory, report, balance and post-processing steps are then skipped.
                if (this.simtype == Simulationstyp.KOSIM_NACHWEIS)
                {
                    ProcessManager p = this;
                    ReaderException(ref p, eX);
                    if (bCheckIsClosed)
                    {
                        bBinFileIsOpen = false;
                    }
                    return;
                }
                // in Bemessungsversion kein Fehler verursachen
                else if (bCheckIsClosed)
                {
                    // In the other simulation types the error is swallowed and processing
                    // continues with the partly filled dataset; the flag is released only if this
                    // call set it.
                    if (bCheckIsClosed)
                    {
                        bBinFileIsOpen = false;
                    }
                }

            }

            // Inventory-derived tables come first, then report preparation and the per-run
            // balances, and after them the BINfinal post-processing.
            this.ReadInventory();
            this.PrepareForReport();
            this.CalculateBilanzAndStatistik();
            if (format == Formattyp.BINfinal)
            {
                this.PostProc(bUpdateDataForDb);
            }
            // simtype wurde wegen direkter Abharängigkeit von Simulationsberechnung überschrieben (FZB vs. Nachweis)
            if (this.simtype == Simulationstyp.KOSIM_NACHWEIS)
            {
                // For Nachweis the inventory is read once more under the FZB type: simtype is
                // switched for one more ReadInventory call and then restored to Nachweis.
                this.simtype = Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN;
                this.ReadInventory();
                this.simtype = Simulationstyp.KOSIM_NACHWEIS;
            }

            WriteZeitenProtokoll("Ende der gesamten Leseroutine");
            CloseZeitenprotokoll();
        }

        /// <summary>
        /// Polls the static flag up to 10 times with 500 ms pauses, so it blocks the calling thread
        /// for at most about 5 seconds. It returns true once the flag is clear and false if it is
        /// still set after the last pause. It only waits; the caller sets the flag itself.
        /// </summary>
        private bool CheckBinIsClosed()
        {
            if (ProcessManager.bBinFileIsOpen)
            {
                for (int i = 0; i < 10; i++)
                {
                    System.Threading.Thread.Sleep(500);
                    if (!ProcessManager.bBinFileIsOpen) { break; }
                }
            }
            if (ProcessManager.bBinFileIsOpen)
            {
                return false;
            }
            return true;
        }

        private void PrepareForReport()
        {
            // Prepares the LFZ, mean-annual and yearly area tables of the process dataset for the
            // report, one after another.
            FlaecheProzessLFZ.PrepareForReport(ref this.dsKosimProcess);
            FlaecheProzessMJW.PrepareForReport(ref this.dsKosimProcess);
            FlaecheProzessJahr.PrepareForReport(ref this.dsKosimProcess);
        }

        /// <summary>
        /// Public methode to calculate the value ueberlauf for different processdatatables of the
        /// type KAProzess... These must be filled with the Process-Data first!
        /// </summary>
        /// <param name="kosimInventory"></param>
        public void UpdateGesimTableUeberlauf(InventoryManager kosimInventory)
        {
            // The yearly and mean-annual variants also receive the inventory manager; the LFZ
            // variant works on process data alone.
            KAProzessMitlMwFrachtenJahr.UpdateUeberlauf(this.dsKosimProcess, kosimInventory);
            KAProzessMitlMwFrachten.UpdateUeberlauf(this.dsKosimProcess, kosimInventory);
            KAProzessLFZMwFrachten.UpdateUeberlauf(this.dsKosimProcess);
        }

        /// <summary>
        /// Returns false if the file is missing or if reading through CSVManager throws. The
        /// temporary files are deleted only after a successful read, and cleanup errors do not
        /// change the result.
        /// </summary>
        public bool ReadGesimResult(string strName, string file, string strProjectFile, bool keepLfd)
        {
            if (!File.Exists(file))
            {
                return false;
            }
            try
            {
                ProcessManager p = this;
                CSVManager reader = new CSVManager(ref p);
                reader.ReadGesimResult(file, strName);
                DeletTempGesimFiles(file, strProjectFile, keepLfd);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes files around one GESIM run. Unless HelperClass.KOSIM7Intern() is true or keepLfd
        /// is set, it removes the input file, the gls file beside it, and the gtt and gtw files
        /// named project base plus input base. The lfd file depends on keepLfd alone. Example:
        /// project proj.kpr and input w\KA1.dat remove w\KA1.dat, w\KA1.gls, w\projKA1.gtt,
        /// w\projKA1.gtw and w\projKA1.lfd.
        /// </summary>
        private void DeletTempGesimFiles(string file, string strProjectFile, bool keepLfd)
        {
            try
            {
                if (!(HelperClass.KOSIM7Intern()) && !(keepLfd))
                {
                    // Eingabedatei löschen
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                    // Ergebnisdatei löschen
                    string fileToDelete = Path.ChangeExtension(file, "gls");
                    if (File.Exists(fileToDelete))
                    {
                        File.Delete(fileToDelete);
                    }
                    // Textdatei löschen
                    fileToDelete = Path.GetFileNameWithoutExtension(strProjectFile) + Path.GetFileNameWithoutExtension(file) + ".gtt";
                    fileToDelete = Path.Combine(Path.GetDirectoryName(file), fileToDelete);
                    if (File.Exists(fileToDelete))
                    {
                        File.Delete(fileToDelete);
                    }
                    // Grafikdatei löschen
                    fileToDelete = Path.GetFileNameWithoutExtension(strProjectFile) + Path.GetFileNameWithoutExtension(file) + ".gtw";
                    fileToDelete = Path.Combine(Path.GetDirectoryName(file), fileToDelete);
                    if (File.Exists(fileToDelete))
                    {
                        File.Delete(fileToDelete);
                    }
                }
                if (!keepLfd)
                {
                    // Reglerdatei löschen
                    string fileToDelete = Path.GetFileNameWithoutExtension(strProjectFile) + Path.GetFileNameWithoutExtension(file) + ".lfd";
                    fileToDelete = Path.Combine(Path.GetDirectoryName(file), fileToDelete);
                    if (File.Exists(fileToDelete))
                    {
                        File.Delete(fileToDelete);
                    }
                }
            }
            catch (Exception exp)
            {
                // The first failing delete ends the cleanup; the remaining files stay and the
                // error is only logged.
                Logger.Log.Message(exp);
            }

        }

        /// <summary>
        /// Builds the result path from the folder of the inventory file and the plant's
        /// Bezeichnung, so Bezeichnung KA1 gives KA1.gls in that folder. The file does not have to
        /// exist.
        /// </summary>
        public string GetGesimGlsOutputFile(KosimInventory.KlaeranlageRow krow, InventoryManager im)
        {
            return Path.Combine(Path.GetDirectoryName(im.Filename), krow.Bezeichnung + ".gls");
        }

        private void ReadCSV()
        {
            ProcessManager p = this;
            CSVManager reader = new CSVManager(ref p);
            reader.Read();
        }
        /// <summary>
        /// ReadTemporaerUndFinal receives TmpBinOutputFile, while the final and per-run binary
        /// reads take no path argument.
        /// </summary>
        private void ReadBINTemp()
        {
            ProcessManager p = this;
            BINManager reader = new BINManager(ref p);
            reader.ReadTemporaerUndFinal(this.TmpBinOutputFile);
        }
        private void ReadBINFinal()
        {
            ProcessManager p = this;
            BINManager reader = new BINManager(ref p);
            reader.ReadFinal();
        }
        private void ReadBINproRechenlauf()
        {
            ProcessManager p = this;
            BINManager reader = new BINManager(ref p);
            reader.ReadproRechenlauf();
        }
        private void ReadXML()
        {
            // nicht implementiert
        }

        #region HTML - Write
        /// <summary>
        /// Get a value indicating status of the asynchronous operation.
        /// </summary>
        public bool HtmlGenerationRunning { get; private set; }
        /// <summary>
        /// Begin a recalculate operation.
        /// </summary>
        /// <param purpose="taskId">
        /// A unique identifier for this task.
        /// </param>
        public virtual void WriteHTMLAsync(object taskId)
        {
            // CreateOperation captures the current synchronization context. The completion
            // callback later runs there, for example on the UI thread when WriteHTMLAsync is
            // called from a form.
            onCompletedDelegate = new SendOrPostCallback(PHTMLCompleted);
            AsyncOperation asyncOp =
                AsyncOperationManager.CreateOperation(taskId);

            lock (this.userStateToLifetime.SyncRoot)
            {
                // A task id may be registered only once at a time; a duplicate throws
                // ArgumentException before any work starts.
                if (this.userStateToLifetime.Contains(taskId))
                {
                    throw new ArgumentException(
                        "Task ID muss eindeitig sein",
                        "taskId");
                }

                this.userStateToLifetime[taskId] = asyncOp;
            }

            // start asynchronous method.
            WriteHTMLEventHandler workerDelegate = new WriteHTMLEventHandler(WriteHTMLAsyncDelegate);
            // BeginInvoke runs WriteHTMLAsyncDelegate on a thread-pool thread and returns at once.
            // The IAsyncResult is not kept, so the result arrives only through the posted
            // completion.
            workerDelegate.BeginInvoke(asyncOp, null, null);
        }

        /// <summary>
        /// Skips all work if the task was cancelled before it started. A cancel during writing is
        /// only noticed afterwards and reported in the completed event args. An exception from the
        /// writer is caught and passed on in the completed event args.
        /// </summary>
        private void WriteHTMLAsyncDelegate(AsyncOperation asyncOp)
        {
            // If the id was canceled before the worker started, nothing is posted and
            // HTMLCompleted never fires for that task.
            if (!this.TaskCanceled(asyncOp.UserSuppliedState))
            {
                ProcessManager p = this;
                HTMLManager writer = new HTMLManager(ref p);
                Exception e = null;
                try
                {
                    writer.Write(asyncOp);
                }
                catch (Exception ex)
                {
                    e = ex;
                }

                bool bTaskCanceled = this.TaskCanceled(asyncOp.UserSuppliedState);

                // If the task was not previously canceled,
                //  remove the task from the lifetime collection.
                if (!bTaskCanceled)
                {
                    // Removing the id marks the task finished; a canceled id was already taken out
                    // by CancelAsync or by a clear.
                    lock (this.userStateToLifetime.SyncRoot)
                    {
                        this.userStateToLifetime.Remove(asyncOp.UserSuppliedState);
                    }
                }

                // Raise the appropriate completion event,
                //  passing the data to the completion callback.               
                HTMLCompletedEventArgs completedArgs = new HTMLCompletedEventArgs(e, bTaskCanceled, asyncOp.UserSuppliedState);
                // Posts PHTMLCompleted to the captured context and ends the AsyncOperation, so
                // this has to be the last use of asyncOp.
                asyncOp.PostOperationCompleted(onCompletedDelegate, completedArgs);
            }
        }
        #endregion

        /// <summary>
        /// Writes the dataset in Format. Formats other than CSV, FTN, PDF, HTML and BINfinal do
        /// nothing. Every exception ends in WriterException, so nothing reaches the caller.
        /// </summary>
        public void Write()
        {
            bool bCheckIsClosed = false;

            try
            {
                if (this.format == Formattyp.CSV)
                {
                    this.WriteCSV();
                }
                else if (this.format == Formattyp.FTN)
                {
                    this.WriteFTN();
                }
                else if (this.format == Formattyp.PDF)
                {
                    this.WritePDF();
                }
                else if (this.format == Formattyp.HTML)
                {
                    this.WriteHTML();
                }
                else if (this.format == Formattyp.BINfinal)
                {
                    // When the wait for the shared flag times out, no binary, process table or
                    // database output is written and no error is reported.
                    if (CheckBinIsClosed())
                    {
                        bCheckIsClosed = true;
                        bBinFileIsOpen = true;
                        this.WriteBIN();
                        // The flag is released right after the binary file is written, before the
                        // process-table and database steps.
                        bBinFileIsOpen = false;
                        // Tenelsen suppresses the process tables. Otherwise TypAusgabeProzess
                        // chooses what WriteProcess writes, and its value keine writes nothing.
                        if (!this.Tenelsen)
                        {
                            this.WriteProcess(this.typAusgabeProzess);
                        }
                        // The database export follows only Nachweis runs, without prompts and with
                        // a message box only on failure.
                        if (this.CreateFirebirdDB && this.simtype == Simulationstyp.KOSIM_NACHWEIS)
                        {
                            this.WriteFirebirdDB(false, false);
                        }
                    }
                }
            }
            catch (Exception eX)
            {
                ProcessManager p = this;
                WriterException(ref p, eX);
                // Releases the flag only if this call took it. Otherwise a throw from WriteBIN
                // would leave it set, and later binary reads and writes would wait out their 5
                // seconds and give up.
                if (bCheckIsClosed)
                {
                    bBinFileIsOpen = false;
                }
            }
        }

        private void WriteCSV()
        {
            ProcessManager p = this;
            CSVManager writer = new CSVManager(ref p);
            // The CSV export always starts with a header line.
            writer.WithHeader = true;
            writer.Write(ref p);
        }
        private void WritePDF()
        {
            // The PDF report is always written in German.
            PDFManager writer = new PDFManager(this, ESprache.german);
            writer.Write();
        }

        private void WriteHTML()
        {
            ProcessManager p = this;
            HTMLManager writer = new HTMLManager(ref p);
            // Synchronous counterpart of WriteHTMLAsync: the same HTML writer, called with no
            // AsyncOperation.
            writer.Write(null);
        }
        private void WriteBIN()
        {
            ProcessManager p = this;
            BINManager writer = new BINManager(ref p);
            writer.Write();
        }
        private void WriteFTN()
        {
            ProcessManager p = this;
            FTNManager writer = new FTNManager(ref p);
            writer.Write(ref p);
        }

        /// <summary>
        /// Post-processing for Nachweis and FZB data only. It recomputes derived inventory values,
        /// optionally adds EGLV values, derives the A102 figures and clears surcharge fields for
        /// substances other than CSB. The water balance is built for Nachweis only.
        /// </summary>
        public void PostProc(bool bUpdateDataForDb)
        {

            if (this.simtype == Simulationstyp.KOSIM_NACHWEIS || this.simtype == Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN)
            {

                UpdateDaten(this.dsKosimInventory);

                if (bUpdateDataForDb)
                {
                    // UpdateDaten4Eglv receives this manager as its IProcessDatenUtil argument.
                    UpdateDaten4Eglv(this.dsKosimInventory, this);
                }

                // Runs after UpdateDaten, so the inventory values it copies into the process rows
                // are taken after that recalculation.
                this.PostProcA102();

                // These loops do not filter by simtype, so non-CSB rows of every simulation type
                // in the three tables get ZuschlagKg, Zuschlag and SFuein128 set to 0.
                foreach (KosimProcess.MischwasserbauwerkProzessSGMJWRow rowPMJW in this.dsKosimProcess.MischwasserbauwerkProzessSGMJW)
                {
                    if (rowPMJW.Stoffgroesse != Properties.Resources.CSB)
                    {
                        rowPMJW.ZuschlagKg = 0;
                        rowPMJW.Zuschlag = 0;
                        rowPMJW.SFuein128 = 0;
                    }
                }
                foreach (KosimProcess.MischwasserbauwerkProzessSGJahrRow rowpJahr in this.dsKosimProcess.MischwasserbauwerkProzessSGJahr)
                {
                    if (rowpJahr.Stoffgroesse != Properties.Resources.CSB)
                    {
                        rowpJahr.ZuschlagKg = 0;
                        rowpJahr.Zuschlag = 0;
                        rowpJahr.SFuein128 = 0;
                    }
                }
                foreach (KosimProcess.MischwasserbauwerkProzessSGLFZRow rowSgLfz in this.dsKosimProcess.MischwasserbauwerkProzessSGLFZ)
                {
                    if (rowSgLfz.Stoffgroesse != Properties.Resources.CSB)
                    {
                        rowSgLfz.ZuschlagKg = 0;
                        rowSgLfz.Zuschlag = 0;
                        rowSgLfz.SFuein128 = 0;
                    }
                }
            }
            if (this.simtype == Simulationstyp.KOSIM_NACHWEIS)
            {
                // Returns early inside if both area process tables are empty.
                this.PostProcWasserbilanz();
            }
        }

        /// <summary>
        /// Copies inventory values onto process rows whose Simulationstyp is 2 or 8, matched by
        /// Bezeichnung. It covers areas, Mischwasserbauwerk rows and paved parameter sets. All
        /// three lookups work on this.dsKosimProcess.
        /// </summary>
        private void SynchronisiereA102ZuProzessDataset(KosimInventory invent, KosimProcess koproc)
        {
            // Synchronisiere GEsim Gebiet (A104) - hier redundante Strukturen zu Gebiet (A107)
            Dictionary<string, KosimProcess.GebietBestandRow> dicGesimGebiet = new Dictionary<string, KosimProcess.GebietBestandRow>();
            foreach (KosimProcess.GebietBestandRow row in this.dsKosimProcess.GebietBestand.Rows)
            {
                if (row.Simulationstyp == 2
                    || row.Simulationstyp == 8)
                {
                    // With duplicate names the first row wins, so later process rows with the same
                    // Bezeichnung are not updated.
                    if (!dicGesimGebiet.ContainsKey(row.Bezeichnung))
                    {
                        dicGesimGebiet.Add(row.Bezeichnung, row);
                    }
                }
            }

            foreach (KosimInventory.GebietRow invRow in invent.Gebiet)
            {
                // Inventory rows without a matching process row are ignored.
                if (dicGesimGebiet.ContainsKey(invRow.Bezeichnung))
                {
                    dicGesimGebiet[invRow.Bezeichnung].AbmindFaktorFD = invRow.AbmindFaktorFD;
                    dicGesimGebiet[invRow.Bezeichnung].BrAFS = invRow.BrAFS;
                }
            }

            // Synchronisiere FiBa (A105) - hier redundante Strukturen zu Bauwerk (A128)
            Dictionary<string, KosimProcess.MischwasserbauwerkBestandRow> dicMischwasserbauwerk = new Dictionary<string, KosimProcess.MischwasserbauwerkBestandRow>();
            foreach (KosimProcess.MischwasserbauwerkBestandRow row in this.dsKosimProcess.MischwasserbauwerkBestand.Rows)
            {
                if (row.Simulationstyp == 2
                    || row.Simulationstyp == 8)
                {
                    if (!dicMischwasserbauwerk.ContainsKey(row.Bezeichnung))
                    {
                        dicMischwasserbauwerk.Add(row.Bezeichnung, row);
                    }
                }
            }

            foreach (KosimInventory.MischwasserbauwerkRow invRow in invent.Mischwasserbauwerk)
            {
                if (dicMischwasserbauwerk.ContainsKey(invRow.Bezeichnung))
                {
                    dicMischwasserbauwerk[invRow.Bezeichnung].AbmindFaktorFD = invRow.AbminderungsFaktorFd;
                    dicMischwasserbauwerk[invRow.Bezeichnung].BrAfs = invRow.bRafs;
                    // Aba and Abakum are narrowed to float when stored in the process row.
                    dicMischwasserbauwerk[invRow.Bezeichnung].Aba = (float)invRow.Aba;
                    dicMischwasserbauwerk[invRow.Bezeichnung].Abakum = (float)invRow.Abakum;
                    dicMischwasserbauwerk[invRow.Bezeichnung].AbmindFaktorFdDirekt = invRow.AbminderFaktorFdDirekt;
                }
            }

            // Synchronisiere Parameter Befestigt (A102) - hier redundante Strukturen zu ParameterBefestigt (A133)
            Dictionary<string, KosimProcess.ParamAbflussBefBestandRow> dicParameterBefestigt = new Dictionary<string, KosimProcess.ParamAbflussBefBestandRow>();
            foreach (KosimProcess.ParamAbflussBefBestandRow row in this.dsKosimProcess.ParamAbflussBefBestand.Rows)
            {
                if (row.Simulationstyp == 2
                    || row.Simulationstyp == 8)
                {
                    if (!dicParameterBefestigt.ContainsKey(row.Bezeichnung))
                    {
                        dicParameterBefestigt.Add(row.Bezeichnung, row);
                    }
                }
            }

            foreach (KosimInventory.ParametersatzAbflussBefestigtRow invRow in invent.ParametersatzAbflussBefestigt)
            {
                if (dicParameterBefestigt.ContainsKey(invRow.Bezeichnung))
                {
                    // A standard reduction factor means PsiE is used. Otherwise the explicit
                    // factor is used, or 0 when it is DBNull.
                    if (invRow.AbmindFaktorFDStandard)
                    {
                        dicParameterBefestigt[invRow.Bezeichnung].AbmindFaktorFD = invRow.PsiE;
                    }
                    else
                    {
                        dicParameterBefestigt[invRow.Bezeichnung].AbmindFaktorFD = (invRow.IsAbmindFaktorFDNull()) ? 0 :invRow.AbmindFaktorFD;
                    }
                }
            }
        }

        /// <summary>
        /// Static; recomputes derived inventory values in place on the given dataset, running the
        /// steps in this order.
        /// </summary>
        public static void UpdateDaten(KosimInventory dsKosimInventory)
        {
            Gebiet.BerechneFd(dsKosimInventory);
            Mischwasserbauwerk.BerechneFd(dsKosimInventory);
            Mischwasserbauwerk.BerechneTfDirekt(dsKosimInventory);
            Mischwasserbauwerk.SyncMitA128Tabelle(dsKosimInventory);
            Regenwasserbehandlung.BerechneAabgem(dsKosimInventory);
            Regenrueckhaltebecken.BerechneAlleAabgem(dsKosimInventory);
        }

        public static void UpdateDaten4Eglv(KosimInventory dsKosimInventory, IProcessDatenUtil iProcessdatenUtil)
        {
            Mischwasserbauwerk.CalcEGLVWerte(dsKosimInventory, iProcessdatenUtil);
        }

        /// <summary>
        /// Derives A102 values for every Mischwasserbauwerk row of any simulation type. The overall
        /// area totals count only rows whose Simulationstyp is 2.
        /// </summary>
        private void PostProcA102()
        {
            KosimInventory invent = this.dsKosimInventory;
            KosimProcess koproc = this.dsKosimProcess;
            this.SynchronisiereA102ZuProzessDataset(invent, koproc);
            // aba sums Aba and abakum keeps the largest Abakum, both over rows with Simulationstyp
            // 2.
            double aba = 0, abakum = 0;
            foreach (KosimProcess.MischwasserbauwerkBestandRow row in koproc.MischwasserbauwerkBestand)
            {
                if (row.Simulationstyp == 2)
                {
                    aba += row.Aba;
                    abakum = Math.Max(row.Abakum, abakum);
                }
                // The divisions below only run for positive areas, so rows with zero area keep
                // whatever values they had.
                if (row.Abakum > 0)
                {
                    if (row.Abefkum > 0)
                    {
                        // Scales the specific volume to the A102 area: Vskum 20, Abefkum 30 and
                        // Abakum 60 give 20 * 30 / 60 = 10.
                        double sum = row.Vskum * row.Abefkum;
                        row.VskumA102 = (float)sum / row.Abakum;
                    }
                    // Vvorh 600 and Abakum 60 give VsA102 = 10; Vs below divides by Aba instead.
                    row.VsA102 = row.Vvorh / row.Abakum;

                }
                if (row.Aba > 0)
                {
                    row.Vs = row.Vvorh / row.Aba;
                }
                // Abna is Abef minus Aba, floored at 0 and rounded to 2 places. Abef 12.5 and Aba
                // 10 give 2.5; Abef 8 and Aba 10 give 0.
                row.Abna = (float)Math.Round(row.Abef < row.Aba ? 0 : row.Abef - row.Aba, 2);
                // Substance rows of this structure with Simulationstyp 2. For each of them, the
                // matching mean-annual load rows get the same area scaling as VskumA102.
                List<KosimProcess.MischwasserbauwerkBestandSGRow> subList = (from rowSQ in this.dsKosimProcess.MischwasserbauwerkBestandSG
                                                                             where rowSQ.Simulationstyp == 2
                                                                             && rowSQ.ID == row.ID
                                                                             select rowSQ).ToList();
                foreach (KosimProcess.MischwasserbauwerkBestandSGRow rowSQ in subList)
                {
                    if (row.Abakum > 0)
                    {
                        int idStoffgroesse = rowSQ.IDStoffgroesse;
                        foreach (KosimProcess.MischwasserbauwerkProzessSGMJWRow rowSgMjw in (from rowSgMjw in this.dsKosimProcess.MischwasserbauwerkProzessSGMJW
                                                                                             where rowSgMjw.IDStoffgroesse == idStoffgroesse
                                                                                             && rowSgMjw.Simulationstyp == 2
                                                                                             && rowSgMjw.ID == row.ID
                                                                                             select rowSgMjw))
                        {
                                    // SFueskum 4, Abefkum 30 and Abakum 60 give 4 * 30 / 60 = 2.
                                    // Unlike VskumA102 there is no Abefkum test here, so an
                                    // Abefkum of 0 gives 0.
                                    double sum = rowSgMjw.SFueskum * row.Abefkum;
                                    rowSgMjw.SFueskumA102 = (float)(sum / row.Abakum);
                        }
                    }
                }
            }
            // The balance holds the loads of all structures, so they are taken over the whole area, as in the A102
            // report: the larger of the summed Aba and the largest Abakum.
            double abaGes = Math.Max(aba, abakum);
            foreach (KosimProcess.MischwasserbauwerkBilanzSGRow rowSQ in this.dsKosimProcess.MischwasserbauwerkBilanzSG.Rows)
            {
                if (abaGes > 0)
                {
                    // Aba values 4 and 6 sum to 10 and the largest Abakum is 12, so abaGes is 12
                    // and SFue 24 gives 2. With abaGes 0 no row is changed.
                    if (rowSQ.Simulationstyp == 2) rowSQ.SFueskumA102 = (float)(rowSQ.SFue / abaGes);
                }
            }
        }

        /// <summary>
        /// Builds one surface balance row (WasserbilanzFBZ, ID 1) and one plant balance row
        /// (WasserbilanzABZ, ID 2). CalcNBrutto sets rainfall, areas and runoff; CalcVersickerung
        /// uses them for recharge and resets A_UNBEF and A_NAT; CalcVerdunstung uses both. For the
        /// plants, CalcZufluss sets the inflow that the other two steps divide by.
        /// </summary>
        private void PostProcWasserbilanz()
        {
            KosimInventory invent = this.dsKosimInventory;
            KosimProcess koproc = this.dsKosimProcess;
            if ((this.dsKosimProcess.FlaecheProzessMJW.Count < 1) && (this.dsKosimProcess.FlaecheProzessLFZ.Count < 1))
            {
                return;
            }

            KosimProcess.WasserbilanzFBZRow rowFBZ = this.dsKosimProcess.WasserbilanzFBZ.NewWasserbilanzFBZRow();
            // Sets every column after the first to 0. Several Calc steps only assign a column when
            // an area is positive, while later weighted sums read those columns, and a typed row
            // getter throws on DBNull.
            for (int i = 1; i < dsKosimProcess.WasserbilanzFBZ.Columns.Count; i++)
            {
                rowFBZ[i] = 0.0;
            }
            rowFBZ.ID = 1;
            // The row is added to the table first, so the Calc steps fill the stored row directly.
            this.dsKosimProcess.WasserbilanzFBZ.AddWasserbilanzFBZRow(rowFBZ);
            CalcNBrutto(rowFBZ, koproc, invent);
            CalcVersickerung(rowFBZ, koproc, invent);
            CalcVerdunstung(rowFBZ, koproc, invent);

            KosimProcess.WasserbilanzABZRow rowABZ = this.dsKosimProcess.WasserbilanzABZ.NewWasserbilanzABZRow();
            for (int i = 1; i < dsKosimProcess.WasserbilanzABZ.Columns.Count; i++)
            {
                rowABZ[i] = 0.0;
            }
            rowABZ.ID = 2;
            this.dsKosimProcess.WasserbilanzABZ.AddWasserbilanzABZRow(rowABZ);
            CalcZufluss(rowABZ, koproc, invent);
            CalcVersickerungVerdunstung(rowABZ, koproc, invent);
            CalcEntnahmeUndGesamtAbfluss(rowABZ, koproc, invent);
        }

        /// <summary>
        /// Computes rainfall and runoff depths for paved, unpaved and natural areas, plus their
        /// area-weighted means. Paved means Flaechentyp 0 without the RRB and Mulde labels; unpaved
        /// means Flaechentyp 1 or 2. Runoff volume is divided by the area and then by 10: VQR 5000
        /// over area 20 gives 25.
        /// </summary>
        private void CalcNBrutto(KosimProcess.WasserbilanzFBZRow wbRow, KosimProcess koproc, KosimInventory invent)
        {
            double VQR_UNBEF = 0, RDBEF_MJW = 0, RDBEF_LFZ = 0, RDUNBEF_LFZ = 0,
                RDNAT_LFZ = 0, RDNAT_MJW = 0, A_F = 0, A_BEF = 0, A_UNBEF = 0;
            List<int> lstIdBefohneRrb = new List<int>();
            List<int> lstIdUnbefohneRrb = new List<int>();

            // The MJW volumes are summed here, but the areas they are divided by come only from
            // the IDs collected in the LFZ loop below.
            foreach (KosimProcess.FlaecheProzessMJWRow row in koproc.FlaecheProzessMJW)
            {
                if (row.Flaechentyp == 0)
                {
                    if (row.NiederschlagProzessMJW != RRBFLAECHE && row.NiederschlagProzessMJW != MULDENFLAECHE)
                    {
                        RDBEF_MJW += row.VQR;
                    }
                }
                else if (row.Flaechentyp == 1 || row.Flaechentyp == 2)
                {
                    VQR_UNBEF += row.VQR;
                }
            }

            foreach (KosimProcess.FlaecheProzessLFZRow row in koproc.FlaecheProzessLFZ)
            {
                if (row.Flaechentyp == 0)
                {
                    if (row.NiederschlagProzessLFZ != RRBFLAECHE && row.NiederschlagProzessLFZ != MULDENFLAECHE)
                    {
                        RDBEF_LFZ += row.VQR;
                        lstIdBefohneRrb.Add(row.ID);
                    }
                }
                else if (row.Flaechentyp == 1 || row.Flaechentyp == 2)
                {
                    RDUNBEF_LFZ += row.VQR;
                    lstIdUnbefohneRrb.Add(row.ID);
                }
            }

            // Areas follow the LFZ classification: a Bestand row counts as paved or unpaved only
            // if its ID was listed in the LFZ loop.
            foreach (KosimProcess.FlaecheBestandRow row in koproc.FlaecheBestand)
            {
                if (lstIdBefohneRrb.Contains(row.ID))
                {
                    A_BEF += row.Flaeche;
                }
                else if (lstIdUnbefohneRrb.Contains(row.ID))
                {
                    A_UNBEF += row.Flaeche;
                }
            }
            
            wbRow.A_BEF = A_BEF;
            wbRow.A_UNBEF = A_UNBEF;
            // A zero area gives 0 instead of a division. The MJW rates also divide by these
            // LFZ-based areas.
            wbRow.RDBEF_MJW = A_BEF > 0 ? RDBEF_MJW / A_BEF / 10 : 0;
            wbRow.RDUNBEF_MJW = A_UNBEF > 0 ? VQR_UNBEF / A_UNBEF / 10 : 0;
            wbRow.RDBEF_LFZ = A_BEF > 0 ? RDBEF_LFZ / A_BEF / 10 : 0;
            wbRow.RDUNBEF_LFZ = A_UNBEF > 0 ? RDUNBEF_LFZ / A_UNBEF / 10 : 0;

            double RDNAT_LFZ_sum = 0;
            double RDNAT_MJW_sum = 0;
            
            foreach (KosimProcess.AussengebietProzessMJWRow row in koproc.AussengebietProzessMJW)
            {
                RDNAT_MJW_sum += row.VQDirekt;
            }
            foreach (KosimProcess.AussengebietProzessLFZRow row in koproc.AussengebietProzessLFZ)
            {
                RDNAT_LFZ_sum += row.VQDirekt;
            }
            double A_GEBAUSSEN = 0;
            foreach (KosimProcess.AussengebietBestandRow row in koproc.AussengebietBestand)
            {
                A_GEBAUSSEN += row.FlaecheGes;
            }
            // Natural runoff uses the summed FlaecheGes of all outer areas: VQDirekt 3000 over an
            // area of 15 gives 3000 / 15 / 10 = 20.
            RDNAT_LFZ = A_GEBAUSSEN > 0 ? RDNAT_LFZ_sum / A_GEBAUSSEN / 10 : 0;
            RDNAT_MJW = A_GEBAUSSEN > 0 ? RDNAT_MJW_sum / A_GEBAUSSEN / 10 : 0;
            wbRow.RDNAT_LFZ = RDNAT_LFZ;
            wbRow.RDNAT_MJW = RDNAT_MJW;

            // A_F includes the outer areas, and RD_F is the area-weighted mean. Paved 10 at 40,
            // unpaved 30 at 10 and natural 10 at 0 give (400 + 300) / 50 = 14.
            A_F = A_GEBAUSSEN + A_BEF + A_UNBEF;
            if (A_F > 0)
            {
                wbRow.RD_F_LFZ = (wbRow.RDBEF_LFZ * A_BEF + wbRow.RDUNBEF_LFZ * A_UNBEF + RDNAT_LFZ * A_GEBAUSSEN) / A_F;
                wbRow.RD_F_MJW = (wbRow.RDBEF_MJW * A_BEF + wbRow.RDUNBEF_MJW * A_UNBEF + RDNAT_MJW * A_GEBAUSSEN) / A_F;
            }

            KosimProcess.NiederschlagProzessLFZRow rainLFZ = null;
            KosimProcess.NiederschlagProzessMJWRow rainMJW = null;
            // klassische Berechnung bei nicht-flächenhafter Berechnung
            if (Inventory.Simulationsgrunddaten.Ueberregnung(ref invent) == UeberregnungKind.gleichmaessig)
            {
                // With uniform rainfall the first row of each rain table stands for all areas; an
                // empty table leaves the value at its initial 0.
                if (koproc.NiederschlagProzessMJW.Rows.Count > 0)
                {
                    rainMJW = (KosimProcess.NiederschlagProzessMJWRow)koproc.NiederschlagProzessMJW.Rows[0];
                }

                if (koproc.NiederschlagProzessLFZ.Rows.Count > 0)
                {
                    rainLFZ = (KosimProcess.NiederschlagProzessLFZRow)koproc.NiederschlagProzessLFZ.Rows[0];
                }

                if (rainLFZ != null)
                {
                    wbRow.NBRUTTOLFZ = rainLFZ.NBrutto;
                }
                if (rainMJW != null)
                {
                    wbRow.NBRUTTOMJW = rainMJW.NBrutto;
                }
            }
            else
            {
                // Otherwise gross rainfall is averaged by area over the paved and unpaved areas
                // found above plus every Flaechentyp 1 area. Each ID is counted once.
                Dictionary<int, FlaecheXYZ> dicFlaeche = new Dictionary<int, FlaecheXYZ>();
                foreach (KosimProcess.FlaecheBestandRow row in koproc.FlaecheBestand)
                {
                    if (lstIdBefohneRrb.Contains(row.ID) || lstIdUnbefohneRrb.Contains(row.ID) || row.Flaechentyp == 1)
                    {
                        if (!dicFlaeche.ContainsKey(row.ID))
                        {
                            dicFlaeche.Add(row.ID, new FlaecheXYZ(row.ID, row.Flaeche));
                        }
                    }
                }
                foreach (KosimProcess.FlaecheProzessLFZRow row in koproc.FlaecheProzessLFZ)
                {
                    if (dicFlaeche.ContainsKey(row.ID))
                    {
                        dicFlaeche[row.ID].NBruttoLFZ = row.NBrutto;
                    }
                }
                foreach (KosimProcess.FlaecheProzessMJWRow row in koproc.FlaecheProzessMJW)
                {
                    if (dicFlaeche.ContainsKey(row.ID))
                    {
                        dicFlaeche[row.ID].NBruttoMJW = row.NBrutto;
                    }
                }

                // Areas 10 and 30 with NBrutto 600 and 800 give (6000 + 24000) / 40 = 750.
                double flaecheGesamt = 0, flaecheNLfz = 0, flaecheNMjw = 0;
                foreach (FlaecheXYZ xyz in dicFlaeche.Values)
                {
                    flaecheGesamt += xyz.Flaeche;
                    flaecheNLfz += xyz.Flaeche * xyz.NBruttoLFZ;
                    flaecheNMjw += xyz.Flaeche * xyz.NBruttoMJW;
                }
                if (flaecheGesamt > 0)
                {
                    wbRow.NBRUTTOLFZ = flaecheNLfz / flaecheGesamt;
                    wbRow.NBRUTTOMJW = flaecheNMjw / flaecheGesamt;
                }
            }
            // Runoff share of rainfall: RD_F_LFZ 150 against NBRUTTOLFZ 750 gives 20. With no
            // rainfall the column keeps its initial 0.
            if (wbRow.NBRUTTOLFZ > 0) wbRow.RD_F_PRZ = wbRow.RD_F_LFZ / wbRow.NBRUTTOLFZ * 100;
        }



        /// <summary>
        /// Evaporation is what remains of gross rainfall. Paved: rainfall minus runoff. Unpaved:
        /// recharge from CalcVersickerung is subtracted as well. Natural: 70 percent of rainfall
        /// minus runoff, matching the 30 percent recharge there. Needs CalcNBrutto and
        /// CalcVersickerung to have run first.
        /// </summary>
        private void CalcVerdunstung(KosimProcess.WasserbilanzFBZRow wbRow, KosimProcess koproc, KosimInventory invent)
        {
            if (wbRow.A_BEF > 0)
            {
                wbRow.ETABEF_LFZ = wbRow.NBRUTTOLFZ - wbRow.RDBEF_LFZ;
                wbRow.ETABEF_MJW = wbRow.NBRUTTOMJW - wbRow.RDBEF_MJW;
            }

            if (wbRow.A_UNBEF > 0)
            {
                // NBRUTTOLFZ 750, RDUNBEF_LFZ 50 and GWNUNBEF_LFZ 300 give 750 - 350 = 400.
                wbRow.ETAUNBEF_LFZ = wbRow.NBRUTTOLFZ - (wbRow.RDUNBEF_LFZ + wbRow.GWNUNBEF_LFZ);
                wbRow.ETAUNBEF_MJW = wbRow.NBRUTTOMJW - (wbRow.RDUNBEF_MJW + wbRow.GWNUNBEF_MJW);
            }
            
            if (wbRow.A_NAT > 0)
            {
                // NBRUTTOLFZ 750 and RDNAT_LFZ 50 give 0.7 * 700 = 490.
                wbRow.ETANAT_LFZ = 0.7 * (wbRow.NBRUTTOLFZ - wbRow.RDNAT_LFZ);
                wbRow.ETANAT_MJW = 0.7 * (wbRow.NBRUTTOMJW - wbRow.RDNAT_MJW);
            }
            
            // A_UNBEF and A_NAT here are the values CalcVersickerung wrote; A_BEF is still the one
            // from CalcNBrutto.
            double A_F = wbRow.A_BEF + wbRow.A_UNBEF + wbRow.A_NAT;
            if (A_F > 0)
            {
                wbRow.ETA_F_LFZ = (wbRow.ETABEF_LFZ * wbRow.A_BEF + wbRow.ETAUNBEF_LFZ * wbRow.A_UNBEF + wbRow.ETANAT_LFZ * wbRow.A_NAT) / A_F;
                wbRow.ETA_F_MJW = (wbRow.ETABEF_MJW * wbRow.A_BEF + wbRow.ETAUNBEF_MJW * wbRow.A_UNBEF + wbRow.ETANAT_MJW * wbRow.A_NAT) / A_F;
            }
            else
            {
                wbRow.ETA_F_LFZ = wbRow.ETA_F_MJW = 0;
            }
            // Without rainfall the percentage is set to 0 explicitly.
            if (wbRow.NBRUTTOLFZ > 0)
            {
                wbRow.ETA_F_PRZ = wbRow.ETA_F_LFZ / wbRow.NBRUTTOLFZ * 100;
                return;
            }
            wbRow.ETA_F_PRZ = 0;
        }

        /// <summary>
        /// Computes groundwater recharge per unit area from the rain parameter rows. Each row's
        /// area is the sum of the FlaecheBestand areas that use that parameter set. Typ 1 or 2
        /// counts as unpaved, 3 as natural and 0 as paved; rows labelled as RRB or Mulde areas are
        /// skipped.
        /// </summary>
        private void CalcVersickerung(KosimProcess.WasserbilanzFBZRow wbRow, KosimProcess koproc, KosimInventory invent)
        {
            double GWN_UNBEF_LFZ = 0, GWN_UNBEF_MJW = 0, A_UNBEF = 0, A_GEBAUSSEN = 0, A_BEF = 0; // wichtig: natuerliche Flächen rechnen mit 30% in die Bilanz ein!!

            foreach (KosimProcess.NiederschlagProzessLFZRow row in koproc.NiederschlagProzessLFZ)
            {
                double flaeche = GetFlaecheByParameter(koproc, row.ID);

                // The LFZ label check ignores case, while the MJW check below compares exactly.
                if (string.Compare(row.Bezeichnung, RRBFLAECHE, true) != 0
                    && string.Compare(row.Bezeichnung, MULDENFLAECHE, true) != 0)
                {
                    if (row.Typ == 1 || row.Typ == 2)
                    {
                        GWN_UNBEF_LFZ += flaeche * row.NNettoInfiltration;
                        A_UNBEF += flaeche;
                    }
                    else if (row.Typ == 3)
                    {
                        A_GEBAUSSEN += flaeche;
                    }
                    else if (row.Typ == 0)
                    {
                        A_BEF += flaeche;
                    }
                }
            }

            // Replaces A_UNBEF from CalcNBrutto with the parameter-based area and sets A_NAT; both
            // are used next by CalcVerdunstung.
            wbRow.A_NAT = A_GEBAUSSEN;
            wbRow.A_UNBEF = A_UNBEF;

            foreach (KosimProcess.NiederschlagProzessMJWRow row in koproc.NiederschlagProzessMJW)
            {
                if (row.Typ == 1 || row.Typ == 2)
                {
                    if (row.Bezeichnung != RRBFLAECHE && row.Bezeichnung != MULDENFLAECHE)
                    {
                        double flaeche = GetFlaecheByParameter(koproc, row.ID);
                        GWN_UNBEF_MJW += flaeche * row.NNettoInfiltration;
                    }
                }
            }

            // MJW recharge is divided by the LFZ-based A_UNBEF as well; a recharge volume of 2000
            // over area 10 gives 200.
            wbRow.GWNUNBEF_MJW = A_UNBEF > 0 ? GWN_UNBEF_MJW / A_UNBEF : 0;
            wbRow.GWNUNBEF_LFZ = A_UNBEF > 0 ? GWN_UNBEF_LFZ / A_UNBEF : 0;

            // Natürliche Gebiete rechnen mit 30% in die Wasserbilanz ein!!
            wbRow.GWNNAT_MJW = 0;
            wbRow.GWNNAT_LFZ = 0;
            wbRow.GWN_F_MJW = 0;
            wbRow.GWN_F_LFZ = 0;
            double A_F = A_UNBEF + A_GEBAUSSEN + A_BEF;
            if (A_F > 0)
            {
                if (A_GEBAUSSEN > 0)
                {
                    // NBRUTTOMJW 750 and RDNAT_MJW 50 give 0.3 * 700 = 210.
                    wbRow.GWNNAT_MJW = (0.3 * (wbRow.NBRUTTOMJW - wbRow.RDNAT_MJW));
                    wbRow.GWNNAT_LFZ = (0.3 * (wbRow.NBRUTTOLFZ - wbRow.RDNAT_LFZ));
                }
                // Paved area adds to the divisor but not to the sum. Unpaved 10 at 200, natural 5
                // at 150 and paved 5 give (2000 + 750) / 20 = 137.5.
                wbRow.GWN_F_MJW = (wbRow.GWNUNBEF_MJW * A_UNBEF + wbRow.GWNNAT_MJW * A_GEBAUSSEN) / A_F;
                wbRow.GWN_F_LFZ = (wbRow.GWNUNBEF_LFZ * A_UNBEF + wbRow.GWNNAT_LFZ * A_GEBAUSSEN) / A_F;
            }

            if (wbRow.NBRUTTOLFZ > 0)
            {
                wbRow.GWN_F_PRZ = wbRow.GWN_F_LFZ / wbRow.NBRUTTOLFZ * 100;
                return;
            }
            wbRow.GWN_F_PRZ = 0;
        }

        /// <summary>
        /// Sums inflow volumes into the plants, for LFZ and MJW. It covers direct area runoff
        /// without the three labelled pseudo-areas, Mulde direct runoff plus their storage change,
        /// RRB direct runoff, and treatment volumes split into RKB and RWB. ZU_ANL is the divisor
        /// for all plant percentages.
        /// </summary>
        private void CalcZufluss(KosimProcess.WasserbilanzABZRow wbRow, KosimProcess koproc, KosimInventory invent)
        {
            double FLAECHE_VQRDIREKT_LFZ = 0,
                MULDE_VQRDIREKT_LFZ = 0,
                RRB_VQRDIREKT_LFZ = 0,
                RWB_VQRDIREKT_LFZ = 0,
                RKB_VQRDIREKT_LFZ = 0,
                FLAECHE_VQRDIREKT_MJW = 0,
                MULDE_VQRDIREKT_MJW = 0,
                RRB_VQRDIREKT_MJW = 0,
                RWB_VQRDIREKT_MJW = 0,
                RKB_VQRDIREKT_MJW = 0,
                MULDE_VQRDIREKT_ALL_UNVERB = 0,
                MULDE_VQRDIREKT_ALL_UNVERB_MJW = 0;

            foreach (KosimProcess.FlaecheProzessLFZRow row in koproc.FlaecheProzessLFZ)
            {
                if (row.NiederschlagProzessLFZ != RRBFLAECHE
                    && row.NiederschlagProzessLFZ != MULDENFLAECHE
                    && row.NiederschlagProzessLFZ != RWBFLAECHE)
                {
                    FLAECHE_VQRDIREKT_LFZ += row.VQR;
                }
            }
            foreach (KosimProcess.MuldeProzessLFZRow row in koproc.MuldeProzessLFZ)
            {
                MULDE_VQRDIREKT_LFZ += row.VQrdirekt;
                // Storage change counts as inflow: Vbeginn 50 and Vende 20 add 30, and a Mulde
                // that ends fuller than it began lowers the inflow.
                MULDE_VQRDIREKT_ALL_UNVERB += row.Vbeginn - row.Vende;

            }
            foreach (KosimProcess.RegenrueckhaltebeckenProzessLFZRow row in koproc.RegenrueckhaltebeckenProzessLFZ)
            {
                RRB_VQRDIREKT_LFZ += row.VQRdirekt;
            }

            foreach (KosimProcess.RegenwasserbehandlungProzessLFZRow row in koproc.RegenwasserbehandlungProzessLFZ)
            {
                // SingleOrDefault expects at most one Bestand row per ID and throws on more. A
                // process row with no Bestand row is left out of both sums.
                KosimProcess.RegenwasserbehandlungBestandRow bestandRow = koproc.RegenwasserbehandlungBestand.SingleOrDefault(r => r.ID == row.ID);
                if (bestandRow != null)
                {
                    // IsRKB on the overflow type decides whether the volume counts as RKB or as
                    // RWB.
                    if (Regenwasserbehandlung.IsRKB(bestandRow.TypUeberlauf))
                    {
                        RKB_VQRDIREKT_LFZ += row.VQRWB;  // add to RKB
                    }
                    else
                    {
                        RWB_VQRDIREKT_LFZ += row.VQRWB;
                    }
                }
            }

            wbRow.FLAECHE_VQRDIREKT_LFZ = FLAECHE_VQRDIREKT_LFZ;
            wbRow.MULDE_VQRDIREKT_LFZ = MULDE_VQRDIREKT_LFZ;
            wbRow.RRB_VQRDIREKT_LFZ = RRB_VQRDIREKT_LFZ;
            wbRow.RWB_VQRDIREKT_LFZ = RWB_VQRDIREKT_LFZ;
            wbRow.RKB_VQRDIREKT_LFZ = RKB_VQRDIREKT_LFZ;
            wbRow.ZU_ANL_LFZ = MULDE_VQRDIREKT_LFZ + MULDE_VQRDIREKT_ALL_UNVERB + RRB_VQRDIREKT_LFZ + FLAECHE_VQRDIREKT_LFZ + RWB_VQRDIREKT_LFZ + RKB_VQRDIREKT_LFZ; // ZU_ANL_LFZ

            foreach (KosimProcess.FlaecheProzessMJWRow row in koproc.FlaecheProzessMJW)
            {
                if (row.NiederschlagProzessMJW != RRBFLAECHE
                    && row.NiederschlagProzessMJW != MULDENFLAECHE
                    && row.NiederschlagProzessMJW != RWBFLAECHE)
                {
                    FLAECHE_VQRDIREKT_MJW += row.VQR;
                }
            }
            foreach (KosimProcess.MuldeProzessMJWRow row in koproc.MuldeProzessMJW)
            {
                MULDE_VQRDIREKT_MJW += row.VQrdirekt;
                MULDE_VQRDIREKT_ALL_UNVERB_MJW += row.Vbeginn - row.Vende;
            }
            foreach (KosimProcess.RegenrueckhaltebeckenProzessMJWRow row in koproc.RegenrueckhaltebeckenProzessMJW)
            {
                RRB_VQRDIREKT_MJW += row.VQRdirekt;
            }

            foreach (KosimProcess.RegenwasserbehandlungProzessMJWRow row in koproc.RegenwasserbehandlungProzessMJW)
            {
                KosimProcess.RegenwasserbehandlungBestandRow bestandRow = koproc.RegenwasserbehandlungBestand.SingleOrDefault(r => r.ID == row.ID);
                if (bestandRow != null)
                {
                    if (Regenwasserbehandlung.IsRKB(bestandRow.TypUeberlauf))
                    {
                        RKB_VQRDIREKT_MJW += row.VQRWB;
                    }
                    else
                    {
                        RWB_VQRDIREKT_MJW += row.VQRWB;
                    }
                }
            }

            wbRow.FLAECHE_VQRDIREKT_MJW = FLAECHE_VQRDIREKT_MJW;
            wbRow.MULDE_VQRDIREKT_MJW = MULDE_VQRDIREKT_MJW;
            wbRow.RRB_VQRDIREKT_MJW = RRB_VQRDIREKT_MJW;
            wbRow.RWB_VQRDIREKT_MJW = RWB_VQRDIREKT_MJW;
            wbRow.RKB_VQRDIREKT_MJW = RKB_VQRDIREKT_MJW;
            wbRow.ZU_ANL_MJW = FLAECHE_VQRDIREKT_MJW + MULDE_VQRDIREKT_ALL_UNVERB_MJW + RRB_VQRDIREKT_MJW + MULDE_VQRDIREKT_MJW + RWB_VQRDIREKT_MJW + RKB_VQRDIREKT_MJW;
        }

        /// <summary>
        /// Sums seepage, evaporation and remaining end volumes in the plants and relates them to
        /// the inflow from CalcZufluss. Mulde seepage counts only for Mulden that the inventory
        /// reports as not connected; their evaporation and volumes count for all.
        /// </summary>
        private void CalcVersickerungVerdunstung(KosimProcess.WasserbilanzABZRow wbRow, KosimProcess koproc, KosimInventory invent)
        {
            double MULDE_VQSICKERE_LFZ = 0,
                RIGOLE_VQSICKER_LFZ = 0,
                RIGOLE_VQSICKER_MJW = 0,
                RRB_VQSICKER_LFZ = 0,
                RRB_VQSICKER_MJW = 0,
                MULDE_VQSICKER_MJW = 0,
                MULDE_VVERD_LFZ = 0,
                RRB_VVERD_LFZ = 0,
                RKB_VVERD_LFZ = 0,
                RWB_VVERD_LFZ = 0,
                MULDE_VVERD_MJW = 0,
                RRB_VVERD_MJW = 0,
                RKB_VVERD_MJW = 0,
                RWB_VVERD_MJW = 0,
                MULDE_VBEGIN_LFZ = 0,
                MULDE_VBEGIN_MJW = 0,
                MULDE_VEND_LFZ = 0,
                MULDE_VEND_MJW = 0,
                REST_LFZ = 0,
                REST_MJW = 0;

            foreach (KosimProcess.MuldeProzessLFZRow row in koproc.MuldeProzessLFZ)
            {
                if (!Inventory.Mulde.MuldeIstVerbunden(invent, row.Bezeichnung))
                {
                    MULDE_VQSICKERE_LFZ += row.VQsicker;
                }
                MULDE_VVERD_LFZ += row.VVerd;
                MULDE_VBEGIN_LFZ += row.Vbeginn;
                MULDE_VEND_LFZ += row.Vende;

            }
            foreach (KosimProcess.MuldeProzessMJWRow row in koproc.MuldeProzessMJW)
            {
                if (!Inventory.Mulde.MuldeIstVerbunden(invent, row.Bezeichnung))
                {
                    MULDE_VQSICKER_MJW += row.VQsicker;
                }
                MULDE_VVERD_MJW += row.VVerd;
                MULDE_VBEGIN_MJW += row.Vbeginn;
                MULDE_VEND_MJW += row.Vende;
            }
            foreach (KosimProcess.RigoleProzessLFZRow row in koproc.RigoleProzessLFZ)
            {
                RIGOLE_VQSICKER_LFZ += row.VQsicker;
                // REST collects end volumes of Rigolen, RRB and treatment units that have a
                // Bestand row. Mulde end volumes are stored separately as MULDE_VEND.
                REST_LFZ += row.Vende;
            }
            foreach (KosimProcess.RigoleProzessMJWRow row in koproc.RigoleProzessMJW)
            {
                RIGOLE_VQSICKER_MJW += row.VQsicker;
                REST_MJW += row.Vende;
            }
            foreach (KosimProcess.RegenrueckhaltebeckenProzessLFZRow row in koproc.RegenrueckhaltebeckenProzessLFZ)
            {
                RRB_VQSICKER_LFZ += row.VQsicker;
                RRB_VVERD_LFZ += row.VVerd;
                REST_LFZ += row.Vende;
            }
            foreach (KosimProcess.RegenrueckhaltebeckenProzessMJWRow row in koproc.RegenrueckhaltebeckenProzessMJW)
            {
                RRB_VQSICKER_MJW += row.VQsicker;
                RRB_VVERD_MJW += row.VVerd;
                REST_MJW += row.Vende;
            }
            
            foreach (KosimProcess.RegenwasserbehandlungProzessLFZRow row in koproc.RegenwasserbehandlungProzessLFZ)
            {
                KosimProcess.RegenwasserbehandlungBestandRow bestandRow = koproc.RegenwasserbehandlungBestand.SingleOrDefault(r => r.ID == row.ID);
                if (bestandRow != null)
                {
                    if (Regenwasserbehandlung.IsRKB(bestandRow.TypUeberlauf))
                    {
                        RKB_VVERD_LFZ += row.VQverd;  // add to RKB
                    }
                    else
                    {
                        RWB_VVERD_LFZ += row.VQverd;
                    }
                    REST_LFZ += row.Vende;
                }
            }
            foreach (KosimProcess.RegenwasserbehandlungProzessMJWRow row in koproc.RegenwasserbehandlungProzessMJW)
            {
                KosimProcess.RegenwasserbehandlungBestandRow bestandRow = koproc.RegenwasserbehandlungBestand.SingleOrDefault(r => r.ID == row.ID);
                if (bestandRow != null)
                {
                    if (Regenwasserbehandlung.IsRKB(bestandRow.TypUeberlauf))
                    {
                        RKB_VVERD_MJW += row.VQverd;  // add to RKB
                    }
                    else
                    {
                        RWB_VVERD_MJW += row.VQverd;
                    }
                    REST_MJW += row.Vende;
                }
            }
            wbRow.RIGOLE_VQSICKER_LFZ = RIGOLE_VQSICKER_LFZ;
            wbRow.RIGOLE_VQSICKER_MJW = RIGOLE_VQSICKER_MJW;
            wbRow.RRB_VQSICKER_LFZ = RRB_VQSICKER_LFZ;
            wbRow.RRB_VQSICKER_MJW = RRB_VQSICKER_MJW;
            wbRow.MULDE_VQSICKERE_LFZ = MULDE_VQSICKERE_LFZ;
            wbRow.MULDE_VQSICKER_MJW = MULDE_VQSICKER_MJW;
            wbRow.MULDE_VVERD_LFZ = MULDE_VVERD_LFZ;
            wbRow.MULDE_VVERD_MJW = MULDE_VVERD_MJW;
            wbRow.MULDE_VBEGIN_LFZ = MULDE_VBEGIN_LFZ;
            wbRow.MULDE_VBEGIN_MJW = MULDE_VBEGIN_MJW;
            wbRow.MULDE_VEND_LFZ = MULDE_VEND_LFZ;
            wbRow.MULDE_VEND_MJW = MULDE_VEND_MJW;
            wbRow.RRB_VVERD_LFZ = RRB_VVERD_LFZ;
            wbRow.RRB_VVERD_MJW = RRB_VVERD_MJW;
            wbRow.RKB_VVERD_LFZ = RKB_VVERD_LFZ;
            wbRow.RKB_VVERD_MJW = RKB_VVERD_MJW;
            wbRow.RWB_VVERD_LFZ = RWB_VVERD_LFZ;
            wbRow.RWB_VVERD_MJW = RWB_VVERD_MJW;
            wbRow.REST_LFZ = REST_LFZ;
            wbRow.REST_MJW = REST_MJW;
            // GWN_ANL adds Mulde, RRB and Rigole seepage; ETA_ANL adds Mulde, RRB, RKB and RWB
            // evaporation.
            wbRow.GWN_ANL_LFZ = MULDE_VQSICKERE_LFZ + RRB_VQSICKER_LFZ + RIGOLE_VQSICKER_LFZ;
            wbRow.GWN_ANL_MJW = MULDE_VQSICKER_MJW + RRB_VQSICKER_MJW + RIGOLE_VQSICKER_MJW;
            wbRow.ETA_ANL_LFZ = MULDE_VVERD_LFZ + RRB_VVERD_LFZ + RKB_VVERD_LFZ + RWB_VVERD_LFZ;
            wbRow.ETA_ANL_MJW = MULDE_VVERD_MJW + RRB_VVERD_MJW + RKB_VVERD_MJW + RWB_VVERD_MJW;
            // Versickerung [%]:  = Versickerung [m³] / Zufluss [m³] * 100
            // Verdunstung [%]:  = Verdunstung [m³] / Zufluss [m³] * 100
            // Rest [%]:  = Rest [m³] / Zufluss [m³] * 100
            if (wbRow.ZU_ANL_LFZ > 0)
            {
                // An inflow of 1000 with seepage 300 gives 30 percent. With ZU_ANL_LFZ 0 the
                // percentages keep the 0 set when the row was created.
                wbRow.GWN_ANL_PRZ = wbRow.GWN_ANL_LFZ / wbRow.ZU_ANL_LFZ * 100;
                wbRow.ETA_ANL_PRZ = wbRow.ETA_ANL_LFZ / wbRow.ZU_ANL_LFZ * 100;
                wbRow.REST_PRZ = wbRow.REST_LFZ / wbRow.ZU_ANL_LFZ * 100;
            }
        }

        /// <summary>
        /// Sums rainwater-use withdrawals and derives outflow as inflow minus seepage, evaporation
        /// and withdrawal, each rounded to one decimal. Inflow 1000, seepage 300, evaporation 150
        /// and withdrawal 50 give an outflow of 500, which is 50 percent.
        /// </summary>
        private void CalcEntnahmeUndGesamtAbfluss(KosimProcess.WasserbilanzABZRow wbRow, KosimProcess koproc, KosimInventory invent)
        {
            double ENT_VQENT_LFZ = 0;
            double ENT_VQENT_MJW = 0;
            foreach (KosimProcess.RegenwassernutzungProzessLFZRow row in this.dsKosimProcess.RegenwassernutzungProzessLFZ)
            {
                ENT_VQENT_LFZ += row.VQent;
            }
            foreach (KosimProcess.RegenwassernutzungProzessMJWRow row in this.dsKosimProcess.RegenwassernutzungProzessMJW)
            {
                ENT_VQENT_MJW += row.VQent;
            }
            // Rounded before it is stored, so the outflow below is computed from the rounded
            // withdrawal.
            ENT_VQENT_LFZ = Math.Round(ENT_VQENT_LFZ, 1);
            ENT_VQENT_MJW = Math.Round(ENT_VQENT_MJW, 1);
            wbRow.ENT_ANL_LFZ = wbRow.ENT_VQENT_LFZ = ENT_VQENT_LFZ;
            wbRow.ENT_ANL_MJW = wbRow.ENT_VQENT_MJW = ENT_VQENT_MJW;
            wbRow.RD_ANL_LFZ = Math.Round(wbRow.ZU_ANL_LFZ - wbRow.GWN_ANL_LFZ - wbRow.ETA_ANL_LFZ - wbRow.ENT_VQENT_LFZ, 1);
            wbRow.RD_ANL_MJW = Math.Round(wbRow.ZU_ANL_MJW - wbRow.GWN_ANL_MJW - wbRow.ETA_ANL_MJW - wbRow.ENT_VQENT_MJW, 1);
            // Entnahme [%]:  = Entnahme [m³] / Zufluss [m³] * 100
            // Ablauf [%]:  = Ablauf [m³] / Zufluss [m³] * 100
            if (wbRow.ZU_ANL_LFZ > 0)
            {
                wbRow.ENT_ANL_PRZ = Math.Round(wbRow.ENT_ANL_LFZ / wbRow.ZU_ANL_LFZ * 100, 1);
                wbRow.RD_ANL_PRZ = Math.Round(wbRow.RD_ANL_LFZ / wbRow.ZU_ANL_LFZ * 100, 1);
            }
        }

        /// <summary>
        /// Sums Flaeche over all FlaecheBestand rows whose IDParametersatzAbfluss equals id, and
        /// gives 0 when none uses it. Each call scans the whole table.
        /// </summary>
        private double GetFlaecheByParameter(KosimProcess koproc, int id)
        {
            double flaecheSumme = 0;
            foreach (KosimProcess.FlaecheBestandRow row in koproc.FlaecheBestand)
            {
                if (row.IDParametersatzAbfluss == id) flaecheSumme += row.Flaeche;
            }
            return flaecheSumme;
        }

        /// <summary>
        /// Writes backwater output only when the inventory asks for a kind other than keine and
        /// AusgabeOhneEinstau is false.
        /// </summary>
        public void WriteEinstau()
        {
                Inventory.Simulationsgrunddaten.GetAusgabeEinstau(ref this.managerInvent);
                TypAusgabeEinstauKind einstauTyp = (TypAusgabeEinstauKind)Inventory.Simulationsgrunddaten.GetAusgabeEinstau(ref this.managerInvent);
                if ((einstauTyp != TypAusgabeEinstauKind.keine) && (this.AusgabeOhneEinstau == false))
                {
                    ProcessManager p = this;
                    Einstau.Write(ref p, this.simtype, einstauTyp);
                }
        }

        /// <summary>
        /// Passes the process tables through one ProcessWriter in this fixed order; keine writes
        /// nothing. An exception in any table ends the sequence and skips all later tables, and it
        /// is only logged. The finally block always closes the writer.
        /// </summary>
        public void WriteProcess(TypAusgabeProcessKind processKind)
        {
            if (processKind != TypAusgabeProcessKind.keine)
            {
                ProcessManager p = this;
                ProcessWriter writer = new ProcessWriter();

                try
                {
                    // Backwater kind keine is passed, so this writer is set up for process output
                    // alone.
                    writer.InitWriter(ref p, TypAusgabeEinstauKind.keine, processKind);
                    FlaecheBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    FlaecheProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    FlaecheProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    FlaecheProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    FlaecheBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    EinleitstelleBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    EinleitstelleProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    EinleitstelleProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    EinleitstelleProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    Einstau.Write(ref p.dsKosimProcess, simtype, ref writer);
                    EinzeleinleiterBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    EinzeleinleiterProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    EinzeleinleiterProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    EinzeleinleiterProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    EinzeleinleiterBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    GebietBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    GebietProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    GebietProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    GebietProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    GebietBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    AussengebietBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    AussengebietProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    AussengebietProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    AussengebietProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    AussengebietBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    KlaeranlageBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    KlaeranlageProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    KlaeranlageProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    KlaeranlageProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    KlaeranlageBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    MischwasserbauwerkBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    MischwasserbauwerkProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    MischwasserbauwerkProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    MischwasserbauwerkProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    MischwasserbauwerkBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    MuldeBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    MuldeProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    MuldeProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    MuldeProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    MuldeBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    NiederschlagProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    NiederschlagProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    NiederschlagProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    ParametersatzAbflussBefestigtBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    ParametersatzAbflussNatuerlichBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    ParametersatzAbflussUnbefestigtBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    ParametersatzTWAbflussspendeBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    ParametersatzTWAbflussspendeProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    ParametersatzTWAbflussspendeProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    ParametersatzTWAbflussspendeProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    PumpeBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    PumpeProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    PumpeProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    PumpeProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenrueckhaltebeckenBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenrueckhaltebeckenProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenrueckhaltebeckenProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenrueckhaltebeckenProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenrueckhaltebeckenBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenschreiberBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenwasserbehandlungBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenwasserbehandlungProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenwasserbehandlungProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenwasserbehandlungProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenwasserbehandlungBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenwassernutzungBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenwassernutzungProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenwassernutzungProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenwassernutzungProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenwassernutzungBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RegenwetterBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RigoleBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RigoleProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RigoleProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RigoleProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    RigoleBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    SchachtBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    SchachtProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    SchachtProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    SchachtProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    SchachtBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    Stoffgroessen.Write(ref p.dsKosimProcess, simtype, ref writer);
                    StoffRW.Write(ref this.dsKosimProcess, this.simtype, ref writer);
                    TransportBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    TransportProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    TransportProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    TransportProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    TransportBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    TrockenwetterBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                    VerdunstungBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    VerzweigungBestand.Write(ref p.dsKosimProcess, simtype, ref writer);
                    VerzweigungProzessLFZ.Write(ref p.dsKosimProcess, simtype, ref writer);
                    VerzweigungProzessMJW.Write(ref p.dsKosimProcess, simtype, ref writer);
                    VerzweigungProzessJahr.Write(ref p.dsKosimProcess, simtype, ref writer);
                    VerzweigungBilanz.Write(ref p.dsKosimProcess, simtype, ref writer);
                }
                catch (Exception e)
                {
                    WriterException(ref p, e);
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Close();
                        writer = null;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the A128 data through the inventory manager first, then the A128 parameters from
        /// the inventory dataset.
        /// </summary>
        internal void ReadInventory()
        {
            ProcessManager p = this;
            A128.ReadInventory(ref p, ref this.managerInvent);
            A128Parameter.ReadInventory(ref p, ref this.dsKosimInventory);
        }

        /// <summary>
        /// Computes statistics and balances run by run for the current simtype, with runs numbered
        /// from 1 to that type's counter; a counter of 0 computes nothing. The substance count
        /// comes from the process dataset and is passed to each balance.
        /// </summary>
        internal void CalculateBilanzAndStatistik()
        {
            int anzStoffgr = 0, // anzahl der simulierten Stoffgrößen
                anzRechenlauf = 0; // anzahl der simulierten rechenläufe

            EinstauStatistik stat = new EinstauStatistik();

            switch (this.simtype)
            {
                case Simulationstyp.KOSIM_NACHWEIS:
                    anzRechenlauf = this.countRLNw;
                    break;
                case Simulationstyp.KOSIM_BEMESSUNG:
                    anzRechenlauf = this.countRLBem;
                    break;
                case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
                    anzRechenlauf = this.countRLFZB;
                    break;
                case Simulationstyp.KOSIM_OPTIMIERUNG:
                    anzRechenlauf = this.countRLOptimierung;
                    break;
                case Simulationstyp.KOSIM_SENSITIVITAET:
                    anzRechenlauf = this.countRLSensitivitaet;
                    break;
                default:
                    anzRechenlauf = 0;
                    break;
            }


            anzStoffgr = Stoffgroessen.GetAnzahl(ref this.dsKosimProcess, this.simtype);

            for (int i = 1; i <= anzRechenlauf; i++)
            {
                // Berechnungen der für die EStat noetigen Datensaetze
                stat.CalculateStatistik(ref this.dsKosimProcess, i, this.simtype);
                EinzeleinleiterBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);
                FlaecheBilanz.Calculate(this.dsKosimProcess, i, anzStoffgr, this.simtype);
                GebietBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);
                AussengebietBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);
                KlaeranlageBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);
                MischwasserbauwerkBilanz.Calculate(ref this.dsKosimProcess, this.dsKosimInventory, i, anzStoffgr, this.simtype);
                MuldeBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);
                RegenrueckhaltebeckenBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);
                RegenwasserbehandlungBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);
                RegenwassernutzungBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);
                RigoleBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);
                SchachtBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);    // Schacht muss vor Transport und Verzweigung berechnet werden.
                TransportBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);  // Transport muss vor Verzweigung berechnet werden.
                VerzweigungBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);
                RegenwetterBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype); // Schacht, Transport und Verzweigung müssen vor der Regen/TTW-Wetter-Bilanz berechnet werden
                TrockenwetterBilanz.Calculate(ref this.dsKosimProcess, i, anzStoffgr, this.simtype);
            }
        }

        /// <summary>
        /// Replaces the process dataset with an empty one; code that kept a reference to the old
        /// dataset still sees the old data.
        /// </summary>
        public void Clear()
        {
            this.dsKosimProcess = null;
            this.dsKosimProcess = new KosimProcess();
        }

        /// <summary>
        /// Maps three object types to localized names from rm; any other value gives an empty
        /// string.
        /// </summary>
        public string TypAsString(int iTyp)
        {
            string sReturn;

            switch (iTyp)
            {
                case (int)KosimObjekt.Objekttyp.PARAMETERSATZABFLUSS:
                    sReturn = this.rm.GetString("ParametersatzAbfluss");
                    break;
                case (int)KosimObjekt.Objekttyp.FLAECHE:
                    sReturn = this.rm.GetString("Flaeche");
                    break;
                case (int)KosimObjekt.Objekttyp.GEBIET:
                    sReturn = this.rm.GetString("Gebiet");
                    break;
                default:
                    sReturn = "";
                    break;
            }
            return sReturn;
        }

        /// <summary>
        /// public methode to export the current process dataset in a xml file for later use in the
        /// update of the database template. 
        /// </summary>
        public void WriteXmldDB(bool bMessage = false, bool bAskOverwrite = false)
        {
            // Same path as Filename with the extension xml. The overwrite question only appears
            // when bAskOverwrite is set and the file already exists; No ends the call.
            string filenameWithExtension = FileTools.ReplaceExtension(this.filename, "xml");
            if (bAskOverwrite)
            {
                if (File.Exists(filenameWithExtension))
                {
                    if (System.Windows.Forms.MessageBox.Show(
                        string.Format(Properties.Resources.FrageUebrschreibenKdbf, filenameWithExtension, Environment.NewLine),
                        Properties.Resources.Frage,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            // Success and failure are both reported in message boxes; a failure returns before the
            // success message.
            XMLManager xmlWriter = new XMLManager(this);
            try
            {
                xmlWriter.Write(filenameWithExtension);
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show("Fehler beim Schreiben der XML-Vorlagendatei\n" + exp.Message);
                return;
            }
            System.Windows.Forms.MessageBox.Show("XML-Vorlagendatei erfolgreich geschrieben");
        }

        // Creator for Firebird DB
        public void WriteFirebirdDB(bool bMessage = false, bool bAskOverwrite = false)
        {
            // Writes the process data to a Firebird file next to Filename with the extension kdbf,
            // after the same optional overwrite question.
            string filenameWithExtension = FileTools.ReplaceExtension(this.filename, "kdbf");
            if (bAskOverwrite)
            {
                if (File.Exists(filenameWithExtension))
                {
                    if (System.Windows.Forms.MessageBox.Show(
                        string.Format(Properties.Resources.FrageUebrschreibenKdbf, filenameWithExtension, Environment.NewLine),
                        Properties.Resources.Frage,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            FirebirdManager fbWriter = new FirebirdManager(this, filenameWithExtension);
            try
            {
                // A false result shows the target and the writer's log file name; an exception
                // shows its message. Success is only shown when bMessage is set.
                if (!fbWriter.Write(ProcessManager.VERSION_TEXT))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.FehlerBeimErzeugen, filenameWithExtension, fbWriter.Logfilename));
                }
                else
                {
                    if (bMessage)
					{
						System.Windows.Forms.MessageBox.Show(Properties.Resources.DatenbankGeschrieben);
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Hilfsfunktionem
        /// <summary>
        /// Casts the int to Simulationstyp. Values without a counter give 0.
        /// </summary>
        public int GetRechenlaufanzahl(int iSimtype)
        {
            switch ((Simulationstyp)iSimtype)
            {
                case Simulationstyp.KOSIM_NACHWEIS:
                    return this.countRLNw;
                case Simulationstyp.KOSIM_BEMESSUNG:
                    return this.countRLBem;
                case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
                    return this.countRLFZB;
                case Simulationstyp.KOSIM_OPTIMIERUNG:
                    return this.countRLOptimierung;
                case Simulationstyp.KOSIM_SENSITIVITAET:
                    return this.countRLSensitivitaet;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Sets the counter that CalculateBilanzAndStatistik loops over; other types are ignored.
        /// </summary>
        public void SetRechenlaufanzahl(Simulationstyp simtype, int anzahl)
        {
            switch (simtype)
            {
                case Simulationstyp.KOSIM_NACHWEIS:
                    this.countRLNw = anzahl;
                    break;
                case Simulationstyp.KOSIM_BEMESSUNG:
                    this.countRLBem = anzahl;
                    break;
                case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
                    this.countRLFZB = anzahl;
                    break;
                case Simulationstyp.KOSIM_OPTIMIERUNG:
                    this.countRLOptimierung = anzahl;
                    break;
                case Simulationstyp.KOSIM_SENSITIVITAET:
                    this.countRLSensitivitaet = anzahl;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Looks up the available volume for a Mulde, RRB or Rigole in the Bestand tables; any
        /// other object type gives 0.
        /// </summary>
        internal static float GetVvorh(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp)
        {
            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    return MuldeBestand.GetVvorh(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    return RegenrueckhaltebeckenBestand.GetVvorh(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.RIGOLE:
                    return RigoleBestand.GetVvorh(ref dsKosimProcess, simtype, idRL, idBW);
                default:
                    break;

            }
            return 0;
        }

        /// <summary>
        /// Unlike Vvorh, Nvorh comes from the LFZ process tables; other object types give 0.
        /// </summary>
        internal static float GetNvorh(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp)
        {
            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    return MuldeProzessLFZ.GetNvorh(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    return RegenrueckhaltebeckenProzessLFZ.GetNvorh(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.RIGOLE:
                    return RigoleProzessLFZ.GetNvorh(ref dsKosimProcess, simtype, idRL, idBW);
                default:
                    break;

            }
            return 0;
        }

        /// <summary>
        /// Nerf is read from the Bestand tables; other object types give 0.
        /// </summary>
        internal static float GetNerf(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp)
        {
            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    return MuldeBestand.GetNerf(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    return RegenrueckhaltebeckenBestand.GetNerf(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.RIGOLE:
                    return RigoleBestand.GetNerf(ref dsKosimProcess, simtype, idRL, idBW);
                default:
                    break;

            }
            return 0;
        }

        /// <summary>
        /// Verf is read from the LFZ process tables; other object types give 0.
        /// </summary>
        internal static float GetVerf(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp)
        {
            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    return MuldeProzessLFZ.GetVerf(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    return RegenrueckhaltebeckenProzessLFZ.GetVerf(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.RIGOLE:
                    return RigoleProzessLFZ.GetVerf(ref dsKosimProcess, simtype, idRL, idBW);
                default:
                    break;

            }
            return 0;
        }

        /// <summary>
        /// Sets the value in both the treatment Bestand table and its MJW process table, whatever
        /// oTyp holds.
        /// </summary>
        internal static void SetRWBTein1(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp, double dTein1)
        {
            RegenwasserbehandlungBestand.SetRWBTein1(ref dsKosimProcess, simtype, idRL, idBW, dTein1);
            RegenwasserbehandlungProzessMJW.SetRWBTein1(ref dsKosimProcess, simtype, idRL, idBW, dTein1);
        }


        /// <summary>
        /// Writes Verf into the LFZ process table of the matching type. The ref value is only read,
        /// and other object types change nothing.
        /// </summary>
        internal static void SetVerf(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp, ref float Verf)
        {
            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    MuldeProzessLFZ.SetVerf(ref dsKosimProcess, simtype, idRL, idBW, Verf);
                    break;
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    RegenrueckhaltebeckenProzessLFZ.SetVerf(ref dsKosimProcess, simtype, idRL, idBW, Verf);
                    break;
                case KosimObjekt.Objekttyp.RIGOLE:
                    RigoleProzessLFZ.SetVerf(ref dsKosimProcess, simtype, idRL, idBW, Verf);
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Writes Nvorh into the LFZ process table of the matching type; other object types change
        /// nothing.
        /// </summary>
        internal static void SetNvorh(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp, ref float Nvorh)
        {
            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    MuldeProzessLFZ.SetNvorh(ref dsKosimProcess, simtype, idRL, idBW, Nvorh);
                    break;
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    RegenrueckhaltebeckenProzessLFZ.SetNvorh(ref dsKosimProcess, simtype, idRL, idBW, Nvorh);
                    break;
                case KosimObjekt.Objekttyp.RIGOLE:
                    RigoleProzessLFZ.SetNvorh(ref dsKosimProcess, simtype, idRL, idBW, Nvorh);
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// The regression values are stored per type in the LFZ process tables; other object types
        /// give 0.
        /// </summary>
        internal static float GetARegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp)
        {
            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    return MuldeProzessLFZ.GetARegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    return RegenrueckhaltebeckenProzessLFZ.GetARegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.RIGOLE:
                    return RigoleProzessLFZ.GetARegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW);
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Setter counterpart of GetARegressionsgerade; other object types are ignored.
        /// </summary>
        internal static void SetARegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp, float a)
        {
            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    MuldeProzessLFZ.SetARegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW, a);
                    break;
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    RegenrueckhaltebeckenProzessLFZ.SetARegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW, a);
                    break;
                case KosimObjekt.Objekttyp.RIGOLE:
                    RigoleProzessLFZ.SetARegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW, a);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the second regression value from the LFZ process tables; other object types give
        /// 0.
        /// </summary>
        internal static float GetBRegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp)
        {
            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    return MuldeProzessLFZ.GetBRegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    return RegenrueckhaltebeckenProzessLFZ.GetBRegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.RIGOLE:
                    return RigoleProzessLFZ.GetBRegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW);
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Setter counterpart of GetBRegressionsgerade; other object types are ignored.
        /// </summary>
        internal static void SetBRegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp, float b)
        {

            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    MuldeProzessLFZ.SetBRegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW, b);
                    break;
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    RegenrueckhaltebeckenProzessLFZ.SetBRegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW, b);
                    break;
                case KosimObjekt.Objekttyp.RIGOLE:
                    RigoleProzessLFZ.SetBRegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW, b);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores the correlation value in the LFZ process table of the matching type; other object
        /// types are ignored.
        /// </summary>
        internal static void SetKorrelationskoeffizient(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp, float r2)
        {
            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    MuldeProzessLFZ.SetKorrelationskoeffizient(ref dsKosimProcess, simtype, idRL, idBW, r2);
                    break;
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    RegenrueckhaltebeckenProzessLFZ.SetKorrelationskoeffizient(ref dsKosimProcess, simtype, idRL, idBW, r2);
                    break;
                case KosimObjekt.Objekttyp.RIGOLE:
                    RigoleProzessLFZ.SetKorrelationskoeffizient(ref dsKosimProcess, simtype, idRL, idBW, r2);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the correlation value from the LFZ process tables; other object types give 0.
        /// </summary>
        internal static float GetKorrelationskoeffizient(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, KosimObjekt.Objekttyp oTyp)
        {
            switch (oTyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    return MuldeProzessLFZ.GetKorrelationskoeffizient(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    return RegenrueckhaltebeckenProzessLFZ.GetKorrelationskoeffizient(ref dsKosimProcess, simtype, idRL, idBW);
                case KosimObjekt.Objekttyp.RIGOLE:
                    return RigoleProzessLFZ.GetKorrelationskoeffizient(ref dsKosimProcess, simtype, idRL, idBW);
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Deletes all rows of the given simulation type in every table of the process dataset
        /// </summary>
        internal void ClearBlockInDataset(Simulationstyp simulationstyp)
        {
            // The filter compares the column to the enum's number as a quoted value, so an enum
            // value of 3 gives Simulationstyp = '3'. Tables without that column are left alone.
            string filter = "Simulationstyp = '" + ((int)simulationstyp).ToString() + "'";
            foreach (DataTable table in this.dsKosimProcess.Tables)
            {
                if (table.Columns.Contains("Simulationstyp"))
                {
                    ClearBlockInDataTable(table, filter);
                }
            }
        }

        /// <summary>
        /// Deletes every row that matches expr. Delete drops the row from the CurrentRows view, so
        /// the view shrinks and index 0 is taken until it is empty. Added rows vanish, others stay
        /// marked Deleted until AcceptChanges. A bad filter or a failing delete is swallowed and
        /// leaves the rest of the table.
        /// </summary>
        internal void ClearBlockInDataTable(DataTable dt, string expr)
        {
            try
            {
                DataView dv = new DataView(dt, expr, null, DataViewRowState.CurrentRows);
                while (dv.Count > 0)
                {
                    dv[0].Delete();
                }
            }
            catch (Exception)
            {
            }
        }

        private void InitialisiereZeitenprotokoll()
        {
        }

        private void CloseZeitenprotokoll()
        {
        }

        internal void WriteZeitenProtokoll(string eintrag)
        {
        }

        /// <summary>
        /// Die Methode liefert die naechste freie idBW
        /// </summary>
        internal static int GetFreeID()
        {
            // Returns the current value and then increments it. After the reset in Read the first
            // call gives 0 and the next 1; the field is static, so all managers share one
            // sequence.
            return ProcessManager.freeID++;
        }



        /// <summary>
        /// Finds the first GebietBestand row with this name in any simulation type. On success it
        /// copies Qf24 and Qs24 to the ref arguments and returns true; otherwise it leaves them
        /// unchanged and returns false.
        /// </summary>
        public bool GetTwWerteGebietBestand(string Bezeichnung, ref double dQf, ref double dQs)
        {
            KosimProcess.GebietBestandRow q;
            q = (from x in dsKosimProcess.GebietBestand where x.Bezeichnung == Bezeichnung select x).FirstOrDefault();
            if (q == null) return false;
            dQf = q.Qf24;
            dQs = q.Qs24;
            return true;
        }

        static int counterZP = 0;

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Read handles CSV, BINtmp and BINfinal, and Write handles CSV, FTN, PDF, HTML and
        /// BINfinal; XML, the starting value, is handled by neither.
        /// </summary>
        public enum Formattyp
        {
            XML = 0,
            HTML = 1,
            CSV = 2,
            FTN = 3,
            PDF = 4,
            BINtmp = 5,
            BINfinal = 6,
        }
    }
}

/*
 * Reads a MOMENT 8 Access database, plus one more database for each "C_" subsystem element, into a
 * typed Moment80DataSet over OLE DB, and turns its tables into KOSIM inventory records through an
 * InventoryManager. Import calls ImportMDB first for the main file ("0-System") and then for each
 * subsystem file, so most tables collect rows from all files, and the flow-order indices are
 * renumbered per subsystem. It then converts the general data, pollutants, annual and daily
 * curves, transport sections, outside areas and single dischargers, and passes the BWK and FKA
 * data to helper classes. After that it rebuilds the flow network: HaltungslogikErgaenzung turns
 * names into links inside Moment8Logik, and Connect writes those links into the IDZiel fields.
 * Read errors go straight to the log file, while per-object messages are buffered in a
 * StringWriter and appended to the log when Import ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Linq;
using System.Globalization;
using Evdania.Kosim.Data.Inventory;
using System.Reflection;
using System.Xml.Serialization;

namespace Evdania.Kosim.Data.Import
{
    /// <summary>
    /// Holds the paths derived from the database file name, the two log writers and the lookup
    /// tables that the reading step fills and the conversion steps read. An instance serves one
    /// Import call, because Import closes the log stream in its finally block and later writes to
    /// it would fail.
    /// </summary>
    public class ImportMoment8Manager
    {
        #region Constants and Fields

        public const Int32 ANZAHLSG = 7;
        /// <summary>
        /// Set once by the constructor. The directory and project name are used to build the path
        /// of each subsystem database and the path of the log file.
        /// </summary>
        private String directory;
        private String project;
        private String mdbFilename;
        private String logfile;
        /// <summary>
        /// Subsystem label for the main database. It is the key of the main file's entry in
        /// reihenfolgeSG and the teilsystem of every haltungslogik row read from that file.
        /// HaltungslogikErgaenzung uses it to find the one KLA element that stays a treatment
        /// plant.
        /// </summary>
        private const String sNullsystem = "0-System";

        /// <summary>
        /// Log file writer. Table-load errors and progress lines are written and flushed here at
        /// once, so they appear in the file before the buffered protocol that Import appends at the
        /// end.
        /// </summary>
        internal System.IO.StreamWriter stream;

        /// <summary>
        /// Buffer for the per-object protocol written by Meldung, SetTo, the section headers and
        /// the summaries. Its text reaches the log file only in the finally block of Import.
        /// </summary>
        internal System.IO.StringWriter sw;
        internal InventoryManager manager;
        /// <summary>
        /// Static, so every instance shares them. Init assigns them again in each constructor, and
        /// ReaderException reads rmStr, so at least one instance must have been constructed before
        /// that method is called.
        /// </summary>
        internal static System.Resources.ResourceManager rm;
        internal static System.Resources.ResourceManager rmStr;
        /// <summary>
        /// Receives one system element for each haltungslogik row of every database read. The
        /// element imports attach KOSIM ids and types to it through SetIdUndTyp.
        /// HaltungslogikErgaenzung and Haltungslogik link the elements into successor and
        /// predecessor lists, which Connect then walks.
        /// </summary>
        internal Moment80Logik Moment8Logik = new Moment80Logik();

        /// <summary>
        /// Names of the "C_" elements in the main database's elemente table. It is filled only
        /// while the main file is read, and it is searched when a subsystem's haltungslogik is
        /// renumbered.
        /// </summary>
        internal List<String> teilgebiete = new List<String>();

        internal Moment80DataSet dsMoment8;
        /// <summary>
        /// Unit kinds for wastewater and single-discharger use. Allgemein sets them from
        /// tbl_all_allg, and each one keeps its enum default when its column is null.
        /// </summary>
        internal TypWasserverbrauchParametersatzTWAbflussspendeKind einheit_qh;
        internal TypWasserverbrauchEinzeleinleiterKind einheit_qg;

        /// <summary>
        /// Starts as litres per second and hectare. Allgemein switches it to percent of dry-weather
        /// flow when dim_qf is 0.
        /// </summary>
        internal TypFremdwasseranfallParametersatzTWAbflussspendeKind einheit_qf = TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekundeHaBef;
        /// <summary>
        /// Set to true by Import before the conversions. While it is true, AUS, EIN and SAM skip
        /// any row whose name has no entry in NameTeilsystemHaltungslogik, so elements that are not
        /// part of the flow logic are not created.
        /// </summary>
        internal Boolean bNurErzeugenWennInHaltungslogik;
        /// <summary>
        /// Multiplier for the main file's indexweg values, which leaves room for subsystem indices.
        /// Example: main row 3 becomes 300000; a subsystem whose "C_" row holds 300000 maps its row
        /// 5 to 300000 + 5 * 10 = 300050. That stays below the next main index, 400000, as long as
        /// the subsystem's own indices stay below 10000.
        /// </summary>
        private Int32 faktorIndexweg = 100000;
        /// <summary>
        /// Subsystem name to the database path built for it. The entry is stored before the file's
        /// existence is checked, so a name that appears a second time is skipped even when its file
        /// was missing.
        /// </summary>
        internal Dictionary<String, String> TeilsystemPfad = new Dictionary<string, string>();
        /// <summary>
        /// Element name to the subsystem whose haltungslogik listed it first. Later duplicates keep
        /// the first entry. AUS, EIN and SAM use the keys to decide what to create.
        /// </summary>
        internal Dictionary<String, String> NameTeilsystemHaltungslogik = new Dictionary<string, string>();
        /// <summary>
        /// Element name to the subsystem whose elemente table listed it first. A null name is
        /// stored as "***". SyncI reads it to label its report lines.
        /// </summary>
        internal Dictionary<String, String> NameTeilsystemElement = new Dictionary<string, string>();
        /// <summary>
        /// For each subsystem, the pollutant names and nr_stoff values, arranged in the main file's
        /// nr_stoff order. Only the first entry for a subsystem name is stored.
        /// </summary>
        internal Dictionary<String, ReihenfolgeSG> reihenfolgeSG = new Dictionary<String, ReihenfolgeSG>();
        /// <summary>
        /// Filled by Stoff with one entry per accepted pollutant row. EIN reads it by KOSIM id.
        /// </summary>
        internal MomentStoffeClass MomentStoffe = new MomentStoffeClass();
        /// <summary>
        /// Subdirectories of the database's folder, collected once in the constructor.
        /// </summary>
        DirectoryInfo[] dis;

        /// <summary>
        /// Keeps the same MomentStoff objects in three dictionaries, keyed by nr_stoff, by KOSIM id
        /// and by name, so a pollutant can be found from whichever key a table provides.
        /// </summary>
        internal class MomentStoffeClass
        {
            private Dictionary<Int32, MomentStoff> MomentStoffeByStoffNr = new Dictionary<Int32, MomentStoff>();
            private Dictionary<Int32, MomentStoff> MomentStoffeByStoffId = new Dictionary<Int32, MomentStoff>();
            private Dictionary<String, MomentStoff> MomentStoffeByStoffName = new Dictionary<String, MomentStoff>();
            public MomentStoffeClass()
            {
            }

            /// <summary>
            /// Each index keeps the first object added for a key and ignores later ones. An object
            /// whose nr_stoff is already present but whose KosimId is new still enters the id
            /// index, so the three indexes can differ in count. KosimId must be set before the
            /// call, because it is read here as a key.
            /// </summary>
            public void Add(MomentStoff ms)
            {
                if (!MomentStoffeByStoffNr.ContainsKey(ms.NrStoff))
                    MomentStoffeByStoffNr.Add(ms.NrStoff, ms);
                if (!MomentStoffeByStoffId.ContainsKey(ms.KosimId))
                    MomentStoffeByStoffId.Add(ms.KosimId, ms);
                if (!MomentStoffeByStoffName.ContainsKey(ms.Name))
                    MomentStoffeByStoffName.Add(ms.Name, ms);
            }

            /// <summary>
            /// Counts the id index. That is the one index filled for every pollutant with a
            /// distinct KOSIM id.
            /// </summary>
            public Int32 GetCount()
            {
                return MomentStoffeByStoffId.Count;
            }

            /// <summary>
            /// Walks the id dictionary's enumeration up to the given position, so the cost grows
            /// with the index. A position outside the range throws ArgumentOutOfRangeException.
            /// </summary>
            public MomentStoff MomentStoffByIndex(Int32 index)
            {
                return MomentStoffeByStoffId.ElementAt(index).Value;
            }

            /// <summary>
            /// Dictionary indexer: a KOSIM id that was never added throws KeyNotFoundException, so
            /// callers must ask only for ids registered by Stoff.
            /// </summary>
            public MomentStoff MomentStoffByKosimId(Int32 KosimId)
            {
                return MomentStoffeByStoffId[KosimId];
            }

            /// <summary>
            /// Throws KeyNotFoundException for an nr_stoff that was never added.
            /// </summary>
            public MomentStoff MomentStoffByStoffNr(Int32 StoffNr)
            {
                return MomentStoffeByStoffNr[StoffNr];
            }

            /// <summary>
            /// Throws KeyNotFoundException for an unknown name. The comparison is exact and
            /// case-sensitive, because the dictionary uses the default string comparer.
            /// </summary>
            public MomentStoff MomentStoffByStoffName(String Name)
            {
                return MomentStoffeByStoffName[Name];
            }

        }

        /// <summary>
        /// One pollutant from tbl_all_stoff: the lead-substance code, the number, the default
        /// dry-weather and rain concentrations, and four settling-efficiency values. After
        /// construction only Name, KosimId and defaultVerschmutzung can be changed.
        /// </summary>
        internal class MomentStoff
        {
            public MomentStoff(Int32 leitstoff, String name, Int32 nrstoff, Double defVerschmutzung, Double defVerschmutzungRegen
                , Double absetzwSchlecht, Double absetzwMittel, Double absetzwGut, Double absetzwHoch)
            {
                Name = name;
                Leitstoff = leitstoff;
                NrStoff = nrstoff;
                defaultVerschmutzung = defVerschmutzung;
                defaultVerschmutzungRegen = defVerschmutzungRegen;
                absetzwirkungSchlecht = absetzwSchlecht;
                absetzwirkungMittel = absetzwMittel;
                absetzwirkungGut = absetzwGut;
                absetzwirkungHoch = absetzwHoch;
            }
            /// <summary>
            /// The copy leaves KosimId at 0, because the constructor does not take it. getSMZ uses
            /// the copy to change the concentration for one discharger without touching the shared
            /// entry in MomentStoffe.
            /// </summary>
            public MomentStoff Copy()
            {
                return new MomentStoff(Leitstoff, Name, NrStoff, defaultVerschmutzung, defaultVerschmutzungRegen, absetzwirkungSchlecht, absetzwirkungMittel, absetzwirkungGut, absetzwirkungHoch); 
            }
            public String Name
            {get; set;}
            public Int32 KosimId 
            {get; set;}
            public Int32 Leitstoff 
            { get; private set; }
            public Int32 NrStoff
            { get; private set; }
            public Double defaultVerschmutzung
            {get; set;}
            public Double defaultVerschmutzungRegen
            { get; private set; }
            public Double absetzwirkungSchlecht
            { get; private set; }
            public Double absetzwirkungMittel
            { get; private set; }
            public Double absetzwirkungGut
            { get; private set; }
            public Double absetzwirkungHoch
            { get; private set; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Init runs first so the resource managers exist before anything can report. Example:
        /// "C:\data\net.mdb" gives the log file "C:\data\net-import-protokoll.txt". StreamWriter
        /// overwrites an existing log of that name, and the file stays open until Import closes it.
        /// </summary>
        public ImportMoment8Manager(String filename)
        {
            Init();
            mdbFilename = filename;
            directory = Path.GetDirectoryName(filename);
            project = Path.GetFileNameWithoutExtension(filename);
            logfile = Path.Combine(directory, project + "-import-protokoll.txt");
            stream = new StreamWriter(logfile);
            sw = new StringWriter();
            DirectoryInfo di = new DirectoryInfo(directory);
            dis = di.GetDirectories();
        }

        #endregion

        #region Init

        /// <summary>
        /// Loads the two resource sets by name from this class's assembly. The static fields are
        /// replaced on every construction.
        /// </summary>
        private void Init()
        {
            ImportMoment8Manager.rm = new System.Resources.ResourceManager("Evdania.Kosim.Data.Import.KosimObject", this.GetType().Assembly);
            ImportMoment8Manager.rmStr = new System.Resources.ResourceManager("Evdania.Kosim.Data.Import.ResxStrings", this.GetType().Assembly);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Takes the message and caption from rmStr and appends the exception's message after a
        /// space when one is given. It shows a modal message box, so it blocks until the user
        /// closes it.
        /// </summary>
        public static void ReaderException(ref ImportMoment8Manager manager, Exception e)
        {
            String msg = ImportMoment8Manager.rmStr.GetString("msgReaderException");
            String caption = ImportMoment8Manager.rmStr.GetString("captionReaderException");

            if (e != null)
                msg += " " + e.Message;
            System.Windows.Forms.MessageBox.Show(msg, caption);
        }

        /// <summary>
        /// Finds the first elemente row whose bez equals the name under a culture-sensitive
        /// comparison and returns its description. When no row matches, when the description is
        /// null, or when the query throws, the result is "".
        /// </summary>
        public String GetElementBeschreibung(String elementname)
        {
            try
            {
                Moment80DataSet.elementeRow elemente = (from e in dsMoment8.elemente where e.bez.CompareTo(elementname) == 0 select e).FirstOrDefault();
                if (elemente != null)
                {
                    return (!elemente.IsbeschreibungNull()) ? elemente.beschreibung : "";
                }
            }
            catch (Exception) 
            {
            }
            return "";
        }

        #endregion

        #region Diverses

        /// <summary>
        /// Writes one aligned protocol line: the object type padded to 20 characters, the name to
        /// 15, then the field and the message.
        /// </summary>
        internal void Meldung(KosimObjekt.Objekttyp typ, String bezeichnung, String feld, String meldung)
        {
            sw.WriteLine("{0,-20} {1,-15} {2} {3}", typ.ToString(), bezeichnung, feld, meldung);
        }

        /// <summary>
        /// Logs a substituted value and returns it unchanged, so callers can use it inside a
        /// conditional expression. Example: x = !IsNull ? value : SetTo(..., 0,
        /// ProtoWert.gesetzt_auf) both records the substitution and assigns 0.
        /// </summary>
        internal Double SetTo(KosimObjekt.Objekttyp typ, String bezeichnung, String feld, Double setToValue, ProtoWert pw)
        {
            sw.WriteLine("{0,-20} {1,-15} {2} {3} {4}", typ.ToString(), bezeichnung, feld, pw.ToString(), setToValue);
            return setToValue;
        }
        /// <summary>
        /// Text overload. SAM, EIN and AUS use it to put "***" in place of a missing name and
        /// record that they did so.
        /// </summary>
        internal String SetTo(KosimObjekt.Objekttyp typ, String bezeichnung, String feld, String setToValue, ProtoWert pw)
        {
            sw.WriteLine("{0,-20} {1,-15} {2} {3} {4}", typ.ToString(), bezeichnung, feld, pw.ToString(), setToValue);
            return setToValue;
        }
        /// <summary>
        /// Integer overload, used for the profile height, the width and the length in SAM.
        /// </summary>
        internal Int32 SetTo(KosimObjekt.Objekttyp typ, String bezeichnung, String feld, Int32 setToValue, ProtoWert pw)
        {
            sw.WriteLine("{0,-20} {1,-15} {2} {3} {4}", typ.ToString(), bezeichnung, feld, pw.ToString(), setToValue);
            return setToValue;
        }

        internal void KennlinieBer(KosimObjekt.Objekttyp typ, String bezeichnung, BerechneteKennlinie[] kl)
        {
        }

        #endregion

        #region Import Data

        /// <summary>
        /// Hauptmethode für den Import der Moment 8-Dateien
        /// </summary>
        /// <param name="manager"></param>
        public void Import(InventoryManager manager)
        {
            // The finally block appends the buffered protocol and closes the log even when a step
            // throws. The exception still reaches the caller, and this instance cannot log again
            // afterwards.
            try
            {
                // A fresh dataset per call, so nothing is left over from an earlier run.
                dsMoment8 = new Moment80DataSet();
                stream.WriteLine("Lesen der Datenbanken");
                stream.WriteLine("=====================");
                stream.WriteLine("Lese Datenbank {0} ", mdbFilename);
                stream.Flush();
                // The main file is read first, with nullsystem set to true. Its tables are cleared
                // before filling, its "C_" names fill teilgebiete, and its renumbered
                // haltungslogik is in dsMoment8 before any subsystem looks up its base index
                // there.
                ImportMDB(manager, true, mdbFilename, sNullsystem);

                // ToList takes a snapshot, because ImportMDB merges the subsystem's elemente rows
                // into this same table during the loop. "C_" elements that appear only inside a
                // subsystem database are not in the snapshot, so their files are not opened here.
                foreach (Moment80DataSet.elementeRow elzeile in dsMoment8.elemente.Where(element => !element.IsbezNull() && element.bez.StartsWith("C_")).ToList())
                {
                    String tsystem = elzeile.bez;
                    // Example: directory "C:\data", project "net" and element "C_1" give
                    // "C:\data\net_#C_1.mdb".
                    String pfad = Path.Combine(directory, String.Format("{0}_#{1}.mdb", project, tsystem));
                    if (TeilsystemPfad.ContainsKey(tsystem) == false)
                    {
                        TeilsystemPfad[tsystem] = pfad;
                    }
                    else
                    {
                        stream.WriteLine("Teilsystem {1,-15} : Bereits vorhanden und schon eingelesen, wird übersprungen", 
                                         pfad, tsystem);
                        stream.Flush();
                        continue;
                    }
                    // A missing subsystem file is only logged, and the import goes on without its
                    // tables.
                    if (File.Exists(pfad))
                    {
                        stream.WriteLine("Teilsystem {1,-15} : Lese Datenbank {0} ", pfad, tsystem);
                        stream.Flush();
                        ImportMDB(manager, false, pfad, tsystem);
                    }
                    else
                    {
                        stream.WriteLine("Teilsystem {1,-15} : Datenbank {0} nicht gefunden", pfad, tsystem);
                        stream.Flush();
                    }
                }

                // The order matters. Stoff must run before EIN, which reads MomentStoffe and the
                // pollutant list. Jahresgang and Tagesgang create the periods "<kjg>_J" and
                // "<ktg>_T" that EIN looks up by name. The element imports register ids through
                // SetIdUndTyp, which the linking steps after them need.
                bNurErzeugenWennInHaltungslogik = true;
                Allgemein(manager);
                Stoff(manager);
                Jahresgang(manager);
                Tagesgang(manager);
                SAM(manager);
                MomentBWK.BWK(this, manager);
                MomentFKA.FKA(this, manager);
                AUS(manager);
                EIN(this, manager);

                // Turns the subsystem KLA elements into nodes, removes the "C_" placeholders,
                // creates the treatment plant and links all elements by name.
                HaltungslogikErgaenzung(manager);

                // Writes the collected flow-logic state into the protocol buffer before Connect
                // turns it into KOSIM links.
                Moment8Logik.WriteFile(sw);

                // Sets the IDZiel and overflow fields of the KOSIM rows from the predecessor
                // lists, and inserts nodes and transports where needed.
                Connect(manager);
                sw.WriteLine();
                sw.WriteLine("MOMENT-Datenbank");
                sw.WriteLine("----------------");
                foreach (DataTable dt in dsMoment8.Tables)
                {

                    // {1,4} right-aligns the row count in four characters ahead of the table name.
                    sw.WriteLine("{1,4} Datensätze in {0}", dt.ToString(), dt.Rows.Count);
                }

                sw.WriteLine();
                sw.WriteLine("KOSIM");
                sw.WriteLine("-----");
                foreach (DataTable dt in manager.dsKosimInventory.Tables)
                {
                    sw.WriteLine("{1,4} Datensätze in {0}", dt.ToString(), dt.Rows.Count);
                }
            }
            finally
            {
                stream.Write(sw.ToString());
                stream.Flush();
                stream.Close();
            }
        }

        /// <summary>
        /// Importmethode MDB
        /// </summary>
        /// <param name="manager">Verwendeter Inventory Manager</param>
        /// <param name="mdb">Pfad zur MDB-Datei</param>
        private void ImportMDB(InventoryManager manager, Boolean nullsystem, String mdb, String bezeichnungTeilsystem)
        {
            // The connection uses the ACE OLE DB provider, which must be installed with a matching
            // bitness. Outside Windows there is none (Mono's OleDb throws even from its finalizer),
            // so the import ends as with a missing provider.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                throw new InvalidOperationException("The 'Microsoft.ACE.OLEDB.12.0' provider is not registered on the local machine.");
            // Example: the path "C:\data\net.mdb" becomes "Provider=Microsoft.ACE.OLEDB.12.0;Data
            // Source=C:\data\net.mdb". Open throws when the file or the provider is missing.
            // Nothing here catches that, so Import's finally block closes the log and the
            // exception propagates.
            OleDbConnection connection = new OleDbConnection(String.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0}", mdb));
            connection.Open();

            // Only the main file contributes the general, rain-gauge, hollow and pollutant tables
            // to dsMoment8. A subsystem contributes just its pollutant order.
            if (nullsystem)
            {
                try
                {
                    // ClearBeforeFill takes the value of nullsystem, which is true in this branch,
                    // so the table is emptied before it is filled.
                    Moment80DataSetTableAdapters.tbl_all_allgTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_all_allgTableAdapter()
                    {
                        Connection = connection,
                        ClearBeforeFill = nullsystem
                    };
                    tac.Fill(dsMoment8.tbl_all_allg);
                }
                catch (System.Exception e)
                {
                    stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_all_allg.ToString(), e.Message);
                    stream.Flush();
                }

                try
                {
                    Moment80DataSetTableAdapters.tbl_all_regTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_all_regTableAdapter()
                    {
                        Connection = connection,
                        ClearBeforeFill = nullsystem
                    };
                    tac.Fill(dsMoment8.tbl_all_reg);
                }
                catch (System.Exception e)
                {
                    stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_all_reg.ToString(), e.Message);
                    stream.Flush();
                }

                try
                {
                    Moment80DataSetTableAdapters.tbl_all_muldeTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_all_muldeTableAdapter()
                    {
                        Connection = connection,
                        ClearBeforeFill = nullsystem
                    };
                    tac.Fill(dsMoment8.tbl_all_mulde);
                }
                catch (System.Exception e)
                {
                    stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_all_mulde.ToString(), e.Message);
                    stream.Flush();
                }

                try
                {
                    Moment80DataSetTableAdapters.tbl_all_stoffTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_all_stoffTableAdapter()
                    {
                        Connection = connection,
                        ClearBeforeFill = nullsystem
                    };
                    tac.Fill(dsMoment8.tbl_all_stoff);

                    // Sortierung der Stoffe vornehmen und anschließend die zugehörige Indizierung merken
                    ReihenfolgeSG rSarenge = new ReihenfolgeSG();
                    // Position i receives the i-th pollutant in ascending nr_stoff. Example: rows
                    // C=3, A=1, B=2 give name[0]=A, index[0]=1, then B and C.
                    var stoffe = dsMoment8.tbl_all_stoff.OrderBy(element => element.nr_stoff);

                    Int32 i=0;
                    foreach (Moment80DataSet.tbl_all_stoffRow stoffzeile in stoffe)
                    {
                        rSarenge.name[i] = stoffzeile.Stoff;
                        rSarenge.index[i++] = stoffzeile.nr_stoff;
                    }

                    // The first order stored for a subsystem name is kept, even if the same name
                    // is read again.
                    if (!reihenfolgeSG.ContainsKey(bezeichnungTeilsystem))
                    {
                        reihenfolgeSG[bezeichnungTeilsystem] = rSarenge;
                    }


                }
                catch (System.Exception e)
                {
                    stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_all_stoff.ToString(), e.Message);
                    stream.Flush();
                }

            }
            else
            {
                try
                {
                    // The subsystem's pollutant table goes into a temporary table, so the main
                    // file's tbl_all_stoff stays unchanged.
                    Moment80DataSetTableAdapters.tbl_all_stoffTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_all_stoffTableAdapter();
                    tac.Connection = connection;
                    tac.ClearBeforeFill = nullsystem;
                    Moment80DataSet.tbl_all_stoffDataTable tmpTbl = new Moment80DataSet.tbl_all_stoffDataTable();
                    tac.Fill(tmpTbl);

                    ReihenfolgeSG rSarenge = new ReihenfolgeSG();
                    // For a subsystem, the null system's pollutants are walked in nr_stoff order
                    // and matched by name against the subsystem's own table. The name and the
                    // subsystem's nr_stoff are stored at that position. Example: null order A, B, C
                    // against subsystem A=4, C=2 gives index[0]=4 and index[2]=2; position 1 stays
                    // empty.
                    var stoffe = dsMoment8.tbl_all_stoff.OrderBy(element => element.nr_stoff);

                    Int32 i = 0;
                    foreach (Moment80DataSet.tbl_all_stoffRow zeile1 in stoffe)
                    {
                        // Linear search over the subsystem's rows for each main-file pollutant,
                        // ending at the first row with the same name.
                        foreach (Moment80DataSet.tbl_all_stoffRow zeile2 in tmpTbl.Select(element => element))
                        {
                            if (zeile1.Stoff == zeile2.Stoff)
                            {
                                // A name missing from the subsystem leaves its position empty.
                                rSarenge.name[i] = zeile2.Stoff;
                                rSarenge.index[i] = zeile2.nr_stoff;
                                break;
                            }
                        }
                        // Advances for every main-file pollutant, found or not, so the positions
                        // stay aligned with the main file's order.
                        i++;
                    }
                    if (!reihenfolgeSG.ContainsKey(bezeichnungTeilsystem))
                    {
                        reihenfolgeSG[bezeichnungTeilsystem] = rSarenge;
                    }

                }
                catch (System.Exception e)
                {
                    stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_all_stoff.ToString(), e.Message);
                    stream.Flush();
                }
            }


            try
            {
                // Read into a temporary table so that each name can be recorded with its subsystem
                // before the rows are merged into the shared table.
                Moment80DataSetTableAdapters.elementeTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.elementeTableAdapter();
                tac.Connection = connection;
                tac.ClearBeforeFill = nullsystem;
                Moment80DataSet.elementeDataTable tmpTbl = new Moment80DataSet.elementeDataTable();
                tac.Fill(tmpTbl);

                foreach (Moment80DataSet.elementeRow element in tmpTbl)
                {
                    // A null name is recorded as "***". Every later null name then counts as a
                    // duplicate and is not recorded again.
                    String tmp = !element.IsbezNull() ? element.bez : "***";
                    if (!NameTeilsystemElement.ContainsKey(tmp))
                    {
                        NameTeilsystemElement[tmp] = bezeichnungTeilsystem;
                    }
                }

                // Adds the rows to the shared elemente table. If the table defines a primary key,
                // rows with a matching key are merged instead.
                dsMoment8.elemente.Merge(tmpTbl);

                // At this point dsMoment8.elemente holds only the main file's rows, because it
                // started empty. teilgebiete therefore lists the main file's "C_" names.
                if (nullsystem)
                {
                    // Liste der Teilgebiete bestimmen
                    foreach (var element in dsMoment8.elemente.Where(element => !element.IsbezNull() && element.bez.StartsWith("C_")))
                    {
                        teilgebiete.Add(element.bez);
                    }
                }
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.elemente.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                // From here on, ClearBeforeFill = nullsystem empties each table only for the main
                // file. Subsystem files append their rows, so these tables end up holding the rows
                // of all databases read.
                Moment80DataSetTableAdapters.AliasTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.AliasTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.Alias);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.Alias.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.backupTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.backupTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.backup);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.backup.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.FnameTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.FnameTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.Fname);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.Fname.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.binaerTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.binaerTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.binaer);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.binaer.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.logik_tmpTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.logik_tmpTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.logik_tmp);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.logik_tmp.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.tbl_ausTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_ausTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.tbl_aus);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_aus.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.tbl_bwkTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_bwkTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.tbl_bwk);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_bwk.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.tbl_cabTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_cabTableAdapter();
                tac.Connection = connection;
                tac.ClearBeforeFill = nullsystem;
                tac.Fill(dsMoment8.tbl_cab);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_cab.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.tbl_einTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_einTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.tbl_ein);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_ein.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.tbl_fkaTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_fkaTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                // When the current table layout cannot be read, the catch below tries an adapter
                // for the older layout. Only a failure of that second attempt is logged as an
                // error.
                tac.Fill(dsMoment8.tbl_fka);
            }
            catch (System.Exception)
            {
                try
                {
                    stream.WriteLine("Fill Tabelle: tbl_fka: ältere Version von MOMENT erkannt, Angepasster Import, um altes Tabellenformat zu berücksichtigen");
                    stream.Flush();
                    tbl_fka1TableAdapterX tac = new tbl_fka1TableAdapterX()
                    {
                        Connection = connection,
                        ClearBeforeFill = nullsystem
                    };
                    tac.FillTable(dsMoment8.tbl_fka);
                }
                catch (System.Exception e2)
                {
                    stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_fka.ToString(), e2.Message);
                    stream.Flush();
                }
            }

            // The check counts rows collected from all files so far, because both tables
            // accumulate them. If the stoffpotentiale fill itself fails, the flag stays false and
            // the import goes on without potentials.
            Boolean exception = false;
            try
            {
                Moment80DataSetTableAdapters.tbl_stoffpotentialeTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_stoffpotentialeTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.tbl_stoffpotentiale);
                if (dsMoment8.tbl_fka.Count > dsMoment8.tbl_stoffpotentiale.Count)
                    exception = true;
            }
            catch (System.Exception)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_stoffpotentiale.ToString(), "Evtl. handelt es sich um eine älteres Datenbankformat. Stoffpotentiale daher unberücksichtigt. ");
                stream.Flush();
            }
            if (exception)
            {
                // Thrown outside the try, so it is not logged and swallowed like the load errors.
                // It leaves ImportMDB and Import, whose finally block still writes the log.
                throw new System.Exception(
                    "In der Tabelle ' tbl_stoffpotentiale' sind weniger Datensätze enthalten als in der Tabelle 'tbl_fka'. Import wird abgebrochen.");
            }
            // Annual curves are read into a temporary table, and a row is imported only if its kjg
            // is not yet present. Because each imported row is checked at once, the first row for
            // a kjg wins, both across files and within one file.
            try
            {
                Moment80DataSetTableAdapters.tbl_jggTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_jggTableAdapter();
                tac.Connection = connection;
                tac.ClearBeforeFill = true;
                Moment80DataSet.tbl_jggDataTable dt = new Moment80DataSet.tbl_jggDataTable();
                tac.Fill(dt);

                foreach(var row in dt)
                {
                    if ((from j in dsMoment8.tbl_jgg where j.kjg == row.kjg select j).FirstOrDefault() == null)
                        dsMoment8.tbl_jgg.ImportRow(row);
                }
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_jgg.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.tbl_qfrTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_qfrTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.tbl_qfr);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_qfr.ToString(), e.Message);
                stream.Flush();
            }
            try
            {
                Moment80DataSetTableAdapters.tbl_samTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_samTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.tbl_sam);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_sam.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.tbl_smzTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_smzTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.tbl_smz);

            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_smz.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.tbl_sprTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_sprTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.tbl_spr);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_spr.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                // The ktg values are captured before loading. Rows whose ktg came from an earlier
                // file are skipped, but several rows with the same ktg in this file are all
                // imported, since one daily curve spans many rows.
                var vorhandeneTG = dsMoment8.tbl_tgg.Select(t => t.ktg).ToList();
                Moment80DataSetTableAdapters.tbl_tggTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_tggTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = true
                };
                Moment80DataSet.tbl_tggDataTable tmpTbl = new Moment80DataSet.tbl_tggDataTable();
                tac.Fill(tmpTbl);

                foreach (Moment80DataSet.tbl_tggRow row in tmpTbl)
                {
                    if (vorhandeneTG.Where(t => t == row.ktg).ToList().Count() == 0)
                    {
                        dsMoment8.tbl_tgg.ImportRow(row);
                    }
                }
            }
            catch (System.Exception e)
            {
                // Rows of the older layout go into tbl_tgg1 and are all appended. Tagesgang reads
                // them as semicolon-separated time;value lists.
                stream.WriteLine("Fill Tabelle: tbl_tgg: alt. Version der Tabelle erkannt, Angepasster Import, um alt. Tabellenformat zu berücksichtigen");
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_tgg.ToString(), e.Message);
                stream.Flush();

                try
                {
                    var vorhandeneTG = dsMoment8.tbl_tgg.Select(t => t.ktg).ToList();
                    Moment80DataSetTableAdapters.tbl_tgg1TableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_tgg1TableAdapter()
                    {
                        Connection = connection,
                        ClearBeforeFill = true
                    };
                    Moment80DataSet.tbl_tgg1DataTable tmpTbl = new Moment80DataSet.tbl_tgg1DataTable();
                    tac.Fill(tmpTbl);

                    foreach (Moment80DataSet.tbl_tgg1Row row in tmpTbl)
                    {
                        dsMoment8.tbl_tgg1.ImportRow(row);
                    }
                }
                catch (System.Exception e2)
                {
                    stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_tgg1.ToString(), e2.Message);
                    stream.Flush();
                }
            }

            try
            {
                Moment80DataSetTableAdapters.tbl_vueTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_vueTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.tbl_vue);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_vue.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.tbl_wegTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.tbl_wegTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.tbl_weg);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.tbl_weg.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.teilnetzeTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.teilnetzeTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.teilnetze);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.teilnetze.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.isybau_flaecheTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.isybau_flaecheTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.isybau_flaeche);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.isybau_flaeche.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.isybau_haltungTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.isybau_haltungTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.isybau_haltung);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.isybau_haltung.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.isybau_haltungslogikTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.isybau_haltungslogikTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.isybau_haltungslogik);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.isybau_haltungslogik.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                Moment80DataSetTableAdapters.isybau_schachtTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.isybau_schachtTableAdapter()
                {
                    Connection = connection,
                    ClearBeforeFill = nullsystem
                };
                tac.Fill(dsMoment8.isybau_schacht);
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.isybau_schacht.ToString(), e.Message);
                stream.Flush();
            }

            try
            {
                // The rows are loaded into a temporary table so their indexweg can be renumbered
                // before the merge into the shared table.
                Moment80DataSetTableAdapters.haltungslogikTableAdapter tac = new Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters.haltungslogikTableAdapter();
                tac.Connection = connection;
                tac.ClearBeforeFill = true;
                Moment80DataSet.haltungslogikDataTable tmpTbl = new Moment80DataSet.haltungslogikDataTable();
                tac.Fill(tmpTbl);
                String teilsystem = "";
                Int32 indexweg = 0;
                // Example for the main file: indexweg 3 becomes 3 * 100000 = 300000.
                if (nullsystem)
                {
                    // Null-System  Indizes Multiplizieren
                    teilsystem = sNullsystem;
                    foreach (Moment80DataSet.haltungslogikRow zeile in tmpTbl)
                    {
                        zeile.indexweg = zeile.indexweg * faktorIndexweg;
                    }
                }
                else
                {
                    // Picks the subsystem's name from teilgebiete. If the name is not there,
                    // teilsystem stays "" and the lookup below finds no row.
                    foreach (String tgg in teilgebiete)
                    {
                        // The subsystem is the "C_" name this file was opened for, so C_1 and C_10
                        // are told apart although the path of C_10 also contains C_1.
                        if (tgg == bezeichnungTeilsystem)
                        {
                            teilsystem = tgg;
                            break;
                        }
                    }
                    // Looks up the subsystem's own "C_" row in the shared haltungslogik. That row
                    // is already merged and multiplied, and its indexweg is the base for this
                    // file.
                    var zeileh = dsMoment8.haltungslogik.Where(logik => logik.bez == teilsystem).FirstOrDefault();
                    // Without a base row the indices of this file stay as read, and the problem is
                    // only logged.
                    if (zeileh == null)
                    {
                        stream.WriteLine(" *Teilsystem {0} nicht in Haltungslogik gefunden", teilsystem);              
                        stream.Flush();
                    }
                    else
                    {
                        // Example: C_2 has base 200000, so a row with indexweg 7 becomes 200000 +
                        // 70 = 200070.
                        indexweg = zeileh.indexweg;
                        foreach (Moment80DataSet.haltungslogikRow zeile in tmpTbl)
                        {
                            // Wobei die Indizes des Teilsystems größer als im Sytem Null und multipliziert werden.
                            zeile.indexweg = indexweg + zeile.indexweg * 10;
                        }
                    }
                }

                var zeilen = tmpTbl.Select(element => element);
                indexweg = 0;
                foreach (Moment80DataSet.haltungslogikRow zeile in tmpTbl)
                {
                    String bezeichnung = !zeile.IsbezNull() ? zeile.bez : "";
                    String ablauf1 = !zeile.Isabl1Null() ? zeile.abl1 : "";
                    String ablauf2 = !zeile.Isabl2Null() ? zeile.abl2 : "";
                    // A null indexweg is handed to Moment8Logik as -1.
                    indexweg = !zeile.IsindexwegNull() ? zeile.indexweg : -1;

                    // The first subsystem that names an element keeps it. KLA is left out of the
                    // duplicate message, because each database can list its own KLA, and
                    // HaltungslogikErgaenzung later replaces the subsystem ones.
                    if (!NameTeilsystemHaltungslogik.ContainsKey(bezeichnung))
                    {
                        NameTeilsystemHaltungslogik[bezeichnung] = teilsystem;
                    }
                    else
                    {
                        if (bezeichnung != "KLA")
                        {
                            stream.WriteLine(" *Elementname {0}:{1} bereits vorhanden", bezeichnung, teilsystem);
                            stream.Flush();
                        }
                    }
                    // Every row is added, duplicates included, tagged with its subsystem, so the
                    // same name can exist once per subsystem.
                    Moment8Logik.Add(bezeichnung, ablauf1, ablauf2, teilsystem, indexweg);
                }
                // The merge happens after the renumbering, so later subsystem files read their
                // base index from these adjusted values.
                dsMoment8.haltungslogik.Merge(tmpTbl);

            }
            catch (System.Exception e)
            {
                stream.WriteLine("Fill Tabelle: {0} -> {1}", dsMoment8.haltungslogik.ToString(), e.Message);
                stream.Flush();
            }
            // The connection is closed once all tables have been loaded.
            connection.Close();

        }
        
        /// <summary>
        /// Copies titles, simulation dates, evaporation and flow units from the one general row,
        /// and creates one KOSIM rain gauge for each tbl_all_reg row.
        /// </summary>
        private void Allgemein(InventoryManager manager)
        {
            KosimInventory.SimulationsgrunddatenRow sim = Simulationsgrunddaten.Get(ref manager);
            KosimInventory.ProjektdatenRow proj = Projektdaten.Get(ref manager);
            KosimInventory.VerdunstungRow verd = Verdunstung.GetFirst(ref manager);

            // SingleOrDefault throws InvalidOperationException when the table holds more than one
            // row. That error is not caught here and ends the import.
            var daten = dsMoment8.tbl_all_allg.Select(element => element).SingleOrDefault();
            if (daten != null)
            {
                proj.Projekt1 = daten.titel1;
                proj.Projekt2 = daten.titel2;
                proj.Info1 = daten.titel3;
                DateTime datum;
                // Parsing follows the current culture. When the text cannot be read, the existing
                // start or end date is kept.
                if (DateTime.TryParse(daten.von, out datum))
                    sim.Simulationsbeginn = datum;
                if (DateTime.TryParse(daten.bis, out datum))
                    sim.Simulationsende = datum;

                verd.Verdunstung = daten.hv_anno;
                // dim_qf 0 means percent of dry-weather flow, and any other value means litres per
                // second and hectare. dim_qh 0 means litres per inhabitant and day. Any non-null
                // dim_qg selects the "from wastewater" kind.
                if (!daten.Isdim_qfNull())
                    einheit_qf = (daten.dim_qf == 0) ? TypFremdwasseranfallParametersatzTWAbflussspendeKind.ProzentQtd : TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekundeHaBef;
                if (!daten.Isdim_qgNull())
                    einheit_qg = TypWasserverbrauchEinzeleinleiterKind.aus_Abwasseranfall;

                if (!daten.Isdim_qhNull())
                    einheit_qh = (daten.dim_qh == 0) ? TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProEinwohnerTag : TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProSekundeHaBef;
            }

            var reg = dsMoment8.tbl_all_reg.Select(element => element);
            Int32 idReg = 0;
            // Example: reg_file "C:\rain\N0815.rei" gives path "C:\rain", file name "N0815.rei"
            // and station "0815". Every uppercase "N" is removed from the name, not just a leading
            // one.
            foreach (var daten2 in reg)
            {
                idReg = Regenschreiber.Create(ref manager, DatenKind.Kosimdaten);
                KosimInventory.RegenschreiberRow regenschreiber = Regenschreiber.Get(ref manager, idReg);
                regenschreiber.Bezeichnung = daten2.reg_nr.ToString();
                regenschreiber.Pfad = System.IO.Path.GetDirectoryName(daten2.reg_file);
                regenschreiber.Dateiname = System.IO.Path.GetFileName(daten2.reg_file);
                regenschreiber.Stationsname = System.IO.Path.GetFileNameWithoutExtension(daten2.reg_file).Replace("N", "");
            }
            // Two or more gauges mean non-uniform rain. Otherwise the simulation uses the last
            // gauge created, or id 0 when the table is empty.
            if (reg.Count() > 1)
                sim.TypUeberregnung = (Int32)UeberregnungKind.ungleichmaessig;
            else
            {
                // Uniform rain over the whole area.
                sim.TypUeberregnung = (Int32)UeberregnungKind.gleichmaessig;
                sim.IDRegen = idReg;
            }
        }

        private void Stoff(InventoryManager manager)
        {
            // Pollutants are created in ascending nr_stoff.
            var stoffe = dsMoment8.tbl_all_stoff.OrderBy(element => element.nr_stoff);
            // The project's pollutants are the database's: the element imports address them by
            // position 1..n and map each back to its record here, so the new project's defaults go.
            foreach (KosimInventory.StoffgroessenRow vorbelegt in manager.dsKosimInventory.Stoffgroessen.ToList())
                Stoffgroessen.Delete(ref manager, vorbelegt.id);
            Int32 reihenfolge = 0;
            foreach (var daten in stoffe)
            {
                Int32 leitstoff;
                // Only rows with a non-null leitstoff that parses as an integer become KOSIM
                // pollutants and MomentStoffe entries. Example: "2" is accepted, while "x" or null
                // skips the row.
                if (!daten.IsleitstoffNull() && Int32.TryParse(daten.leitstoff, out leitstoff))
                {
                    Int32 idStoff = Stoffgroessen.Create(ref manager);
                    Stoffgroessen.Get(ref manager, idStoff).Bezeichnung = daten.Stoff;
                    MomentStoff mstoff = new MomentStoff(leitstoff, daten.Stoff
                        , daten.nr_stoff, daten.cs_def, daten.sf_reg_pot 
                        , daten.as_rel_1, daten.as_rel_2, daten.as_rel_3, daten.as_rel_4 );
                    // Set before Add, because Add uses KosimId as a key.
                    mstoff.KosimId = idStoff;
                    MomentStoffe.Add(mstoff);

                }
                reihenfolge++;
            }
        }

        private void Jahresgang(InventoryManager manager)
        {
            var jggs = dsMoment8.tbl_jgg.Select(element => element);
            // The annual curve stores each month's value per day, scaled to an average month of
            // 365 / 12 ≈ 30.42 days. Example: February 1.0 gives 1.0 / 28 * 30.42 ≈ 1.086. The
            // points start on days 0, 31, 59 and so on, which are the month starts of a non-leap
            // year.
            Double faktor = 365.0 / 12.0;
            foreach (var daten in jggs)
            {
                Int32 idPG = PGanglinie.Create(manager, PGanglinieTypKind.Jahresgang, daten.kjg.ToString(), "Importiert aus MOMENT", TypVorschlagId.Regulaer);
                KosimInventory.PGanglinieRow pganglinie = PGanglinie.Get(ref manager, idPG);
                pganglinie.Vorbelegt = false;
                pganglinie.Beschreibung = "Importiert aus MOMENT";
                PGanglinieElement.Create(manager, idPG, 0, daten.ajg_01 / 31.0 * faktor);
                PGanglinieElement.Create(manager, idPG, 31, daten.ajg_02 / 28.0 * faktor);
                PGanglinieElement.Create(manager, idPG, 59, daten.ajg_03 / 31.0 * faktor);
                PGanglinieElement.Create(manager, idPG, 90, daten.ajg_04 / 30.0 * faktor);
                PGanglinieElement.Create(manager, idPG, 120, daten.ajg_05 / 31.0 * faktor);
                PGanglinieElement.Create(manager, idPG, 151, daten.ajg_06 / 30.0 * faktor);
                PGanglinieElement.Create(manager, idPG, 181, daten.ajg_07 / 31.0 * faktor);
                PGanglinieElement.Create(manager, idPG, 212, daten.ajg_08 / 31.0 * faktor);
                PGanglinieElement.Create(manager, idPG, 243, daten.ajg_09 / 30.0 * faktor);
                PGanglinieElement.Create(manager, idPG, 273, daten.ajg_10 / 31.0 * faktor);
                PGanglinieElement.Create(manager, idPG, 304, daten.ajg_11 / 30.0 * faktor);
                PGanglinieElement.Create(manager, idPG, 334, daten.ajg_12 / 31.0 * faktor);

                // Creates the period "<kjg>_J", which pairs a constant daily curve with this
                // annual curve. EIN finds it under that name.
                Int32 idConst = PGanglinie.GetIDKonstant(ref manager, PGanglinieTypKind.Tagesgang);
                Int32 idPeriode = Periode.Create(ref manager, daten.kjg.ToString() + "_J", "AUTOGENERIERT", idConst, idPG, false, TypPeriodeKind.Schmutzwasserabfluss, TypBerechnungPeriodeKind.BenutzerdefinierteGanglinen, TypVorschlagId.Regulaer);
            }

        }
        /// <summary>
        /// Turns time/value steps into 288 five-minute slots and sums every 12 slots into one value
        /// per hour. Each step holds from its time until the next entry, and the last step holds
        /// until midnight. The entries must be in ascending time order, since a step followed by an
        /// earlier time fills no slots.
        /// </summary>
        private void TagesgangKorrektur(InventoryManager manager, List<dt_value> dtvalues, Int32 idTG)
        {
            DateTime zeit, zeit2;
            TimeSpan tdiff, tmin, tmax;

            int indexmin = 0;
            int indexmax = 0;
            double sumMinuten = 0;

            double[] tagesgang = new double[288];

            // Each step gets value * (minutes / 1440) / (minutes / 5) = value / 288 per slot,
            // whatever its length. Example: steps at 06:00 with 1.5 and 22:00 with 0.5 fill slots
            // 72–263 with 1.5/288 and slots 264–287 with 0.5/288. Slots before 06:00 stay 0.
            for (Int32 zl = 0; zl < dtvalues.Count(); zl++)
            {
                if (zl < dtvalues.Count() - 1)
                {
                    zeit = dtvalues[zl].dt;
                    zeit2 = dtvalues[zl + 1].dt;

                    // Integer division rounds down to the slot, so 06:07 (367 minutes) lands in
                    // slot 73.
                    indexmin = (zeit.Hour * 60 + zeit.Minute) / 5;
                    indexmax = (zeit2.Hour * 60 + zeit2.Minute) / 5;
                }
                else
                {
                    zeit = dtvalues[zl].dt;
                    tmin = TimeSpan.FromMinutes(zeit.Hour * 60 + zeit.Minute);
                    zeit2 = zeit;
                    // Moves the second time to midnight, so the last step lasts until the end of
                    // the day.
                    zeit2 = zeit2.AddMinutes(24 * 60 - tmin.TotalMinutes);

                    indexmin = (zeit.Hour * 60 + zeit.Minute) / 5;
                    indexmax = 288;

                }
                tmax = new TimeSpan(zeit2.Ticks - zeit.Ticks);


                
                var n = (tmax.TotalMinutes / 5);
                sumMinuten = dtvalues[zl].wert * tmax.TotalDays / n;
                for (Int32 i = indexmin; i < indexmax; i++)
                {
                    tagesgang[i] = sumMinuten;
                }
            }
            double t = 0;
            double w = 0;
            // 12 slots * (value / 288) * 24 gives the step's value back. In the example, hours
            // 6–21 get 1.5, hours 22 and 23 get 0.5, and hours 0–5 get 0.
            for (Int32 stunde = 0; stunde < 24; stunde++)
            {
                for (Int32 minute = 0; minute < 12; minute++)
                {
                    w = w + (tagesgang[stunde * 12 + minute]) * 24;
                }
                t = t + w;
                PGanglinieElement.Create(manager, idTG, stunde, w);
                w = 0;
            }
        }
        /// <summary>
        /// One step of a daily curve: its start time and its value.
        /// </summary>
        struct dt_value
        {
            public DateTime dt;
            public Double wert;
        }
        /// <summary>
        /// Builds one daily curve and one "&lt;ktg&gt;_T" period for each ktg. The first part reads
        /// the semicolon lists in tbl_tgg1, and the second reads the row-per-time format of
        /// tbl_tgg.
        /// </summary>
        private void Tagesgang(InventoryManager manager)
        {
            var tggutEinh1 = dsMoment8.tbl_tgg1.Select(element => element).OrderBy(element => element.ktg).ThenBy(element => element.kl_tgg)
                .GroupBy(element => element.ktg, element => element);
            foreach (var daten in tggutEinh1)
            {
                Int32 idPG = PGanglinie.Create(manager, PGanglinieTypKind.Tagesgang, daten.ElementAt(0).ktg.ToString(), "", TypVorschlagId.Regulaer);
                KosimInventory.PGanglinieRow pganglinie = PGanglinie.Get(ref manager, idPG);
                pganglinie.Vorbelegt = false;
                pganglinie.Beschreibung = "Importiert aus MOMENT";

                // Unlike in Jahresgang, this daily curve comes first here and the constant annual
                // curve second.
                Int32 idConst = PGanglinie.GetIDKonstant(ref manager, PGanglinieTypKind.Jahresgang);
                Int32 idPeriode = Periode.Create(ref manager, daten.ElementAt(0).ktg.ToString() + "_T", "AUTOGENERIERT", idPG, idConst, false, TypPeriodeKind.Schmutzwasserabfluss, TypBerechnungPeriodeKind.BenutzerdefinierteGanglinen, TypVorschlagId.Regulaer);

                dt_value dtvalue;
                List<dt_value> dtvalues = new List<dt_value>();

                // A copy of the installed UI culture's number format with "." as decimal
                // separator, so that "0.75" is read the same way on any machine. The times are
                // still parsed with the current culture.
                System.Globalization.NumberFormatInfo format = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.InstalledUICulture.NumberFormat.Clone();
                format.NumberDecimalSeparator = ".";

                foreach (var t in daten)
                {
                    // kl_tgg holds alternating time;value fields. Example: "06:00;1.5;22:00;0.5;"
                    // splits into five parts, and the loop reads the pairs at 0 and 2.
                    String[] wtd = t.kl_tgg.Split(';');
                    for (Int32 zwert = 0; zwert < wtd.Length - 2; zwert += 2)
                    {
                        dtvalue = new dt_value();
                        try
                        {
                            // A value that cannot be parsed throws, so the pair is logged and
                            // skipped. A time that cannot be parsed drops the pair without a log
                            // line.
                            dtvalue.wert = Double.Parse(wtd[zwert + 1], format);
                            if (DateTime.TryParse(wtd[zwert], out dtvalue.dt))
                            {
                                dtvalues.Add(dtvalue);
                            }
                        }
                        catch (System.Exception e)
                        {
                            stream.WriteLine("Tagesgang-Wert " + t.kl_tgg + " konnte nicht interpretiert werden " + e.Message);
                            stream.Flush();
                            continue;
                        }
                    }
                }
                TagesgangKorrektur(manager, dtvalues, idPG);
            }

            // Evtl. alte Werte in TGG
            var tggut = dsMoment8.tbl_tgg.Select(element => element).OrderBy(element => element.ktg).ThenBy(element => element.Stdtg)
                .GroupBy(element => element.ktg, element => element);

            // Here each tbl_tgg row is one step, with value atg starting at time Stdtg.
            foreach (var daten in tggut)
            {
                Int32 idPG = PGanglinie.Create(manager, PGanglinieTypKind.Tagesgang, daten.ElementAt(0).ktg.ToString(), "", TypVorschlagId.Regulaer);
                KosimInventory.PGanglinieRow pganglinie = PGanglinie.Get(ref manager, idPG);
                pganglinie.Vorbelegt = false;
                pganglinie.Beschreibung = "Importiert aus MOMENT";
                Int32 idConst = PGanglinie.GetIDKonstant(ref manager, PGanglinieTypKind.Jahresgang);
                Int32 idPeriode = Periode.Create(ref manager, daten.ElementAt(0).ktg.ToString() + "_T", "AUTOGENERIERT", idPG, idConst, false, TypPeriodeKind.Schmutzwasserabfluss, TypBerechnungPeriodeKind.BenutzerdefinierteGanglinen, TypVorschlagId.Regulaer);

                dt_value dtvalue;
                List<dt_value> dtvalues = new List<dt_value>();

                foreach (var t in daten)
                {
                    dtvalue = new dt_value();
                    dtvalue.wert = t.atg;
                    if (DateTime.TryParse(t.Stdtg, out dtvalue.dt))
                    {
                        dtvalues.Add(dtvalue);
                    }
                }
                TagesgangKorrektur(manager, dtvalues, idPG);
            }
        }

        /// <summary>
        /// Outside areas are listed in the protocol, and no KOSIM object is created for them.
        /// </summary>
        private void AUS(InventoryManager manager)
        {
            sw.WriteLine();
            sw.WriteLine("Außengebiete (werden derzeit nicht importiert)");
            sw.WriteLine("------------");

            var aus = dsMoment8.tbl_aus.Select(element => element);
            foreach (var daten in aus)
            {
                if (bNurErzeugenWennInHaltungslogik)
                {
                    if (!NameTeilsystemHaltungslogik.ContainsKey(!daten.IsbezNull() ? daten.bez : "***"))
                        continue;
                }
                // A null name is shown as "***", and SetTo records the substitution.
                sw.WriteLine("{0} nicht erstellt", !daten.IsbezNull() ? daten.bez : SetTo(KosimObjekt.Objekttyp.AUSSENGEBIET, "***", "Bezeichnung", "***", ProtoWert.gesetzt_auf));
            }
        }
        /// <summary>
        /// momentManager is the instance that calls this method, as Import passes this. It supplies
        /// MomentStoffe and getSMZ.
        /// </summary>
        private void EIN(ImportMoment8Manager momentManager, InventoryManager manager)
        {
            sw.WriteLine();
            sw.WriteLine("Einzeleinleiter");
            sw.WriteLine("---------------");
            var ein = dsMoment8.tbl_ein.Select(element => element);


            foreach (var daten in ein)
            {
                // A null name becomes "***" and is then tested against the flow logic like any
                // other name.
                String bezeichnung = !daten.IsbezNull() ? daten.bez : "***";
                if (bNurErzeugenWennInHaltungslogik)
                {
                    if (!NameTeilsystemHaltungslogik.ContainsKey(bezeichnung))
                        continue;
                }
                Int32 id = Einzeleinleiter.Create(ref manager, DatenKind.Kosimdaten);
                KosimInventory.EinzeleinleiterRow einzeleinleiter = Einzeleinleiter.Get(ref manager, id);
                einzeleinleiter.Bezeichnung = !daten.IsbezNull() ? bezeichnung : SetTo(KosimObjekt.Objekttyp.EINZELEINLEITER, "***", "Bezeichnung", "***", ProtoWert.gesetzt_auf);
                einzeleinleiter.Beschreibung = GetElementBeschreibung(einzeleinleiter.Bezeichnung);

                // Registers the KOSIM id and type under the name, so Connect can later link this
                // discharger.
                Moment8Logik.SetIdUndTyp(einzeleinleiter.Bezeichnung, id, KosimObjekt.Objekttyp.EINZELEINLEITER);
                // Rounded to three decimals. A null value becomes 0, and the substitution is
                // logged.
                einzeleinleiter.Wasserverbrauch = !daten.IsqeNull() ? Math.Round(daten.qe, 3) : SetTo(KosimObjekt.Objekttyp.EINZELEINLEITER, einzeleinleiter.Bezeichnung, "Schmutzwasserzufluss", 0, ProtoWert.gesetzt_auf);
                einzeleinleiter.Fremdwasseranfall = !daten.Isqf_einNull() ? Math.Round(daten.qf_ein, 3) : SetTo(KosimObjekt.Objekttyp.EINZELEINLEITER, einzeleinleiter.Bezeichnung, "Fremdwasserzufluss", 0, ProtoWert.gesetzt_auf);
                // Foreign-water inflow is always stored as percent of dry-weather flow here,
                // whatever einheit_qf holds.
                einzeleinleiter.TypFremdwasseranfall = (Int32)TypFremdwasseranfallEinzeleinleiterKind.ProzentQtd;
                // Finds periods by name. Example: kt_qe 3 gives "3_T", created by Tagesgang for
                // ktg 3. An id of 0, meaning no match or a null key, falls back to the constant
                // period below.
                einzeleinleiter.IDPeriodeWasserverbrauch = Periode.GetID(ref manager, !daten.Iskt_qeNull() ? daten.kt_qe.ToString() + "_T" : "");
                einzeleinleiter.IDPeriodeFremdwasseranfall = Periode.GetID(ref manager, !daten.Iskj_qf_einNull() ? daten.kj_qf_ein.ToString() + "_J" : "");

                if (einzeleinleiter.IDPeriodeWasserverbrauch == 0)
                    einzeleinleiter.IDPeriodeWasserverbrauch = Periode.GetIDKonstant(ref manager);
                if (einzeleinleiter.IDPeriodeFremdwasseranfall == 0)
                    einzeleinleiter.IDPeriodeFremdwasseranfall = Periode.GetIDKonstant(ref manager);

                // Fetches the discharger's dry-weather pollutant record, under which each
                // pollutant's entry is set in the loop.
                KosimInventory.StoffTWRow row = StoffTW.GetByTWID(ref manager, id);

                for (Int32 i = 0; i < Stoffgroessen.Count(ref manager); i++)
                {
                    // Pollutants are addressed by position 1..n. MomentStoffByKosimId throws
                    // KeyNotFoundException for a KOSIM pollutant that Stoff did not register.
                    Int32 stoffid = Stoffgroessen.GetID(ref manager, i + 1);
                    KosimInventory.StoffTWElementRow stoffelemente = StoffTWElement.Get(ref manager, row.id, stoffid);

                    MomentStoff ms = momentManager.MomentStoffe.MomentStoffByKosimId(stoffid);
                    MomentStoff msmz = momentManager.getSMZ(daten.bez, i, ms);
                    // The concentration comes from tbl_smz when that table has a row for this
                    // name, and otherwise from the pollutant's cs_def. It is stored in mg/l and
                    // follows the water-use period.
                    stoffelemente.Verschmutzung = msmz.defaultVerschmutzung; 
                    stoffelemente.TypVerschmutzung = (Int32)TypVerschmutzungTrockenwetterKind.MilligrammProLiter;
                    stoffelemente.IDPeriode = einzeleinleiter.IDPeriodeWasserverbrauch;
                }
            }
        }

        /// <summary>
        /// Works on a copy, so the shared pollutant keeps its default. Example: NrStoff 3 reads the
        /// float column "cs3" of the matching tbl_smz row and rounds it to two decimals.
        /// </summary>
        internal MomentStoff getSMZ(String bezeichnung, Int32 index, MomentStoff ms)
        {
            MomentStoff msNeu = ms.Copy();
            
            try
            {
                var SMZ = dsMoment8.tbl_smz.Where(sg => !String.IsNullOrEmpty(sg.bez) && sg.bez == bezeichnung).FirstOrDefault();

                // Without a matching row the default stays, and a note goes to the protocol.
                if (SMZ != null)
                {
                    msNeu.defaultVerschmutzung = Math.Round(SMZ.Field<float>(String.Format("cs{0}",ms.NrStoff)), 2);
                }
                else
                {
                    sw.WriteLine("Hnweis: Fläche {0} nicht in Tabelle 'tbl_smz' gefunden.", bezeichnung);
                }
            }
            catch (System.Exception e)
            {
                // A missing column or a null value throws on reading. The error is logged, and the
                // copy keeps its default.
                sw.WriteLine("Fehler: Fläche {0} : {1}.", bezeichnung, e.Message);
            }


            return msNeu;
        }
          

        /// <summary>
        /// Creates one KOSIM transport for each tbl_sam row that is in the flow logic, and sets its
        /// profile, dimensions, slope, flow time and element kind.
        /// </summary>
        private void SAM(InventoryManager manager)
        {
            sw.WriteLine();
            sw.WriteLine("Transportelemente");
            sw.WriteLine("-----------------");
            var sams = dsMoment8.tbl_sam.Select(element => element);
            foreach (var daten in sams)
            {
                // A missing name becomes "***" and is logged even when the row is then skipped.
                String bezeichnung = !daten.IsbezNull() ? daten.bez : SetTo(KosimObjekt.Objekttyp.TRANSPORT, "***", "Bezeichnung", "***", ProtoWert.gesetzt_auf);
                if (bNurErzeugenWennInHaltungslogik)
                {
                    if (!NameTeilsystemHaltungslogik.ContainsKey(bezeichnung))
                        continue;
                }
                Int32 id = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                KosimInventory.TransportRow transport = Transport.Get(ref manager, id);
                transport.Bezeichnung = bezeichnung;
                transport.Beschreibung = GetElementBeschreibung(transport.Bezeichnung);
                
                // Registers the KOSIM id and type under the name, for the linking done by Connect.
                Moment8Logik.SetIdUndTyp(transport.Bezeichnung, id, KosimObjekt.Objekttyp.TRANSPORT);

                String ptyp = "";
                Boolean bSonderprofil = false;
                Boolean bteilqueroeffnet = false;
                // The code is trimmed and upper-cased, so " k " counts as "K". K, E, M and R map
                // to their profile kinds. Codes 81–83 become egg profiles with fixed dimensions
                // that replace the table's h and b. Any other code becomes a circle, with a
                // message.
                if (!daten.IsptypNull())
                {
                    ptyp = daten.ptyp.Trim();
                    switch (ptyp.ToUpper())
                    {
                        case "K":
                            {
                                transport.Profiltyp = (Int32)ProfiltypKind.Kreis;
                            } break;
                        case "E":
                            {
                                transport.Profiltyp = (Int32)ProfiltypKind.Ei;
                            } break;
                        case "M":
                            {
                                transport.Profiltyp = (Int32)ProfiltypKind.Maul;
                            } break;
                        case "R":
                            {
                                transport.Profiltyp = (Int32)ProfiltypKind.Rechteck;
                            } break;
                        case "81":
                            {
                                transport.Profiltyp = (Int32)ProfiltypKind.Ei;
                                bSonderprofil = true;
                                bteilqueroeffnet = true;
                                transport.Profilhoehe = 2560;
                                transport.Profilbreite = 1710;
                                Meldung(KosimObjekt.Objekttyp.TRANSPORT, transport.Bezeichnung, "Profiltyp", String.Format("Sonderprofil Nr. '{0}' umgesetzt auf Profilyp Ei", ptyp));
                            } break;
                        case "82":
                            {
                                transport.Profiltyp = (Int32)ProfiltypKind.Ei;
                                bSonderprofil = true;
                                bteilqueroeffnet = true;
                                transport.Profilhoehe = 3500;
                                transport.Profilbreite = 2330;
                                Meldung(KosimObjekt.Objekttyp.TRANSPORT, transport.Bezeichnung, "Profiltyp", String.Format("Sonderprofil Nr. '{0}' umgesetzt auf Profilyp Ei", ptyp));
                            } break;
                        case "83":
                            {
                                transport.Profiltyp = (Int32)ProfiltypKind.Ei;
                                bSonderprofil = true;
                                bteilqueroeffnet = true;
                                transport.Profilhoehe = 4030;
                                transport.Profilbreite = 2700;
                                Meldung(KosimObjekt.Objekttyp.TRANSPORT, transport.Bezeichnung, "Profiltyp", String.Format("Sonderprofil Nr. '{0}' umgesetzt auf Profilyp Ei", ptyp));
                            } break;

                        default: 
                            {
                                transport.Profiltyp = (Int32)ProfiltypKind.Kreis;
                                Meldung(KosimObjekt.Objekttyp.TRANSPORT, transport.Bezeichnung, "Profiltyp", String.Format("Sonderprofil Nr. '{0}' in KOSIM nicht möglich", ptyp));
                            } break;
                    }
                }
                else
                {
                    transport.Profiltyp = (Int32)ProfiltypKind.Kreis;
                }

                // Table heights and widths are multiplied by 1000 and truncated. Example: h 0.8
                // gives 800. A missing height becomes 1 and a missing width 0, both logged. A
                // circle keeps whatever width it already has.
                if (!bSonderprofil)
                {
                    transport.Profilhoehe = !daten.IshNull() ? (Int32)(daten.h * 1000.0) : SetTo(KosimObjekt.Objekttyp.TRANSPORT, transport.Bezeichnung, "Profilhöhe", 1, ProtoWert.gesetzt_auf);
                    if (transport.Profiltyp != (Int32)ProfiltypKind.Kreis)
                     {
                         transport.Profilbreite = !daten.IsbNull() ? (Int32)(daten.b * 1000) : SetTo(KosimObjekt.Objekttyp.TRANSPORT, transport.Bezeichnung, "Profilbreite", 0, ProtoWert.gesetzt_auf);
                    }
                    // A positive height or width sets the flag that, together with a positive
                    // length, makes the element a Haltung.
                    if ( transport.Profilhoehe > 0 || transport.Profilbreite > 0 )
                    {
                        bteilqueroeffnet = true;
                    } 
                }

                // The length is truncated to an integer, so 12.7 becomes 12. A missing length
                // becomes 0 and is logged.
                transport.Laenge = !daten.Isl_samNull() ? (Int32)daten.l_sam : SetTo(KosimObjekt.Objekttyp.TRANSPORT, transport.Bezeichnung, "Laenge", 0, ProtoWert.gesetzt_auf);

                transport.SohlhoeheAnfang = !daten.Iss_oNull() ? daten.s_o : SetTo(KosimObjekt.Objekttyp.TRANSPORT, transport.Bezeichnung, "SohlhoeheAnfang", 0, ProtoWert.gesetzt_auf);
                transport.SohlhoeheAnfang = Math.Round(transport.SohlhoeheAnfang, 3);

                transport.SohlhoeheEnde = !daten.Iss_uNull() ? daten.s_u : SetTo(KosimObjekt.Objekttyp.TRANSPORT, transport.Bezeichnung, "SohlhoeheEnde", 0, ProtoWert.gesetzt_auf);
                transport.SohlhoeheEnde = Math.Round(transport.SohlhoeheEnde, 3);

                // Slope in percent. Example: inverts 100.50 and 100.30 over 40 give 0.2 / 40 * 100
                // = 0.5. With zero length the slope is not set.
                if (transport.Laenge > 0.0f)
                {
                    transport.Sohlgefaelle = Math.Round( (transport.SohlhoeheAnfang - transport.SohlhoeheEnde) / transport.Laenge * 100.0, 3);
                }

                // A given flow time means retention with that time. A missing one means
                // translation with the flow time left to be computed.
                if (!daten.Istf_samNull())
                {
                    transport.Fliesszeit = Math.Round(daten.tf_sam, 3);
                    transport.transportmodus = (Int32)TransportmodusKind.Retention;
                }
                else
                {
                    transport.FliesszeitBerechnen = true;
                    transport.transportmodus = (Int32)TransportmodusKind.Translation;

                    transport.Fliesszeit = 0.0;
                }

                //Transport in SWMM erzeugen
                if ( transport.Laenge > 0.000001 && bteilqueroeffnet != false)
                {
                    // && binds tighter than ||. Length > 0 with the flag gives Haltung. Length > 0
                    // without the flag, or any positive flow time, gives Transportstrecke.
                    // Everything else is a Verknuepfung. Example: length 0 and flow time 2.5 give
                    // Transportstrecke.
                    transport.transporttyp = (Int32)TransporttypKind.Haltung;
                }
                else if (transport.Laenge > 0.000001 && bteilqueroeffnet == false || transport.Fliesszeit > 0.0)
                {
                    transport.transporttyp = (Int32)TransporttypKind.Transportstrecke;
                }
                else
                {
                    transport.transporttyp = (Int32)TransporttypKind.Verknuepfung;
                }
                // This name always becomes a transport section.
                if (transport.Bezeichnung == "S13302XFF5")
                    transport.transporttyp = (Int32)TransporttypKind.Transportstrecke;

                // A missing full-flow capacity or roughness becomes 0, and the substitution is
                // logged.
                transport.QVoll = !daten.IsqvollNull() ? daten.qvoll : SetTo(KosimObjekt.Objekttyp.TRANSPORT, transport.Bezeichnung, "QVoll", 0, ProtoWert.gesetzt_auf);
                transport.Betriebsrauheit = !daten.IskbNull() ? daten.kb : SetTo(KosimObjekt.Objekttyp.TRANSPORT, transport.Bezeichnung, "Betriebsrauheit", 0, ProtoWert.gesetzt_auf);
            }

        }

        /// <summary>
        /// The main file's KLA also has a non-empty teilsystem, but "0-System" matches no "C_"
        /// element, so only subsystem KLAs are replaced here.
        /// </summary>
        private void HaltungslogikErgaenzung(InventoryManager manager)
        {
            foreach (Systemelement element in Moment8Logik.Systemelemente.Where(element=> element.bezeichnung.ToUpper().CompareTo("KLA") == 0 && !String.IsNullOrEmpty(element.teilsystem)))
            {
                String nameTeilsystem = String.Format("{0}", element.teilsystem);
                // Finds the "C_" placeholder in the main file's logic that stands for this
                // subsystem, whose outflows the replacement node will take over.
                var sysEle = Moment8Logik.Systemelemente.Where(systemelement => systemelement.bezeichnung.StartsWith("C_") && String.Compare(systemelement.bezeichnung, nameTeilsystem) == 0).FirstOrDefault();
                if (sysEle != null)
                {
                    // Nicht die Kläranlage vom Nullsystem verwenden, sondern eine neue einführen
                    Int32 id = Knoten.Create(ref manager, DatenKind.Kosimdaten);
                    KosimInventory.KnotenRow knoten = Knoten.Get(ref manager, id);
                    // Example: KLA in subsystem C_1 becomes node "KLA_C_1". Every outflow in C_1
                    // that pointed to KLA is redirected to it.
                    knoten.Bezeichnung = String.Format("{0}_{1}",element.bezeichnung, element.teilsystem);
                    knoten.Beschreibung = String.Format("Ersetzung Kläranlage für Teilsystem {0} durch Knoten", element.teilsystem);
                    foreach (var systemelement in Moment8Logik.Systemelemente.Where(h => h.teilsystem == nameTeilsystem))
                    {
                        if (systemelement.teilsystem == element.teilsystem)
                        {
                            if (systemelement.ablauf1 == element.bezeichnung)
                            {
                                systemelement.ablauf1 = knoten.Bezeichnung;
                            }
                            if (systemelement.ablauf2 == element.bezeichnung)
                            {
                                systemelement.ablauf2 = knoten.Bezeichnung;
                            }
                        }
                    }
                    // The element itself becomes the node and takes over the placeholder's
                    // outflows, so the subsystem's water goes on where the placeholder pointed in
                    // the main network.
                    element.bezeichnung = knoten.Bezeichnung;
                    element.id = id;
                    element.typ = KosimObjekt.Objekttyp.KNOTEN;
                    element.ablauf1 = sysEle.ablauf1;
                    element.ablauf2 = sysEle.ablauf2;

                    
                }
            }
            // The "C_" subsystem placeholders are removed.
            Moment8Logik.Systemelemente.RemoveAll(IsTeilsystem);

            try
            {
                // Once the subsystem KLAs are replaced, only the main file's KLA remains. It
                // becomes the single KOSIM treatment plant. Errors in this step are logged, and
                // the step is skipped.
                Systemelement syselement = Moment8Logik.Systemelemente.Where(element => element.bezeichnung.ToUpper() == "KLA" && element.teilsystem == sNullsystem).FirstOrDefault();
                if (syselement != null)
                {
                    Int32 id = Klaeranlage.Create(ref manager, DatenKind.Kosimdaten);
                    KosimInventory.KlaeranlageRow klaeranlage = Klaeranlage.Get(ref manager, id);
                    klaeranlage.Bezeichnung = syselement.bezeichnung;
                    klaeranlage.Beschreibung = GetElementBeschreibung(klaeranlage.Bezeichnung);
                    
                    Moment8Logik.SetIdUndTyp(klaeranlage.Bezeichnung, id, KosimObjekt.Objekttyp.KLAERANLAGE);
                }
            }
            catch (System.Exception e)
            {
                stream.WriteLine("Haltungslogik Kläranlage: {0} ", e.Message);
                stream.Flush();
            }
            // Links every remaining element to its outflows by name. Elements that fail are listed
            // in the log.
            Haltungslogik(manager, "");

            // Areas outside any area group (IDGebiet 0) whose name equals a transport element get
            // that transport as their successor. Their indices count down from 0 in steps of 10:
            // 0, -10, -20. SingleOrDefault throws if two transports share that name.
            Int32 indxweg = 0;
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.FlaecheRow item in manager.dsKosimInventory.Flaeche)	
            {
                if (item.IDGebiet == 0)
                {
                   Systemelement element = Moment8Logik.Systemelemente.Where(systemelement => systemelement.bezeichnung == item.Bezeichnung && systemelement.typ == KosimObjekt.Objekttyp.TRANSPORT).SingleOrDefault();

                   if (element != null)
                   {
                        Moment8Logik.AddNachfolger(item.id, element.id, indxweg);  // Einzelflächen, die in keinem Teilgebiet enthlaten sind
                        indxweg -= 10;
                   }                
                }
            }

        }

        /// <summary>
        /// Writes a heading, then one line for each element whose successor link AddNachfolger did
        /// not make.
        /// </summary>
        private void Haltungslogik(InventoryManager manager, String teilgebiet)
        {
            stream.WriteLine("Haltungslogik - nicht bearbeitet");
            stream.WriteLine("================================");
            foreach (Systemelement element in Moment8Logik.Systemelemente)
            {
                if (!Moment8Logik.AddNachfolger(element.bezeichnung, element.ablauf1, element.ablauf2, element.indexweg, element.teilsystem))
                {
                    stream.WriteLine("\t-> {0} {1}", element.bezeichnung, element.teilsystem);
                    stream.Flush();
                }
            }
        }
        /// <summary>
        /// True for the "C_" subsystem placeholders.
        /// </summary>
        private static bool IsTeilsystem(Systemelement element)
        {
            if (element.bezeichnung.StartsWith("C_"))
                return true;
            return false;
        }
        /// <summary>
        /// Sorts the elements with the logic's comparer and then links each one to its predecessors
        /// in KOSIM. index is the element's position among its predecessor's outflows. 0 sets the
        /// main outlet (IDZiel or IDZiel1), and 1 sets the overflow or second outlet. For branching
        /// types, any other value sets nothing.
        /// </summary>
        private void Connect(InventoryManager manager)
        {
            Moment80Logik.SystemelementeComparer comparer = new Moment80Logik.SystemelementeComparer();
            Moment8Logik.Systemelemente.Sort(comparer);
            int index = -1;
            foreach (Systemelement element in Moment8Logik.Systemelemente)
            {
                if (element.bezeichnung.IndexOf("AKE_S_011") > 0) { index = -1; }
                if (element.Vorgaenger.Count == 1)
                {
                    index = element.Vorgaenger[0].IndexNachfolger(element.bezeichnung);
                    Systemelement vorgaenger = element.Vorgaenger[0];
                    // Between two transports a node is inserted. Here VorgaengerRow holds the
                    // element's own row and nachfolgerRow the predecessor's. The node is named
                    // "<predecessor>_<element>", its target is the element, and the predecessor's
                    // target becomes the node.
                    if (element.typ == KosimObjekt.Objekttyp.TRANSPORT)
                    {
                        if (element.Vorgaenger[0].typ == KosimObjekt.Objekttyp.TRANSPORT)
                        {
                            KosimInventory.TransportRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, element.id);
                            KosimInventory.TransportRow nachfolgerRow = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, element.Vorgaenger[0].id);
                            if (nachfolgerRow != null)
                            {
                                Int32 idKnoten = Knoten.Create(ref manager, DatenKind.Kosimdaten);
                                KosimInventory.KnotenRow knoten = Knoten.Get(ref manager, idKnoten);
                                knoten.Bezeichnung = String.Format("{0}_{1}", nachfolgerRow.Bezeichnung, VorgaengerRow.Bezeichnung);
                                knoten.Beschreibung = "GENERIERT BEIM IMPORT";
                                knoten.IDZiel = element.id;
                                nachfolgerRow.IDZiel = idKnoten;
                            }
                            else
                            {
                                VorgaengerNichtGefunden(vorgaenger, element);
                            }
                        }
                        else
                        {
                            // A transport element with a single non-transport predecessor is
                            // attached directly to the matching outlet of that predecessor.
                            switch (element.Vorgaenger[0].typ)
                            {
                                case KosimObjekt.Objekttyp.FLAECHE:
                                    {
                                        KosimInventory.FlaecheRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Flaeche.Get(ref manager, element.Vorgaenger[0].id);
                                        if (VorgaengerRow != null)
                                        {
                                            VorgaengerRow.IDZiel = element.id;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.GEBIET:
                                    {
                                        KosimInventory.GebietRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Gebiet.Get(ref manager, element.Vorgaenger[0].id);
                                        if (VorgaengerRow != null)
                                        {
                                            VorgaengerRow.IDZiel = element.id;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.EINZELEINLEITER:
                                    {
                                        KosimInventory.EinzeleinleiterRow VorgaengerRow = Einzeleinleiter.Get(ref manager, element.Vorgaenger[0].id);
                                        if (VorgaengerRow != null)
                                        {
                                            VorgaengerRow.IDZiel = element.id;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
                                    {
                                        KosimInventory.MischwasserbauwerkRow VorgaengerRow = Mischwasserbauwerk.Get(ref manager, element.Vorgaenger[0].id);
                                        if (VorgaengerRow != null)
                                        {
                                            if (index == 0) 
                                                VorgaengerRow.IDZiel = element.id; 
                                            else if (index == 1) 
                                                VorgaengerRow.IDBeckenueberlauf = element.id;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                                    {
                                        KosimInventory.RegenrueckhaltebeckenRow VorgaengerRow = Regenrueckhaltebecken.Get(ref manager, element.Vorgaenger[0].id);
                                        if (VorgaengerRow != null)
                                        {
                                            if (index == 0) 
                                                VorgaengerRow.IDZiel = element.id;
                                            else if (index == 1) 
                                                VorgaengerRow.IDUeberlauf = element.id;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG:
                                    {
                                        KosimInventory.RegenwasserbehandlungRow VorgaengerRow = Regenwasserbehandlung.Get(ref manager, element.Vorgaenger[0].id);
                                        if (VorgaengerRow != null)
                                        {
                                            if (index == 0) 
                                                VorgaengerRow.IDZiel = element.id;
                                            else if (index == 1) 
                                                VorgaengerRow.IDBeckenueberlauf = element.id;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.KLAERANLAGE:
                                    {
                                        KosimInventory.KlaeranlageRow VorgaengerRow = Klaeranlage.Get(ref manager, element.Vorgaenger[0].id);
                                        if (VorgaengerRow != null)
                                        {
                                            VorgaengerRow.IDZiel = element.id;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.VERZWEIGUNG:
                                    {
                                        KosimInventory.VerzweigungRow VorgaengerRow = Verzweigung.Get(ref manager, element.Vorgaenger[0].id);
                                        if (VorgaengerRow != null)
                                        {
                                            if (index == 0) 
                                                VorgaengerRow.IDZiel1 = element.id;
                                            else if (index == 1) 
                                                VorgaengerRow.IDZiel2 = element.id;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.SCHACHT:
                                    {
                                        KosimInventory.SchachtRow VorgaengerRow = Schacht.Get(ref manager, element.Vorgaenger[0].id);
                                        if (VorgaengerRow != null)
                                        {
                                            VorgaengerRow.IDZiel = element.id;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.KNOTEN:
                                    {
                                        KosimInventory.KnotenRow VorgaengerRow = Knoten.Get(ref manager, element.Vorgaenger[0].id);
                                        if (VorgaengerRow != null)
                                        {
                                            VorgaengerRow.IDZiel = element.id;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    else
                    {
                        // A non-transport element fed by a non-transport predecessor gets a new
                        // transport section in between, named "<predecessor>_<element>". The
                        // section is created and given its target even when the predecessor's row
                        // is not found.
                        if (element.Vorgaenger[0].typ != KosimObjekt.Objekttyp.TRANSPORT)
                        {
                            // neues Transportelement einführen
                            Int32 idTransport = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                            KosimInventory.TransportRow transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, idTransport);
                            transport.Beschreibung = "GENERIERT BEIM IMPORT";
                            switch (element.Vorgaenger[0].typ)
                            {
                                case KosimObjekt.Objekttyp.FLAECHE:
                                    {
                                        KosimInventory.FlaecheRow FlaecheRow = Evdania.Kosim.Data.Inventory.Flaeche.Get(ref manager, element.Vorgaenger[0].id);
                                        if (FlaecheRow != null)
                                        {
                                            FlaecheRow.IDZiel = idTransport;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.GEBIET:
                                    {
                                        KosimInventory.GebietRow GebietRow = Evdania.Kosim.Data.Inventory.Gebiet.Get(ref manager, element.Vorgaenger[0].id);
                                        if (GebietRow != null)
                                        {
                                            GebietRow.IDZiel = idTransport;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.EINZELEINLEITER:
                                    {
                                        KosimInventory.EinzeleinleiterRow EinzeleinleiterRow = Einzeleinleiter.Get(ref manager, element.Vorgaenger[0].id);
                                        if (EinzeleinleiterRow != null)
                                        {
                                            EinzeleinleiterRow.IDZiel = idTransport;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
                                    {
                                        KosimInventory.MischwasserbauwerkRow MischwasserbauwerkRow = Mischwasserbauwerk.Get(ref manager, element.Vorgaenger[0].id);
                                        if (MischwasserbauwerkRow != null)
                                        {
                                            if (index == 0)
                                                MischwasserbauwerkRow.IDZiel = idTransport;
                                            else if (index == 1)
                                                MischwasserbauwerkRow.IDBeckenueberlauf = idTransport;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                                    {
                                        KosimInventory.RegenrueckhaltebeckenRow RegenrueckhaltebeckenRow = Regenrueckhaltebecken.Get(ref manager, element.Vorgaenger[0].id);
                                        if (RegenrueckhaltebeckenRow != null)
                                        {
                                            if (index == 0)
                                                RegenrueckhaltebeckenRow.IDZiel = idTransport;
                                            else if (index == 1)
                                                RegenrueckhaltebeckenRow.IDUeberlauf = idTransport;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG:
                                    {
                                        KosimInventory.RegenwasserbehandlungRow RegenwasserbehandlungRow = Regenwasserbehandlung.Get(ref manager, element.Vorgaenger[0].id);
                                        if (RegenwasserbehandlungRow != null)
                                        {
                                            if (index == 0)
                                                RegenwasserbehandlungRow.IDZiel = idTransport;
                                            else if (index == 1)
                                                RegenwasserbehandlungRow.IDBeckenueberlauf = idTransport;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.KLAERANLAGE:
                                    {
                                        KosimInventory.KlaeranlageRow KlaeranlageRow = Klaeranlage.Get(ref manager, element.Vorgaenger[0].id);
                                        if (KlaeranlageRow != null)
                                        {
                                            KlaeranlageRow.IDZiel = idTransport;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.VERZWEIGUNG:
                                    {
                                        KosimInventory.VerzweigungRow VerzweigungRow = Verzweigung.Get(ref manager, element.Vorgaenger[0].id);
                                        if (VerzweigungRow != null)
                                        {
                                            if (index == 0)
                                                VerzweigungRow.IDZiel1 = idTransport;
                                            else if (index == 1)
                                                VerzweigungRow.IDZiel2 = idTransport;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.SCHACHT:
                                    {
                                        KosimInventory.SchachtRow SchachtRow = Schacht.Get(ref manager, element.Vorgaenger[0].id);
                                        if (SchachtRow != null)
                                        {
                                            SchachtRow.IDZiel = idTransport;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                                case KosimObjekt.Objekttyp.KNOTEN:
                                    {
                                        KosimInventory.KnotenRow KnotenRow = Knoten.Get(ref manager, element.Vorgaenger[0].id);
                                        if (KnotenRow != null)
                                        {
                                            KnotenRow.IDZiel = idTransport;
                                        }
                                        else
                                        {
                                            VorgaengerNichtGefunden(vorgaenger, element);
                                        }
                                        break;
                                    }
                            }
                            transport.Bezeichnung = String.Format("{0}_{1}", element.Vorgaenger[0].bezeichnung, element.bezeichnung);
                            transport.IDZiel = element.id;
                        }
                        else
                        {
                            // vorgaenger ist ansich transport
                            KosimInventory.TransportRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, element.Vorgaenger[0].id);
                            if (VorgaengerRow != null)
                            {
                                VorgaengerRow.IDZiel = element.id;
                            }
                            else
                            {
                                VorgaengerNichtGefunden(vorgaenger, element);
                            }
                        }
                    }
                }
                else if (element.Vorgaenger.Count > 1)
                {
                    KosimInventory.TransportRow transport = null;
                    Int32 idTransport = element.id;
                    if (element.typ != KosimObjekt.Objekttyp.TRANSPORT)
                    {
                        idTransport = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                    }
                    transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, idTransport);
                    if (element.typ != KosimObjekt.Objekttyp.TRANSPORT)
                    {
                        transport.Bezeichnung = String.Format("__{0}", element.bezeichnung);
                        transport.Beschreibung = "GENERIERT BEIM IMPORT";
                    }

                    // Without a transport row the log gets a line and the method returns, so no
                    // later element in the sorted list is linked.
                    if (transport == null)
                    {
                        stream.WriteLine("#Transport mit {0}:{1}:{2} nicht gefunden", element.bezeichnung, element.id, element.teilsystem);
                        stream.Flush();
                        return;
                    }
                    transport.IDZiel = element.id;

                    Int32 idKnoten = Knoten.Create(ref manager, DatenKind.Kosimdaten);
                    KosimInventory.KnotenRow knoten = Knoten.Get(ref manager, idKnoten);
                    knoten.Bezeichnung = String.Format("__{0}", element.bezeichnung);
                    knoten.Beschreibung = "GENERIERT BEIM IMPORT";
                    knoten.IDZiel = idTransport;

                    // Counts the predecessors 1, 2, … to name their feeder sections. Example:
                    // element X with area F and transport T gives F → "__X_1" → node "__X", while
                    // T goes straight to the node.
                    Int32 index1 = 0;
                    foreach (Systemelement vorgaenger in element.Vorgaenger)
                    {
                        index1++;
                        // Each predecessor's own outlet position decides whether its main outlet
                        // or its overflow is set.
                        index = vorgaenger.IndexNachfolger(element.bezeichnung);
                        switch (vorgaenger.typ)
                        {
                            case KosimObjekt.Objekttyp.FLAECHE:
                                {
                                    KosimInventory.FlaecheRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Flaeche.Get(ref manager, vorgaenger.id);
                                    if (VorgaengerRow != null)
                                    {
                                        Int32 tmpIdId = element.id;
                                        tmpIdId = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                                        transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, tmpIdId);
                                        transport.Bezeichnung = String.Format("__{0}_{1}", element.bezeichnung, index1);
                                        transport.Beschreibung = "GENERIERT BEIM IMPORT";
                                        VorgaengerRow.IDZiel = tmpIdId;
                                        transport.IDZiel = idKnoten;
                                    }
                                    else
                                    {
                                        VorgaengerNichtGefunden(vorgaenger, element);
                                    }
                                    break;
                                }
                            case KosimObjekt.Objekttyp.GEBIET:
                                {
                                    KosimInventory.GebietRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Gebiet.Get(ref manager, vorgaenger.id);
                                    if (VorgaengerRow != null)
                                    {
                                        Int32 tmpIdId = element.id;
                                        tmpIdId = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                                        transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, tmpIdId);
                                        transport.Bezeichnung = String.Format("__{0}_{1}", element.bezeichnung, index1);
                                        transport.Beschreibung = "GENERIERT BEIM IMPORT";
                                        VorgaengerRow.IDZiel = tmpIdId;
                                        transport.IDZiel = idKnoten;
                                    }
                                    else
                                    {
                                        VorgaengerNichtGefunden(vorgaenger, element);
                                    }
                                    break;
                                }
                            case KosimObjekt.Objekttyp.TRANSPORT:
                                {
                                    KosimInventory.TransportRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, vorgaenger.id);
                                    if (VorgaengerRow != null)
                                    {
                                        VorgaengerRow.IDZiel = idKnoten;
                                    }
                                    else
                                    {
                                        VorgaengerNichtGefunden(vorgaenger, element);
                                    }
                                    break;
                                }
                            case KosimObjekt.Objekttyp.EINZELEINLEITER:
                                {
                                    KosimInventory.EinzeleinleiterRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Einzeleinleiter.Get(ref manager, vorgaenger.id);
                                    if (VorgaengerRow != null)
                                    {
                                        Int32 tmpIdId = element.id;
                                        tmpIdId = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                                        transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, tmpIdId);
                                        transport.Bezeichnung = String.Format("__{0}_{1}", element.bezeichnung, index1);
                                        transport.Beschreibung = "GENERIERT BEIM IMPORT";
                                        VorgaengerRow.IDZiel = tmpIdId;
                                        transport.IDZiel = idKnoten;
                                    }
                                    else
                                    {
                                        VorgaengerNichtGefunden(vorgaenger, element);
                                    }
                                    break;
                                }
                            case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
                                {
                                    KosimInventory.MischwasserbauwerkRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Mischwasserbauwerk.Get(ref manager, vorgaenger.id);
                                    if (VorgaengerRow != null)
                                    {
                                        Int32 tmpIdId = element.id;
                                        tmpIdId = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                                        transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, tmpIdId);
                                        transport.Bezeichnung = String.Format("__{0}_{1}", element.bezeichnung, index1);
                                        transport.Beschreibung = "GENERIERT BEIM IMPORT";
                                        if (index == 0)
                                            VorgaengerRow.IDZiel = tmpIdId;
                                        else if (index == 1)
                                            VorgaengerRow.IDBeckenueberlauf = tmpIdId;
                                        transport.IDZiel = idKnoten;
                                    }
                                    else
                                    {
                                        VorgaengerNichtGefunden(vorgaenger, element);
                                    }
                                    break;
                                }
                            case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                                {
                                    KosimInventory.RegenrueckhaltebeckenRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Get(ref manager, vorgaenger.id);
                                    if (VorgaengerRow != null)
                                    {
                                        Int32 tmpIdId = element.id;
                                        tmpIdId = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                                        transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, tmpIdId);
                                        transport.Bezeichnung = String.Format("__{0}_{1}", element.bezeichnung, index1);
                                        transport.Beschreibung = "GENERIERT BEIM IMPORT";
                                        if (index == 0)
                                            VorgaengerRow.IDZiel = tmpIdId;
                                        else if (index == 1)
                                            VorgaengerRow.IDUeberlauf = tmpIdId;
                                        transport.IDZiel = idKnoten;
                                    }
                                    else
                                    {
                                        VorgaengerNichtGefunden(vorgaenger, element);
                                    }
                                    break;
                                }
                            case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG:
                                {
                                    KosimInventory.RegenwasserbehandlungRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.Get(ref manager, vorgaenger.id);
                                    if (VorgaengerRow != null)
                                    {
                                        Int32 tmpIdId = element.id;
                                        tmpIdId = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                                        transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, tmpIdId);
                                        transport.Bezeichnung = String.Format("__{0}_{1}", element.bezeichnung, index1);
                                        transport.Beschreibung = "GENERIERT BEIM IMPORT";
                                        if (index == 0)
                                            VorgaengerRow.IDZiel = tmpIdId;
                                        else if (index == 1)
                                            VorgaengerRow.IDBeckenueberlauf = tmpIdId;
                                        transport.IDZiel = idKnoten;
                                    }
                                    else
                                    {
                                        VorgaengerNichtGefunden(vorgaenger, element);
                                    }
                                    break;
                                }
                            case KosimObjekt.Objekttyp.KLAERANLAGE:
                                {
                                    KosimInventory.KlaeranlageRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Klaeranlage.Get(ref manager, vorgaenger.id);
                                    if (VorgaengerRow != null)
                                    {
                                        Int32 tmpIdId = element.id;
                                        tmpIdId = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                                        transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, tmpIdId);
                                        transport.Bezeichnung = String.Format("__{0}_{1}", element.bezeichnung, index1);
                                        transport.Beschreibung = "GENERIERT BEIM IMPORT";
                                        VorgaengerRow.IDZiel = tmpIdId;
                                        transport.IDZiel = idKnoten;
                                    }
                                    else
                                    {
                                        VorgaengerNichtGefunden(vorgaenger, element);
                                    }
                                    break;
                                }
                            case KosimObjekt.Objekttyp.VERZWEIGUNG:
                                {
                                    KosimInventory.VerzweigungRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Verzweigung.Get(ref manager, vorgaenger.id);
                                    if (VorgaengerRow != null)
                                    {
                                        Int32 tmpIdId = element.id;
                                        tmpIdId = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                                        transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, tmpIdId);
                                        transport.Bezeichnung = String.Format("__{0}_{1}", element.bezeichnung, index1);
                                        transport.Beschreibung = "GENERIERT BEIM IMPORT";
                                        if (index == 0)
                                            VorgaengerRow.IDZiel1 = tmpIdId;
                                        else if (index == 1)
                                            VorgaengerRow.IDZiel2 = tmpIdId;
                                        transport.IDZiel = idKnoten;
                                    }
                                    else
                                    {
                                        VorgaengerNichtGefunden(vorgaenger, element);
                                    }
                                    break;
                                }
                            case KosimObjekt.Objekttyp.SCHACHT:
                                {
                                    KosimInventory.SchachtRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Schacht.Get(ref manager, vorgaenger.id);
                                    if (VorgaengerRow != null)
                                    {
                                        Int32 tmpIdId = element.id;
                                        tmpIdId = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                                        transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, tmpIdId);
                                        transport.Bezeichnung = String.Format("__{0}_{1}", element.bezeichnung, index1);
                                        transport.Beschreibung = "GENERIERT BEIM IMPORT";
                                        VorgaengerRow.IDZiel = tmpIdId;
                                        transport.IDZiel = idKnoten;
                                    }
                                    else
                                    {
                                        VorgaengerNichtGefunden(vorgaenger, element);
                                    }
                                    break;
                                }
                            case KosimObjekt.Objekttyp.KNOTEN:
                                {
                                    KosimInventory.KnotenRow VorgaengerRow = Evdania.Kosim.Data.Inventory.Knoten.Get(ref manager, vorgaenger.id);
                                    if (VorgaengerRow != null)
                                    {
                                        Int32 tmpIdId = element.id;
                                        tmpIdId = Transport.Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Transportstrecke);
                                        transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager, tmpIdId);
                                        transport.Bezeichnung = String.Format("__{0}_{1}", element.bezeichnung, index1);
                                        transport.Beschreibung = "GENERIERT BEIM IMPORT";
                                        VorgaengerRow.IDZiel = tmpIdId;
                                        transport.IDZiel = idKnoten; 
                                    }
                                    else
                                    {
                                        VorgaengerNichtGefunden(vorgaenger, element);
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logs name:id:subsystem for both the missing predecessor and the element that referred to
        /// it.
        /// </summary>
        private void VorgaengerNichtGefunden(Systemelement vorgaenger, Systemelement nachfolger)
        {
            stream.WriteLine("#Vorgänger {0}:{1}:{2} von Element {3}:{4}:{5} nicht gefunden", vorgaenger.bezeichnung, vorgaenger.id, vorgaenger.teilsystem, nachfolger.bezeichnung, nachfolger.id, nachfolger.teilsystem);
            stream.Flush();
        }

        /// <summary>
        /// Lists every elemente row whose name has no haltungslogik row, together with the
        /// subsystem that first named it, or blank when none is known.
        /// </summary>
        private void SyncI()
        {
            stream.WriteLine();
            stream.WriteLine();
            stream.WriteLine("Sync 2 (fehlende Elemente in Tabelle haltungslogik)");
            stream.WriteLine("===================================================");
            stream.WriteLine();
            stream.WriteLine();
            stream.WriteLine("{0,-15} {1,-15}", "Element", "Teilsystem");
            stream.WriteLine("------------------------------------------------------");
            foreach (Moment80DataSet.elementeRow element in dsMoment8.elemente)
            {
                // Counts the matching haltungslogik rows by scanning the whole table for each
                // element.
                if (dsMoment8.haltungslogik.Where(h => h.bez == element.bez).Count() == 0){
                    if (NameTeilsystemElement.ContainsKey(element.bez))
                        stream.WriteLine("{0,-15} {1,-15} kein Datensatz in Haltungslogik", element.bez, NameTeilsystemElement[element.bez]);
                    else
                        stream.WriteLine("{0,-15} {1,-15} kein Datensatz in Haltungslogik", element.bez, "");
                }
            }
            stream.Flush();
         }
        #endregion
    }
}

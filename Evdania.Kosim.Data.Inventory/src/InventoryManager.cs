/*
 * Holds one project's typed datasets and coordinates the static helpers of each object type that
 * fill, convert, merge and check them. Read and Write choose a BIN, XML or CSV manager from
 * Format. When Merge is set, the data first lands in dsMerge. MergeIntoInventory then renumbers
 * it, copies it and rebinds it into dsKosimInventory, and finally clears dsMerge. Each
 * construction publishes the instance in the static Manager field and registers the column-change
 * handlers. Clear and New reset both the datasets and shared static state. Complete and TryUpdate
 * patch the data after reading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Verwaltung des Bestandsdatensatzes eines KOSIM-Projekts: liest und schreibt die Projektdatei
    /// in den Formaten BIN (kdtb), XML (kdtx) und CSV (kdtc), legt neue Projekte mit Vorbelegung an,
    /// führt ein zweites Projekt in das geöffnete zusammen und prüft die Daten.
    /// </summary>
    public partial class InventoryManager
    {
        #region Public Static Fields

        /// <summary>
        /// Der zuletzt erzeugte InventoryManager (das geöffnete Projekt).
        /// </summary>
        public static InventoryManager Manager;

        /// <summary>
        /// Texte der Plausibilitätsprüfung (Namen der Grenzwert-Attribute, Meldungen, Feldnamen)
        /// </summary>
        public static ResourceManager chrm = new ResourceManager("Evdania.Kosim.Data.Inventory.CheckInventory", typeof(InventoryManager).Assembly);

        /// <summary>
        /// identifier for a csv inventory file
        /// </summary>
        public static string KENNUNG_CSV = "EVDANIA KOSIM 7.8 INVENT";
        /// <summary>
        /// Identifiers that name the 7.1, 7.2 and 7.3 CSV variants, kept next to the 7.8 identifier
        /// in KENNUNG_CSV.
        /// </summary>
        public static string KENNUNG_CSV_71 = "EVDANIA KOSIM 7.1 INVENT";
        public static string KENNUNG_CSV_72 = "EVDANIA KOSIM 7.2 INVENT";
        public static string KENNUNG_CSV_73 = "EVDANIA KOSIM 7.3 INVENT";

        // version of this program module
        public static string VERSION_TEXT = "7.8.1";
        /// <summary>
        /// The numeric parts match VERSION_TEXT "7.8.1" as major, minor and revision. VERSION_BUILD
        /// (3) does not appear in the text.
        /// </summary>
        public static short VERSION_MAJOR = 7;
        public static short VERSION_MINOR = 8;
        public static short VERSION_REVISION = 1;
        public static short VERSION_BUILD = 3;

        /// <summary>
        /// Flags set by the program before reading or writing. KfWert marks the file type written
        /// into the binary header.
        /// </summary>
        public static bool KfWert = false;
        public static bool Fracht = false;
        public static bool Versickerung = false;
        public static bool CreateDSNFile = false;

        #endregion

        #region Public Fields

        // typed datasets: project, merge input and element defaults
        public KosimInventory dsKosimInventory;
        /// <summary>
        /// dsMerge receives rows read while Merge is true. It is emptied before a merge read, after
        /// a failed Stoffgroessen check and after a completed merge.
        /// </summary>
        public KosimInventory dsMerge;
        public KosimInventory dsVorbelegung;

        /// <summary>
        /// Texte der Objekte (Bezeichnungen, CSV-Kennungen, Meldungen)
        /// </summary>
        public ResourceManager rm;

        /// <summary>
        /// Zahlenformat der Dateien (Dezimalpunkt, unabhängig von der Ländereinstellung)
        /// </summary>
        public NumberFormatInfo nf;

        /// <summary>
        /// true: gelesene Daten gehen in dsMerge und werden danach dem Projekt hinzugefügt
        /// </summary>
        public bool Merge = false;

        /// <summary>
        /// Filename is used by every Read and Write, by ReaderException, for the Access export path
        /// and by CheckLaengePfad.
        /// </summary>
        public string Filename = "";
        public Formattyp Format = Formattyp.BIN;
        public Norm Arbeitsblatt = Norm.A102;
        public CheckTypKind checkTypAktuell = CheckTypKind.Standardcheck;

        /// <summary>
        /// Anzahl der gelesenen Stoffgrößen (BIN)
        /// </summary>
        public int countSG = 0;

        /// <summary>
        /// Beim Zusammenführen vergebene neue IDs
        /// </summary>
        public List<int> newIDsMerge = new List<int>();

        /// <summary>
        /// Positionen der Knoten bzw. ihrer Hauptobjekte in der Grafik, je Objekt-ID
        /// </summary>
        public Dictionary<int, PointF> NodeLocationDict = new Dictionary<int, PointF>();
        public Dictionary<int, PointF> MainObjektLocationDict = new Dictionary<int, PointF>();

        #endregion

        #region Constructors

        /// <summary>
        /// Keeps whatever XMLManager.Defaultfile is already set, because only the other constructor
        /// changes it.
        /// </summary>
        public InventoryManager()
        {
            Init();
        }

        /// <param name="defaultFile">Datei der Vorbelegung (kosim.default); leer: bisherige Datei</param>
        public InventoryManager(string defaultFile)
        {
            if (!string.IsNullOrEmpty(defaultFile))
            {
                // Defaultfile is static, so the new default file also applies to managers created
                // later.
                XMLManager.Defaultfile = defaultFile;
            }
            Init();
        }

        private void Init()
        {
            this.rm = new ResourceManager("Evdania.Kosim.Data.Inventory.KosimObjektX", typeof(InventoryManager).Assembly);
            // the code asks for some texts in two spellings ("modus"/"Modus")
            this.rm.IgnoreCase = true;
            // InvariantCulture's NumberFormat is read-only. Cloning gives a writable copy, so nf
            // can be adjusted without touching the invariant culture, and it still writes a
            // decimal point.
            this.nf = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();

            this.dsKosimInventory = new KosimInventory();
            this.dsMerge = new KosimInventory();
            this.dsVorbelegung = new KosimInventory();

            // Each new manager replaces the static Manager. The datasets are created before this
            // line, so code that reaches the project through Manager sees the new instances.
            Manager = this;

            // A class's `this` cannot be passed by ref in C#, so a local copy of the reference is
            // passed instead. The same pattern is used throughout the class. If a callee reassigns
            // m, this instance is unaffected.
            InventoryManager m = this;
            Check.ReadCheck();
            // Runs after the datasets exist, because each type's DataTableColumnChanging receives
            // this manager.
            ColumnChanging(ref m);
        }

        #endregion

        #region Exceptions

        /// <summary>
        /// Meldung beim Lesen einer fehlerhaften oder fehlenden Datei
        /// </summary>
        public static void ReaderException(ref InventoryManager manager, Exception e = null)
        {
            // A null manager is accepted; the message then names no file.
            string datei = manager != null ? manager.Filename : "";
            string text = KosimObjektX.FehlerBeimLesen + " " + datei;
            if (e != null)
            {
                text += Environment.NewLine + e.Message;
            }
            Logger.Log.Message(text);
            MessageBox.Show(text, KosimObjektX.LesenProjektdatei, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Meldung, wenn ein Projekt nicht zusammengeführt werden kann (e.Message: Fehlercode)
        /// </summary>
        public static void MergeException(ref InventoryManager manager, Exception e, string bezeichnung)
        {
            // e.Message is used as a resource key. If a text is found, its {0} is replaced by
            // bezeichnung. If none is found, the raw message itself goes through string.Format
            // with bezeichnung.
            string text = manager.rm.GetString(e.Message);
            if (string.IsNullOrEmpty(text))
            {
                text = e.Message;
            }
            text = string.Format(text, bezeichnung);
            Logger.Log.Message(text);
            MessageBox.Show(text, KosimObjektX.Zusammenfuehren, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Read / Write

        /// <summary>
        /// Liest die Projektdatei im eingestellten Format. saveRequired wird gesetzt, wenn die
        /// Datei beim Lesen umgesetzt wurde (ältere Version) und gespeichert werden sollte.
        /// </summary>
        public bool Read(ref bool saveRequired)
        {
            InventoryManager m = this;
            bool ok;
            // PrepareMerge empties dsMerge and newIDsMerge, so rows and ids left from an earlier
            // merge do not mix with the file being read.
            if (this.Merge)
            {
                PrepareMerge();
            }
            switch (this.Format)
            {
                case Formattyp.BIN:
                    // Only the BIN reader receives saveRequired and the Merge flag. The XML and
                    // CSV readers leave saveRequired as the caller passed it.
                    ok = new BINManager(ref m).Read(ref saveRequired, this.Merge);
                    break;
                case Formattyp.XML:
                    ok = new XMLManager(ref m).Read(DatenKind.Kosimdaten);
                    break;
                case Formattyp.CSV:
                    ok = new CSVManager(ref m).Read();
                    break;
                default:
                    // Any other format, such as Access, cannot be read here, so the result is
                    // false.
                    ok = false;
                    break;
            }
            // The merge runs only after a successful read. On failure, MergeIntoInventory is not
            // called.
            if (ok && this.Merge)
            {
                ok = MergeIntoInventory();
            }
            return ok;
        }

        /// <summary>
        /// Liest die Projektdatei; mit Merge wird sie dem geöffneten Projekt hinzugefügt.
        /// </summary>
        public void Read()
        {
            bool saveRequired = false;
            // Both the saveRequired hint and the success result are discarded here.
            Read(ref saveRequired);
        }

        /// <summary>
        /// Schreibt das Projekt im eingestellten Format.
        /// </summary>
        public void Write()
        {
            InventoryManager m = this;
            switch (this.Format)
            {
                case Formattyp.BIN:
                    new BINManager(ref m).Write();
                    break;
                case Formattyp.XML:
                    new XMLManager(ref m).Write();
                    break;
                case Formattyp.CSV:
                    new CSVManager(ref m).Write();
                    break;
                case Formattyp.Access:
                    // Access is written next to the project file with the extension replaced. For
                    // example, "proj.kdtb" is written as "proj.mdb".
                    new InventoryKosimAccessManager(this, Path.ChangeExtension(this.Filename, "mdb")).Write();
                    break;
            }
        }

        /// <summary>
        /// Schreibt die benutzerdefinierte Vorbelegung in die Vorbelegungsdatei.
        /// </summary>
        public void WriteVorbelegung()
        {
            InventoryManager m = this;
            new XMLManager(ref m, DatenKind.Vorbelegung).WriteVorbelegung();
        }

        #endregion

        #region Lifecycle

        /// <summary>
        /// Leert alle Daten des Projekts.
        /// </summary>
        public void Clear()
        {
            // Besides the datasets, this also clears the static flow system and the static
            // protocol, which are shared by every manager.
            this.dsKosimInventory.Clear();
            this.dsMerge.Clear();
            this.newIDsMerge.Clear();
            this.countSG = 0;
            this.NodeLocationDict.Clear();
            this.MainObjektLocationDict.Clear();
            AbflussSystem.System.Clear();
            Protokoll.dsProtokoll.Clear();

            // the single-row tables are empty again, so their Create may add the row anew
            Simulationsgrunddaten.bIsCreated = false;
            Projektdaten.bIsCreated = false;
            Firmendaten.bIsCreated = false;
            Rechenlaufdaten.bIsCreated = false;
            GenerierungGebietsdaten.bIsCreated = false;
            A128Parameter.bIsCreated = false;
            OptimierungParameter.bIsCreated = false;
        }

        /// <summary>
        /// Legt die Grunddaten eines neuen Projekts an: die Einzeldatensätze und die vorbelegten
        /// Ganglinien, Perioden und Parametersätze.
        /// </summary>
        public void New()
        {
            InventoryManager m = this;
            // Clear first, so the bIsCreated flags are false and each following Create adds its
            // row.
            Clear();

            Simulationsgrunddaten.Create(ref m);
            Projektdaten.Create(ref m);
            Firmendaten.Create(ref m);
            Rechenlaufdaten.Create(ref m);
            GenerierungGebietsdaten.Create(ref m);
            A128Parameter.Create(ref m);
            OptimierungParameter.Create(ref m);

            PGanglinie.CreateKonstant(ref m, PGanglinieTypKind.Tagesgang);
            PGanglinie.CreateKonstant(ref m, PGanglinieTypKind.Jahresgang);
            Periode.CreateVBL(ref m);
            // A constant period is created only when CreateVBL did not already provide one, which
            // avoids a second constant period.
            if (Periode.GetIDKonstant(ref m) == 0)
            {
                Periode.CreateKonstant(ref m);
            }

            ParametersatzAbflussBefestigt.CreateVBL(ref m);
            ParametersatzAbflussNatuerlich.CreateVBL(ref m);
            ParametersatzTWAbflussspende.CreateVBL(ref m);
        }

        /// <summary>
        /// Liest die Vorbelegungsdatei (benutzerdefinierte Parametersätze, Stoffgrößen, Ganglinien)
        /// in das Projekt.
        /// </summary>
        public bool ReadVorbelegung()
        {
            InventoryManager m = this;
            // The default data must go into dsKosimInventory. The XML readers send rows to dsMerge
            // while Merge is true, so the flag is switched off for the read and restored
            // afterwards.
            bool merge = this.Merge;
            this.Merge = false;
            bool ok = new XMLManager(ref m, DatenKind.Vorbelegung).Read(DatenKind.Vorbelegung);
            this.Merge = merge;
            return ok;
        }

        /// <summary>
        /// Ergänzt fehlende abhängige Datensätze nach dem Lesen oder Anlegen.
        /// </summary>
        public void Complete()
        {
            InventoryManager m = this;

            // Each single-row table is created only when it is empty, so rows read from a file are
            // kept.
            if (this.dsKosimInventory.Simulationsgrunddaten.Count == 0) Simulationsgrunddaten.Create(ref m);
            if (this.dsKosimInventory.Projektdaten.Count == 0) Projektdaten.Create(ref m);
            if (this.dsKosimInventory.Firmendaten.Count == 0) Firmendaten.Create(ref m);
            if (this.dsKosimInventory.Rechenlaufdaten.Count == 0) Rechenlaufdaten.Create(ref m);
            if (this.dsKosimInventory.GenerierungGebietsdaten.Count == 0) GenerierungGebietsdaten.Create(ref m);
            if (this.dsKosimInventory.A128Parameter.Count == 0) A128Parameter.Create(ref m);
            if (this.dsKosimInventory.OptimierungParameter.Count == 0) OptimierungParameter.Create(ref m);

            // These completions run after the single-row tables exist. The two StoffHashSet
            // updates come last, after the other completions have changed the data.
            Klaeranlage.Complete(ref m);
            Mischwasserbauwerk.CompleteA128(ref m);
            Einzeleinleiter.CompleteStoffTW(ref m);
            Verdunstung.SetVerdunstungVorbelegungIfNotSet(m);
            Simulationsgrunddaten.CheckAndSetRS(ref m);

            StoffRWElement.UpdateStoffHashSet(m);
            StoffTWElement.UpdateStoffHashSet(m);
        }

        /// <summary>
        /// Setzt Daten älterer Dateiformate auf den aktuellen Stand.
        /// </summary>
        public void TryUpdate()
        {
            InventoryManager m = this;
            // The first exception ends the remaining conversions. It is only logged, and the
            // caller gets no result.
            try
            {
                ParametersatzAbflussBefestigt.ConvertVBL(ref m);
                ParametersatzAbflussBefestigt.UpdateVBL(ref m);
                ParametersatzAbflussNatuerlich.UpdateVBL(ref m);
                ParametersatzAbflussBefestigt.MoveStdParamsToUserdef(m);
                ParametersatzAbflussBefestigt.MoveUserParamsToUserdef(m);
                Flaeche.ChangeTeilbefFlaechen2Befestigt(m);
                Flaeche.TranformationAltformate(m);
                ParametersatzAbflussNatuerlich.TranformationAltformate(m);
                Flaeche.SetIDRegenNullIfNotPlausibel(m);
                Gebiet.SetIDRegenNullIfNotPlausibel(m);
                StoffTW.DeleteOrphaned(m);
                Knoten.CheckAndSetCoordinates(ref m);
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
            }
        }

        /// <summary>
        /// Baut die Liste der abflussrelevanten Objekte aus dem Datenbestand neu auf.
        /// </summary>
        public void CreateAbflussSystem()
        {
            // The static list is emptied before it is filled, so repeated calls do not add the
            // same objects twice.
            AbflussSystem.System.Clear();
            KosimSystem.FillAbflussSystem(this);
        }

        /// <summary>
        /// Entfernt verwaiste Einträge aus dem Datenbestand.
        /// </summary>
        public bool Systembereinigung()
        {
            InventoryManager m = this;
            return KosimSystem.Systembereinigung(ref m);
        }

        /// <summary>
        /// Setzt die Ziele für den Export nach Dorrinex (Namen der Ziele).
        /// </summary>
        public void PrepareDorrinex()
        {
            Flaeche.SetZielDorrinex(this);
            Mulde.SetZielDorrinex(this);
            Regenrueckhaltebecken.SetZielDorrinex(this);
        }

        /// <summary>
        /// Registriert die Prüfungen bei Wertänderungen in den Tabellen.
        /// </summary>
        private static void ColumnChanging(ref InventoryManager m)
        {
            // Gives each object type this manager to hook its own value checks into its table.
            Aussengebiet.DataTableColumnChanging(ref m);
            AussengebietBasisabfluss.DataTableColumnChanging(ref m);
            AussengebietTeilflaeche.DataTableColumnChanging(ref m);
            Belebungsbecken.DataTableColumnChanging(ref m);
            Denitrifikation.DataTableColumnChanging(ref m);
            Einleitstelle.DataTableColumnChanging(ref m);
            Einzeleinleiter.DataTableColumnChanging(ref m);
            Flaeche.DataTableColumnChanging(ref m);
            Gebiet.DataTableColumnChanging(ref m);
            GenerierungGebietsdaten.DataTableColumnChanging(ref m);
            Klaeranlage.DataTableColumnChanging(ref m);
            Knoten.DataTableColumnChanging(ref m);
            Mischwasserbauwerk.DataTableColumnChanging(ref m);
            Mulde.DataTableColumnChanging(ref m);
            Nitrifikation.DataTableColumnChanging(ref m);
            OptimierungKriterium.DataTableColumnChanging(ref m);
            OptimierungParameter.DataTableColumnChanging(ref m);
            OptimierungSet.DataTableColumnChanging(ref m);
            ParametersatzAbflussBefestigt.DataTableColumnChanging(ref m);
            ParametersatzAbflussNatuerlich.DataTableColumnChanging(ref m);
            ParametersatzTWAbflussspende.DataTableColumnChanging(ref m);
            Periode.DataTableColumnChanging(ref m);
            Phosphorfaellung.DataTableColumnChanging(ref m);
            Pumpe.DataTableColumnChanging(ref m);
            Regel.DataTableColumnChanging(ref m);
            Regenrueckhaltebecken.DataTableColumnChanging(ref m);
            Regenschreiber.DataTableColumnChanging(ref m);
            Regenwasserbehandlung.DataTableColumnChanging(ref m);
            Regenwassernutzung.DataTableColumnChanging(ref m);
            Schacht.DataTableColumnChanging(ref m);
            Simulationsgrunddaten.DataTableColumnChanging(ref m);
            Stoffgroessen.DataTableColumnChanging(ref m);
            StoffRWElement.DataTableColumnChanging(ref m);
            Transportelement.DataTableColumnChanging(ref m);
            TransportelementGerinne.DataTableColumnChanging(ref m);
            TransportelementKennlinie.DataTableColumnChanging(ref m);
            Verdunstung.DataTableColumnChanging(ref m);
            Verzweigung.DataTableColumnChanging(ref m);
            Vorklaerbecken.DataTableColumnChanging(ref m);
        }

        #endregion

        #region Merge

        private void PrepareMerge()
        {
            // Empties dsMerge and newIDsMerge before a merge read.
            this.dsMerge.Clear();
            this.newIDsMerge.Clear();
        }

        /// <summary>
        /// Führt die nach dsMerge gelesenen Daten in das Projekt ein: kollidierende IDs und
        /// Bezeichnungen werden neu vergeben, dann werden die Datensätze übernommen und ihre
        /// Verweise geprüft.
        /// </summary>
        private bool MergeIntoInventory()
        {
            InventoryManager m = this;

            // The Stoffgroessen check runs before any other merge step. If it fails, the read data
            // is dropped and the caller gets false.
            if (!Stoffgroessen.CheckAndSet_Merge(ref m))
            {
                this.dsMerge.Clear();
                return false;
            }

            // Merge-Objekte rechts neben das bestehende System legen
            KosimSystemScreen.CheckAndSetSystemCoordinates_Merge(ref m);

            // neue IDs für kollidierende Objekte
            ParametersatzAbflussBefestigt.CheckAndSet_Merge(ref m);
            // All renumbering and renaming of the read rows finishes before the copy phase below
            // starts, so the copied rows already carry ids that do not collide with the project.
            ParametersatzAbflussUnbefestigt.CheckAndSet_Merge(ref m);
            ParametersatzAbflussNatuerlich.CheckAndSet_Merge(ref m);
            ParametersatzTWAbflussspende.CheckAndSet_Merge(ref m);
            Periode.CheckAndSet_Merge(ref m);
            PGanglinie.CheckAndSet_Merge(ref m);
            Kennlinie.CheckAndSet_Merge(ref m);
            Zeitreihe.CheckAndSet_Merge(ref m);
            ZeitreiheElement.CheckAndSet_Merge(ref m);
            BauwerkSteuerung.CheckAndSet_Merge(ref m);
            BauwerkSteuerungMatrix.CheckAndSet_Merge(ref m);
            Schacht.CheckAndSet_Merge(ref m);
            Knoten.CheckAndSet_Merge(ref m);
            Einleitstelle.CheckAndSet_Merge(ref m);
            Einzeleinleiter.CheckAndSet_Merge(ref m);
            Mulde.CheckAndSet_Merge(ref m);
            Rigole.CheckAndSet_Merge(ref m);
            Mischwasserbauwerk.CheckAndSet_Merge(ref m);
            Regenrueckhaltebecken.CheckAndSet_Merge(ref m);
            Regenwassernutzung.CheckAndSet_Merge(ref m);
            Regenwasserbehandlung.CheckAndSet_Merge(ref m);
            Transport.CheckAndSet_Merge(ref m);
            Transportelement.CheckAndSet_Merge(ref m);
            TransportelementGerinne.CheckAndSet_Merge(ref m);
            TransportelementKennlinie.CheckAndSet_Merge(ref m);
            Klaeranlage.CheckAndSet_Merge(ref m);
            Belebungsbecken.CheckAndSet_Merge(ref m);
            Denitrifikation.CheckAndSet_Merge(ref m);
            Nitrifikation.CheckAndSet_Merge(ref m);
            Phosphorfaellung.CheckAndSet_Merge(ref m);
            Vorklaerbecken.CheckAndSet_Merge(ref m);
            Verzweigung.CheckAndSet_Merge(ref m);
            Gebiet.CheckAndSet_Merge(ref m);
            Flaeche.CheckAndSet_Merge(ref m);
            Aussengebiet.CheckAndSet_Merge(ref m);
            Pumpe.CheckAndSet_Merge(ref m);
            Schaltstufe.CheckAndSet_Merge(ref m);
            StoffparameterSBW.CheckAndSet_Merge(ref m);
            StoffTW.CheckAndSet_Merge(ref m);
            Regenschreiber.CheckAndSet_Merge(ref m);
            Verdunstung.CheckAndSet_Merge(ref m);
            Regel.CheckAndSet_Merge(ref m);

            // vorbelegte Daten werden nicht doppelt übernommen
            ParametersatzAbflussBefestigt.CheckAndSetVorbelegung_Merge(ref m);
            // These calls run between renumbering and copying, so that preset data already in the
            // project is not added a second time.
            ParametersatzAbflussNatuerlich.CheckAndSetVorbelegung_Merge(ref m);
            ParametersatzTWAbflussspende.CheckAndSetVorbelegung_Merge(ref m);
            Periode.CheckAndSetVorbelegung_Merge(ref m);

            // Datensätze in das Projekt übernehmen
            ParametersatzAbflussBefestigt.ReadMergeInInventory(ref m);
            // Copies the rows from dsMerge into the project. StoffRW, Comment and A128 are copied
            // here without a renumbering call of their own above.
            ParametersatzAbflussUnbefestigt.ReadMergeInInventory(ref m);
            ParametersatzAbflussNatuerlich.ReadMergeInInventory(ref m);
            ParametersatzTWAbflussspende.ReadMergeInInventory(ref m);
            Periode.ReadMergeInInventory(ref m);
            PGanglinie.ReadMergeInInventory(ref m);
            Kennlinie.ReadMergeInInventory(ref m);
            Zeitreihe.ReadMergeInInventory(ref m);
            ZeitreiheElement.ReadMergeInInventory(ref m);
            BauwerkSteuerung.ReadMergeInInventory(ref m);
            BauwerkSteuerungMatrix.ReadMergeInInventory(ref m);
            Schacht.ReadMergeInInventory(ref m);
            Knoten.ReadMergeInInventory(ref m);
            Einleitstelle.ReadMergeInInventory(ref m);
            Einzeleinleiter.ReadMergeInInventory(ref m);
            Mulde.ReadMergeInInventory(ref m);
            Rigole.ReadMergeInInventory(ref m);
            Mischwasserbauwerk.ReadMergeInInventory(ref m);
            Regenrueckhaltebecken.ReadMergeInInventory(ref m);
            Regenwassernutzung.ReadMergeInInventory(ref m);
            Regenwasserbehandlung.ReadMergeInInventory(ref m);
            Transport.ReadMergeInInventory(ref m);
            Transportelement.ReadMergeInInventory(ref m);
            TransportelementGerinne.ReadMergeInInventory(ref m);
            TransportelementKennlinie.ReadMergeInInventory(ref m);
            Klaeranlage.ReadMergeInInventory(ref m);
            Belebungsbecken.ReadMergeInInventory(ref m);
            Denitrifikation.ReadMergeInInventory(ref m);
            Nitrifikation.ReadMergeInInventory(ref m);
            Phosphorfaellung.ReadMergeInInventory(ref m);
            Vorklaerbecken.ReadMergeInInventory(ref m);
            Verzweigung.ReadMergeInInventory(ref m);
            Gebiet.ReadMergeInInventory(ref m);
            Flaeche.ReadMergeInInventory(ref m);
            Aussengebiet.ReadMergeInInventory(ref m);
            Pumpe.ReadMergeInInventory(ref m);
            Schaltstufe.ReadMergeInInventory(ref m);
            StoffparameterSBW.ReadMergeInInventory(ref m);
            StoffTW.ReadMergeInInventory(ref m);
            StoffRW.ReadMergeInInventory(ref m);
            Regel.ReadMergeInInventory(ref m);
            Comment.ReadMergeInInventory(ref m);
            A128.ReadMergeInInventory(ref m);

            // Verweise der übernommenen Objekte prüfen
            foreach (int id in this.dsMerge.KosimSystem.Select(r => r.id).ToList())
            {
                // ToList takes the ids from dsMerge before the loop. References are checked only
                // after every type has been copied, so a reference to an object copied later in
                // the copy phase still resolves.
                RefreshBindingForMerge(id);
            }
            PGanglinieElement.RefreshBindingForMerge(ref m);
            StoffRWElement.RefreshBindingForMerge(ref m);
            StoffparameterSBWElement.RefreshBindingForMerge(ref m);

            // Both are cleared only on success. The next merge read starts empty in either case,
            // because PrepareMerge clears them too.
            this.dsMerge.Clear();
            this.newIDsMerge.Clear();
            return true;
        }

        /// <summary>
        /// Gives every listed type the chance to check the references it holds for the object with
        /// this id.
        /// </summary>
        private void RefreshBindingForMerge(int id)
        {
            InventoryManager m = this;
            AussengebietBasisabfluss.RefreshBindingForMerge(ref m, id);
            BauwerkSteuerung.RefreshBindingForMerge(ref m, id);
            Einleitstelle.RefreshBindingForMerge(ref m, id);
            Einzeleinleiter.RefreshBindingForMerge(ref m, id);
            Flaeche.RefreshBindingForMerge(ref m, id);
            Gebiet.RefreshBindingForMerge(ref m, id);
            Klaeranlage.RefreshBindingForMerge(ref m, id);
            Knoten.RefreshBindingForMerge(ref m, id);
            Mischwasserbauwerk.RefreshBindingForMerge(ref m, id);
            Mulde.RefreshBindingForMerge(ref m, id);
            OptimierungKriterium.RefreshBindingForMerge(ref m, id);
            OptimierungSet.RefreshBindingForMerge(ref m, id);
            ParametersatzAbflussBefestigt.RefreshBindingForMerge(ref m, id);
            ParametersatzAbflussNatuerlich.RefreshBindingForMerge(ref m, id);
            ParametersatzTWAbflussspende.RefreshBindingForMerge(ref m, id);
            Pumpe.RefreshBindingForMerge(ref m, id);
            Regenrueckhaltebecken.RefreshBindingForMerge(ref m, id);
            Regenwasserbehandlung.RefreshBindingForMerge(ref m, id);
            Regenwassernutzung.RefreshBindingForMerge(ref m, id);
            Schacht.RefreshBindingForMerge(ref m, id);
            StoffTW.RefreshBindingForMerge(ref m, id);
            StoffparameterSBW.RefreshBindingForMerge(ref m, id);
            Verzweigung.RefreshBindingForMerge(ref m, id);
        }

        /// <summary>
        /// Prüft einen Verweis eines übernommenen Objekts: ein Verweis auf ein Objekt, das es im
        /// Projekt nicht gibt, wird gelöscht (0).
        /// </summary>
        public int CheckAndSetBinding(int id)
        {
            // Zero and negative values are returned unchanged. A positive id is kept only if
            // KosimSystem has it. For example, a reference to 57 with no object 57 in the project
            // becomes 0.
            if (id <= 0)
            {
                return id;
            }
            InventoryManager m = this;
            return KosimSystem.Exists(ref m, id) ? id : 0;
        }

        /// <summary>
        /// Gibt eine im Projekt eindeutige Bezeichnung für ein übernommenes Objekt zurück: ist die
        /// Bezeichnung schon vergeben, wird "_1", "_2" ... angehängt.
        /// </summary>
        public string CheckAndSetBezeichnung_Merge(string bezeichnung, KosimObjekt.Objekttyp typ, bool merge)
        {
            // Types without their own table, without a Bezeichnung column, or with a null name are
            // returned as they came.
            DataTable table = GetTable(this.dsKosimInventory, typ);
            if (table == null || bezeichnung == null || !table.Columns.Contains("Bezeichnung"))
            {
                return bezeichnung;
            }
            // The merge table is searched only when merge is true. The first candidate, the name
            // itself, is tested only against the project table.
            DataTable tableMerge = merge ? this.dsMerge.Tables[table.TableName] : null;
            string neu = bezeichnung;
            int n = 0;
            // Example: "Becken" exists in the project, so n becomes 1. "Becken_1" is free there
            // but exists in the merge table, so n becomes 2. If "Becken_2" is free in both, the
            // result is "Becken_2".
            while (CountBezeichnung(table, neu) > 0 || (n > 0 && tableMerge != null && CountBezeichnung(tableMerge, neu) > 0))
            {
                n++;
                neu = bezeichnung + "_" + n.ToString();
            }
            return neu;
        }

        private static int CountBezeichnung(DataTable table, string bezeichnung)
        {
            // Single quotes are doubled for the DataTable.Select expression. For example, Becken
            // 'A' is searched as Becken ''A''.
            return table.Select("Bezeichnung = '" + bezeichnung.Replace("'", "''") + "'").Length;
        }

        #endregion

        #region Graph

        /// <summary>
        /// Wandelt importierte Daten für die grafische Darstellung: Objekte, die direkt auf ein
        /// anderes Objekt zeigen, werden über ein Transportelement verbunden.
        /// </summary>
        public void ConvertDataForGraphic(ref InventoryManager manager)
        {
            // Each type converts its own direct links. The coordinate transformation runs once,
            // after all of them.
            Einleitstelle.ConvertDataForGraphic(ref manager);
            Einzeleinleiter.ConvertDataForGraphic(ref manager);
            Flaeche.ConvertDataForGraphic(ref manager);
            Gebiet.ConvertDataForGraphic(ref manager);
            Klaeranlage.ConvertDataForGraphic(ref manager);
            Knoten.ConvertDataForGraphic(ref manager);
            Mischwasserbauwerk.ConvertDataForGraphic(ref manager);
            Mulde.ConvertDataForGraphic(ref manager);
            Pumpe.ConvertDataForGraphic(ref manager);
            Regenrueckhaltebecken.ConvertDataForGraphic(ref manager);
            Regenwasserbehandlung.ConvertDataForGraphic(ref manager);
            Regenwassernutzung.ConvertDataForGraphic(ref manager);
            Schacht.ConvertDataForGraphic(ref manager);
            Transportelement.ConvertDataForGraphic(ref manager);
            Verzweigung.ConvertDataForGraphic(ref manager);
            TransformGKK.TransformWithGKK(ref manager);
        }

        /// <summary>
        /// Ziel eines Objekts für die Grafik: zeigt es direkt auf ein anderes Objekt (keine
        /// Transportstrecke), wird eine Verknüpfung angelegt und deren ID zurückgegeben.
        /// </summary>
        public int SetZielConvertDateaForGraphic(ref InventoryManager manager, int id, int idZiel)
        {
            // A target that is already a transport element, or whose type is not defined, is
            // returned as is. For example, if idZiel 12 is a Schacht, CreateConnection is called
            // for 12 and its result is returned.
            KosimObjekt.Objekttyp typZiel = KosimSystem.getTyp(ref manager, idZiel);
            if (typZiel == KosimObjekt.Objekttyp.TRANSPORT || typZiel == KosimObjekt.Objekttyp.TRANSPORTELEMENT
                || typZiel == KosimObjekt.Objekttyp.NICHT_DEFINIERT)
            {
                return idZiel;
            }
            return Transport.CreateConnection(ref manager, idZiel);
        }

        /// <summary>
        /// IDs der Transportstrecken, die in das Objekt münden.
        /// </summary>
        public ArrayList GetPredecessorsIDs(int id)
        {
            // Rebuilds the full element list on every call, so the cost grows with the size of the
            // project.
            ArrayList ids = new ArrayList();
            foreach (Systemelement s in GetSystemelemente())
            {
                // An element whose idZiel and idZiel2 both equal id is still added only once.
                if ((s.idZiel == id || s.idZiel2 == id) && IsKante(s.typ))
                {
                    ids.Add(s.id);
                }
            }
            return ids;
        }

        /// <summary>
        /// IDs der Objekte (keine Transportstrecken), die in die Transportstrecke münden.
        /// </summary>
        public ArrayList GetKantePredecessorsIDs(int id)
        {
            ArrayList ids = new ArrayList();
            foreach (Systemelement s in GetSystemelemente())
            {
                if ((s.idZiel == id || s.idZiel2 == id) && !IsKante(s.typ))
                {
                    ids.Add(s.id);
                }
            }
            return ids;
        }

        private static bool IsKante(KosimObjekt.Objekttyp typ)
        {
            return typ == KosimObjekt.Objekttyp.TRANSPORT || typ == KosimObjekt.Objekttyp.TRANSPORTELEMENT;
        }

        /// <summary>
        /// Gathers the elements that carry a target id from each listed type, in this order.
        /// </summary>
        internal List<Systemelement> GetSystemelemente()
        {
            InventoryManager m = this;
            List<Systemelement> l = new List<Systemelement>();
            l.AddRange(Aussengebiet.SystemelementeWithIDZiel(ref m));
            l.AddRange(Einleitstelle.SystemelementeWithIDZiel(ref m));
            l.AddRange(Einzeleinleiter.SystemelementeWithIDZiel(ref m));
            l.AddRange(Flaeche.SystemelementeWithIDZiel(ref m));
            l.AddRange(Gebiet.SystemelementeWithIDZiel(ref m));
            l.AddRange(Klaeranlage.SystemelementeWithIDZiel(ref m));
            l.AddRange(Knoten.SystemelementeWithIDZiel(ref m));
            l.AddRange(Mischwasserbauwerk.SystemelementeWithIDZiel(ref m));
            l.AddRange(Mulde.SystemelementeWithIDZiel(ref m));
            l.AddRange(Pumpe.SystemelementeWithIDZiel(ref m));
            l.AddRange(Regenrueckhaltebecken.SystemelementeWithIDZiel(ref m));
            l.AddRange(Regenwasserbehandlung.SystemelementeWithIDZiel(ref m));
            l.AddRange(Regenwassernutzung.SystemelementeWithIDZiel(ref m));
            l.AddRange(Rigole.SystemelementeWithIDZiel(ref m));
            l.AddRange(Schacht.SystemelementeWithIDZiel(ref m));
            l.AddRange(Transport.SystemelementeWithIDZiel(ref m));
            l.AddRange(Transportelement.SystemelementeWithIDZiel(ref m));
            l.AddRange(Verzweigung.SystemelementeWithIDZiel(ref m));
            return l;
        }

        /// <summary>
        /// Setzt die Bildschirmposition der Objekte.
        /// </summary>
        public void SetNodeLocation(Dictionary<int, PointF> locations)
        {
            InventoryManager m = this;
            foreach (KeyValuePair<int, PointF> pair in locations)
            {
                // Ids without a screen row are skipped without notice.
                KosimInventory.KosimSystemScreenRow row = KosimSystemScreen.Get(ref m, pair.Key);
                if (row != null)
                {
                    row.NodeX = pair.Value.X;
                    row.NodeY = pair.Value.Y;
                }
            }
        }

        #endregion

        #region Types and texts

        /// <summary>
        /// Tabelle, in der die Objekte eines Typs stehen (null, wenn der Typ keine eigene hat).
        /// </summary>
        private static DataTable GetTable(KosimInventory ds, KosimObjekt.Objekttyp typ)
        {
            // Types without an entry in TableName give null. Callers treat null as "nothing to
            // do".
            string name = TableName(typ);
            return name == null ? null : ds.Tables[name];
        }

        private static string TableName(KosimObjekt.Objekttyp typ)
        {
            switch (typ)
            {
                // The partly paved type shares the table of the paved parameter sets.
                case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT:
                case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSTEILBEFESTIGT:
                    return "ParametersatzAbflussBefestigt";
                case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT: return "ParametersatzAbflussUnbefestigt";
                case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSNATUERLICH: return "ParametersatzAbflussNatuerlich";
                case KosimObjekt.Objekttyp.PARAMETERSATZTWABFLUSSSPENDE: return "ParametersatzTWAbflussspende";
                case KosimObjekt.Objekttyp.STOFFGROESSEN: return "Stoffgroessen";
                case KosimObjekt.Objekttyp.PERIODE: return "Periode";
                case KosimObjekt.Objekttyp.PGANGLINIE: return "PGanglinie";
                case KosimObjekt.Objekttyp.ZEITREIHE: return "Zeitreihe";
                case KosimObjekt.Objekttyp.REGENSCHREIBER: return "Regenschreiber";
                case KosimObjekt.Objekttyp.VERDUNSTUNG: return "Verdunstung";
                case KosimObjekt.Objekttyp.FLAECHE: return "Flaeche";
                case KosimObjekt.Objekttyp.GEBIET: return "Gebiet";
                case KosimObjekt.Objekttyp.SCHACHT: return "Schacht";
                case KosimObjekt.Objekttyp.EINLEITSTELLE: return "Einleitstelle";
                case KosimObjekt.Objekttyp.KNOTEN: return "Knoten";
                case KosimObjekt.Objekttyp.PUMPE: return "Pumpe";
                case KosimObjekt.Objekttyp.EINZELEINLEITER: return "Einzeleinleiter";
                case KosimObjekt.Objekttyp.MULDE: return "Mulde";
                case KosimObjekt.Objekttyp.RIGOLE: return "Rigole";
                case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK: return "Mischwasserbauwerk";
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN: return "Regenrueckhaltebecken";
                case KosimObjekt.Objekttyp.REGENWASSERNUTZUNG: return "Regenwassernutzung";
                case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG: return "Regenwasserbehandlung";
                case KosimObjekt.Objekttyp.TRANSPORT: return "Transport";
                case KosimObjekt.Objekttyp.KLAERANLAGE: return "Klaeranlage";
                case KosimObjekt.Objekttyp.VERZWEIGUNG: return "Verzweigung";
                case KosimObjekt.Objekttyp.AUSSENGEBIET: return "Aussengebiet";
                case KosimObjekt.Objekttyp.VORKLAERBECKEN: return "Vorklaerbecken";
                case KosimObjekt.Objekttyp.BELEBUNGSBECKEN: return "Belebungsbecken";
                case KosimObjekt.Objekttyp.PHOSPHORFAELLUNG: return "Phosphorfaellung";
                case KosimObjekt.Objekttyp.NITRIFIKATION: return "Nitrifikation";
                case KosimObjekt.Objekttyp.DENITRIFIKATION: return "Denitrifikation";
                case KosimObjekt.Objekttyp.REGEL: return "Regel";
                case KosimObjekt.Objekttyp.TRANSPORTELEMENT: return "Transportelement";
                case KosimObjekt.Objekttyp.A117: return "A117";
                case KosimObjekt.Objekttyp.A128: return "A128";
                // Every type not listed has no table of its own.
                default: return null;
            }
        }

        /// <summary>
        /// Bezeichnung eines Objekttyps in der Sprache des Programms
        /// </summary>
        public string TypAsString(int iTyp)
        {
            string name = TableName((KosimObjekt.Objekttyp)iTyp);
            // If there is no table name, or the resources have no text for it, the enum name is
            // used instead.
            string text = name != null ? this.rm.GetString(name) : null;
            return string.IsNullOrEmpty(text) ? TypAsStringOhneLokal(iTyp) : text;
        }

        /// <summary>
        /// Name eines Objekttyps, wie er in Dateien steht (unabhängig von der Sprache)
        /// </summary>
        public string TypAsStringOhneLokal(int iTyp)
        {
            return ((KosimObjekt.Objekttyp)iTyp).ToString();
        }

        /// <summary>
        /// Objekttyp zu seinem Namen in Dateien (0 für unbekannte Namen)
        /// </summary>
        public int StringAsTypOhneLokale(string typ)
        {
            KosimObjekt.Objekttyp result;
            // Matching is case-sensitive. Enum.TryParse also accepts digits, so "9999" parses to a
            // value that IsDefined then rejects, and NICHT_DEFINIERT is returned.
            if (typ != null && Enum.TryParse(typ, false, out result) && Enum.IsDefined(typeof(KosimObjekt.Objekttyp), result))
            {
                return (int)result;
            }
            return (int)KosimObjekt.Objekttyp.NICHT_DEFINIERT;
        }

        /// <summary>
        /// Einheit eines Feldes der Optimierung
        /// </summary>
        public string GetFeldEinheit(int feld)
        {
            // Lengths, volumes, throttle outflow and diameters share one unit per group, for both
            // combined-sewer structures and retention basins.
            switch ((FeldKind)feld)
            {
                case FeldKind.MWB_LAENGE:
                case FeldKind.MWB_BREITE:
                case FeldKind.MWB_TIEFE:
                case FeldKind.RRB_LAENGE:
                case FeldKind.RRB_BREITE:
                case FeldKind.RRB_TIEFE:
                    return "m";
                case FeldKind.MWB_VOLUMEN:
                case FeldKind.RRB_VOLUMEN:
                    return "m³";
                case FeldKind.MWB_DROSSELLEISTUNG:
                case FeldKind.RRB_DROSSELLEISTUNG1:
                case FeldKind.RRB_DROSSELLEISTUNG2:
                    return "l/s";
                case FeldKind.MWB_DURCHMESSERDROSSEL:
                case FeldKind.RRB_DURCHMESSERDROSSEL1:
                case FeldKind.RRB_DURCHMESSERDROSSEL2:
                    return "mm";
                case FeldKind.MWB_DROSSELBEIWERT:
                case FeldKind.RRB_DROSSELBEIWERT1:
                case FeldKind.RRB_DROSSELBEIWERT2:
                case FeldKind.MWB_MISCHVERHAELTNIS:
                    // The throttle coefficients and the mixing ratio have no dimension.
                    return "-";
                default:
                    // Any other field gives an empty unit.
                    return "";
            }
        }

        #endregion

        #region Settings

        public void SetUeberregnung(ref InventoryManager manager, UeberregnungKind ueberregnung)
        {
            // Works on the manager passed in, not on this instance.
            Simulationsgrunddaten.SetUeberregnung(ref manager, ueberregnung);
        }

        public void SetSimZeitraum(ref InventoryManager manager, DateTime start, DateTime ende)
        {
            Simulationsgrunddaten.SetSimZeitraum(ref manager, start, ende);
        }

        /// <summary>
        /// true, wenn wenigstens ein Bauwerk eine benutzerdefinierte Kennlinie hat
        /// </summary>
        public bool ExistBendefKL()
        {
            InventoryManager m = this;
            return Mischwasserbauwerk.ExistBendefKL(ref m)
                || Mulde.ExistBendefKL(ref m)
                || Regenrueckhaltebecken.ExistBendefKL(ref m)
                || Regenwasserbehandlung.ExistBendefKL(ref m)
                || Regenwassernutzung.ExistBendefKL(ref m);
        }

        #endregion

        #region Checks

        /// <summary>
        /// Globale Prüfung des Projekts; die Meldungen stehen in Protokoll.dsProtokoll.
        /// </summary>
        public void CheckGlobal(ref InventoryManager manager, CheckKind checkTyp, bool moduswechsel, TypAusgabeProcessKind typAusgabeProzess)
        {
            // Only the check kind and the mode-change flag are passed on.
            Check.CheckGlobal(ref manager, checkTyp, moduswechsel);
        }

        /// <summary>
        /// Prüft, ob die Berechnung des fiktiven Zentralbeckens möglich ist. Bei false steht der
        /// Grund in status und die betroffenen Objekte in elemente.
        /// </summary>
        public bool FZBErlaubt(ref StatusFZB status, ref List<string> elemente, bool moduswechsel = false)
        {
            InventoryManager m = this;
            // status is preset to allowed. Each check below returns at its first failure, so only
            // one reason is reported.
            status = StatusFZB.FZBErlaubt;

            int anzahlKA = this.dsKosimInventory.Klaeranlage.Count;
            if (anzahlKA == 0)
            {
                status = StatusFZB.KeineKlaeranlage;
                return false;
            }
            if (anzahlKA > 1)
            {
                // The names of all sewage plants are added. elemente must not be null, and entries
                // the caller already had stay in it.
                foreach (KosimInventory.KlaeranlageRow ka in this.dsKosimInventory.Klaeranlage)
                {
                    elemente.Add(ka.Bezeichnung);
                }
                status = StatusFZB.ZuVieleKlaeranlagen;
                return false;
            }
            if (Stoffgroessen.Count(ref m) == 0)
            {
                status = StatusFZB.KeineStoffgroessen;
                return false;
            }
            // Which substance check applies depends on the worksheet. Under A128, COD must exist.
            // Under A102, the required substance names must be set.
            if (this.Arbeitsblatt == Norm.A128 && !Stoffgroessen.CSBVorhanden(ref m))
            {
                status = StatusFZB.CSBnichtVorhanden;
                return false;
            }
            if (this.Arbeitsblatt == Norm.A102 && !Stoffgroessen.A102NamenGesetzt(ref m))
            {
                status = StatusFZB.BenoetigteStoffGroesseFehlen;
                return false;
            }
            // Index 0 is the only sewage plant, because 0 and more than 1 were rejected above.
            KosimInventory.KlaeranlageRow klaeranlage = this.dsKosimInventory.Klaeranlage[0];
            // A non-zero IDZiel means the plant discharges further on, so it is not a clear end of
            // the system.
            if (klaeranlage.IDZiel != 0)
            {
                elemente.Add(klaeranlage.Bezeichnung);
                status = StatusFZB.KeinEindeutigesEnde;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Die Bemessung setzt eine gleichmäßige Überregnung voraus; bei ungleichmäßiger wird
        /// gewarnt und mit setzen die Überregnung auf gleichmäßig gestellt.
        /// </summary>
        public void CheckUeberregnung(bool setzen)
        {
            InventoryManager m = this;
            // Nothing is done when there is no simulation data row or the rainfall is already
            // uniform.
            if (this.dsKosimInventory.Simulationsgrunddaten.Count == 0
                || Simulationsgrunddaten.Ueberregnung(ref m) == UeberregnungKind.gleichmaessig)
            {
                return;
            }
            // The warning is written whether or not setzen switches the rainfall to uniform.
            Check.CreateMeldung(KosimObjektX.Bemessung, KosimObjektX.Simulationsgrunddaten, "",
                KosimObjektX.BemessungNurGleichmaessigeUeberregnung, Meldungstyp.Warnung, ProtokollKind.DataSet);
            if (setzen)
            {
                Simulationsgrunddaten.SetUeberregnung(ref m, UeberregnungKind.gleichmaessig);
            }
        }

        /// <summary>
        /// Länge des Projektpfades: die Rechenkerne nehmen Pfade bis 260 Zeichen (MAX_PATH), die
        /// Ergebnisdateien hängen bis zu 10 Zeichen an den Projektnamen.
        /// </summary>
        public bool CheckLaengePfad()
        {
            // A null Filename counts as length 0. For example, a 250-character path passes (250 +
            // 10 = 260), and a 251-character path fails.
            return (this.Filename ?? "").Length + 10 <= 260;
        }

        /// <summary>
        /// Eine leere Bezeichnung eines Objekts wird durch Typ und ID ersetzt.
        /// </summary>
        public void CheckBezeichnung(string bezeichnung, int typk, int id)
        {
            // Only an empty or null name leads to a lookup.
            if (!string.IsNullOrEmpty(bezeichnung))
            {
                return;
            }
            DataTable table = GetTable(this.dsKosimInventory, (KosimObjekt.Objekttyp)typk);
            if (table == null || !table.Columns.Contains("Bezeichnung"))
            {
                return;
            }
            // Every row with this id is checked, but only rows whose stored name is null or blank
            // are changed.
            foreach (DataRow row in table.Select("id = " + id.ToString()))
            {
                // the name given may be empty only because the type has none to report
                if (row.IsNull("Bezeichnung") || ((string)row["Bezeichnung"]).Trim().Length == 0)
                {
                    // The new name is the type's localised name, a space and the id. For example,
                    // id 7 gets "<type name> 7".
                    row["Bezeichnung"] = TypAsString(typk) + " " + id.ToString();
                }
            }
        }

        /// <summary>
        /// Markiert die Zeilen mit einer nicht eindeutigen Bezeichnung (RowError), bzw. löscht die
        /// Markierung, wenn sie eindeutig ist.
        /// </summary>
        public void CheckEindeutigkeit(bool unique, DataTable table, string bezeichnung)
        {
            if (table == null || bezeichnung == null || !table.Columns.Contains("Bezeichnung"))
            {
                return;
            }
            // A unique name gets an empty RowError, which clears an earlier mark on the matching
            // rows.
            string fehler = unique ? string.Empty : string.Format(Properties.KosimCheck.WertX1DPBezeichnungIstNichtEindeutig, bezeichnung);
            // Quotes are doubled for Select. Only the rows whose name matches are marked or
            // cleared.
            foreach (DataRow row in table.Select("Bezeichnung = '" + bezeichnung.Replace("'", "''") + "'"))
            {
                row.RowError = fehler;
            }
        }

        #endregion
    }
}

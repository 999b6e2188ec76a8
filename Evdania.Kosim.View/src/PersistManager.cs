/*
 * Loads and saves the user's view profile. ReadPersistUserSettings deserializes a KosimPersistUser
 * from XML text, then overwrites most of its options, grid settings, company data and
 * longitudinal-section settings with values from the application settings, ProduktSettings and
 * Updater.Einstellungen; Write copies the same values back and saves them. The constructor runs
 * Read and then replaces each null part it checks with a new default object, so code using the
 * public kosimPersistUser field can rely on those parts. The remaining methods maintain arrays
 * inside that profile: table layouts, the recent-files list capped at Option.CountMRU, and named
 * window entries. Each array grows by copying into a new, larger array.
 */
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Evdania.Kosim.View.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Evdania.Kosim.View
{
    public class PersistManager
    {
        /// <summary>
        /// The working profile. Read replaces the whole object, while the table, MRU and window
        /// methods below change arrays inside it, so it must be non-null before any of them run;
        /// the constructor ensures this.
        /// </summary>
        public KosimPersistUser kosimPersistUser;
        /// <summary>
        /// Created with a default Firmendaten by the constructor; nothing in Read fills it from the
        /// XML or the settings.
        /// </summary>
        public KosimPersistCommon kosimPersistCommon;
        private GlobalSettings globalSettings;


        /// <summary>
        /// Read runs first because it assigns kosimPersistUser outright. The null checks afterwards
        /// cover two cases: a failed read that left the field null, and a profile whose XML omitted
        /// some parts. The defaults therefore apply only where nothing was loaded.
        /// </summary>
        public PersistManager(GlobalSettings gs)
        {
            globalSettings = gs;
            //Read Profile
            Read();
            if (kosimPersistUser == null) kosimPersistUser = new KosimPersistUser();
            if (kosimPersistUser.NachweisGrid == null) kosimPersistUser.NachweisGrid = new ViewGrid();
            if (kosimPersistUser.BemessungGrid == null) kosimPersistUser.BemessungGrid = new ViewGrid();
            if (kosimPersistUser.BemessungGridA102 == null) kosimPersistUser.BemessungGridA102 = new ViewGrid();
            if (kosimPersistUser.FiktivesZentralbeckenGrid == null) kosimPersistUser.FiktivesZentralbeckenGrid = new ViewGrid();
            if (kosimPersistUser.FiktivesZentralbeckenGridA102 == null) kosimPersistUser.FiktivesZentralbeckenGridA102 = new ViewGrid();
            if (kosimPersistUser.OptimierungGrid == null) kosimPersistUser.OptimierungGrid = new ViewGrid();
            if (kosimPersistUser.Layout == null) kosimPersistUser.Layout = new TDBGLayout();
            if (kosimPersistUser.MRU == null) kosimPersistUser.MRU = new MRU();
            if (kosimPersistUser.Option == null) kosimPersistUser.Option = new ViewOption();
            if (kosimPersistUser == null) kosimPersistUser = new KosimPersistUser();
            if (kosimPersistUser.Firmendaten == null) kosimPersistUser.Firmendaten = new FirmendatenInfo();
            // kosimPersistCommon is not loaded anywhere in this class, so in a new instance it is
            // still null here and gets a fresh object.
            if (kosimPersistCommon == null) kosimPersistCommon = new KosimPersistCommon();
            if (kosimPersistCommon.Firmendaten == null) kosimPersistCommon.Firmendaten = new FirmendatenInfo();
            if (kosimPersistUser.KBerichtsassistent == null) kosimPersistUser.KBerichtsassistent = new Berichtsassistent();
            if (kosimPersistUser.KLaengsschnittInfo == null) kosimPersistUser.KLaengsschnittInfo = new LaengsschnittInfo();
        }

        /// <summary>
        /// Stores values in three places: ProduktSettings for the language, Updater.Einstellungen
        /// for the update checks, and Properties.Settings.Default for everything else, which
        /// reaches disk only through the Save call at the end. It relies on Option, the grids,
        /// Firmendaten, KBerichtsassistent and KLaengsschnittInfo being non-null, as the
        /// constructor guarantees. An exception stops the remaining steps, so stores later in the
        /// sequence keep their previously saved state.
        /// </summary>
        public void Write()
        {
            try
            {
                // The language is saved through ProduktSettings on its own, and
                // ReadPersistUserSettings takes it from the same place.
                ProduktSettings.Instance.Sprache = kosimPersistUser.Option.LabelSprache;
                ProduktSettings.Instance.Save();

                Properties.Settings.Default.Option_CountMRU = kosimPersistUser.Option.CountMRU;
                Properties.Settings.Default.Option_ShowCommentLayer = kosimPersistUser.Option.ShowCommentLayer;
                Properties.Settings.Default.Option_DirectionNewElements = kosimPersistUser.Option.DirectionNewElements;
                Properties.Settings.Default.Option_LabelposNewElements = kosimPersistUser.Option.LabelposNewElements;
                Properties.Settings.Default.Option_LabelsizeNewElements = kosimPersistUser.Option.LabelsizeNewElements;
                Properties.Settings.Default.Option_DefaultTransporttypKind = kosimPersistUser.Option.DefaultTransporttypKind;
                // The two expert-mode values are stored crosswise. ReadPersistUserSettings reads
                // them with the same crossing, so each property gets back the value it wrote;
                // changing one side without the other would swap them on the next start.
                Properties.Settings.Default.Option_ExpertenmodusIntern = kosimPersistUser.Option.Expertenmodus;
                Properties.Settings.Default.Option_Expertenmodus = kosimPersistUser.Option.ExpertenmodusIntern;
                Properties.Settings.Default.Option_CreateDSNFile = kosimPersistUser.Option.CreateDSNFile;
                Properties.Settings.Default.Option_BeispielKopiert = kosimPersistUser.Option.BeispielKopiert;
                Properties.Settings.Default.Option_CreateFirebirdDB = kosimPersistUser.Option.CreateFirebirdDB;
                // The window list goes through KosimPersistUser's own conversion; SetListKWindow
                // is the matching call when reading.
                Properties.Settings.Default.KWindows = kosimPersistUser.GetKWindowsList();
                Properties.Settings.Default.RecentFiles = kosimPersistUser.MRU.RecentFiles;
                Properties.Settings.Default.Option_HtmlgenerierungUnterdruecken = kosimPersistUser.Option.HtmlgenerierungUnterdruecken;
                Properties.Settings.Default.Option_AusgabeOhneJahreswerte = kosimPersistUser.Option.AusgabeOhneJahreswerte;
                Properties.Settings.Default.Option_AusgabeLfdDatei = kosimPersistUser.Option.AusgabeLfdDatei;
                // Stored as the enum member's name. On reading, only the exact text of
                // Alphanumerisch is recognised, and anything else, including an empty value,
                // becomes Berechnungsreihenfolge.
                Properties.Settings.Default.Option_Sortierung = kosimPersistUser.Option.Sortierung.ToString();
                Properties.Settings.Default.Berichtsassistent_ReportHead = kosimPersistUser.KBerichtsassistent.ReportHead;
                Properties.Settings.Default.Option_SimMemory = kosimPersistUser.Option.SimMemory;
                Properties.Settings.Default.Option_LfdAusgabe = kosimPersistUser.Option.LfdAusgabe;

                // The update-check switches live in the updater's own settings object, which is
                // saved here by its own Save call, separately from
                // Properties.Settings.Default.Save below.
                Updater.Einstellungen.Instance.UpgradeSuche = kosimPersistUser.Option.CheckNewVersion;
                Updater.Einstellungen.Instance.UpdateSuche = kosimPersistUser.Option.CheckPatch;
                Updater.Einstellungen.Instance.Save();

                Properties.Settings.Default.Option_SimulationCSV = kosimPersistUser.Option.SimulationCSV;

                // Saved as the enum's integer value. Reading maps keine and CSV back and turns
                // every other number into Text.
                Properties.Settings.Default.Option_TypeAusgabeProzess = (int)kosimPersistUser.Option.TypAusgabeProzess;


                //Gittereinstellungen
                Properties.Settings.Default.NachweisGrid_GridStyle = kosimPersistUser.NachweisGrid.GridStyle;
                // Each of the six grids is saved as the same five values under its own key prefix;
                // the A102 variants append that suffix to the Bemessung and FiktivesZentralbecken
                // keys.
                Properties.Settings.Default.NachweisGrid_GridCellSize = kosimPersistUser.NachweisGrid.GridCellSize;
                Properties.Settings.Default.NachweisGrid_GridSnapDrag = kosimPersistUser.NachweisGrid.GridSnapDrag;
                Properties.Settings.Default.NachweisGrid_GridColorValue = kosimPersistUser.NachweisGrid.GridColor;
                Properties.Settings.Default.NachweisGrid_BackColorValue = kosimPersistUser.NachweisGrid.BackColor;

                Properties.Settings.Default.BemessungGrid_GridStyle = kosimPersistUser.BemessungGrid.GridStyle;
                Properties.Settings.Default.BemessungGrid_GridCellSize = kosimPersistUser.BemessungGrid.GridCellSize;
                Properties.Settings.Default.BemessungGrid_GridSnapDrag = kosimPersistUser.BemessungGrid.GridSnapDrag;
                Properties.Settings.Default.BemessungGrid_GridColorValue = kosimPersistUser.BemessungGrid.GridColor;
                Properties.Settings.Default.BemessungGrid_BackColorValue = kosimPersistUser.BemessungGrid.BackColor;

                Properties.Settings.Default.BemessungGrid_GridStyleA102 = kosimPersistUser.BemessungGridA102.GridStyle;
                Properties.Settings.Default.BemessungGrid_GridCellSizeA102 = kosimPersistUser.BemessungGridA102.GridCellSize;
                Properties.Settings.Default.BemessungGrid_GridSnapDragA102 = kosimPersistUser.BemessungGridA102.GridSnapDrag;
                Properties.Settings.Default.BemessungGrid_GridColorValueA102 = kosimPersistUser.BemessungGridA102.GridColor;
                Properties.Settings.Default.BemessungGrid_BackColorValueA102 = kosimPersistUser.BemessungGridA102.BackColor;

                Properties.Settings.Default.FiktivesZentralbeckenGrid_GridStyle = kosimPersistUser.FiktivesZentralbeckenGrid.GridStyle;
                Properties.Settings.Default.FiktivesZentralbeckenGrid_GridCellSize = kosimPersistUser.FiktivesZentralbeckenGrid.GridCellSize;
                Properties.Settings.Default.FiktivesZentralbeckenGrid_GridSnapDrag = kosimPersistUser.FiktivesZentralbeckenGrid.GridSnapDrag;
                Properties.Settings.Default.FiktivesZentralbeckenGrid_GridColorValue = kosimPersistUser.FiktivesZentralbeckenGrid.GridColor;
                Properties.Settings.Default.FiktivesZentralbeckenGrid_BackColorValue = kosimPersistUser.FiktivesZentralbeckenGrid.BackColor;

                Properties.Settings.Default.FiktivesZentralbeckenGrid_GridStyleA102 = kosimPersistUser.FiktivesZentralbeckenGridA102.GridStyle;
                Properties.Settings.Default.FiktivesZentralbeckenGrid_GridCellSizeA102 = kosimPersistUser.FiktivesZentralbeckenGridA102.GridCellSize;
                Properties.Settings.Default.FiktivesZentralbeckenGrid_GridSnapDragA102 = kosimPersistUser.FiktivesZentralbeckenGridA102.GridSnapDrag;
                Properties.Settings.Default.FiktivesZentralbeckenGrid_GridColorValueA102 = kosimPersistUser.FiktivesZentralbeckenGridA102.GridColor;
                Properties.Settings.Default.FiktivesZentralbeckenGrid_BackColorValueA102 = kosimPersistUser.FiktivesZentralbeckenGridA102.BackColor;

                Properties.Settings.Default.OptimierungGrid_GridStyle = kosimPersistUser.OptimierungGrid.GridStyle;
                Properties.Settings.Default.OptimierungGrid_GridCellSize = kosimPersistUser.OptimierungGrid.GridCellSize;
                Properties.Settings.Default.OptimierungGrid_GridSnapDrag = kosimPersistUser.OptimierungGrid.GridSnapDrag;
                Properties.Settings.Default.OptimierungGrid_GridColorValue = kosimPersistUser.OptimierungGrid.GridColor;
                Properties.Settings.Default.OptimierungGrid_BackColorValue = kosimPersistUser.OptimierungGrid.BackColor;

                // Company data goes only into the user settings here;
                // kosimPersistCommon.Firmendaten is not written.
                Properties.Settings.Default.Firmendaten_Buero1 = kosimPersistUser.Firmendaten.Buero1;
                Properties.Settings.Default.Firmendaten_Buero2 = kosimPersistUser.Firmendaten.Buero2;
                Properties.Settings.Default.Firmendaten_Strasse = kosimPersistUser.Firmendaten.Strasse;
                Properties.Settings.Default.Firmendaten_Ort = kosimPersistUser.Firmendaten.Ort;
                Properties.Settings.Default.Firmendaten_Telefon = kosimPersistUser.Firmendaten.Telefon;
                Properties.Settings.Default.Firmendaten_Fax = kosimPersistUser.Firmendaten.Fax;
                Properties.Settings.Default.Firmendaten_EMail = kosimPersistUser.Firmendaten.EMail;
                Properties.Settings.Default.Firmendaten_Bearbeiter = kosimPersistUser.Firmendaten.Bearbeiter;
                Properties.Settings.Default.Firmendaten_Logo = kosimPersistUser.Firmendaten.Logo;

                // The section display settings are copied one to one, and ReadPersistUserSettings
                // restores them key by key in the same order.
                Properties.Settings.Default.KLaengsschnittInfo_Navigationspanelposition = kosimPersistUser.KLaengsschnittInfo.Navigationspanelposition;
                Properties.Settings.Default.KLaengsschnittInfo_Objektanzahl = kosimPersistUser.KLaengsschnittInfo.Objektanzahl;
                Properties.Settings.Default.KLaengsschnittInfo_Bezeichnung = kosimPersistUser.KLaengsschnittInfo.Bezeichnung;
                Properties.Settings.Default.KLaengsschnittInfo_Querschnittshoehe = kosimPersistUser.KLaengsschnittInfo.Querschnittshoehe;
                Properties.Settings.Default.KLaengsschnittInfo_Sohlhoehe = kosimPersistUser.KLaengsschnittInfo.Sohlhoehe;
                Properties.Settings.Default.KLaengsschnittInfo_Volumen = kosimPersistUser.KLaengsschnittInfo.Volumen;
                Properties.Settings.Default.KLaengsschnittInfo_VolumenKum = kosimPersistUser.KLaengsschnittInfo.VolumenKum;
                Properties.Settings.Default.KLaengsschnittInfo_Laenge = kosimPersistUser.KLaengsschnittInfo.Laenge;
                Properties.Settings.Default.KLaengsschnittInfo_LaengeKum = kosimPersistUser.KLaengsschnittInfo.LaengeKum;
                Properties.Settings.Default.KLaengsschnittInfo_Fliesszeit = kosimPersistUser.KLaengsschnittInfo.Fliesszeit;
                Properties.Settings.Default.KLaengsschnittInfo_FliesszeitKum = kosimPersistUser.KLaengsschnittInfo.FliesszeitKum;

                // Persists all the Properties.Settings.Default assignments above in one step. If
                // an earlier line threw, this call is skipped and none of them reach disk.
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                // Shows the message with its stack trace. The exception is not rethrown, so
                // callers cannot tell that the save failed.
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Encodes the text as UTF-16 (Encoding.Unicode) and wraps the bytes in a stream positioned
        /// at the start. A null value gives an empty stream rather than an exception.
        /// </summary>
        private MemoryStream GenerateStreamFromString(string value)
        {
            return new MemoryStream(Encoding.Unicode.GetBytes(value ?? ""));
        }

        /// <summary>
        /// The three new-element options are copied into static fields of KosimSystemScreen only
        /// after a fully successful read. After a failure, those static fields keep whatever they
        /// held before.
        /// </summary>
        public void Read()
        {
            if (ReadPersistUserSettings())
            {
                KosimSystemScreen.labelKind = kosimPersistUser.Option.LabelsizeNewElements;
                KosimSystemScreen.labelOrient = kosimPersistUser.Option.LabelposNewElements;
                KosimSystemScreen.nodeOrient = kosimPersistUser.Option.DirectionNewElements;
            }
        }

        /// <summary>
        /// Returns true only if every step ran without an exception. The XML supplies the base
        /// object, but almost every option, grid, company and section value is then overwritten
        /// from the settings stores. If the deserialized profile lacks Option, one of the grids or
        /// Firmendaten, the first access throws, the message box appears and later values are not
        /// copied. The half-filled object stays in kosimPersistUser for the constructor to
        /// complete.
        /// </summary>
        private bool ReadPersistUserSettings()
        {
            bool bRead = false;
            XmlSerializer xmlKosimProfileSerializer = new XmlSerializer(typeof(KosimPersistUser));
            try
            {
                // The XML text comes from XMLHelper and is converted to UTF-8 bytes so that
                // XmlSerializer can read it from a stream.
                string personsXML = XMLHelper.OpenXML(XMLHelper.getOriginalKosimConfig(), BaseInfoResX.kosim_config.ResourceManager);
                MemoryStream mStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(personsXML));
                kosimPersistUser = (KosimPersistUser)xmlKosimProfileSerializer.Deserialize(mStream);
                // Both A102 grids are replaced with new objects whatever the XML held. Their
                // values therefore come solely from the settings assigned below, and those
                // assignments cannot hit null.
                kosimPersistUser.FiktivesZentralbeckenGridA102 = new ViewGrid();
                kosimPersistUser.BemessungGridA102 = new ViewGrid();

                // Each option is copied from the settings store, using the same property-to-key
                // mapping as Write.
                kosimPersistUser.Option.LabelSprache = ProduktSettings.Instance.Sprache;
                kosimPersistUser.Option.CountMRU = Properties.Settings.Default.Option_CountMRU;
                kosimPersistUser.Option.ShowCommentLayer = Properties.Settings.Default.Option_ShowCommentLayer;
                kosimPersistUser.Option.DirectionNewElements = Properties.Settings.Default.Option_DirectionNewElements;
                kosimPersistUser.Option.LabelposNewElements = Properties.Settings.Default.Option_LabelposNewElements;
                kosimPersistUser.Option.LabelsizeNewElements = Properties.Settings.Default.Option_LabelsizeNewElements;
                kosimPersistUser.Option.DefaultTransporttypKind = Properties.Settings.Default.Option_DefaultTransporttypKind;
                kosimPersistUser.Option.HtmlgenerierungUnterdruecken = Properties.Settings.Default.Option_HtmlgenerierungUnterdruecken;
                kosimPersistUser.Option.AusgabeOhneJahreswerte = Properties.Settings.Default.Option_AusgabeOhneJahreswerte;
                kosimPersistUser.Option.AusgabeLfdDatei = Properties.Settings.Default.Option_AusgabeLfdDatei;
                kosimPersistUser.Option.Expertenmodus = Properties.Settings.Default.Option_ExpertenmodusIntern;
                kosimPersistUser.Option.ExpertenmodusIntern = Properties.Settings.Default.Option_Expertenmodus;
                kosimPersistUser.Option.CreateDSNFile = Properties.Settings.Default.Option_CreateDSNFile;
                kosimPersistUser.Option.BeispielKopiert = Properties.Settings.Default.Option_BeispielKopiert;
                kosimPersistUser.Option.CreateFirebirdDB = Properties.Settings.Default.Option_CreateFirebirdDB;

                kosimPersistUser.SetListKWindow(Properties.Settings.Default.KWindows);
                // The help type is stored in the settings as an integer and cast straight to the
                // enum.
                kosimPersistUser.Option.HilfeTyp = (HelpType)Properties.Settings.Default.HelpType;
                kosimPersistUser.Option.SimMemory = Properties.Settings.Default.Option_SimMemory;
                kosimPersistUser.Option.LfdAusgabe = Properties.Settings.Default.Option_LfdAusgabe;

                kosimPersistUser.Option.CheckNewVersion = Updater.Einstellungen.Instance.UpgradeSuche;
                kosimPersistUser.Option.CheckPatch = Updater.Einstellungen.Instance.UpdateSuche;

                kosimPersistUser.Option.SimulationCSV = Properties.Settings.Default.Option_SimulationCSV;

                // Compares the stored integer with the two known values; any other number, such as
                // an out-of-range value, selects Text.
                if (Properties.Settings.Default.Option_TypeAusgabeProzess == (int)Kosim.Data.Process.TypAusgabeProcessKind.keine)
                    kosimPersistUser.Option.TypAusgabeProzess = Kosim.Data.Process.TypAusgabeProcessKind.keine;
                else if (Properties.Settings.Default.Option_TypeAusgabeProzess == (int)Kosim.Data.Process.TypAusgabeProcessKind.CSV)
                    kosimPersistUser.Option.TypAusgabeProzess = Kosim.Data.Process.TypAusgabeProcessKind.CSV;
                else
                    kosimPersistUser.Option.TypAusgabeProzess = Kosim.Data.Process.TypAusgabeProcessKind.Text;

                // Example: a stored "Alphanumerisch" yields Alphanumerisch, while
                // "Berechnungsreihenfolge" or an empty string both yield Berechnungsreihenfolge.
                kosimPersistUser.Option.Sortierung = Properties.Settings.Default.Option_Sortierung == Data.Process.SortierungKind.Alphanumerisch.ToString() ? Data.Process.SortierungKind.Alphanumerisch : Data.Process.SortierungKind.Berechnungsreihenfolge;

                // A profile without an MRU element gets an empty one. The stored recent-file list
                // replaces the XML's list only when the setting is non-null; otherwise the list
                // from the XML stays.
                if (kosimPersistUser.MRU == null) kosimPersistUser.MRU = new MRU();
                if (Properties.Settings.Default.RecentFiles != null)
                    kosimPersistUser.MRU.RecentFiles = Properties.Settings.Default.RecentFiles;

                //Gittereinstellungen
                kosimPersistUser.NachweisGrid.GridStyle = Properties.Settings.Default.NachweisGrid_GridStyle;
                // Restores the same five values per grid that Write saved, into the objects
                // created by deserialization. NachweisGrid, BemessungGrid,
                // FiktivesZentralbeckenGrid and OptimierungGrid must exist in the XML for these
                // lines to succeed.
                kosimPersistUser.NachweisGrid.GridCellSize = Properties.Settings.Default.NachweisGrid_GridCellSize;
                kosimPersistUser.NachweisGrid.GridSnapDrag = Properties.Settings.Default.NachweisGrid_GridSnapDrag;
                kosimPersistUser.NachweisGrid.GridColor = Properties.Settings.Default.NachweisGrid_GridColorValue;
                kosimPersistUser.NachweisGrid.BackColor = Properties.Settings.Default.NachweisGrid_BackColorValue;

                kosimPersistUser.BemessungGrid.GridStyle = Properties.Settings.Default.BemessungGrid_GridStyle;
                kosimPersistUser.BemessungGrid.GridCellSize = Properties.Settings.Default.BemessungGrid_GridCellSize;
                kosimPersistUser.BemessungGrid.GridSnapDrag = Properties.Settings.Default.BemessungGrid_GridSnapDrag;
                kosimPersistUser.BemessungGrid.GridColor = Properties.Settings.Default.BemessungGrid_GridColorValue;
                kosimPersistUser.BemessungGrid.BackColor = Properties.Settings.Default.BemessungGrid_BackColorValue;

                kosimPersistUser.BemessungGridA102.GridStyle = Properties.Settings.Default.BemessungGrid_GridStyleA102;
                kosimPersistUser.BemessungGridA102.GridCellSize = Properties.Settings.Default.BemessungGrid_GridCellSizeA102;
                kosimPersistUser.BemessungGridA102.GridSnapDrag = Properties.Settings.Default.BemessungGrid_GridSnapDragA102;
                kosimPersistUser.BemessungGridA102.GridColor = Properties.Settings.Default.BemessungGrid_GridColorValueA102;
                kosimPersistUser.BemessungGridA102.BackColor = Properties.Settings.Default.BemessungGrid_BackColorValueA102;

                kosimPersistUser.FiktivesZentralbeckenGrid.GridStyle = Properties.Settings.Default.FiktivesZentralbeckenGrid_GridStyle;
                kosimPersistUser.FiktivesZentralbeckenGrid.GridCellSize = Properties.Settings.Default.FiktivesZentralbeckenGrid_GridCellSize;
                kosimPersistUser.FiktivesZentralbeckenGrid.GridSnapDrag = Properties.Settings.Default.FiktivesZentralbeckenGrid_GridSnapDrag;
                kosimPersistUser.FiktivesZentralbeckenGrid.GridColor = Properties.Settings.Default.FiktivesZentralbeckenGrid_GridColorValue;
                kosimPersistUser.FiktivesZentralbeckenGrid.BackColor = Properties.Settings.Default.FiktivesZentralbeckenGrid_BackColorValue;


                kosimPersistUser.FiktivesZentralbeckenGridA102.GridStyle = Properties.Settings.Default.FiktivesZentralbeckenGrid_GridStyleA102;
                kosimPersistUser.FiktivesZentralbeckenGridA102.GridCellSize = Properties.Settings.Default.FiktivesZentralbeckenGrid_GridCellSizeA102;
                kosimPersistUser.FiktivesZentralbeckenGridA102.GridSnapDrag = Properties.Settings.Default.FiktivesZentralbeckenGrid_GridSnapDragA102;
                kosimPersistUser.FiktivesZentralbeckenGridA102.GridColor = Properties.Settings.Default.FiktivesZentralbeckenGrid_GridColorValueA102;
                kosimPersistUser.FiktivesZentralbeckenGridA102.BackColor = Properties.Settings.Default.FiktivesZentralbeckenGrid_BackColorValueA102;

                kosimPersistUser.OptimierungGrid.GridStyle = Properties.Settings.Default.OptimierungGrid_GridStyle;
                kosimPersistUser.OptimierungGrid.GridCellSize = Properties.Settings.Default.OptimierungGrid_GridCellSize;
                kosimPersistUser.OptimierungGrid.GridSnapDrag = Properties.Settings.Default.OptimierungGrid_GridSnapDrag;
                kosimPersistUser.OptimierungGrid.GridColor = Properties.Settings.Default.OptimierungGrid_GridColorValue;
                kosimPersistUser.OptimierungGrid.BackColor = Properties.Settings.Default.OptimierungGrid_BackColorValue;

                // Firmendaten must also come from the XML; only the longitudinal-section object
                // below is created here when missing.
                kosimPersistUser.Firmendaten.Buero1 = Properties.Settings.Default.Firmendaten_Buero1;
                kosimPersistUser.Firmendaten.Buero2 = Properties.Settings.Default.Firmendaten_Buero2;
                kosimPersistUser.Firmendaten.Strasse = Properties.Settings.Default.Firmendaten_Strasse;
                kosimPersistUser.Firmendaten.Ort = Properties.Settings.Default.Firmendaten_Ort;
                kosimPersistUser.Firmendaten.Telefon = Properties.Settings.Default.Firmendaten_Telefon;
                kosimPersistUser.Firmendaten.Fax = Properties.Settings.Default.Firmendaten_Fax;
                kosimPersistUser.Firmendaten.EMail = Properties.Settings.Default.Firmendaten_EMail;
                kosimPersistUser.Firmendaten.Bearbeiter = Properties.Settings.Default.Firmendaten_Bearbeiter;
                kosimPersistUser.Firmendaten.Logo = Properties.Settings.Default.Firmendaten_Logo;

                // Guarded so that a profile without this element still gets its section settings
                // from the store instead of failing.
                if (kosimPersistUser.KLaengsschnittInfo == null) kosimPersistUser.KLaengsschnittInfo = new LaengsschnittInfo();

                kosimPersistUser.KLaengsschnittInfo.Navigationspanelposition = Properties.Settings.Default.KLaengsschnittInfo_Navigationspanelposition;
                kosimPersistUser.KLaengsschnittInfo.Objektanzahl = Properties.Settings.Default.KLaengsschnittInfo_Objektanzahl;
                kosimPersistUser.KLaengsschnittInfo.Bezeichnung = Properties.Settings.Default.KLaengsschnittInfo_Bezeichnung;
                kosimPersistUser.KLaengsschnittInfo.Querschnittshoehe = Properties.Settings.Default.KLaengsschnittInfo_Querschnittshoehe;
                kosimPersistUser.KLaengsschnittInfo.Sohlhoehe = Properties.Settings.Default.KLaengsschnittInfo_Sohlhoehe;
                kosimPersistUser.KLaengsschnittInfo.Volumen = Properties.Settings.Default.KLaengsschnittInfo_Volumen;
                kosimPersistUser.KLaengsschnittInfo.VolumenKum = Properties.Settings.Default.KLaengsschnittInfo_VolumenKum;
                kosimPersistUser.KLaengsschnittInfo.Laenge = Properties.Settings.Default.KLaengsschnittInfo_Laenge;
                kosimPersistUser.KLaengsschnittInfo.LaengeKum = Properties.Settings.Default.KLaengsschnittInfo_LaengeKum;
                kosimPersistUser.KLaengsschnittInfo.Fliesszeit = Properties.Settings.Default.KLaengsschnittInfo_Fliesszeit;
                kosimPersistUser.KLaengsschnittInfo.FliesszeitKum = Properties.Settings.Default.KLaengsschnittInfo_FliesszeitKum;
                // Reached only when every assignment above has succeeded.
                bRead = true;
            }
            catch (Exception ex)
            {
                // The failure is reported and swallowed; the false result tells Read not to update
                // KosimSystemScreen.
                MessageBox.Show("ReadPersistUserSettings : " + ex.Message);
            }
            return bRead;
        }

        /// <summary>
        /// Linear search by exact name over the saved table layouts; a null Tables array counts as
        /// no match. Layout must be non-null, which the constructor ensures.
        /// </summary>
        public bool TableExists(string tableName)
        {
            if (kosimPersistUser.Layout.Tables != null)
            {
                foreach (TDBGTable tbl in kosimPersistUser.Layout.Tables)
                {
                    if (tbl.Name == tableName)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends a layout entry for the DataTable by copying the existing array into one a slot
        /// larger and writing the new table into the last slot. There is no check for an existing
        /// table of the same name. Example: with 3 tables the new array has length 4, entries 0 to
        /// 2 are copied, and the new table goes to index 3.
        /// </summary>
        public void TableCreate(DataTable table)
        {
            TDBGTable tblTable = new TDBGTable();
            tblTable.Name = table.TableName;
            TDBGTable[] tblTables;
            if (kosimPersistUser.Layout.Tables != null)
            {
                tblTables = new TDBGTable[kosimPersistUser.Layout.Tables.Length + 1];
                kosimPersistUser.Layout.Tables.CopyTo(tblTables, 0);
            }
            else
                tblTables = new TDBGTable[1];

            int index = 0;
            // One field per column, in column order; both Name and Caption come from the column's
            // Caption, not its ColumnName.
            TDBGField[] tblFields = new TDBGField[table.Columns.Count];
            foreach (DataColumn col in table.Columns)
            {
                TDBGField tblField = new TDBGField();
                tblField.Name = col.Caption;
                tblField.Caption = col.Caption;
                // Only a column with this exact caption gets a value-item list, holding the two
                // labels in this order.
                if (tblField.Name == "TypBerechnungSpeicherkonstante")
                {
                    tblField.ValueItems = new TDBValueItems();
                    tblField.ValueItems.Name = new string[2];
                    tblField.ValueItems.Name[0] = "konstant";
                    tblField.ValueItems.Name[1] = "unkonstant";
                }
                tblFields[index++] = tblField;
            }
            tblTable.Fields = tblFields;
            // GetUpperBound(0) is the last index: the slot left empty by the copy, or the only
            // slot of a new one-element array.
            tblTables[tblTables.GetUpperBound(0)] = tblTable;
            kosimPersistUser.Layout.Tables = tblTables;
        }

        /// <summary>
        /// Moves file to the front of the recent-files list, adding it if missing, and keeps the
        /// list at most Option.CountMRU long. A file that is absent, or found only at a position at
        /// or beyond CountMRU, is written into the last slot of a copy and then moved to the front.
        /// When the list is full, this drops the previous last entry. Example with CountMRU 4 and
        /// [a,b,c,d]: opening e gives the copy [a,b,c,e], and sorting yields [e,a,b,c].
        /// </summary>
        public void RecentFilesCreate(string file)
        {
            int index = RecentFilesExists(file);
            if (index == -1 || index >= kosimPersistUser.Option.CountMRU)
            {
                string[] tblList;
                if (kosimPersistUser.MRU.RecentFiles != null)
                {
                    // There is room left, so the list grows by one and no entry is lost.
                    if (kosimPersistUser.MRU.RecentFiles.Length < kosimPersistUser.Option.CountMRU)
                    {
                        tblList = new string[kosimPersistUser.MRU.RecentFiles.Length + 1];
                        kosimPersistUser.MRU.RecentFiles.CopyTo(tblList, 0);
                    }
                    else if (kosimPersistUser.MRU.RecentFiles.Length == kosimPersistUser.Option.CountMRU)
                    {
                        // The list is exactly full, so the copy keeps its length and the new file
                        // overwrites the last entry, the one least recently moved to the front.
                        tblList = new string[kosimPersistUser.MRU.RecentFiles.Length];
                        kosimPersistUser.MRU.RecentFiles.CopyTo(tblList, 0);
                    }
                    else
                    {
                        // The list is longer than the limit, so it is first trimmed to its first
                        // CountMRU entries; the new file then overwrites the last of them. A found
                        // index at or beyond CountMRU can only occur in this case, and the
                        // trimming discards that older copy of the file.
                        kosimPersistUser.MRU.RecentFiles = RecentFilesRemove(kosimPersistUser.MRU.RecentFiles);
                        tblList = new string[kosimPersistUser.MRU.RecentFiles.Length];
                        kosimPersistUser.MRU.RecentFiles.CopyTo(tblList, 0);
                    }
                }
                else
                    tblList = new string[1];
                // With CountMRU 0 nothing is added. RecentFiles stays as it was, or becomes empty
                // if it was trimmed just above.
                if (kosimPersistUser.Option.CountMRU > 0)
                {
                    tblList[tblList.GetUpperBound(0)] = file;
                    kosimPersistUser.MRU.RecentFiles = RecentFilesSort(tblList, tblList.GetUpperBound(0));
                }
            }
            else
            {
                // The file already sits within the first CountMRU entries. An overlong list is
                // trimmed first, which keeps the file, and then the file is moved to the front.
                // Example: [a,b,c,d] and opening c gives [c,a,b,d].
                if (kosimPersistUser.MRU.RecentFiles.Length > kosimPersistUser.Option.CountMRU)
                {
                    kosimPersistUser.MRU.RecentFiles = RecentFilesRemove(kosimPersistUser.MRU.RecentFiles);
                }
                kosimPersistUser.MRU.RecentFiles = RecentFilesSort(kosimPersistUser.MRU.RecentFiles, index);
            }
        }

        /// <summary>
        /// Returns the first CountMRU entries of files. files must hold at least that many,
        /// otherwise indexing past its end throws; this class calls it only on lists longer than
        /// the limit.
        /// </summary>
        public string[] RecentFilesRemove(string[] files)
        {
            string[] tblList = new string[kosimPersistUser.Option.CountMRU];
            for (int i = 0; i < tblList.Length; i++)
                tblList[i] = files[i];
            return tblList;
        }

        /// <summary>
        /// Builds an array of the same length with files[index] first and the other entries after
        /// it in their original order; index must be a valid position. Example: [a,b,c,e] with
        /// index 3 gives [e,a,b,c].
        /// </summary>
        private string[] RecentFilesSort(string[] files, int index)
        {
            string[] tblList = new string[files.Length];
            tblList[0] = files[index];
            int i = 1;
            for (int j = 0; j <= files.GetUpperBound(0); j++)
            {
                if (j != index)
                {
                    tblList[i] = files[j];
                    i++;
                }
            }
            return tblList;
        }

        /// <summary>
        /// Returns the position of the first entry equal to filename, using exact, case-sensitive
        /// string equality. Returns -1 when the file is absent or there is no list.
        /// </summary>
        public int RecentFilesExists(string filename)
        {
            if (kosimPersistUser.MRU.RecentFiles != null)
            {
                int i = -1;
                foreach (string str in kosimPersistUser.MRU.RecentFiles)
                {
                    i++;
                    if (str == filename)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Fills only these four grid slots when null; BemessungGridA102 and OptimierungGrid are
        /// left as they are.
        /// </summary>
        public void GridCreate()
        {

            if (kosimPersistUser.NachweisGrid == null) kosimPersistUser.NachweisGrid = new ViewGrid();
            if (kosimPersistUser.BemessungGrid == null) kosimPersistUser.BemessungGrid = new ViewGrid();
            if (kosimPersistUser.FiktivesZentralbeckenGrid == null) kosimPersistUser.FiktivesZentralbeckenGrid = new ViewGrid();
            if (kosimPersistUser.FiktivesZentralbeckenGridA102 == null) kosimPersistUser.FiktivesZentralbeckenGridA102 = new ViewGrid();

        }

        /// <summary>
        /// Returns the window entry with this name, skipping null slots. If none exists, a new
        /// KWindow with that name is appended by copying into an array one larger, so the caller
        /// always gets an object that is already part of kosimPersistUser.Windows. Example: with
        /// two windows and no match, the new entry lands at index 2 of a three-element array.
        /// </summary>
        public KWindow GetWindow(string name)
        {
            if (kosimPersistUser.Windows != null)
            {
                foreach (KWindow k in kosimPersistUser.Windows)
                {
                    if (k != null && k.Name == name)
                        return k;
                }
            }
            KWindow[] tempKWindows = null;
            if (kosimPersistUser.Windows != null)
            {
                tempKWindows = new KWindow[kosimPersistUser.Windows.Length + 1];
                kosimPersistUser.Windows.CopyTo(tempKWindows, 0);
            }
            else
                tempKWindows = new KWindow[1];

            KWindow tblKWindow = new KWindow();
            tblKWindow.Name = name;
            tempKWindows[tempKWindows.GetUpperBound(0)] = tblKWindow;
            kosimPersistUser.Windows = tempKWindows;

            return tblKWindow;
        }
    }
}

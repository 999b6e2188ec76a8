/*
 * Copies the rows of a Kosim inventory DataSet into a Mofa inventory DataSet, table by table, and
 * rewires the target IDs that join the objects. SimulationManager owns both DataSets: its Init
 * makes a private copy of the InventoryManager's Kosim data and takes the Mofa DataSet from a new
 * MofaManager. Each static Write reads manager.dsKosimInventory and appends converted rows to
 * manager.dsMofaInventory, after Init on the Mofa side fills in defaults. The SetIDZiel overloads
 * change only the Kosim copy, so they must run before the matching Write for their changes to
 * reach the Mofa rows. WriteXML runs an XMLManager over the manager, then passes the run settings
 * to the MofaManager and has it write.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Text;
using System.IO;
using Evdania.Kosim.Data.Inventory;
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
    #region Regenwasserbehandlung

    public class Regenwasserbehandlung : KosimObjekt
    {
        #region Class Methoden

        /// <summary>
        /// Each call appends one new Mofa row per Kosim row and never updates existing ones, so
        /// calling it a second time adds every row again.
        /// </summary>
        public static void Write(ref SimulationManager manager)
        {
            foreach (KosimInventory.RegenwasserbehandlungRow row in
                manager.dsKosimInventory.Regenwasserbehandlung.Rows)
            {
                MofaInventory.RegenwasserbehandlungRow rowNew =
                    manager.dsMofaInventory.Regenwasserbehandlung.NewRegenwasserbehandlungRow();
                // Init runs before the copying so that Mofa columns not assigned below keep the
                // values Init gives them.
                Evdania.Mofa.Data.Simulation.Regenwasserbehandlung.Init(ref rowNew);
                rowNew.ID = row.id;
                rowNew.Bezeichnung = row.Bezeichnung;
                rowNew.Beschreibung = row.Beschreibung;
                rowNew.IDZiel = row.IDZiel;
                rowNew.IDBeckenueberlauf = row.IDBeckenueberlauf;
                rowNew.IDKlaerueberlauf = row.IDKlaerueberlauf;
                rowNew.TypUeberlauf = row.TypUeberlauf;
                rowNew.Volumen = row.Volumen;
                rowNew.TypAblaufleistung = row.TypAblaufleistung;
                // Positive or negative infinity becomes 0, while finite values and NaN pass
                // through as they are; for example, PositiveInfinity is written as 0 and 12.5
                // stays 12.5.
                rowNew.Ablaufleistung = double.IsInfinity(row.Ablaufleistung) ? 0 : row.Ablaufleistung;
                rowNew.MaxEinstauhoehe = row.MaxEinstauhoehe;
                rowNew.KfWert = row.KfWert;
                rowNew.Anfangsvolumen = row.Anfangsvolumen;
                // The Kosim columns ending in BenDef go to the Mofa columns ending in
                // Benutzerdefiniert.
                rowNew.VolumenkennlinieBenutzerdefiniert = row.VolumenkennlinieBenDef;
                rowNew.BeckenueberlaufkennlinieBenutzerdefiniert = row.BeckenueberlaufkennlinieBenDef;
                rowNew.KlaerueberlaufkennlinieBenutzerdefiniert = row.KlaerueberlaufkennlinieBenDef;
                rowNew.DrosselkennlinieBenutzerdefiniert = row.DrosselkennlinieBenDef;
                rowNew.GanglinieAblauf = row.GanglinieAblauf;
                rowNew.GanglinieBeckenueberlauf = row.GanglinieBeckenueberlauf;
                rowNew.GanglinieKlaerueberlauf = row.GanglinieKlaerueberlauf;
                rowNew.GanglinieZulauf = row.GanglinieZulauf;
                rowNew.GanglinieWasserstand = row.GanglinieWasserstand;
                rowNew.BemessungshaeufigkeitSoll = row.BemessungshaeufigkeitSoll;
                
                rowNew.BeckenOffen = row.BeckenOffen;
                rowNew.GKKRechts = row.GKKRechts;
                rowNew.GKKHoch = row.GKKHoch;
                rowNew.mNN = row.mNN;
                rowNew.IDBauwerkSteuerung = row.IDBauwerkSteuerung;
                rowNew.OberhalbDB = row.OberhalbDB;
                rowNew.Porenvolumen = row.Porenvolumen;
                rowNew.HoeheRetRaum = row.HoeheRetRaum;
                rowNew.HoeheFilterkoerper = row.HoeheFilterkoerper;
                rowNew.Boeschungsneigung = row.Boeschungsneigung;
                rowNew.Breite = row.Breite;
                rowNew.Laenge = row.Laenge;
                rowNew.Schraegklaerer = row.Schraegklaerer;
                rowNew.FaktorOberflaechenErhoehung = row.FaktorOberflaechenErhoehung;
                rowNew.TiefeRKB = row.TiefeRKB;
                rowNew.HoeheDauerstau = row.HoeheDauerstau;
                rowNew.NachRegenende = row.NachRegenende;
                rowNew.MaxAbflussKlaerueberlauf = row.MaxAbflussKlaerueberlauf;
                // The explicit cast turns the Kosim value into the double that the Mofa column
                // holds.
                rowNew.TypMaxAbflussKlaerueberlauf = (double) row.TypMaxAbflussKlaerueberlauf;
                rowNew.Aabgem = row.Aabgem;

                manager.dsMofaInventory.Regenwasserbehandlung.AddRegenwasserbehandlungRow(rowNew);
            }
        }

        /// <summary>
        /// Replaces the reference ID with IDZiel in the Kosim rows and returns true if anything
        /// changed. A match on IDZiel changes that row and returns at once, so that row's overflow
        /// IDs and all later rows are left as they are. Matches on the two overflow columns do not
        /// stop the scan. For example, with rows A (IDZiel 5) and then B (IDKlaerueberlauf 5) and
        /// ID 5, only A changes. In the order B, A, both rows change.
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            bool foundAll = false;
            foreach (KosimInventory.RegenwasserbehandlungRow row in
                manager.dsKosimInventory.Regenwasserbehandlung.Rows)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    return true;
                }
                else if (row.IDKlaerueberlauf == ID)
                {
                    row.IDKlaerueberlauf = IDZiel;
                    foundAll = true;
                }
                // This is a separate if, not an else, so a row whose IDKlaerueberlauf and
                // IDBeckenueberlauf both equal ID gets both replaced.
                if (row.IDBeckenueberlauf == ID)
                {
                    row.IDBeckenueberlauf = IDZiel;
                    foundAll = true;
                }
            }
            return foundAll;
        }

        /// <summary>
        /// Checks all three reference columns of each row independently, so one row can have
        /// several of them replaced. When calledFromKnoten is true, every row is scanned and the
        /// result says whether any row changed. When it is false, the scan stops after the first
        /// row that had at least one match.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {
            bool foundAll = false;
            foreach (KosimInventory.RegenwasserbehandlungRow row in
                manager.dsKosimInventory.Regenwasserbehandlung.Rows)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    foundAll = true;
                }
                if (row.IDKlaerueberlauf == ID)
                {
                    row.IDKlaerueberlauf = IDZiel;
                    foundAll = true;
                }
                if (row.IDBeckenueberlauf == ID)
                {
                    row.IDBeckenueberlauf = IDZiel;
                    foundAll = true;
                }
                // The early return comes only after all three columns of the current row have been
                // checked, so that row is always updated completely.
                if (!calledFromKnoten)
                {
                    if (foundAll)
                    {
                        return foundAll;
                    }
                }
            }
            return foundAll;
        }

        #endregion
    }

    #endregion

    #region Regenwassernutzung

    public class Regenwassernutzung : KosimObjekt
    {
        #region Class Methoden

        /// <summary>
        /// Copies each Kosim row column by column into a new Mofa row; Ablaufleistung has no
        /// infinity handling here, unlike Regenwasserbehandlung.
        /// </summary>
        public static void Write(ref SimulationManager manager)
        {
            foreach (KosimInventory.RegenwassernutzungRow row in
                manager.dsKosimInventory.Regenwassernutzung.Rows)
            {
                MofaInventory.RegenwassernutzungRow rowNew =
                    manager.dsMofaInventory.Regenwassernutzung.NewRegenwassernutzungRow();
                Evdania.Mofa.Data.Simulation.Regenwassernutzung.Init(ref rowNew);
                rowNew.ID = row.id;
                rowNew.Bezeichnung = row.Bezeichnung;
                rowNew.Beschreibung = row.Beschreibung;
                rowNew.IDZiel = row.IDZiel;
                rowNew.IDUeberlauf = row.IDUeberlauf;
                rowNew.Nutzungsvolumen = row.Nutzungsvolumen;
                rowNew.Retentionsvolumen = row.Retentionsvolumen;
                rowNew.MittlereEntnahmerate = row.MittlereEntnahmerate;
                rowNew.TypDrosselleistung = row.TypDrosselleistung;
                rowNew.Drosselleistung = row.Drosselleistung;
                rowNew.IDPeriodeEntnahme = row.IDPeriodeEntnahme;
                rowNew.Anfangsvolumen = row.Anfangsvolumen;
                rowNew.VolumenkennlinieBenutzerdefiniert = row.VolumenkennlinieBenDef;
                rowNew.DrosselkennlinieBenutzerdefiniert = row.DrosselkennlinieBenDef;
                rowNew.UeberlaufkennlinieBenutzerdefiniert = row.UeberlaufkennlinieBenDef;
                rowNew.GanglinieEntnahme = row.GanglinieEntnahme;
                rowNew.GanglinieUeberlauf = row.GanglinieUeberlauf;
                rowNew.GanglinieAblauf = row.GanglinieAblauf;
                rowNew.GanglinieZulauf = row.GanglinieZulauf;
                rowNew.GanglinieWasserstand = row.GanglinieWasserstand;
                rowNew.BemessungshaeufigkeitSoll = row.BemessungshaeufigkeitSoll;
                
                rowNew.BeckenOffen = row.BeckenOffen;
                rowNew.GKKRechts = row.GKKRechts;
                rowNew.GKKHoch = row.GKKHoch;
                rowNew.mNN = row.mNN;
                rowNew.IDBauwerkSteuerung = row.IDBauwerkSteuerung;

                manager.dsMofaInventory.Regenwassernutzung.AddRegenwassernutzungRow(rowNew);
            }
        }

        /// <summary>
        /// Stops at the first row where IDZiel or IDUeberlauf equals ID. IDZiel is tested first, so
        /// a row with both columns equal to ID, say 7, only gets its IDZiel replaced, and its
        /// IDUeberlauf keeps 7. Returns false if no row refers to ID.
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            foreach (KosimInventory.RegenwassernutzungRow row in
                manager.dsKosimInventory.Regenwassernutzung.Rows)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    return true;
                }
                else if (row.IDUeberlauf == ID)
                {
                    row.IDUeberlauf = IDZiel;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces both IDZiel and IDUeberlauf in a matching row. With calledFromKnoten false, it
        /// returns after the first row that matched; with true, it goes on through all rows.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {
            bool foundAll = false;
            foreach (KosimInventory.RegenwassernutzungRow row in
                manager.dsKosimInventory.Regenwassernutzung.Rows)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    foundAll = true;
                }
                if (row.IDUeberlauf == ID)
                {
                    row.IDUeberlauf = IDZiel;
                    foundAll = true;
                }
                if (!calledFromKnoten)
                {
                    if (foundAll)
                    {
                        return foundAll;
                    }
                }
            }
            return foundAll;
        }

        #endregion
    }

    #endregion

    #region Rigole

    public class Rigole : KosimObjekt
    {
        #region Class Methoden

        /// <summary>
        /// The Kosim column TypQabDrossel goes to the Mofa column TypDrosselabfluss; all other
        /// columns keep their names apart from the BenDef suffix.
        /// </summary>
        public static void Write(ref SimulationManager manager)
        {
            foreach (KosimInventory.RigoleRow row in manager.dsKosimInventory.Rigole.Rows)
            {
                MofaInventory.RigoleRow rowNew = manager.dsMofaInventory.Rigole.NewRigoleRow();
                Evdania.Mofa.Data.Simulation.Rigole.Init(ref rowNew);
                rowNew.ID = row.id;
                rowNew.Bezeichnung = row.Bezeichnung;
                rowNew.Beschreibung = row.Beschreibung;
                rowNew.IDZiel = row.IDZiel;
                rowNew.IDUeberlauf = row.IDUeberlauf;
                rowNew.Laenge = row.Laenge;
                rowNew.Breite = row.Breite;
                rowNew.Hoehe = row.Hoehe;
                rowNew.KfWert = row.KfWert;
                rowNew.Drosselleistung = row.Drosselleistung;
                rowNew.TypDrosselabfluss = row.TypQabDrossel;
                rowNew.NutzbaresMuldenvolumen = row.NutzbaresMuldenvolumen;
                rowNew.Porenanteil = row.Porenanteil;
                rowNew.WandstaerkeDraenrohr = row.WandstaerkeDraenrohr;
                rowNew.DraenrohrsohleUeberRigolensohle = row.DraenrohrsohleUeberRigolensohle;
                rowNew.DurchmesserDraenrohr = row.DurchmesserDraenrohr;
                rowNew.MaxUeberlauf = row.MaxUeberlauf;
                rowNew.TypMaxUeberlauf = row.TypMaxUeberlauf;
                rowNew.Anfangsvolumen = row.Anfangsvolumen;
                rowNew.VolumenkennlinieBenutzerdefiniert = row.VolumenkennlinieBenDef;
                rowNew.VersickerungskennlinieBenutzerdefiniert = row.VersickerungskennlinieBenDef;
                rowNew.UeberlaufkennlinieBenutzerdefiniert = row.UeberlaufkennlinieBenDef;
                rowNew.DrosselkennlinieBenutzerdefiniert = row.DrosselkennlinieBenDef;
                rowNew.GanglinieVersickerung = row.GanglinieVersickerung;
                rowNew.GanglinieUeberlauf = row.GanglinieUeberlauf;
                rowNew.GanglinieDrossel = row.GanglinieDrossel;
                rowNew.GanglinieZulauf = row.GanglinieZulauf;
                rowNew.GanglinieWasserstand = row.GanglinieWasserstand;

                rowNew.BeckenOffen = row.BeckenOffen;
                rowNew.GKKRechts = row.GKKRechts;
                rowNew.GKKHoch = row.GKKHoch;
                rowNew.mNN = row.mNN;
                rowNew.IDBauwerkSteuerung = row.IDBauwerkSteuerung;
                rowNew.BemessungshaeufigkeitSoll = row.BemessungshaeufigkeitSoll;

                manager.dsMofaInventory.Rigole.AddRigoleRow(rowNew);
            }
        }

        /// <summary>
        /// Returns after the first change. IDZiel takes precedence over IDUeberlauf within a row,
        /// and later rows are not touched.
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            foreach (KosimInventory.RigoleRow row in manager.dsKosimInventory.Rigole.Rows)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    return true;
                }
                else if (row.IDUeberlauf == ID)
                {
                    row.IDUeberlauf = IDZiel;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both reference columns of a row are replaced before the calledFromKnoten check decides
        /// whether to stop after this row or go on through the table.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {
            bool foundAll = false;
            foreach (KosimInventory.RigoleRow row in manager.dsKosimInventory.Rigole.Rows)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    foundAll = true;
                }
                if (row.IDUeberlauf == ID)
                {
                    row.IDUeberlauf = IDZiel;
                    foundAll = true;
                }
                if (!calledFromKnoten)
                {
                    if (foundAll)
                    {
                        return foundAll;
                    }
                }
            }
            return foundAll;
        }

        #endregion
    }

    #endregion

    #region Schacht

    public class Schacht : KosimObjekt
    {
        #region Class Methoden

        /// <summary>
        /// Shafts carry only an identity, a target, an area, a bottom height, two hydrograph flags
        /// and coordinates into the Mofa table.
        /// </summary>
        public static void Write(ref SimulationManager manager)
        {
            foreach (KosimInventory.SchachtRow row in manager.dsKosimInventory.Schacht.Rows)
            {
                MofaInventory.SchachtRow rowNew = manager.dsMofaInventory.Schacht.NewSchachtRow();
                Evdania.Mofa.Data.Simulation.Schacht.Init(ref rowNew);
                rowNew.ID = row.id;
                rowNew.Bezeichnung = row.Bezeichnung;
                rowNew.Beschreibung = row.Beschreibung;
                rowNew.IDZiel = row.IDZiel;
                rowNew.IDGebiet = row.IDGebiet;
                rowNew.SohlhoeheTiefpunkt = row.SohlhoeheTiefpunkt;
                rowNew.GanglinieAblauf = row.GanglinieAblauf;
                rowNew.GanglinieZulauf = row.GanglinieZulauf;
                rowNew.GKKRechts = row.GKKRechts;
                rowNew.GKKHoch = row.GKKHoch;
                rowNew.mNN = row.mNN;

                manager.dsMofaInventory.Schacht.AddSchachtRow(rowNew);
            }
        }

        /// <summary>
        /// Only IDZiel is checked. The first shaft pointing to ID is redirected and the method
        /// returns true; any other shafts with the same target keep it.
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            foreach (KosimInventory.SchachtRow row in manager.dsKosimInventory.Schacht.Rows)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// With calledFromKnoten true, every shaft whose IDZiel equals ID is redirected and the
        /// result says whether there was at least one. With false, it behaves like the public
        /// overload and stops at the first.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {
            bool foundAll = false;
            foreach (KosimInventory.SchachtRow row in manager.dsKosimInventory.Schacht.Rows)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    if (calledFromKnoten)
                    {
                        foundAll = true;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return foundAll;
        }

        /// <summary>
        /// Bei den Schächten stehen in der KOSIM_Datenbank die IDZiele der jeweils nachfolgenden Haltung. 
        /// Allerdings sind die Schächte aufgrund der Transporte nun quasi die Vorgänger der Haltungen.
        /// Deshalb müsste noch einmal eine Transporttabellen einlesen, extra für Schächte
        /// </summary>
        /// <param name="manager"></param>
        public static void SetCurrentIDZielToSucessorZiel(ref SimulationManager manager)
        {
            // Passes each shaft's own id and its current IDZiel to Transport.SetIDZiel. It
            // iterates the Kosim copy, so it has to run before Schacht.Write for the result to
            // reach the Mofa table.
            foreach (KosimInventory.SchachtRow row in manager.dsKosimInventory.Schacht.Rows)
            {
                Transport.SetIDZiel(ref manager, row.id, row.IDZiel);
            }
        }
        #endregion
    }

    #endregion

    #region Schaltstufe

    public class Schaltstufe : Evdania.Kosim.Data.Inventory.KosimObjekt
    {
        #region Class Methoden

        /// <summary>
        /// The Mofa Schaltstufe table uses a lower-case id column, unlike the other tables written
        /// here.
        /// </summary>
        public static void Write(ref SimulationManager manager)
        {
            foreach (KosimInventory.SchaltstufeRow row in manager.dsKosimInventory.Schaltstufe.Rows)
            {
                MofaInventory.SchaltstufeRow rowNew =
                    manager.dsMofaInventory.Schaltstufe.NewSchaltstufeRow();
                Evdania.Mofa.Data.Simulation.Schaltstufe.Init(ref rowNew);
                rowNew.id = row.id;
                rowNew.IDLeistungsstufe = row.IDLeistungsstufe;
                rowNew.IndexVon = row.IndexVon;
                rowNew.IndexNach = row.IndexNach;
                rowNew.Wert = row.Wert;

                manager.dsMofaInventory.Schaltstufe.AddSchaltstufeRow(rowNew);
            }
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Holds the Kosim copy and the Mofa DataSet that every Write method reads and fills, plus the
    /// run settings that WriteXML passes on to the MofaManager.
    /// </summary>
    public class SimulationManager
    {
        #region Class Attribute

        public static string KENNUNG = "Kosim";
        /// <summary>
        /// VERSION_TEXT is kept separately from the numeric version fields below, so changing one
        /// of them does not change the text.
        /// </summary>
        public static string VERSION_TEXT = "7.2.0";
        public static short VERSION_MAJOR = 7;
        public static short VERSION_MINOR = 2;
        public static short VERSION_REVISION = 0;
        public static short VERSION_BUILD = 0;
        internal ResourceManager rm;
        /// <summary>
        /// Created in Init with "." as decimal separator and no group separator, so a value
        /// formatted with it, such as 1234.5, comes out as "1234.5" whatever the current culture
        /// is.
        /// </summary>
        internal NumberFormatInfo nf;
        /// <summary>
        /// This is the copy made in Init, so SetIDZiel rewrites and Clear act on this DataSet and
        /// not on the InventoryManager's.
        /// </summary>
        internal KosimInventory dsKosimInventory;
        internal MofaInventory dsMofaInventory;
        internal XMLManager xmlManager;

        private MofaManager mofaManager;
        private string filename;
        private SimulationsmodusKind simulationsmodus;
        private TypAusgabeKind ausgabetyp;
        /// <summary>
        /// Defaults to Kanal; the mode, output type, start and end take their type defaults until
        /// they are set.
        /// </summary>
        private SimulationstypKind simulationstyp = SimulationstypKind.Kanal;
        private DateTime simStart;
        private DateTime simEnde;
        private bool memory;
        /// <summary>
        /// This is the extension that Extension() puts onto Filename, written without the leading
        /// dot.
        /// </summary>
        private string extension = "kstx";

        #endregion

        #region Class Konstructor

        public SimulationManager(ref InventoryManager manager)
        {
            Init(ref manager);
        }

        #endregion

        #region Class Properties

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        public SimulationstypKind Simulationstyp
        {
            get { return simulationstyp; }
            set { simulationstyp = value; }
        }

        public SimulationsmodusKind Simulationsmodus
        {
            get { return simulationsmodus; }
            set { simulationsmodus = value; }
        }

        public TypAusgabeKind Ausgabetyp
        {
            get { return ausgabetyp; }
            set { ausgabetyp = value; }
        }

        public DateTime SimStart
        {
            get { return simStart; }
            set { simStart = value; }
        }

        public DateTime SimEnde
        {
            get { return simEnde; }
            set { simEnde = value; }
        }

        public bool Memory
        {
            get { return memory; }
            set { memory = value; }
        }

        #endregion

        /// <summary>
        /// Replaces the extension of Filename with ".kstx" and stores the resolved full path. For
        /// example, "C:\data\model.kst" gives ext ".kst", which is removed, and
        /// "C:\data\model.kstx" is stored. Without an extension, ext is empty, IndexOf returns 0,
        /// nothing is removed and ".kstx" is appended. An empty Filename is left unchanged; a null
        /// Filename throws on Length.
        /// </summary>
        public void Extension()
        {
            if( Filename.Length == 0 )
                return;
            FileInfo file = new FileInfo( Filename );
            String ext = file.Extension;
            int pos = file.FullName.IndexOf( ext, 0 );
            StringBuilder filename = new StringBuilder( file.FullName.Remove( pos, ext.Length ) );
            filename.Append( '.' );
            filename.Append( extension );
            file = new FileInfo( filename.ToString() );
            Filename = file.ToString();
        }

        #region Class Methoden

        /// <summary>
        /// Must run before any Write, because the Write methods dereference dsKosimInventory and
        /// dsMofaInventory, which are set only here.
        /// </summary>
        private void Init(ref InventoryManager manager)
        {
            // The resource base name is built from this assembly, so resources are looked up in
            // the assembly that contains SimulationManager.
            rm = new ResourceManager("Evdania.Kosim.Data.Simulation.KosimObjekt", GetType().Assembly);
            // DataSet.Copy duplicates both the structure and the data, and the cast keeps the
            // typed KosimInventory tables available.
            dsKosimInventory = (KosimInventory) manager.dsKosimInventory.Copy();
            nf = new NumberFormatInfo();
            nf.NumberGroupSeparator = string.Empty;
            nf.NumberDecimalSeparator = ".";

            mofaManager = new MofaManager();
            dsMofaInventory = mofaManager.DSMofa;
        }

        public KosimInventory Inventory
        {
            get { return dsKosimInventory; }
        }

        /// <summary>
        /// First runs the XMLManager over this manager, then copies the current settings onto the
        /// MofaManager and lets it write. Settings changed after this call reach the MofaManager
        /// only when WriteXML is called again.
        /// </summary>
        public void WriteXML()
        {
            // A local variable is needed because this cannot be passed by ref inside a class.
            SimulationManager sim = this;
            this.xmlManager = new XMLManager(ref sim);
            this.xmlManager.Write();

            mofaManager.Filename = Filename;
            mofaManager.Memory = Memory;
            mofaManager.Simulationstyp = simulationstyp;
            mofaManager.Simulationsmodus = simulationsmodus;
            mofaManager.Ausgabetyp = ausgabetyp;
            mofaManager.SimStart = simStart;
            mofaManager.SimEnde = simEnde;
            mofaManager.WriteXML();
        }

        /// <summary>
        /// The constructor always creates mofaManager and no shown code clears it, so this normally
        /// returns mofaManager.XML; the empty string covers a null manager.
        /// </summary>
        public string XML
        {
            get
            {
                if (mofaManager != null)
                {
                    return mofaManager.XML;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Empties only the Kosim copy, so rows already written into the Mofa DataSet remain.
        /// </summary>
        public void Clear()
        {
            this.dsKosimInventory.Clear();
        }

        /// <summary>
        /// The parameters are printed in a different order from their declaration. For example,
        /// ("Schacht", 10, 3, 50, 20) prints "Schacht: 3 von 10 bzw. Gesamt: 20 von 50".
        /// </summary>
        private static void OutputLine(string objecttyp, int maxCount, int count, int maxGesCount, int countGes)
        {
            System.Console.WriteLine("{0}: {1} von {2} bzw. Gesamt: {3} von {4}",
                                     objecttyp, count, maxCount, countGes, maxGesCount);
        }

        #endregion
    }

    #region Simulationsgrunddaten

    public class Simulationsgrunddaten : KosimObjekt
    {
        #region Class Methoden

        /// <summary>
        /// These rows are copied without an ID column; every Kosim row becomes one Mofa row.
        /// </summary>
        public static void Write(ref SimulationManager manager)
        {
            foreach (KosimInventory.SimulationsgrunddatenRow row in
                manager.dsKosimInventory.Simulationsgrunddaten.Rows)
            {
                MofaInventory.SimulationsgrunddatenRow rowNew =
                    manager.dsMofaInventory.Simulationsgrunddaten.NewSimulationsgrunddatenRow();
                Evdania.Mofa.Data.Simulation.Simulationsgrunddaten.Init(ref rowNew);

                rowNew.DeltaT = row.DeltaT;
                rowNew.TypDeltaT = row.TypDeltaT;
                rowNew.ProzentEinstauwasserstand = row.ProzentEinstauwasserstand;
                rowNew.Simulationsbeginn = row.Simulationsbeginn;
                rowNew.Simulationsende = row.Simulationsende;
                rowNew.IDRegen = row.IDRegen;
                rowNew.TypUeberregnung = row.TypUeberregnung;
                rowNew.Retentionsberechnung = row.Retentionsberechnung;
                rowNew.VerdunstungBeiEreignis = row.VerdunstungBeiEreignis;
                rowNew.Ganglinienausgabe = row.Ganglinienausgabe;
                rowNew.Ganglinienbeginn = row.Ganglinienbeginn;
                rowNew.Ganglinienende = row.Ganglinienende;
                rowNew.StatRueckstauInHaltung = row.StatRueckstauInHaltung;
                rowNew.MindestDNBeiRueckstau = row.MindestDNBeiRueckstau;
                rowNew.Regenintensitaet = row.Regenintensitaet;
                rowNew.BemessungsgroesseKlaeranlage = row.BemessungsgroesseKlaeranlage;
                rowNew.MaxTageHochfahrenKA = row.MaxTageHochfahrenKA;
                rowNew.Schneeschmelze = row.Schneeschmelze;
                rowNew.TemperaturDatei = row.TemperaturDatei;
                rowNew.TemperaturOrt = row.TemperaturOrt;
                rowNew.TemperaturgrenzeSchnee = row.TemperaturgrenzeSchnee;
                rowNew.WindGeschwindigkeit = row.WindGeschwindigkeit;
                rowNew.JahresgangwindVerwenden = row.JahresgangwindVerwenden;
                rowNew.IDJahresgangWind = row.IDJahresgangWind;
                rowNew.Hoehe = row.Hoehe;
                
                manager.dsMofaInventory.Simulationsgrunddaten.AddSimulationsgrunddatenRow(
                    rowNew);
            }
        }

        /// <summary>
        /// Formatiert ein Datumstring in die von der XML verlangte Syntax.
        /// Stichwort: Formatierung
        /// </summary>
        /// <param name="datumOrigin"></param>
        /// <returns>Datum im XML gerechten Format</returns>
        private static string FormatDatum(string datumOrigin)
        {
            // Splitting on '.' and ' ' turns "DD.MM.YYYY hh:mm:ss" into four parts, which are
            // reordered into "YYYY-MM-DDThh:mm:ssZ". ':' is not a separator, so the time part
            // stays whole. Fewer than four parts throw IndexOutOfRangeException. A double space
            // yields an empty part and shifts the time. "Z" is appended without converting the
            // time zone.
            char[] separator = new char[] {'.', ' '};
            string[] datum = datumOrigin.Split(separator);
            return string.Format(NumberFormatInfo.InvariantInfo, "{0}-{1}-{2}T{3}Z",
                                 datum[2], datum[1], datum[0], datum[3]);
        }

        #endregion
    }

    #endregion
}

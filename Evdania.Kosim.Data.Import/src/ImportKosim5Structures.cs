/*
 * Parses CSV records into instances of three importer classes and turns them into rows of the
 * Kosim inventory data set. Each class keeps its parsed records in its own static list. That list
 * is reached through an instance indexer, so any throwaway instance sees every record. Read
 * appends one record per call, and CreateTable or SetRow then creates and fills one inventory row
 * per stored record. FindAndSet later links each row to the parsed record with the same name,
 * resolves target names to IDs and creates Kennlinie entries. CheckKanalstauvolumen replaces
 * flagged DBH, DBN, FBH and FBN structures with a new transport and node in front of them.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Import
{
    using Evdania.Kosim.Data.Inventory;
    using Evdania.IO;

    using KI = Evdania.Kosim.Data.Inventory.KosimInventory;

    /// <summary>
    /// Public Struktur zum Importieren von Mischwasserbauwerken.
    /// </summary>
    public class Kosim6Mischwasserbauwerk
    { 
	    /// <summary>
	    /// Raw type text from the CSV; PreInit translates it through ImportKosim6Manager.rm before
	    /// matching it against the type codes.
	    /// </summary>
	    private string  Bauwerkstyp;
	    private string  Name;
	    private string  NameZiel;
	    private string  NameUeberlauf;
	    /// <summary>
	    /// A value of 1 marks the record for conversion in CheckKanalstauvolumen and switches on
	    /// static backwater in the Simulationsgrunddaten.
	    /// </summary>
	    private int     SteuerStatKanalAkt;
	    private double  Laenge;
	    private double  Breite;
	    private double  Tiefe;
	    private double  Volumen;
	    /// <summary>
	    /// Profile text used only for SKOE and SKUE rows; every other type takes its profile from
	    /// ProfiltypStatKan instead.
	    /// </summary>
	    private string  Profiltyp;
	    private double  TiefpunktUeberBeckensohle;
	    private double  Stauraumlaenge;
	    private double  AktivierbaresVolumen;
	    private double  Gefaelle;
	    private int     ProfilHoehe;
	    private string  ProfiltypStatKan;

        // Geokoordinaten
	    private double  GKKRechts;
	    private double  GKKHoch;

        // Systemkoordinaten
        private int     SystemX;
        private int     SystemY;

	    /// <summary>
	    /// The fields from here to SteuerGangUeberlauf are copied into the inventory row by
	    /// PreInit; the Steuer fields are integer switches that PreInit compares with 1.
	    /// </summary>
	    private double  Trennschaerfe;
	    private double  DrosselleistungKonstant;
	    private double  DurchmesserDrossel;
	    private double  Drosselbeiwert;
	    private int     SteuerQabDrossel;
	    private double  SchwelleUeberTiefpunkt;
	    private double  LaengeSchwelleBue;
	    private double  UeberfallbeiwertBue;
	    private double  LaengeSchwelleKue;
	    private double  UeberfallbeiwertKue;
	    private double  QabKlaerMax;
	    private int     SteuerQabKlaer;
	    private double  Absetzwirkung;
	    private int     SteuerAbsetzwirkung;
	    private int     SteuerVKL;
	    private int     SteuerDKL;
	    private int     SteuerBKL;
	    private int     SteuerKKL;
	    private int     SteuerGangDrossel;
	    private int     SteuerGangUeberlauf;
	    /// <summary>
	    /// Name of a controlling structure; the literal "[nicht belegt]" means none, and FindAndSet
	    /// then creates no BauwerkSteuerung.
	    /// </summary>
	    private string  NameMWBSteuerung;

        /// <summary>
        /// Static and shared by every instance, so records pile up across imports until ClearData
        /// is called; list position is the record index used by CreateTable, PreInit and
        /// FindAndSet.
        /// </summary>
        private static ArrayList data = new ArrayList();

        /// <summary>
        /// Indexer für this.data
        /// </summary>
        /// <param name="index">Index des Eintrags.</param>
        /// <returns>Gefiltere Datenreihe auf Basis des Indexes.</returns>
        public Kosim6Mischwasserbauwerk this[int index]
        {
            // Returns null for any index outside 0..Count-1 instead of throwing, so callers must
            // pass indexes taken from data.Count.
            get
            {
                if ((index > -1) & (index < data.Count))
                {
                    return (Kosim6Mischwasserbauwerk)data[index];
                }
                return null;
            }
            set
            {
                // Writes to an existing slot replace it, a write at exactly data.Count appends,
                // and any other index only logs a message with the record's name, so the list
                // never gets gaps.
                if ((index > -1) & (index < data.Count))
                {
                    data[index] = value;
                }
                else if (index == data.Count)
                {
                    data.Add(value);
                }
                else
                {
                    ImportProtokoll.SetMessage(
                        string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerMWB"), value.Name));
                }
            }
        }

        /// <summary>
        /// Löscht die statische Klassenvariable data.
        /// </summary>
        internal static void ClearData()
        {
            // Must run before a new import, otherwise Read appends to the records of the previous
            // one and CreateTable creates their rows again.
            data.Clear();
        }

        /// <summary>
        /// Liest alle Daten eines MWB ein
        /// </summary>
        /// <param name="csv">CSVReader zum Einlesen der Kosim-4.xx-Datenbasis</param>
        public static void Read(ref CSVReader csv)
	    {
            // Each ReadString, ReadInt32 or ReadDouble call takes the next field of the record, so
            // this sequence must match the column order of the file exactly; moving or dropping
            // one line shifts every later field.
            Kosim6Mischwasserbauwerk mwb = new Kosim6Mischwasserbauwerk();

            mwb.Bauwerkstyp = csv.ReadString();
            mwb.Name = csv.ReadString();
		    mwb.NameZiel = csv.ReadString();
		    mwb.NameUeberlauf = csv.ReadString();
		    mwb.SteuerStatKanalAkt = csv.ReadInt32();
		    mwb.Laenge = csv.ReadDouble();
		    mwb.Breite =csv.ReadDouble();
		    mwb.Tiefe = csv.ReadDouble();
		    mwb.Volumen = csv.ReadDouble();
		    mwb.Profiltyp = csv.ReadString();
		    mwb.TiefpunktUeberBeckensohle = csv.ReadDouble();
		    mwb.Stauraumlaenge = csv.ReadDouble();
		    mwb.AktivierbaresVolumen = csv.ReadDouble();
		    mwb.Gefaelle = csv.ReadDouble();
		    mwb.ProfilHoehe = csv.ReadInt32();
		    mwb.ProfiltypStatKan= csv.ReadString();
		    mwb.GKKRechts = csv.ReadDouble();
		    mwb.GKKHoch = csv.ReadDouble();
            mwb.SystemX =csv.ReadInt32();
            mwb.SystemY =csv.ReadInt32();
		    mwb.Trennschaerfe = csv.ReadDouble();
		    mwb.DrosselleistungKonstant = csv.ReadDouble();
		    mwb.DurchmesserDrossel = csv.ReadDouble();
		    mwb.Drosselbeiwert = csv.ReadDouble();
		    mwb.SteuerQabDrossel = csv.ReadInt32();
		    mwb.SchwelleUeberTiefpunkt = csv.ReadDouble();
		    mwb.LaengeSchwelleBue = csv.ReadDouble();
		    mwb.UeberfallbeiwertBue = csv.ReadDouble();
		    mwb.LaengeSchwelleKue = csv.ReadDouble();
		    mwb.UeberfallbeiwertKue = csv.ReadDouble();
		    mwb.QabKlaerMax = csv.ReadDouble();
		    mwb.SteuerQabKlaer = csv.ReadInt32();
		    mwb.Absetzwirkung = csv.ReadDouble();
		    mwb.SteuerAbsetzwirkung = csv.ReadInt32();
		    mwb.SteuerVKL = csv.ReadInt32();
		    mwb.SteuerDKL = csv.ReadInt32();
		    mwb.SteuerBKL = csv.ReadInt32();
		    mwb.SteuerKKL = csv.ReadInt32();
            mwb.SteuerGangDrossel = csv.ReadInt32();
		    mwb.SteuerGangUeberlauf =csv.ReadInt32();
            mwb.NameMWBSteuerung = csv.ReadString();

            // Writing at index data.Count takes the append branch of the indexer, so each call to
            // Read adds exactly one record.
            mwb[data.Count] = mwb;
        }

        /// <summary>
        /// Schreibt eine Datenzeile in die Datenbasis
        /// </summary>
        /// <param name="manager">Inventarimportverwaltung</param>
        public static void CreateTable(ref InventoryManager manager)
        {
            // Used only to reach the static list through the indexer; its own fields stay empty.
            Kosim6Mischwasserbauwerk item = new Kosim6Mischwasserbauwerk();

            for (int i = 0; i < data.Count; i++)
            {
                // One inventory row is created per parsed record, in list order, and PreInit fills
                // it from the record with the same index.
                int id = Mischwasserbauwerk.Create(ref manager, DatenKind.Kosimdaten);
                PreInit(ref manager, i, id);

                // System coordinates go to the manager separately after the row is filled; the
                // Gauss-Krüger coordinates were already copied by PreInit.
                ImportKosim6Manager.TakeOverSystemcoordinates(ref manager, id, item[i].SystemX, item[i].SystemY);
            }
        }

        /// <summary>
        /// Initialisiert eine Datenzeile
        /// </summary>
        /// <param name="manager">Inventarimportverwaltung</param>
        /// <param name="index">Zeilenindex</param>
        /// <param name="id">ID des zu füllenden Datensatzes</param>
        private static void PreInit(ref InventoryManager manager, int index, int id)
	    {
            Kosim6Mischwasserbauwerk item = new Kosim6Mischwasserbauwerk();
            // Fills the freshly created row; target and overflow IDs stay 0 here and are set later
            // by FindAndSet once names can be looked up.
            KI.MischwasserbauwerkRow row = Mischwasserbauwerk.Get(ref manager, id);

     		// The type is set first because the profile choice and every Kennlinie flag below
     		// depend on it; text that maps to none of the seven codes leaves the type the row
     		// already had.
     		switch (ImportKosim6Manager.rm.GetString(item[index].Bauwerkstyp))
		    {
			case "DBH":
				row.mischwasserbauwerktyp = (int)MischwasserbauwerktypKind.DBH;
				break;
			case "DBN":
				row.mischwasserbauwerktyp = (int)MischwasserbauwerktypKind.DBN;
				break;
			case "SKUE":
				row.mischwasserbauwerktyp = (int)MischwasserbauwerktypKind.SKUE;
				break;
			case "SKOE":
				row.mischwasserbauwerktyp = (int)MischwasserbauwerktypKind.SKOE;
				break;
			case "FBH":
				row.mischwasserbauwerktyp = (int)MischwasserbauwerktypKind.FBH;
				break;
			case "FBN":
				row.mischwasserbauwerktyp = (int)MischwasserbauwerktypKind.FBN;
				break;
			case "RUE":
				row.mischwasserbauwerktyp = (int)MischwasserbauwerktypKind.RUE;
				break;
			}

			row.Bezeichnung = item[index].Name;
            // The three IDs are reset to 0 because targets are resolved by name only in
            // FindAndSet.
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.IDBeckenueberlauf = 0;
			row.IDKlaerueberlauf = 0;
			row.Laenge = item[index].Laenge;
			row.Breite = item[index].Breite;
			row.Tiefe = item[index].Tiefe;
			row.Volumen = item[index].Volumen;
			// Profilhoehe is assigned before the profile branches so the Rechteck case can copy it
			// into Profilbreite.
			row.Profilhoehe = item[index].ProfilHoehe;

			// SKOE and SKUE read the Profiltyp column, all other types read ProfiltypStatKan; text
			// that matches none of the four resource strings leaves row.Profiltyp untouched.
			if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKOE
				| row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKUE)
			{
				if (item[index].Profiltyp == ImportKosim6Manager.rm.GetString("Ei"))
				{ 
					row.Profiltyp = (int)ProfiltypKind.Ei; 
				}
				else if (item[index].Profiltyp == ImportKosim6Manager.rm.GetString("Kreis"))
				{ 
					row.Profiltyp = (int)ProfiltypKind.Kreis; 
				}
				else if (item[index].Profiltyp == ImportKosim6Manager.rm.GetString("Maul")) 
				{ 
					row.Profiltyp = (int)ProfiltypKind.Maul; 
				}
				else if (item[index].Profiltyp == ImportKosim6Manager.rm.GetString("Rechteck")) 
				{ 
					row.Profiltyp = (int)ProfiltypKind.Rechteck; 
					// A Rechteck profile gets a width equal to its height, for example height 800
					// gives width 800.
					row.Profilbreite = row.Profilhoehe; 
				}
			}
			else
			{
				// Same mapping as above, applied to ProfiltypStatKan.
				if (item[index].ProfiltypStatKan == ImportKosim6Manager.rm.GetString("Ei")) 
				{ 
					row.Profiltyp = (int)ProfiltypKind.Ei; 
				}
				else if (item[index].ProfiltypStatKan == ImportKosim6Manager.rm.GetString("Kreis")) 
				{ 
					row.Profiltyp = (int)ProfiltypKind.Kreis; 
				}
				else if (item[index].ProfiltypStatKan == ImportKosim6Manager.rm.GetString("Maul")) 
				{
					row.Profiltyp = (int)ProfiltypKind.Maul; 
				}
				else if (item[index].ProfiltypStatKan == ImportKosim6Manager.rm.GetString("Rechteck")) 
				{ 
					row.Profiltyp = (int)ProfiltypKind.Rechteck; 
					row.Profilbreite = row.Profilhoehe;
				}
			}

			row.Stauraumlaenge = item[index].Stauraumlaenge;
			row.Gefaelle = item[index].Gefaelle;
			row.SchwelleUeberTiefpunkt = item[index].SchwelleUeberTiefpunkt;
			row.SohlhoeheTiefpunkt = item[index].TiefpunktUeberBeckensohle;
			row.Trennschaerfe = item[index].Trennschaerfe;
			row.DrosselleistungKonstant = item[index].DrosselleistungKonstant;
			row.DurchmesserDrossel = item[index].DurchmesserDrossel;
			row.Drosselbeiwert = item[index].Drosselbeiwert;
			row.TypDrosselabfluss = item[index].SteuerQabDrossel;
			row.LaengeSchwelleBeckenueberlauf = item[index].LaengeSchwelleBue;
			row.UeberfallbeiwertBeckenueberlauf = item[index].UeberfallbeiwertBue;
			row.LaengeSchwelleKlaerueberlauf = item[index].LaengeSchwelleKue;
			row.UeberfallbeiwertKlaerueberlauf = item[index].UeberfallbeiwertKue;
            // Any value below 0.001, including 0 and negatives, is treated as not given and
            // replaced with a fixed default; for example a Becken threshold length of 0 becomes
            // 5.0 and its coefficient of 0 becomes 0.65.
            if (row.LaengeSchwelleBeckenueberlauf < 0.001)
            {
                row.LaengeSchwelleBeckenueberlauf = 5.0;
            }
            if (row.UeberfallbeiwertBeckenueberlauf < 0.001)
            {
                row.UeberfallbeiwertBeckenueberlauf = 0.65;
            }
            // The Klaer threshold defaults to 10.0 rather than 5.0, while both overflow
            // coefficients share the default 0.65.
            if (row.LaengeSchwelleKlaerueberlauf < 0.001)
            {
                row.LaengeSchwelleKlaerueberlauf = 10.0;
            }
            if (row.UeberfallbeiwertKlaerueberlauf < 0.001)
            {
                row.UeberfallbeiwertKlaerueberlauf = 0.65;
            }
			row.MaxAbflussKlaerueberlauf = item[index].QabKlaerMax;
			row.TypMaxAbflussKlaerueberlauf = item[index].SteuerQabKlaer;
			row.Absetzwirkung = item[index].Absetzwirkung;

			// Only the exact value 1 switches this on; 0, 2 or any other number all give false,
			// and the same rule holds for every Steuer switch below.
			if (item[index].SteuerAbsetzwirkung == 1)
			    row.AbsetzwirkungBeruecksichtigen = true;
			else
				row.AbsetzwirkungBeruecksichtigen = false;

			//...de definierte VKL
			if (item[index].SteuerVKL == 1)
			{
				// A RUE never keeps a user-defined VKL even when the file asks for one.
				if (row.mischwasserbauwerktyp != (int)MischwasserbauwerktypKind.RUE)
				{
					row.VolumenkennlinieBenDef = true;
				}
				else 
                {
                    row.VolumenkennlinieBenDef = false;
                }
			}
			else
			{
				row.VolumenkennlinieBenDef = false;
			}

			//...de definierte DKL
			if (item[index].SteuerDKL == 1)
				row.DrosselkennlinieBenDef = true;
			else
				row.DrosselkennlinieBenDef=  false;

			//...de definierte KKL
			if (item[index].SteuerKKL == 1)
			{
				//... bei den Strukturen Beckenkanal und Regenbecken
				if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.DBH | row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.DBN)
				{
					row.KlaerueberlaufkennlinieBenDef = true;
				}
				else 
                {
                    row.KlaerueberlaufkennlinieBenDef = false;
                }
			}
			else
			{
				row.KlaerueberlaufkennlinieBenDef = false;
			}

			//...de definierte BKL
			if (item[index].SteuerBKL == 1)
			{
				// For SKUE the BKL switch sets the Klaer flag, not the Becken flag, so for SKUE
				// this step decides the final Klaer flag even though the KKL step above already
				// set it to false. Example: SKUE with SteuerKKL 0 and SteuerBKL 1 ends with
				// KlaerueberlaufkennlinieBenDef true.
				if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.RUE)
				{
					row.BeckenueberlaufkennlinieBenDef = false;
				}
				else if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKUE)
				{
					row.KlaerueberlaufkennlinieBenDef = true;
				}
				else 
				{
                    row.BeckenueberlaufkennlinieBenDef = true;
                }
			}
			else
			{
				// The reset mirrors the branch above: SKUE clears the Klaer flag, and every other
				// type, RUE included, clears the Becken flag.
				if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKUE)
				{
					row.KlaerueberlaufkennlinieBenDef = false;
				}
				else
				{
					row.BeckenueberlaufkennlinieBenDef = false;
				}
			}

			// Drosselabflussganglinie
			if (item[index].SteuerGangDrossel ==1)
			{
				row.GanglinieAblauf = true;
				// The manager-wide output flag is only ever raised here, never cleared, so one
				// record with the switch set turns it on for the whole import.
				ImportKosim6Manager.bGanglinienausgabe = true;
			} 
            else
            {
                row.GanglinieAblauf = false;
            }

			// ...nicht zu verwenden
			row.GanglinieBeckenueberlauf = false;
			// Zulauf, Becken and Klaer hydrographs are always off for imported structures,
			// whatever the file contains.
			row.GanglinieKlaerueberlauf = false;
			row.GanglinieZulauf = false;

			// ...nicht zu verwenden
			row.IDBauwerkSteuerung = 0;
			// Starts false; ConvertKanalstauvolumen sets it to true for structures that are
			// converted later.
			row.RueckstauBerechnen = false;

			row.GKKRechts = item[index].GKKRechts;
			row.GKKHoch = item[index].GKKHoch;
        }

        /// <summary>
        /// FindAndSet-Methode zur Bestimmung der zusammengehörenden ID-Nummern
        /// </summary>
        /// <param name="manager">Das InventarManager-Objekt des WSS-Systems</param>
        public static void FindAndSet(ref InventoryManager manager)
	    {
            // Used only to read the static records through the indexer.
            Kosim6Mischwasserbauwerk mwb = new Kosim6Mischwasserbauwerk();
            int index;

            // Walks every structure row in the data set, not just the ones created in this run;
            // rows whose name matches no parsed record are skipped.
            foreach (KI.MischwasserbauwerkRow mwbRow in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                // Finds the parsed record with the same name as the row; a row without one is
                // skipped. With duplicate names the first record wins.
                for (index = 0; index < data.Count; index++)
                {
                    if (mwbRow.Bezeichnung == mwb[index].Name) break;
                }
                if (index == data.Count) continue;

                // Passes the target and overflow names to FindIDZiel with false; the IDs it
                // returns replace the zeros that PreInit set.
                mwbRow.IDZiel = ImportKosim6Manager.FindIDZiel(ref manager, mwb[index].NameZiel, false);
                mwbRow.IDBeckenueberlauf = ImportKosim6Manager.FindIDZiel(ref manager, mwb[index].NameUeberlauf, false);
			    // The file has a single overflow name, so the Klaer overflow always gets the same
			    // ID as the Becken overflow.
			    mwbRow.IDKlaerueberlauf = mwbRow.IDBeckenueberlauf;

                // These flags were set by PreInit, so CreateTable must have run first; each set
                // flag creates one Kennlinie of the matching kind for this row.
                if (mwbRow.VolumenkennlinieBenDef)
                {
                    Kosim6Kennlinie.Create(mwbRow.Bezeichnung, mwbRow.id, KennlinienartKind.Volumen, ref manager);
                }
                if (mwbRow.DrosselkennlinieBenDef)
                {
                    Kosim6Kennlinie.Create(mwbRow.Bezeichnung, mwbRow.id, KennlinienartKind.Drossel, ref manager);
                }
                if (mwbRow.BeckenueberlaufkennlinieBenDef)
                {
                    // The overflow curves also receive the structure type, while the Volumen and
                    // Drossel curves do not.
                    Kosim6Kennlinie.Create(mwbRow.Bezeichnung, mwbRow.id, KennlinienartKind.Ueberlauf, ref manager, mwbRow.mischwasserbauwerktyp);
                }
                if (mwbRow.KlaerueberlaufkennlinieBenDef)
                {
                    Kosim6Kennlinie.Create(mwbRow.Bezeichnung, mwbRow.id, KennlinienartKind.Klaerueberlauf, ref manager, mwbRow.mischwasserbauwerktyp);
                }

                if (mwb[index].NameMWBSteuerung != "[nicht belegt]")
                {
                    // A controlling structure is linked only when the name lookup returns a
                    // positive ID; a name that resolves to 0 or less is silently ignored, and
                    // otherwise a SteuerungDrossel curve is created alongside the link.
                    int idMWBst = ImportKosim6Manager.FindIDSteuerungBW(ref manager, mwb[index].NameMWBSteuerung);
                    if (idMWBst > 0)
                    {
                        BauwerkSteuerung.Create(ref manager, mwbRow.id, idMWBst);
                        Kosim6Kennlinie.Create(mwbRow.Bezeichnung, mwbRow.id, KennlinienartKind.SteuerungDrossel, ref manager, mwbRow.mischwasserbauwerktyp);
                    }
                }
            }
        }

        /// <summary>
        /// Überprüft auf Anwesenheit von statischen Kanalstauvolumina und
        /// konvertiert diese ggf. in Transportglieder
        /// </summary>
        internal static void CheckKanalstauvolumen(ref InventoryManager inventoryManager)
        {
            // Holds whether the current row was converted; it is reset for every matched row so
            // that a value from an earlier row cannot zero a row that was not converted.
            bool convertierungOccured = false;
            // Becomes true once any record asks for static backwater and is never reset, so the
            // setting below is written at most once.
            bool statischerRueckstau =  false;

            foreach(Kosim6Mischwasserbauwerk kosim6MWBItem in data)
            {
                if (kosim6MWBItem.SteuerStatKanalAkt == 1)
                {
                    statischerRueckstau = true;

                    string filter;
                    // Single quotes are doubled so the name is a valid DataTable.Select string
                    // literal; for example A'B gives Bezeichnung = 'A''B'. A null name becomes an
                    // empty literal.
                    filter = "Bezeichnung = '" + (kosim6MWBItem.Name ?? "").Replace("'", "''") + "'"; 

                    // Every row with the same name is processed, so duplicate names convert every
                    // match.
                    foreach (DataRow mwbDataRow in 
                             inventoryManager.dsKosimInventory.Mischwasserbauwerk.Select(filter))
                    {
                        KI.MischwasserbauwerkRow rowMWB = (KI.MischwasserbauwerkRow)mwbDataRow;
                        convertierungOccured = false;

                        // Only DBH, DBN, FBH and FBN are converted; SKUE, SKOE and RUE rows with
                        // the switch set still raise the static backwater flag but keep their
                        // fields.
                        switch ((MischwasserbauwerktypKind)rowMWB.mischwasserbauwerktyp)
                        {
                            case MischwasserbauwerktypKind.DBH:
                            {
                                ConvertKanalstauvolumen(rowMWB, ref inventoryManager);
                                convertierungOccured = true;
                                break;
                            }
                            case MischwasserbauwerktypKind.DBN:
                            {
                                ConvertKanalstauvolumen(rowMWB, ref inventoryManager);
                                convertierungOccured = true;
                                break;
                            }
                            case MischwasserbauwerktypKind.FBH:
                            {
                                ConvertKanalstauvolumen(rowMWB, ref inventoryManager);
                                convertierungOccured = true;
                                break;
                            }
                            case MischwasserbauwerktypKind.FBN:
                            {
                                ConvertKanalstauvolumen(rowMWB, ref inventoryManager);
                                convertierungOccured = true;
                                break;
                            }
                        }
                        // Only a row converted just above has its profile and storage fields zeroed.
                        if (convertierungOccured)
                        {
                            // The zeroing runs after ConvertKanalstauvolumen has copied these
                            // values into the new transport, so the transport keeps them; swapping
                            // the order would give it zeros.
                            rowMWB.Profiltyp = 0;
                            rowMWB.Profilhoehe = 0;
                            rowMWB.Profilbreite = 0;
                            rowMWB.Stauraumlaenge = 0.0;
                            rowMWB.Gefaelle = 0.0;
                            rowMWB.SohlhoeheTiefpunkt = 0.0;
                        }
                    }
                }
            }

            if (statischerRueckstau)
            {
                // Called only when at least one record had SteuerStatKanalAkt set to 1, so files
                // without it leave the Simulationsgrunddaten unchanged.
                Simulationsgrunddaten.SetStatischerRueckstau(
                    ref inventoryManager, statischerRueckstau);
            }
        }

        /// <summary>
        /// Konvertiert ein in Kosim 5 ein existierendes  Kanalstauvolumen in ein entsprechendes Transportglied
        /// </summary>
        /// <param name="rowMWB">Zeile der Mischwasserbauwerktabelle, die ein altes KSV beschreibt</param>
        private static void ConvertKanalstauvolumen(KI.MischwasserbauwerkRow rowMWB, 
                                                    ref InventoryManager    inventoryManager)
        {
            // Rewires the network so that former predecessors of the structure drain into a new
            // node, the node drains into a new transport, and the transport drains into the
            // structure.
            rowMWB.RueckstauBerechnen = true;

            // The predecessor list is collected before the new transport and node are created, so
            // it holds only elements that existed before the conversion.
            ArrayList vorgaengerIDs = inventoryManager.GetPredecessorsIDs(rowMWB.id);

            // Neues Transportglied, das das Kanalstauvolumen ersetzt anlegen und weiterverarbeiten
            int idStK = Transport.Create(ref inventoryManager, DatenKind.Kosimdaten);
            // The new transport takes over profile, length, slope and sole height from the
            // structure row, which still holds them at this point.
            SetTransportForKanalstauvolumen(ref inventoryManager, rowMWB, idStK);

            // Knoten von Hand anlegen und intialisieren       
            int idKnotenBW = Knoten.Create(ref inventoryManager, DatenKind.Kosimdaten);
            SetIDZielKnoten(ref inventoryManager, idKnotenBW, idStK);
            foreach (int item in vorgaengerIDs)
            {
                // Each former predecessor is redirected to the new node; IDs that Transport.Get
                // does not return a row for are left unchanged by SetIDZielTransport.
                SetIDZielTransport(ref inventoryManager, item, idKnotenBW);
                foreach (int itemKantePre in inventoryManager.GetKantePredecessorsIDs(item))
                {
                    // Only the first edge predecessor of each former predecessor is used, because
                    // of the break; the node coordinates are computed once for every former
                    // predecessor that has any edge predecessor.
                    Knoten.CalculateSystemCoordinates(ref inventoryManager, idKnotenBW, itemKantePre, rowMWB.id);
                    break;
                }
            }
        }

        /// <summary>
        /// Setzt die ID des Zielbauwerks eines Transportgliedes
        /// </summary>
        /// <param name="inventoryManager">Das InventoryManager-Objekt</param>
        /// <param name="idTransport">Die ID des Transportgliedes</param>
        /// <param name="idZiel">ID des Zielbauwerks</param>
        private static void SetIDZielTransport(ref InventoryManager inventoryManager, int idTransport, int idZiel)
        {
            KI.TransportRow transportRow = Transport.Get(ref inventoryManager, idTransport);
            // Returns silently when no row is found, so an unknown ID changes nothing.
            if (transportRow == null) return;
            transportRow.IDZiel = idZiel;
        }

        /// <summary>
        /// Setzt die ID des Zielbauwerks eines Knotens
        /// </summary>
        /// <param name="inventoryManager">Das InventoryManager-Objekt</param>
        /// <param name="idKnoten">Die ID des Knotens</param>
        /// <param name="idZiel">ID des Zielbauwerks</param>
        private static void SetIDZielKnoten(ref InventoryManager inventoryManager, int idKnoten, int idZiel)
        {
            KI.KnotenRow knotenRow = Knoten.Get(ref inventoryManager, idKnoten);
            // Same silent return as SetIDZielTransport when no node row is found.
            if (knotenRow == null) return;
            knotenRow.IDZiel = idZiel;
        }

        /// <summary>
        /// Setzt in der Transporttabelle die Werte, die der Transportgliedsparameter
        /// des MWB-Parameters entsprechen
        /// </summary>
        /// <param name="inventoryManager">Das InventoryManager-Objekt</param>
        /// <param name="rowMWB">Der Datensatz in der MWB-Tabelle, für den die Werte verwendet werden sollen</param>
        /// <param name="idStK">Die ID des Datensatzes in der Transport-Tabelle, der aktualisiert werden soll</param>
        private static void SetTransportForKanalstauvolumen(ref InventoryManager               inventoryManager,
                                                            KI.MischwasserbauwerkRow rowMWB, int idStK)
        {
            KI.TransportRow rowTransport = Transport.Get(ref inventoryManager, idStK);
            // If the transport row cannot be fetched, nothing is set and the transport keeps the
            // values it was created with.
            if (rowTransport == null) return;

            rowTransport.IDZiel = rowMWB.id;
            rowTransport.transporttyp = (int)TransporttypKind.Haltung;
            // The transport is marked as a Haltung in RetentionMitRueckstau mode and flagged as
            // rueckstaugefaehrdet.
            rowTransport.transportmodus = (int)TransportmodusKind.RetentionMitRueckstau;
            rowTransport.Rueckstaugefaehrdet = true;

            rowTransport.Profiltyp = rowMWB.Profiltyp;
            rowTransport.Profilhoehe = rowMWB.Profilhoehe;

            // Only for Profiltyp 0 does the width follow the height; other profile types keep
            // whatever width the new row has.
            if (rowTransport.Profiltyp == 0) rowTransport.Profilbreite = rowTransport.Profilhoehe;

            rowTransport.Laenge = rowMWB.Stauraumlaenge;
            // The structure's slope is divided by 10 and is not recomputed from the sole heights;
            // for example Gefaelle 5 gives Sohlgefaelle 0.5.
            rowTransport.Sohlgefaelle = rowMWB.Gefaelle / 10.0;
            rowTransport.SohlgefaelleBerechnen = false; 
            rowTransport.SohlhoeheEnde = rowMWB.SohlhoeheTiefpunkt;
            // Sohlhöhe am Anfang berechnen
            rowTransport.SohlhoeheAnfang = ((0.01 * rowTransport.Sohlgefaelle) * rowTransport.Laenge)
                + rowTransport.SohlhoeheEnde;
        }

    }

    /// <summary>
    /// Public Struktur zum Importieren von Muldenelementen.
    /// </summary>
    public class Kosim6Mulde
    { 
	    /// <summary>
	    /// Fields are filled by Read in column order and copied to the inventory row by PreInit;
	    /// the Steuer fields are switches compared with 1.
	    /// </summary>
	    private string Name;
	    private string NameZiel;
	    private string NameUeberlauf;
        private double Laenge;
	    private double Breite;
	    private double MaxEinstautiefe;
	    private double Boeschungsneigung;
	    private double NutzbaresMuldenvolumen;
	    private double KfWert;
	    private double NutzbareFeldkapazitaet;
	    private double Maechtigkeit;
	    private double Ueberlaufhoehe;
	    private double MaxUeberlauf;
	    private int SteuerMaxUeberlauf;
	    private double Anfangsvolumen;
	    private int SteuerVolKL;
	    private int SteuerVerKL;
	    private int SteuerUebKL;
	    
        // Geokoordinaten
        private double GKKRechts;
	    private double GKKHoch;

        // Systemkoordinaten
        private int SystemX;
        private int SystemY;

	    /// <summary>
	    /// Copied to the row's mNN column by PreInit.
	    /// </summary>
	    private double ZWert;
	    private int SteuerVersickerung;
	    private int SteuerUeberlauf;
	    /// <summary>
	    /// Read as a double but stored as an integer by PreInit, using Convert.ToInt32 rounding.
	    /// </summary>
	    private double BemessungsHaeufigkeitSoll;

        /// <summary>
        /// A static list separate from the structure list, with the same lifetime rules: shared by
        /// every instance and emptied only by ClearData.
        /// </summary>
        private static ArrayList data = new ArrayList();

        /// <summary>
        /// Indexer für this.data
        /// </summary>
        /// <param name="index">Index des Eintrags.</param>
        /// <returns>Gefiltere Datenreihe auf Basis des Indexes.</returns>
        public Kosim6Mulde this[int index]
        {
            get
            {
                // Same contract as the structure indexer: null outside 0..Count-1, append only at
                // Count, and a logged message for any other write.
                if ((index > -1) & (index < data.Count))
                {
                    return (Kosim6Mulde)data[index];
                }
                return null;
            }
            set
            {
                if ((index > -1) & (index < data.Count))
                {
                    data[index] = value;
                }
                else if (index == data.Count)
                {
                    data.Add(value);
                }
                else
                {
                    ImportProtokoll.SetMessage(
                        string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerMulde"), value.Name));
                }
            }
        }

        /// <summary>
        /// Löscht die statische Klassenvariable data.
        /// </summary>
        internal static void ClearData()
        {
            // Must be called between imports, or old records stay and are turned into rows again.
            data.Clear();
        }

        /// <summary>
        /// Liest alle Daten einer Mulde ein
        /// </summary>
        /// <param name="csv">CSVReader zum Einlesen der Kosim-4.xx-Datenbasis</param>
        public static void Read(ref CSVReader csv)
	    {
            // The read order defines the expected column layout; it differs from the structure
            // layout, for example there is no type column first.
            Kosim6Mulde mdl = new Kosim6Mulde();

            mdl.Name = csv.ReadString();
		    mdl.NameZiel = csv.ReadString();
		    mdl.NameUeberlauf = csv.ReadString();
		    mdl.Laenge = csv.ReadDouble();
		    mdl.Breite = csv.ReadDouble();
		    mdl.MaxEinstautiefe = csv.ReadDouble();
		    mdl.Boeschungsneigung = csv.ReadDouble();
		    mdl.NutzbaresMuldenvolumen = csv.ReadDouble();
		    mdl.KfWert = csv.ReadDouble();
		    mdl.NutzbareFeldkapazitaet = csv.ReadDouble();
		    mdl.Maechtigkeit = csv.ReadDouble();
		    mdl.Ueberlaufhoehe = csv.ReadDouble();
		    mdl.MaxUeberlauf = csv.ReadDouble();
		    mdl.SteuerMaxUeberlauf = csv.ReadInt32();
		    mdl.Anfangsvolumen = csv.ReadDouble();
		    mdl.SteuerVolKL = csv.ReadInt32();
		    mdl.SteuerVerKL = csv.ReadInt32();
            mdl.SteuerUebKL = csv.ReadInt32();
		    mdl.GKKRechts = csv.ReadDouble();
		    mdl.GKKHoch = csv.ReadDouble();
		    mdl.SystemX = csv.ReadInt32();
		    mdl.SystemY = csv.ReadInt32();
		    mdl.ZWert = csv.ReadDouble();
		    mdl.SteuerVersickerung =csv.ReadInt32();
		    mdl.SteuerUeberlauf =csv.ReadInt32();
		    mdl.BemessungsHaeufigkeitSoll = csv.ReadDouble();

            // Appends through the indexer, because the index equals data.Count.
            mdl[data.Count] = mdl;
        }

        /// <summary>
        /// Schreibt eine Datenzeile in die Datenbasis
        /// </summary>
        /// <param name="manager">Inventarimportverwaltung</param>
        public static void CreateTable(ref InventoryManager manager)
        {
            // Serves only as a handle to the static list.
            Kosim6Mulde item = new Kosim6Mulde();

            for (int i = 0; i < data.Count; i++)
            {
                // One row per parsed record, in list order, filled by PreInit and then given the
                // record's system coordinates.
                int id = Mulde.Create(ref manager, DatenKind.Kosimdaten);
                PreInit(ref manager, i, id);

                ImportKosim6Manager.TakeOverSystemcoordinates(
                    ref manager, id, item[i].SystemX, item[i].SystemY);
            }   
        }

        /// <summary>
        /// Initialisiert eine Datenzeile
        /// </summary>
        /// <param name="manager">Inventarimportverwaltung</param>
        /// <param name="index">Zeilenindex</param>
        /// <param name="id">ID des zu füllenden Datensatzes</param>
        private static void PreInit(ref InventoryManager manager, int index, int id)
	    {
            Kosim6Mulde item = new Kosim6Mulde();
            // IDZiel and IDUeberlauf are set to 0 here and are resolved by name later in
            // FindAndSet.
            KI.MuldeRow row = Mulde.Get(ref manager, id);

            row.Bezeichnung = item[index].Name;
            row.Beschreibung = "";

			row.IDZiel = 0;
			row.IDUeberlauf = 0;
			row.Laenge = item[index].Laenge;
			row.Breite = item[index].Breite;
			row.MaxEinstautiefe = item[index].MaxEinstautiefe;
			row.Boeschungsneigung = item[index].Boeschungsneigung;
			row.NutzbaresMuldenvolumen = item[index].NutzbaresMuldenvolumen;

			// Scales the file value by 10^-6, for example 50 becomes 0.00005.
			row.KfWert = item[index].KfWert *  Math.Pow(10.0, -6.0); // [m/s]
			row.NutzbareFeldkapazitaet = item[index].NutzbareFeldkapazitaet;
			row.Maechtigkeit = item[index].Maechtigkeit;
			row.Ueberlaufhoehe = item[index].Ueberlaufhoehe;
			row.MaxUeberlauf = item[index].MaxUeberlauf;
			row.TypMaxUeberlauf = item[index].SteuerMaxUeberlauf;
			row.Anfangsvolumen = item[index].Anfangsvolumen;

			//...de definierte VKL
			if(item[index].SteuerVolKL == 1)
			{
				row.VolumenkennlinieBenDef = true;
			}
			else
			{
				row.VolumenkennlinieBenDef = false;
			}

			//...de definierte VerKL
			if(item[index].SteuerVerKL == 1)
			{
				row.VersickerungskennlinieBenDef = true;
			}
			else
			{
				row.VersickerungskennlinieBenDef = false;
			}
			//...de definierte ÜKL
			if(item[index].SteuerUebKL == 1)
			{
				row.UeberlaufkennlinieBenDef = true;
			}
			else
			{
				row.UeberlaufkennlinieBenDef = false;
			}

			// Versickerungganglinie
			if (item[index].SteuerVersickerung == 1)
			{
				row.GanglinieVersickerung = true;
                // Raises the manager-wide hydrograph output flag; neither this nor the Ueberlauf
                // branch ever lowers it.
                ImportKosim6Manager.bGanglinienausgabe = true;
			}
			else
			{
                row.GanglinieVersickerung = false;
			}

			// Überlaufganglinie
			if (item[index].SteuerUeberlauf == 1)
			{				
                row.GanglinieUeberlauf = true;
                ImportKosim6Manager.bGanglinienausgabe = true;
			} 
			else
			{
                row.GanglinieUeberlauf = false;
			}
			// Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2
			// and 3.5 becomes 4; values outside the Int32 range throw an OverflowException.
			row.BemessungshaeufigkeitSoll = Convert.ToInt32(item[index].BemessungsHaeufigkeitSoll);

			row.GKKRechts = item[index].GKKRechts;
			row.GKKHoch = item[index].GKKHoch;
			row.mNN = item[index].ZWert;
        }

        /// <summary>
        /// FindAndSet-Methode zur Bestimmung der zusammengehörenden ID-Nummern
        /// </summary>
        /// <param name="manager">Das InventoryManager-Objekt des WSS-Systems</param>
        public static void FindAndSet(ref InventoryManager manager)
	    {
            // Used only to read the static records through the indexer.
            Kosim6Mulde mdl = new Kosim6Mulde();
            int index;

            // Every Mulde row in the data set is checked against the parsed names; rows with no
            // match keep their IDs and get no curves.
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.MuldeRow muldeRow in manager.dsKosimInventory.Mulde.Rows)
            {
                // Same name matching as for the structures: an unmatched row is skipped.
                for (index = 0; index < data.Count; index++)
                {
                    if (muldeRow.Bezeichnung == mdl[index].Name) break;
                }
                if (index == data.Count) continue;

                // Both target names go to FindIDZiel with false, the same way as for the
                // structures.
                muldeRow.IDZiel = ImportKosim6Manager.FindIDZiel(ref manager, mdl[index].NameZiel, false);
                muldeRow.IDUeberlauf = ImportKosim6Manager.FindIDZiel(ref manager, mdl[index].NameUeberlauf, false);

                // Flags come from PreInit, so curves are created only for rows that CreateTable
                // filled in this run.
                if (muldeRow.VolumenkennlinieBenDef)
                {
                    Kosim6Kennlinie.Create(muldeRow.Bezeichnung, muldeRow.id, KennlinienartKind.Volumen, ref manager);
                }
                if (muldeRow.VersickerungskennlinieBenDef)
                {
                    Kosim6Kennlinie.Create(muldeRow.Bezeichnung, muldeRow.id, KennlinienartKind.Versickerung, ref manager);
                }
                if (muldeRow.UeberlaufkennlinieBenDef)
                {
                    Kosim6Kennlinie.Create(muldeRow.Bezeichnung, muldeRow.id, KennlinienartKind.Ueberlauf, ref manager);
                }
            }
        }
    }

    /// <summary>
    /// Public Struktur zum Importieren von Projektdaten.
    /// </summary>
    public class Kosim6Projektdaten
    { 
	    /// <summary>
	    /// All six values are plain strings copied one to one into the project row by Init.
	    /// </summary>
	    private string ProjektName1;
	    private string ProjektName2;
	    private string AuftraggeberZeile1;
	    private string AuftraggeberZeile2;
	    private string Info1;
	    private string Info2;

        /// <summary>
        /// Static list shared by every instance, like those of the other two importer classes.
        /// </summary>
        private static ArrayList data = new ArrayList();

        /// <summary>
        /// Indexer für this.data
        /// </summary>
        /// <param name="index">Index des Eintrags.</param>
        /// <returns>Gefiltere Datenreihe auf Basis des Indexes.</returns>
        public Kosim6Projektdaten this[int index]
        {
            get
            {
                // Same contract as the other indexers, but its error message carries no name.
                if ((index > -1) & (index < data.Count))
                {
                    return (Kosim6Projektdaten)data[index];
                }
                return null;
            }
            set
            {
                if ((index > -1) & (index < data.Count))
                {
                    data[index] = value;
                }
                else if (index == data.Count)
                {
                    data.Add(value);
                }
                else
                {
                    ImportProtokoll.SetMessage(ImportKosim6Manager.rmStr.GetString("excIndexerProjekt"));
                }
            }
        }

        /// <summary>
        /// Löscht die statische Klassenvariable data.
        /// </summary>
        internal static void ClearData()
        {
            // Clears records from an earlier import so SetRow does not write them again.
            data.Clear();
        }

        /// <summary>
        /// Liest alle Projektdaten ein
        /// </summary>
        /// <param name="csv">CSVReader zum Einlesen der Kosim-4.xx-Datenbasis</param>
        public static void Read(ref CSVReader csv)
	    {
            Kosim6Projektdaten dat = new Kosim6Projektdaten();

            // Six string columns read in this fixed order.
            dat.ProjektName1 = csv.ReadString();
		    dat.ProjektName2 = csv.ReadString();
		    dat.AuftraggeberZeile1 = csv.ReadString();
		    dat.AuftraggeberZeile2 = csv.ReadString();
		    dat.Info1 = csv.ReadString();
		    dat.Info2 = csv.ReadString();

            // Appends through the indexer, because the index equals data.Count.
            dat[data.Count] = dat;
        }

        /// <summary>
        /// Schreibt eine Datenzeile in die Datenbasis
        /// </summary>
        /// <param name="manager">Inventarimportverwaltung</param>
        public static void SetRow(ref InventoryManager manager)
        {
            // Only a handle to the static list.
            Kosim6Projektdaten item = new Kosim6Projektdaten();

            for (int i = 0; i < data.Count; i++)
            {
                // Projektdaten.Get takes no index, so which row each stored record is written into
                // depends on Get alone.
                KI.ProjektdatenRow row = Projektdaten.Get(ref manager);
                Init(ref row, i);
            } 
        }

        /// <summary>
        /// Initialisiert eine Datenzeile
        /// </summary>
        /// <param name="row">Zu initialisierende Datenzeile</param>
        /// <param name="index">Zeilenindex</param>
        private static void Init(ref KI.ProjektdatenRow row, int index)
	    {
            // Default-Werte
            Kosim6Projektdaten item = new Kosim6Projektdaten();

            // Each column is overwritten with the stored text, including null or empty values.
            row.Projekt1 = item[index].ProjektName1;
			row.Projekt2 = item[index].ProjektName2;
			row.Auftraggeber1 = item[index].AuftraggeberZeile1;
			row.Auftraggeber2 = item[index].AuftraggeberZeile2;
			row.Info1 = item[index].Info1;
			row.Info2 = item[index].Info2;
        }
    }
}

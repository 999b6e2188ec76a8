/*
 * Moves treatment-plant inventory records between the typed KosimProcess dataset and three outside
 * forms: CSV records, a ProcessWriter text export and a binary stream. Each plant is one
 * KlaeranlageBestand row plus one KlaeranlageBestandSG row per substance quantity, and the two are
 * linked by Simulationstyp, IDRechenlauf and ID. Readers first give a new row defaults through
 * RowInit or RowInitSG, then overwrite its fields in stream order, and derive names from the IDs
 * through KosimSystem and Stoffgroessen lookups on the same dataset. Writers select rows with
 * filter expressions and put each plant's substance values right after its own fields, so the
 * field order of readers and writers has to stay matched. The static count and mode queries at the
 * end answer filtered questions about the inventory table.
 */
using System;
using System.Data;

using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Every member used for reading and writing is static, so no instance state is involved in
	/// these conversions.
	/// </summary>
	public class KlaeranlageBestand : KosimObjekt
	{
	
		public KlaeranlageBestand()
		{
		}
		/// <summary>
		/// interne Routine: Dataset-Row initialisieren
		/// </summary>
		private static void RowInit(ref KosimProcess.KlaeranlageBestandRow row)
		{
			// Sets a value in every column before any field is read, so no column is left unset
			// when the row is added. Order starts at -1 and is later replaced by
			// KosimSystem.GetOrder.
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Order = -1;
			row.Bezeichnung = "";
			row.Beschreibung = "";
			row.Qmax = 0;
			row.Modus = 0;
			row.IDZiel = 0;
			row.Ziel = "";
			row.GKKRechts = 0;
			row.GKKHoch = 0;
			row.mNN = 0;
		}
		/// <summary>
		/// interne Routine: Dataset-Row initialisieren
		/// </summary>
		private static void RowInitSG(ref KosimProcess.KlaeranlageBestandSGRow row)
		{
			// Gives the substance row the same full set of defaults; the name stays empty until
			// the Stoffgroessen lookup fills it.
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";
			row.Abbauleistung = 0;
			row.Mindestkonzentration = 0;
		}

		/// <summary>
		/// CSV-Schnittstelle: einlesen Kläranlage Bestand
		/// </summary>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			// Neue Row hinzufügen
			KosimProcess.KlaeranlageBestandRow row = dsKosimProcess.KlaeranlageBestand.NewKlaeranlageBestandRow();

			//Daten einlesen
			KlaeranlageBestand.RowInit(ref row);
			// The CSV record supplies, in this order, Simulationstyp, IDRechenlauf, ID, IDZiel,
			// Qmax, Modus, GKKRechts, GKKHoch and mNN. Order, Bezeichnung, Beschreibung and Ziel
			// are not read but derived from the IDs.
			row.Simulationstyp = csv.ReadInt32();
			row.IDRechenlauf = csv.ReadInt32();
			row.ID = csv.ReadInt32();
			// Sort position, name and description come from system data keyed by the plant ID, not
			// from the CSV line.
			row.Order = KosimSystem.GetOrder(row.ID);
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			row.IDZiel = csv.ReadInt32();
			// The target name is resolved with the same lookup as the plant's own name, using
			// IDZiel instead of ID.
			row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
			row.Qmax = csv.ReadSingle();
			row.Modus = csv.ReadInt32();
			row.GKKRechts = csv.ReadSingle();
			row.GKKHoch = csv.ReadSingle();
			row.mNN = csv.ReadSingle();

			// ROW anhängen
			dsKosimProcess.KlaeranlageBestand.AddKlaeranlageBestandRow(row);
		}
		/// <summary>
		/// CSV-Schnittstelle: einlesen Kläranlage Bestand (Stoffgrößen)
		/// </summary>
		public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			//Daten einlesen
			int iSimtyp = csv.ReadInt32();
			// The substance record starts with four integers: simulation type, run, plant ID and
			// the number of value pairs that follow.
			int iRL = csv.ReadInt32();
			int iID = csv.ReadInt32();
			// Each pair is two floats. With iSGAnzahl = 3 the loop reads six floats and adds rows
			// for positions 1, 2 and 3; zero or a negative count adds no rows.
			int iSGAnzahl = csv.ReadInt32();

			// Stoffgrößen einlesen
			for (int S=1; S <= iSGAnzahl; S++)
			{
				// Neue Row hinzufügen
				KosimProcess.KlaeranlageBestandSGRow rowSG = dsKosimProcess.KlaeranlageBestandSG.NewKlaeranlageBestandSGRow();
			
				//Daten einlesen
				KlaeranlageBestand.RowInitSG(ref rowSG);
				rowSG.Simulationstyp = iSimtyp;
				rowSG.IDRechenlauf = iRL;
				rowSG.ID = iID;
				// S is a 1-based position that is mapped to the real substance ID of this
				// simulation type, so the pairs must appear in that position order.
				rowSG.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, S, (Simulationstyp)iSimtyp);
				rowSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSG.IDStoffgroesse, (Simulationstyp)rowSG.Simulationstyp);
				rowSG.Abbauleistung = csv.ReadSingle();
				rowSG.Mindestkonzentration = csv.ReadSingle();

				// ROW anhängen
				dsKosimProcess.KlaeranlageBestandSG.AddKlaeranlageBestandSGRow(rowSG);
			}
		}
		/// <summary>
		/// CSV-Schnittstelle: schreiben Kläranlage Bestand
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw )
		{
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "IDRechenlauf";
            // Rows come sorted by IDRechenlauf, which keeps the plants of one run next to each
            // other in the output.
            DataRow[] bestandRows = dsKosimProcess.KlaeranlageBestand.Select(filter, sort, DataViewRowState.CurrentRows);

            // The header is written lazily before the first data line. When no row matches,
            // nothing is written, not even the header.
            bool bHeader = true;
            foreach (KosimProcess.KlaeranlageBestandRow bestandRow in bestandRows)
            {
                if (bHeader == true)
                {
                    // The header repeats the substance block once per substance of this simulation
                    // type. With 4 substances it has 13 base titles plus 4 × 5 substance titles.
                    int iAnzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iAnzahlSG);
                    bHeader = false;
                }

				pw.Write(ProcessManager.rmStr.GetString("KLA_Bestand"));
                pw.Write(bestandRow.Simulationstyp);
                pw.Write(bestandRow.IDRechenlauf);
                pw.Write(bestandRow.ID);
				pw.Write(bestandRow.Bezeichnung);
				pw.Write(bestandRow.Beschreibung);
				pw.Write(bestandRow.Qmax);
				pw.Write(bestandRow.Modus);
				pw.Write(bestandRow.IDZiel);
				pw.Write(bestandRow.Ziel);
				pw.Write(bestandRow.GKKRechts);
				pw.Write(bestandRow.GKKHoch);
				pw.Write(bestandRow.mNN);
                
                // The substance blocks go onto the same line before NextLine, so each line is the
                // 13 base fields followed by one block per stored substance row of this plant and
                // run.
                WriteSG(ref dsKosimProcess, simtype,  ref pw, bestandRow.ID, bestandRow.IDRechenlauf);

				pw.NextLine();
			}
		}
		/// <summary>
		/// CSV-Schnittstelle: schreiben Header
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl )
		{
			// These 13 titles, read from resources, follow the order of the values written in
			// Write.
			pw.Write(ProcessManager.rmStr.GetString("KLA_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_ID"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_Beschreibung"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_Qmax"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_Modus"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_IDZiel"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_Ziel"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_GKKRechts"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_GKKHoch"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_mNN"));
			for (int sgAnz=0; sgAnz < sgAnzahl; sgAnz++)
			{
				WriteHeaderSG(ref pw);
			}
			pw.NextLine();
			
		}
		/// <summary>
		/// CSV-Schnittstelle: schreiben Kläranlage Bestand (Stoffgrößen)
		/// </summary>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype,  ref ProcessWriter pw, int id, int rl )
		{
			// Selects the substance rows of exactly one plant in one run and simulation type.
			string filter = "(IDRechenlauf = '" + rl.ToString() + "')";
			filter += " AND (ID = '" + id.ToString() + "')";
			filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			// Every selected row has the same ID, so this sort does not order the substances among
			// themselves.
			string sort = "ID";
			DataRow[] sgRows = dsKosimProcess.KlaeranlageBestandSG.Select(filter, sort, DataViewRowState.CurrentRows);

            foreach (KosimProcess.KlaeranlageBestandSGRow sgRow in sgRows)
            {
                // Each block repeats the plant ID before the four substance fields, which gives
                // the five columns titled by WriteHeaderSG.
                pw.Write(sgRow.ID);
                pw.Write(sgRow.IDStoffgroesse);
                pw.Write(sgRow.Stoffgroesse);
                pw.Write(sgRow.Abbauleistung);
                pw.Write(sgRow.Mindestkonzentration);
            }
		}
		/// <summary>
		/// CSV-Schnittstelle: schreiben Header
		/// </summary>
		private static void WriteHeaderSG(ref ProcessWriter pw )
		{
            // Five titles per substance block, in the order WriteSG writes the values.
            pw.Write(ProcessManager.rmStr.GetString("KLA_ID"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_Abbauleistung"));
			pw.Write(ProcessManager.rmStr.GetString("KLA_Mindestkonzentration"));
		}

		public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess,  ref ProcessManager manager, bool withHeader)
		{

		
		}
		/// <summary>
		/// CSV-Schnittstelle: schreiben Header
		/// </summary>
		private static void WriteHeader(ref CSVWriter csv)
		{
		
		}

		/// <summary>
		/// BIN-Schnittstelle: einlesen Kläranlage Bestand
		/// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{
			
			//Daten einlesen
			KosimProcess.KlaeranlageBestandRow row = dsKosimProcess.KlaeranlageBestand.NewKlaeranlageBestandRow();
			// Simulation type and run come from the parameters; the stream supplies only ID,
			// IDZiel, Qmax, Modus, GKKRechts, GKKHoch and mNN (int, int, float, int, float, float,
			// float, 28 bytes with BinaryReader). After that, ReadBinSG reads anzahlSG × 8 bytes
			// of substance values.
			KlaeranlageBestand.RowInit(ref row);
			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			// The fields are read in the order WriteBin writes them after its type code and key
			// separator; neither of those two values is read here.
			row.ID = bin.ReadInt32();
			row.Order = KosimSystem.GetOrder(row.ID);
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			row.IDZiel = bin.ReadInt32();
			row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
			row.Qmax = bin.ReadSingle();
			row.Modus = bin.ReadInt32();
			row.GKKRechts = bin.ReadSingle();
			row.GKKHoch = bin.ReadSingle();
			// The row is added before its substance rows are read, with the ID and simulation type
			// that were just set.
			row.mNN = bin.ReadSingle();
			
			// Row anhängen
			dsKosimProcess.KlaeranlageBestand.AddKlaeranlageBestandRow(row);

			//Stoffgrößen einlesen
			KlaeranlageBestand.ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);

		}
		/// <summary>
		/// BIN-Schnittstelle: einlesen Kläranlage Bestand (Stoffgrößen)
		/// </summary>
		public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
		{
			// Stoffgrößen einlesen
			for (int S=1; S <= anzahlSG; S++)
			{
				// Neue Row hinzufügen
				KosimProcess.KlaeranlageBestandSGRow rowSG = dsKosimProcess.KlaeranlageBestandSG.NewKlaeranlageBestandSGRow();
			
				//Daten einlesen
				KlaeranlageBestand.RowInitSG(ref rowSG);
				// Works like ReadSG, but the pair count comes from the caller rather than the
				// stream, because WriteBinSG writes no count.
				rowSG.Simulationstyp = iSimtyp;
				rowSG.IDRechenlauf = rechenlaufnr;
				rowSG.ID = id;
				rowSG.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, S, (Simulationstyp)iSimtyp);
				rowSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSG.IDStoffgroesse, (Simulationstyp)rowSG.Simulationstyp);
				rowSG.Abbauleistung = bin.ReadSingle();
				rowSG.Mindestkonzentration = bin.ReadSingle();

				// ROW anhängen
				dsKosimProcess.KlaeranlageBestandSG.AddKlaeranlageBestandSGRow(rowSG);
			}
		}
		/// <summary>
		/// BIN-Schnittstelle: schreiben Kläranlage Bestand
		/// </summary>
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
		{

			// The key separator written into each record is always 0.
			int iKeySeparator = 0;
			string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			string sort = "ID";
			// Unlike the CSV export, the binary export covers a single run and orders the plants
			// by ID.
			DataView dViewKBestand = new DataView(dsKosimProcess.KlaeranlageBestand, filter, sort, DataViewRowState.CurrentRows);

			// Each record is the type code 3038, the key separator, seven plant fields and then
			// two floats per substance. The stream positions before and after each record are
			// stored in BINManager's static fields, and each record overwrites them.
			foreach (DataRowView kBestand in dViewKBestand)
			{
				
				// Startposition des Datensatzes 
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;

				// Typ
				bin.Write(3038);

				// Keyseparator
				bin.Write(iKeySeparator);
                
				//Daten 
				bin.Write((int)kBestand["ID"]);
				// The casts need the columns to hold int and float values exactly; a boxed value
				// of any other type fails to unbox.
				bin.Write((int)kBestand["IDZiel"]);
				bin.Write((float)kBestand["Qmax"]);
				bin.Write((int)kBestand["Modus"]);
				bin.Write((float)kBestand["GKKRechts"]);
				bin.Write((float)kBestand["GKKHoch"]);
				bin.Write((float)kBestand["mNN"]);

				// The substance values follow the plant fields with no count in front, so a reader
				// has to know the substance count beforehand.
				WriteBinSG(ref bin, ref dsKosimProcess, (int)kBestand["IDRechenlauf"], (int)kBestand["ID"], simtype);

				// Endposition des Datensatzes
				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;

			}
		}
		/// <summary>
		/// BIN-Schnittstelle: schreiben Kläranlage Bestand (Stoffgrößen)
		/// </summary>
		public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
		{
			// Same selection as WriteSG: one plant, one run, one simulation type.
			string filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
			filter += " AND (ID = '" + id.ToString() + "')";
			filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort = "ID";
			DataView dViewKBestandSG = new DataView(dsKosimProcess.KlaeranlageBestandSG, filter, sort, DataViewRowState.CurrentRows);

			foreach (DataRowView kBestandSG in dViewKBestandSG)
			{
				
				//Daten
				bin.Write((float)kBestandSG["Abbauleistung"]);
				bin.Write((float)kBestandSG["Mindestkonzentration"]);
			}
		}

		/// <summary>
		/// gibt die Anzahl elemente zurück
		/// </summary>
		public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
		{
			// Count holen
			string filter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
			filter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";

			// DataView erzeugen
			DataView dView = new DataView(dsKosimProcess.KlaeranlageBestand, filter, null, DataViewRowState.CurrentRows);
			// Number of plants of one run and simulation type.
			return dView.Count;
		}
		
		/// <summary>
		/// gibt die Anzahl elemente zurück
		/// </summary>
		public static int GetDSCountGesim(DataTable tab, Simulationstyp sSimtype, int iRL = 0)
		{
			// Count holen
			string filter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
			// Counts rows of any table that has Simulationstyp and Modus columns. The filter has
			// no run condition, so rows of every IDRechenlauf are counted.
			filter += string.Format(" AND (Modus = '{0}')", (int)KlaeranlagenmodusKind.GESIM);

			// DataView erzeugen
            DataView dView = new DataView(tab, filter, null, DataViewRowState.CurrentRows);			
            return dView.Count;
		}

		/// <summary>
		/// gibt die Anzahl von Kläranlagen zurück, die keine geschlossene Anlage sind
		/// 0: geschlossene Anlage
		/// x: Kanalisation
		/// </summary>
		public static int GetDSCountKeinAbbau(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
		{
			// Count holen
			string filter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
			filter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			// Counts plants whose Modus is greater than the value of KeinStoffabbau, within one
			// run and simulation type.
			filter += string.Format(" AND (Modus > '{0}')", (int)KlaeranlagenmodusKind.KeinStoffabbau);

			// DataView erzeugen
			DataView dView = new DataView(dsKosimProcess.KlaeranlageBestand, filter, null, DataViewRowState.CurrentRows);
			return dView.Count;
		}


		public static bool IsModus(KosimProcess dsKosimProcess, string Name, Simulationstyp sSimtype, int iRL, KlaeranlagenmodusKind modus)
		{
			// A null name becomes empty, and single quotes are doubled so the name is a valid
			// string literal in the filter expression.
			string filter = string.Format("(Simulationstyp = {0}) AND (IDRechenlauf = {1}) AND (Bezeichnung = '{2}')", (int)sSimtype, iRL, (Name ?? "").Replace("'", "''"));
			DataRow[] rows = dsKosimProcess.KlaeranlageBestand.Select(filter);
			// Only the first row with that name is checked; when no row matches, the result is
			// false.
			if (rows.Length != 0 && ((KosimProcess.KlaeranlageBestandRow)rows[0]).Modus == (int)modus)
				return true;

			return false;
		}

	}
}

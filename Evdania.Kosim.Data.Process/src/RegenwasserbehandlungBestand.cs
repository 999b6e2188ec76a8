/*
 * Moves records of the RegenwasserbehandlungBestand table, and their per-Stoffgroesse child rows
 * in RegenwasserbehandlungBestandSG, between the KosimProcess dataset and three formats: CSV
 * input, a text export through ProcessWriter, and a binary stream. A parent row and its child rows
 * share the key Simulationstyp, IDRechenlauf and ID, and the readers add the parent first and then
 * the children. The writers put the parent's fields first and its child values right after them in
 * the same record. ReadBin and WriteBin must keep the same field order. Lookup helpers count,
 * fetch or update parent rows by the same key.
 */
using System;
using Evdania.Kosim.Data.Inventory;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Holds only static methods; the constructor is empty and no instance state is used.
	/// </summary>
	public class RegenwasserbehandlungBestand : KosimObjekt
	{
		public RegenwasserbehandlungBestand()
		{
		}
		#region RowInit
		/// <summary>
		/// Gives every listed column a defined starting value before the readers fill it, so a
		/// column a reader does not set keeps these values. Order starts at -1, and IDs and numbers
		/// start at 0.
		/// </summary>
		private static void RowInit(ref KosimProcess.RegenwasserbehandlungBestandRow row)
		{
			row.Simulationstyp = (int)Simulationstyp.SIMULATIONSTYP_NICHT_DEFINIERT;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Order = -1;
			row.Bezeichnung = "";
			row.Beschreibung = "";

			row.IDZiel = 0;
			row.Ziel = "";
			row.IDBeckenueberlauf = 0;
			row.Beckenueberlauf = "";
			row.IDKlaerueberlauf = 0;
			row.Klaerueberlauf = "";
			row.TypUeberlauf = (int)UeberlaufTyp.unbekannt;

			row.Einstauhoehe = 0f;
			row.Vvorh = 0f;
			row.Filterflaeche = 0f;
			row.Qdrmax = 0f;
			row.Te = 0f;
			row.QKuemax = 0f;
			row.QBuemax = 0f;

			row.VolKLBenDef = false;
			row.DroKLBenDef = false;
			row.BUebKLBenDef = false;
			row.KUebKLBenDef = false;

			row.GKKRechts = 0f;
			row.GKKHoch = 0f;
			row.mNN = 0f;
		}
		#endregion

		#region RowInitSG
		/// <summary>
		/// Sets defaults for a child row; the caller then sets the key columns and the two rate
		/// values.
		/// </summary>
		private static void RowInitSG(ref KosimProcess.RegenwasserbehandlungBestandSGRow row)
		{
			row.Simulationstyp = (int)Simulationstyp.SIMULATIONSTYP_NICHT_DEFINIERT;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";
			row.Abbauleistung = 0f;
			row.Mindestkonzentration = 0f;
		}
		#endregion

		#region Read
		/// <summary>
		/// Builds one parent row from the current CSV record. The fields are read in a fixed order,
		/// so the column order in the file must match the order of the ReadInt32, ReadSingle and
		/// ReadBoolean calls below.
		/// </summary>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			KosimProcess.RegenwasserbehandlungBestandRow row = dsKosimProcess.RegenwasserbehandlungBestand.NewRegenwasserbehandlungBestandRow();
			RowInit(ref row);

			row.Simulationstyp = csv.ReadInt32();
			row.IDRechenlauf = csv.ReadInt32();
			row.ID = csv.ReadInt32();
			// Order, Bezeichnung and Beschreibung are not read from the CSV. They are looked up by
			// ID in KosimSystem, so the matching system entries must already be in dsKosimProcess.
			row.Order = KosimSystem.GetOrder(row.ID);
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);

			// Each referenced element is stored both as an ID from the file and as a name looked
			// up from that ID at read time.
			row.IDZiel = csv.ReadInt32();
			row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
			row.IDBeckenueberlauf = csv.ReadInt32();
			row.Beckenueberlauf = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDBeckenueberlauf);
			row.IDKlaerueberlauf = csv.ReadInt32();
			row.Klaerueberlauf = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDKlaerueberlauf);
			row.TypUeberlauf = csv.ReadInt32();

			row.Einstauhoehe = csv.ReadSingle();
			row.Vvorh = csv.ReadSingle();

			float hframe = 2 * row.HoeheRetRaum * row.Boeschungsneigung;
			row.Filterflaeche = (row.Laenge - hframe) * (row.Breite - hframe);

			row.Qdrmax = csv.ReadSingle();
			row.Te = csv.ReadSingle();
			row.QKuemax = csv.ReadSingle();
			row.QBuemax = csv.ReadSingle();

			row.VolKLBenDef = csv.ReadBoolean();
			row.DroKLBenDef = csv.ReadBoolean();
			row.BUebKLBenDef = csv.ReadBoolean();
			row.KUebKLBenDef = csv.ReadBoolean();

			row.GKKRechts = csv.ReadSingle();
			row.GKKHoch = csv.ReadSingle();
			row.mNN = csv.ReadSingle();

			// The row enters the table only after every field is set, so a read failure partway
			// through leaves the table unchanged.
			dsKosimProcess.RegenwasserbehandlungBestand.AddRegenwasserbehandlungBestandRow(row);

		}
		#endregion
		#region ReadSG
		/// <summary>
		/// Reads one child record: four integers (simulation type, run, parent ID, count) followed
		/// by count pairs of Abbauleistung and Mindestkonzentration. A count of zero or less adds
		/// no rows.
		/// </summary>
		public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			int isimtyp = csv.ReadInt32();
			int irl = csv.ReadInt32();
			int id = csv.ReadInt32();
			int anzahl = csv.ReadInt32();

			// The loop index starts at 1 because it is passed to Stoffgroessen.GetID as a
			// position. The i-th pair in the file belongs to the i-th Stoffgroesse of that
			// simulation type.
			for (int i = 1; i <= anzahl; i++)
			{
				KosimProcess.RegenwasserbehandlungBestandSGRow row = dsKosimProcess.RegenwasserbehandlungBestandSG.NewRegenwasserbehandlungBestandSGRow();
				RowInitSG(ref row);

				row.Simulationstyp = isimtyp;
				row.IDRechenlauf = irl;
				row.ID = id;
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)isimtyp);
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.Abbauleistung = csv.ReadSingle();
				row.Mindestkonzentration = csv.ReadSingle();

				dsKosimProcess.RegenwasserbehandlungBestandSG.AddRegenwasserbehandlungBestandSGRow(row);
			}
		}
		#endregion

		#region Write
		/// <summary>
		/// Writes every parent row of one simulation type as a text line, sorted by IDRechenlauf. A
		/// header line is written only when at least one row matches.
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort = "IDRechenlauf";
			System.Data.DataRow[] rws = dsKosimProcess.RegenwasserbehandlungBestand.Select(filter, sort);
			bool isFirstRun = true;
			foreach (KosimProcess.RegenwasserbehandlungBestandRow row in rws)
			{
				// The header is written once, before the first data line, so an empty selection
				// produces no output at all.
				if (isFirstRun)
				{
					// The header repeats the child columns once per Stoffgroesse defined for this
					// simulation type. For example, 3 Stoffgroessen give 3 blocks of 5 child
					// column titles.
					int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					WriteHeader(ref pw, sgAnzahl);
					isFirstRun = false;
				}

				// Each line starts with a localized type label, which fills the column titled by
				// RWB_Typ in the header.
				pw.Write(ProcessManager.rmStr.GetString("RWB_Bestand"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Bezeichnung);
				pw.Write(row.Beschreibung);

				pw.Write(row.IDZiel);
				pw.Write(row.Ziel);
				pw.Write(row.IDBeckenueberlauf);
				pw.Write(row.Beckenueberlauf);
				pw.Write(row.IDKlaerueberlauf);
				pw.Write(row.Klaerueberlauf);
				pw.Write(row.TypUeberlauf);
				pw.Write(row.Einstauhoehe);
				pw.Write(row.Vvorh);
				pw.Write(row.Filterflaeche);
				pw.Write(row.Qdrmax);
				pw.Write(row.Te);
				pw.Write(row.QKuemax);
				pw.Write(row.QBuemax);
				pw.Write(row.VolKLBenDef);
				pw.Write(row.DroKLBenDef);
				pw.Write(row.BUebKLBenDef);
				pw.Write(row.KUebKLBenDef);
				pw.Write(row.GKKRechts);
				pw.Write(row.GKKHoch);
				pw.Write(row.mNN);

				// The child values go on the same line as the parent fields, before NextLine ends
				// it.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);

				pw.NextLine();
			}
		}
		#region WriteHeader
		/// <summary>
		/// Writes the title line. Column titles come from the ProcessManager.rmStr resource
		/// strings, in the same order that Write emits the fields, followed by sgAnzahl child
		/// blocks.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("RWB_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_ID"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Beschreibung"));

			pw.Write(ProcessManager.rmStr.GetString("RWB_IDZiel"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Ziel"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_IDBeckenueberlauf"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Beckenueberlauf"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_IDKlaerueberlauf"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Klaerueberlauf"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_TypUeberlauf"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Einstauhoehe"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Vvorh"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Filterflaeche"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Qdrmax"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Te"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_QKuemax"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_QBuemax"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_VolKLBenDef"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_DroKLBenDef"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_BUebKLBenDef"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_KUebKLBenDef"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_GKKRechts"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_GKKHoch"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_mNN"));

			// With sgAnzahl of zero, only the parent titles are written before the line break.
			for (int i = 0; i < sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}
			pw.NextLine();
		}

		#endregion
		#region WriteSG
		/// <summary>
		/// Appends the five child columns of one parent, selected by run, ID and simulation type.
		/// It does not end the line, so the caller calls NextLine afterwards.
		/// </summary>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
		{
			string filter = "(IDRechenlauf = '" + rl.ToString() + "')";
			filter += " AND (ID = '" + id.ToString() + "')";
			filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort = "ID";
			foreach (KosimProcess.RegenwasserbehandlungBestandSGRow row in dsKosimProcess.RegenwasserbehandlungBestandSG.Select(filter, sort))
			{
				pw.Write(row.ID);
				pw.Write(row.IDStoffgroesse);
				pw.Write(row.Stoffgroesse);
				pw.Write(row.Abbauleistung);
				pw.Write(row.Mindestkonzentration);
			}
		}
		#endregion
		#region WriteHeaderSG
		/// <summary>
		/// Writes the five child titles in the same order as the five values that WriteSG writes.
		/// </summary>
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("RWB_ID"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Abbauleistung"));
			pw.Write(ProcessManager.rmStr.GetString("RWB_Mindestkonzentration"));
		}
		#endregion
		#endregion

		#region ReadBin
		/// <summary>
		/// Reads one parent record and its child rows from the binary stream. Reading starts at the
		/// ID field, and the simulation type and run number come from the parameters. The Typ and
		/// Subtyp values that WriteBin writes before the ID are not read here.
		/// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref ProcessManager manager, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{
			KosimProcess.RegenwasserbehandlungBestandRow row = manager.dsKosimProcess.RegenwasserbehandlungBestand.NewRegenwasserbehandlungBestandRow();
			RowInit(ref row);

			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			// From here on, the order and the types of the reads must match WriteBin field by
			// field. A missing or extra read shifts every later value.
			row.ID = bin.ReadInt32();
			row.Order = KosimSystem.GetOrder(row.ID);
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref manager.dsKosimProcess, row.ID);
			row.Beschreibung = KosimSystem.GetBeschreibung(ref manager.dsKosimProcess, row.ID);

			row.IDZiel = bin.ReadInt32();
			row.Ziel = KosimSystem.GetBezeichnung(ref manager.dsKosimProcess, row.IDZiel);
			row.IDBeckenueberlauf = bin.ReadInt32();
			row.Beckenueberlauf = KosimSystem.GetBezeichnung(ref manager.dsKosimProcess, row.IDBeckenueberlauf);
			row.IDKlaerueberlauf = bin.ReadInt32();
			row.Klaerueberlauf = KosimSystem.GetBezeichnung(ref manager.dsKosimProcess, row.IDKlaerueberlauf);
			row.TypUeberlauf = bin.ReadInt32();

			// Abefkum and Abef are read here but are not in the CSV format or the text export.
			// They are only carried through the binary round trip.
			row.Abefkum = bin.ReadSingle();
			row.Abef = bin.ReadSingle();
			row.Einstauhoehe = bin.ReadSingle();
			row.Vvorh = bin.ReadSingle();
			row.Qdrmax = bin.ReadSingle();
			row.Te = bin.ReadSingle();
			row.QKuemax = bin.ReadSingle();
			row.QBuemax = bin.ReadSingle();

			row.VolKLBenDef = bin.ReadBoolean();
			row.DroKLBenDef = bin.ReadBoolean();
			row.BUebKLBenDef = bin.ReadBoolean();
			row.KUebKLBenDef = bin.ReadBoolean();

			row.GKKRechts = bin.ReadSingle();
			row.GKKHoch = bin.ReadSingle();
			row.mNN = bin.ReadSingle();

			row.OberhalbDB = bin.ReadBoolean();
			row.HoeheRetRaum = bin.ReadSingle();
			row.HoeheFilterkoerper = bin.ReadSingle();
			row.Boeschungsneigung = bin.ReadSingle();
			row.Laenge = bin.ReadSingle();
			row.Breite = bin.ReadSingle();
			row.Porenvolumen = bin.ReadSingle();
			row.Schraegklaerer = bin.ReadBoolean();
			row.FaktorOberflaechenErhoehung = bin.ReadSingle();
			row.TiefeRKB = bin.ReadSingle();
			row.HoeheDauerstau = bin.ReadSingle();
			row.NachRegenende = bin.ReadSingle();
			row.MaxAbflussKlaerueberlauf = bin.ReadSingle();
			// TypMaxAbflussKlaerueberlauf is the only Int32 in this block. Reading it as a float
			// would shift everything after it.
			row.TypMaxAbflussKlaerueberlauf = bin.ReadInt32();
			row.qa = bin.ReadSingle();

			// The geometry fields are already read, so the filter area can be derived. The frame
			// is twice the retention height times the slope. Example: HoeheRetRaum 1,
			// Boeschungsneigung 2 gives hframe 4; Laenge 20 and Breite 10 then give (20-4)*(10-4)
			// = 96. No clamping is applied.
			float hframe = 2 * row.HoeheRetRaum * row.Boeschungsneigung;
			row.Filterflaeche = (row.Laenge - hframe) * (row.Breite - hframe);

			// The parent row is added before its children are read, so the child rows always
			// follow an existing parent key.
			manager.dsKosimProcess.RegenwasserbehandlungBestand.AddRegenwasserbehandlungBestandRow(row);

			// The child pairs come directly after the parent fields in the stream, so anzahlSG
			// must equal the number of pairs that WriteBinSG wrote for this record.
			ReadBinSG(ref bin, ref manager.dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
		}
		#endregion
		#region ReadBinSG
		/// <summary>
		/// Reads anzahlSG pairs of floats and maps the 1-based position of each pair to a
		/// Stoffgroesse ID, as ReadSG does.
		/// </summary>
		public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
		{
			for (int i = 1; i <= anzahlSG; i++)
			{
				KosimProcess.RegenwasserbehandlungBestandSGRow row = dsKosimProcess.RegenwasserbehandlungBestandSG.NewRegenwasserbehandlungBestandSGRow();
				RowInitSG(ref row);

				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = rechenlaufnr;
				row.ID = id;
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.Abbauleistung = bin.ReadSingle();
				row.Mindestkonzentration = bin.ReadSingle();

				dsKosimProcess.RegenwasserbehandlungBestandSG.AddRegenwasserbehandlungBestandSGRow(row);
			}
		}
		#endregion

		#region WriteBin
		/// <summary>
		/// Writes all parent rows of one simulation type and one run, sorted by ID, each followed
		/// by its child values. Only current rows are included, so deleted rows are skipped.
		/// </summary>
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
		{
			// The subtype written for every record is always 0.
			int iSub = 0;
			string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			string sort = "ID";
			System.Data.DataView dvRWB = new System.Data.DataView(dsKosimProcess.RegenwasserbehandlungBestand, filter, sort, System.Data.DataViewRowState.CurrentRows);
			foreach (System.Data.DataRowView drv in dvRWB)
			{
				KosimProcess.RegenwasserbehandlungBestandRow row = drv.Row as KosimProcess.RegenwasserbehandlungBestandRow;
				// Records the stream offset where this record starts. Together with EndeDatensatz,
				// it marks the bounds of the record. Both are overwritten for each row, so after
				// the loop they hold the last record's bounds.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;

				// Fixed record type code for this table, written as an Int32 before the subtype.
				bin.Write(3062);							    // Typ
				bin.Write(iSub);								// Subtyp
				bin.Write((Int32)drv["ID"]);					// ID

				bin.Write((Int32)drv["IDZiel"]);				// IDZiel
				bin.Write((Int32)drv["IDBeckenueberlauf"]);		// IDBeckenueberlauf
				bin.Write((Int32)drv["IDKlaerueberlauf"]);		// IDKlaerueberlauf
				bin.Write((Int32)drv["TypUeberlauf"]);			// TypUeberlauf
				bin.Write(row.Abefkum);							// Abefkum
				bin.Write(row.Abef);							// Abef

				bin.Write((float)drv["Einstauhoehe"]);			// Einstauhoehe
				bin.Write((float)drv["Vvorh"]);					// Vvorh
				bin.Write((float)drv["Qdrmax"]);				// Qdrmax
				bin.Write((float)drv["Te"]);					// Te
				bin.Write((float)drv["QKuemax"]);				// QKuemax
				bin.Write((float)drv["QBuemax"]);				// QBuemax

				bin.Write((Boolean)drv["VolKLBenDef"]);			// VolKLBenDef
				bin.Write((Boolean)drv["DroKLBenDef"]);			// DroKLBenDef
				bin.Write((Boolean)drv["BUebKLBenDef"]);		// BUebKLBenDef
				bin.Write((Boolean)drv["KUebKLBenDef"]);		// KUebKLBenDef

				bin.Write((float)drv["GKKRechts"]);				// GKKRechts
				bin.Write((float)drv["GKKHoch"]);				// GKKHoch
				bin.Write((float)drv["mNN"]);					// mNN

				bin.Write((Boolean)drv["OberhalbDB"]);			// OberhalbDB
				bin.Write((float)drv["HoeheRetRaum"]);			// HoeheRetRaum
				bin.Write((float)drv["HoeheFilterkoerper"]);	// HoeheFilterkoerper
				bin.Write((float)drv["Boeschungsneigung"]);		// Boeschungsneigung
				bin.Write((float)drv["Laenge"]);				// Laenge
				bin.Write((float)drv["Breite"]);				// Breite
				bin.Write((float)drv["Porenvolumen"]);			// Porenvolumen
				bin.Write(row.Schraegklaerer);					// Schraegklaerer
				bin.Write(row.FaktorOberflaechenErhoehung);// FaktorOberflaechenErhoehung
				bin.Write(row.TiefeRKB);						// TiefeRKB
				bin.Write(row.HoeheDauerstau);					// HoeheDauerstau
				bin.Write(row.NachRegenende);					// NachRegenende
				bin.Write(row.MaxAbflussKlaerueberlauf);		// MaxAbflussKlaerueberlauf
				bin.Write(row.TypMaxAbflussKlaerueberlauf);// TypMaxAbflussKlaerueberlauf
				bin.Write(row.qa);								// qa

				// Writes one float pair per child row matching this parent. The reader expects
				// exactly anzahlSG pairs here.
				WriteBinSG(ref bin, ref dsKosimProcess, (int)drv["IDRechenlauf"], (int)drv["ID"], simtype);
				// Taken after the child values, so the recorded end includes them.
				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
		}
		#endregion
		#region WriteBinSG
		/// <summary>
		/// Writes only Abbauleistung and Mindestkonzentration for each matching child row, with no
		/// count and no Stoffgroesse ID. The reader gets both from position and anzahlSG.
		/// </summary>
		public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
		{
			string filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
			filter += " AND (ID = '" + id.ToString() + "')";
			filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort = "ID";
			System.Data.DataView dvRWBSG = new System.Data.DataView(dsKosimProcess.RegenwasserbehandlungBestandSG, filter, sort, System.Data.DataViewRowState.CurrentRows);
			foreach (System.Data.DataRowView drvsg in dvRWBSG)
			{
				bin.Write((float)drvsg["Abbauleistung"]);		// Abbauleistung
				bin.Write((float)drvsg["Mindestkonzentration"]);// Mindestkonzentration
			}
		}
		#endregion

		/// <summary>
		/// Counts parent rows of one simulation type and run, split by whether
		/// Regenwasserbehandlung.IsRKB holds for their TypUeberlauf. The two branches differ only
		/// in negating that test, so for the same arguments the true and false counts together give
		/// all rows of that type and run.
		/// </summary>
		public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, bool IsRKB)
		{
			int count = 0;

			if (IsRKB)
				count = dsKosimProcess.RegenwasserbehandlungBestand.Where(x => x.Simulationstyp == (int)sSimtype
							 && x.IDRechenlauf == iRL && Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(x.TypUeberlauf)).Count();
			else
				count = dsKosimProcess.RegenwasserbehandlungBestand.Where(x => x.Simulationstyp == (int)sSimtype
						   && x.IDRechenlauf == iRL && !Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(x.TypUeberlauf)).Count();
			return count;
		}

		#region GetFilterflaeche
		/// <summary>
		/// Returns the Filterflaeche of the first row matching simulation type, run and ID, or 0
		/// when no row matches. A caller cannot tell a missing row from a stored area of 0.
		/// </summary>
		internal static float GetFilterflaeche(ref KosimProcess dsKosimProcess, int id, int idRL, int iSimtyp)
		{
			string filter = "(Simulationstyp = '" + iSimtyp.ToString() + "')";
			filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
			filter += " AND (id = '" + id.ToString() + "')";

			System.Data.DataView dvBestand;
			dvBestand = new System.Data.DataView(dsKosimProcess.RegenwasserbehandlungBestand, filter, null, System.Data.DataViewRowState.CurrentRows);

			// The loop returns on its first pass, so only the first matching row is used.
			foreach (System.Data.DataRowView drv2 in dvBestand)
			{
				return (float)drv2["Filterflaeche"];
			}
			return 0f;
		}
		#endregion
		#region GetRWBBestandRow
		/// <summary>
		/// Returns the first parent row with this run, simulation type and ID, or null when there
		/// is none. The caller must check for null.
		/// </summary>
		public static KosimProcess.RegenwasserbehandlungBestandRow GetRWBBestandRow(KosimProcess dsKosimProcess, int id, int idRL, int iSimtyp)
		{
			foreach (KosimProcess.RegenwasserbehandlungBestandRow row in dsKosimProcess.RegenwasserbehandlungBestand.AsEnumerable().Where(x => x.IDRechenlauf == idRL
						   && x.Simulationstyp == iSimtyp
						   && x.ID == id))
			{
				return row;
			}
			return null;
		}
		#endregion


		/// <summary>
		/// Stores dTein1 in the TeinGT1a column of every parent row that matches simulation type,
		/// run and ID. When no row matches, nothing changes and no error is raised.
		/// </summary>
		public static void SetRWBTein1(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, int idBW, double dTein1)
		{
			//update tein>
			string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
			filter += " AND (ID = '" + idBW.ToString() + "')";

			foreach (System.Data.DataRow row in dsKosimProcess.RegenwasserbehandlungBestand.Select(filter))
			{
				row["TeinGT1a"] = dTein1;
			}
		}
	}
}

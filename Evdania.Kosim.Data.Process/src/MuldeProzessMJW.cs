/*
 * Moves per-run result records between input files, the typed dataset and output: parent rows in
 * the MuldeProzessMJW table and their per-Stoffgroesse child rows in MuldeProzessSGMJW. The CSV
 * and binary readers build a parent row first, then its children. Each child's IDStoffgroesse is
 * resolved by position through Stoffgroessen, and the parent's Bezeichnung through KosimSystem.
 * Write emits one text line per parent, with its matching child columns appended by WriteSG, after
 * a header written once. WriteBin emits each parent followed by its child floats and stores the
 * record's start and end stream positions in static BINManager fields.
 */
using System.IO;
using System.Windows.Forms;
using System.Data;

using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Summary description for MuldeProzessMJW.
	/// </summary>
	public class MuldeProzessMJW : KosimObjekt
	{
		# region static

		public MuldeProzessMJW()
		{
		}

		/// <summary>
		/// Gives every column a value before the readers fill it, so no column of a new row is left
		/// DBNull when the row is added.
		/// </summary>
		private static void RowInit(ref KosimProcess.MuldeProzessMJWRow row)
		{
			row.Simulationstyp					= 0;
			row.IDRechenlauf						= 0;
			row.ID											= 0;
			row.Bezeichnung							= "";
			row.Vbeginn									= 0;
			row.Vende										= 0;
			row.Nein										= 0;
			row.Neind										= 0;
			row.Tein										= 0;
			row.Nue											= 0;
			row.Nued										= 0;
			row.Tue											= 0;
			row.VQzu										= 0;
			row.QzuMax									= 0;
			row.VQrdirekt								= 0;
			row.VQue										= 0;
			row.QueMax									= 0;
			row.VQsicker								= 0;
			row.VVerd										= 0;
			row.VFehler									= 0;
			row.VFehlerProzent					= 0;
			row.Nvorh										= 0;
			row.Verf										= 0;
		}

		/// <summary>
		/// Child-row counterpart of RowInit: Stoffgroesse starts as an empty string and every
		/// number as zero.
		/// </summary>
		private static void RowInitSG(ref KosimProcess.MuldeProzessSGMJWRow row)
		{
			row.Simulationstyp					= 0;
			row.IDRechenlauf						= 0;
			row.ID											= 0;
			row.IDStoffgroesse					= 0;
			row.Stoffgroesse						= "";
			row.SFzu										= 0;
			row.Czu											= 0;
			row.SFdirekt								= 0;
			row.Cdirekt									= 0;
			row.SFue										= 0;
			row.Cue											= 0;
			row.SFsicker								= 0;
			row.Csicker									= 0;
      row.FFehler									= 0;
			row.FFehlerProzent					= 0;
		}

		/// <summary>
		/// Reads one parent record from the current CSV position: three integers, then 19 floats in
		/// the order below. The read order is the file's column order, so moving a line shifts
		/// every later value. The manager argument is not used here.
		/// </summary>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			// The row is created from the table but is not attached until AddMuldeProzessMJWRow at
			// the end.
			KosimProcess.MuldeProzessMJWRow row = dsKosimProcess.MuldeProzessMJW.NewMuldeProzessMJWRow();
			MuldeProzessMJW.RowInit(ref row);

			row.Simulationstyp					= csv.ReadInt32();
			row.IDRechenlauf						= csv.ReadInt32();
			row.ID											= csv.ReadInt32();
			// Bezeichnung is not in the CSV. It is looked up in the dataset by the ID just read,
			// so the ID must be assigned first.
			row.Bezeichnung							= KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Vbeginn									= csv.ReadSingle();
			row.Vende										= csv.ReadSingle();
			row.Nein										= csv.ReadSingle();
			row.Neind										= csv.ReadSingle();
			row.Tein										= csv.ReadSingle();
			row.Nue											= csv.ReadSingle();
			row.Nued										= csv.ReadSingle();
			row.Tue											= csv.ReadSingle();
			row.VQzu										= csv.ReadSingle();
			row.QzuMax									= csv.ReadSingle();
			row.VQrdirekt								= csv.ReadSingle();
			row.VQue										= csv.ReadSingle();
			row.QueMax									= csv.ReadSingle();
			row.VQsicker								= csv.ReadSingle();
			row.VVerd										= csv.ReadSingle();
			row.VFehler									= csv.ReadSingle();
			row.VFehlerProzent					= csv.ReadSingle();
			row.Nvorh										= csv.ReadSingle();
			row.Verf										= csv.ReadSingle();

			dsKosimProcess.MuldeProzessMJW.AddMuldeProzessMJWRow(row);
		}

		/// <summary>
		/// Reads a child block: simulation type, run number and parent ID once, then a count N,
		/// followed by N groups of 10 floats, one group per Stoffgroesse. Example: N = 2 consumes 4
		/// integers and 20 floats and adds two rows.
		/// </summary>
		public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			//----------
			// 1. Simulationstyp
			int iSimtyp				= csv.ReadInt32();

			//----------
			// 2. Rechenlauf
			int iRechenlauf		= csv.ReadInt32();

			//----------
			// 3. Stoffgroesse
			int iID						= csv.ReadInt32();

			//----------
			// 4. Datensaetze
			int iAnzDatensaetze = csv.ReadInt32();
			// The counter is 1-based because it is passed as a position to Stoffgroessen.GetID, so
			// group i in the file is tagged with the i-th Stoffgroesse of this simulation type.
			// With N = 0 the loop adds no rows.
			for (int i=1; i<=iAnzDatensaetze; i++)
			{
				KosimProcess.MuldeProzessSGMJWRow row = dsKosimProcess.MuldeProzessSGMJW.NewMuldeProzessSGMJWRow();
				MuldeProzessMJW.RowInitSG(ref row);

				row.Simulationstyp							= iSimtyp;
				row.IDRechenlauf								= iRechenlauf;
				row.ID													= iID;
    		row.IDStoffgroesse							= Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp) iSimtyp);
				// The name is looked up after the ID because it is keyed by that ID.
				row.Stoffgroesse								= Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFzu												= csv.ReadSingle();
				row.Czu													= csv.ReadSingle();
				row.SFdirekt										= csv.ReadSingle();
				row.Cdirekt											= csv.ReadSingle();
				row.SFue												= csv.ReadSingle();
				row.Cue													= csv.ReadSingle();
				row.SFsicker										= csv.ReadSingle();
				row.Csicker											= csv.ReadSingle();
				row.FFehler											= csv.ReadSingle();
				row.FFehlerProzent							= csv.ReadSingle();

				dsKosimProcess.MuldeProzessSGMJW.AddMuldeProzessSGMJWRow(row);
			}
		}

		/// <summary>
		/// Schreiben der Mulde in einer CSV-Tabelle
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype,  ref ProcessWriter pw)
		{
			// Only rows of the requested simulation type are written, ordered by run number. If
			// none match, nothing is written, not even the header.
			string filter = "(Simulationstyp = '"+ ((int)(simtype)).ToString() +"')";
			string sort = "IDRechenlauf";
			DataRow[] rows = dsKosimProcess.MuldeProzessMJW.Select(filter, sort);

			bool bHeaderDone = false;

			foreach (KosimProcess.MuldeProzessMJWRow row in rows)
			{

				//----------
				// 1. Datensatz + Header
				if (bHeaderDone == false)
				{
					// The header is written just before the first row, so an empty selection
					// yields no output. The header repeats the child column block once per
					// Stoffgroesse known for this type.
					int iSGAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					WriteHeader(ref pw, iSGAnzahl);
					bHeaderDone = true;
				}
		
				//----------
				// ab 2. Datensatz
				// Datensatztyp-Kennung

				pw.Write(ProcessManager.rmStr.GetString("Mulde_MJW"));
			
				// These 23 parent fields follow the localized record-type label in header order,
				// giving 24 leading columns on both header and data lines.
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Bezeichnung);
				pw.Write(row.Vbeginn);
				pw.Write(row.Vende);
				pw.Write(row.Nein);
				pw.Write(row.Neind);
				pw.Write(row.Tein);
				pw.Write(row.Nue);
				pw.Write(row.Nued);
				pw.Write(row.Tue);
				pw.Write(row.VQzu);
				pw.Write(row.QzuMax);
				pw.Write(row.VQrdirekt);
				pw.Write(row.VQue);
				pw.Write(row.QueMax);
				pw.Write(row.VQsicker);
				pw.Write(row.VVerd);
				pw.Write(row.VFehler);
				pw.Write(row.VFehlerProzent);
				pw.Write(row.Nvorh);
				pw.Write(row.Verf);
		
				//-------------------- Stoffgroesse -----------------------
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);

				// The line ends only after the child columns, so a parent and all its children
				// form a single line.
				pw.NextLine();
			}
		}

		/// <summary>
		/// Writes 24 names for the parent part, then 13 per Stoffgroesse. Example: sgAnzahl = 2
		/// gives 24 + 26 = 50 names, which matches a data line whose parent has two child rows.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_ID"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Vbeginn"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Vende"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Nein"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Neind"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Tein"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Nue"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Nued"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Tue"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_VQzu"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_QzuMax"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_VQrdirekt"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_VQue"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_QueMax"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_VQsicker"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_VVerd"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_VFehler"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_VFehlerProzent"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Nvorh"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Verf"));

			//---------- Stoffgroessen ------------
			// 1. Datensatz
			for (int j = 0; j < sgAnzahl; j++)
				WriteHeaderSG(ref pw);

			pw.NextLine();
		}

		/// <summary>
		/// Appends 13 values per child row matching run, parent ID and simulation type to the
		/// current line. It does not end the line, so the caller must call NextLine. With no
		/// matching child rows it writes nothing, and that data line is then shorter than the
		/// header.
		/// </summary>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, 
			ref ProcessWriter pw, int id, int rl)
		{
			// Zeilenauswahl
			string filter = "(IDRechenlauf = '"+ rl.ToString() +"')";
			filter += " AND (ID = '"+ id.ToString() +"')";
			filter += " AND (Simulationstyp = '"+ ((int)(simtype)).ToString() +"')";
			string sort = "ID";

			DataRow[] rows = dsKosimProcess.MuldeProzessSGMJW.Select(filter, sort);

			//----------
			// Datensaetze
			foreach (KosimProcess.MuldeProzessSGMJWRow row in rows)
			{
				pw.Write(row.ID);
				pw.Write(row.IDStoffgroesse);
				pw.Write(row.Stoffgroesse);
				pw.Write(row.SFzu);
				pw.Write(row.Czu);
				pw.Write(row.SFdirekt);
				pw.Write(row.Cdirekt);
				pw.Write(row.SFue);
				pw.Write(row.Cue);
				pw.Write(row.SFsicker);
				pw.Write(row.Csicker);
				pw.Write(row.FFehler);
				pw.Write(row.FFehlerProzent);
			}
		}

		/// <summary>
		/// Names one child column block. The order must stay in step with the Write calls in
		/// WriteSG.
		/// </summary>
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_ID"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_SFzu"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Czu"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_SFdirekt"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Cdirekt"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_SFue"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Cue"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_SFsicker"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_Csicker"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_FFehler"));
			pw.Write(ProcessManager.rmStr.GetString("MuldeMJW_FFehlerProzent"));
		}

		public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
		{
		}

		private static void WriteHeader(ref CSVWriter csv)
		{
		}

		public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
		{
		}

		private static void WriteHeaderSG(ref CSVWriter csv)
		{
		}
		// ---------------------------------------------------------------------
		// Binary
		//
		// write
		// read

		public static void ReadBin(
			ref BinaryReader bin, 
			ref KosimProcess dsKosimProcess,
			int anzahlSG,
			int rechenlaufnr,
			Simulationstyp simtype)
		{
			// Reads one parent record from the binary stream. Simulation type and run number come
			// from the caller; the ID and 19 floats come from the stream, so the stream must
			// already sit at the ID. With its children, a record consumes 4 + 19×4 = 80 bytes plus
			// 40 per Stoffgroesse; with anzahlSG = 3 that is 200 bytes.
			KosimProcess.MuldeProzessMJWRow row	= dsKosimProcess.MuldeProzessMJW.NewMuldeProzessMJWRow();
      RowInit(ref row);

			row.Simulationstyp					= (int) (simtype);
			row.IDRechenlauf						= rechenlaufnr;
			row.ID											= bin.ReadInt32();
			row.Bezeichnung							= KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Vbeginn									= bin.ReadSingle();
			row.Vende										= bin.ReadSingle();
			row.Nein										= bin.ReadSingle();
			row.Neind										= bin.ReadSingle();
			row.Tein										= bin.ReadSingle();
			row.Nue											= bin.ReadSingle();
			row.Nued										= bin.ReadSingle();
			row.Tue											= bin.ReadSingle();
			row.VQzu										= bin.ReadSingle();
			row.QzuMax									= bin.ReadSingle();
			row.VQrdirekt								= bin.ReadSingle();
			row.VQue										= bin.ReadSingle();
			row.QueMax									= bin.ReadSingle();
			row.VQsicker								= bin.ReadSingle();
			row.VVerd										= bin.ReadSingle();
			row.VFehler									= bin.ReadSingle();
			row.VFehlerProzent					= bin.ReadSingle();
			row.Nvorh										= bin.ReadSingle();
			row.Verf										= bin.ReadSingle();
			
			// The parent is added before its children are read, so if a child read throws, the
			// parent stays in the table.
			dsKosimProcess.MuldeProzessMJW.AddMuldeProzessMJWRow(row);

			// Stoffgroesse
			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
		}

		/// <summary>
		/// anzahlSG comes from the caller, not the stream, so a wrong count shifts every following
		/// read. Each pass reads 10 floats and tags the child row with the parent's run, ID and
		/// type.
		/// </summary>
		public static void ReadBinSG(
			ref BinaryReader bin, 
			ref KosimProcess dsKosimProcess,
			int anzahlSG, 
			int rechenlaufnr, 
			int id,
			int iSimtyp)
		{
			// The loop is 1-based for the same reason as in ReadSG: i is the Stoffgroesse position
			// passed to GetID.
			for (int i = 1; i <= anzahlSG; i++)
			{
				KosimProcess.MuldeProzessSGMJWRow row	= dsKosimProcess.MuldeProzessSGMJW.NewMuldeProzessSGMJWRow();
				RowInitSG(ref row);

				row.Simulationstyp					= iSimtyp;
				row.IDRechenlauf						= rechenlaufnr;
				row.ID											= id;
				row.IDStoffgroesse					= Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp) iSimtyp);
				row.Stoffgroesse						= Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFzu										= bin.ReadSingle();
				row.Czu											= bin.ReadSingle();
				row.SFdirekt								= bin.ReadSingle();
				row.Cdirekt									= bin.ReadSingle();
				row.SFue										= bin.ReadSingle();
				row.Cue											= bin.ReadSingle();
				row.SFsicker								= bin.ReadSingle();
				row.Csicker									= bin.ReadSingle();
				row.FFehler									= bin.ReadSingle();
				row.FFehlerProzent					= bin.ReadSingle();

				// Datensatz "puffern"
				dsKosimProcess.MuldeProzessSGMJW.AddMuldeProzessSGMJWRow(row);
			}
		}

		/// <summary>
		/// Writes every current parent row of the given type and run, sorted by ID. CurrentRows
		/// leaves deleted rows out.
		/// </summary>
		public static void WriteBin(
			ref BINWriter bin,
			ref KosimProcess dsKosimProcess,
			Simulationstyp simtype,
			int rl)
		{
			int nr = 0; /* hard 'zero', laufende Nummerierung entfaellt bei Binary! */

			string filter = "(Simulationstyp = '"+ ((int) (simtype)).ToString() +"')";
			filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			string sort = "ID";

			// Iterating the DataView yields DataRowView items, so columns are read by name instead
			// of through the typed row properties.
			DataView dv = new DataView(dsKosimProcess.MuldeProzessMJW, filter, sort, DataViewRowState.CurrentRows);
			foreach (DataRowView drv in dv)
			{
				// Each record overwrites the start offset held statically on BINManager, so after
				// the loop only the last record's offsets remain.
				BINManager.StartDatensatz = (int) bin.BaseStream.Position;

				// Kennung
				bin.Write(3065); 
				
				// The sequence after the marker (nr, ID, then 19 floats) must stay in step with
				// ReadBin's float order, which starts at the ID.
				bin.Write(nr);
				// These casts unbox the column values, so the columns must be Int32 and Single. A
				// value of any other type, or DBNull, throws InvalidCastException.
				bin.Write((int) drv["ID"]);
				bin.Write((float) drv["Vbeginn"]);
				bin.Write((float) drv["Vende"]);
				bin.Write((float) drv["Nein"]);
				bin.Write((float) drv["Neind"]);
				bin.Write((float) drv["Tein"]);
				bin.Write((float) drv["Nue"]);
				bin.Write((float) drv["Nued"]);
				bin.Write((float) drv["Tue"]);
				bin.Write((float) drv["VQzu"]);
				bin.Write((float) drv["QzuMax"]);
				bin.Write((float) drv["VQrdirekt"]);
				bin.Write((float) drv["VQue"]);
				bin.Write((float) drv["QueMax"]);
				bin.Write((float) drv["VQsicker"]);
				bin.Write((float) drv["VVerd"]);
				bin.Write((float) drv["VFehler"]);
				bin.Write((float) drv["VFehlerProzent"]);
				bin.Write((float) drv["Nvorh"]);
				bin.Write((float) drv["Verf"]);

				// Stoffgroesse
				WriteBinSG(ref bin, ref dsKosimProcess, (int) drv["IDRechenlauf"], (int) drv["ID"], simtype);

				// This position is taken after the children are written, so the recorded span
				// covers parent and child data together.
				BINManager.EndeDatensatz = (int) bin.BaseStream.Position; 
			}
		}

		/// <summary>
		/// Writes 10 floats per matching child row, with no count or identifiers. A reader must
		/// know the count in advance, as ReadBinSG does through anzahlSG.
		/// </summary>
		public static void WriteBinSG(
			ref BINWriter bin,
			ref KosimProcess dsKosimProcess,	
			int idRechenlauf,
			int id,
			Simulationstyp simtype)
		{
			string filter = "(IDRechenlauf = '"+ idRechenlauf.ToString() +"')";
			filter += " AND (ID = '"+ id.ToString() +"')";
			filter += " AND (Simulationstyp = '"+ ((int)(simtype)).ToString() +"')";
			string sort = "ID";

			DataView dv = new DataView(dsKosimProcess.MuldeProzessSGMJW, filter, sort, DataViewRowState.CurrentRows);
			foreach (DataRowView drv in dv)
			{
				bin.Write((float) drv["SFzu"]);
				bin.Write((float) drv["Czu"]);
				bin.Write((float) drv["SFdirekt"]);
				bin.Write((float) drv["Cdirekt"]);
				bin.Write((float) drv["SFue"]);
				bin.Write((float) drv["Cue"]);
				bin.Write((float) drv["SFsicker"]);
				bin.Write((float) drv["Csicker"]);
				bin.Write((float) drv["FFehler"]);
				bin.Write((float) drv["FFehlerProzent"]);
			}
		}
		# endregion
	}
}

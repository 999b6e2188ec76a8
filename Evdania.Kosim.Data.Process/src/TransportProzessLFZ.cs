/*
 * Moves the LFZ transport results of the KosimProcess data set between CSV text, binary streams
 * and two typed tables. The main table holds one row per run and ID with inflow, outflow and a
 * volume error. The child table holds five values per Stoffgroesse under that same key. Readers
 * add a main row and then its child rows, reading the child values in file order. Writers select
 * main rows by Simulationstyp (and by run, in binary) and emit each one followed by its matching
 * child values.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Implementierung der Datei 'Transport-Emissionen LFZ'
	/// </summary>
	public class TransportProzessLFZ : KosimObjekt
	{
		#region Interne Hilfsfunktionen

		/// <summary>
		/// Gives every column a value before the reader fills it, so no column stays DBNull, which
		/// a typed row property refuses to return.
		/// </summary>
		private static void RowInit(ref KosimProcess.TransportProzessLFZRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Bezeichnung = "";
			row.VQzu = 0f;
			row.VQab = 0f;
			row.VolFehlerProzent = 0f;
		}

		private static void RowInitSG(ref KosimProcess.TransportProzessSGLFZRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";
			row.SFzu = 0f;
			row.Crzu = 0f;
			row.SFab = 0f;
			row.Crab = 0f;
			row.SFFehlerProzent = 0f;
		}

		#endregion

		#region Implementierung CSV-Handling

		/// <summary>
		/// Consumes one CSV record in fixed order: Simulationstyp, run ID, ID, VQzu, VQab, volume
		/// error. The name is not in the file but is looked up from KosimSystem by ID.
		/// </summary>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			KosimProcess.TransportProzessLFZRow row = dsKosimProcess.TransportProzessLFZ.NewTransportProzessLFZRow();

			RowInit(ref row);

			row.Simulationstyp = csv.ReadInt32();
			row.IDRechenlauf = csv.ReadInt32();
			row.ID = csv.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.VQzu = csv.ReadSingle();
			row.VQab = csv.ReadSingle();
			row.VolFehlerProzent = csv.ReadSingle();
			// Rounds the float to two decimals in double and narrows it back, e.g. 12.3456 becomes
			// 12.35.
			row.VolFehlerProzent = (float)(Math.Round(row.VolFehlerProzent, 2));

			dsKosimProcess.TransportProzessLFZ.AddTransportProzessLFZRow(row);
		}

		/// <summary>
		/// Reads the key once, then a count N, then N blocks of five floats, each becoming a child
		/// row with that key; an N of 0 or less adds no rows.
		/// </summary>
		public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			int iSimtyp = csv.ReadInt32();
			int iIDRechenlauf = csv.ReadInt32();
			int iID = csv.ReadInt32();

			int iSGAnzahl = csv.ReadInt32();

			for (int iSG = 1; iSG <= iSGAnzahl; iSG++)
			{
				KosimProcess.TransportProzessSGLFZRow row = dsKosimProcess.TransportProzessSGLFZ.NewTransportProzessSGLFZRow();

				RowInitSG(ref row);

				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = iIDRechenlauf;
				row.ID = iID;
				// The 1-based block position is mapped to a Stoffgroesse ID for this
				// Simulationstyp, so the order of blocks in the file decides the substance, e.g.
				// the third block gets GetID(..., 3, ...).
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iSG, (Simulationstyp)iSimtyp);
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFzu = csv.ReadSingle();
				row.Crzu = csv.ReadSingle();
				row.SFab = csv.ReadSingle();
				row.Crab = csv.ReadSingle();
				row.SFFehlerProzent = csv.ReadSingle();

				dsKosimProcess.TransportProzessSGLFZ.AddTransportProzessSGLFZRow(row);
			}
		}

		/// <summary>
		/// Writes one line per main row of this Simulationstyp, ordered by run ID; with no matching
		/// rows even the header is skipped.
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			DataRow[] rows = dsKosimProcess.TransportProzessLFZ.Select("(Simulationstyp = '" + Convert.ToInt32(simtype) + "')", "IDRechenlauf", DataViewRowState.CurrentRows);
			bool bFirst = true;

			foreach (KosimProcess.TransportProzessLFZRow row in rows)
			{
				if (bFirst)
				{
					// The header repeats the eight child captions once per Stoffgroesse, e.g. 3
					// substances give 8 + 24 = 32 columns, which lines up with data only when each
					// main row has that many child rows.
					int iSGAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					WriteHeader(ref pw, iSGAnzahl);
					bFirst = false;
				}

				pw.Write(ProcessManager.rmStr.GetString("Transport_LFZ"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Bezeichnung);
				pw.Write(row.VQzu);
				pw.Write(row.VQab);
				pw.Write(row.VolFehlerProzent);
				// Child values go onto the same line before NextLine, so a main row and its
				// substances form one CSV line.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
				pw.NextLine();
			}
		}

		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_ID"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_VQzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_VQab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_VolFehlerProzent"));

			for (int i = 0; i < sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}

			pw.NextLine();
		}

		/// <summary>
		/// Writes eight columns per child row matching run, ID and Simulationstyp, with no count,
		/// so the groups on a line equal the matching rows. The quoted numbers in the filter are
		/// converted to the column type by DataTable filtering.
		/// </summary>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
		{
			string sel = "(IDRechenlauf = '" + Convert.ToString(rl) + "')";
			sel += " AND (ID = '" + Convert.ToString(id) + "')";
			sel += " AND (Simulationstyp = '" + Convert.ToInt32(simtype) + "')";

			foreach (KosimProcess.TransportProzessSGLFZRow sg in dsKosimProcess.TransportProzessSGLFZ.Select(sel, "ID", DataViewRowState.CurrentRows))
			{
				pw.Write(sg.ID);
				pw.Write(sg.IDStoffgroesse);
				pw.Write(sg.Stoffgroesse);
				pw.Write(sg.SFzu);
				pw.Write(sg.Crzu);
				pw.Write(sg.SFab);
				pw.Write(sg.Crab);
				pw.Write(sg.SFFehlerProzent);
			}
		}

		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_ID"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_SFzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_Crzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_SFab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_Crab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportLFZ_SFFehlerProzent"));
		}
		#endregion

		#region Implementierung BIN-Handling

		/// <summary>
		/// Simulationstyp and run ID come from the caller, not the stream. The stream gives the ID
		/// (4 bytes) and three floats (12 bytes), and the child blocks must be read right after
		/// them.
		/// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{
			KosimProcess.TransportProzessLFZRow row = dsKosimProcess.TransportProzessLFZ.NewTransportProzessLFZRow();
			RowInit(ref row);

			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			row.ID = bin.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.VQzu = bin.ReadSingle();
			row.VQab = bin.ReadSingle();
			row.VolFehlerProzent = bin.ReadSingle();
			row.VolFehlerProzent = (float)(Math.Round(row.VolFehlerProzent, 2));

			dsKosimProcess.TransportProzessLFZ.AddTransportProzessLFZRow(row);

			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
		}

		/// <summary>
		/// Each block is five floats, 20 bytes, so anzahlSG 4 consumes 80 bytes; a count different
		/// from the one written shifts every later read.
		/// </summary>
		public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
		{
			for (int iSG = 1; iSG <= anzahlSG; iSG++)
			{
				KosimProcess.TransportProzessSGLFZRow row = dsKosimProcess.TransportProzessSGLFZ.NewTransportProzessSGLFZRow();
				RowInitSG(ref row);

				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = rechenlaufnr;
				row.ID = id;
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iSG, (Simulationstyp)iSimtyp);
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFzu = bin.ReadSingle();
				row.Crzu = bin.ReadSingle();
				row.SFab = bin.ReadSingle();
				row.Crab = bin.ReadSingle();
				row.SFFehlerProzent = bin.ReadSingle();

				dsKosimProcess.TransportProzessSGLFZ.AddTransportProzessSGLFZRow(row);
			}
		}

		/// <summary>
		/// For each main row of this type and run, ordered by ID, stores the stream position before
		/// and after the record in BINManager, so after the loop they describe only the last
		/// record. Each record begins with 3030 and irecno, which stays 0 here.
		/// </summary>
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
		{
			int irecno = 0;

			string sel;

			sel = "(Simulationstyp = '" + Convert.ToInt32(simtype) + "')";
			sel += " AND (IDRechenlauf = '" + Convert.ToString(rl) + "')";

			DataView rows = new DataView(dsKosimProcess.TransportProzessLFZ, sel, "ID", DataViewRowState.CurrentRows);
			
			foreach (DataRowView row in rows)
			{
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;
				bin.Write(3030);
				bin.Write(irecno);
				bin.Write((int)row["ID"]);
				bin.Write((float)row["VQzu"]);
				bin.Write((float)row["VQab"]);
				bin.Write((float)row["VolFehlerProzent"]);
				
				WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);
				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
		}

		public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
		{
			string sel;
			
			sel = "(IDRechenlauf = '" + Convert.ToString(idRechenlauf) + "')";
			sel += " AND (ID = '" + Convert.ToString(id) + "')";
			sel += " AND (Simulationstyp = '" + Convert.ToInt32(simtype) + "')";

			// Five floats per matching child row, in the order ReadBinSG reads them; the casts
			// fail if a column holds another type or DBNull.
			DataView rows = new DataView(dsKosimProcess.TransportProzessSGLFZ, sel, "ID", DataViewRowState.CurrentRows);

			foreach (DataRowView row in rows)
			{
				bin.Write((float)row["SFzu"]);
				bin.Write((float)row["Crzu"]);
				bin.Write((float)row["SFab"]);
				bin.Write((float)row["Crab"]);
				bin.Write((float)row["SFFehlerProzent"]);
			}
		}
		#endregion
	}
}

/*
 * Moves the MJW transport results of the KosimProcess data set between CSV text, binary streams
 * and a main table plus a per-Stoffgroesse child table sharing the key Simulationstyp, run ID and
 * ID. CSV reading takes main and child records in separate calls. Binary reading takes a main
 * record and its child blocks in one pass. Output selects main rows by Simulationstyp (and run, in
 * binary) and appends each row's matching child values. The volume error is stored exactly as
 * read, without rounding.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Implementierung der Datei 'Transport-Emissionen MJW'
	/// </summary>
	public class TransportProzessMJW : KosimObjekt
	{
		#region Interne Hilfsfunktionen

		/// <summary>
		/// Sets every column so none stays DBNull, which typed properties would reject on access.
		/// </summary>
		private static void RowInit(ref KosimProcess.TransportProzessMJWRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Bezeichnung = "";
			row.VQzu = 0f;
			row.VQab = 0f;
			row.VolFehlerProzent = 0f;
		}

		private static void RowInitSG(ref KosimProcess.TransportProzessSGMJWRow row)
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
		/// Field order is Simulationstyp, run ID, ID, VQzu, VQab, volume error; the name comes from
		/// KosimSystem by ID, not from the file.
		/// </summary>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			KosimProcess.TransportProzessMJWRow row = dsKosimProcess.TransportProzessMJW.NewTransportProzessMJWRow();

			RowInit(ref row);

			row.Simulationstyp = csv.ReadInt32();
			row.IDRechenlauf = csv.ReadInt32();
			row.ID = csv.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.VQzu = csv.ReadSingle();
			row.VQab = csv.ReadSingle();
			row.VolFehlerProzent = csv.ReadSingle();

			// The row is added only after every field was read, so a failing read adds nothing.
			dsKosimProcess.TransportProzessMJW.AddTransportProzessMJWRow(row);
		}

		/// <summary>
		/// After the shared key and a count N, reads N blocks of five floats into child rows; N of
		/// 0 or less reads nothing further.
		/// </summary>
		public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			int iSimtyp = csv.ReadInt32();
			int iIDRechenlauf = csv.ReadInt32();
			int iID = csv.ReadInt32();

			int iSGAnzahl = csv.ReadInt32();

			for (int iSG = 1; iSG <= iSGAnzahl; iSG++)
			{
				KosimProcess.TransportProzessSGMJWRow row = dsKosimProcess.TransportProzessSGMJW.NewTransportProzessSGMJWRow();

				RowInitSG(ref row);

				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = iIDRechenlauf;
				row.ID = iID;
				// The 1-based loop index selects the Stoffgroesse ID for this Simulationstyp, so
				// block order in the file fixes which substance each block describes.
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iSG, (Simulationstyp)iSimtyp);
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFzu = csv.ReadSingle();
				row.Crzu = csv.ReadSingle();
				row.SFab = csv.ReadSingle();
				row.Crab = csv.ReadSingle();
				row.SFFehlerProzent = csv.ReadSingle();

				dsKosimProcess.TransportProzessSGMJW.AddTransportProzessSGMJWRow(row);
			}
		}

		/// <summary>
		/// Lines are ordered by run ID, and the header is written only before the first matching
		/// row, so an empty selection leaves the output untouched.
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			DataRow[] rows = dsKosimProcess.TransportProzessMJW.Select("(Simulationstyp = '" + Convert.ToInt32(simtype) + "')", "IDRechenlauf", DataViewRowState.CurrentRows);
			bool bFirst = true;

			foreach (KosimProcess.TransportProzessMJWRow row in rows)
			{
				if (bFirst)
				{
					// One child caption group per Stoffgroesse, e.g. 2 substances give 8 + 16 = 24
					// header columns.
					int iSGAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					WriteHeader(ref pw, iSGAnzahl);
					bFirst = false;
				}

				pw.Write(ProcessManager.rmStr.GetString("Transport_MJW"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Bezeichnung);
				pw.Write(row.VQzu);
				pw.Write(row.VQab);
				pw.Write(row.VolFehlerProzent);
				// Appends the child groups before ending the line, so they share the main row's
				// line.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
				pw.NextLine();
			}
		}

		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_ID"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_VQzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_VQab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_VolFehlerProzent"));

			for (int i = 0; i < sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}

			pw.NextLine();
		}

		/// <summary>
		/// Writes eight columns for each child row matching run, ID and Simulationstyp; no count is
		/// written, so the group count follows the rows found.
		/// </summary>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
		{
			string sel = "(IDRechenlauf = '" + Convert.ToString(rl) + "')";
			sel += " AND (ID = '" + Convert.ToString(id) + "')";
			sel += " AND (Simulationstyp = '" + Convert.ToInt32(simtype) + "')";

			foreach (KosimProcess.TransportProzessSGMJWRow sg in dsKosimProcess.TransportProzessSGMJW.Select(sel, "ID", DataViewRowState.CurrentRows))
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
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_ID"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_SFzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_Crzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_SFab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_Crab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportMJW_SFFehlerProzent"));
		}
		#endregion

		#region Implementierung BIN-Handling

		/// <summary>
		/// The stream supplies only the ID and three floats; type and run come from the caller.
		/// ReadBinSG must run immediately because its blocks follow in the stream.
		/// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{
			KosimProcess.TransportProzessMJWRow row = dsKosimProcess.TransportProzessMJW.NewTransportProzessMJWRow();
			RowInit(ref row);

			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			row.ID = bin.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.VQzu = bin.ReadSingle();
			row.VQab = bin.ReadSingle();
			row.VolFehlerProzent = bin.ReadSingle();

			dsKosimProcess.TransportProzessMJW.AddTransportProzessMJWRow(row);

			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
		}

		/// <summary>
		/// Consumes anzahlSG × 20 bytes, e.g. 80 bytes for 4; a wrong count misaligns all later
		/// reads.
		/// </summary>
		public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
		{
			for (int iSG = 1; iSG <= anzahlSG; iSG++)
			{
				KosimProcess.TransportProzessSGMJWRow row = dsKosimProcess.TransportProzessSGMJW.NewTransportProzessSGMJWRow();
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

				dsKosimProcess.TransportProzessSGMJW.AddTransportProzessSGMJWRow(row);
			}
		}

		/// <summary>
		/// Records the stream position before and after each record in BINManager, leaving the
		/// bounds of the last record only. Each record starts with 3030 and irecno (0 throughout),
		/// then the ID, three floats and the child blocks.
		/// </summary>
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
		{
			int irecno = 0;

			string sel;

			sel = "(Simulationstyp = '" + Convert.ToInt32(simtype) + "')";
			sel += " AND (IDRechenlauf = '" + Convert.ToString(rl) + "')";

			DataView rows = new DataView(dsKosimProcess.TransportProzessMJW, sel, "ID", DataViewRowState.CurrentRows);
			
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

			// Writes five floats per child row, in the order ReadBinSG expects; the casts need
			// float columns without DBNull.
			DataView rows = new DataView(dsKosimProcess.TransportProzessSGMJW, sel, "ID", DataViewRowState.CurrentRows);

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

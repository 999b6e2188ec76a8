/*
 * Moves the rows of the WasserbilanzFBZ table of a KosimProcess dataset between a CSV reader, a
 * binary reader and writer, and a line-based report writer. Every path handles the same value
 * columns in one fixed order, and that order alone ties a field to its position. A column that is
 * added or moved must therefore be changed in RowInit, Read, ReadBin, Write, WriteHeader and
 * WriteBin together. The readers create a row, fill defaults through RowInit, overwrite them from
 * the stream and then append the row. The writers and GetDSCount walk the current rows, which
 * leaves out deleted ones.
 */
using System.Linq;
using System.Text;
using Evdania.Kosim.Data.Process;
using System.Data;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Has only static members and keeps no state of its own; all data lives in the dataset passed
	/// to each method.
	/// </summary>
	internal class WasserbilanzFlaecheBestand : KosimObjekt
	{
		/// <summary>
		/// Gives a new row a fresh ID from ProcessManager.GetFreeID and sets every value column to
		/// 0, so the row is complete before a reader fills it.
		/// </summary>
		private static void RowInit(ref KosimProcess.WasserbilanzFBZRow row)
		{ 
			row.ID = ProcessManager.GetFreeID ();
			row.NBRUTTOLFZ = 0; 
			row.NBRUTTOMJW = 0; 
			row.RDBEF_LFZ = 0; 
			row.RDBEF_MJW = 0; 
			row.RDUNBEF_LFZ = 0; 
			row.RDUNBEF_MJW = 0; 
			row.RDNAT_LFZ = 0; 
			row.RDNAT_MJW = 0; 
			row.RD_F_LFZ = 0; 
			row.RD_F_MJW = 0; 
			row.RD_F_PRZ = 0; 
			row.GWNUNBEF_LFZ = 0; 
			row.GWNNAT_LFZ = 0; 
			row.GWN_F_PRZ = 0; 
			row.GWN_F_LFZ = 0; 
			row.GWNUNBEF_MJW = 0; 
			row.GWNNAT_MJW = 0; 
			row.GWN_F_MJW = 0; 
			row.ETABEF_LFZ = 0; 
			row.ETABEF_MJW = 0; 
			row.ETAUNBEF_LFZ = 0; 
			row.ETAUNBEF_MJW = 0; 
			row.ETANAT_LFZ = 0; 
			row.ETANAT_MJW = 0; 
			row.ETA_F_LFZ = 0; 
			row.ETA_F_MJW = 0; 
			row.ETA_F_PRZ = 0; 
			row.A_BEF = 0; 
			row.A_UNBEF = 0; 
			row.A_NAT = 0; 
		}

		/// <summary>
		/// Reads one record: an int ID followed by the value doubles in the fixed column order. The
		/// ID from the file replaces the one RowInit assigned, with no check against IDs already in
		/// the table.
		/// </summary>
		public static void Read(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager) 
		{ 
			KosimProcess.WasserbilanzFBZRow row = dsKosimProcess.WasserbilanzFBZ.NewWasserbilanzFBZRow ();
			RowInit (ref row);
			row.ID = csv.ReadInt32 ();
			row.NBRUTTOLFZ = csv.ReadDouble();
			row.NBRUTTOMJW = csv.ReadDouble();
			row.RDBEF_LFZ = csv.ReadDouble();
			row.RDBEF_MJW = csv.ReadDouble();
			row.RDUNBEF_LFZ = csv.ReadDouble();
			row.RDUNBEF_MJW = csv.ReadDouble();
			row.RDNAT_LFZ = csv.ReadDouble();
			row.RDNAT_MJW = csv.ReadDouble();
			row.RD_F_LFZ = csv.ReadDouble();
			row.RD_F_MJW = csv.ReadDouble();
			row.RD_F_PRZ = csv.ReadDouble();
			// The GWN columns come in the order UNBEF_LFZ, NAT_LFZ, F_PRZ, F_LFZ and only then the
			// MJW values, unlike the RD and ETA groups; every method here keeps this same order.
			row.GWNUNBEF_LFZ = csv.ReadDouble();
			row.GWNNAT_LFZ = csv.ReadDouble();
			row.GWN_F_PRZ = csv.ReadDouble();
			row.GWN_F_LFZ = csv.ReadDouble();
			row.GWNUNBEF_MJW = csv.ReadDouble();
			row.GWNNAT_MJW = csv.ReadDouble();
			row.GWN_F_MJW = csv.ReadDouble();
			row.ETABEF_LFZ = csv.ReadDouble();
			row.ETABEF_MJW = csv.ReadDouble();
			row.ETAUNBEF_LFZ = csv.ReadDouble();
			row.ETAUNBEF_MJW = csv.ReadDouble();
			row.ETANAT_LFZ = csv.ReadDouble();
			row.ETANAT_MJW = csv.ReadDouble();
			row.ETA_F_LFZ = csv.ReadDouble();
			row.ETA_F_MJW = csv.ReadDouble();
			row.ETA_F_PRZ = csv.ReadDouble();
			row.A_BEF = csv.ReadDouble();
			row.A_UNBEF = csv.ReadDouble();
			row.A_NAT = csv.ReadDouble();
			// The row joins the table only after all fields are read, so a read error partway
			// through leaves the table unchanged.
			dsKosimProcess.WasserbilanzFBZ.Rows.Add (row);
		}

		/// <summary>
		/// Writes one report line per result row, in table order (the table holds neither
		/// simulation type nor run), with a single header line before the first row only.
		/// </summary>
		private static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw) 
		{
            // Prüfen ob Ergebnisse vorhanden sind
			string sFilter = "";
			string sSort = "";
            // The empty filter and sort select every current row in table order.
            DataRow[] rows = dsKosimProcess.WasserbilanzFBZ.Select (sFilter, sSort, DataViewRowState.CurrentRows);
			// Stays true until the first row is written, so the header appears once and an empty
			// table produces no output at all.
			bool headerReady = true;
			foreach (KosimProcess.WasserbilanzFBZRow row in rows) 
			{
				//header?
				if (headerReady)
				{
					WriteHeader (ref pw);
					headerReady = false;
				}
				// Each data line starts with a localized label cell, followed by the values in the
				// fixed column order.
				pw.Write (ProcessManager.rmStr.GetString("Wasserbilanz_Flaechenbezogen_PDF"));
				pw.Write (row.NBRUTTOLFZ);
				pw.Write (row.NBRUTTOMJW);
				pw.Write (row.RDBEF_LFZ);
				pw.Write (row.RDBEF_MJW);
				pw.Write (row.RDUNBEF_LFZ);
				pw.Write (row.RDUNBEF_MJW);
				pw.Write (row.RDNAT_LFZ);
				pw.Write (row.RDNAT_MJW);
				pw.Write (row.RD_F_LFZ);
				pw.Write (row.RD_F_MJW);
				pw.Write (row.RD_F_PRZ);
				pw.Write (row.GWNUNBEF_LFZ);
				pw.Write (row.GWNNAT_LFZ);
				pw.Write (row.GWN_F_PRZ);
				pw.Write (row.GWN_F_LFZ);
				pw.Write (row.GWNUNBEF_MJW);
				pw.Write (row.GWNNAT_MJW);
				pw.Write (row.GWN_F_MJW);
				pw.Write (row.ETABEF_LFZ);
				pw.Write (row.ETABEF_MJW);
				pw.Write (row.ETAUNBEF_LFZ);
				pw.Write (row.ETAUNBEF_MJW);
				pw.Write (row.ETANAT_LFZ);
				pw.Write (row.ETANAT_MJW);
				pw.Write (row.ETA_F_LFZ);
				pw.Write (row.ETA_F_MJW);
				pw.Write (row.ETA_F_PRZ);
				pw.Write (row.A_BEF);
				pw.Write (row.A_UNBEF);
				pw.Write (row.A_NAT);
				pw.NextLine ();
			}
			
		}
		/// <summary>
		/// Writes one localized caption per value column, using the column name as the resource key
		/// in ProcessManager.rmStr, in the same order in which Write emits the values.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw)
		{
			pw.Write (ProcessManager.rmStr.GetString("NBRUTTOLFZ"));
			pw.Write (ProcessManager.rmStr.GetString("NBRUTTOMJW"));
			pw.Write (ProcessManager.rmStr.GetString("RDBEF_LFZ"));
			pw.Write (ProcessManager.rmStr.GetString("RDBEF_MJW"));
			pw.Write (ProcessManager.rmStr.GetString("RDUNBEF_LFZ"));
			pw.Write (ProcessManager.rmStr.GetString("RDUNBEF_MJW"));
			pw.Write (ProcessManager.rmStr.GetString("RDNAT_LFZ"));
			pw.Write (ProcessManager.rmStr.GetString("RDNAT_MJW"));
			pw.Write (ProcessManager.rmStr.GetString("RD_F_LFZ"));
			pw.Write (ProcessManager.rmStr.GetString("RD_F_MJW"));
			pw.Write (ProcessManager.rmStr.GetString("RD_F_PRZ"));
			pw.Write (ProcessManager.rmStr.GetString("GWNUNBEF_LFZ"));
			pw.Write (ProcessManager.rmStr.GetString("GWNNAT_LFZ"));
			pw.Write (ProcessManager.rmStr.GetString("GWN_F_PRZ"));
			pw.Write (ProcessManager.rmStr.GetString("GWN_F_LFZ"));
			pw.Write (ProcessManager.rmStr.GetString("GWNUNBEF_MJW"));
			pw.Write (ProcessManager.rmStr.GetString("GWNNAT_MJW"));
			pw.Write (ProcessManager.rmStr.GetString("GWN_F_MJW"));
			pw.Write (ProcessManager.rmStr.GetString("ETABEF_LFZ"));
			pw.Write (ProcessManager.rmStr.GetString("ETABEF_MJW"));
			pw.Write (ProcessManager.rmStr.GetString("ETAUNBEF_LFZ"));
			pw.Write (ProcessManager.rmStr.GetString("ETAUNBEF_MJW"));
			pw.Write (ProcessManager.rmStr.GetString("ETANAT_LFZ"));
			pw.Write (ProcessManager.rmStr.GetString("ETANAT_MJW"));
			pw.Write (ProcessManager.rmStr.GetString("ETA_F_LFZ"));
			pw.Write (ProcessManager.rmStr.GetString("ETA_F_MJW"));
			pw.Write (ProcessManager.rmStr.GetString("ETA_F_PRZ"));
			pw.Write (ProcessManager.rmStr.GetString("A_BEF"));
			pw.Write (ProcessManager.rmStr.GetString("A_UNBEF"));
			pw.Write (ProcessManager.rmStr.GetString("A_NAT"));
			pw.NextLine ();
		
		}
		/// <summary>
		/// Reads one record's value doubles in the order WriteBin writes them, starting straight at
		/// the first double; the two int values that WriteBin puts before them are not read here.
		/// The row keeps the ID it got from RowInit.
		/// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlau9fnr, Simulationstyp simtype) 
		{
			KosimProcess.WasserbilanzFBZRow row = dsKosimProcess.WasserbilanzFBZ.NewWasserbilanzFBZRow ();
			RowInit (ref row);
			row.NBRUTTOLFZ = bin.ReadDouble();
			row.NBRUTTOMJW = bin.ReadDouble();
			row.RDBEF_LFZ = bin.ReadDouble();
			row.RDBEF_MJW = bin.ReadDouble();
			row.RDUNBEF_LFZ = bin.ReadDouble();
			row.RDUNBEF_MJW = bin.ReadDouble();
			row.RDNAT_LFZ = bin.ReadDouble();
			row.RDNAT_MJW = bin.ReadDouble();
			row.RD_F_LFZ = bin.ReadDouble();
			row.RD_F_MJW = bin.ReadDouble();
			row.RD_F_PRZ = bin.ReadDouble();
			row.GWNUNBEF_LFZ = bin.ReadDouble();
			row.GWNNAT_LFZ = bin.ReadDouble();
			row.GWN_F_PRZ = bin.ReadDouble();
			row.GWN_F_LFZ = bin.ReadDouble();
			row.GWNUNBEF_MJW = bin.ReadDouble();
			row.GWNNAT_MJW = bin.ReadDouble();
			row.GWN_F_MJW = bin.ReadDouble();
			row.ETABEF_LFZ = bin.ReadDouble();
			row.ETABEF_MJW = bin.ReadDouble();
			row.ETAUNBEF_LFZ = bin.ReadDouble();
			row.ETAUNBEF_MJW = bin.ReadDouble();
			row.ETANAT_LFZ = bin.ReadDouble();
			row.ETANAT_MJW = bin.ReadDouble();
			row.ETA_F_LFZ = bin.ReadDouble();
			row.ETA_F_MJW = bin.ReadDouble();
			row.ETA_F_PRZ = bin.ReadDouble();
			row.A_BEF = bin.ReadDouble();
			row.A_UNBEF = bin.ReadDouble();
			row.A_NAT = bin.ReadDouble();
			dsKosimProcess.WasserbilanzFBZ.Rows.Add (row);
		}
		/// <summary>
		/// Writes each current row as a record: the constant 3048, the int iID, then the value
		/// doubles. iID stays 0, so every record carries the ID 0 and not the row's own ID.
		/// </summary>
		public static void WriteBin (ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl) {
			int iID = 0;
			string sFilter = "";
			string sSort = "";
			foreach (DataRowView dr in new DataView(dsKosimProcess.WasserbilanzFBZ, sFilter, sSort, DataViewRowState.CurrentRows))
			{
				// StartDatensatz and EndeDatensatz are overwritten for each record with the stream
				// position before and after it, so after the loop they hold only the bounds of the
				// last record. Both positions are cast to int.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;
				bin.Write (3048);
				bin.Write (iID);
				// Each cast unboxes the column value. Rows built by RowInit and the readers hold a
				// value in every column, and a DBNull would make the cast throw.
				bin.Write ((double) dr ["NBRUTTOLFZ"]);
				bin.Write ((double) dr ["NBRUTTOMJW"]);
				bin.Write ((double) dr ["RDBEF_LFZ"]);
				bin.Write ((double) dr ["RDBEF_MJW"]);
				bin.Write ((double) dr ["RDUNBEF_LFZ"]);
				bin.Write ((double) dr ["RDUNBEF_MJW"]);
				bin.Write ((double) dr ["RDNAT_LFZ"]);
				bin.Write ((double) dr ["RDNAT_MJW"]);
				bin.Write ((double) dr ["RD_F_LFZ"]);
				bin.Write ((double) dr ["RD_F_MJW"]);
				bin.Write ((double) dr ["RD_F_PRZ"]);
				bin.Write ((double) dr ["GWNUNBEF_LFZ"]);
				bin.Write ((double) dr ["GWNNAT_LFZ"]);
				bin.Write ((double) dr ["GWN_F_PRZ"]);
				bin.Write ((double) dr ["GWN_F_LFZ"]);
				bin.Write ((double) dr ["GWNUNBEF_MJW"]);
				bin.Write ((double) dr ["GWNNAT_MJW"]);
				bin.Write ((double) dr ["GWN_F_MJW"]);
				bin.Write ((double) dr ["ETABEF_LFZ"]);
				bin.Write ((double) dr ["ETABEF_MJW"]);
				bin.Write ((double) dr ["ETAUNBEF_LFZ"]);
				bin.Write ((double) dr ["ETAUNBEF_MJW"]);
				bin.Write ((double) dr ["ETANAT_LFZ"]);
				bin.Write ((double) dr ["ETANAT_MJW"]);
				bin.Write ((double) dr ["ETA_F_LFZ"]);
				bin.Write ((double) dr ["ETA_F_MJW"]);
				bin.Write ((double) dr ["ETA_F_PRZ"]);
				bin.Write ((double) dr ["A_BEF"]);
				bin.Write ((double) dr ["A_UNBEF"]);
				bin.Write ((double) dr ["A_NAT"]);
				BINManager.EndeDatensatz = (int) bin.BaseStream.Position;
			}
		}
		/// <summary>
		/// Counts the current rows, which with an empty filter equals the number of records
		/// WriteBin writes and of data lines Write produces, whatever sSimtyp and iRL are.
		/// </summary>
		public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtyp, int iRL)
		{
			string sFilter = "";
			return dsKosimProcess.WasserbilanzFBZ.Select (sFilter, null, DataViewRowState.CurrentRows).Length;
		}
	}
}

/*
 * Converts one kind of parameter set for dry-weather flow between rows of the ParamTWABestand
 * table in a KosimProcess data set and CSV input, a ProcessWriter report and a binary record
 * stream. Read and ReadBin fill a defaulted row in one fixed field order. They resolve the names
 * of the set, area and periods by ID through KosimSystem, then add the row. WriteBin writes those
 * fields in the order ReadBin reads them, after a record code and parent ID. Unlike the
 * unpaved-runoff set, this record carries no substance data flag. Three lookup helpers return a
 * single field of the first row matching ID, simulation type and run.
 */
using System.Text;

namespace Evdania.Kosim.Data.Process
{
	public class ParametersatzTWAbflussspendeBestand : Evdania.Kosim.Data.Process.KosimObjekt
	{
		public ParametersatzTWAbflussspendeBestand()
			: base()
		{
		}

		/// <summary>
		/// Sets all columns to zero or empty strings so that no column is DBNull when the row is
		/// added or read back.
		/// </summary>
		private static void RowInit(ref KosimProcess.ParamTWABestandRow row) {
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Bezeichnung = "";
			row.Beschreibung = "";
			row.IDGebiet = 0;
			row.Gebiet = "";
			row.SpezifischerWasserverbrauch = 0;
			row.TypSpezifischerWasserverbrauch = 0;
			row.IDPeriodeWasserverbrauch = 0;
			row.PeriodeWasserverbrauch = "";
			row.SpezifischerFremdwasseranfall = 0;
			row.TypSpezFremdwasseranfall = 0;
			row.IDPeriodeFremdwasseranfall = 0;
			row.PeriodeFremdwasseranfall = "";
			row.Qf24 = 0;
			row.Qs24 = 0;
			row.Qt24 = 0;
			row.Qrt24 = 0;
			row.Qsx = 0;
			row.Qtx = 0;
			row.Qm = 0;
			row.KapazitaetKLA = 0;
			row.X = 0;
		}
		/// <summary>
		/// Reads one CSV record into a new row. The call order below is the field order of the
		/// record, so changing it misaligns every later value.
		/// </summary>
		public static void Read(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager) {
			KosimProcess.ParamTWABestandRow row = dsKosimProcess.ParamTWABestand.NewParamTWABestandRow();
			RowInit(ref row);
			row.Simulationstyp = csv.ReadInt32();
			row.IDRechenlauf = csv.ReadInt32();
			row.ID = csv.ReadInt32();
			// The name and description come from a lookup by the row ID in the data set, not from
			// the CSV record. The area and period names below are looked up by their own IDs in
			// the same way.
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			row.IDGebiet = csv.ReadInt32();
			row.Gebiet = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDGebiet);
			row.SpezifischerWasserverbrauch = csv.ReadSingle();
			row.TypSpezifischerWasserverbrauch = csv.ReadInt32();
			row.IDPeriodeWasserverbrauch = csv.ReadInt32();
			row.PeriodeWasserverbrauch = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeWasserverbrauch);
			row.SpezifischerFremdwasseranfall = csv.ReadSingle();
			row.TypSpezFremdwasseranfall = csv.ReadInt32();
			row.IDPeriodeFremdwasseranfall = csv.ReadInt32();
			row.PeriodeFremdwasseranfall = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeFremdwasseranfall);
			row.Qf24 = csv.ReadSingle();
			row.Qs24 = csv.ReadSingle();
			row.Qt24 = csv.ReadSingle();
			row.Qrt24 = csv.ReadSingle();
			row.Qsx = csv.ReadSingle();
			row.Qtx = csv.ReadSingle();
			row.Qm = csv.ReadSingle();
			row.KapazitaetKLA = csv.ReadSingle();
			row.X = csv.ReadSingle();

			dsKosimProcess.ParamTWABestand.AddParamTWABestandRow(row);
		}

		/// <summary>
		/// Writes every row of the given simulation type, sorted by run ID, one line each. The
		/// header is written only once there is a first row, so no rows means no output.
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw) {
			string strTempSelect = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string strTempSort = "IDRechenlauf";

			System.Data.DataRow[] drArray = dsKosimProcess.ParamTWABestand.Select(strTempSelect, strTempSort);
			bool writeHeader = true;
			foreach (KosimProcess.ParamTWABestandRow row in drArray) {
				if (writeHeader) {
					WriteHeader(ref pw);
					writeHeader = false;
				}
				// A localized label fills the type column that heads the first header entry.
				pw.Write(ProcessManager.rmStr.GetString("PTWAS_Bestand"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Bezeichnung);
				pw.Write(row.Beschreibung);
				pw.Write(row.IDGebiet);
				pw.Write(row.Gebiet);
				pw.Write(row.SpezifischerWasserverbrauch);
				pw.Write(row.TypSpezifischerWasserverbrauch);
				pw.Write(row.IDPeriodeWasserverbrauch);
				pw.Write(row.PeriodeWasserverbrauch);
				pw.Write(row.SpezifischerFremdwasseranfall);
				pw.Write(row.TypSpezFremdwasseranfall);
				pw.Write(row.IDPeriodeFremdwasseranfall);
				pw.Write(row.PeriodeFremdwasseranfall);
				pw.Write(row.Qf24);
				pw.Write(row.Qs24);
				pw.Write(row.Qt24);
				pw.Write(row.Qrt24);
				pw.Write(row.Qsx);
				pw.Write(row.Qtx);
				pw.Write(row.Qm);
				pw.Write(row.KapazitaetKLA);
				pw.Write(row.X);
				pw.NextLine();
			}
		}

		/// <summary>
		/// Column titles in the same order as the values written in Write; both lists must change
		/// together.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw) {
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_ID"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Beschreibung"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_IDGebiet"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Gebiet"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_SpezifischerWasserverbrauch"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_TypSpezifischerWasserverbrauch"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_IDPeriodeWasserverbrauch"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_PeriodeWasserverbrauch"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_SpezifischerFremdwasseranfall"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_TypSpezifischerFremdwasseranfall"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_IDPeriodeFremdwasseranfall"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_PeriodeFremdwasseranfall"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Qf24"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Qs24"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Qt24"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Qrt24"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Qsx"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Qtx"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_Qm"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_KapazitaetKLA"));
			pw.Write(ProcessManager.rmStr.GetString("PTWAS_X"));
			pw.NextLine();
		}

		/// <summary>
		/// Reads one binary record into a new row, with the stream positioned at the ID, past the
		/// record code and parent ID. The simulation type and run come from the caller, not from
		/// the stream.
		/// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype) {
			KosimProcess.ParamTWABestandRow row = dsKosimProcess.ParamTWABestand.NewParamTWABestandRow();
			RowInit(ref row);
			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			// Field order must match WriteBin exactly. After the ID come the area ID, then a
			// float, type and period triple for water use and another for infiltration water, then
			// the nine flow and capacity floats.
			row.ID = bin.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			row.IDGebiet = bin.ReadInt32();
			row.Gebiet = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDGebiet);
			row.SpezifischerWasserverbrauch = bin.ReadSingle();
			row.TypSpezifischerWasserverbrauch = bin.ReadInt32();
			row.IDPeriodeWasserverbrauch = bin.ReadInt32();
			row.PeriodeWasserverbrauch = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeWasserverbrauch);
			row.SpezifischerFremdwasseranfall = bin.ReadSingle();
			row.TypSpezFremdwasseranfall = bin.ReadInt32();
			row.IDPeriodeFremdwasseranfall = bin.ReadInt32();
			row.PeriodeFremdwasseranfall = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeFremdwasseranfall);
			row.Qf24 = bin.ReadSingle();
			row.Qs24 = bin.ReadSingle();
			row.Qt24 = bin.ReadSingle();
			row.Qrt24 = bin.ReadSingle();
			row.Qsx = bin.ReadSingle();
			row.Qtx = bin.ReadSingle();
			row.Qm = bin.ReadSingle();
			row.KapazitaetKLA = bin.ReadSingle();
			row.X = bin.ReadSingle();

			dsKosimProcess.ParamTWABestand.AddParamTWABestandRow(row);
		}

		/// <summary>
		/// Writes one record per row of the given simulation type and run, ordered by ID.
		/// BINManager receives each record's start and end stream offsets as int.
		/// </summary>
		public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl) {
			int iParentID = 0;

			string select = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			select += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			string sort = "ID";
			System.Data.DataView dv = new System.Data.DataView(dsKosimProcess.ParamTWABestand, select, sort, System.Data.DataViewRowState.CurrentRows);
			foreach (System.Data.DataRowView row in dv) {
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;

				// Record code for this parameter set, followed by a parent ID that is always 0
				// here. ReadBin does not read these two values itself.
				bin.Write(1010);
				bin.Write(iParentID);
				// Unboxing requires the column values to be exactly Int32 or Single; a DBNull
				// would throw InvalidCastException.
				bin.Write((int)row["ID"]);
				bin.Write((int)row["IDGebiet"]);
				bin.Write((float)row["SpezifischerWasserverbrauch"]);
				bin.Write((int)row["TypSpezifischerWasserverbrauch"]);
				bin.Write((int)row["IDPeriodeWasserverbrauch"]);
				bin.Write((float)row["SpezifischerFremdwasseranfall"]);
				bin.Write((int)row["TypSpezFremdwasseranfall"]);
				bin.Write((int)row["IDPeriodeFremdwasseranfall"]);
				bin.Write((float)row["Qf24"]);
				bin.Write((float)row["Qs24"]);
				bin.Write((float)row["Qt24"]);
				bin.Write((float)row["Qrt24"]);
				bin.Write((float)row["Qsx"]);
				bin.Write((float)row["Qtx"]);
				bin.Write((float)row["Qm"]);
				bin.Write((float)row["KapazitaetKLA"]);
				bin.Write((float)row["X"]);

				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
		}

		/// <summary>
		/// Returns how many records WriteBin writes for the same simulation type and run.
		/// </summary>
		public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL) {
			string select = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
			select += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			System.Data.DataView dv = new System.Data.DataView(dsKosimProcess.ParamTWABestand, select, null, System.Data.DataViewRowState.CurrentRows);
			return dv.Count;
		}

		/// <summary>
		/// Filters on simulation type, run and ID. The loop returns the period name of the first
		/// matching row, or an empty string when none matches; any later matches are ignored.
		/// </summary>
		public static string GetPeriodeWasserverbrauch(ref KosimProcess dsKosimProcess, int id, Simulationstyp sSimtype, int iRL) {
			string select = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
			select += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			select += " AND (ID = '" + id.ToString() + "')";
			KosimProcess.ParamTWABestandRow[] rows = (KosimProcess.ParamTWABestandRow[])dsKosimProcess.ParamTWABestand.Select(select);
			for (int i = 0; i < rows.Length; i++) {
				return rows[i].PeriodeWasserverbrauch;
			}
			return "";
		}

		/// <summary>
		/// Same lookup as GetPeriodeWasserverbrauch, but returns the infiltration-water period
		/// name. It also returns an empty string when no row matches.
		/// </summary>
		public static string GetPeriodeFremdwasser(ref KosimProcess dsKosimProcess, int id, Simulationstyp sSimtype, int iRL) {
			string select = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
			select += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			select += " AND (ID = '" + id.ToString() + "')";
			KosimProcess.ParamTWABestandRow[] rows = (KosimProcess.ParamTWABestandRow[])dsKosimProcess.ParamTWABestand.Select(select);
			for (int i = 0; i < rows.Length; i++) {
				return rows[i].PeriodeFremdwasseranfall;
			}
			return "";
		}

		/// <summary>
		/// Returns the specific water use of the first row matching simulation type, run and ID.
		/// With no match it returns 0, which cannot be told apart from a stored value of 0.
		/// </summary>
		public static float GetWasserverbrauch(ref KosimProcess dsKosimProcess, int id, Simulationstyp sSimtype, int iRL) {
			string select = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
			select += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			select += " AND (ID = '" + id.ToString() + "')";
			KosimProcess.ParamTWABestandRow[] rows = (KosimProcess.ParamTWABestandRow[])dsKosimProcess.ParamTWABestand.Select(select);
			for (int i = 0; i < rows.Length; i++) {
				return rows[i].SpezifischerWasserverbrauch;
			}
			return 0;
		}
	}
}

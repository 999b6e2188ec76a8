/*
 * Moves deposit-related substance parameters between the KosimProcess data set, CSV and binary
 * streams, and a formatted text output. Each StoffRW row is keyed by run, simulation type and an
 * ID copied from the object ID. It owns element rows, one per substance, each holding a mode and
 * six float parameters. When reading, an element's position is turned into a substance ID and name
 * through Stoffgroessen, so the substances of that type must be loaded first; otherwise the
 * element gets ID 0 and an empty name. WriteBin emits no element count, so ReadBin takes the count
 * from its caller.
 */
namespace Evdania.Kosim.Data.Process
{
	using System.IO;
	using System.Data;
	using Evdania.IO;

	/// <summary>
	/// StoffRW-Verwaltung und Ausgabe
	/// </summary>
	public class StoffRW : KosimObjekt
	{
		#region Methods

		/// <summary>
		/// Sets the keys to zero before the caller assigns the real values and adds the row.
		/// </summary>
		private static void RowInit(ref KosimProcess.StoffRWRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.IDRWObjekt = 0;

		}

		/// <summary>
		/// Zeroes the mode and every parameter so the row holds defined numbers before the read
		/// values overwrite them.
		/// </summary>
		private static void RowInitElement(ref KosimProcess.StoffRWElementRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.IDStoffRW = 0;
			row.IDStoffgroesse = 0;
			row.Modus = 0;
			row.PabEin = 0f;
			row.CrConst = 0f;
			row.PmaxEin = 0f;
			row.AkkuK1 = 0f;
			row.AbtragK2 = 0f;
			row.PvtNull = 0f;
		}

		//Read/Write----------------------------------------------------------------------		
		/// <summary>
		/// liest StoffRW
		/// </summary>
		/// <param name="csv">CSV-Reader</param>
		/// <param name="dsKosimProcess">KOSimP</param>
		/// <param name="manager">Manager</param>
		public static void Read(
			ref CSVReader csv, 
			ref KosimProcess dsKosimProcess, 
			ref ProcessManager manager)
		{
			KosimProcess.StoffRWRow rowStoffRW = 
				dsKosimProcess.StoffRW.NewStoffRWRow();
			StoffRW.RowInit(ref rowStoffRW);
			// The CSV record holds the simulation type, run and object ID, followed by the element
			// count and the elements that ReadElement reads.
			rowStoffRW.Simulationstyp = csv.ReadInt32();
			rowStoffRW.IDRechenlauf = csv.ReadInt32();
			rowStoffRW.IDRWObjekt = csv.ReadInt32();
			// The ID copies the object ID; element rows refer to it through IDStoffRW, and WriteSG
			// and WriteBinElement filter on it.
			rowStoffRW.ID = rowStoffRW.IDRWObjekt;
			dsKosimProcess.StoffRW.AddStoffRWRow(rowStoffRW);
			ReadElement(ref csv, ref dsKosimProcess, ref manager, 
				rowStoffRW.IDRechenlauf,
				rowStoffRW.ID,
				rowStoffRW.Simulationstyp);
			
		}
		private static void ReadElement(
			ref CSVReader csv, 
			ref KosimProcess dsKosimProcess, 
			ref ProcessManager manager,
			int idRL,
			int idStoffRW,
			int iSimtyp)
		{			
			// A count of zero or less reads no elements. Positions start at 1 to match the 1-based
			// position that Stoffgroessen.GetID expects.
			int intAnz = csv.ReadInt32();
			for (int ii = 1; ii <=intAnz; ii++)
			{
				KosimProcess.StoffRWElementRow rowStoffRW =
					dsKosimProcess.StoffRWElement.NewStoffRWElementRow();
				StoffRW.RowInitElement(ref rowStoffRW);
				rowStoffRW.Simulationstyp = iSimtyp;
				rowStoffRW.IDRechenlauf = idRL;
				rowStoffRW.IDStoffRW = idStoffRW;
				// Position ii selects the ii-th substance of this simulation type; a position
				// beyond the loaded substances gives ID 0 and the name "".
				rowStoffRW.IDStoffgroesse =
					Evdania.Kosim.Data.Process.Stoffgroessen.GetID(
						ref dsKosimProcess,
						ii ,
						(Simulationstyp)iSimtyp);
				rowStoffRW.Stoffgroesse =
					Evdania.Kosim.Data.Process.Stoffgroessen.GetBezeichnung(
					ref dsKosimProcess,
					rowStoffRW.IDStoffgroesse, (Simulationstyp)rowStoffRW.Simulationstyp);
				// Per element the CSV holds the mode as an integer, followed by six floats in the
				// order PabEin, CrConst, PmaxEin, AkkuK1, AbtragK2, PvtNull.
				rowStoffRW.Modus = csv.ReadInt32();
				rowStoffRW.PabEin = csv.ReadSingle();
				rowStoffRW.CrConst = csv.ReadSingle();
				rowStoffRW.PmaxEin = csv.ReadSingle();
				rowStoffRW.AkkuK1 = csv.ReadSingle();
				rowStoffRW.AbtragK2 = csv.ReadSingle();
				rowStoffRW.PvtNull = csv.ReadSingle();
				dsKosimProcess.StoffRWElement.AddStoffRWElementRow(rowStoffRW);
			}
		}				
		/// <summary>
		/// schreibt StoffRW
		/// </summary>
		/// <param name="dsKosimProcess">KOSimP</param>
		/// <param name="simtype">Simulation</param>
		/// <param name="pw">ProcessWriter</param>
		public static void Write(
			ref KosimProcess dsKosimProcess, 
			Simulationstyp simtype, 
			ref ProcessWriter pw)
		{
			// Rows are sorted by run. The header is written only before the first row, so nothing
			// is output when this type has no StoffRW rows.
			string strSQL = "(Simulationstyp = '" +
				((int)simtype).ToString() + "')";
			string strOrderSQL = "IDRechenlauf";
			DataRow[] rowsStoffRW =
				dsKosimProcess.StoffRW.Select(strSQL, strOrderSQL, DataViewRowState.CurrentRows);
			bool boolKopf = true;
			foreach (KosimProcess.StoffRWRow rowRW in rowsStoffRW)
			{
				if (boolKopf == true)
				{
					// The header repeats the element column block once per substance of this type,
					// so it lines up with the data only when each StoffRW has one element per
					// substance.
					int anzSG = Evdania.Kosim.Data.Process.Stoffgroessen.GetAnzahl(
						ref dsKosimProcess, simtype);
					WriteHeader(ref pw, anzSG);
					boolKopf = false;
				}
				// Each data line starts with a marker string from the resources, then the key
				// fields; WriteSG appends the elements to the same line before NextLine ends it.
				pw.Write(ProcessManager.rmStr.GetString("StoffRW_Bestand"));
				pw.Write(rowRW.Simulationstyp);
				pw.Write(rowRW.IDRechenlauf);
				pw.Write(rowRW.ID);
				pw.Write(rowRW.IDRWObjekt);
				WriteSG(ref dsKosimProcess, simtype, ref pw, rowRW.ID,
					rowRW.IDRechenlauf);
				pw.NextLine();
			}
		}

		private static void WriteHeader(
			ref ProcessWriter pw,
			int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_ID"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_IDRWObjekt"));
			// Example: with three substances the header has the five leading columns followed by
			// three copies of the ten element columns.
			for (int ii = 0; ii < sgAnzahl; ii++)
			{
				WriteHeaderSG(ref pw);
			}
			pw.NextLine();
		}

		/// <summary>
		/// schreibt die StoffRW-Elemente in den übergebenen Writer
		/// </summary>
		/// <param name="dsKosimProcess">Berechnungsdaten für Stoff-Ablagerungen</param>
		/// <param name="simtype">Kennung ob Zone oder Knoten</param>
		/// <param name="pw">Gibt aktuell geöffneten Writer (Datei oder Bildschirm) an</param>
		/// <param name="id">ID der StoffRW-Objekte</param>
		/// <param name="rl">ID des Rechenlaufs</param>
		public static void WriteSG(
			ref KosimProcess dsKosimProcess, 
			Simulationstyp simtype, 
			ref ProcessWriter pw,
			int id,
			int rl)
		{
			// Elements are matched on run, owning StoffRW ID and simulation type. Each match adds
			// ten values to the current line without ending it, so the caller must call NextLine.
			string strSQL = 
				"(IDRechenlauf = '" + 
				rl.ToString() + "')";
			strSQL = strSQL +
				" AND (IDStoffRW = '" + 
				id.ToString() + "')";
			strSQL = strSQL +
				" AND (Simulationstyp = '" +
				((int)simtype).ToString() + "')";
			string strOrderSQL = "IDStoffRW";
			DataRow[] rowsStoffRWElement =
				dsKosimProcess.StoffRWElement.Select(strSQL, strOrderSQL, DataViewRowState.CurrentRows);
			foreach (KosimProcess.StoffRWElementRow rowRW in rowsStoffRWElement)
			{
				pw.Write(rowRW.IDStoffRW);
				pw.Write(rowRW.IDStoffgroesse);
				pw.Write(rowRW.Stoffgroesse);
				pw.Write(rowRW.Modus);
				pw.Write(rowRW.PabEin);
				pw.Write(rowRW.CrConst);
				pw.Write(rowRW.PmaxEin);
				pw.Write(rowRW.AkkuK1);
				pw.Write(rowRW.AbtragK2);
				pw.Write(rowRW.PvtNull);
			}
		}

		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_IDStoffRW"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_Modus"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_PabEin"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_CrConst"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_PmaxEin"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_AkkuK1"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_AbtragK2"));
			pw.Write(ProcessManager.rmStr.GetString("StoffRW_PvtNull"));
		}
		//----------------------------------------------------------
		//binär-------------------------------------------------------------------------
		/// <summary>
		/// liest StoffRW
		/// </summary>
		/// <param name="bin">ProcessReader</param>
		/// <param name="dsKosimProcess">KOSimP</param>
		/// <param name="anzahlElemente">AnzahlElemente</param>
		/// <param name="rechenlaufnr">Rechenlauf</param>
		/// <param name="idRWObjekt">ID</param>
		/// <param name="iSimtyp">Simulation</param>
		public static void ReadBin(
			ref BinaryReader bin, 
			ref KosimProcess dsKosimProcess, 
			int anzahlElemente, 
			int rechenlaufnr, 
			int idRWObjekt,
			int iSimtyp)
		{
			// The caller supplies count, run, object ID and type, read earlier from the stream;
			// this method reads only the element values.
			KosimProcess.StoffRWRow rowStoffRW = 
				dsKosimProcess.StoffRW.NewStoffRWRow();
			StoffRW.RowInit(ref rowStoffRW);
			rowStoffRW.Simulationstyp = iSimtyp;
			rowStoffRW.IDRechenlauf = rechenlaufnr;
			rowStoffRW.IDRWObjekt = idRWObjekt;
			rowStoffRW.ID = rowStoffRW.IDRWObjekt;
			dsKosimProcess.StoffRW.AddStoffRWRow(rowStoffRW);
			// Without elements only the parent row is added and nothing is read from the stream.
			if (anzahlElemente > 0)
			{
				ReadBinElement(
					ref bin, 
					ref dsKosimProcess, 
					anzahlElemente, 
					rechenlaufnr,
					rowStoffRW.ID,
					rowStoffRW.Simulationstyp);
			}			
		}		
		private static void ReadBinElement(
			ref BinaryReader bin, 
			ref KosimProcess dsKosimProcess, 
			int anzahlElemente, 
			int rechenlaufnr, 
			int idRW,
			int iSimtyp)
		{			
			for (int ii = 1; ii <= anzahlElemente; ii++)
			{
				KosimProcess.StoffRWElementRow rowStoffRW= 
					dsKosimProcess.StoffRWElement.NewStoffRWElementRow();
				StoffRW.RowInitElement(ref rowStoffRW);
				rowStoffRW.Simulationstyp = iSimtyp;
				rowStoffRW.IDRechenlauf = rechenlaufnr;
				rowStoffRW.IDStoffRW = idRW;
				rowStoffRW.IDStoffgroesse =
					Evdania.Kosim.Data.Process.Stoffgroessen.GetID(
					ref dsKosimProcess,
					ii,
					(Simulationstyp)iSimtyp);
				rowStoffRW.Stoffgroesse =
					Evdania.Kosim.Data.Process.Stoffgroessen.GetBezeichnung(
					ref dsKosimProcess,
					rowStoffRW.IDStoffgroesse, (Simulationstyp)rowStoffRW.Simulationstyp);
				// Reads one Int32 and six Singles per element; this order must stay identical to
				// WriteBinElement.
				rowStoffRW.Modus = bin.ReadInt32();
				rowStoffRW.PabEin = bin.ReadSingle();
				rowStoffRW.CrConst = bin.ReadSingle();
				rowStoffRW.PmaxEin = bin.ReadSingle();
				rowStoffRW.AkkuK1 = bin.ReadSingle();
				rowStoffRW.AbtragK2 = bin.ReadSingle();
				rowStoffRW.PvtNull = bin.ReadSingle();
				dsKosimProcess.StoffRWElement.AddStoffRWElementRow(rowStoffRW);
			}
		}				
		/// <summary>
		/// schreibt die StoffRW
		/// </summary>
		/// <param name="bin">BINWriter</param>
		/// <param name="dsKosimProcess">Berechnungsdaten</param>
		/// <param name="idRechenlauf">Rechenlauf</param>
		/// <param name="idRWObjekt">ID</param>
		/// <param name="simtype">Simulation</param>
		public static void WriteBin(
			ref BINWriter bin, 
			ref KosimProcess dsKosimProcess,
			int idRechenlauf, 
			int idRWObjekt,
			Simulationstyp simtype)
		{
			// Filters by type, run and object ID, so only the rows for this one object are
			// written.
			string strFilter = "(Simulationstyp = '" +
				((int)simtype).ToString() + "')";
			strFilter = strFilter +
				" AND (IDRechenlauf = '" + 
				idRechenlauf.ToString() + "')";
			strFilter = strFilter +
				" AND (IDRWObjekt = '"  +
				idRWObjekt.ToString() + "')";
			string strSort = "ID";
			DataView dvStoffRW = new DataView(
				dsKosimProcess.StoffRW,
				strFilter, strSort, DataViewRowState.CurrentRows);
			// A leading flag tells the reader whether element data follows; it is false when no
			// StoffRW row matches, and then nothing else is written.
			if ((dvStoffRW != null) &
				(dvStoffRW.Count > 0))
			{
				bin.Write(true);
			}
			else
			{
				bin.Write(false);
			}
			// No element count is written, so the reader must know the count in advance to read
			// exactly these values.
			foreach (DataRowView drowvStoffRW in dvStoffRW)
			{
				WriteBinElement(
					ref bin,
					ref dsKosimProcess,
					(int) drowvStoffRW["IDRechenlauf"],
					(int) drowvStoffRW["ID"],
					simtype);
			}
		}

		private static void WriteBinElement(
			ref BINWriter bin, 
			ref KosimProcess dsKosimProcess,
			int idRechenlauf, 
			int id,
			Simulationstyp simtype)
		{
			string strFilter = "(Simulationstyp = '" +
				((int)simtype).ToString() + "')";
			strFilter = strFilter +
				" AND (IDRechenlauf = '" + 
				idRechenlauf.ToString() + "')";
			strFilter = strFilter +
				" AND (IDStoffRW = '"  +
				id.ToString() + "')";
			string strSort = "IDStoffRW";
			DataView dvStoffRW = new DataView(
				dsKosimProcess.StoffRWElement,
				strFilter, strSort, DataViewRowState.CurrentRows);
			foreach (DataRowView drowView in dvStoffRW)
			{
				// The field order mirrors ReadBinElement. The casts require Modus to be stored as
				// int and the parameters as float.
				bin.Write((int) drowView["Modus"]);
				bin.Write((float) drowView["PabEin"]);
				bin.Write((float) drowView["CrConst"]);
				bin.Write((float) drowView["PmaxEin"]);
				bin.Write((float) drowView["AkkuK1"]);
				bin.Write((float) drowView["AbtragK2"]);
				bin.Write((float) drowView["PvtNull"]);
			}
		}
		//----------------------------------------------------------
		#endregion
	}
}

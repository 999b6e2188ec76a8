/*
 * Moves one kind of result record between the typed KosimProcess dataset and CSV or binary
 * streams. Each record is a main row with an ID and four float values, plus one detail row per
 * substance that holds a single float SF. Readers start each row from defaults, fill it from the
 * stream and add it to its table; detail rows get their substance ID and name from Stoffgroessen
 * by their 1-based position. WriteBin writes the main rows of one simulation type and run, ordered
 * by ID, each followed by its matching SF values, and records each record's start and end
 * positions in BINManager. ReadBin reads that layout back from the ID onward, so the substance
 * count passed to it must equal the number of SF values written per record.
 */
using System.Data;
using System.Data.SqlClient;
using Evdania.Kosim.Data.Tools;
using Evdania.IO;

// kalkulierte Daten für den Auslaufbilanzgrößenabschnitt des globalen Prozesses des L/F/Z-Systems

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Holds only static conversion methods; main rows and their substance rows share the key
	/// Simulationstyp, IDRechenlauf and ID.
	/// </summary>
	public class BilanzGlobalProzessLFZ : KosimObjekt
	{
		public BilanzGlobalProzessLFZ() { }

		#region aktuelle Row

		/// <summary>
		/// Sets every column to a neutral value; Read and ReadBin then overwrite each of them, so
		/// these defaults only hold while the row is being filled.
		/// </summary>
		private static void RowInit(ref KosimProcess.BilanzGlobalProzessLFZRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
            
            // Überlaufwehr
            row.eNull = 0f;
            row.Entlastungsmenge = 0f;
            row.WirkungsgradGelR19 = 0f;
            row.WirkungsgradAFSR19 = 0f;
		}
        /// <summary>
        /// Same as RowInit for a substance row; the empty name is replaced by the Stoffgroessen
        /// lookup in both readers.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.BilanzGlobalProzessSGLFZRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SF = 0f;
        }
		#endregion
		#region CSV

		/// <summary>
		/// liest einen Datensatz
		/// </summary>
		/// <param name="csv">Hndl der csv-Schnittstelle</param>
		/// <param name="dsKosimProcess">ds</param>
		public static void Read(ref CSVReader csv, 
			ref KosimProcess dsKosimProcess, 
			ref ProcessManager manager)
		{
			// Consumes exactly seven CSV values in this order: three ints (type, run, ID), then
			// four floats.
			KosimProcess.BilanzGlobalProzessLFZRow row = 
				dsKosimProcess.BilanzGlobalProzessLFZ.NewBilanzGlobalProzessLFZRow();
			BilanzGlobalProzessLFZ.RowInit(ref row);
			row.Simulationstyp = csv.ReadInt32();
			row.IDRechenlauf = csv.ReadInt32();
			row.ID = csv.ReadInt32();
            
            // Überlaufwehr
            row.eNull = csv.ReadSingle();
            row.Entlastungsmenge = csv.ReadSingle();
            row.WirkungsgradGelR19 = csv.ReadSingle();
            row.WirkungsgradAFSR19 = csv.ReadSingle();
			dsKosimProcess.BilanzGlobalProzessLFZ.AddBilanzGlobalProzessLFZRow(row);
		}
        /// <summary>
        /// The CSV line carries the key once, then a count, then that many SF floats; for example
        /// 1;5;12;3;a;b;c gives three rows for ID 12 in run 5, one per substance.
        /// </summary>
        public static void ReadSG(ref CSVReader csv,
            ref KosimProcess dsKosimProcess,
            ref ProcessManager manager)
        {
            int simtyp = csv.ReadInt32();
            int rl = csv.ReadInt32();
            int id = csv.ReadInt32();
            int sgCount = csv.ReadInt32();
            // A count of zero or less adds no rows and reads no SF values.
            for (int stoff = 1; stoff <= sgCount; stoff++)
            {
                KosimProcess.BilanzGlobalProzessSGLFZRow row =
                    dsKosimProcess.BilanzGlobalProzessSGLFZ.NewBilanzGlobalProzessSGLFZRow();
                BilanzGlobalProzessLFZ.RowInitSG(ref row);
                row.Simulationstyp = simtyp;
                row.IDRechenlauf = rl;
                row.ID = id;
                // The loop counter is a position (1, 2, 3…), not a substance ID; Stoffgroessen
                // maps it to the ID for this simulation type.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, stoff, (Simulationstyp)simtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SF = csv.ReadSingle();
                dsKosimProcess.BilanzGlobalProzessSGLFZ.AddBilanzGlobalProzessSGLFZRow(row);
            }
        }

		/// <summary>
		/// schreibt selektierte Datensätze in eine csv-Datei
		/// </summary>
		public static void Write(ref CSVWriter csv, 
			ref KosimProcess dsKosimProcess, 
			ref ProcessManager manager, 
			bool withHeader)
		{
		}

		private static void WriteHeader(ref CSVWriter csv)
		{
		}
		#endregion
		#region Binärdaten

		/// <summary>
		/// Type and run come from the parameters, not the stream; the stream must be positioned at
		/// the record's ID, after the two leading ints that WriteBin puts before it.
		/// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin,
			ref KosimProcess dsKosimProcess,
            int anzahlSG,
			int rechenlaufnr,
			Simulationstyp simtype)
		{
            KosimProcess.BilanzGlobalProzessLFZRow row =
                dsKosimProcess.BilanzGlobalProzessLFZ.NewBilanzGlobalProzessLFZRow();
			BilanzGlobalProzessLFZ.RowInit(ref row);
			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			row.ID = bin.ReadInt32();
            
            // Überlaufwehr
            row.eNull = bin.ReadSingle();
            row.Entlastungsmenge = bin.ReadSingle();
            row.WirkungsgradGelR19 = bin.ReadSingle();
            row.WirkungsgradAFSR19 = bin.ReadSingle();
			dsKosimProcess.BilanzGlobalProzessLFZ.AddBilanzGlobalProzessLFZRow(row);

            // Passes the new row's key so the substance rows link to it; the SF values follow
            // directly after the four floats in the stream.
            ReadBinSG(ref bin, ref dsKosimProcess,
                anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }
        public static void ReadBinSG(ref System.IO.BinaryReader bin,
            ref KosimProcess dsKosimProcess,
            int anzahlSG,
            int rechenlaufnr,
            int id,
            int iSimtyp)
        {
            // Reads exactly anzahlSG floats; if this differs from what was written, every later
            // record in the stream is read out of step.
            for (int stoff = 1; stoff <= anzahlSG; stoff++)
            {
                KosimProcess.BilanzGlobalProzessSGLFZRow row =
                    dsKosimProcess.BilanzGlobalProzessSGLFZ.NewBilanzGlobalProzessSGLFZRow();
                BilanzGlobalProzessLFZ.RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, stoff, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SF = bin.ReadSingle();

                dsKosimProcess.BilanzGlobalProzessSGLFZ.AddBilanzGlobalProzessSGLFZRow(row);
            }
        }
		/// <summary>
		/// schreibt Datensätze in eine binär-Datei
		/// </summary>
		public static void WriteBin(ref BINWriter bin,
			ref KosimProcess dsKosimProcess,
			Simulationstyp simtype,
			int rl)
		{
			// Each record is laid out as int 3300, int 0, int ID, four floats, then the SF floats
			// of its substances.
			int zero = 0;
			string select = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			select = select + " AND (IDRechenlauf = '" + rl.ToString() + "')";
			string sort = "ID";

			// Only current rows of this type and run are written, sorted by ID; deleted rows are
			// skipped.
			foreach (DataRowView drv in new System.Data.DataView(dsKosimProcess.BilanzGlobalProzessLFZ, select, sort, DataViewRowState.CurrentRows))
			{
				// The position is cast to int; BINManager keeps only one start and end, so after
				// the loop it holds the bounds of the last record.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;
				bin.Write(3300);
				bin.Write(zero);
				bin.Write((int)drv["ID"]);
				bin.Write((float)drv["eNull"]);
                bin.Write((float)drv["Entlastungsmenge"]);
                bin.Write((float)drv["WirkungsgradGelR19"]);
                bin.Write((float)drv["WirkungsgradAFSR19"]);

                // IDRechenlauf from the row equals rl because of the filter above.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)drv["IDRechenlauf"], (int)drv["ID"], simtype);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
		}
        public static void WriteBinSG(ref BINWriter bin,
            ref KosimProcess dsKosimProcess,
            int idRechenlauf, int id, Simulationstyp simtype)
        {
            string select = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            select = select + " AND (ID = '" + id.ToString() + "')";
            select = select + " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "ID";

            // ReadBinSG assigns these values to substance positions 1, 2, 3… in the order they are
            // written here.
            foreach (DataRowView drv in new System.Data.DataView(dsKosimProcess.BilanzGlobalProzessSGLFZ, select, sort, DataViewRowState.CurrentRows))
            {
                bin.Write((float)drv["SF"]);
            }
        }
		#endregion
	}
}

/*
 * Moves shaft process results in the LFZ tables between the KosimProcess dataset and three outside
 * forms: CSV input, a localized text export and a binary process file. Each shaft record is one
 * SchachtProzessLFZ row keyed by simulation type, run number and ID. It owns one
 * SchachtProzessSGLFZ row per substance quantity, and each of these repeats the same three keys.
 * The readers add the main row first and then its substance rows, taking each substance's ID and
 * name from its 1-based position through Stoffgroessen. The writers select rows by those keys, so
 * the substance values land on the same text line as their main record, or directly after its main
 * values in the binary stream.
 */
using System.Data;
using System.IO;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    public class SchachtProzessLFZ : KosimObjekt
    {
        public SchachtProzessLFZ() {}
        /// <summary>
        /// Gives every column of a new main row a defined value, zero or an empty string, before
        /// Read or ReadBin fills it, so no column is DBNull when the row is added.
        /// </summary>
        private static void RowInit(ref KosimProcess.SchachtProzessLFZRow row)
        {
            row.Simulationstyp=0;
            row.IDRechenlauf=0;
            row.ID=0;
            row.Bezeichnung="";
            row.VQzu=0;
            row.VQab=0;
            row.VolFehler=0;
        }


        /// <summary>
        /// Does the same defaulting for all ten columns of a substance row, which ReadSG and
        /// ReadBinSG then overwrite.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.SchachtProzessSGLFZRow row)
        {
            row.Simulationstyp=0;
            row.IDRechenlauf=0;
            row.ID=0;
            row.IDStoffgroesse=0;
            row.Stoffgroesse="";
            row.SFzu=0;
            row.Crzu=0;
            row.SFab=0;
            row.Crab=0;
            row.SFFehler=0;
		}

        // Einlesen von CSV 
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The CSV field order is simulation type, run number, ID, inflow volume, outflow
            // volume and volume error. The name is not in the CSV; KosimSystem looks it up by ID,
            // so that lookup must come after the ID is read.
            KosimProcess.SchachtProzessLFZRow row = dsKosimProcess.SchachtProzessLFZ.NewSchachtProzessLFZRow();
            RowInit(ref row);
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung
                (ref dsKosimProcess, row.ID);
            row.VQzu = csv.ReadSingle();
            row.VQab = csv.ReadSingle();
            row.VolFehler = csv.ReadSingle();
			// Rounds the volume error to two decimals, so 0.12567 read from the file is stored as
			// 0.13. ReadBin applies the same rounding.
			row.VolFehler = (float)System.Math.Round(row.VolFehler,2);
			dsKosimProcess.SchachtProzessLFZ.AddSchachtProzessLFZRow(row);
		}


        //---------------------------------------------------

        //----------------------------------
        // Einlesen CSV SG
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // An SG line carries the three keys once, then a count n, then n groups of five
            // floats. If n is 0 or negative, the loop adds no rows.
            int iSimtyp = csv.ReadInt32();
            int rlNr = csv.ReadInt32();
			int id = csv.ReadInt32();
            
            int iAnzahlSG = csv.ReadInt32();
            // i runs from 1 to n and is the substance's position, which Stoffgroessen.GetID turns
            // into the substance ID for this simulation type. The five floats must appear in the
            // order SFzu, Crzu, SFab, Crab, SFFehler.
            for (int i=1; i<=iAnzahlSG; i++)
            {
                KosimProcess.SchachtProzessSGLFZRow row = 
					dsKosimProcess.SchachtProzessSGLFZ.NewSchachtProzessSGLFZRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rlNr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID
                    (ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung
                    (ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = csv.ReadSingle();
                row.Crzu = csv.ReadSingle();
                row.SFab = csv.ReadSingle();
                row.Crab = csv.ReadSingle();
                row.SFFehler = csv.ReadSingle();
                dsKosimProcess.SchachtProzessSGLFZ.AddSchachtProzessSGLFZRow(row);
            }
        }
        //------------------------------------------------------
        
        
        //------------------------------------------------------
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Exports only the non-deleted rows of the requested simulation type, ordered by run
            // number.
            string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
		    string sort = "IDRechenlauf";
		    DataRow[] rows = dsKosimProcess.SchachtProzessLFZ.Select(where, sort, DataViewRowState.CurrentRows);

            // The header is written just before the first data line, so an empty selection
            // produces no output, not even a header.
            bool bHeader = true;
		    foreach (KosimProcess.SchachtProzessLFZRow row in rows)
		    {
                if (bHeader)
                {
                    // The header width comes from the total substance count for the simulation
                    // type, not from the substance rows stored for any one record.
                    int anzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, anzahlSG);
                    bHeader = false;
                }
                // Each data line starts with a localized type label, then the main fields, then
                // the substance groups that WriteSG appends to the same line, and only then ends
                // the line.
                pw.Write(ProcessManager.rmStr.GetString("Schacht_LFZ"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Bezeichnung);
                pw.Write(row.VQzu);
                pw.Write(row.VQab);
                pw.Write(row.VolFehler);
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes the eight main column captions, then one block of eight substance captions per
        /// substance. With 3 substances the header has 8 + 3 × 8 = 32 columns.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_VQab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_VolFehler"));       
            
            for(int i=0; i < sgAnzahl; i++)
                WriteHeaderSG(ref pw);
            pw.NextLine();
        }

        //----------------------------------
        // CSV schreiben Stoffgrößen
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // Selects the substance rows of one main record by matching run number, ID and
            // simulation type. Each matched row appends eight fields to the current line without
            // ending it.
            string where = "(IDRechenlauf = '" + rl.ToString() + "')" +
                " AND (ID = '" + id.ToString() + "')"; 
            where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            const string s = "ID";
				
            DataRow[] rows = dsKosimProcess.SchachtProzessSGLFZ.Select(where, s, DataViewRowState.CurrentRows);

            foreach (KosimProcess.SchachtProzessSGLFZRow row in rows)
            {
                pw.Write(row.ID);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFzu);
                pw.Write(row.Crzu);
                pw.Write(row.SFab);
                pw.Write(row.Crab);
                pw.Write(row.SFFehler);
            }
        }

        /// <summary>
        /// These eight captions match, one for one, the eight values WriteSG writes per substance
        /// row.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_Crzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_SFab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_Crab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtLFZ_SFFehler"));
        }
        //-------------------------------------------------------------
        
        
        //-------------------------------------------------------------
        // Import Prozessbinärdatei
		// Einlesen Prozessdaten Schacht
		public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess,
			int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{
			// ProcessDataset-Schacht einlesen
			KosimProcess.SchachtProzessLFZRow row = dsKosimProcess.SchachtProzessLFZ.NewSchachtProzessLFZRow();
			// The caller must have positioned the stream at the record's ID; simulation type and
			// run number come from the parameters, not from the stream. The record is read as one
			// Int32 and three Singles, then anzahlSG groups of five Singles, so with anzahlSG = 3
			// it consumes 4 + 12 + 60 = 76 bytes.
			RowInit(ref row);

			row.Simulationstyp = (int)simtype;
  			row.IDRechenlauf = rechenlaufnr;
			row.ID = bin.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung (ref dsKosimProcess, row.ID);
			row.VQzu = bin.ReadSingle();
			row.VQab = bin.ReadSingle();
			row.VolFehler = bin.ReadSingle();
			row.VolFehler = (float)System.Math.Round(row.VolFehler, 2);

			// The main row is added before its substance rows are read. If the substance read
			// throws partway through, the main row stays in the table.
			dsKosimProcess.SchachtProzessLFZ.AddSchachtProzessLFZRow(row);
			// ProzessdatenSG-Schacht einlesen
			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
		}

		public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess,
			int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
		{
			// Unlike ReadSG, this method takes the count from the caller rather than from the
			// stream. The count must equal the number of groups stored for this record, or every
			// later read is shifted.
			for(int i = 1; i <= anzahlSG; i++)
			{
				KosimProcess.SchachtProzessSGLFZRow rowSG = dsKosimProcess.SchachtProzessSGLFZ.NewSchachtProzessSGLFZRow();
				RowInitSG(ref rowSG);
				rowSG.Simulationstyp = iSimtyp;
				rowSG.IDRechenlauf = rechenlaufnr;
				rowSG.ID = id;
				rowSG.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
				rowSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSG.IDStoffgroesse, (Simulationstyp)rowSG.Simulationstyp);
				rowSG.SFzu = bin.ReadSingle();
				rowSG.Crzu = bin.ReadSingle();
				rowSG.SFab = bin.ReadSingle();
				rowSG.Crab = bin.ReadSingle();
				rowSG.SFFehler = bin.ReadSingle();

				dsKosimProcess.SchachtProzessSGLFZ.AddSchachtProzessSGLFZRow(rowSG);
			}
			
		}

		// Export Prozessbinärdatei
		// Schreiben LFZ-Daten in Binärdatei
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, 
			Simulationstyp simtype, int rl)
		{
			// i is written as the second integer of every record and is not changed in the loop,
			// so each record carries 0 there.
			int i = 0;
			string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			where += " AND (IDRechenlauf = '" +  rl.ToString() + "')";
			const string s = "ID";
			// The DataView sorted on ID writes the records of one run in ascending ID order and
			// excludes deleted rows.
			DataView view = new DataView(dsKosimProcess.SchachtProzessLFZ, where, s, DataViewRowState.CurrentRows);
			foreach (DataRowView row in view)
			{
				// StartDatensatz and EndeDatensatz are static, so after the loop they hold the
				// start and end offsets of the last record written. The stream position is cast to
				// int.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;
				// Each record begins with the fixed integer 3035 and the counter i. ReadBin begins
				// reading at the ID that follows these two values.
				bin.Write(3035);
				bin.Write(i);
				// These casts unbox the cell values, so the columns must hold exactly int and
				// float, or an InvalidCastException is thrown.
				bin.Write((int)row["ID"]);
				bin.Write((float)row["VQzu"]);
				bin.Write((float)row["VQab"]);
				bin.Write((float)row["VolFehler"]);
				// The substance values follow the main values inside the same record, so
				// EndeDatensatz is taken only after them.
				WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], 
					(int)row["ID"], simtype);
				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}

		}

		/// <summary>
		/// Writes only the five floats of each substance row, with no ID or substance key.
		/// ReadBinSG ties the values back to substances purely by position 1 to anzahlSG.
		/// </summary>
		public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, 
			Simulationstyp simtype)
		{
			string where = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
			where += " AND (ID = '" + id.ToString() + "')";
			where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			const string s = "ID";
			DataView view = new DataView(dsKosimProcess.SchachtProzessSGLFZ, where, s, DataViewRowState.CurrentRows);
			foreach (DataRowView row in view)
			{
				bin.Write((float)row["SFzu"]);
				bin.Write((float)row["Crzu"]);
				bin.Write((float)row["SFab"]);
				bin.Write((float)row["Crab"]);
				bin.Write((float)row["SFFehler"]);
			}
		}
	}
}

/*
 * Handles the shaft process results in the MJW tables of the KosimProcess dataset. It reads them
 * from CSV or a binary process file and writes them as a localized text table or as binary
 * records. A shaft record is a SchachtProzessMJW row keyed by simulation type, run number and ID.
 * Its substance values live in SchachtProzessSGMJW rows that repeat those three keys, one row per
 * substance quantity. Reading adds the main row and then its substance rows, resolving each
 * substance by its 1-based position through Stoffgroessen. Writing finds the substance rows again
 * by the three keys and emits them right after the main values of their record.
 */
using System.Data;
using System.IO;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    public class SchachtProzessMJW : KosimObjekt
    {
        public SchachtProzessMJW() {}
        /// <summary>
        /// Sets all seven columns of a new main row to zero or an empty string before the readers
        /// fill it, so none is left as DBNull.
        /// </summary>
        private static void RowInit(ref KosimProcess.SchachtProzessMJWRow row)
        {
            row.Simulationstyp=0;
            row.IDRechenlauf=0;
            row.ID=0;
            row.Bezeichnung="";
            row.VQzu=0;
            row.VQab=0;
            row.VolFehler=0;
        }
        //----------------------------------
        private static void RowInitSG(ref KosimProcess.SchachtProzessSGMJWRow row)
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
            // Fields are read in the order simulation type, run number, ID, VQzu, VQab, VolFehler.
            // The name is looked up by ID through KosimSystem, so that call needs the ID already
            // set.
            KosimProcess.SchachtProzessMJWRow row = dsKosimProcess.SchachtProzessMJW.NewSchachtProzessMJWRow();
            RowInit(ref row);
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung
                (ref dsKosimProcess, row.ID);
            row.VQzu = csv.ReadSingle();
            row.VQab = csv.ReadSingle();
            // VolFehler is stored exactly as read, with no rounding.
            row.VolFehler = csv.ReadSingle();
            dsKosimProcess.SchachtProzessMJW.AddSchachtProzessMJWRow(row);
        }


        //---------------------------------------------------

        //----------------------------------
        // Einlesen CSV SG
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // An SG line holds the three keys once, then the number of substances n, then n blocks
            // of five floats. If n is 0 or negative, nothing is added.
            int iSimtyp = csv.ReadInt32();
            int rlNr = csv.ReadInt32();
			int id = csv.ReadInt32();
            
            int iAnzahlSG = csv.ReadInt32();
            for (int i=1; i<=iAnzahlSG; i++)
            {
                KosimProcess.SchachtProzessSGMJWRow row = 
					dsKosimProcess.SchachtProzessSGMJW.NewSchachtProzessSGMJWRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rlNr;
                row.ID = id;
                // The loop index is the substance's 1-based position, which is converted to its ID
                // for this simulation type. The name is then looked up from that ID.
                row.IDStoffgroesse = Stoffgroessen.GetID
                    (ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung
                    (ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = csv.ReadSingle();
                row.Crzu = csv.ReadSingle();
                row.SFab = csv.ReadSingle();
                row.Crab = csv.ReadSingle();
                row.SFFehler = csv.ReadSingle();
                dsKosimProcess.SchachtProzessSGMJW.AddSchachtProzessSGMJWRow(row);
            }
        }
        //------------------------------------------------------
        
        
        //------------------------------------------------------
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Exports the MJW rows of one simulation type in run-number order, skipping deleted
            // rows.
            string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
		    string sort = "IDRechenlauf";
		    DataRow[] rows = dsKosimProcess.SchachtProzessMJW.Select(where, sort, DataViewRowState.CurrentRows);

            // bHeader makes the header appear once, just before the first data line. With no
            // matching rows, nothing is written.
            bool bHeader = true;
		    foreach (KosimProcess.SchachtProzessMJWRow row in rows)
		    {
                if (bHeader)
                {
                    int anzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, anzahlSG);
                    bHeader = false;
                }
                // A data line holds the localized type label, the seven main fields, then the
                // substance blocks that WriteSG appends, then the line break.
                pw.Write(ProcessManager.rmStr.GetString("Schacht_MJW"));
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
        /// Writes eight main captions, then eight substance captions per substance. For example, 2
        /// substances give 8 + 16 = 24 header columns.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_VQab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_VolFehler"));       
            
            for(int i=0; i < sgAnzahl; i++)
                WriteHeaderSG(ref pw);
            pw.NextLine();
        }

        //----------------------------------
        // CSV schreiben Stoffgrößen
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // Matches substance rows on run number, ID and simulation type and writes eight values
            // for each onto the current line. The caller ends the line.
            string where = "(IDRechenlauf = '" + rl.ToString() + "')" +
                " AND (ID = '" + id.ToString() + "')"; 
            where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            const string s = "ID";
				
            DataRow[] rows = dsKosimProcess.SchachtProzessSGMJW.Select(where, s, DataViewRowState.CurrentRows);

            foreach (KosimProcess.SchachtProzessSGMJWRow row in rows)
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
        /// The caption order matches the eight values WriteSG writes for each substance row.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_Crzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_SFab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_Crab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtMJW_SFFehler"));
        }
        //-------------------------------------------------------------
        
        
        //-------------------------------------------------------------
        // Import Prozessbinärdatei
		// Einlesen Prozessdaten Schacht
		public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess,
			int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{

			// ProcessDataset-Schacht einlesen
			KosimProcess.SchachtProzessMJWRow row = dsKosimProcess.SchachtProzessMJW.NewSchachtProzessMJWRow();
			// Reading starts at the record's ID in the stream, and the caller supplies simulation
			// type and run number. One Int32 and three Singles are consumed, then anzahlSG blocks
			// of five Singles; for two substances that is 16 + 2 × 20 = 56 bytes.
			RowInit(ref row);

			row.Simulationstyp = (int)simtype;
  			row.IDRechenlauf = rechenlaufnr;
			row.ID = bin.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung (ref dsKosimProcess, row.ID);
			row.VQzu = bin.ReadSingle();
			row.VQab = bin.ReadSingle();
			row.VolFehler = bin.ReadSingle();

			// The main row is already in the table when its substance rows are read, so an
			// exception in ReadBinSG leaves it without its substance rows.
			dsKosimProcess.SchachtProzessMJW.AddSchachtProzessMJWRow(row);

			// ProzessdatenSG-Schacht einlesen
			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
		}

		public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess,
			int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
		{
			// anzahlSG is not read from the stream. It must match the blocks stored for this
			// record, or every later field is read out of place.
			for(int i = 1; i <= anzahlSG; i++)
			{
				KosimProcess.SchachtProzessSGMJWRow rowSG = dsKosimProcess.SchachtProzessSGMJW.NewSchachtProzessSGMJWRow();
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

				dsKosimProcess.SchachtProzessSGMJW.AddSchachtProzessSGMJWRow(rowSG);
			}
			
		}

		// Export Prozessbinärdatei
		// Schreiben MJW-Daten in Binärdatei
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, 
			Simulationstyp simtype, int rl)
		{
			// Every record gets i as its second integer. i is not changed in the loop, so that
			// value is 0.
			int i = 0;
			string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			where += " AND (IDRechenlauf = '" +  rl.ToString() + "')";
			const string s = "ID";
			// Writes the records of the requested run in ascending ID order, leaving out deleted
			// rows.
			DataView view = new DataView(dsKosimProcess.SchachtProzessMJW, where, s, DataViewRowState.CurrentRows);
			foreach (DataRowView row in view)
			{
				// The static BINManager offsets are overwritten for each record, so after the loop
				// they describe the last one.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;
				// The record layout is 3035, i, ID, VQzu, VQab, VolFehler, then the substance
				// floats. ReadBin starts reading at the ID.
				bin.Write(3035);
				bin.Write(i);
				// These are unboxing casts: the cells must hold exactly int and float, or an
				// InvalidCastException is thrown.
				bin.Write((int)row["ID"]);
				bin.Write((float)row["VQzu"]);
				bin.Write((float)row["VQab"]);
				bin.Write((float)row["VolFehler"]);
				WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], 
					(int)row["ID"], simtype);
				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}

		}

		/// <summary>
		/// Writes five floats per substance row and no keys, so a reader depends on the count and
		/// position to tie the values back to their substances.
		/// </summary>
		public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, 
			Simulationstyp simtype)
		{
			string where = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
			where += " AND (ID = '" + id.ToString() + "')";
			where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			const string s = "ID";
			DataView view = new DataView(dsKosimProcess.SchachtProzessSGMJW, where, s, DataViewRowState.CurrentRows);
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

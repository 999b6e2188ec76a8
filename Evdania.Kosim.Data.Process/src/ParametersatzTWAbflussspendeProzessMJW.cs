/*
 * Moves the MJW dry-weather runoff parameter sets between CSV input, a labelled text table and a
 * binary stream. Parent values are held in ParamTWAProzessMJW, and two float shares per substance
 * are held in ParamTWAProzessSGMJW. The rows carry no year, so a parent and its shares are linked
 * only by simulation type, run and ID. Read and ReadSG load parents and shares from separate CSV
 * records, whereas ReadBin reads a parent and lets ReadBinSG consume the rest of the same binary
 * record. Write and WriteBin select the parent rows and call WriteSG or WriteBinSG for each,
 * placing the shares directly after their parent's values.
 */
using System;
using System.Data;
using Evdania.IO;
using System.IO;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Parametersatz der Trockenwetter-Abflussspende (MJW)
    /// </summary>
    public class ParametersatzTWAbflussspendeProzessMJW : KosimObjekt
    {
        #region Konstruktoren

        /// <summary>
        /// Einfacher Konstruktor
        /// </summary>
        public ParametersatzTWAbflussspendeProzessMJW() : base() { }

        #endregion Konstruktoren

        #region private Methoden

        /// <summary>
        /// Fills every column of a new parent row with zero or an empty string before the reads
        /// assign the real values.
        /// </summary>
        private static void RowInit(ref KosimProcess.ParamTWAProzessMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.Qab = 0.0f;
        }

        /// <summary>
        /// Fills every column of a new share row with neutral values before the substance and the
        /// shares are set.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.ParamTWAProzessSGMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.CrRegenNettoInterflowFlaeche = 0.0f;
            row.RegenNettoDirektOberhalb = 0.0f;
        }

        #endregion private Methoden

        #region öffentliche Methoden

        /// <summary>
        /// Lesen des Datensatzes
        /// </summary>
        /// <param name="csv">CSVReader</param>
        /// <param name="dsKosimProcess">GlobalParameterDatensatz</param>
        /// <param name="manager">ProcessManager</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The row is detached until AddParamTWAProzessMJWRow. If a read throws, nothing is
            // added.
            KosimProcess.ParamTWAProzessMJWRow dr = dsKosimProcess.ParamTWAProzessMJW.NewParamTWAProzessMJWRow();
            RowInit(ref dr);
            // The CSV field order is simulation type, run, ID, Qab. There is no name field in the
            // record.
            dr.Simulationstyp = csv.ReadInt32();
            dr.IDRechenlauf = csv.ReadInt32();
            dr.ID = csv.ReadInt32();
            // Bezeichnung comes from the dataset through KosimSystem, using the ID that was just
            // read.
            dr.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, dr.ID);
            dr.Qab = csv.ReadSingle();

            dsKosimProcess.ParamTWAProzessMJW.AddParamTWAProzessMJWRow(dr);
            return;
        }

        /// <summary>
        /// Lesen des Anteils der Stoffgruppe
        /// </summary>
        /// <param name="csv">CSVReader</param>
        /// <param name="dsKosimProcess">GlobalParameterDatensatz</param>
        /// <param name="manager">ProcessManager</param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The record starts with the parent key and a count, followed by count pairs of
            // floats. For example, a count of 4 reads four integers and eight floats.
            int simtyp = csv.ReadInt32();
            int rechenlauf = csv.ReadInt32();
            int id = csv.ReadInt32();
            int anzahl = csv.ReadInt32();

            // i is the 1-based substance position for the simulation type, so the file's pairs
            // must follow that order. A count of zero or less creates no rows.
            for (int i = 1; i <= anzahl; i++)
            {
                KosimProcess.ParamTWAProzessSGMJWRow dr = dsKosimProcess.ParamTWAProzessSGMJW.NewParamTWAProzessSGMJWRow();
                RowInitSG(ref dr);
                dr.Simulationstyp = simtyp;
                dr.IDRechenlauf = rechenlauf;
                dr.ID = id;
                // Converts position i into the substance ID, from which the substance name is then
                // looked up.
                dr.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)simtyp);
                dr.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, dr.IDStoffgroesse, (Simulationstyp)dr.Simulationstyp);
                dr.CrRegenNettoInterflowFlaeche = csv.ReadSingle();
                dr.RegenNettoDirektOberhalb = csv.ReadSingle();

                dsKosimProcess.ParamTWAProzessSGMJW.AddParamTWAProzessSGMJWRow(dr);
            }

            return;
        }

        /// <summary>
        /// Schreiben der Abflussspende
        /// </summary>
        /// <param name="dsKosimProcess">GlobalParameterDatensatz</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="pw">ProcessWriter</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Ausgabe nach Rechenlauf sortiert
            String strFilter = "(Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            // Sorting by IDRechenlauf groups the lines by run. Deleted rows are excluded through
            // CurrentRows.
            String strSort = "IDRechenlauf";
            DataRow[] lstDataRow = dsKosimProcess.ParamTWAProzessMJW.Select(strFilter, strSort, DataViewRowState.CurrentRows);
            Boolean isFirstLine = true;
            foreach (KosimProcess.ParamTWAProzessMJWRow dr in lstDataRow)
            {
                // The header is written just once, before the first line, so an empty selection
                // produces no output at all.
                if (isFirstLine)
                {
                    // One share block per substance of this simulation type goes into the header.
                    // For example, two substances give 6 + 2 * 5 = 16 title cells.
                    int anzahlStoffgr = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, anzahlStoffgr);
                    isFirstLine = false;
                }
                // Six leading cells are followed by one five-cell block for each share row WriteSG
                // finds. The columns match the header only when that number equals
                // Stoffgroessen.GetAnzahl.
                pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWAS_MJW"));
                pw.Write(dr.Simulationstyp);
                pw.Write(dr.IDRechenlauf);
                pw.Write(dr.ID);
                pw.Write(dr.Bezeichnung);
                pw.Write(dr.Qab);

                // Schreiben der Anteile der Stoffgruppen
                WriteSG(ref dsKosimProcess, simtype, ref pw, dr.ID, dr.IDRechenlauf);
                // NextLine comes after WriteSG, because the shares share the line with their
                // parent.
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes six parent titles from the resource strings, then the WriteHeaderSG block
        /// sgAnzahl times, then ends the line.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASMJW_Typ"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASMJW_Simulationstyp"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASMJW_IDRechenlauf"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASMJW_ID"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASMJW_Bezeichnung"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASMJW_Qab"));
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Schreiben des Anteils der Stoffgruppe
        /// </summary>
        /// <param name="dsKosimProcess">GlobalParameterDatensatz</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="pw">ProcessWriter</param>
        /// <param name="id">Parameter ID</param>
        /// <param name="rl">Rechenlauf</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // Anteile der Stoffgruppen ermitteln
            String strFilter = "(IDRechenlauf = '" + rl.ToString() + "')";
            // Share rows are tied to a parent only by run, ID and simulation type, so all three
            // are in the filter.
            strFilter += " AND (ID = '" + id.ToString() + "')";
            strFilter += " AND (Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            String strSort = "ID";
            DataRow[] lstDataRow = dsKosimProcess.ParamTWAProzessSGMJW.Select(strFilter, strSort, DataViewRowState.CurrentRows);
            foreach (KosimProcess.ParamTWAProzessSGMJWRow dr in lstDataRow)
            {
                // Five values per substance, in the order of the five titles written by
                // WriteHeaderSG.
                pw.Write(dr.ID);
                pw.Write(dr.IDStoffgroesse);
                pw.Write(dr.Stoffgroesse);
                pw.Write(dr.CrRegenNettoInterflowFlaeche);
                pw.Write(dr.RegenNettoDirektOberhalb);
            }
        }

        /// <summary>
        /// Written once per substance by WriteHeader. The order must match the value order in
        /// WriteSG.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASMJW_ID"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASMJW_IDStoffgroesse"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASMJW_Stoffgroesse"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASMJW_CrRegenNettoInterflowFlaeche"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASMJW_RegenNettoDirektOberhalb"));
        }

        /// <summary>
        /// Lesen des Datensatzes vom Binärfile
        /// </summary>
        /// <param name="bin">BINReader</param>
        /// <param name="dsKosimProcess">GlobalParameterDatensatz</param>
        /// <param name="anzahlSG">Anzahl der Stoffgruppen</param>
        /// <param name="rechenlaufnr">Rechenlaufnummer</param>
        /// <param name="simtype">Simulationstyp</param>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // The stream must be positioned at the ID field, so the two integers WriteBin places
            // ahead of ID must be consumed by the caller first. Simulation type and run come from
            // the parameters.
            KosimProcess.ParamTWAProzessMJWRow dr = dsKosimProcess.ParamTWAProzessMJW.NewParamTWAProzessMJWRow();
            RowInit(ref dr);
            dr.Simulationstyp = (int)simtype;
            dr.IDRechenlauf = rechenlaufnr;
            dr.ID = bin.ReadInt32();
            dr.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, dr.ID);
            dr.Qab = bin.ReadSingle();

            // Added before the shares are read. If ReadBinSG throws, this parent is left in the
            // table without shares.
            dsKosimProcess.ParamTWAProzessMJW.AddParamTWAProzessMJWRow(dr);

            // The ID just read becomes the key of every share row read next.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, dr.ID, dr.Simulationstyp);

            return;
        }

        /// <summary>
        /// Lesen der Anteile vom Binärfile
        /// </summary>
        /// <param name="bin">BINReader</param>
        /// <param name="dsKosimProcess">GlobalParameterDatensatz</param>
        /// <param name="anzahlSG">Anzahl der Stoffgruppen</param>
        /// <param name="rechenlaufnr">Rechenlaufnummer</param>
        /// <param name="id">ParameterID</param>
        /// <param name="iSimtyp">Simulationstyp</param>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            // Reads anzahlSG pairs of 4-byte floats, and the count must equal what WriteBinSG
            // wrote or every later read is misaligned. For example, anzahlSG = 3 reads 24 bytes.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.ParamTWAProzessSGMJWRow dr = dsKosimProcess.ParamTWAProzessSGMJW.NewParamTWAProzessSGMJWRow();
                RowInitSG(ref dr);
                dr.Simulationstyp = iSimtyp;
                dr.IDRechenlauf = rechenlaufnr;
                dr.ID = id;
                // Position i maps to the substance ID exactly as in ReadSG.
                dr.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                dr.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, dr.IDStoffgroesse, (Simulationstyp)dr.Simulationstyp);
                dr.CrRegenNettoInterflowFlaeche = bin.ReadSingle();
                dr.RegenNettoDirektOberhalb = bin.ReadSingle();
                dsKosimProcess.ParamTWAProzessSGMJW.AddParamTWAProzessSGMJWRow(dr);
            }

            return;
        }

        /// <summary>
        /// Schreiben der Abflussspende auf Binärfile
        /// </summary>
        /// <param name="bin">BINWriter</param>
        /// <param name="dsKosimProcess">GlobalParameterDatensatz</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="rl">Rechenlauf</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // Ausgabe nach ID sortiert
            DataView dv;
            String strFilter = "(Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            // Only parents of the given simulation type and run are written, ordered by ID,
            // leaving out deleted rows.
            strFilter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            String strSort = "ID";
            dv = new DataView(dsKosimProcess.ParamTWAProzessMJW, strFilter, strSort, DataViewRowState.CurrentRows);
            Int32 writePPos = 0;
            foreach (DataRowView dr in dv)
            {
                // BINManager.StartDatensatz and EndeDatensatz are static. After the loop they
                // describe the last record written, and with no matching rows they keep their
                // previous values.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Record layout is the integer 1010, writePPos, ID and Qab, followed by the share
                // floats. For example, three substances give 4 * 4 + 6 * 4 = 40 bytes.
                bin.Write(1010);
                bin.Write(writePPos);
                bin.Write((int)dr["ID"]);
                bin.Write((float)dr["Qab"]);

                // Schreiben der Anteile der Stoffgruppen
                WriteBinSG(ref bin, ref dsKosimProcess, (int)dr["IDRechenlauf"], (int)dr["ID"], simtype);

                // Read after WriteBinSG returns, so the recorded end lies behind the share floats.
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;

            }

        }

        /// <summary>
        /// Schreiben der Anteile der Stoffgruppen auf Binärfile
        /// </summary>
        /// <param name="bin">BINWriter</param>
        /// <param name="dsKosimProcess">GlobalParameterDatensatz</param>
        /// <param name="idRechenlauf">Rechenlauf</param>
        /// <param name="id">Parameter ID</param>
        /// <param name="simtype">Simulationstyp</param>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            // Anteile der Stoffgruppen ermitteln
            String strFilter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            // The parent's full key selects its shares. Each share contributes two floats and no
            // count, so the reader needs the pair count from elsewhere.
            strFilter += " AND (ID = '" + id.ToString() + "')";
            strFilter += " AND (Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            String strSort = "ID";
            DataView dv = new DataView(dsKosimProcess.ParamTWAProzessSGMJW, strFilter, strSort, DataViewRowState.CurrentRows);
            foreach (DataRowView dr in dv)
            {
                // CrRegenNettoInterflowFlaeche is written first, matching the read order in
                // ReadBinSG.
                bin.Write((float)dr["CrRegenNettoInterflowFlaeche"]);
                bin.Write((float)dr["RegenNettoDirektOberhalb"]);
            }
        }

        #endregion öffentliche Methoden
    }
}

/*
 * Moves the yearly dry-weather runoff parameter sets of a KosimProcess dataset between CSV input,
 * a labelled text table and a binary stream. Each set is one ParamTWAProzessJahr row, keyed by
 * simulation type, run, ID and year, plus one ParamTWAProzessSGJahr row per substance holding two
 * float shares. Read and ReadSG fill the two tables from separate CSV records. ReadBin takes a
 * parent row and its shares from one binary record through ReadBinSG. Write and WriteBin walk the
 * parent rows and call WriteSG or WriteBinSG for each, so shares are matched to their parent only
 * through the shared key values.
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
    /// Parametersatz der Trockenwetter-Abflussspende je Jahr
    /// </summary>
    public class ParametersatzTWAbflussspendeProzessJahr : KosimObjekt
    {
        #region Konstruktoren

        /// <summary>
        /// Einfacher Konstruktor
        /// </summary>
        public ParametersatzTWAbflussspendeProzessJahr() : base() { }

        #endregion Konstruktoren

        #region private Methoden

        /// <summary>
        /// Sets every column of a new parent row to zero or an empty string, so each column holds a
        /// value before the read methods overwrite the fields one by one.
        /// </summary>
        private static void RowInit(ref KosimProcess.ParamTWAProzessJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.Bezeichnung = "";
            row.Qab = 0.0f;
        }

        /// <summary>
        /// Same as RowInit, but for a share row, which also carries the substance ID, its name and
        /// the two share values.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.ParamTWAProzessSGJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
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
            // NewParamTWAProzessJahrRow creates a detached row. If any read below throws, the
            // method leaves before AddParamTWAProzessJahrRow and the table stays unchanged.
            KosimProcess.ParamTWAProzessJahrRow dr = dsKosimProcess.ParamTWAProzessJahr.NewParamTWAProzessJahrRow();
            RowInit(ref dr);
            // The CSV record holds simulation type, run, ID, year and Qab in this order. It has no
            // name field.
            dr.Simulationstyp = csv.ReadInt32();
            dr.IDRechenlauf = csv.ReadInt32();
            dr.ID = csv.ReadInt32();
            dr.Jahr = csv.ReadInt32();
            // Bezeichnung is derived from the parameter ID through KosimSystem rather than read,
            // so it reflects whatever the dataset holds for that ID at load time.
            dr.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, dr.ID);
            dr.Qab = csv.ReadSingle();

            dsKosimProcess.ParamTWAProzessJahr.AddParamTWAProzessJahrRow(dr);
            return;
        }

        /// <summary>
        /// Lesen des Anteils der Stoffgroesse
        /// </summary>
        /// <param name="csv">CSVReader</param>
        /// <param name="dsKosimProcess">GlobalParameterDatensatz</param>
        /// <param name="manager">ProcessManager</param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // A share record starts with the parent key and a count, followed by count pairs of
            // floats. For example, a count of 3 reads five integers and then six floats.
            int simtyp = csv.ReadInt32();
            int rechenlauf = csv.ReadInt32();
            int id = csv.ReadInt32();
            int jahr = csv.ReadInt32();
            int anzahl = csv.ReadInt32();

            // i is the 1-based position of a substance for this simulation type, so the float
            // pairs must appear in that substance order. A count of zero or less adds no rows but
            // still consumes the five leading integers.
            for (int i = 1; i <= anzahl; i++)
            {
                KosimProcess.ParamTWAProzessSGJahrRow dr = dsKosimProcess.ParamTWAProzessSGJahr.NewParamTWAProzessSGJahrRow();
                RowInitSG(ref dr);
                dr.Simulationstyp = simtyp;
                dr.IDRechenlauf = rechenlauf;
                dr.ID = id;
                dr.Jahr = jahr;
                // Stoffgroessen.GetID turns position i into the substance ID, and the name is then
                // taken from that ID, not from the file.
                dr.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)simtyp);
                dr.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, dr.IDStoffgroesse, (Simulationstyp)dr.Simulationstyp);
                dr.CrRegenNettoInterflowFlaeche = csv.ReadSingle();
                dr.RegenNettoDirektOberhalb = csv.ReadSingle();

                dsKosimProcess.ParamTWAProzessSGJahr.AddParamTWAProzessSGJahrRow(dr);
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
            // Output is grouped by run through the sort on IDRechenlauf.
            // DataViewRowState.CurrentRows leaves out deleted rows.
            String strSort = "IDRechenlauf";
            DataRow[] lstDataRow = dsKosimProcess.ParamTWAProzessJahr.Select(strFilter, strSort, DataViewRowState.CurrentRows);
            Boolean isFirstLine = true;
            foreach (KosimProcess.ParamTWAProzessJahrRow dr in lstDataRow)
            {
                // The header is written once, just before the first data line, so an empty
                // selection writes neither a header nor any lines.
                if (isFirstLine)
                {
                    // The header repeats the share block once per substance known for this
                    // simulation type. For example, two substances give 7 + 2 * 6 = 19 header
                    // cells.
                    int anzahlStoffgr = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, anzahlStoffgr);
                    isFirstLine = false;
                }
                // Each data line has seven leading cells and then one six-cell block per share row
                // that WriteSG finds. It lines up with the header only when that number equals
                // Stoffgroessen.GetAnzahl.
                pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWAS_Jahr"));
                pw.Write(dr.Simulationstyp);
                pw.Write(dr.IDRechenlauf);
                pw.Write(dr.ID);
                pw.Write(dr.Jahr);
                pw.Write(dr.Bezeichnung);
                pw.Write(dr.Qab);

                // Schreiben der Anteile der Stoffgruppen
                WriteSG(ref dsKosimProcess, simtype, ref pw, dr.ID, dr.IDRechenlauf, dr.Jahr);
                // The line is ended only after WriteSG, because the share blocks belong on the
                // same line as their parent values.
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes the column titles from the resource strings: seven for the parent fields,
        /// followed by the WriteHeaderSG block sgAnzahl times, and then ends the line.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_Typ"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_Simulationstyp"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_IDRechenlauf"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_ID"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_Jahr"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_Bezeichnung"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_Qab"));
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Schreiben des Anteils der Stoffgruppen
        /// </summary>
        /// <param name="dsKosimProcess">GlobalParameterDatensatz</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="pw">ProcessWriter</param>
        /// <param name="id">Parameter ID</param>
        /// <param name="rl">Rechenlauf</param>
        /// <param name="jahr">Jahr</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            // Anteile der Stoffgruppen ermitteln
            string strFilter = "(IDRechenlauf = '" + rl.ToString() + "')";
            // The filter repeats the parent's full key (run, ID, year and simulation type),
            // because share rows are tied to their parent only by these values.
            strFilter += " AND (ID = '" + id.ToString() + "')";
            strFilter += " AND (Jahr = '" + jahr.ToString() + "')";
            strFilter += " AND (Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            string strSort = "ID";
            DataRow[] lstDataRow = dsKosimProcess.ParamTWAProzessSGJahr.Select(strFilter, strSort, DataViewRowState.CurrentRows);
            foreach (KosimProcess.ParamTWAProzessSGJahrRow dr in lstDataRow)
            {
                // Writes six values per pollutant, matching the six labels of the header block
                // in WriteHeaderSG.
                pw.Write(dr.ID);
                pw.Write(dr.Jahr);
                pw.Write(dr.IDStoffgroesse);
                pw.Write(dr.Stoffgroesse);
                pw.Write(dr.CrRegenNettoInterflowFlaeche);
                pw.Write(dr.RegenNettoDirektOberhalb);
            }
        }

        /// <summary>
        /// Called once per substance by WriteHeader. Changing these titles without making the same
        /// change in WriteSG makes the header and data columns drift apart.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_ID"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_Jahr"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_IDStoffgroesse"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_Stoffgroesse"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_CrRegenNettoInterflowFlaeche"));
            pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("PTWASJahr_RegenNettoDirektOberhalb"));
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
            // ReadBin starts at the ID field, so the two integers that WriteBin puts ahead of ID
            // must already have been consumed by the caller. Simulation type and run come from the
            // parameters, not from the stream.
            KosimProcess.ParamTWAProzessJahrRow dr = dsKosimProcess.ParamTWAProzessJahr.NewParamTWAProzessJahrRow();
            RowInit(ref dr);
            dr.Simulationstyp = (int)simtype;
            dr.IDRechenlauf = rechenlaufnr;
            dr.ID = bin.ReadInt32();
            dr.Jahr = bin.ReadInt32();
            dr.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, dr.ID);
            dr.Qab = bin.ReadSingle();

            // The parent row is added before its shares are read. If ReadBinSG throws, the parent
            // remains in the table without its shares.
            dsKosimProcess.ParamTWAProzessJahr.AddParamTWAProzessJahrRow(dr);

            // Passes the ID and year just read, so every share row gets the same key as its
            // parent.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, dr.ID, dr.Jahr, dr.Simulationstyp);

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
        /// <param name="jahr">Jahr</param>
        /// <param name="iSimtyp">Simulationstyp</param>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            // Reads exactly anzahlSG float pairs, which must equal the number of pairs WriteBinSG
            // wrote for this record, or every later read in the stream is shifted. For example,
            // anzahlSG = 3 consumes 3 * 2 * 4 = 24 bytes.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.ParamTWAProzessSGJahrRow dr = dsKosimProcess.ParamTWAProzessSGJahr.NewParamTWAProzessSGJahrRow();
                RowInitSG(ref dr);
                dr.Simulationstyp = iSimtyp;
                dr.IDRechenlauf = rechenlaufnr;
                dr.ID = id;
                dr.Jahr = jahr;
                dr.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                dr.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, dr.IDStoffgroesse, (Simulationstyp)dr.Simulationstyp);
                dr.CrRegenNettoInterflowFlaeche = bin.ReadSingle();
                dr.RegenNettoDirektOberhalb = bin.ReadSingle();
                dsKosimProcess.ParamTWAProzessSGJahr.AddParamTWAProzessSGJahrRow(dr);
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
        /// <param name="jahr">Jahr</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            // Ausgabe nach ID sortiert
            DataView dv;
            String strFilter = "(Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            // Only parent rows of the given simulation type, run and year are written, ordered by
            // ID, and deleted rows are skipped through CurrentRows.
            strFilter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            strFilter += " AND (Jahr = '" + jahr.ToString() + "')";
            String strSort = "ID";
            dv = new DataView(dsKosimProcess.ParamTWAProzessJahr, strFilter, strSort, DataViewRowState.CurrentRows);
            Int32 writePPos = 0;
            foreach (DataRowView dr in dv)
            {
                // BINManager.StartDatensatz and EndeDatensatz are static. After the loop they hold
                // the bounds of the last record written, and with no matching rows they keep their
                // earlier values.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Record layout is the integer 1010, writePPos, ID, year and Qab, followed by the
                // share floats from WriteBinSG. For example, with two substances a record is 5 * 4
                // + 4 * 4 = 36 bytes.
                bin.Write(1010);
                bin.Write(writePPos);
                bin.Write((int)dr["ID"]);
                bin.Write((int)dr["Jahr"]);
                // The call below passes the jahr argument rather than dr["Jahr"]. The two are
                // equal here, because the filter keeps only rows of that year.
                bin.Write((float)dr["Qab"]);

                // Schreiben der Anteile der Stoffgruppen
                WriteBinSG(ref bin, ref dsKosimProcess, (int)dr["IDRechenlauf"], (int)dr["ID"], jahr, simtype);

                // EndeDatensatz is read after WriteBinSG returns, so the span covers the whole
                // record including its float pairs.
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
        /// <param name="jahr">Jahr</param>
        /// <param name="simtype">Simulationstyp</param>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            // Anteile der Stoffgruppen ermitteln
            String strFilter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            // Share rows are matched on the parent's full key. Each one adds two floats and
            // nothing else, with no count or substance ID, so a reader must know the number of
            // pairs beforehand.
            strFilter += " AND (ID = '" + id.ToString() + "')";
            strFilter += " AND (Jahr = '" + jahr.ToString() + "')";
            strFilter += " AND (Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            string strSort = "ID";
            DataView dv = new DataView(dsKosimProcess.ParamTWAProzessSGJahr, strFilter, strSort, DataViewRowState.CurrentRows);
            foreach (DataRowView dr in dv)
            {
                // The casts require the columns to hold float values. The order of the two floats
                // must match ReadBinSG, which reads CrRegenNettoInterflowFlaeche first.
                bin.Write((float)dr["CrRegenNettoInterflowFlaeche"]);
                bin.Write((float)dr["RegenNettoDirektOberhalb"]);
            }

        }

        #endregion öffentliche Methoden

    }
}

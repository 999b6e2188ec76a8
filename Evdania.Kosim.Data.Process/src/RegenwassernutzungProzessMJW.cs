/*
 * Moves results for one process table and its per-substance child table between a KosimProcess
 * DataSet and three outside forms: text records read through CSVReader, text lines written through
 * ProcessWriter, and a binary record format. Each main row is keyed by Simulationstyp,
 * IDRechenlauf and ID, and its child rows carry the same three keys plus a substance ID. Read and
 * ReadSG fill the two tables separately from text, while ReadBin reads a main record and then
 * hands the same stream to ReadBinSG for the child blocks that follow it. Write and WriteBin emit
 * a main row and then call WriteSG or WriteBinSG to append its child rows to the same line or
 * record. Every reader must consume fields in exactly the order the matching writer emits them, or
 * all later values shift.
 */
using System.Data;
using System.IO;
using Evdania.IO;
using System.Windows.Forms;



namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Holds no state of its own; all work is done by static methods on the DataSet, reader or
    /// writer passed in, and the constructor does nothing.
    /// </summary>
    public class RegenwassernutzungProzessMJW : KosimObjekt
    {

        /// <summary>
        /// Constructor. </summary>
        public RegenwassernutzungProzessMJW()
        {
        }


        /// <summary>
        /// Sets every column of a fresh main row to zero or an empty string, so no column is left
        /// DBNull when the row is added even if a later assignment is skipped.
        /// </summary>
        static void RowInit(ref KosimProcess.RegenwassernutzungProzessMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.Vbeginn = 0;
            row.Vende = 0;
            row.Nein = 0;
            row.Neind = 0;
            row.Tein = 0;
            row.Nue = 0;
            row.Nued = 0;
            row.Tue = 0;
            row.VQzu = 0;
            row.QzuMax = 0;
            row.VQue = 0;
            row.QueMax = 0;
            row.VQabdr = 0;
            row.VQent = 0;
            row.VQEinspeisung = 0;
            row.Nutzungsgrad = 0;
            row.Substitutionsgrad = 0;
            row.VFehler = 0;
            row.VFehlerProzent = 0;

        }


        /// <summary>
        /// Same defaulting for a fresh child row; all twelve float columns, the keys and the
        /// substance name start at zero or empty.
        /// </summary>
        static void RowInitSG(ref KosimProcess.RegenwassernutzungProzessSGMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0;
            row.Czu = 0;
            row.SFdirekt = 0;
            row.Cdirekt = 0;
            row.SFue = 0;
            row.Cue = 0;
            row.SFQdr = 0;
            row.Cdr = 0;
            row.SFQent = 0;
            row.Cent = 0;
            row.FFehler = 0;
            row.FFehlerProzent = 0;

        }


        /// <summary>
        /// Reads one main record as three ints (simulation type, run number, ID) followed by
        /// nineteen floats in column order, then adds it as a new row.
        /// </summary>
        public static void Read(
            ref CSVReader csv,
            ref KosimProcess dsKosimProcess,
            ref ProcessManager manager)
        {
            KosimProcess.RegenwassernutzungProzessMJWRow row = dsKosimProcess.RegenwassernutzungProzessMJW.NewRegenwassernutzungProzessMJWRow();
            RegenwassernutzungProzessMJW.RowInit(ref row);
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // The name is not read from the input; it is looked up by the ID just read, so ID must
            // be read first and the system names must already be in the DataSet.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn = csv.ReadSingle();
            row.Vende = csv.ReadSingle();
            row.Nein = csv.ReadSingle();
            row.Neind = csv.ReadSingle();
            row.Tein = csv.ReadSingle();
            row.Nue = csv.ReadSingle();
            row.Nued = csv.ReadSingle();
            row.Tue = csv.ReadSingle();
            row.VQzu = csv.ReadSingle();
            row.QzuMax = csv.ReadSingle();
            row.VQue = csv.ReadSingle();
            row.QueMax = csv.ReadSingle();
            row.VQabdr = csv.ReadSingle();
            row.VQent = csv.ReadSingle();
            row.VQEinspeisung = csv.ReadSingle();
            row.Nutzungsgrad = csv.ReadSingle();
            row.Substitutionsgrad = csv.ReadSingle();
            row.VFehler = csv.ReadSingle();
            row.VFehlerProzent = csv.ReadSingle();
            dsKosimProcess.RegenwassernutzungProzessMJW.AddRegenwassernutzungProzessMJWRow(row);
        }


        /// <summary>
        /// Reads a four-int header (simulation type, run number, ID, substance count n) and then n
        /// blocks of twelve floats, adding one child row per block with the header's keys. With n
        /// zero or negative no rows are added and no floats are read.
        /// </summary>
        public static void ReadSG(
            ref CSVReader csv,
            ref KosimProcess dsKosimProcess,
            ref ProcessManager manager)
        {
            int iSimtyp = csv.ReadInt32();
            int iRechenlaufnr = csv.ReadInt32();
            int iID = csv.ReadInt32();
            int iAnzahlSG = csv.ReadInt32();
            // einlesen der sfQ
            for (int i = 1; i <= iAnzahlSG; i++)
            {
                KosimProcess.RegenwassernutzungProzessSGMJWRow row = dsKosimProcess.RegenwassernutzungProzessSGMJW.NewRegenwassernutzungProzessSGMJWRow();
                RegenwassernutzungProzessMJW.RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iRechenlaufnr;
                row.ID = iID;
                // The 1-based block position is turned into a substance ID for this simulation
                // type, so block i is stored as the i-th substance; for n = 3, blocks 1, 2, 3 map
                // to GetID(..., 1), GetID(..., 2), GetID(..., 3).
                row.IDStoffgroesse = Stoffgroessen.GetID(
                    ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                // The name lookup uses the ID found on the previous line, so the two calls must
                // stay in this order.
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(
                    ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = csv.ReadSingle();
                row.Czu = csv.ReadSingle();
                row.SFdirekt = csv.ReadSingle();
                row.Cdirekt = csv.ReadSingle();
                row.SFue = csv.ReadSingle();
                row.Cue = csv.ReadSingle();
                row.SFQdr = csv.ReadSingle();
                row.Cdr = csv.ReadSingle();
                row.SFQent = csv.ReadSingle();
                row.Cent = csv.ReadSingle();
                row.FFehler = csv.ReadSingle();
                row.FFehlerProzent = csv.ReadSingle();
                dsKosimProcess.RegenwassernutzungProzessSGMJW.AddRegenwassernutzungProzessSGMJWRow(row);
            }
        }


        /// <summary>
        /// Writes all current main rows of one simulation type, ordered by run number, one line per
        /// row with its child values appended. If no row matches, not even the header is written.
        /// </summary>
        public static void Write(
            ref KosimProcess dsKosimProcess,
            Simulationstyp simtype,
            ref ProcessWriter pw)
        {
            string sFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sSort = "IDRechenlauf";
            DataRow[] drows = dsKosimProcess.RegenwassernutzungProzessMJW.Select(sFilter, sSort, DataViewRowState.CurrentRows);

            // The flag starts true and is cleared after the header is emitted, so the header is
            // written once, just before the first row.
            bool bHeaderWritten = true;
            foreach (KosimProcess.RegenwassernutzungProzessMJWRow row in drows)
            {
                if (bHeaderWritten)
                {
                    // The header holds one block of child column titles per substance known for
                    // this simulation type; it lines up with the data lines only when each row has
                    // that many child rows.
                    int AnzStoffgroessen = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, AnzStoffgroessen);
                    bHeaderWritten = false;
                }

                // The first column is a resource string that tags the line as this record type,
                // matching the RWNMJW_Typ title column.
                pw.Write(ProcessManager.rmStr.GetString("RWN_MJW"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                // The name is written in the text output but never in the binary record; ReadBin
                // rebuilds it from the ID.
                pw.Write(row.Bezeichnung);
                pw.Write(row.Vbeginn);
                pw.Write(row.Vende);
                pw.Write(row.Nein);
                pw.Write(row.Neind);
                pw.Write(row.Tein);
                pw.Write(row.Nue);
                pw.Write(row.Nued);
                pw.Write(row.Tue);
                pw.Write(row.VQzu);
                pw.Write(row.QzuMax);
                pw.Write(row.VQue);
                pw.Write(row.QueMax);
                pw.Write(row.VQabdr);
                pw.Write(row.VQent);
                pw.Write(row.VQEinspeisung);
                pw.Write(row.Nutzungsgrad);
                pw.Write(row.Substitutionsgrad);
                pw.Write(row.VFehler);
                pw.Write(row.VFehlerProzent);

                // Child values are appended before NextLine so they share the main row's line.
                RegenwassernutzungProzessMJW.WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes the fifteen child columns of every current child row that matches the given run,
        /// ID and simulation type, one after another on the current line. It never ends the line;
        /// the caller does.
        /// </summary>
        public static void WriteSG(
            ref KosimProcess dsKosimProcess,
            Simulationstyp simtype, ref ProcessWriter pw, int id,
            int rl)
        {
            string sFilter = "(IDRechenlauf = '" + rl.ToString() + "')";
            sFilter += " AND (ID = '" + id.ToString() + "')";
            sFilter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            // Sorting by ID does not separate the matched rows, since the filter fixes ID to one
            // value.
            string sSort = "ID";
            foreach (KosimProcess.RegenwassernutzungProzessSGMJWRow row in dsKosimProcess.RegenwassernutzungProzessSGMJW.Select(
                sFilter,
                sSort,
                DataViewRowState.CurrentRows))
            {
                pw.Write(row.ID);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFzu);
                pw.Write(row.Czu);
                pw.Write(row.SFdirekt);
                pw.Write(row.Cdirekt);
                pw.Write(row.SFue);
                pw.Write(row.Cue);
                pw.Write(row.SFQdr);
                pw.Write(row.Cdr);
                pw.Write(row.SFQent);
                pw.Write(row.Cent);
                pw.Write(row.FFehler);
                pw.Write(row.FFehlerProzent);
            }
        }


        /// <summary>
        /// Writes the title line: twenty-four main titles, matching the tag plus twenty-three
        /// fields written per row, then sgAnzahl copies of the fifteen child titles. With two
        /// substances the line has 24 + 30 = 54 titles.
        /// </summary>
        static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Vbeginn"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Vende"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_VQabdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_VQent"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_VQEinspeisung"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Nutzungsgrad"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Substitutionsgrad"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_VFehlerProzent"));

            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }

            pw.NextLine();
        }

        /// <summary>
        /// Fifteen titles in the same order WriteSG writes the child fields.
        /// </summary>
        static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_SFdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Cdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_SFQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Cdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_SFQent"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_Cent"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWNMJW_FFehlerProzent"));
        }


        /// <summary>
        /// Reads one main record from the binary stream: the ID as an int and nineteen floats, with
        /// simulation type and run number taken from the caller rather than the stream. The caller
        /// must pass the substance count the record was written with, because the child blocks are
        /// read straight after.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.RegenwassernutzungProzessMJWRow row = dsKosimProcess.RegenwassernutzungProzessMJW.NewRegenwassernutzungProzessMJWRow();
            RegenwassernutzungProzessMJW.RowInit(ref row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn = bin.ReadSingle();
            row.Vende = bin.ReadSingle();
            row.Nein = bin.ReadSingle();
            row.Neind = bin.ReadSingle();
            row.Tein = bin.ReadSingle();
            row.Nue = bin.ReadSingle();
            row.Nued = bin.ReadSingle();
            row.Tue = bin.ReadSingle();
            row.VQzu = bin.ReadSingle();
            row.QzuMax = bin.ReadSingle();
            row.VQue = bin.ReadSingle();
            row.QueMax = bin.ReadSingle();
            row.VQabdr = bin.ReadSingle();
            row.VQent = bin.ReadSingle();
            row.VQEinspeisung = bin.ReadSingle();
            row.Nutzungsgrad = bin.ReadSingle();
            row.Substitutionsgrad = bin.ReadSingle();
            row.VFehler = bin.ReadSingle();
            row.VFehlerProzent = bin.ReadSingle();
            dsKosimProcess.RegenwassernutzungProzessMJW.AddRegenwassernutzungProzessMJWRow(row);

            // Child blocks follow the main floats directly in the stream, so they must be read
            // now, before the next record starts.
            RegenwassernutzungProzessMJW.ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);

        }


        /// <summary>
        /// Reads anzahlSG blocks of twelve four-byte floats, 48 bytes each, adding one child row
        /// per block; three substances consume 144 bytes. Substance IDs come from block position,
        /// as in ReadSG.
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.RegenwassernutzungProzessSGMJWRow row = dsKosimProcess.RegenwassernutzungProzessSGMJW.NewRegenwassernutzungProzessSGMJWRow();
                RegenwassernutzungProzessMJW.RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i,
                    (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(
                    ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = bin.ReadSingle();
                row.Czu = bin.ReadSingle();
                row.SFdirekt = bin.ReadSingle();
                row.Cdirekt = bin.ReadSingle();
                row.SFue = bin.ReadSingle();
                row.Cue = bin.ReadSingle();
                row.SFQdr = bin.ReadSingle();
                row.Cdr = bin.ReadSingle();
                row.SFQent = bin.ReadSingle();
                row.Cent = bin.ReadSingle();
                row.FFehler = bin.ReadSingle();
                row.FFehlerProzent = bin.ReadSingle();
                dsKosimProcess.RegenwassernutzungProzessSGMJW.AddRegenwassernutzungProzessSGMJWRow(row);
            }
        }

        /// <summary>
        /// Writes each current main row of the given simulation type and run, ordered by ID, as one
        /// binary record: an int record code, an int run field, the ID, nineteen floats and then
        /// the child floats.
        /// </summary>
        public static void WriteBin(
            ref BINWriter bin,
            ref KosimProcess dsKosimProcess,
            Simulationstyp simtype,
            int rl)
        {
            // This zero is written as the run field of every record; ReadBin does not read the run
            // number from the stream but gets it from its caller.
            int idRechenlauf = 0;

            string sFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sFilter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sSort = "ID";
            foreach (DataRowView row in new DataView(dsKosimProcess.RegenwassernutzungProzessMJW, sFilter, sSort, DataViewRowState.CurrentRows))
            {
                // Record start and end positions are stored in static BINManager fields and
                // overwritten for each record, so after the loop they hold the bounds of the last
                // record written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                bin.Write(3061);
                bin.Write(idRechenlauf);
                // Values are unboxed by column name, so each column must hold exactly an int or
                // float, or the cast throws InvalidCastException.
                bin.Write((int)row["ID"]);
                bin.Write((float)row["Vbeginn"]);
                bin.Write((float)row["Vende"]);
                bin.Write((float)row["Nein"]);
                bin.Write((float)row["Neind"]);
                bin.Write((float)row["Tein"]);
                bin.Write((float)row["Nue"]);
                bin.Write((float)row["Nued"]);
                bin.Write((float)row["Tue"]);
                bin.Write((float)row["VQzu"]);
                bin.Write((float)row["QzuMax"]);
                bin.Write((float)row["VQue"]);
                bin.Write((float)row["QueMax"]);
                bin.Write((float)row["VQabdr"]);
                bin.Write((float)row["VQent"]);
                bin.Write((float)row["VQEinspeisung"]);
                bin.Write((float)row["Nutzungsgrad"]);
                bin.Write((float)row["Substitutionsgrad"]);
                bin.Write((float)row["VFehler"]);
                bin.Write((float)row["VFehlerProzent"]);

                // Child floats are written inside the same record, before the end position is
                // taken; the row's run number equals rl because of the filter.
                RegenwassernutzungProzessMJW.WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Writes only the twelve floats of each matching child row, with no keys, substance ID or
        /// name. ReadBinSG assigns substance IDs by position, so the order these rows come out in
        /// decides which substance each block is read back as.
        /// </summary>
        public static void WriteBinSG(
            ref BINWriter bin,
            ref KosimProcess dsKosimProcess,
            int idRechenlauf,
            int id,
            Simulationstyp simtype)
        {
            string sFilter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            sFilter += " AND (ID = '" + id.ToString() + "')";
            sFilter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sSort = "ID";
            foreach (DataRowView row in new DataView(dsKosimProcess.RegenwassernutzungProzessSGMJW, sFilter, sSort, DataViewRowState.CurrentRows))
            {
                bin.Write((float)row["SFzu"]);
                bin.Write((float)row["Czu"]);
                bin.Write((float)row["SFdirekt"]);
                bin.Write((float)row["Cdirekt"]);
                bin.Write((float)row["SFue"]);
                bin.Write((float)row["Cue"]);
                bin.Write((float)row["SFQdr"]);
                bin.Write((float)row["Cdr"]);
                bin.Write((float)row["SFQent"]);
                bin.Write((float)row["Cent"]);
                bin.Write((float)row["FFehler"]);
                bin.Write((float)row["FFehlerProzent"]);
            }
        }
    }
}

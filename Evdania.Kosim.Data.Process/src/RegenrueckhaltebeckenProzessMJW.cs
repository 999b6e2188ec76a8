/*
 * Moves per-basin result records and their per-Stoffgroesse child records between a CSV stream,
 * the KosimProcess tables RegenrueckhaltebeckenProzessMJW and RRBProzessSGMJW, a ProcessWriter
 * table export and a binary record stream. Main rows are keyed by Simulationstyp, IDRechenlauf and
 * ID, and child rows carry the same key plus IDStoffgroesse, which is resolved from the child's
 * 1-based position through Stoffgroessen.GetID. Readers reset a new row with RowInit or RowInitSG,
 * fill it in a fixed field order and only then add it, so every reader and writer must keep the
 * same order of fields. CSV input arrives as separate Read and ReadSG calls, while ReadBin calls
 * ReadBinSG directly after the main record. The writers put each main row and its child rows into
 * one output line or one binary record.
 */
namespace Evdania.Kosim.Data.Process
{
    using System.IO;
    using System.Data;
    using System.Resources;
    using Evdania.IO;

    /// <summary>
    /// All members used for reading and writing are static and work on the DataSet passed in, so an
    /// instance of this class carries no state of its own.
    /// </summary>
    public class RegenrueckhaltebeckenProzessMJW : KosimObjekt
    {
        public RegenrueckhaltebeckenProzessMJW()
        {
        }

        /// <summary>
        /// Initialisieren einer RegenrueckhaltebeckenProzessMJWRow
        /// </summary>
        /// <param name="row">RegenrueckhaltebeckenProzessMJWRow</param>
        private static void RowInit(ref KosimProcess.RegenrueckhaltebeckenProzessMJWRow row)
        {
            // Gives every column a value before any field is read, so no column is left unset when
            // the row is added.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.Vbeginn = 0f;
            row.Vende = 0f;
            row.Nein = 0f;
            row.Neind = 0f;
            row.Tein = 0f;
            row.Nue = 0f;
            row.Nued = 0f;
            row.Tue = 0f;
            row.VQzu = 0f;
            row.QzuMax = 0f;
            row.VQRdirekt = 0f;
            row.VQue = 0f;
            row.QueMax = 0f;
            row.VQsicker = 0f;
            row.VQdr1 = 0f;
            row.VQdr2 = 0f;
            row.VVerd = 0f;
            row.VFehler = 0f;
            row.VFehlerProzent = 0f;
            row.Nvorh = 0f;
            row.Verf = 0f;
        }

        /// <summary>
        /// RegeneckenProzessSGMJW initialisieren
        /// </summary>
        /// <param name="row">RegeneckenProzessSGMJW</param>
        private static void RowInitSG(ref KosimProcess.RRBProzessSGMJWRow row)
        {
            // Same reset for a child row; Stoffgroesse starts as an empty string until the lookup
            // by IDStoffgroesse fills it.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0f;
            row.Czu = 0f;
            row.SFdirekt = 0f;
            row.Cdirekt = 0f;
            row.SFue = 0f;
            row.Cue = 0f;
            row.SFsicker = 0f;
            row.Csicker = 0f;
            row.SFQdr1 = 0f;
            row.Cdr1 = 0f;
            row.SFQdr2 = 0f;
            row.Cdr2 = 0f;
            row.FFehler = 0f;
            row.FFehlerProzent = 0f;
        }

        /// <summary>
        /// Einlesen eines RegenrueckhaltebeckenProzessMJW
        /// </summary>
        /// <param name="csv">CSVReader</param>
        /// <param name="manager">ProcessManager</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.RegenrueckhaltebeckenProzessMJWRow row;
            row = dsKosimProcess.RegenrueckhaltebeckenProzessMJW.NewRegenrueckhaltebeckenProzessMJWRow();
            RowInit(ref row);
            // The CSV record starts with the three integer key fields; Bezeichnung is not in the
            // stream but is looked up by ID through KosimSystem.GetBezeichnung.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            // Twenty-one floats follow, from Vbeginn to Verf, in the same order that Write,
            // WriteBin and ReadBin use; a change here must be made in all four places.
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
            row.VQRdirekt = csv.ReadSingle();
            row.VQue = csv.ReadSingle();
            row.QueMax = csv.ReadSingle();
            row.VQsicker = csv.ReadSingle();
            row.VQdr1 = csv.ReadSingle();
            row.VQdr2 = csv.ReadSingle();
            row.VVerd = csv.ReadSingle();
            row.VFehler = csv.ReadSingle();
            row.VFehlerProzent = csv.ReadSingle();
            row.Nvorh = csv.ReadSingle();
            row.Verf = csv.ReadSingle();
            // The row is added only after every field was read, so a read that throws leaves the
            // table unchanged for this record.
            dsKosimProcess.RegenrueckhaltebeckenProzessMJW.AddRegenrueckhaltebeckenProzessMJWRow(row);
        }

        /// <summary>
        /// A CSV child block carries its own key triple and a count, followed by count groups of 14
        /// floats; for example, count 3 gives positions i = 1, 2, 3, consumes 42 floats and adds
        /// three rows, while a count of 0 or less adds none.
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            int iSimulationstyp, iRechenlauf, iID;
            iSimulationstyp = csv.ReadInt32();
            iRechenlauf = csv.ReadInt32();
            iID = csv.ReadInt32();
            int count = csv.ReadInt32();
            for (int i = 1; i <= count; i++)
            {
                KosimProcess.RRBProzessSGMJWRow row;
                row = dsKosimProcess.RRBProzessSGMJW.NewRRBProzessSGMJWRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimulationstyp;
                row.IDRechenlauf = iRechenlauf;
                row.ID = iID;
                // The loop index is a 1-based position that Stoffgroessen.GetID maps to an ID for
                // this simulation type, and the name is then looked up by that ID.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimulationstyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = csv.ReadSingle();
                row.Czu = csv.ReadSingle();
                row.SFdirekt = csv.ReadSingle();
                row.Cdirekt = csv.ReadSingle();
                row.SFue = csv.ReadSingle();
                row.Cue = csv.ReadSingle();
                row.SFsicker = csv.ReadSingle();
                row.Csicker = csv.ReadSingle();
                row.SFQdr1 = csv.ReadSingle();
                row.Cdr1 = csv.ReadSingle();
                row.SFQdr2 = csv.ReadSingle();
                row.Cdr2 = csv.ReadSingle();
                row.FFehler = csv.ReadSingle();
                row.FFehlerProzent = csv.ReadSingle();
                dsKosimProcess.RRBProzessSGMJW.AddRRBProzessSGMJWRow(row);
            }
        }

        /// <summary>
        /// Selects the rows of one simulation type across all calculation runs, sorted by
        /// IDRechenlauf. The header is written just before the first row, so an empty selection
        /// writes nothing at all, not even the header.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            DataRow[] rows;
            rows = dsKosimProcess.RegenrueckhaltebeckenProzessMJW.Select("(Simulationstyp = '" + ((int)simtype).ToString() + "')", "IDRechenlauf",
                DataViewRowState.CurrentRows);
            bool bFirst = true;
            foreach (KosimProcess.RegenrueckhaltebeckenProzessMJWRow row in rows)
            {
                if (bFirst == true)
                {
                    // The header reserves one column group per Stoffgroesse of the simulation
                    // type, while WriteSG writes one group per child row it finds, so the columns
                    // only line up when every basin has exactly that many child rows.
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, sgAnzahl);
                    bFirst = false;
                }
                // The first cell is a record-type label from the resources, placed under the
                // RRBMJW_Typ header column.
                pw.Write(ProcessManager.rmStr.GetString("RRB_MJW"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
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
                pw.Write(row.VQRdirekt);
                pw.Write(row.VQue);
                pw.Write(row.QueMax);
                pw.Write(row.VQsicker);
                pw.Write(row.VQdr1);
                pw.Write(row.VQdr2);
                pw.Write(row.VVerd);
                pw.Write(row.VFehler);
                pw.Write(row.VFehlerProzent);
                pw.Write(row.Nvorh);
                pw.Write(row.Verf);
                // Child columns are appended to the same output line before NextLine closes it.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
                pw.NextLine();
            }
        }

        /// <summary>
        /// Schreiben der Kopfzeile eines RegenrueckhaltebeckenProzessMJW
        /// </summary>
        /// <param name="pw">ProcessWriter</param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // The 26 main columns mirror the cells in Write; for example, with sgAnzahl = 3 the
            // header gets 26 + 3 × 17 = 77 columns.
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Vbeginn"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Vende"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_VQRdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_VQsicker"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_VQdr1"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_VQdr2"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_VVerd"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_VFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Nvorh"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Verf"));
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Writes 17 cells for each child row of the given run, basin ID and simulation type, or
        /// nothing if there are none. The sort key ID is the same for every row selected, so it
        /// does not order the groups by IDStoffgroesse.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            string sWhere = "(IDRechenlauf = '" + rl.ToString() + "')";
            sWhere += " AND (ID = '" + id.ToString() + "')";
            sWhere += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sSort = "ID";
            DataRow[] rows = dsKosimProcess.RRBProzessSGMJW.Select(sWhere, sSort, DataViewRowState.CurrentRows);
            foreach (KosimProcess.RRBProzessSGMJWRow row in rows)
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
                pw.Write(row.SFsicker);
                pw.Write(row.Csicker);
                pw.Write(row.SFQdr1);
                pw.Write(row.Cdr1);
                pw.Write(row.SFQdr2);
                pw.Write(row.Cdr2);
                pw.Write(row.FFehler);
                pw.Write(row.FFehlerProzent);
            }
        }

        /// <summary>
        /// Schreiben des RegeneckenProzessSG Kopfes
        /// </summary>
        /// <param name="pw">ProcessWriter</param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // The 17 labels match the cells written by WriteSG for each child row, beginning with
            // the basin ID.
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_SFdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Cdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_SFsicker"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Csicker"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_SFQdr1"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Cdr1"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_SFQdr2"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_Cdr2"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RRBMJW_FFehlerProzent"));
        }

        /// <summary>
        /// The binary record holds neither the simulation type nor the run, so both come from the
        /// parameters, and reading starts at ID. WriteBin puts a tag and a number in front of the
        /// ID, so the caller has to have consumed both before this call.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Datensatz einlesen
            KosimProcess.RegenrueckhaltebeckenProzessMJWRow row;
            row = dsKosimProcess.RegenrueckhaltebeckenProzessMJW.NewRegenrueckhaltebeckenProzessMJWRow();
            // Fields are read in the same order as in Read: ID, then the 21 floats from Vbeginn to
            // Verf.
            RowInit(ref row);
            // Einlesen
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
            row.VQRdirekt = bin.ReadSingle();
            row.VQue = bin.ReadSingle();
            row.QueMax = bin.ReadSingle();
            row.VQsicker = bin.ReadSingle();
            row.VQdr1 = bin.ReadSingle();
            row.VQdr2 = bin.ReadSingle();
            row.VVerd = bin.ReadSingle();
            row.VFehler = bin.ReadSingle();
            row.VFehlerProzent = bin.ReadSingle();
            row.Nvorh = bin.ReadSingle();
            row.Verf = bin.ReadSingle();
            dsKosimProcess.RegenrueckhaltebeckenProzessMJW.AddRegenrueckhaltebeckenProzessMJWRow(row);
            // Stoffgrößen auslesen
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }

        /// <summary>
        /// Reads anzahlSG groups of 14 floats, with no key in the groups; the key comes from the
        /// parameters and the Stoffgroesse from the position i.
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.RRBProzessSGMJWRow row;
                row = dsKosimProcess.RRBProzessSGMJW.NewRRBProzessSGMJWRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                // The position i maps to an IDStoffgroesse for this simulation type, and the name
                // is looked up by that ID, as in ReadSG.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = bin.ReadSingle();
                row.Czu = bin.ReadSingle();
                row.SFdirekt = bin.ReadSingle();
                row.Cdirekt = bin.ReadSingle();
                row.SFue = bin.ReadSingle();
                row.Cue = bin.ReadSingle();
                row.SFsicker = bin.ReadSingle();
                row.Csicker = bin.ReadSingle();
                row.SFQdr1 = bin.ReadSingle();
                row.Cdr1 = bin.ReadSingle();
                row.SFQdr2 = bin.ReadSingle();
                row.Cdr2 = bin.ReadSingle();
                row.FFehler = bin.ReadSingle();
                row.FFehlerProzent = bin.ReadSingle();
                dsKosimProcess.RRBProzessSGMJW.AddRRBProzessSGMJWRow(row);
            }
        }

        /// <summary>
        /// Schreiben RegenrueckhaltebeckenProzessMJW
        /// </summary>
        /// <param name="bin">BINWriter</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // iNr is never changed in this method, so every record is written with 0 in its second
            // field.
            int iNr = 0;
            string sWhere = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sWhere += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sSortExpr = "ID";
            // Only rows of the given simulation type and run are written, in ascending ID order.
            DataView dvRRB = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessMJW, sWhere, sSortExpr, DataViewRowState.CurrentRows);
            foreach (DataRowView drRRB in dvRRB)
            {
                // BINManager.StartDatensatz and EndeDatensatz are shared static values that are
                // overwritten for each record, so after the loop they hold the bounds of the last
                // record only.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Each record begins with the integer tag 3060 and iNr, and then the ID that
                // ReadBin reads first.
                bin.Write(3060);
                bin.Write(iNr);
                // The casts unbox the column values, so each column has to hold exactly an int or
                // a float, or the cast throws InvalidCastException.
                bin.Write((int)drRRB["ID"]);
                bin.Write((float)drRRB["Vbeginn"]);
                bin.Write((float)drRRB["Vende"]);
                bin.Write((float)drRRB["Nein"]);
                bin.Write((float)drRRB["Neind"]);
                bin.Write((float)drRRB["Tein"]);
                bin.Write((float)drRRB["Nue"]);
                bin.Write((float)drRRB["Nued"]);
                bin.Write((float)drRRB["Tue"]);
                bin.Write((float)drRRB["VQzu"]);
                bin.Write((float)drRRB["QzuMax"]);
                bin.Write((float)drRRB["VQRdirekt"]);
                bin.Write((float)drRRB["VQue"]);
                bin.Write((float)drRRB["QueMax"]);
                bin.Write((float)drRRB["VQsicker"]);
                bin.Write((float)drRRB["VQdr1"]);
                bin.Write((float)drRRB["VQdr2"]);
                bin.Write((float)drRRB["VVerd"]);
                bin.Write((float)drRRB["VFehler"]);
                bin.Write((float)drRRB["VFehlerProzent"]);
                bin.Write((float)drRRB["Nvorh"]);
                bin.Write((float)drRRB["Verf"]);
                // The child floats are written inside the same record before EndeDatensatz is
                // taken, so the recorded end includes them; the row's IDRechenlauf equals rl
                // because of the filter.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)drRRB["IDRechenlauf"], (int)drRRB["ID"], simtype);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            // Writes 14 floats per child row and no IDs or names, because ReadBinSG rebuilds those
            // from the group position and its parameters.
            string sWhere = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            sWhere += " AND (ID = '" + id.ToString() + "')";
            sWhere += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sSortExpr = "ID";
            // Every row selected has the same ID, so the sort on ID does not fix the order of the
            // groups; ReadBinSG assigns IDStoffgroesse purely from the order in which the groups
            // appear.
            DataView dvRRBSG = new DataView(dsKosimProcess.RRBProzessSGMJW, sWhere, sSortExpr, DataViewRowState.CurrentRows);
            foreach (DataRowView drRRBSG in dvRRBSG)
            {
                bin.Write((float)drRRBSG["SFzu"]);
                bin.Write((float)drRRBSG["Czu"]);
                bin.Write((float)drRRBSG["SFdirekt"]);
                bin.Write((float)drRRBSG["Cdirekt"]);
                bin.Write((float)drRRBSG["SFue"]);
                bin.Write((float)drRRBSG["Cue"]);
                bin.Write((float)drRRBSG["SFsicker"]);
                bin.Write((float)drRRBSG["Csicker"]);
                bin.Write((float)drRRBSG["SFQdr1"]);
                bin.Write((float)drRRBSG["Cdr1"]);
                bin.Write((float)drRRBSG["SFQdr2"]);
                bin.Write((float)drRRBSG["Cdr2"]);
                bin.Write((float)drRRBSG["FFehler"]);
                bin.Write((float)drRRBSG["FFehlerProzent"]);
            }
        }
    }
}

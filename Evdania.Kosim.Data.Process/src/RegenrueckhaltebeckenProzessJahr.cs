/*
 * Moves yearly RRB results between CSV records, a binary record format and a tab-style text
 * export, keeping them in the RRBProzessJahr table of a KosimProcess data set and the substance
 * values in the child table RRBProzessSGJahr. Read and ReadSG each parse one CSV record into rows.
 * ReadBin reads one main record and then immediately its substance blocks through ReadBinSG. Write
 * emits one header line and then one line per main row, with WriteSG appending the matching
 * substance columns. WriteBin and WriteBinSG produce records in the same field order that ReadBin
 * and ReadBinSG consume, so every field list here is positional and must stay in step with its
 * counterpart.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    public class RegenrueckhaltebeckenProzessJahr : KosimObjekt
    {
        public RegenrueckhaltebeckenProzessJahr()
        {
        }

        /// <summary>
        /// Gives every column of a fresh main row a defined value: zero for numbers and an empty
        /// string for Bezeichnung. A typed row then carries no DBNull even for columns a reader
        /// does not fill.
        /// </summary>
        private static void RowInit(ref KosimProcess.RRBProzessJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.Bezeichnung = "";
            row.Vbeginn = 0f;
            row.Vende = 0f;
            row.Nein = 0;
            row.Neind = 0;
            row.Tein = 0;
            row.Nue = 0;
            row.Nued = 0;
            row.Tue = 0;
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
        /// Same defaulting for a substance row. WriteBinSG later unboxes each column with a (float)
        /// cast, which would throw on DBNull.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.RRBProzessSGJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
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
        /// Parses one CSV record in a fixed order: four ints (Simulationstyp, IDRechenlauf, ID,
        /// Jahr), two floats, six ints, then thirteen floats. The manager parameter is not read by
        /// this method.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.RRBProzessJahrRow row = dsKosimProcess.RRBProzessJahr.NewRRBProzessJahrRow();
            RowInit(ref row);
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
            // Bezeichnung is not a CSV field; it is looked up by the ID just read. Reading it from
            // csv here would shift every following field by one.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn = csv.ReadSingle();
            row.Vende = csv.ReadSingle();
            row.Nein = csv.ReadInt32();
            row.Neind = csv.ReadInt32();
            row.Tein = csv.ReadInt32();
            row.Nue = csv.ReadInt32();
            row.Nued = csv.ReadInt32();
            row.Tue = csv.ReadInt32();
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
            // The row is added only after all fields are read, so a reader exception part way
            // through leaves the table without this record.
            dsKosimProcess.RRBProzessJahr.AddRRBProzessJahrRow(row);
        }

        /// <summary>
        /// Parses one CSV substance record: five ints, the last being the substance count, then
        /// fourteen floats per substance. For example, a count of 3 yields three rows and consumes
        /// 42 floats after the header.
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            Simulationstyp simtype = (Simulationstyp)csv.ReadInt32();
            int idRechenlauf = csv.ReadInt32();
            int id = csv.ReadInt32();
            int jahr = csv.ReadInt32();
            int anzStoffgroessen = csv.ReadInt32();
            // The counter is 1-based because it is passed as a position to Stoffgroessen.GetID; a
            // count of zero or less creates no rows.
            for (int i = 1; i <= anzStoffgroessen; i++)
            {
                KosimProcess.RRBProzessSGJahrRow row =
                    dsKosimProcess.RRBProzessSGJahr.NewRRBProzessSGJahrRow();
                RowInitSG(ref row);
                row.Simulationstyp = (int)simtype;
                row.IDRechenlauf = idRechenlauf;
                row.ID = id;
                row.Jahr = jahr;
                // The substance ID is derived from the block's position and the simulation type,
                // not read from the file. The blocks must therefore appear in the order that
                // Stoffgroessen numbers them.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, simtype);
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
                dsKosimProcess.RRBProzessSGJahr.AddRRBProzessSGJahrRow(row);
            }
        }


        /// <summary>
        /// Exports all main rows of one simulation type, sorted by IDRechenlauf, one line each.
        /// Each line holds the localized type tag, 26 main columns and then the substance columns.
        /// If no row matches, nothing is written, not even the header.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            DataRow[] rows =
                dsKosimProcess.RRBProzessJahr.Select(
                "(Simulationstyp = '" + ((int)simtype).ToString() + "')", "IDRechenlauf", DataViewRowState.CurrentRows);
            bool bWriteheader = true;
            foreach (KosimProcess.RRBProzessJahrRow row in rows)
            {
                if (bWriteheader == true)
                {
                    // The header is sized once, from the substance count for simtype. Data lines
                    // get as many substance blocks as WriteSG finds for that row, so columns line
                    // up only when each main row has exactly that many substance rows.
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, sgAnzahl);
                    bWriteheader = false;
                }
                // The first cell is the localized "RRB_Jahr" text. It sits under the "RRBJahr_Typ"
                // caption that WriteHeader puts first.
                pw.Write(ProcessManager.rmStr.GetString("RRB_Jahr"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Jahr);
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
                // Substance blocks go on the same line before NextLine ends it. WriteSG itself
                // never ends a line.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes the caption row: 27 main captions in the same order Write emits values, then one
        /// 18-caption block per substance. For example, sgAnzahl 2 gives 27 + 36 = 63 captions.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Vbeginn"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Vende"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_VQRdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_VQsicker"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_VQdr1"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_VQdr2"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_VVerd"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_VFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Nvorh"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Verf"));
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Appends 18 cells for each substance row matching run, ID, year and simulation type. The
        /// sort key is ID, which the filter fixes to one value, so it does not order the rows by
        /// IDStoffgroesse.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            string filter = "(IDRechenlauf = '" + rl.ToString() + "')";
            filter = filter + " AND (ID = '" + id.ToString() + "')";
            filter = filter + " AND (Jahr = '" + jahr.ToString() + "')";
            filter = filter + " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sortKey = "ID";
            DataRow[] rowsSG = dsKosimProcess.RRBProzessSGJahr.Select(filter, sortKey, DataViewRowState.CurrentRows);
            foreach (KosimProcess.RRBProzessSGJahrRow rowSG in rowsSG)
            {
                pw.Write(rowSG.ID);
                pw.Write(rowSG.Jahr);
                pw.Write(rowSG.IDStoffgroesse);
                pw.Write(rowSG.Stoffgroesse);
                pw.Write(rowSG.SFzu);
                pw.Write(rowSG.Czu);
                pw.Write(rowSG.SFdirekt);
                pw.Write(rowSG.Cdirekt);
                pw.Write(rowSG.SFue);
                pw.Write(rowSG.Cue);
                pw.Write(rowSG.SFsicker);
                pw.Write(rowSG.Csicker);
                pw.Write(rowSG.SFQdr1);
                pw.Write(rowSG.Cdr1);
                pw.Write(rowSG.SFQdr2);
                pw.Write(rowSG.Cdr2);
                pw.Write(rowSG.FFehler);
                pw.Write(rowSG.FFehlerProzent);
            }
        }


        /// <summary>
        /// Caption block for one substance. It must keep the order and count of the 18 cells that
        /// WriteSG writes per row, and it does not end the line.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_SFdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Cdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_SFsicker"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Csicker"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_SFQdr1"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Cdr1"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_SFQdr2"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_Cdr2"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RRBJahr_FFehlerProzent"));
        }


        /// <summary>
        /// Reads one binary main record starting at its ID field. Simulationstyp and IDRechenlauf
        /// come from the parameters, not the stream, and the record ID and extra int that WriteBin
        /// writes first are not read here. The main part is 2 ints, 2 floats, 6 ints and 13 floats,
        /// 92 bytes in total; for example, anzahlSG 4 adds 4 × 56 = 224 bytes, giving 316.
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, 
            int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.RRBProzessJahrRow row = dsKosimProcess.RRBProzessJahr.NewRRBProzessJahrRow();
            RowInit(ref row);
            row.Simulationstyp = (Int32)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Jahr = bin.ReadInt32();
            // As in Read, the name is looked up by ID rather than stored in the binary record.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn = bin.ReadSingle();
            row.Vende = bin.ReadSingle();
            row.Nein = bin.ReadInt32();
            row.Neind = bin.ReadInt32();
            row.Tein = bin.ReadInt32();
            row.Nue = bin.ReadInt32();
            row.Nued = bin.ReadInt32();
            row.Tue = bin.ReadInt32();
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
            dsKosimProcess.RRBProzessJahr.AddRRBProzessJahrRow(row);
            // The substance blocks follow the main fields directly in the stream, so they must be
            // read now, before anything else reads from bin.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        }

        /// <summary>
        /// Reads anzahlSG consecutive blocks of 14 floats (56 bytes each). The stream carries no
        /// count or substance IDs, so anzahlSG must match what the writer produced; IDs are derived
        /// from position as in ReadSG.
        /// </summary>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.RRBProzessSGJahrRow row = dsKosimProcess.RRBProzessSGJahr.NewRRBProzessSGJahrRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.Jahr = jahr;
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
                dsKosimProcess.RRBProzessSGJahr.AddRRBProzessSGJahrRow(row);
            }
        }


        /// <summary>
        /// Writes one binary record per main row of the given type, run and year, ordered by ID.
        /// Each record holds record ID 3060, an int that is always 0 here, then the fields in
        /// ReadBin's order, then the substance floats. A record is 100 bytes plus 56 per substance
        /// row.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype,
            Int32 rl, Int32 jahr)
        {
            int bo = 0;
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter = filter + " AND (IDRechenlauf = '" + rl.ToString() + "')";
            filter = filter + " AND (Jahr = '" + jahr.ToString() + "')";

            string sortKey = "ID";
            DataView view = new DataView(
                dsKosimProcess.RRBProzessJahr, filter, sortKey, DataViewRowState.CurrentRows);
            foreach (DataRowView row in view)
            {
                // BINManager.StartDatensatz and EndeDatensatz are static, so they are overwritten
                // for every record. After the loop they hold the byte bounds of the last record
                // written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3060); // Record ID
                bin.Write(bo);
                // Columns are unboxed directly, so each cast must match the column's stored type
                // (Int32 or Single) or the cast throws.
                bin.Write((Int32)row["ID"]);
                bin.Write((Int32)row["Jahr"]);
                bin.Write((float)row["Vbeginn"]);
                bin.Write((float)row["Vende"]);
                bin.Write((Int32)row["Nein"]);
                bin.Write((Int32)row["Neind"]);
                bin.Write((Int32)row["Tein"]);
                bin.Write((Int32)row["Nue"]);
                bin.Write((Int32)row["Nued"]);
                bin.Write((Int32)row["Tue"]);
                bin.Write((float)row["VQzu"]);
                bin.Write((float)row["QzuMax"]);
                bin.Write((float)row["VQRdirekt"]);
                bin.Write((float)row["VQue"]);
                bin.Write((float)row["QueMax"]);
                bin.Write((float)row["VQsicker"]);
                bin.Write((float)row["VQdr1"]);
                bin.Write((float)row["VQdr2"]);
                bin.Write((float)row["VVerd"]);
                bin.Write((float)row["VFehler"]);

                bin.Write((float)row["VFehlerProzent"]);
                bin.Write((float)row["Nvorh"]);
                bin.Write((float)row["Verf"]);
                // The jahr parameter is passed on; it equals the row's Jahr because the filter
                // selected on it.
                WriteBinSG(
                    ref bin, ref dsKosimProcess, (Int32)row["IDRechenlauf"], (Int32)row["ID"],
                    jahr, simtype);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }            
        }

        /// <summary>
        /// Writes only the 14 floats of each matching substance row, with no count, IDs or names. A
        /// reader has to know the number of blocks in advance, as ReadBinSG does through anzahlSG.
        /// </summary>
        public static void WriteBinSG(
            ref BINWriter bin, ref KosimProcess dsKosimProcess, Int32 idRechenlauf, Int32 id,
            Int32 jahr,Simulationstyp simtype)
        {
            // The filter uses the same four keys as WriteSG, so the binary and text exports pick
            // the same substance rows for a main row.
            string filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            filter = filter + " AND (ID = '" + id.ToString() + "')";
            filter = filter + " AND (Jahr = '" + jahr.ToString() + "')";
            filter = filter + " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sortKey = "ID";
            DataView view = new DataView(
                dsKosimProcess.RRBProzessSGJahr, filter, sortKey, DataViewRowState.CurrentRows);
            foreach (DataRowView rowSG in view)
            {
                bin.Write((float)rowSG["SFzu"]);
                bin.Write((float)rowSG["Czu"]);
                bin.Write((float)rowSG["SFdirekt"]);
                bin.Write((float)rowSG["Cdirekt"]);
                bin.Write((float)rowSG["SFue"]);
                bin.Write((float)rowSG["Cue"]);
                bin.Write((float)rowSG["SFsicker"]);
                bin.Write((float)rowSG["Csicker"]);
                bin.Write((float)rowSG["SFQdr1"]);
                bin.Write((float)rowSG["Cdr1"]);
                bin.Write((float)rowSG["SFQdr2"]);
                bin.Write((float)rowSG["Cdr2"]);
                bin.Write((float)rowSG["FFehler"]);
                bin.Write((float)rowSG["FFehlerProzent"]);
            }
        }
    }
}

/*
 * Moves yearly result records between four forms: CSV input, binary input, a ProcessWriter text
 * table and a BINWriter binary stream. Each record is a main row in MischwasserbauwerkProzessJahr
 * plus a group of per-substance rows in MischwasserbauwerkProzessSGJahr, and both tables share the
 * key Simulationstyp, IDRechenlauf, ID and Jahr. Readers add the main row first and then its
 * substance rows. Writers emit the main fields and then look up the matching substance rows by
 * that key, appending them to the same line or record. The field order in each reader must match
 * its paired writer exactly, because position alone carries meaning in every format.
 */
using System;
using System.Data;
using evdania.Gesim.Core;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// All working members are static and take the dataset by ref, so no state is kept between
    /// calls; every call reads from or writes to the tables of the KosimProcess passed in.
    /// </summary>
    public class MischwasserbauwerkProzessJahr : KosimObjekt
    {
        public MischwasserbauwerkProzessJahr()
            : base()
        {
        }

        #region Konstanten und Variablen

        /// <summary>
        /// Gives every column of a new main row a defined value before any field is read. Read and
        /// ReadBin both call it first, so a column that neither source fills is never left as
        /// DBNull, which the typed row properties cannot return.
        /// </summary>
        private static void RowInit(ref KosimProcess.MischwasserbauwerkProzessJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;

            row.Bezeichnung = "";
            row.Nein = 0;
            row.Neind = 0;
            row.Tein = 0;
            row.NBue = 0;
            row.NBued = 0;
            row.TBue = 0;
            row.NKue = 0;
            row.NKued = 0;
            row.TKue = 0;
            row.Nue = 0;
            row.Nued = 0;
            row.Tue = 0;
            row.VQzu = 0.0f;
            row.QzuMax = 0.0f;
            row.VQBue = 0.0f;
            row.QBueMax = 0.0f;
            row.VQKue = 0.0f;
            row.QKueMax = 0.0f;
            row.VQue = 0.0f;
            row.QueMax = 0.0f;
            row.VQabdr = 0.0f;
            row.VolFehler = 0.0f;
            row.VolFehlerProzent = 0.0f;
            row.VQR = 0.0f;
            row.E0 = 0.0f;
            row.Mvorh = 0.0f;
            row.WirkungsgradGel = 0.0f;
            row.WirkungsgradAFS = 0.0f;
        }

        /// <summary>
        /// Does for a substance row what RowInit does for a main row; ReadSG and ReadBinSG call it
        /// on each row before filling it.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.MischwasserbauwerkProzessSGJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.IDStoffgroesse = 0;

            row.Stoffgroesse = "";
            row.SFzu = 0.0f;
            row.Czu = 0.0f;
            row.SFBue = 0.0f;
            row.CBue = 0.0f;
            row.SFKue = 0.0f;
            row.CKue = 0.0f;
            row.SFQdr = 0.0f;
            row.Cdr = 0.0f;
            row.FFehler = 0.0f;
            row.FFehlerProzent = 0.0f;
            row.SFue = 0.0f;
            row.Cue = 0.0f;
            row.SFues = 0.0f;
            row.SFueskum = 0.0f;
            row.ZuschlagKg = 0.0f;
            row.Zuschlag = 0.0f;
            row.SFuein128 = 0.0f;
        }

        #endregion Konstanten und Variablen

        #region Methoden

        #region Lesen

        /// <summary>
        /// Expects one CSV record laid out as four int keys, then 12 ints, then 16 singles, 32
        /// values in all, read strictly in the order below. Any column added to the row must be
        /// read here at the same position that Write emits it. The manager argument plays no part
        /// in the reading.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.MischwasserbauwerkProzessJahrRow row = dsKosimProcess.MischwasserbauwerkProzessJahr.NewMischwasserbauwerkProzessJahrRow();

            RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();

            // The name is not part of the CSV record; it is looked up by ID in data already in the
            // dataset, so that data must be loaded before this call.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);

            // From here on, the order of reads must mirror the order of writes in Write and in
            // ReadBin, starting with the 12 int counters.
            row.Nein = csv.ReadInt32();
            row.Neind = csv.ReadInt32();
            row.Tein = csv.ReadInt32();
            row.NBue = csv.ReadInt32();
            row.NBued = csv.ReadInt32();
            row.TBue = csv.ReadInt32();
            row.NKue = csv.ReadInt32();
            row.NKued = csv.ReadInt32();
            row.TKue = csv.ReadInt32();
            row.Nue = csv.ReadInt32();
            row.Nued = csv.ReadInt32();
            row.Tue = csv.ReadInt32();
            row.VQzu = csv.ReadSingle();
            row.QzuMax = csv.ReadSingle();
            row.VQBue = csv.ReadSingle();
            row.QBueMax = csv.ReadSingle();
            row.VQKue = csv.ReadSingle();
            row.QKueMax = csv.ReadSingle();
            row.VQue = csv.ReadSingle();
            row.QueMax = csv.ReadSingle();
            row.VQabdr = csv.ReadSingle();
            row.VolFehler = csv.ReadSingle();
            row.VolFehlerProzent = csv.ReadSingle();
            row.VQR = csv.ReadSingle();
            row.E0 = csv.ReadSingle();
            row.Mvorh = csv.ReadSingle();
            row.WirkungsgradGel = csv.ReadSingle();
            row.WirkungsgradAFS = csv.ReadSingle();

            // The row joins the table only after all reads succeed, so a read that throws partway
            // leaves no half-filled row behind.
            dsKosimProcess.MischwasserbauwerkProzessJahr.AddMischwasserbauwerkProzessJahrRow(row);
        }

        /// <summary>
        /// Reads the four key values and a count once, then reads that many blocks of 17 singles,
        /// each becoming one substance row under the same key. For example, a count of 3 consumes 5
        /// ints and 51 singles.
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            int simtype = csv.ReadInt32();
            int idrl = csv.ReadInt32();
            int id = csv.ReadInt32();
            int jahr = csv.ReadInt32();
            // This count sets how many substance blocks follow. If it is zero or negative the loop
            // below never runs, but the five leading values have still been consumed.
            int anz = csv.ReadInt32();

            // The 1-based loop position is the substance's place in the record, not its ID;
            // Stoffgroessen maps that position to the ID for this simulation type.
            for (int i = 1; i <= anz; i++)
            {

                KosimProcess.MischwasserbauwerkProzessSGJahrRow row = dsKosimProcess.MischwasserbauwerkProzessSGJahr.NewMischwasserbauwerkProzessSGJahrRow();

                RowInitSG(ref row);

                row.Simulationstyp = simtype;
                row.IDRechenlauf = idrl;
                row.ID = id;
                row.Jahr = jahr;
                // The name is looked up by the ID just found, so it depends on this line running
                // first.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)simtype);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = csv.ReadSingle();
                row.Czu = csv.ReadSingle();
                row.SFBue = csv.ReadSingle();
                row.CBue = csv.ReadSingle();
                row.SFKue = csv.ReadSingle();
                row.CKue = csv.ReadSingle();
                row.SFQdr = csv.ReadSingle();
                row.Cdr = csv.ReadSingle();
                row.FFehler = csv.ReadSingle();
                row.FFehlerProzent = csv.ReadSingle();
                row.SFue = csv.ReadSingle();
                row.Cue = csv.ReadSingle();
                row.SFues = csv.ReadSingle();
                row.SFueskum = csv.ReadSingle();
                row.ZuschlagKg = csv.ReadSingle();
                row.Zuschlag = csv.ReadSingle();
                row.SFuein128 = csv.ReadSingle();

                dsKosimProcess.MischwasserbauwerkProzessSGJahr.AddMischwasserbauwerkProzessSGJahrRow(row);
            }
        }
        #endregion Lesen

        #region Schreiben

        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Only rows of the requested simulation type are written, sorted by IDRechenlauf, and
            // rows deleted in the table are excluded by CurrentRows.
            DataRow[] rows = dsKosimProcess.MischwasserbauwerkProzessJahr.Select("(Simulationstyp = '" + (int)simtype + "')", "IDRechenlauf", DataViewRowState.CurrentRows);

            bool isFirst = true;

            foreach (KosimProcess.MischwasserbauwerkProzessJahrRow row in rows)
            {
                // The header is written once, right before the first data line. If no row matches,
                // nothing at all is written, not even the header.
                if (isFirst)
                {
                    // The header repeats the substance columns once per substance configured for
                    // this type. With 2 substances the header has 34 main columns plus 2 × 21,
                    // giving 76.
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, sgAnzahl);  //Hier wird der Kopf erzeugt!

                    isFirst = false;
                }

                // The line's first cell is a localized type label, which lines up under the
                // MWBJahr_Typ header column.
                pw.Write(ProcessManager.rmStr.GetString("MWB_Jahr"));

                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Jahr);

                pw.Write(row.Bezeichnung);

                pw.Write(row.Nein);
                pw.Write(row.Neind);
                pw.Write(row.Tein);
                pw.Write(row.NBue);
                pw.Write(row.NBued);
                pw.Write(row.TBue);
                pw.Write(row.NKue);
                pw.Write(row.NKued);
                pw.Write(row.TKue);
                pw.Write(row.Nue);
                pw.Write(row.Nued);
                pw.Write(row.Tue);
                pw.Write(row.VQzu);
                pw.Write(row.QzuMax);
                pw.Write(row.VQBue);
                pw.Write(row.QBueMax);
                pw.Write(row.VQKue);
                pw.Write(row.QKueMax);
                pw.Write(row.VQue);
                pw.Write(row.QueMax);
                pw.Write(row.VQabdr);
                pw.Write(row.VolFehler);
                pw.Write(row.VolFehlerProzent);
                pw.Write(row.VQR);
                pw.Write(row.E0);
                pw.Write(row.Mvorh);
                pw.Write(row.WirkungsgradGel);
                pw.Write(row.WirkungsgradAFS);
                // Substance blocks go on the same line as the main fields. Their number comes from
                // the matching rows, so a line lines up with the header only when that number
                // equals the configured substance count.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);

                // WriteSG does not end the line, so ending it here after the substance blocks
                // keeps one record per line.
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes 34 main column titles in the same order as the data cells in Write, then sgAnzahl
        /// copies of the 21 substance titles, and ends the header line.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Jahr"));

            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Bezeichnung"));

            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_NBue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_NBued"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_TBue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_NKue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_NKued"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_TKue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_VQBue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_QBueMax"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_VQKue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_QKueMax"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_VQabdr"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_VolFehler"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_VolFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_VQR"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_E0"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Mvorh"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_WirkungsgradGel"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_WirkungsgradAFS"));

            // When sgAnzahl is zero, only the main titles are written.
            for (int sg = 0; sg < sgAnzahl; ++sg)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Appends to the current line every substance row that matches all four key values, 21
        /// cells per row, and leaves the line open for the caller to end.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            string filter = "(IDRechenlauf = '" + rl + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";

            // The filter pins all four key columns, so only substance rows belonging to this one
            // main row are returned.
            DataRow[] rows = dsKosimProcess.MischwasserbauwerkProzessSGJahr.Select(filter, "ID", DataViewRowState.CurrentRows);

            // Each row writes exactly the 21 cells titled by WriteHeaderSG, in the same order, so
            // a column added here needs its title added there too.
            foreach (KosimProcess.MischwasserbauwerkProzessSGJahrRow row in rows)
            {
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFzu);
                pw.Write(row.Czu);
                pw.Write(row.SFBue);
                pw.Write(row.CBue);
                pw.Write(row.SFKue);
                pw.Write(row.CKue);
                pw.Write(row.SFQdr);
                pw.Write(row.Cdr);
                pw.Write(row.FFehler);
                pw.Write(row.FFehlerProzent);
                pw.Write(row.SFue);
                pw.Write(row.Cue);
                pw.Write(row.SFues);
                pw.Write(row.SFueskum);
                pw.Write(row.ZuschlagKg);
                pw.Write(row.Zuschlag);
                pw.Write(row.SFuein128);
            }
        }

        /// <summary>
        /// One block of 21 titles matching the cells WriteSG writes per substance row; WriteHeader
        /// calls it once per configured substance.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_SFBue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_CBue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_SFKue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_CKue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_SFQdr"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Cdr"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_FFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_SFues"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_SFueskum"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_ZuschlagKg"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_Zuschlag"));
            pw.Write(ProcessManager.rmStr.GetString("MWBJahr_SFuein128"));
        }

        #endregion Schreiben

        #region obsolete

        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeader(ref CSVWriter csv)
        {
        }

        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeaderSG(ref CSVWriter csv)
        {
        }

        #endregion obsolete

        #endregion Methoden

        #region Lesen BIN

        /// <summary>
        /// The binary record holds neither simulation type nor run number, so the caller supplies
        /// both. The stream must be positioned at the ID. It then holds 14 ints and 16 singles, 120
        /// bytes in all, directly followed by anzahlSG substance blocks of 68 bytes each. For
        /// example, anzahlSG = 3 consumes 120 + 204 = 324 bytes.
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.MischwasserbauwerkProzessJahrRow row = dsKosimProcess.MischwasserbauwerkProzessJahr.NewMischwasserbauwerkProzessJahrRow();

            RowInit(ref row);

            // These two key values come from the arguments and are stored on the row, so the
            // substance rows read next get the same key.
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // BinaryReader takes each int as 4 little-endian bytes; ID and Jahr are the first two
            // values of the record.
            row.ID = bin.ReadInt32();
            row.Jahr = bin.ReadInt32();
            
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);

            row.Nein = bin.ReadInt32();
            row.Neind = bin.ReadInt32();
            row.Tein = bin.ReadInt32();
            row.NBue = bin.ReadInt32();
            row.NBued = bin.ReadInt32();
            row.TBue = bin.ReadInt32();
            row.NKue = bin.ReadInt32();
            row.NKued = bin.ReadInt32();
            row.TKue = bin.ReadInt32();
            row.Nue = bin.ReadInt32();
            row.Nued = bin.ReadInt32();
            row.Tue = bin.ReadInt32();
            row.VQzu = bin.ReadSingle();
            row.QzuMax = bin.ReadSingle();
            row.VQBue = bin.ReadSingle();
            row.QBueMax = bin.ReadSingle();
            row.VQKue = bin.ReadSingle();
            row.QKueMax = bin.ReadSingle();
            row.VQue = bin.ReadSingle();
            row.QueMax = bin.ReadSingle();
            row.VQabdr = bin.ReadSingle();
            row.VolFehler = bin.ReadSingle();
            row.VolFehlerProzent = bin.ReadSingle();
            row.VQR = bin.ReadSingle();
            row.E0 = bin.ReadSingle();
            row.Mvorh = bin.ReadSingle();
            row.WirkungsgradGel = bin.ReadSingle();
            row.WirkungsgradAFS = bin.ReadSingle();

            // The main row is added before its substance blocks are read, so if a substance read
            // throws, the main row stays in the table without them.
            dsKosimProcess.MischwasserbauwerkProzessJahr.AddMischwasserbauwerkProzessJahrRow(row);

            // The substance blocks follow straight after the main fields in the stream, so this
            // call must come right here, before the caller reads anything else.
            ReadBinSG( ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        }

        /// <summary>
        /// Reads anzahlSG contiguous blocks of 17 singles, 68 bytes each, and stores each one as a
        /// substance row under the given key. The count comes from the caller, not from the stream.
        /// </summary>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            // As in ReadSG, the 1-based position is turned into a substance ID through
            // Stoffgroessen, so blocks must appear in the configured substance order.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.MischwasserbauwerkProzessSGJahrRow row = dsKosimProcess.MischwasserbauwerkProzessSGJahr.NewMischwasserbauwerkProzessSGJahrRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;      //Vorgabe
                row.ID = id;
                row.Jahr = jahr;

                // The name lookup relies on the ID found on the line above.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = bin.ReadSingle();                            // Schadstofffracht SFzu[mg/l] in den Blöcken             
                row.Czu = bin.ReadSingle();                             // mittl. Schadstoffkonzentration Czu[mg/l]
                row.SFBue = bin.ReadSingle();                           // Schadstofffracht SFQBue[mg/l] in den Blöcken          
                row.CBue = bin.ReadSingle();                            // mittl. Schadstoffkonzentration CQüber[mg/l]
                row.SFKue = bin.ReadSingle();                           // Schadstofffracht SFQKue[mg/l] in den Blöcken              
                row.CKue = bin.ReadSingle();                            // mittl. Schadstoffkonzentration CQüber[mg/l]
                row.SFQdr = bin.ReadSingle();                           // Schadstofffracht SFQBue[mg/l] in den Blöcken dr          
                row.Cdr = bin.ReadSingle();                             // mittl. Schadstoffkonzentration CQüber[mg/l] dr
                row.FFehler = bin.ReadSingle();                         // Fehler
                row.FFehlerProzent = bin.ReadSingle();                  // Fehler %
                row.SFue = bin.ReadSingle();                            // Schadstoffkonzentration SFüber[mg/l] in den Blöcken       
                row.Cue = bin.ReadSingle();                             // mittl. Schadstoffkonzentration Cüber[mg/l]
                row.SFues = bin.ReadSingle();                           // Schadstoffkonzentration SFüberschlamm[mg/l] in den Blöcken
                row.SFueskum = bin.ReadSingle();                        // Schadstoffkonzentration SFüberschlamm[Mg]
                row.ZuschlagKg = bin.ReadSingle();
                row.Zuschlag = bin.ReadSingle();
                row.SFuein128 = bin.ReadSingle();                       // Schadstoffkonzentration SFüber128 in den Blöcken          

                dsKosimProcess.MischwasserbauwerkProzessSGJahr.AddMischwasserbauwerkProzessSGJahrRow(row);
            }
        }
        #endregion Lesen BIN

        #region Schreiben BIN
        
        /// <summary>
        /// Writes one binary record for each main row matching the simulation type, run and year,
        /// followed by that row's substance blocks. BINManager gets the stream positions where each
        /// record starts and ends.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            int id = 0; //Id ist nicht korrekt bei Indizierung
            //Für die alleinige Filterung nach Rechenlauf ist der int id aber nicht notwendig
            string filter = "(Simulationstyp = '" + (int)simtype + "')";
            filter += " AND (IDRechenlauf = '" + rl + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            string sort = "ID"; //Sort die irelevant, solange nur 1 jahr durchlaufen wird

            // A DataView is used rather than Select, and only current rows are enumerated, so
            // deleted rows are left out.
            DataView view = new DataView(dsKosimProcess.MischwasserbauwerkProzessJahr, filter, sort, DataViewRowState.CurrentRows);

            foreach (DataRowView row in view)
            {
                // The start position is recorded before the record's first byte. With
                // EndeDatensatz set after the substance blocks, the span covers the whole record.
                // The cast to Int32 assumes the stream position fits in an int.
                BINManager.StartDatensatz = (Int32)bin.BaseStream.Position;
                // The record opens with two ints, this fixed type value and the id variable. After
                // them come ID, Jahr, 12 ints and 16 floats, in the same order ReadBin reads them.
                bin.Write(3046);    //Typ Mischwasserbauwerk: 3046
                bin.Write(id);

                // Each unboxing cast needs the stored value to be exactly an int or a float; a
                // column of another type would throw InvalidCastException here.
                bin.Write((int)row["ID"]);
                bin.Write((int)row["Jahr"]);

                bin.Write((int)row["Nein"]);
                bin.Write((int)row["Neind"]);
                bin.Write((int)row["Tein"]);
                bin.Write((int)row["NBue"]);
                bin.Write((int)row["NBued"]);
                bin.Write((int)row["TBue"]);
                bin.Write((int)row["NKue"]);
                bin.Write((int)row["NKued"]);
                bin.Write((int)row["TKue"]);
                bin.Write((int)row["Nue"]);
                bin.Write((int)row["Nued"]);
                bin.Write((int)row["Tue"]);
                bin.Write((float)row["VQzu"]);
                bin.Write((float)row["QzuMax"]);
                bin.Write((float)row["VQBue"]);
                bin.Write((float)row["QBueMax"]);
                bin.Write((float)row["VQKue"]);
                bin.Write((float)row["QKueMax"]);
                bin.Write((float)row["VQue"]);
                bin.Write((float)row["QueMax"]);
                bin.Write((float)row["VQabdr"]);
                bin.Write((float)row["VolFehler"]);
                bin.Write((float)row["VolFehlerProzent"]);
                bin.Write((float)row["VQR"]);
                bin.Write((float)row["E0"]);
                bin.Write((float)row["Mvorh"]);
                bin.Write((float)row["WirkungsgradGel"]);
                bin.Write((float)row["WirkungsgradAFS"]);

                // The jahr argument is passed rather than the row's Jahr; the two are equal
                // because the filter selected only rows of that year.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], jahr, simtype);

                // The end position is taken only after the substance blocks are written, so they
                // count as part of this record.
                BINManager.EndeDatensatz = (Int32)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Writes 17 floats for each substance row matching all four key values, in the same order
        /// ReadBinSG reads them, with no count or key ahead of them. A reader therefore has to know
        /// the number of blocks beforehand.
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            string filter = "(IDRechenlauf = '" + idRechenlauf + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            string sort = "ID";//Sort die irelevant, solange nur 1 jahr durchlaufen wird        

            DataView view = new DataView(dsKosimProcess.MischwasserbauwerkProzessSGJahr, filter, sort, DataViewRowState.CurrentRows);

            // If no substance rows match, nothing is written and the record ends right after the
            // main fields.
            foreach (DataRowView row in view)
            {
                bin.Write((float)row["SFzu"]);
                bin.Write((float)row["Czu"]);
                bin.Write((float)row["SFBue"]);
                bin.Write((float)row["CBue"]);
                bin.Write((float)row["SFKue"]);
                bin.Write((float)row["CKue"]);
                bin.Write((float)row["SFQdr"]);
                bin.Write((float)row["Cdr"]);
                bin.Write((float)row["FFehler"]);
                bin.Write((float)row["FFehlerProzent"]);
                bin.Write((float)row["SFue"]);
                bin.Write((float)row["Cue"]);
                bin.Write((float)row["SFues"]);
                bin.Write((float)row["SFueskum"]);
                bin.Write((float)row["ZuschlagKg"]);
                bin.Write((float)row["Zuschlag"]);
                bin.Write((float)row["SFuein128"]);
            }
        }
        #endregion
    }
}

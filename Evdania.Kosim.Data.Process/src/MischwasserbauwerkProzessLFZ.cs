/*
 * Copies per-structure process results and their per-substance sub-records between CSV input, a
 * text writer, a binary stream and two tables of a KosimProcess data set. Read and ReadBin each
 * turn one input record into one main row. ReadSG and ReadBinSG add one sub-row per substance
 * index, taking display names from lookups in the same data set. Write emits a heading line once,
 * then one text line per main row, and WriteSG appends that row's sub-records to the line;
 * WriteBin does the same in binary through WriteBinSG. Each reader's field order has to match the
 * writer it is paired with, because neither format carries field names.
 */
namespace Evdania.Kosim.Data.Process
{
    using System;
    using Evdania.IO;

    /// <summary>
    /// Datenstruktur für die Prozessdaten
    /// </summary>
    public class MischwasserbauwerkProzessLFZ : KosimObjekt
    {
        /// <summary>
        /// Adds nothing to the base constructor; all work is in the static methods, which receive
        /// the data set, readers and writers as parameters.
        /// </summary>
        public MischwasserbauwerkProzessLFZ() : base()
        {
        }

        #region Private Methoden

        /// <summary>
        /// Gives every column of a new main row a defined value (zero or empty text) before a
        /// reader fills it, so no column of the typed row is left as DBNull.
        /// </summary>
        private static void RowInit(ref KosimProcess.MischwasserbauwerkProzessLFZRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.Nein = 0.0f;
            row.Neind = 0.0f;
            row.Tein = 0.0f;
            row.NBue = 0.0f;
            row.NBued = 0.0f;
            row.TBue = 0.0f;
            row.NKue = 0.0f;
            row.NKued = 0.0f;
            row.TKue = 0.0f;
            row.Nue = 0.0f;
            row.Nued = 0.0f;
            row.Tue = 0.0f;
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
        /// Same as RowInit, but for a sub-row holding the values of one substance for one
        /// structure.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.MischwasserbauwerkProzessSGLFZRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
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

        #endregion

        #region Public Methoden

        /// <summary>
        /// Reads one main record from the CSV reader: three integers (simulation type, run ID,
        /// structure ID), then 28 floats in exactly the order assigned below, and adds the
        /// resulting row to the table.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, 
            ref ProcessManager manager)
        {
            KosimProcess.MischwasserbauwerkProzessLFZRow row = 
                dsKosimProcess.MischwasserbauwerkProzessLFZ.NewMischwasserbauwerkProzessLFZRow();
            RowInit(ref row);
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // The name is not a CSV column; it is looked up by structure ID through KosimSystem,
            // so the input holds no name field between ID and Nein.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Nein = csv.ReadSingle();
            row.Neind = csv.ReadSingle();
            row.Tein = csv.ReadSingle();
            row.NBue = csv.ReadSingle();
            row.NBued = csv.ReadSingle();
            row.TBue = csv.ReadSingle();
            row.NKue = csv.ReadSingle();
            row.NKued = csv.ReadSingle();
            row.TKue = csv.ReadSingle();
            row.Nue = csv.ReadSingle();
            row.Nued = csv.ReadSingle();
            row.Tue = csv.ReadSingle();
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
            // Keeps two decimals after reading; for example 12.3456 becomes 12.35. The float is
            // widened to double for Math.Round and then cast back to float.
            row.VolFehlerProzent = (float)Math.Round(row.VolFehlerProzent, 2);
            row.VQR = csv.ReadSingle();
            row.E0 = csv.ReadSingle();
            row.Mvorh = csv.ReadSingle();
            row.WirkungsgradGel = csv.ReadSingle();
            row.WirkungsgradAFS = csv.ReadSingle();
            // The row reaches the table only after every field has been read; if a read throws
            // partway, nothing is added.
            dsKosimProcess.MischwasserbauwerkProzessLFZ.AddMischwasserbauwerkProzessLFZRow(row);
        }

        /// <summary>
        /// Reads one block of sub-records: four integers (simulation type, run ID, structure ID,
        /// substance count), then 17 floats per substance. A count of 3 therefore consumes 51
        /// floats and adds 3 rows.
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, 
            ref ProcessManager manager)
        {
            KosimProcess.MischwasserbauwerkProzessSGLFZRow row;
            int iSimtyp = csv.ReadInt32();
            int iIDRechenlauf = csv.ReadInt32();
            int iIDMischbauwerk = csv.ReadInt32();
            int anzsg = csv.ReadInt32();
            // The loop is 1-based and inclusive, so a count of zero or less adds no rows and reads
            // no floats.
            for (int i = 1; i <= anzsg; i++)
            {
                row = dsKosimProcess.MischwasserbauwerkProzessSGLFZ.NewMischwasserbauwerkProzessSGLFZRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iIDRechenlauf;
                row.ID = iIDMischbauwerk;
                // The 1-based position i is turned into a substance ID for this simulation type;
                // the name is then looked up from that ID.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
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
                dsKosimProcess.MischwasserbauwerkProzessSGLFZ.AddMischwasserbauwerkProzessSGLFZRow(row);
            }
        }

        /// <summary>
        /// Initialisierung einer neuen CSV-Datei
        /// Kopfzeilen zu den Prozessdateien
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="pw"></param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, 
            ref ProcessWriter pw)
        {
            // Daten einlesen
            string strSelect, strSort;
            // Selects only main rows of the requested simulation type; the integer is written as
            // quoted text, and the DataTable expression compares it with the column value.
            strSelect = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            strSort = "IDRechenlauf";
            // Sorting by run ID groups the output lines by run.
            System.Data.DataRow[] logs=dsKosimProcess.MischwasserbauwerkProzessLFZ.Select(strSelect, strSort, 
                System.Data.DataViewRowState.CurrentRows);
                        
            // The heading line is written just before the first data line, so an empty selection
            // writes nothing at all, not even headings.
            bool isFirst = true;
            foreach (KosimProcess.MischwasserbauwerkProzessLFZRow row in logs)
            {
                if (isFirst)
                {
                    // The number of substances repeated in the heading comes from the data set for
                    // this simulation type, not from the sub-rows of any one structure.
                    int anzahlsg = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, anzahlsg);
                    isFirst = false;
                }
                // Each data line starts with a localized type label, which fills the MWBLFZ_Typ
                // heading column.
                pw.Write(ProcessManager.rmStr.GetString("MWB_LFZ"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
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
                // Appends this structure's substance blocks to the same line; the columns line up
                // with the heading only when the structure has as many sub-rows as were counted
                // for the heading.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
                // Ends the line after the main fields and all substance blocks.
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes the heading line: one type heading and 32 field headings, matching the label and
        /// 32 values that Write puts on each data line, then one 20-heading block per substance.
        /// The line is ended here.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_NBue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_NBued"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_TBue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_NKue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_NKued"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_TKue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_VQBue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_QBueMax"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_VQKue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_QKueMax"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_VQabdr"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_VolFehler"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_VolFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_VQR")); 
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_E0")); 
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Mvorh"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_WirkungsgradGel"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_WirkungsgradAFS")); 
            // With sgAnzahl = 2 this adds 40 headings after the 33 fixed ones.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);                
            }
            pw.NextLine();
        }

        /// <summary>
        /// Writes, on the current line and with no line break, the 20 values of each sub-row
        /// belonging to the given structure, run and simulation type. Write ends the line
        /// afterwards.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, 
            ref ProcessWriter pw, int id, int rl)
        {
            // Daten einlesen
            string strSelect = "(IDRechenlauf = '" + rl.ToString() + "')";
            // The filter combines run, structure and simulation type, so only sub-rows of this one
            // main row are written.
            strSelect += " AND (ID = '" + id.ToString() + "')";
            strSelect += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string strSort = "ID";
            System.Data.DataRow[] logsg=
                dsKosimProcess.MischwasserbauwerkProzessSGLFZ.Select(strSelect, strSort, 
                System.Data.DataViewRowState.CurrentRows);
            foreach (KosimProcess.MischwasserbauwerkProzessSGLFZRow row in logsg)
            {
                // The structure ID and the substance ID and name are repeated in every block, so
                // each block is labeled by itself on a wide line.
                pw.Write(row.ID);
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
        /// Writes the 20 headings of one substance block, in the same order as the values that
        /// WriteSG writes.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_SFBue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_CBue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_SFKue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_CKue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_SFQdr"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Cdr"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_FFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_SFues"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_SFueskum"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_ZuschlagKg"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_Zuschlag"));
            pw.Write(ProcessManager.rmStr.GetString("MWBLFZ_SFuein128"));
        }

        /// <summary>
        /// The error flag on Obsolete makes any call to this overload a compile-time error; the
        /// body is empty.
        /// </summary>
        [Obsolete("Alte Methode, nicht mehr unterstützt und nicht mehr benutzt!", true)]
        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, 
            ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Marked obsolete with the error flag, like the other CSVWriter overloads; calling it does
        /// not compile.
        /// </summary>
        [Obsolete("Alte Methode, nicht mehr unterstützt und nicht mehr benutzt!", true)]
        private static void WriteHeader(ref CSVWriter csv)
        {
        }

        /// <summary>
        /// Marked obsolete with the error flag; the working text version is WriteSG with a
        /// ProcessWriter.
        /// </summary>
        [Obsolete("Alte Methode, nicht mehr unterstützt und nicht mehr benutzt!", true)]
        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, 
            ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Marked obsolete with the error flag; the working heading block is WriteHeaderSG with a
        /// ProcessWriter.
        /// </summary>
        [Obsolete("Alte Methode, nicht mehr unterstützt und nicht mehr benutzt!", true)]
        private static void WriteHeaderSG(ref CSVWriter csv)
        {
        }

        /// <summary>
        /// Reads one binary record: a 4-byte structure ID, 28 floats, then anzahlSG blocks of 17
        /// floats through ReadBinSG. With anzahlSG = 2 that is 4 + 112 + 136 = 252 bytes. The
        /// stream must already be positioned at the ID, because the two integers that WriteBin puts
        /// before it are not read here.
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin, 
            ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.MischwasserbauwerkProzessLFZRow row =
                dsKosimProcess.MischwasserbauwerkProzessLFZ.NewMischwasserbauwerkProzessLFZRow();
            RowInit(ref row);
            // Simulation type and run number come from the caller, not from the stream; the binary
            // record does not hold them.
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Nein = bin.ReadSingle();
            row.Neind = bin.ReadSingle();
            row.Tein = bin.ReadSingle();
            row.NBue = bin.ReadSingle();
            row.NBued = bin.ReadSingle();
            row.TBue = bin.ReadSingle();
            row.NKue = bin.ReadSingle();
            row.NKued = bin.ReadSingle();
            row.TKue = bin.ReadSingle();
            row.Nue = bin.ReadSingle();
            row.Nued = bin.ReadSingle();
            row.Tue = bin.ReadSingle();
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
            // Rounded to two decimals, as in the CSV path, so both input paths store the same
            // precision.
            row.VolFehlerProzent = (float)Math.Round(row.VolFehlerProzent, 2);
            row.VQR = bin.ReadSingle();
            row.E0 = bin.ReadSingle();
            row.Mvorh = bin.ReadSingle();
            row.WirkungsgradGel = bin.ReadSingle();
            row.WirkungsgradAFS = bin.ReadSingle(); 
            dsKosimProcess.MischwasserbauwerkProzessLFZ.AddMischwasserbauwerkProzessLFZRow(row);
            // The main row is added before its sub-records are read, and the sub-rows take its ID
            // and simulation type as their key.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }

        /// <summary>
        /// Reads anzahlSG consecutive blocks of 17 little-endian floats and adds one sub-row per
        /// block. The stream holds no count, so anzahlSG must match what was written, or later
        /// fields shift.
        /// </summary>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, 
            ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            KosimProcess.MischwasserbauwerkProzessSGLFZRow row;
            // Block i is assigned to the substance at 1-based position i, so block order in the
            // stream has to follow the substance order in the data set.
            for (int i = 1; i <= anzahlSG; i++)
            {
                row = dsKosimProcess.MischwasserbauwerkProzessSGLFZ.NewMischwasserbauwerkProzessSGLFZRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = bin.ReadSingle();
                row.Czu = bin.ReadSingle();
                row.SFBue = bin.ReadSingle();
                row.CBue = bin.ReadSingle();
                row.SFKue = bin.ReadSingle();
                row.CKue = bin.ReadSingle();
                row.SFQdr = bin.ReadSingle();
                row.Cdr = bin.ReadSingle();
                row.FFehler = bin.ReadSingle();
                row.FFehlerProzent = bin.ReadSingle();
                row.SFue = bin.ReadSingle();
                row.Cue = bin.ReadSingle();
                row.SFues = bin.ReadSingle();
                row.SFueskum = bin.ReadSingle();
                row.ZuschlagKg = bin.ReadSingle();
                row.Zuschlag = bin.ReadSingle();
                row.SFuein128 = bin.ReadSingle();
                dsKosimProcess.MischwasserbauwerkProzessSGLFZ.AddMischwasserbauwerkProzessSGLFZRow(row);
            }
        }

        /// <summary>
        /// Writes one binary record per main row of the given simulation type and run, sorted by
        /// structure ID, each followed by that structure's substance blocks through WriteBinSG.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, 
            Simulationstyp simtype, int rl)
        {
            // This value is written as the second integer of every record and stays 0.
            int pla = 0;
            // Daten einlesen
            string strSelect, strSort;
            strSelect = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            strSelect += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            strSort = "ID";
            // A DataView with filter and sort reads the rows in structure-ID order; the values are
            // then read by column name.
            System.Data.DataView logs = new System.Data.DataView(dsKosimProcess.MischwasserbauwerkProzessLFZ,
               strSelect, strSort, System.Data.DataViewRowState.CurrentRows);
            foreach (System.Data.DataRowView row in logs)
            {
                // Stores the stream offset where this record begins. Each iteration overwrites it,
                // so after the loop it holds the start of the last record written; the cast to int
                // assumes offsets below 2 GB.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // An int literal, so the Write(int) overload writes it as 4 bytes ahead of every
                // record.
                bin.Write(3046);
                bin.Write(pla);
                // The casts unbox the stored values; a column holding DBNull or another type would
                // throw InvalidCastException here.
                bin.Write((int)row["ID"]);
                bin.Write((float)row["Nein"]);
                bin.Write((float)row["Neind"]);
                bin.Write((float)row["Tein"]);
                bin.Write((float)row["NBue"]);
                bin.Write((float)row["NBued"]);
                bin.Write((float)row["TBue"]);
                bin.Write((float)row["NKue"]);
                bin.Write((float)row["NKued"]);
                bin.Write((float)row["TKue"]);
                bin.Write((float)row["Nue"]);
                bin.Write((float)row["Nued"]);
                bin.Write((float)row["Tue"]);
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
                // The name, simulation type and run number are not written to the binary record;
                // ReadBin gets the last two from its caller and the name from a lookup.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);
                // Stores the offset just after this record, including its substance blocks; like
                // the start value, it is overwritten on each pass.
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Writes 17 floats for each sub-row of one structure, run and simulation type. No count or
        /// key fields are written, so the reader must already know how many blocks follow and in
        /// which substance order.
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, 
            int idRechenlauf, int id, Simulationstyp simtype)
        {
            // Daten einlesen
            string strSelect, strSort;
            strSelect = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            strSelect += " AND (ID = '" + id.ToString() + "')";
            strSelect += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            strSort = "ID";
            System.Data.DataView logs = new System.Data.DataView(dsKosimProcess.MischwasserbauwerkProzessSGLFZ, 
                strSelect, strSort, System.Data.DataViewRowState.CurrentRows);
            // No matching sub-rows writes no bytes, and the record ends right after the main
            // fields.
            foreach (System.Data.DataRowView row in logs)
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

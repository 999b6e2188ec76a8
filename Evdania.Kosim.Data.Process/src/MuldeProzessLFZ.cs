/*
 * Moves the result records of a Mulde process between the typed dataset KosimProcess and the
 * kernel's CSV input, a text table written through ProcessWriter, and a binary run file. Each
 * record has one main row in MuldeProzessLFZ and one row per Stoffgroesse in MuldeProzessSGLFZ,
 * linked by Simulationstyp, IDRechenlauf and ID. The readers zero a fresh row with RowInit or
 * RowInitSG, fill it in stream order and then add it. The writers emit each main row directly
 * followed by its Stoffgroesse values, so a reader has to consume them in that order. The getters
 * and setters find a main row by the same three keys and read or change one column.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Every working member is static and takes the dataset by ref, so an instance carries no state
    /// of its own.
    /// </summary>
    public class MuldeProzessLFZ : KosimObjekt
    {
        public MuldeProzessLFZ()
        {
        }

        #region private-Methoden

        /// <summary>
        /// Sets every column to zero or an empty string before the readers fill it. A column left
        /// at DBNull would make the (float) casts in WriteBin and in the getters throw
        /// InvalidCastException.
        /// </summary>
        private static void RowInit(ref KosimProcess.MuldeProzessLFZRow row)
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
            row.VQrdirekt = 0;
            row.VQue = 0;
            row.QueMax = 0;
            row.VQsicker = 0;
            row.VVerd = 0;
            row.VFehler = 0;
            row.VFehlerProzent = 0;
            row.Nvorh = 0;
            row.Verf = 0;
            // RegressionA, RegressionB and r2 appear in no input record, so after reading they
            // hold only this zero until the setters below change them.
            row.RegressionA = 0;
            row.RegressionB = 0;
            row.r2 = 0;
        }

        /// <summary>
        /// Zeroes a Stoffgroesse row the same way, so that no column stays DBNull even if a reader
        /// leaves one out.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.MuldeProzessSGLFZRow row)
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
            row.SFsicker = 0;
            row.Csicker = 0;
            row.FFehler = 0;
            row.FFehlerProzent = 0;
        }
        #endregion

        #region public-Methoden

        #region Kommunikation mit Kern (CSV)

        /// <summary>
        /// Reads one main record from the kernel CSV: three ints (Simulationstyp, IDRechenlauf,
        /// ID), then 19 floats in the fixed order below. Any change to the order or count shifts
        /// every later field. The Stoffgroesse values are not part of this record; ReadSG reads
        /// them from a separate record.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            //Felder Stofffaden
            KosimProcess.MuldeProzessLFZRow row;
            row = dsKosimProcess.MuldeProzessLFZ.NewMuldeProzessLFZRow();
            RowInit(ref row);
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // The name is not in the CSV. It is looked up from the ID, so this has to come after
            // the ID is read.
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
            row.VQrdirekt = csv.ReadSingle();
            row.VQue = csv.ReadSingle();
            row.QueMax = csv.ReadSingle();
            row.VQsicker = csv.ReadSingle();
            row.VVerd = csv.ReadSingle();
            row.VFehler = csv.ReadSingle();
            row.VFehlerProzent = csv.ReadSingle();
            // Keeps two decimals, e.g. 3.14159 becomes 3.14. Math.Round works on the value widened
            // to double, and the result is narrowed back to float.
            row.VFehlerProzent = (float)Math.Round(row.VFehlerProzent, 2);
            row.Nvorh = csv.ReadSingle();
            row.Verf = csv.ReadSingle();

            // The row enters the table only here, after all fields are set.
            dsKosimProcess.MuldeProzessLFZ.AddMuldeProzessLFZRow(row);
        }

        /// <summary>
        /// Reads a Stoffgroesse record: four ints (Simulationstyp, run, ID, count) followed by
        /// count blocks of 10 floats. For example, a count of 3 consumes 4 ints and 30 floats and
        /// adds 3 rows. A count of 0 or less adds nothing.
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            //Felder Stoffgroessen Stofffaden
            int simtyp = csv.ReadInt32();
            int rl = csv.ReadInt32();
            int id = csv.ReadInt32();
            // Here the record carries its own block count. The binary path gets the count from its
            // caller instead.
            int anzsg = csv.ReadInt32();
            KosimProcess.MuldeProzessSGLFZRow rowSG;
            for (int i = 1; i <= anzsg; i++)
            {
                rowSG = dsKosimProcess.MuldeProzessSGLFZ.NewMuldeProzessSGLFZRow();
                RowInitSG(ref rowSG);
                rowSG.Simulationstyp = simtyp;
                rowSG.IDRechenlauf = rl;
                rowSG.ID = id;
                // The loop index is a 1-based position that Stoffgroessen.GetID turns into the ID
                // for this simulation type. The blocks in the input must therefore follow that
                // numbering.
                rowSG.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)simtyp);
                rowSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSG.IDStoffgroesse, (Simulationstyp)rowSG.Simulationstyp);
                rowSG.SFzu = csv.ReadSingle();
                rowSG.Czu = csv.ReadSingle();
                rowSG.SFdirekt = csv.ReadSingle();
                rowSG.Cdirekt = csv.ReadSingle();
                rowSG.SFue = csv.ReadSingle();
                rowSG.Cue = csv.ReadSingle();
                rowSG.SFsicker = csv.ReadSingle();
                rowSG.Csicker = csv.ReadSingle();
                rowSG.FFehler = csv.ReadSingle();
                rowSG.FFehlerProzent = csv.ReadSingle();

                dsKosimProcess.MuldeProzessSGLFZ.AddMuldeProzessSGLFZRow(rowSG);
            }
        }

        #endregion

        #region Kommunikation mit Kern (TXT)

        /// <summary>
        /// Writes one text line per main row of the given simulation type, sorted by run. Each line
        /// holds 27 main columns followed by the 13-column blocks from WriteSG. With no matching
        /// rows, nothing is written, not even the header.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            DataRow[] rows;
            string sel, sort;
            bool startRow;

            //Select-Anweisung
            sel = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sort = "IDRechenlauf";
            rows = dsKosimProcess.MuldeProzessLFZ.Select(sel, sort, DataViewRowState.CurrentRows);

            startRow = true;
            foreach (KosimProcess.MuldeProzessLFZRow row in rows)
            {
                if (startRow)
                {
                    // The header's Stoffgroesse block count comes from Stoffgroessen.GetAnzahl,
                    // while each data line has as many blocks as WriteSG finds. The columns line
                    // up when every main row has that many Stoffgroesse rows.
                    int max = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, max);
                    startRow = false;
                }

                // A localized type tag opens each line and sits under the MuldeLFZ_Typ header
                // column.
                pw.Write(ProcessManager.rmStr.GetString("Mulde_LFZ"));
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
                pw.Write(row.VQrdirekt);
                pw.Write(row.VQue);
                pw.Write(row.QueMax);
                pw.Write(row.VQsicker);
                pw.Write(row.VVerd);
                pw.Write(row.VFehler);
                pw.Write(row.VFehlerProzent);
                pw.Write(row.Nvorh);
                pw.Write(row.Verf);
                // These three columns come only from the setters; rows that were read and never
                // updated show 0 here.
                pw.Write(row.RegressionA);
                pw.Write(row.RegressionB);
                pw.Write(row.r2);

                // The Stoffgroesse values go onto the same line before NextLine, so one line holds
                // the main fields and all blocks.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);

                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes 27 column titles, matching the 27 values written per row in Write, then one
        /// 13-title block per Stoffgroesse. For example, sgAnzahl 2 gives 27 + 26 = 53 titles, then
        /// the line break.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Vbeginn"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Vende"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_VQrdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_VQsicker"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_VVerd"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_VFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Nvorh"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Verf"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_RegressionA"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_RegressionB"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_r2"));

            for (int i = 0; i < sgAnzahl; i++)
                WriteHeaderSG(ref pw);

            pw.NextLine();
        }

        /// <summary>
        /// Appends 13 values for each Stoffgroesse row with this run, ID and simulation type. It
        /// writes no line break; the caller ends the line. It is public, so any other caller also
        /// has to end the line itself.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            DataRow[] rows;
            string sel, sort;
            

            // All three keys are needed: ID alone would pick up rows of other runs or simulation
            // types.
            sel = "(IDRechenlauf = '" + rl.ToString() + "')";
            sel += " AND (ID = '" + id.ToString() + "')";
            sel += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sort = "ID";
            rows = dsKosimProcess.MuldeProzessSGLFZ.Select(sel, sort, DataViewRowState.CurrentRows);

            foreach (KosimProcess.MuldeProzessSGLFZRow row in rows)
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
                pw.Write(row.FFehler);
                pw.Write(row.FFehlerProzent);
            }
        }

        /// <summary>
        /// These 13 titles must stay in the same order as the 13 values written in WriteSG.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_SFdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Cdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_SFsicker"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_Csicker"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeLFZ_FFehlerProzent"));
        }
        #endregion

        #region Kommunikation mit Kern (XML)

        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager,
                                 bool withHeader)
        {
        }

        private static void WriteHeader(ref CSVWriter csv)
        {
        }

        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager,
                                   bool withHeader)
        {
        }

        private static void WriteHeaderSG(ref CSVWriter csv)
        {
        }
        #endregion //XML

        #region Binary (BIN)

        /// <summary>
        /// Einlesen der Werte einer Mulde aus der Rechenlaufdatei.
        /// </summary>
        /// <param name="bin">Binärleser</param>
        /// <param name="dsKosimProcess">Typisiertes Dataset</param>
        /// <param name="anzahlSG">Anzahl enthaltener Stoffgrößen</param>
        /// <param name="rechenlaufnr">aktueller Rechenlauf</param>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG,
                                   int rechenlaufnr, Simulationstyp simtype)
        {
            // Consumes one int (the ID) and 19 floats, then 10 floats per Stoffgroesse in
            // ReadBinSG. BinaryReader reads 4 bytes for each of these, so with anzahlSG 2 one
            // record takes 4 + 76 + 80 = 160 bytes. Simulationstyp and run come from the
            // parameters, not from the stream.
            KosimProcess.MuldeProzessLFZRow row = dsKosimProcess.MuldeProzessLFZ.NewMuldeProzessLFZRow();
            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            // The name is looked up from the ID just read, as in the CSV path.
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
            row.VQrdirekt = bin.ReadSingle();
            row.VQue = bin.ReadSingle();
            row.QueMax = bin.ReadSingle();
            row.VQsicker = bin.ReadSingle();
            row.VVerd = bin.ReadSingle();
            row.VFehler = bin.ReadSingle();
            row.VFehlerProzent = bin.ReadSingle();
            // Same two-decimal rounding as the CSV reader, so both paths store the same value.
            row.VFehlerProzent = (float)Math.Round(row.VFehlerProzent, 2);
            row.Nvorh = bin.ReadSingle();
            row.Verf = bin.ReadSingle();
            dsKosimProcess.MuldeProzessLFZ.AddMuldeProzessLFZRow(row);

            // The Stoffgroesse values follow directly in the stream, so reading them here keeps
            // the reader positioned at the next record.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }

        /// <summary>
        /// Einlesen der Stoffgrößenwerte einer Mulde aus der Rechenlaufdatei.
        /// <para>Aufgerufen von ReadBin()</para>
        /// </summary>
        /// <param name="bin">Binärleser</param>
        /// <param name="dsKosimProcess">Typisiertes Dataset</param>
        /// <param name="anzahlSG">Anzahl enthaltener Stoffgrößen</param>
        /// <param name="rechenlaufnr">aktueller Rechenlauf</param>
        /// <param name="id">aktuelle ID</param>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG,
                                     int rechenlaufnr, int id, int iSimtyp)
        {
            // anzahlSG must equal the number of blocks actually written. A wrong count misaligns
            // every read that follows. The 1-based index again maps to a Stoffgroesse ID by
            // position, because the stream holds no IDs here.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.MuldeProzessSGLFZRow row = dsKosimProcess.MuldeProzessSGLFZ.NewMuldeProzessSGLFZRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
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
                row.FFehler = bin.ReadSingle();
                row.FFehlerProzent = bin.ReadSingle();

                dsKosimProcess.MuldeProzessSGLFZ.AddMuldeProzessSGLFZRow(row);
            }
        }

        /// <summary>
        /// For each main row of this simulation type and run, in ID order, writes a block marker,
        /// iSim, the ID, 19 floats and the Stoffgroesse floats. ReadBin starts at the ID, so it
        /// does not read the two leading ints itself.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // Never changed in this method, so 0 is written in the slot after the block marker for
            // every record.
            int iSim = 0;

            DataView dv;
            //Select-Anweisung
            string sel = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sel += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sort = "ID";
            dv = new DataView(dsKosimProcess.MuldeProzessLFZ, sel, sort, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                // The start and end positions go into shared BINManager fields. Each iteration
                // overwrites them, so after the loop they hold the bounds of the last record only.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write((int)BINManager.Blockkennung.Muldenprozess);
                bin.Write(iSim);
                bin.Write((int)drv["ID"]);
                // Unboxing with (float) needs the column to hold a float. Rows created by the
                // readers get one through RowInit.
                bin.Write((float)drv["Vbeginn"]);
                bin.Write((float)drv["Vende"]);
                bin.Write((float)drv["Nein"]);
                bin.Write((float)drv["Neind"]);
                bin.Write((float)drv["Tein"]);
                bin.Write((float)drv["Nue"]);
                bin.Write((float)drv["Nued"]);
                bin.Write((float)drv["Tue"]);
                bin.Write((float)drv["VQzu"]);
                bin.Write((float)drv["QzuMax"]);
                bin.Write((float)drv["VQrdirekt"]);
                bin.Write((float)drv["VQue"]);
                bin.Write((float)drv["QueMax"]);
                bin.Write((float)drv["VQsicker"]);
                bin.Write((float)drv["VVerd"]);
                bin.Write((float)drv["VFehler"]);
                bin.Write((float)drv["VFehlerProzent"]);
                bin.Write((float)drv["Nvorh"]);
                bin.Write((float)drv["Verf"]);
                // The run passed on equals rl because of the filter above. The Stoffgroesse floats
                // land between this record's start and end positions.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)drv["IDRechenlauf"], (int)drv["ID"], simtype);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Writes 10 floats per matching Stoffgroesse row, with no count and no IDs. For example, 3
        /// rows give 120 bytes. The reader must know the count and assign IDs by position.
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            DataView dv;
            //Select-Anweisung
            string sel = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            sel += " AND (ID = '" + id.ToString() + "')";
            sel += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "ID";
            dv = new DataView(dsKosimProcess.MuldeProzessSGLFZ, sel, sort, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                bin.Write((float)drv["SFzu"]);
                bin.Write((float)drv["Czu"]);
                bin.Write((float)drv["SFdirekt"]);
                bin.Write((float)drv["Cdirekt"]);
                bin.Write((float)drv["SFue"]);
                bin.Write((float)drv["Cue"]);
                bin.Write((float)drv["SFsicker"]);
                bin.Write((float)drv["Csicker"]);
                bin.Write((float)drv["FFehler"]);
                bin.Write((float)drv["FFehlerProzent"]);
            }
        }
        #endregion //Binary
        #endregion //public-Methoden

        #region Verweilzeiten

        /// <summary>
        /// Beobachtete Verweilzeit
        /// </summary>
        public static float GetVerf(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
        {   
            //Select-Anweisung
            string sel = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            // Returns Verf of the first row matching simulation type, run and ID. With no match it
            // returns 0, which looks the same as a stored 0.
            sel += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sel += " AND (ID = '" + idBW.ToString() + "')";
            // No sort is given, so if the keys match more than one row, the first row the view
            // holds decides the result.
            DataView dv = new DataView(dsKosimProcess.MuldeProzessLFZ, sel, null, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                return (float)drv["Verf"];
            }
            return 0;
        }

        /// <summary>
        /// Abgespeicherte Anzahl vorhandener Schüttung
        /// </summary>
        public static float GetNvorh(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
        {   
            //Select-Anweisung
            string sel = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            // Same lookup as GetVerf, returning Nvorh, or 0 when no row matches.
            sel += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sel += " AND (ID = '" + idBW.ToString() + "')";
            DataView dv = new DataView(dsKosimProcess.MuldeProzessLFZ, sel, null, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                return (float)drv["Nvorh"];
            }
            return 0;
        }

        /// <summary>
        /// Writes Verf into every row matching the three keys. With no match, nothing changes and
        /// no row is created, so the value is lost without notice.
        /// </summary>
        public static void SetVerf(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float Verf)
        {   
            //Select-Anweisung
            string sel = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sel += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sel += " AND (ID = '" + idBW.ToString() + "')";
            DataView dv = new DataView(dsKosimProcess.MuldeProzessLFZ, sel, null, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                drv["Verf"] = Verf;
            }
        }

        /// <summary>
        /// Same as SetVerf for Nvorh. The value only reaches the text or binary output if it is set
        /// before Write or WriteBin runs.
        /// </summary>
        public static void SetNvorh(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float Nvorh)
        {   
            //Select-Anweisung
            string sel = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sel += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sel += " AND (ID = '" + idBW.ToString() + "')";
            DataView dv = new DataView(dsKosimProcess.MuldeProzessLFZ, sel, null, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                drv["Nvorh"] = Nvorh;
            }
        }
        #endregion

        #region Regressionsgerade A und B

        /// <summary>
        /// Returns RegressionA of the first matching row. Without a prior SetARegressionsgerade
        /// this is the zero from RowInit.
        /// </summary>
        public static float GetARegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
        {
            //Select-Anweisung
            string sel = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sel += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sel += " AND (ID = '" + idBW.ToString() + "')";
            DataView dv = new DataView(dsKosimProcess.MuldeProzessLFZ, sel, null, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                return (float)drv["RegressionA"];
            }
            return 0;
        }

        /// <summary>
        /// Stores a into every matching row; this is the only place, besides RowInit, where
        /// RegressionA gets a value.
        /// </summary>
        public static void SetARegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float a)
        {
            //Select-Anweisung
            string sel = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sel += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sel += " AND (ID = '" + idBW.ToString() + "')";
            DataView dv = new DataView(dsKosimProcess.MuldeProzessLFZ, sel, null, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                drv["RegressionA"] = a;
            }
        }

        /// <summary>
        /// Returns RegressionB of the first matching row, or 0 with no match.
        /// </summary>
        public static float GetBRegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
        {
            //Select-Anweisung
            string sel = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sel += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sel += " AND (ID = '" + idBW.ToString() + "')";
            DataView dv = new DataView(dsKosimProcess.MuldeProzessLFZ, sel, null, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                return (float)drv["RegressionB"];
            }
            return 0;
        }

        /// <summary>
        /// Stores b into every matching row; with no match nothing happens.
        /// </summary>
        public static void SetBRegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float b)
        {
            //Select-Anweisung
            string sel = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sel += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sel += " AND (ID = '" + idBW.ToString() + "')";
            DataView dv = new DataView(dsKosimProcess.MuldeProzessLFZ, sel, null, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                drv["RegressionB"] = b;
            }
        }
        #endregion

        #region Korrelationskoeffizient
        /// <summary>
        /// Stores r2 into every row matching the three keys. Write then outputs it as the last main
        /// column before the Stoffgroesse blocks.
        /// </summary>
        internal static void SetKorrelationskoeffizient(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float r2)
        {
            //Select-Anweisung
            string sel = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sel += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sel += " AND (ID = '" + idBW.ToString() + "')";
            DataView dv = new DataView(dsKosimProcess.MuldeProzessLFZ, sel, null, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                drv["r2"] = r2;
            }
        }

        /// <summary>
        /// Returns r2 of the first matching row. Both a missing row and an unset value give 0.
        /// </summary>
        internal static float GetKorrelationskoeffizient(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
        {
            //Select-Anweisung
            string sel = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sel += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sel += " AND (ID = '" + idBW.ToString() + "')";
            DataView dv = new DataView(dsKosimProcess.MuldeProzessLFZ, sel, null, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                return (float)drv["r2"];
            }
            return 0;
        }

        #endregion
    }
}

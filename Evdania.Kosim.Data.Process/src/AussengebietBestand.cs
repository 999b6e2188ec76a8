/*
 * Moves Aussengebiet inventory records between the input files, the AussengebietBestand and
 * AussengebietBestandSG tables of the KosimProcess dataset, and CSV or binary output. Each reader
 * builds one inventory row keyed by Simulationstyp, IDRechenlauf and ID, and looks up its order,
 * name and description through KosimSystem. It also builds one SG row per substance, whose ID and
 * name come from Stoffgroessen by the substance's 1-based position. The CSV writer selects rows by
 * simulation type, writes a header once before the first row and appends each row's substance
 * block. The binary writer emits one record per row of a run and records each record's stream
 * bounds in the shared BINManager fields.
 */
using System.Data;
using System.IO;
using Evdania.Kosim.Data.Database;


namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Daten des Aussengebiet-Bestands.
    /// </summary>
    public class AussengebietBestand : KosimObjekt
    {
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public AussengebietBestand() { } //AussengebietBestand


        /// <summary>
        /// Zeileninitialisierung des Bestands.
        /// </summary>
        /// <param name="row">Bestandszeile</param>
        private static void RowInit(ref KosimProcess.AussengebietBestandRow row)
        {
            // Every column gets a value here, so that a column the caller does not set is never
            // left DBNull, which typed row properties reject with an exception on read. Order -1
            // and the empty texts stay in place until Read or ReadBin overwrite them.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;

            row.Order = -1;
            row.Bezeichnung = "";
            row.Beschreibung = "";

            row.FlaecheBef = 0f;
            row.FlaecheTeilbef = 0f;
            row.FlaecheUnbef = 0f;
            row.FlaecheNat = 0f;
            row.FlaecheGes = 0f;
        } //RowInit


        /// <summary>
        /// Zeileninitialisierung der Bestands-Stoffgrößen.
        /// </summary>
        /// <param name="row">Bestands-SGZeile</param>
        private static void RowInitSG(ref KosimProcess.AussengebietBestandSGRow row)
        {
            // Same defaulting as RowInit, for the substance rows, which carry only their keys and
            // the substance's ID and name.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;

            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
        } //RowInitSG


        /// <summary>
        /// Liest den Aussengebiet-Bestand aus der Input-Datei.
        /// </summary>
        public static void Read(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The row is filled completely before it is added, so the table receives its full key
            // and values at AddAussengebietBestandRow.
            KosimProcess.AussengebietBestandRow row = dsKosimProcess.AussengebietBestand.NewAussengebietBestandRow();
            RowInit(ref row);
            
            // The CSV fields are consumed strictly in this order: simulation type, run, ID, then
            // the five area values. Reordering these reads would shift every following field.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            
            // Order, name and description are not part of the record; they are looked up by ID, so
            // the ID must be read first.
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);

            row.FlaecheBef = csv.ReadSingle();
            row.FlaecheTeilbef = csv.ReadSingle();
            row.FlaecheUnbef = csv.ReadSingle();
            row.FlaecheNat = csv.ReadSingle();
            row.FlaecheGes = csv.ReadSingle();

            dsKosimProcess.AussengebietBestand.AddAussengebietBestandRow(row);
        } //Read 



        /// <summary>
        /// Liest die Bestands-Stoffgrößen aus der Input-Datei.
        /// </summary>
        public static void ReadSG(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The three key fields are read once and copied into every substance row created for
            // this record.
            int iSimtyp = csv.ReadInt32();
            int iRL = csv.ReadInt32();
            int iID = csv.ReadInt32();
            
            // The count field says how many substance rows to create after the keys; a count of 0
            // or less creates none.
            int iSGCount = csv.ReadInt32();
            for (int i = 1; i <= iSGCount; i++)
            {
                KosimProcess.AussengebietBestandSGRow row = dsKosimProcess.AussengebietBestandSG.NewAussengebietBestandSGRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iRL;
                row.ID = iID;
                
                //Stoffgroesse zuordnen
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                // The name is looked up by the substance ID just derived from position i, counted
                // from 1, for this simulation type, so this call depends on the GetID call before
                // it.
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

                dsKosimProcess.AussengebietBestandSG.AddAussengebietBestandSGRow(row);
            }			
        } //ReadSG 



        /// <summary>
        /// Schreibt den Aussengebiet-Bestand in die CSV-Datei.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Only rows of the requested simulation type are written, sorted by run number; if
            // none match, nothing is written, not even the header.
            string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string orderby = "IDRechenlauf";
            DataRow[] rows = dsKosimProcess.AussengebietBestand.Select(where, orderby, DataViewRowState.CurrentRows);
            bool first = true;
            foreach (KosimProcess.AussengebietBestandRow row in rows)
            {
                // The header is written just once, before the first data row, and needs the
                // substance count so it can repeat the substance column block that many times.
                if (first)
                {
                    // Lese Anzahl Stoffgrößen aus Database...
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, sgAnzahl);
                    first = false;
                }

                // Eleven cells per row, with the label from ProcessManager.rmStr first, matching
                // the eleven labels of WriteHeader column by column.
                pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Bestand"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Bezeichnung);
                pw.Write(row.Beschreibung);
                pw.Write(row.FlaecheBef);
                pw.Write(row.FlaecheTeilbef);
                pw.Write(row.FlaecheUnbef);
                pw.Write(row.FlaecheNat);
                pw.Write(row.FlaecheGes);

                // Substance blocks are appended to the same line before NextLine ends it; with 3
                // matching substance rows, for example, the line gains 3 × 10 = 30 cells after the
                // 11 base cells.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
                pw.NextLine();
            }
        } //Write


        /// <summary>
        /// Schreibt den Kopfsatz des Aussengebiet-Bestands in die CSV-Datei.
        /// </summary>
        /// <param name="pw">CSVWriter</param>
        /// <param name="sgAnzahl">Anzahl Stoffgrößen</param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_ID"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Beschreibung"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_FlaecheBef"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_FlaecheTeilbef"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_FlaecheUnbef"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_FlaecheNat"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_FlaecheGes"));

            // One label block per substance, so the header is 11 + 10 × sgAnzahl columns wide;
            // with sgAnzahl = 2 that gives 31 columns.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        } //WriteHeader


        /// <summary>
        /// Schreibt die Aussengebiet-Bestands-Stoffgrößen in die CSV-Datei.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // The substance rows of one inventory row are those that share its run, ID and
            // simulation type.
            string where = "(IDRechenlauf = '" + rl.ToString() + "')";
            where += " AND (ID = '" + id.ToString() + "')";
            where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string orderby = "ID";
            DataRow[] rows = dsKosimProcess.AussengebietBestandSG.Select(where, orderby, DataViewRowState.CurrentRows);
            foreach (KosimProcess.AussengebietBestandSGRow sgrow in rows)
            {
                // Three values per substance; together with the empty cells that follow, each
                // block fills the ten columns of WriteHeaderSG.
                pw.Write(sgrow.ID);
                pw.Write(sgrow.IDStoffgroesse);
                pw.Write(sgrow.Stoffgroesse);
                // Empty cells for the remaining columns of the substance block in WriteHeaderSG.
                for (int k = 0; k < 7; k++)
                    pw.Write("");
            }
        } //WriteSG


        /// <summary>
        /// Schreibt den Kopfsatz der Aussengebiet-Bestands-Stoffgrößen in die CSV-Datei.
        /// </summary>
        /// <param name="pw">ProcessWriter</param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // Ten labels per substance block; WriteSG must write the same number of cells per
            // substance, or the data columns drift from their headers.
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_ID"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Fs24"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Fs24spezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Fsx"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Fsxspezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Ft24"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Ft24spezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Ct"));
        } //WriteHeaderSG




        /// <summary>
        /// Schreibt den Aussengebiet-Bestand in die CSV-Datei.
        /// </summary>
        public static void Write(ref Evdania.IO.CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        } //Write


        /// <summary>
        /// Schreibt den Kopfsatz des Aussengebiet-Bestands in die CSV-Datei.
        /// </summary>
        /// <param name="csv">CSVWriter</param>
        private static void WriteHeader(ref Evdania.IO.CSVWriter csv)
        {
        } //WriteHeader


        /// <summary>
        /// Schreibt den Kopfsatz der Aussengebiet-Bestands-Stoffgrößen in die CSV-Datei.
        /// </summary>
        /// <param name="csv">CSVWriter</param>
        private static void WriteHeaderSG(ref Evdania.IO.CSVWriter csv)
        {
        } //WriteHeaderSG


        /// <summary>
        /// Schreiben der Aussengebiet-Bestands-Stoffgrößen in die CSV-Datei.
        /// </summary>
        public static void WriteSG(ref Evdania.IO.CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        } //Write




        //****************************************
        //Binaer-Format

        /// <summary>
        /// Liest die Aussengebiet-Bestands aus der BIN-Datei.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Unlike the CSV reader, the simulation type and run come from the caller; only the ID
            // and the five areas are read from the stream.
            KosimProcess.AussengebietBestandRow row = dsKosimProcess.AussengebietBestand.NewAussengebietBestandRow();
            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // Binary layout per record: a 32-bit ID followed by five 32-bit floats, read in this
            // order using BinaryReader's little-endian encoding.
            row.ID = bin.ReadInt32();

            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);

            row.FlaecheBef = bin.ReadSingle();
            row.FlaecheTeilbef = bin.ReadSingle();
            row.FlaecheUnbef = bin.ReadSingle();
            row.FlaecheNat = bin.ReadSingle();
            row.FlaecheGes = bin.ReadSingle();

            dsKosimProcess.AussengebietBestand.AddAussengebietBestandRow(row);

            // The substance rows are created after the inventory row has been added; they reuse
            // its ID and simulation type, with anzahlSG rows numbered from 1.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        } //ReadBin


        /// <summary>
        /// Liest die Bestands-Stoffgrößen aus der BIN-Datei.
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            // Same position-to-substance mapping as ReadSG, but the count comes from the caller
            // instead of from the file.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.AussengebietBestandSGRow row = dsKosimProcess.AussengebietBestandSG.NewAussengebietBestandSGRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;

                //Stoffgroesse zuordnen
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

                dsKosimProcess.AussengebietBestandSG.AddAussengebietBestandSGRow(row);
            }
        } //ReadBinSG


        /// <summary>
        /// Schreibt die Aussengebiet-Bestands in die BIN-Datei.
        /// </summary>
        public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int iRechenlauf = 0;
            // Selects the rows of one simulation type and run, sorted by ID, so records are
            // written in ascending ID order.
            string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            where = where + " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string orderby = "ID";
            DataView dvBestands = new DataView(dsKosimProcess.AussengebietBestand, where, orderby, DataViewRowState.CurrentRows);
            foreach (DataRowView dvBestandsRow in dvBestands)
            {
                // The start and end offsets of each record are stored in the shared BINManager
                // fields. After the loop they hold the bounds of the last record written, and they
                // stay untouched if no rows match.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Record layout: the integer 3101, a run field, the ID, then the five area floats,
                // followed by whatever WriteBinSG emits. The casts unbox the column values, so the
                // columns must hold int and float.
                bin.Write(3101);
                bin.Write(iRechenlauf);

                bin.Write((int)dvBestandsRow["ID"]);

                bin.Write((float)dvBestandsRow["FlaecheBef"]);
                bin.Write((float)dvBestandsRow["FlaecheTeilbef"]);
                bin.Write((float)dvBestandsRow["FlaecheUnbef"]);
                bin.Write((float)dvBestandsRow["FlaecheNat"]);
                bin.Write((float)dvBestandsRow["FlaecheGes"]);

                WriteBinSG(ref bin, ref dsKosimProcess, (int)dvBestandsRow["IDRechenlauf"], (int)dvBestandsRow["ID"], simtype);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        } //WriteBin


        /// <summary>
        /// Schreibt die Bestands-Stoffgrößen in die BIN-Datei.
        /// </summary>
        public static void WriteBinSG(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            // Selects the substance rows of one inventory row by run, ID and simulation type, as
            // WriteSG does for CSV.
            string where = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            where = where + " AND (ID = '" + id.ToString() + "')";
            where = where + " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string orderby = "ID";
            DataView dvBestandsSG = new DataView(dsKosimProcess.AussengebietBestandSG, where, orderby, DataViewRowState.CurrentRows);
            foreach (DataRowView dvBestandsSGRow in dvBestandsSG)
            {
            }
        } //WriteBinSG


        /// <summary>
        /// Liefert die Anzahl der Daten-Sätze aus der Datenbank.
        /// </summary>
        /// <returns>Datensatz-Anzahl</returns>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            // Counts the inventory rows of one simulation type and run with the same filter
            // WriteBin uses, so the result equals the number of records WriteBin writes for those
            // arguments.
            string where = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            where = where + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            DataView dvRechenlauf = new DataView(dsKosimProcess.AussengebietBestand, where, null, DataViewRowState.CurrentRows);
            return dvRechenlauf.Count;
        } //GetDSCount
    }
}

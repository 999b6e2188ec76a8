/*
 * Moves single-discharger records of the KosimProcess dataset between the dataset and three
 * formats: CSV input, a ProcessWriter text table and a binary stream. Each record is a main row in
 * EinzeleinleiterProzessLFZ plus one row per substance in EinzeleinleiterProzessSGLFZ. Read and
 * ReadSG take the main and substance values from separate CSV calls, while ReadBin reads a main
 * record and then passes the same stream to ReadBinSG for its substance blocks. The writers go the
 * other way: Write and WriteBin select main rows and, for each one, call WriteSG or WriteBinSG
 * with its ID and calculation run, so the substance values follow on the same line or in the same
 * record. Main and substance rows are linked only by equal Simulationstyp, IDRechenlauf and ID
 * values.
 */
namespace Evdania.Kosim.Data.Process
{
    using System;
    using System.Data;
    using Evdania.Kosim.Data.Inventory;
    using Evdania.Kosim.Data.Tools;
    using Evdania.IO;
    using System.IO;

    /// <summary>
    /// Funktionen zum Einlesen und Schreiben von Inventardaten für "einzelne Einleiter_LFZ".
    /// </summary>
    public class EinzeleinleiterProzessLFZ : KosimObjekt
    {
        #region Konstruktoren
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public EinzeleinleiterProzessLFZ()
        {
        }
        #endregion // Konstruktoren

        #region Public Properties


        #endregion // Public Properties

        #region Public Methods


        /// <summary>
        /// Gives every column of a freshly created main row a defined value before the readers fill
        /// it; Read and ReadBin then set each of these columns again.
        /// </summary>
        private static void RowInit(ref KosimProcess.EinzeleinleiterProzessLFZRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;

            row.ID = 0;
            row.Bezeichnung = "";
            row.VQT = 0f;
            row.VQNFW = 0f;
            row.VQZeitreihe = 0f;
            row.VQMW = 0;
        }

        /// <summary>
        /// Gives each column of a fresh substance row a default: the key columns, the substance ID
        /// and name, and the four SF and four C values. ReadSG and ReadBinSG overwrite all of them
        /// afterwards.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.EinzeleinleiterProzessSGLFZRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;

            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFT = 0f;
            row.SFNFW = 0f;
            row.SFTZeitreihe = 0f;
            row.SFMW = 0;

            row.CT = 0f;
            row.CNFW = 0f;
            row.CZeitreihe = 0f;
            row.CMW = 0;
        }

        /// <summary>
        /// Einlesen von Inventardaten aus .csv-Datei.
        /// </summary>
        /// <param name="csv">Importdatei</param>
        /// <param name="dsKosimProcess">Dataset KosimProcess</param>
        /// <param name="manager">Prozessmanager.</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The new row is detached from the table until AddEinzeleinleiterProzessLFZRow below,
            // so a read that throws before then leaves the table unchanged.
            KosimProcess.EinzeleinleiterProzessLFZRow row = dsKosimProcess.EinzeleinleiterProzessLFZ.NewEinzeleinleiterProzessLFZRow();

            RowInit(ref row);

            // The fields are taken in the order of these calls: Simulationstyp, IDRechenlauf, ID,
            // then the four VQ values. The CSV record must list its columns in that same order.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32(); //ID am SW
            // The name is not taken from the CSV record; it is looked up by ID through
            // KosimSystem.GetBezeichnung on the same dataset.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQT = csv.ReadSingle();
            row.VQNFW = csv.ReadSingle();
            row.VQZeitreihe = csv.ReadSingle();
            row.VQMW = csv.ReadSingle();

            dsKosimProcess.EinzeleinleiterProzessLFZ.AddEinzeleinleiterProzessLFZRow(row);
        }

        /// <summary>
        /// Einlesen von Inventardaten aus .csv-Datei.
        /// </summary>
        /// <param name="csv">Importdatei</param>
        /// <param name="dsKosimProcess">Dataset KosimProcess</param>
        /// <param name="manager">Prozessmanager.</param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // A substance record starts with four integers: simulation type, calculation run,
            // element ID and the number of substance blocks that follow.
            int iSimtyp, IDRechenlauf, ID, anzahlSG;
            iSimtyp = csv.ReadInt32();
            IDRechenlauf = csv.ReadInt32();         
            ID = csv.ReadInt32();
            anzahlSG = csv.ReadInt32();

            // i runs from 1 to anzahlSG and serves as the substance position for
            // Stoffgroessen.GetID; a count of 0 or less adds no rows. Example: anzahlSG = 2 takes
            // the four leading integers plus 2 × 8 = 16 single values and adds two rows with the
            // same Simulationstyp, IDRechenlauf and ID.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.EinzeleinleiterProzessSGLFZRow row = dsKosimProcess.EinzeleinleiterProzessSGLFZ.NewEinzeleinleiterProzessSGLFZRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = IDRechenlauf;
                row.ID = ID;
                // The substance ID comes from the position i and the simulation type, not from the
                // file. The file's blocks must therefore follow the order those positions define.
                // The name is then looked up from that ID.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

                // Each block holds eight values in fixed order: four SF values, then four C
                // values.
                row.SFT = csv.ReadSingle();
                row.SFNFW = csv.ReadSingle();
                row.SFTZeitreihe = csv.ReadSingle();
                row.SFMW = csv.ReadSingle();
                row.CT = csv.ReadSingle();
                row.CNFW = csv.ReadSingle();
                row.CZeitreihe = csv.ReadSingle();
                row.CMW = csv.ReadSingle();

                dsKosimProcess.EinzeleinleiterProzessSGLFZ.AddEinzeleinleiterProzessSGLFZRow(row);
            }
        }

        /// <summary>
        /// Schreiben aller Daten des EinzeleinleiterProzessLFZ-Datasets.
        /// </summary>
        /// <param name="dsKosimProcess">Dataset KosimProcess.</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="pw">ProcessWriter</param>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Only rows of the requested simulation type are written, sorted by calculation run;
            // the filter embeds the enum's integer value.
            string sFilter = "(Simulationstyp = '" + (int)simtype + "')";

            DataRow[] foundRows;
            string sOrder = "IDRechenlauf";
            foundRows = dsKosimProcess.EinzeleinleiterProzessLFZ.Select(sFilter, sOrder, DataViewRowState.CurrentRows);

            // The header is written just before the first matching row, so an empty selection
            // writes nothing at all, not even a header line.
            bool bIsFirstRow = true;
            foreach (KosimProcess.EinzeleinleiterProzessLFZRow row in foundRows)
            {
                if (bIsFirstRow)
                {
                    // The header width comes from the substance count for this simulation type: 9
                    // main captions plus 11 per substance. For example, 3 substances give 9 + 33 =
                    // 42 columns. Data lines match this width only when the element has exactly
                    // that many substance rows, because WriteSG writes one 11-field group for each
                    // row it finds.
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, sgAnzahl);
                    bIsFirstRow = false;
                }

                // Each data line starts with the localized type label from the resource strings,
                // under the EELLFZ_Typ header column.
                pw.Write(ProcessManager.rmStr.GetString("EEL_LFZ"));
                pw.Write(row.Simulationstyp);

                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Bezeichnung);
                pw.Write(row.VQT);
                pw.Write(row.VQNFW);
                pw.Write(row.VQZeitreihe);
                pw.Write(row.VQMW);

                // WriteSG writes no line break, so its substance groups land on this same line;
                // NextLine then ends the line after both main and substance fields.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);

                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes one caption per main column in the order Write outputs them, then one
        /// WriteHeaderSG group per substance, and ends the line.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_Simulationstyp"));

            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_VQT"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_VQNFW"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_VQZeitreihe"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_VQMW"));
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Selects the substance rows of one element by run, ID and simulation type and appends 11
        /// fields per row to the current line. With no matching rows it writes nothing, leaving
        /// only the main fields. The caller has to end the line itself.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            string sFilter = "(IDRechenlauf = '" + rl + "')";
            sFilter += " AND (ID = '" + id + "')";
            sFilter += " AND (Simulationstyp = '" + (int)simtype + "')";

            DataRow[] foundRows;
            string sOrder = "ID";
            foundRows = dsKosimProcess.EinzeleinleiterProzessSGLFZ.Select(sFilter, sOrder, DataViewRowState.CurrentRows);

            foreach (KosimProcess.EinzeleinleiterProzessSGLFZRow row in foundRows)
            {
                pw.Write(row.ID);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);

                pw.Write(row.SFT);
                pw.Write(row.SFNFW);
                pw.Write(row.SFTZeitreihe);
                pw.Write(row.SFMW);

                pw.Write(row.CT);
                pw.Write(row.CNFW);
                pw.Write(row.CZeitreihe);
                pw.Write(row.CMW);
            }
        }

        /// <summary>
        /// The caption order must follow the field order in WriteSG, or headers and values shift
        /// against each other.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_SFT"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_SFNFW"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_SFTZeitreihe"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_SFMW"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_CT"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_CNFW"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_CZeitreihe"));
            pw.Write(ProcessManager.rmStr.GetString("EELLFZ_CMW"));
        }

        //default-Funktionen werden (noch) nicht benötigt

        /// <summary>
        /// Schreiben aller Daten des EinzeleinleiterProzessLFZ-Datasets.
        /// </summary>
        /// <param name="csv">CSVWriter</param>
        /// <param name="dsKosimProcess">Dataset KosimProcess.</param>
        /// <param name="manager">Prozessmanager.</param>
        /// <param name="withHeader">Kopfzeile schreiben ja/nein</param>
        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, Boolean withHeader)
        {

        }

        private static void WriteHeader(ref CSVWriter csv)
        {

        }
        /// <summary>
        /// Schreiben aller Stoffgrößendaten des EinzeleinleiterProzessLFZ-Datasets.
        /// </summary>
        /// <param name="csv">CSVWriter</param>
        /// <param name="dsKosimProcess">Dataset KosimProcess.</param>
        /// <param name="manager">Prozessmanager.</param>
        /// <param name="withHeader">Kopfzeile schreiben ja/nein</param>
        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, Boolean withHeader)
        {

        }

        private static void WriteHeaderSG(ref CSVWriter csv)
        {

        }

        /// <summary>
        /// Einlesen von Inventardaten aus .bin-Datei.
        /// </summary>
        /// <param name="bin">Importdatei</param>
        /// <param name="dsKosimProcess">Dataset KosimProcess</param>
        /// <param name="anzahlSG">Anzahl der Stoffgrößen</param>
        /// <param name="rechenlaufnr">Nummer des Rechenlaufs</param>
        /// <param name="simtype">Simulationstyp</param>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // The binary stream supplies only the element ID and the values; the simulation type
            // and calculation run come from the parameters.
            KosimProcess.EinzeleinleiterProzessLFZRow row = dsKosimProcess.EinzeleinleiterProzessLFZ.NewEinzeleinleiterProzessLFZRow();

            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // Stream layout read here: an Int32 ID, four Single VQ values, then anzahlSG blocks of
            // eight Single values through ReadBinSG. At 4 bytes per value, anzahlSG = 2 consumes 4
            // + 16 + 64 = 84 bytes.
            row.ID = bin.ReadInt32(); //ID am SW
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQT = bin.ReadSingle();
            row.VQNFW = bin.ReadSingle();
            row.VQZeitreihe = bin.ReadSingle();
            row.VQMW = bin.ReadSingle();

            // The main row is added before its substance rows are read. If ReadBinSG throws
            // partway, the main row stays in the table with only the substance rows read so far.
            dsKosimProcess.EinzeleinleiterProzessLFZ.AddEinzeleinleiterProzessLFZRow(row);

            // Passes the row's own ID and simulation type so the substance rows carry the same
            // keys as the main row.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }

        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            // Same loop as in ReadSG, but the count and keys come from the caller instead of the
            // stream. Each pass reads eight Single values (32 bytes); a stream that ends early
            // makes BinaryReader throw EndOfStreamException.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.EinzeleinleiterProzessSGLFZRow row = dsKosimProcess.EinzeleinleiterProzessSGLFZ.NewEinzeleinleiterProzessSGLFZRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

                row.SFT = bin.ReadSingle();
                row.SFNFW = bin.ReadSingle();
                row.SFTZeitreihe = bin.ReadSingle();
                row.SFMW = bin.ReadSingle();
                row.CT = bin.ReadSingle();
                row.CNFW = bin.ReadSingle();
                row.CZeitreihe = bin.ReadSingle();
                row.CMW = bin.ReadSingle();

                dsKosimProcess.EinzeleinleiterProzessSGLFZ.AddEinzeleinleiterProzessSGLFZRow(row);
            }
        }

        /// <summary>
        /// Schreiben aller Daten des EinzeleinleiterProzessLFZ-Datasets.
        /// </summary>
        /// <param name="bin">BINWriter</param>
        /// <param name="dsKosimProcess">Dataset KosimProcess.</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="rl">Nummer des Rechenlaufs</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // iSimtyp stays 0, and that 0 is what goes out as the second integer of every record;
            // simtype is used only in the filter.
            int iSimtyp = 0;
            string sFilter = "(Simulationstyp = '" + (int)simtype + "')";
            sFilter += " AND (IDRechenlauf = '" + rl + "')";
            string sOrder = "ID";
            // The DataView yields the rows of one run and simulation type in ascending element ID.
            DataView view = new DataView(dsKosimProcess.EinzeleinleiterProzessLFZ, sFilter, sOrder, DataViewRowState.CurrentRows);

            foreach (DataRowView row in view)
            {
                // StartDatensatz and EndeDatensatz receive the stream position before and after
                // each record, so after the loop they describe the last record written. Positions
                // are cast to int.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Record layout: Int32 3020, Int32 iSimtyp, Int32 ID, four Single VQ values, then
                // eight Single values per substance row from WriteBinSG. ReadBin reads from the ID
                // onward and takes the substance count as a parameter rather than from the stream.
                bin.Write(3020);
                bin.Write(iSimtyp);
                // These unboxing casts require the columns to hold int and float; any other stored
                // type throws InvalidCastException.
                bin.Write((int)row["ID"]);
                bin.Write((float)row["VQT"]);
                bin.Write((float)row["VQNFW"]);
                bin.Write((float)row["VQZeitreihe"]);
                bin.Write((float)row["VQMW"]);

                WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Writes only the eight values of each matching substance row, with no IDs or names.
        /// ReadBinSG reads back exactly anzahlSG blocks, which lines up only if that many rows were
        /// selected here.
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            string sFilter = "(IDRechenlauf = '" + idRechenlauf + "')";
            sFilter += " AND (ID = '" + id + "')";
            sFilter += " AND (Simulationstyp = '" + (int)simtype + "')";
            string sOrder = "ID";
            DataView view = new DataView(dsKosimProcess.EinzeleinleiterProzessSGLFZ, sFilter, sOrder, DataViewRowState.CurrentRows);

            foreach (DataRowView row in view)
            {
                bin.Write((float)row["SFT"]);
                bin.Write((float)row["SFNFW"]);
                bin.Write((float)row["SFTZeitreihe"]);
                bin.Write((float)row["SFMW"]);
                bin.Write((float)row["CT"]);
                bin.Write((float)row["CNFW"]);
                bin.Write((float)row["CZeitreihe"]);
                bin.Write((float)row["CMW"]);
            }
        }

        #endregion
    }
}

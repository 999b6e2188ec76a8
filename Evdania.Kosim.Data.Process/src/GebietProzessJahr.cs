/*
 * Moves yearly per-area results (Gebiet/Jahr) between the GebietProzessJahr and
 * GebietProzessSGJahr tables of a KosimProcess dataset and CSV, text and binary streams. Each
 * reader fills one main row and then one substance row per position 1..count, and looks up
 * descriptions through KosimSystem and Stoffgroessen instead of reading them from the stream. Each
 * writer selects main rows by simulation type (and, for binary, run and year), then appends the
 * substance rows that share the keys Simulationstyp, IDRechenlauf, ID and Jahr. Both tables
 * therefore need consistent keys before writing. In the binary format, the field order after the
 * two leading ints matches what ReadBin and ReadBinSG consume.
 */
using System;
using System.Data;
using System.IO;
using System.Resources;
using System.Text;

using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// All members that have a body are static and work on the dataset passed in by reference; the
    /// public constructor is empty.
    /// </summary>
    public class GebietProzessJahr : KosimObjekt
    {
        public GebietProzessJahr()
        { }

        /// <summary>
        /// Gives every column listed here a defined value (0 or empty string) before a reader
        /// overwrites the fields it knows, so a column no reader sets ends up as 0 or empty instead
        /// of DBNull.
        /// </summary>
        private static void RowInit(ref KosimProcess.GebietProzessJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.Bezeichnung = "";
            row.Gebietstyp = 0;
            row.GebietstypAsString = "";
            row.VQRbefestigt = 0;
            row.VQRteilbefestigt = 0;
            row.VQRunbefestigt = 0;
            row.VQRnatuerlich = 0;
            row.VQRgesamt = 0;
            row.VQT = 0;
            row.NFW = 0;
            row.VQMW = 0;
        }

        /// <summary>
        /// Same defaulting for a substance row, covering its four key columns, the substance ID and
        /// name and all sixteen SF/C values.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.GebietProzessSGJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFRbefestigt = 0;
            row.SFRteilbefestigt = 0;
            row.SFRunbefestigt = 0;
            row.SFRnatuerlich = 0;
            row.SFRgesamt = 0;
            row.SFT = 0;
            row.SFNFW = 0;
            row.SFMW = 0;
            row.CRbefestigt = 0;
            row.CRteilbefestigt = 0;
            row.CRunbefestigt = 0;
            row.CRnatuerlich = 0;
            row.CRgesamt = 0;
            row.CT = 0;
            row.CNFW = 0;
            row.CMW = 0;
        }

        /// <summary>
        /// Consumes one CSV record in fixed order: four ints for the keys, one int for Gebietstyp,
        /// then eight singles. The row is added only after every read succeeds, so a failing read
        /// leaves the table unchanged. The manager parameter is not used.
        /// </summary>
        public static void Read(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.GebietProzessJahrRow row = dsKosimProcess.GebietProzessJahr.NewGebietProzessJahrRow();
            RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
            // Bezeichnung has no CSV column; it is resolved from the system data by ID, so that
            // data must already be in dsKosimProcess.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Gebietstyp = csv.ReadInt32();
            // Enum.GetName returns null for a value not defined in GebietKind; the name then stays empty.
            row.GebietstypAsString = Enum.GetName(typeof(GebietKind), row.Gebietstyp) ?? "";
            row.VQRbefestigt = csv.ReadSingle();
            row.VQRteilbefestigt = csv.ReadSingle();
            row.VQRunbefestigt = csv.ReadSingle();
            row.VQRnatuerlich = csv.ReadSingle();
            row.VQRgesamt = csv.ReadSingle();
            row.VQT = csv.ReadSingle();
            row.NFW = csv.ReadSingle();
            row.VQMW = csv.ReadSingle();

            dsKosimProcess.GebietProzessJahr.AddGebietProzessJahrRow(row);
        }

        /// <summary>
        /// Reads four key ints and a count, then that many blocks of sixteen singles, one substance
        /// row per block, each carrying the same keys. Example: a count of 3 consumes 48 singles
        /// and adds three rows. A count of 0 or less adds nothing after the five ints.
        /// </summary>
        public static void ReadSG(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            int iSimtyp = csv.ReadInt32();
            int iRechenlaufnr = csv.ReadInt32();
            int id = csv.ReadInt32();
            int iJahr = csv.ReadInt32();

            // es folgt die Anzahl der Stoffgrössen, die wir aber auch aus dem KosimKatalog entnehmen können
            int sgAnzahl = csv.ReadInt32();

            // The loop index is 1-based and is passed as a position to Stoffgroessen.GetID for
            // this simulation type, so the CSV blocks must come in that catalog order.
            for (int i = 1; i <= sgAnzahl; i++)
            {
                KosimProcess.GebietProzessSGJahrRow row = dsKosimProcess.GebietProzessSGJahr.NewGebietProzessSGJahrRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iRechenlaufnr;
                row.ID = id;
                row.Jahr = iJahr;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // The eight SF values come first and the eight C values second; this order must
                // match the file.
                row.SFRbefestigt = csv.ReadSingle();
                row.SFRteilbefestigt = csv.ReadSingle();
                row.SFRunbefestigt = csv.ReadSingle();
                row.SFRnatuerlich = csv.ReadSingle();
                row.SFRgesamt = csv.ReadSingle();
                row.SFT = csv.ReadSingle();
                row.SFNFW = csv.ReadSingle();
                row.SFMW = csv.ReadSingle();

                row.CRbefestigt = csv.ReadSingle();
                row.CRteilbefestigt = csv.ReadSingle();
                row.CRunbefestigt = csv.ReadSingle();
                row.CRnatuerlich = csv.ReadSingle();
                row.CRgesamt = csv.ReadSingle();
                row.CT = csv.ReadSingle();
                row.CNFW = csv.ReadSingle();
                row.CMW = csv.ReadSingle();

                dsKosimProcess.GebietProzessSGJahr.AddGebietProzessSGJahrRow(row);
            }
        }

        /// <summary>
        /// Writes one text line per main row of the given simulation type, sorted by IDRechenlauf.
        /// Each line holds the resource label, sixteen main values and then the substance values
        /// from WriteSG. If no row matches, nothing is written, not even the header.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // sortieren der Ergebnisse nach Simulationstyp und RechenlaufNr
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "IDRechenlauf";

            DataRow[] rows = dsKosimProcess.GebietProzessJahr.Select(filter, sort, DataViewRowState.CurrentRows);

            // Marks the first loop pass, so the header is written once, just before the first data
            // line.
            bool bSG = true;
            foreach (KosimProcess.GebietProzessJahrRow row in rows)
            {
                if (bSG)
                {
                    // Anzahl der Stoffgrössen bestimmen für die Kopfzeile
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    // Kopfzeile ausgeben
                    WriteHeader(ref pw, sgAnzahl);
                    bSG = false;
                }

                // The label comes from the resource manager, so its text depends on the resources
                // loaded, not on this code.
                pw.Write(ProcessManager.rmStr.GetString("Gebiet_Jahr")); // Element 1
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                pw.Write(row.Bezeichnung);
                pw.Write(row.Gebietstyp);
                pw.Write(row.GebietstypAsString);
                pw.Write(row.VQRbefestigt);
                pw.Write(row.VQRteilbefestigt);
                pw.Write(row.VQRunbefestigt);
                pw.Write(row.VQRnatuerlich);
                pw.Write(row.VQRgesamt);
                pw.Write(row.VQT);
                pw.Write(row.NFW);
                pw.Write(row.VQMW);

                // The substance values go on the same line before NextLine. They line up with the
                // header only if each area and year has exactly as many substance rows as
                // GetAnzahl returned. Example: with 2 substances the header has 16 + 2×20 = 56
                // captions, and the line then also holds 56 values.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);

                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes sixteen main captions in the same order as the values in Write, then one block of
        /// twenty substance captions for each substance, and ends the line.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_Typ")); // Element 1
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_Gebietstyp"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_GebietstypAsString"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_VQRbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_VQRteilbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_VQRunbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_VQRnatuerlich"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_VQRgesamt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_VQT"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_NFW"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_VQMW"));
            // With sgAnzahl 0 the loop does not run, and the header has only the sixteen main
            // captions.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        #region Stoffgrössen

        //
        // Stoffgrössen für die Gebiete/Jahr
        //
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            // Matches substance rows on all four keys, so only rows belonging to this area, year,
            // run and simulation type are appended.
            string filter = "(IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (ID = '" + id.ToString() + "')";
            filter += " AND (Jahr = '" + jahr.ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "ID";

            DataRow[] rows = dsKosimProcess.GebietProzessSGJahr.Select(filter, sort, DataViewRowState.CurrentRows);

            // Each matching row adds twenty values: ID and Jahr again, the substance ID and name,
            // then eight SF and eight C values. These are the same twenty columns, in the same
            // order, as WriteHeaderSG.
            foreach (KosimProcess.GebietProzessSGJahrRow row in rows)
            {
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFRbefestigt);
                pw.Write(row.SFRteilbefestigt);
                pw.Write(row.SFRunbefestigt);
                pw.Write(row.SFRnatuerlich);
                pw.Write(row.SFRgesamt);
                pw.Write(row.SFT);
                pw.Write(row.SFNFW);
                pw.Write(row.SFMW);
                pw.Write(row.CRbefestigt);
                pw.Write(row.CRteilbefestigt);
                pw.Write(row.CRunbefestigt);
                pw.Write(row.CRnatuerlich);
                pw.Write(row.CRgesamt);
                pw.Write(row.CT);
                pw.Write(row.CNFW);
                pw.Write(row.CMW);
            }
        }

        /// <summary>
        /// Twenty captions, in the same order as the values one substance row gets in WriteSG. ID
        /// and Jahr captions are reused from the main header.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_SFRbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_SFRteilbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_SFRunbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_SFRnatuerlich"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_SFRgesamt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_SFT"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_SFNFW"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_SFMW"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_CRbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_CRteilbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_CRunbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_CRnatuerlich"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_CRgesamt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_CT"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_CNFW"));
            pw.Write(ProcessManager.rmStr.GetString("GebietJahr_CMW"));
        }

        public static void Write(ref Evdania.IO.CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        { }

        private static void WriteHeader(ref Evdania.IO.CSVWriter csv)
        { }

        public static void WriteSG(ref Evdania.IO.CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        { }

        private static void WriteHeaderSG(ref Evdania.IO.CSVWriter csv)
        { }
        #endregion

        #region binäre Ein- und Ausgabe
        /// <summary>
        /// Reads one binary record. Simulationstyp and the run number come from the parameters, not
        /// the stream. The stream supplies ID, Jahr and Gebietstyp as ints and then eight floats,
        /// 44 bytes in total with BinaryReader. The two leading values WriteBin puts before each
        /// record are not read here, so the stream must already be past them.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.GebietProzessJahrRow row = dsKosimProcess.GebietProzessJahr.NewGebietProzessJahrRow();
            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Jahr = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Gebietstyp = bin.ReadInt32();
            row.GebietstypAsString = Enum.GetName(typeof(GebietKind), row.Gebietstyp) ?? "";
            row.VQRbefestigt = bin.ReadSingle();
            row.VQRteilbefestigt = bin.ReadSingle();
            row.VQRunbefestigt = bin.ReadSingle();
            row.VQRnatuerlich = bin.ReadSingle();
            row.VQRgesamt = bin.ReadSingle();
            row.VQT = bin.ReadSingle();
            row.NFW = bin.ReadSingle();
            row.VQMW = bin.ReadSingle();

            // The main row is added before its substance rows are read. If ReadBinSG then fails,
            // the main row stays in the table.
            dsKosimProcess.GebietProzessJahr.AddGebietProzessJahrRow(row);

            // jetzt die SG für das Gebiet einlesen
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        }

        /// <summary>
        /// Unlike ReadSG, the count comes in as a parameter instead of being read from the stream.
        /// Each block is sixteen floats with no ID of its own, so a row's substance is known only
        /// from its position i.
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.GebietProzessSGJahrRow row = dsKosimProcess.GebietProzessSGJahr.NewGebietProzessSGJahrRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.Jahr = jahr;
                // The position is mapped to a substance ID through the catalog for this simulation
                // type, so the writer must emit blocks in that same order.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFRbefestigt = bin.ReadSingle();
                row.SFRteilbefestigt = bin.ReadSingle();
                row.SFRunbefestigt = bin.ReadSingle();
                row.SFRnatuerlich = bin.ReadSingle();
                row.SFRgesamt = bin.ReadSingle();
                row.SFT = bin.ReadSingle();
                row.SFNFW = bin.ReadSingle();
                row.SFMW = bin.ReadSingle();

                row.CRbefestigt = bin.ReadSingle();
                row.CRteilbefestigt = bin.ReadSingle();
                row.CRunbefestigt = bin.ReadSingle();
                row.CRnatuerlich = bin.ReadSingle();
                row.CRgesamt = bin.ReadSingle();
                row.CT = bin.ReadSingle();
                row.CNFW = bin.ReadSingle();
                row.CMW = bin.ReadSingle();

                dsKosimProcess.GebietProzessSGJahr.AddGebietProzessSGJahrRow(row);
            }
        }

        /// <summary>
        /// Writes one binary record for each main row of the given simulation type, run and year,
        /// sorted by ID. Each record is a fixed int, a status int, three ints, eight floats, then
        /// sixteen floats per matching substance row. The casts on row[...] require the columns to
        /// hold int and float values.
        /// </summary>
        public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            // Einträge für Element 2: leer; normal
            int status = 0;
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (Jahr = '" + jahr.ToString() + "')";
            string sort = "ID";

            DataView view = new DataView(dsKosimProcess.GebietProzessJahr, filter, sort, DataViewRowState.CurrentRows);

            foreach (DataRowView row in view)
            {
                // The record's start and end positions are stored in static BINManager fields, so
                // each record overwrites them. After the loop they hold only the last record's
                // bounds, and any use of them must happen per record.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // allgemein (2 Elemente)
                bin.Write(3100); // 1. Typ
                bin.Write(status); // 2. immer 0

                // dann die einzelnen Elemente
                bin.Write((int)row["ID"]);                     // 1
                bin.Write((int)row["Jahr"]);                   // 2
                bin.Write((int)row["Gebietstyp"]);             //3
                bin.Write((float)row["VQRbefestigt"]);          //4
                bin.Write((float)row["VQRteilbefestigt"]);      //5
                bin.Write((float)row["VQRunbefestigt"]);        //6
                bin.Write((float)row["VQRnatuerlich"]);         //7
                bin.Write((float)row["VQRgesamt"]);             //8
                bin.Write((float)row["VQT"]);                   //9
                bin.Write((float)row["NFW"]);                  //10
                bin.Write((float)row["VQMW"]);                 //11

                // The year passed on is the method's parameter; the filter makes it equal to the
                // row's Jahr.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], jahr, simtype);

                // Ende
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Writes only the sixteen SF and C floats of each matching substance row, without the ID,
        /// year or substance ID that the text output includes. ReadBinSG therefore recovers each
        /// substance only from its position, so the number and order of rows written here must
        /// match the catalog order GetID uses.
        /// </summary>
        public static void WriteBinSG(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            string filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            filter += " AND (ID = '" + id.ToString() + "')";
            filter += " AND (Jahr = '" + jahr.ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "ID";

            DataView rows = new DataView(dsKosimProcess.GebietProzessSGJahr, filter, sort, DataViewRowState.CurrentRows);
            foreach (DataRowView row in rows)
            {
                bin.Write((float)row["SFRbefestigt"]);
                bin.Write((float)row["SFRteilbefestigt"]);
                bin.Write((float)row["SFRunbefestigt"]);
                bin.Write((float)row["SFRnatuerlich"]);
                bin.Write((float)row["SFRgesamt"]);
                bin.Write((float)row["SFT"]);
                bin.Write((float)row["SFNFW"]);
                bin.Write((float)row["SFMW"]);

                bin.Write((float)row["CRbefestigt"]);
                bin.Write((float)row["CRteilbefestigt"]);
                bin.Write((float)row["CRunbefestigt"]);
                bin.Write((float)row["CRnatuerlich"]);
                bin.Write((float)row["CRgesamt"]);
                bin.Write((float)row["CT"]);
                bin.Write((float)row["CNFW"]);
                bin.Write((float)row["CMW"]);
            }
        }
        #endregion
    }
}

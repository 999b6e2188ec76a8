/*
 * Handles the per-Herkunft rows of one plant in the KAProzessTwKonzentrationen table. Read
 * replaces them from up to four CSV lines. WriteBin writes every row of the table as a binary
 * record tagged 3127, and ReadBin adds one row per record. GetRows returns one plant's rows.
 * Unlike KAProzessTwFrachten there is no Q column, so each record holds seven doubles after ID,
 * Name and Herkunft.
 */
using System.IO;

using Evdania.IO;
using evdania.Gesim.Core;

namespace Evdania.Kosim.Data.Process
{
    public class KAProzessTwKonzentrationen : KosimObjekt
    {
        /// <summary>
        /// initialisation of a row value of a database table
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(KosimProcess.KAProzessTwKonzentrationenRow row)
        {
            // Empty texts and 0.0 values give every listed field a value before the row is filled;
            // ID, run and simulation type are set by Read or ReadBin.
            row.Herkunft = string.Empty;
            row.Name = string.Empty;
            row.BSB = 0.0;
            row.CSB = 0.0;
            row.Phosphor = 0.0;
            row.ORGN = 0.0;
            row.NO3N = 0.0;
            row.NH4N = 0.0;
            row.NGES = 0.0;
        }


        /// <summary>
        /// Replaces the rows of the passed plant with at most 4 rows from the CSV, all tagged with
        /// run 1 of the combined optimisation.
        /// </summary>
        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            // Runs before the first line is checked, so a block that starts with a header still
            // reaches ClearKA and adds nothing.
            CSVManager.ClearKA(dsKosimProcess.KAProzessTwKonzentrationen, name);

            // 4 lines
            for (int i = 0; i < 4; i++)
            {
                csv.NextLine();
                KosimProcess.KAProzessTwKonzentrationenRow row = dsKosimProcess.KAProzessTwKonzentrationen.NewKAProzessTwKonzentrationenRow();

                RowInit(row);

                // The next header ends the block, and the row just created is never added. With
                // four data lines, all four rows are kept with ID 0 to 3; a fifth line is not read
                // by this loop.
                if (Const.IsHeader(csv.CurrentLine))
                    return;

                row.ID                 = i;
                row.IDRechenlauf       = 1; // Verbundoptimierung immer 1
                row.Simulationstyp     = (int)Simulationstyp.Verbundoptimierung;
                // After Herkunft the values are read in the order BSB, CSB, Phosphor, NH4N, ORGN,
                // NO3N, NGES, the same order that WriteBin and ReadBin use.
                row.Herkunft           = csv.ReadString();
                row.Name               = name;
                row.BSB                = csv.ReadDouble();
                row.CSB                = csv.ReadDouble();
                row.Phosphor           = csv.ReadDouble();
                row.NH4N               = csv.ReadDouble();
                row.ORGN               = csv.ReadDouble();
                row.NO3N               = csv.ReadDouble();
                row.NGES               = csv.ReadDouble();

                dsKosimProcess.KAProzessTwKonzentrationen.AddKAProzessTwKonzentrationenRow(row);
            }
        }

        public static void WriteBin(ref BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            foreach (KosimProcess.KAProzessTwKonzentrationenRow row in dsKosimProcess.KAProzessTwKonzentrationen.Rows)
            {
                // Record bounds go to BINManager's static fields and are overwritten by each
                // following row.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Row type 3127 and a count of 0 precede the fields; ReadBin expects them to have
                // been consumed already.
                bin.Write(3127);                    // RowTyp
                bin.Write(0);                  // Anzahl Datensätze
                bin.Write(row.ID);
                bin.Write(row.Name);
                bin.Write(row.Herkunft);
                bin.Write(row.BSB);
                bin.Write(row.CSB);
                bin.Write(row.Phosphor);
                bin.Write(row.NH4N);
                bin.Write(row.ORGN);
                bin.Write(row.NO3N);
                bin.Write(row.NGES);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        public static void ReadBin(BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.KAProzessTwKonzentrationenRow row = dsKosimProcess.KAProzessTwKonzentrationen.NewKAProzessTwKonzentrationenRow();
            RowInit(row);
            // The record has no simulation type or run number, so the caller supplies both.
            row.Simulationstyp  = (int)simtype;
            row.IDRechenlauf    = rechenlaufnr;
            row.ID              = bin.ReadInt32();
            row.Name            = bin.ReadString();
            row.Herkunft        = bin.ReadString();
            row.BSB             = bin.ReadDouble();
            row.CSB             = bin.ReadDouble();
            row.Phosphor        = bin.ReadDouble();
            row.NH4N            = bin.ReadDouble();
            row.ORGN            = bin.ReadDouble();
            row.NO3N            = bin.ReadDouble();
            row.NGES            = bin.ReadDouble();

            dsKosimProcess.KAProzessTwKonzentrationen.AddKAProzessTwKonzentrationenRow(row);
        }

        public static System.Collections.Generic.List<KosimProcess.KAProzessTwKonzentrationenRow> GetRows(KosimProcess dsKosimProcess, string nameKA)
        {
            System.Data.DataRowCollection rowscol = dsKosimProcess.KAProzessTwKonzentrationen.Rows;
            System.Collections.Generic.List<KosimProcess.KAProzessTwKonzentrationenRow> result = new System.Collections.Generic.List<KosimProcess.KAProzessTwKonzentrationenRow>();
            foreach (KosimProcess.KAProzessTwKonzentrationenRow row in rowscol)
            {
                // Matches the plant name exactly in every run and simulation type; no match gives
                // an empty list.
                if (row.Name == nameKA)
                    result.Add(row);
            }

            return result;
        }
    }
}

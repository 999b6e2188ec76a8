/*
 * Converts rows of the KAProzessTwFrachten table between three forms: CSV lines, binary records
 * and per-plant lists. Read fills the table from up to three CSV lines for one plant. WriteBin
 * emits every table row as a record tagged 3126, and ReadBin rebuilds one row from such a record.
 * GetKAProzessTwFrachtenRows picks rows by plant name. The record carries no field names, so
 * WriteBin and ReadBin must keep the same field order.
 */
using System.IO;

using Evdania.IO;
using evdania.Gesim.Core;

namespace Evdania.Kosim.Data.Process
{
    public class KAProzessTwFrachten : KosimObjekt
    {
        /// <summary>
        /// initialisation of a row value of a database table
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(KosimProcess.KAProzessTwFrachtenRow row)
        {
            // Sets the text fields to empty and the values to 0.0; ID, run and simulation type are
            // left to the callers.
            row.Herkunft = string.Empty;
            row.Name = string.Empty;
            row.Q = 0.0;

            row.BSB = 0.0;
            row.CSB = 0.0;
            row.Phosphor = 0.0;
            row.ORGN = 0.0;
            row.NO3N = 0.0;
            row.NH4N = 0.0;
            row.NGES = 0.0;
        }


        /// <summary>
        /// Replaces the rows of the passed plant with at most 3 rows from the CSV; the rows get the
        /// passed plant name and run 1 of the combined optimisation.
        /// </summary>
        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            // Called before the loop, so it takes effect even when the first line is already a
            // header and no row is added.
            CSVManager.ClearKA(dsKosimProcess.KAProzessTwFrachten, name);

            // 3 lines
            for (int i = 0; i < 3; i++)
            {
                csv.NextLine();
                KosimProcess.KAProzessTwFrachtenRow row = dsKosimProcess.KAProzessTwFrachten.NewKAProzessTwFrachtenRow();

                RowInit(row);

                // A header line ends the block early: the row built above is dropped without being
                // added, and the header stays csv.CurrentLine. Example: two data lines followed by
                // a header give rows with ID 0 and 1 only.
                if (Const.IsHeader(csv.CurrentLine))
                    return;

                row.ID = i;
                row.Name = name;
                row.IDRechenlauf = 1; // Verbundoptimierung immer 1
                row.Simulationstyp = (int)Simulationstyp.Verbundoptimierung;

                // The CSV column order is Herkunft, Q, BSB, CSB, Phosphor, NH4N, ORGN, NO3N, NGES.
                // NH4N comes before ORGN here and in the binary record.
                row.Herkunft = csv.ReadString();
                row.Q = csv.ReadDouble();
                row.BSB = csv.ReadDouble();
                row.CSB = csv.ReadDouble();
                row.Phosphor = csv.ReadDouble();
                row.NH4N = csv.ReadDouble();
                row.ORGN = csv.ReadDouble();
                row.NO3N = csv.ReadDouble();
                row.NGES = csv.ReadDouble();

                dsKosimProcess.KAProzessTwFrachten.AddKAProzessTwFrachtenRow(row);
            }
        }

        public static void WriteBin(ref BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // Every row in the table is written, whatever plant, run or simulation type it
            // carries.
            foreach (KosimProcess.KAProzessTwFrachtenRow row in dsKosimProcess.KAProzessTwFrachten.Rows)
            {
                // Every row overwrites these static positions, so after the loop they hold the
                // bounds of the last record.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Row type 3126 and a count of 0 open the record. ReadBin starts at ID, so its
                // caller must already have read these two ints.
                bin.Write(3126);                          // RowTyp
                bin.Write(0);                        // Anzahl Datensätze
                bin.Write(row.ID);
                bin.Write(row.Name);
                bin.Write(row.Herkunft);
                bin.Write(row.Q);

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
            KosimProcess.KAProzessTwFrachtenRow row = dsKosimProcess.KAProzessTwFrachten.NewKAProzessTwFrachtenRow();
            RowInit(row);
            // Run and simulation type come from the arguments because the record does not store
            // them.
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            row.Herkunft = bin.ReadString();
            row.Q = bin.ReadDouble();
            row.BSB = bin.ReadDouble();
            row.CSB = bin.ReadDouble();
            row.Phosphor = bin.ReadDouble();
            row.NH4N = bin.ReadDouble();
            row.ORGN = bin.ReadDouble();
            row.NO3N = bin.ReadDouble();
            row.NGES = bin.ReadDouble();

            dsKosimProcess.KAProzessTwFrachten.AddKAProzessTwFrachtenRow(row);
        }

        public static System.Collections.Generic.List<KosimProcess.KAProzessTwFrachtenRow> GetKAProzessTwFrachtenRows(KosimProcess dsKosimProcess,string nameKA)
        {
            System.Data.DataRowCollection rowscol = dsKosimProcess.KAProzessTwFrachten.Rows;
            System.Collections.Generic.List<KosimProcess.KAProzessTwFrachtenRow> result = new System.Collections.Generic.List<KosimProcess.KAProzessTwFrachtenRow>();
            foreach (KosimProcess.KAProzessTwFrachtenRow row in rowscol)
            {
                // Case-sensitive exact match across all runs and simulation types; an unknown name
                // yields an empty list, not null.
                if (row.Name == nameKA)
                    result.Add(row);
            }

            return result;
        }
    }
}

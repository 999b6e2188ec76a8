/*
 * Keeps rows of the KAProzessTwTsGehalt table, each holding four values per Herkunft line of a
 * plant. Read replaces a plant's rows from up to two CSV lines. WriteBin writes all table rows as
 * records tagged 3128, and ReadBin restores one row from a record. GetRows filters by plant name.
 * The field order in WriteBin and ReadBin must stay aligned.
 */
using System.IO;
using Evdania.IO;
using evdania.Gesim.Core;

namespace Evdania.Kosim.Data.Process
{
    public class KAProzessTwTsGehalt : KosimObjekt
    {
        /// <summary>
        /// initialisation of a row value of a database table
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(KosimProcess.KAProzessTwTsGehaltRow row)
        {
            // Only the text and value fields get defaults; ID, run and simulation type are
            // assigned by the callers.
            row.Herkunft = string.Empty;
            row.Name = string.Empty;
            row.TSc = 0.0;
            row.TSn = 0.0;
            row.TSp = 0.0;
            row.TSges = 0.0;
        }


        /// <summary>
        /// Replaces the rows of the passed plant with at most 2 rows from the CSV, all tagged with
        /// run 1 of the combined optimisation.
        /// </summary>
        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            CSVManager.ClearKA(dsKosimProcess.KAProzessTwTsGehalt, name);

            // 2 lines
            for (int i = 0; i < 2; i++)
            {
                // The row is created before the line is read. If that line is a header, the row is
                // discarded without being added and the header remains csv.CurrentLine.
                KosimProcess.KAProzessTwTsGehaltRow row = dsKosimProcess.KAProzessTwTsGehalt.NewKAProzessTwTsGehaltRow();
                RowInit(row);

                csv.NextLine();

                if (Const.IsHeader(csv.CurrentLine))
                    return;
                row.IDRechenlauf = 1; // Verbundoptimierung immer 1
                row.Simulationstyp = (int)Simulationstyp.Verbundoptimierung;
                // IDs follow the loop index, so a plant gets at most rows 0 and 1.
                row.ID = i;
                row.Herkunft = csv.ReadString();
                row.Name = name;
                // After Herkunft the CSV columns are TSc, TSn, TSp and TSges, in the same order as
                // the binary record.
                row.TSc = csv.ReadDouble();
                row.TSn = csv.ReadDouble();
                row.TSp = csv.ReadDouble();
                row.TSges = csv.ReadDouble();

                dsKosimProcess.KAProzessTwTsGehalt.AddKAProzessTwTsGehaltRow(row);
            }
        }

        public static void WriteBin(ref BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            foreach (KosimProcess.KAProzessTwTsGehaltRow row in dsKosimProcess.KAProzessTwTsGehalt.Rows)
            {
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Row type 3128 and a count of 0 lead the record; each record's start and end
                // positions overwrite BINManager's static fields.
                bin.Write(3128);                // RowTyp
                bin.Write(0);              // Anzahl Datensätze
                bin.Write(row.ID);
                bin.Write(row.Name);
                bin.Write(row.Herkunft);
                bin.Write(row.TSc);
                bin.Write(row.TSn);
                bin.Write(row.TSp);
                bin.Write(row.TSges);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        public static void ReadBin(BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.KAProzessTwTsGehaltRow row = dsKosimProcess.KAProzessTwTsGehalt.NewKAProzessTwTsGehaltRow();
            RowInit(row);
            // Simulation type and run number are taken from the arguments. Reading begins at ID,
            // after the two leading ints.
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            row.Herkunft = bin.ReadString();
            row.TSc = bin.ReadDouble();
            row.TSn = bin.ReadDouble();
            row.TSp = bin.ReadDouble();
            row.TSges = bin.ReadDouble();

            dsKosimProcess.KAProzessTwTsGehalt.AddKAProzessTwTsGehaltRow(row);
        }

        public static System.Collections.Generic.List<KosimProcess.KAProzessTwTsGehaltRow> GetRows(KosimProcess dsKosimProcess, string nameKA)
        {
            System.Data.DataRowCollection rowscol = dsKosimProcess.KAProzessTwTsGehalt.Rows;
            System.Collections.Generic.List<KosimProcess.KAProzessTwTsGehaltRow> result = new System.Collections.Generic.List<KosimProcess.KAProzessTwTsGehaltRow>();
            foreach (KosimProcess.KAProzessTwTsGehaltRow row in rowscol)
            {
                // Exact name match across all runs; an unknown plant returns an empty list.
                if (row.Name == nameKA)
                    result.Add(row);
            }

            return result;
        }
    }
}

/*
 * Holds the general process settings of an individual named element: a name and two Hochfahren
 * values per row. Read takes one CSV line and numbers rows in the order they are added. WriteBin
 * writes every row as a binary record tagged 3119, and ReadBin reads the fields that follow the
 * record's leading ints.
 */
namespace Evdania.Kosim.Data.Process
{
    public class KAProzessAllgemein
    {

        #region Private Methods

        private static void RowInit(KosimProcess.KAProzessAllgemeinRow row)
        {
            row.Hochfahren1 = 0;
            row.Hochfahren2 = 0;
        }

        #endregion

        #region Read / Write Methods

        public static void Read(Evdania.IO.CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            // Moves to the next line before reading it; if that line is a header, the method
            // returns and no row is added.
            csv.NextLine();
            KosimProcess.KAProzessAllgemeinRow row = dsKosimProcess.KAProzessAllgemein.NewKAProzessAllgemeinRow();
            RowInit(row);
            if (evdania.Gesim.Core.Const.IsHeader(csv.CurrentLine)) return;
            // The ID is one more than the current row count, so the first row gets 1. Rows from
            // CSV always get run 1 and simulation type 2.
            row.ID = dsKosimProcess.KAProzessAllgemein.Rows.Count + 1;
            row.IDRechenlauf = 1;
            row.Simulationstyp = 2;
            row.Name = name;
            row.Hochfahren1 = csv.ReadInt32();
            row.Hochfahren2 = csv.ReadInt32();
            dsKosimProcess.KAProzessAllgemein.AddKAProzessAllgemeinRow(row);
        }

        public static void WriteBin(ref Evdania.IO.BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // Every row in the table is written; rl is not used to filter them.
            foreach (KosimProcess.KAProzessAllgemeinRow row in dsKosimProcess.KAProzessAllgemein.Rows)
            {
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3119);
                bin.Write((int)simtype);
                bin.Write(row.ID);
                bin.Write(row.Name);
                bin.Write(row.Hochfahren1);
                bin.Write(row.Hochfahren2);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.KAProzessAllgemeinRow row = (KosimProcess.KAProzessAllgemeinRow)dsKosimProcess.KAProzessAllgemein.NewKAProzessAllgemeinRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            row.Hochfahren1 = bin.ReadInt32();
            row.Hochfahren2 = bin.ReadInt32();
            dsKosimProcess.KAProzessAllgemein.AddKAProzessAllgemeinRow(row);
        }
        #endregion
    }
}

/*
 * Carries the mean excess-sludge values USC, USN, USP and USges of one plant from a CSV section
 * into the KosimProcess dataset, and between that table and a binary result stream. Read adds at
 * most one row per call, taken from the single line after the section header. WriteBin writes each
 * row of the table as one record, and ReadBin reads one record back into a new row. GetRows
 * returns the rows whose Name equals the given plant name. The record fields after the two leading
 * ints must stay in the same order in WriteBin and ReadBin.
 */
using Evdania.IO;
using evdania.Gesim.Core;
using System;
using System.Collections.Generic;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Read results for mean nutrient concetration in excess sludge (daily)
    /// (mechanical-biological WWTPs with sludge treatment)
    /// </summary>
    public class KAProzessMitlSchlammprodBB
    {
        /// <summary>
        /// RowInit required when a field can be empty (Optional)
        /// </summary>
        /// <param name="row">Empty KosimProcess.KAProzessMitlSchlammprodBBRow</param>
        static void RowInit(KosimProcess.KAProzessMitlSchlammprodBBRow row)
        {
            // Zero defaults, so every value column is filled before CSV or binary input is read
            // into it.
            row.USC = 0.0;
            row.USN = 0.0;
            row.USP = 0.0;
            row.USges = 0.0;
        }
        /// <summary>
        /// Read Results in CSV file
        /// </summary>
        /// <param name="csv">CSV file to read</param>
        /// <param name="dsKosimProcess">Result dataset</param>
        /// <param name="manager">Process manager</param>
        /// <param name="name">Name of WWTP</param>
        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            // The row is created before the header check; if the line is a header, the method
            // returns, and the row, never added to the table, is dropped.
            csv.NextLine();

            var row = dsKosimProcess.KAProzessMitlSchlammprodBB.NewKAProzessMitlSchlammprodBBRow();
            RowInit(row);
            row.IDRechenlauf = 1;
            row.Simulationstyp = (int)Simulationstyp.KOSIM;

            if (Const.IsHeader(csv.CurrentLine))
                return;

            // Every row read from CSV gets ID 1 and run 1, so Name is what tells plants apart.
            row.ID = 1;
            row.Name = name;
            row.USC = csv.ReadDouble();
            row.USN = csv.ReadDouble();
            row.USP = csv.ReadDouble();
            row.USges = csv.ReadDouble();

            dsKosimProcess.KAProzessMitlSchlammprodBB.AddKAProzessMitlSchlammprodBBRow(row);
        }

        #region Binaer

        public static void WriteBin(ref BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            foreach (KosimProcess.KAProzessMitlSchlammprodBBRow row in dsKosimProcess.KAProzessMitlSchlammprodBB.Rows)
            {
                // Shared static bounds of the record being written; after the loop they hold the
                // last record's start and end.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Record type code and a zero int; ReadBin starts at the ID, so its caller must
                // read these two ints first.
                bin.Write(3125);
                bin.Write(0);
                bin.Write(row.ID);
                bin.Write(row.Name);
                bin.Write(row.USC);
                bin.Write(row.USN);
                bin.Write(row.USP);
                bin.Write(row.USges);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }


        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            var row = dsKosimProcess.KAProzessMitlSchlammprodBB.NewKAProzessMitlSchlammprodBBRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            // The four values come back in the order WriteBin wrote them: USC, USN, USP, USges.
            row.USC = bin.ReadDouble();
            row.USN = bin.ReadDouble();
            row.USP = bin.ReadDouble();
            row.USges = bin.ReadDouble();

            dsKosimProcess.KAProzessMitlSchlammprodBB.AddKAProzessMitlSchlammprodBBRow(row);
        }

        #endregion

        #region Methoden

        public static List<KosimProcess.KAProzessMitlSchlammprodBBRow> GetRows(KosimProcess dsKosimProcess, string nameKA)
        {
            var rowsAll = dsKosimProcess.KAProzessMitlSchlammprodBB.Rows;
            var rowsNameKA = new List<KosimProcess.KAProzessMitlSchlammprodBBRow>();

            foreach (KosimProcess.KAProzessMitlSchlammprodBBRow row in rowsAll)
            {
                // Exact, case-sensitive match; with no match the list is empty.
                if (row.Name == nameKA)
                    rowsNameKA.Add(row);
            }
            return rowsNameKA;
        }

        #endregion

    }
}

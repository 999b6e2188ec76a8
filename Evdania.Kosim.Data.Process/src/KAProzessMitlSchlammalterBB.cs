/*
 * Moves the set mean sludge age of one plant between a result CSV section, the KosimProcess
 * dataset table and a binary result stream. Read turns one data line into a new row per call,
 * WriteBin writes every row of the table as one record, and ReadBin rebuilds one row from one such
 * record. GetRows filters the table by plant name. The fields after the two leading ints must stay
 * in the same order in WriteBin and ReadBin.
 */
using Evdania.IO;
using evdania.Gesim.Core;
using System;
using System.Collections.Generic;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Reads results for sludge retention time at mechanical-biological WWTP as set mean value
    /// </summary>
    public class KAProzessMitlSchlammalterBB
    {
        #region Read

        /// <summary>
        /// Zeroes TC and TN on the new, still detached row, so both columns hold values before any
        /// input is read.
        /// </summary>
        static void RowInit(KosimProcess.KAProzessMitlSchlammalterBBRow row)
        {
            row.TC = 0.0;
            row.TN = 0.0;
        }
        /// <summary>
        /// Read Results in CSV file
        /// </summary>
        /// <param name="csv">The CSV header</param>
        /// <param name="dsKosimProcess">Process Dataset</param>
        /// <param name="manager">Manager as authority</param>
        /// <param name="name">Name of WWTP</param>
        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            // Moves to the section's data line; if that line is already the next header, the
            // section has no data and nothing is added.
            csv.NextLine();
            if (Const.IsHeader(csv.CurrentLine))
                return;

            var row = dsKosimProcess.KAProzessMitlSchlammalterBB.NewKAProzessMitlSchlammalterBBRow();
            RowInit(row);

            row.Simulationstyp = (int)Simulationstyp.KOSIM;
            row.IDRechenlauf = 1;
            // ID is always 1 here, so rows read from CSV are told apart by Name, not by ID.
            row.ID = 1;
            row.Name = name;
            row.TC = csv.ReadDouble();
            row.TN = csv.ReadDouble();

            dsKosimProcess.KAProzessMitlSchlammalterBB.AddKAProzessMitlSchlammalterBBRow(row);
        }

        #endregion

        #region Binaer

        public static void WriteBin(ref BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            foreach (KosimProcess.KAProzessMitlSchlammalterBBRow row in dsKosimProcess.KAProzessMitlSchlammalterBB.Rows)
            {
                // StartDatensatz and EndeDatensatz are shared static positions set around each
                // record; after the loop they bound only the last record written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // ReadBin begins at the ID, so this code and the zero that follows must already be
                // consumed when it is called.
                bin.Write(3124);
                bin.Write(0);
                bin.Write(row.ID);
                bin.Write(row.Name);
                bin.Write(row.TC);
                bin.Write(row.TN);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }


        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            var row = dsKosimProcess.KAProzessMitlSchlammalterBB.NewKAProzessMitlSchlammalterBBRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            row.TC = bin.ReadDouble();
            row.TN = bin.ReadDouble();

            dsKosimProcess.KAProzessMitlSchlammalterBB.AddKAProzessMitlSchlammalterBBRow(row);
        }

        #endregion

        #region Methoden

        public static List<KosimProcess.KAProzessMitlSchlammalterBBRow> GetRows(KosimProcess dsKosimProcess, string nameKA)
        {
            var rowsAll = dsKosimProcess.KAProzessMitlSchlammalterBB.Rows;
            var rowsNameKA = new List<KosimProcess.KAProzessMitlSchlammalterBBRow>();

            foreach (KosimProcess.KAProzessMitlSchlammalterBBRow row in rowsAll)
            {
                // An exact, case-sensitive comparison; a name that matches no row gives an empty
                // list, not null.
                if (row.Name == nameKA)
                    rowsNameKA.Add(row);
            }
            return rowsNameKA;
        }

        #endregion



    }
}

using Evdania.IO;
using evdania.Gesim.Core;
using System;
using System.Collections.Generic;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Reads results for sludge retention time (daily) 
    /// (mechanical-biological WWTPs)
    /// </summary>
    public class KAProzessSchlammalterBB
    {
        /// <summary>
        /// RowInit required when a field can be empty (Optional)
        /// </summary>
        /// <param name="row">Empty KosimProcess.KAProzessSchlammalterBBRow</param>
        static void RowInit(KosimProcess.KAProzessSchlammalterBBRow row)
        {
            row.TC = 0.0;
            row.TN = 0.0;
        }

        /// <summary>
        /// Read Results in CSV file
        /// </summary>
        /// <param name="csv">The CSV header</param>
        /// <param name="dsKosimProcess">Process Dataset</param>
        /// <param name="manager">Process-Manager</param>
        /// <param name="name">Name of WWTP</param>
        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            // Removes this plant's rows first, so each call replaces the plant's rows from an
            // earlier read while other plants' rows stay, and a header-only section leaves none
            // for this plant.
            CSVManager.ClearKA(dsKosimProcess.KAProzessSchlammalterBB, name);
            csv.NextLine();

            var row = dsKosimProcess.KAProzessSchlammalterBB.NewKAProzessSchlammalterBBRow();
            RowInit(row);
            if (Const.IsHeader(csv.CurrentLine))
                return;

            // The ID is fixed at 1 because at most one row per plant exists after the clear.
            row.ID = 1;
            row.Name = name;
            row.IDRechenlauf = 1;
            row.Simulationstyp = (int)Simulationstyp.KOSIM;

            row.TC = csv.ReadDouble();
            row.TN = csv.ReadDouble();

            dsKosimProcess.KAProzessSchlammalterBB.AddKAProzessSchlammalterBBRow(row);
        }

        #region Binaer

        /// <summary>
        /// Every row in the table is written, whatever its Simulationstyp, so simtype and rl do not
        /// filter here.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            foreach (KosimProcess.KAProzessSchlammalterBBRow row in dsKosimProcess.KAProzessSchlammalterBB.Rows)
            {
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Record type code followed by a zero Int32; ReadBin starts at the ID, so the
                // caller must consume these two values first.
                bin.Write(3129);
                bin.Write(0);
                bin.Write(row.ID);
                bin.Write(row.Name);
                bin.Write(row.TC);
                bin.Write(row.TN);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }


        /// <summary>
        /// Field order must match WriteBin exactly: ID, Name, TC, TN.
        /// </summary>
        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            var row = dsKosimProcess.KAProzessSchlammalterBB.NewKAProzessSchlammalterBBRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            row.TC = bin.ReadDouble();
            row.TN = bin.ReadDouble();

            dsKosimProcess.KAProzessSchlammalterBB.AddKAProzessSchlammalterBBRow(row);

        }

        #endregion

        #region Methoden

        /// <summary>
        /// Compares names by exact, case-sensitive equality; returns an empty list when no row
        /// matches.
        /// </summary>
        public static List<KosimProcess.KAProzessSchlammalterBBRow> GetRows(KosimProcess dsKosimProcess, string nameKA)
        {
            var rowsAll = dsKosimProcess.KAProzessSchlammalterBB.Rows;
            var rowsNameKA = new List<KosimProcess.KAProzessSchlammalterBBRow>();

            foreach (KosimProcess.KAProzessSchlammalterBBRow row in rowsAll)
            {
                if (row.Name == nameKA)
                    rowsNameKA.Add(row);
            }
            return rowsNameKA;
        }
        #endregion
    }
}

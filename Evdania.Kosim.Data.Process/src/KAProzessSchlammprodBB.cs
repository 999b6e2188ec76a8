using Evdania.IO;
using evdania.Gesim.Core;
using System;
using System.Collections.Generic;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Reads results for daily mean nutrient concetration in excess sludge 
    /// (mechanical-biological WWTPs with sludge treatment)
    /// </summary>
    public class KAProzessSchlammprodBB
    {
        /// <summary>
        /// RowInit required when a field can be empty (Optional)
        /// </summary>
        /// <param name="row">Empty KosimProcess.KAProzessSchlammprodBBRow</param>
        static void RowInit(KosimProcess.KAProzessSchlammprodBBRow row)
        {
            row.USC = 0.0;
            row.USN = 0.0;
            row.USP = 0.0;
            row.USges = 0.0;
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
            // Removes this plant's rows first, so each call replaces the plant's earlier rows while
            // other plants' rows stay, and a header-only section leaves none for this plant.
            CSVManager.ClearKA(dsKosimProcess.KAProzessSchlammprodBB, name);
            csv.NextLine();

            var row = dsKosimProcess.KAProzessSchlammprodBB.NewKAProzessSchlammprodBBRow();
            RowInit(row);

            if (Const.IsHeader(csv.CurrentLine))
                return;

            // The ID is fixed at 1 because at most one row per plant exists after the clear.
            row.ID = 1;
            row.Name = name;
            row.Simulationstyp = (int)Simulationstyp.KOSIM;
            row.IDRechenlauf = 1;

            row.USC = csv.ReadDouble();
            row.USN = csv.ReadDouble();
            row.USP = csv.ReadDouble();
            row.USges = csv.ReadDouble();

            dsKosimProcess.KAProzessSchlammprodBB.AddKAProzessSchlammprodBBRow(row);
        }

        #region Binaer

        /// <summary>
        /// Every row in the table is written, whatever its Simulationstyp, so simtype and rl do not
        /// filter here.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            foreach (KosimProcess.KAProzessSchlammprodBBRow row in dsKosimProcess.KAProzessSchlammprodBB.Rows)
            {
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Record type code followed by a zero Int32; ReadBin starts at the ID, so the
                // caller must consume these two values first.
                bin.Write(3130);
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


        /// <summary>
        /// Field order must match WriteBin exactly: ID, Name, USC, USN, USP, USges.
        /// </summary>
        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            var row = dsKosimProcess.KAProzessSchlammprodBB.NewKAProzessSchlammprodBBRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            row.USC = bin.ReadDouble();
            row.USN = bin.ReadDouble();
            row.USP = bin.ReadDouble();
            row.USges = bin.ReadDouble();

            dsKosimProcess.KAProzessSchlammprodBB.AddKAProzessSchlammprodBBRow(row);

        }

        #endregion

        #region Methoden

        /// <summary>
        /// Compares names by exact, case-sensitive equality; returns an empty list when no row
        /// matches.
        /// </summary>
        public static List<KosimProcess.KAProzessSchlammprodBBRow> GetRows(KosimProcess dsKosimProcess, string nameKA)
        {
            var rowsAll = dsKosimProcess.KAProzessSchlammprodBB.Rows;
            var rowsNameKA = new List<KosimProcess.KAProzessSchlammprodBBRow>();

            foreach (KosimProcess.KAProzessSchlammprodBBRow row in rowsAll)
            {
                if (row.Name == nameKA)
                    rowsNameKA.Add(row);
            }
            return rowsNameKA;
        }

        #endregion
    }
}

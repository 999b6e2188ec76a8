using Evdania.IO;
using evdania.Gesim.Core;
using System;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Reads results for mean nutrient concetration in excess sludge (yearly)
    /// (mechanical-biological WWTPs with sludge treatment)
    /// </summary>
    public class KAProzessMitlSchlammprodJahrBB
    {
        /// <summary>
        /// RowInit required when a field can be empty (Optional)
        /// </summary>
        /// <param name="row">Empty KosimProcess.KAProzessMitlSchlammprodJahrBBRow</param>
        static void RowInit(KosimProcess.KAProzessMitlSchlammprodJahrBBRow row)
        {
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
            csv.NextLine();

            var row = dsKosimProcess.KAProzessMitlSchlammprodJahrBB.NewKAProzessMitlSchlammprodJahrBBRow();
            RowInit(row);
            row.IDRechenlauf = 1;
            row.Simulationstyp = (int)Simulationstyp.KOSIM;

            // On a header line the prepared row is discarded and nothing is added.
            if (Const.IsHeader(csv.CurrentLine))
                return;

            // The ID is the row count before adding, so yearly rows are numbered 0, 1, 2 in read
            // order.
            row.ID = dsKosimProcess.KAProzessMitlSchlammprodJahrBB.Rows.Count;
            row.Name = name;
            // The year precedes the four values in each CSV line, so the read order must not
            // change.
            row.Jahr = csv.ReadInt32();
            row.USC = csv.ReadDouble();
            row.USN = csv.ReadDouble();
            row.USP = csv.ReadDouble();
            row.USges = csv.ReadDouble();

            dsKosimProcess.KAProzessMitlSchlammprodJahrBB.AddKAProzessMitlSchlammprodJahrBBRow(row);
        }

        #region Binaer

        public static void WriteBin(BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int Jahr)
        {
            foreach (KosimProcess.KAProzessMitlSchlammprodJahrBBRow row in dsKosimProcess.KAProzessMitlSchlammprodJahrBB.Rows)
            {
                // Only rows whose Simulationstyp equals 2 and whose year matches are written; an
                // unmatched year writes nothing.
                if (row.Simulationstyp == 2 && row.Jahr == Jahr)
                {
                    BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                    // This record type code is the same one used for the mean sludge production;
                    // the reader tells the two layouts apart by the block of yearly records it reads.
                    bin.Write(3125);
                    bin.Write(0);
                    bin.Write(row.ID);
                    bin.Write(row.Name);
                    bin.Write(row.Jahr);
                    bin.Write(row.USC);
                    bin.Write(row.USN);
                    bin.Write(row.USP);
                    bin.Write(row.USges);

                    BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
                }
            }
        }


        /// <summary>
        /// Field order must match WriteBin exactly: ID, Name, Jahr, USC, USN, USP, USges.
        /// </summary>
        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            var row = dsKosimProcess.KAProzessMitlSchlammprodJahrBB.NewKAProzessMitlSchlammprodJahrBBRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            row.Jahr = bin.ReadInt32();
            row.USC = bin.ReadDouble();
            row.USN = bin.ReadDouble();
            row.USP = bin.ReadDouble();
            row.USges = bin.ReadDouble();

            dsKosimProcess.KAProzessMitlSchlammprodJahrBB.AddKAProzessMitlSchlammprodJahrBBRow(row);
        }

        #endregion

    }
}

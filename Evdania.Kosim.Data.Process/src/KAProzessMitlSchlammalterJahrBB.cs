using Evdania.IO;
using evdania.Gesim.Core;
using System;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Reads results for sludge retention time at mechanical-biological WWTP as yearly mean value
    /// </summary>
    public class KAProzessMitlSchlammalterJahrBB
    {
        /// <summary>
        /// RowInit required when a field can be empty (Optional)
        /// </summary>
        /// <param name="row">Empty KosimProcess.KAProzessMitlSchlammalterJahrBBRow</param>
        static void RowInit(KosimProcess.KAProzessMitlSchlammalterJahrBBRow row)
        {
            row.TC = 0.0;
            row.TN = 0.0;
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
            if (Const.IsHeader(csv.CurrentLine))
                return;

            var row = dsKosimProcess.KAProzessMitlSchlammalterJahrBB.NewKAProzessMitlSchlammalterJahrBBRow();
            RowInit(row);

            row.IDRechenlauf = 1;
            row.Simulationstyp = (int)Simulationstyp.KOSIM;
            // The ID is the row count before adding, so yearly rows are numbered 0, 1, 2 in read
            // order.
            row.ID = dsKosimProcess.KAProzessMitlSchlammalterJahrBB.Rows.Count;
            row.Name = name;
            // The year precedes the values in each CSV line, so the read order must not change.
            row.Jahr = csv.ReadInt32();
            row.TC = csv.ReadDouble();
            row.TN = csv.ReadDouble();

            dsKosimProcess.KAProzessMitlSchlammalterJahrBB.AddKAProzessMitlSchlammalterJahrBBRow(row);
        }

        public static void WriteBin(BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int Jahr)
        {
            foreach (KosimProcess.KAProzessMitlSchlammalterJahrBBRow row in dsKosimProcess.KAProzessMitlSchlammalterJahrBB.Rows)
            {
                // Only rows whose Simulationstyp equals 2 and whose year matches are written; an
                // unmatched year writes nothing.
                if (row.Simulationstyp == 2 && row.Jahr == Jahr)
                {
                    BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                    // This record type code is the same one used for the set mean sludge age; the
                    // reader tells the two layouts apart by the block of yearly records it reads.
                    bin.Write(3124);
                    bin.Write(0);
                    bin.Write(row.ID);
                    bin.Write(row.Name);
                    bin.Write(row.Jahr);
                    bin.Write(row.TC);
                    bin.Write(row.TN);

                    BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
                }
            }
        }

        /// <summary>
        /// Field order must match WriteBin exactly: ID, Name, Jahr, TC, TN.
        /// </summary>
        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            var row = dsKosimProcess.KAProzessMitlSchlammalterJahrBB.NewKAProzessMitlSchlammalterJahrBBRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            row.Jahr = bin.ReadInt32();
            row.TC = bin.ReadDouble();
            row.TN = bin.ReadDouble();

            dsKosimProcess.KAProzessMitlSchlammalterJahrBB.AddKAProzessMitlSchlammalterJahrBBRow(row);

        }


    }
}

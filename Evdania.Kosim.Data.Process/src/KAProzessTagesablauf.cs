/*
 * Reads a plant's daily course of flow and load values (Q, BSB, CSB, PHOSPHOR, NH4N, ORGN, NO3N,
 * NGES) from a CSV section into the KosimProcess table. It adds one row per dated line until an
 * empty line or the next header.
 */
using Evdania.IO;
using System;
using evdania.Gesim.Core;


namespace Evdania.Kosim.Data.Process
{
    class KAProzessTagesablauf
    {
        static void RowInit(KosimProcess.KAProzessTagesablaufRow row)
        {
            row.ID = 0;
            row.IDRechenlauf = 0;
            row.Q = 0.0;
            row.BSB = 0.0;
            row.CSB = 0.0;
            row.PHOSPHOR = 0.0;
            row.NH4N = 0.0;
            row.ORGN = 0.0;
            row.NO3N = 0.0;
            row.NGES = 0.0;
            row.Datum = DateTime.MinValue;
        }

        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            csv.NextLine();

            // Stops at an empty line or a header; a header is left as the current line for whoever
            // reads next.
            while (!string.IsNullOrEmpty(csv.CurrentLine) && !Const.IsHeader(csv.CurrentLine))
            {
                if (Const.IsHeader(csv.CurrentLine))
                    return;

                var row = dsKosimProcess.KAProzessTagesablauf.NewKAProzessTagesablaufRow();
                RowInit(row);

                try
                {
                    row.Simulationstyp = (int)Simulationstyp.KOSIM;
                    row.IDRechenlauf = 1;
                    // ID is the table count before the add, so the first row gets 0 and the next
                    // gets 1; a line that fails is not added and leaves no gap.
                    row.ID = dsKosimProcess.KAProzessTagesablauf.Count;
                    // DateTime.Parse uses the current culture, so how the date text reads depends
                    // on the machine's settings.
                    row.Datum = DateTime.Parse(csv.ReadString());
                    row.Q = csv.ReadDouble();
                    row.BSB = csv.ReadDouble();
                    row.CSB = csv.ReadDouble();
                    row.PHOSPHOR = csv.ReadDouble();
                    row.NH4N = csv.ReadDouble();
                    row.ORGN = csv.ReadDouble();
                    row.NO3N = csv.ReadDouble();
                    row.NGES = csv.ReadDouble();

                    dsKosimProcess.KAProzessTagesablauf.AddKAProzessTagesablaufRow(row);
                }
                catch (Exception ex)
                {
                    // A line that fails is logged and skipped; only a line whose fields all parse
                    // is added, and reading goes on with the next line.
                    Evdania.IO.Logger.Log.Message(ex.Message);
                }
                csv.NextLine();
            }
        }
    }
}

/*
 * Yearly version of the concentration table: rows carry a Jahr, are read from CSV or from a binary
 * stream, and are written one year at a time. The record layout matches the non-yearly
 * concentration table, with Jahr inserted after Herkunft, under the same tag 3122.
 */
using Evdania.IO;
using evdania.Gesim.Core;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// KAProzessMitlMwKonzJahr
    /// </summary>
    public class KAProzessMitlMwKonzJahr
    {
        /// <summary>
        /// RowInit
        /// Initialisiert die Werte der übergebenen Datenzeile
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(KosimProcess.KAProzessMitlMwKonzJahrRow row)
        {
            // Clears the text, Jahr and substance columns; ID, IDRechenlauf and Simulationstyp are
            // set by the callers.
            row.Herkunft = "";
            row.Name = "";
            row.Jahr = 0;
            row.BSB = 0.0;
            row.CSB = 0.0;
            row.Phosphor = 0.0;
            row.NH4N = 0.0;
            row.NO3N = 0.0;
            row.ORGN = 0.0;
            row.NGES = 0.0;
        }


        /// <summary>
        /// Read
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="dsKosimProcess"></param>
        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            // IDs start at the row count of the KAProzessMitlMwFrachten table, not of this table.
            // For example, with 5 load rows, up to 3 lines get IDs 5 to 7.
            int lastIndex = dsKosimProcess.KAProzessMitlMwFrachten.Rows.Count;
            for (int i = lastIndex; i < lastIndex + 3; i++)
            {
                csv.NextLine();
                KosimProcess.KAProzessMitlMwKonzJahrRow row = dsKosimProcess.KAProzessMitlMwKonzJahr.NewKAProzessMitlMwKonzJahrRow();
                RowInit(row);

                // A header line ends reading, and the row created for it is not added.
                if (Const.IsHeader(csv.CurrentLine))
                    return;

                row.ID = i;
                row.Name = name;
                // CSV column order is Herkunft, Jahr, then BSB, CSB, Phosphor, NH4N, ORGN, NO3N,
                // NGES.
                row.Herkunft = csv.ReadString();
                row.Jahr = csv.ReadInt32();
                row.IDRechenlauf = 1;
                row.Simulationstyp = (int)Simulationstyp.Jahressimulation;
                row.BSB = csv.ReadDouble();
                row.CSB = csv.ReadDouble();
                row.Phosphor = csv.ReadDouble();
                row.NH4N = csv.ReadDouble();
                row.ORGN = csv.ReadDouble();
                row.NO3N = csv.ReadDouble();
                row.NGES = csv.ReadDouble();

                dsKosimProcess.KAProzessMitlMwKonzJahr.AddKAProzessMitlMwKonzJahrRow(row);
            }
        }




        /// <summary>
        /// Method WriteBin
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="rl"></param>
        public static void WriteBin(BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int Jahr)
        {
            foreach (KosimProcess.KAProzessMitlMwKonzJahrRow row in dsKosimProcess.KAProzessMitlMwKonzJahr.Rows)
            {
                // Writes only yearly-simulation rows of the given Jahr; StartDatensatz and
                // EndeDatensatz are left at the last matching record, and are untouched if none
                // matches.
                if (row.Simulationstyp == (int)Simulationstyp.Jahressimulation && row.Jahr == Jahr)
                {
                    BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                    bin.Write(3122);
                    bin.Write(0);

                    //Schreibe ID
                    bin.Write(row.ID);

                    //Schreibe Name
                    bin.Write(row.Name);

                    //Schreibe Herkunft
                    bin.Write(row.Herkunft);

                    //Schreibe Jahr
                    bin.Write(row.Jahr);

                    //Schreibe BSB
                    bin.Write(row.BSB);

                    //Schreibe CSB
                    bin.Write(row.CSB);

                    //Schreibe Phosphor
                    bin.Write(row.Phosphor);

                    //Schreibe NH4N
                    bin.Write(row.NH4N);

                    //Schreibe ORGN
                    bin.Write(row.ORGN);

                    //Schreibe NO3N
                    bin.Write(row.NO3N);

                    //Schreibe NGES
                    bin.Write(row.NGES);

                    BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
                }
            }
        }


        /// <summary>
        /// Method ReadBin
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="anzahlSG"></param>
        /// <param name="rechenlaufnr"></param>
        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Reads from ID onward in WriteBin's order, with Jahr after Herkunft; the tag and 0
            // written before each record are not read here.
            KosimProcess.KAProzessMitlMwKonzJahrRow row = dsKosimProcess.KAProzessMitlMwKonzJahr.NewKAProzessMitlMwKonzJahrRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;

            // Lese ID
            row.ID = bin.ReadInt32();

            // Lese Name
            row.Name = bin.ReadString();

            // Lese Herkunft
            row.Herkunft = bin.ReadString();

            // Lese Jahr
            row.Jahr = bin.ReadInt32();

            // Lese BSB
            row.BSB = bin.ReadDouble();

            // Lese CSB
            row.CSB = bin.ReadDouble();

            // Lese Phosphor
            row.Phosphor = bin.ReadDouble();

            // Lese NH4N
            row.NH4N = bin.ReadDouble();

            // Lese ORGN
            row.ORGN = bin.ReadDouble();

            // Lese NO3N
            row.NO3N = bin.ReadDouble();

            // Lese NGES
            row.NGES = bin.ReadDouble();

            dsKosimProcess.KAProzessMitlMwKonzJahr.AddKAProzessMitlMwKonzJahrRow(row);
        }
    }
}

/*
 * Handles the plant's mean concentration table, which has the same substance columns as the load
 * table but no Q. Read adds rows from CSV, WriteBin and ReadBin serialize rows in matching field
 * order under record tag 3122, and GetRows filters rows by Name.
 */
using System.Collections.Generic;
using Evdania.IO;
using evdania.Gesim.Core;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// KAProzessMitlMwKonz
    /// </summary>
    public class KAProzessMitlMwKonz
    {

        /// <summary>
        /// RowInit
        /// Initialisiert die Werte der übergebenen Datenzeile
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(KosimProcess.KAProzessMitlMwKonzRow row)
        {
            // Clears Herkunft, Name and the substance columns; ID, IDRechenlauf and Simulationstyp
            // are assigned by the callers.
            row.Herkunft = "";
            row.Name = "";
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
            // Reads at most 3 lines, and IDs always start at 0 whatever the table already holds,
            // so a second call reuses IDs 0 to 2. A header line stops reading and is not added.
            for (int i = 0; i < 3; i++)
            {
                csv.NextLine();
                KosimProcess.KAProzessMitlMwKonzRow row = dsKosimProcess.KAProzessMitlMwKonz.NewKAProzessMitlMwKonzRow();
                RowInit(row);

                if (Const.IsHeader(csv.CurrentLine))
                    return;

                row.ID = i;
                row.Name = name;
                // The CSV columns after Herkunft are BSB, CSB, Phosphor, NH4N, ORGN, NO3N, NGES;
                // rows are stored as run 1 of the yearly simulation type.
                row.Herkunft = csv.ReadString();
                row.IDRechenlauf = 1;
                row.Simulationstyp = (int)Simulationstyp.Jahressimulation;
                row.BSB = csv.ReadDouble();
                row.CSB = csv.ReadDouble();
                row.Phosphor = csv.ReadDouble();
                row.NH4N = csv.ReadDouble();
                row.ORGN = csv.ReadDouble();
                row.NO3N = csv.ReadDouble();
                row.NGES = csv.ReadDouble();

                dsKosimProcess.KAProzessMitlMwKonz.AddKAProzessMitlMwKonzRow(row);
            }
        }


        /// <summary>
        /// Method WriteBin
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="rl"></param>
        public static void WriteBin(ref BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // Each row becomes one record: the tag 3122, an int 0, then ID, Name, Herkunft and the
            // seven values. StartDatensatz and EndeDatensatz end up bracketing the last record
            // written.
            foreach (KosimProcess.KAProzessMitlMwKonzRow row in dsKosimProcess.KAProzessMitlMwKonz.Rows)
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


        /// <summary>
        /// Method ReadBin
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="anzahlSG"></param>
        /// <param name="rechenlaufnr"></param>
        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Reads from ID onward in WriteBin's order; Simulationstyp and IDRechenlauf come from
            // the arguments.
            KosimProcess.KAProzessMitlMwKonzRow row = dsKosimProcess.KAProzessMitlMwKonz.NewKAProzessMitlMwKonzRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;

            // Lese ID
            row.ID = bin.ReadInt32();

            // Lese Name
            row.Name = bin.ReadString();

            // Lese Herkunft
            row.Herkunft = bin.ReadString();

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

            dsKosimProcess.KAProzessMitlMwKonz.AddKAProzessMitlMwKonzRow(row);
        }


        /// <summary>
        /// Fragt die Zeilen einer Tabelle nach der Kläranlage ab
        /// </summary>
        /// <param name="nameKA"></param>
        /// <returns></returns>
        public static List<KosimProcess.KAProzessMitlMwKonzRow> GetRows(KosimProcess dsKosimProcess, string nameKA)
        {
            // Matches Name exactly and case-sensitively; an empty list means there is no row for
            // that name.
            System.Data.DataRowCollection collection = dsKosimProcess.KAProzessMitlMwKonz.Rows;
            List<KosimProcess.KAProzessMitlMwKonzRow> resultList = new List<KosimProcess.KAProzessMitlMwKonzRow>();

            foreach (KosimProcess.KAProzessMitlMwKonzRow row in collection)
            {
                if (row.Name == nameKA)
                {
                    resultList.Add(row);
                }
            }
            return resultList;
        }
    }
}

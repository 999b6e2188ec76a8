/*
 * Yearly counterpart of the mean load table: each row also carries a Jahr, and the derived
 * overflow-area and total-emission rows are recomputed year by year. UpdateUeberlaufIntern builds
 * year-keyed sums and load records from the structure tables and the outflow rows, then writes
 * them into the rows whose Jahr matches. Read adds rows from CSV. WriteBin writes only the
 * Simulationstyp 2 rows of one requested year, and ReadBin reads one record back in the same field
 * order.
 */
using System;
using System.Collections.Generic;
using Evdania.IO;
using Evdania.IO.Logger;
using evdania.Gesim.Core;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// KAProzessMitlMwFrachtenJahr
    /// </summary>
    public class KAProzessMitlMwFrachtenJahr
    {

        /// <summary>
        /// RowInit
        /// Initialisiert die Werte der übergebenen Datenzeile
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(KosimProcess.KAProzessMitlMwFrachtenJahrRow row)
        {
            // Sets all value columns, Jahr included, to empty or zero; ID, IDRechenlauf and
            // Simulationstyp are set by the callers.
            row.Herkunft = "";
            row.Name = "";
            row.Q = 0.0;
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
        /// UpdateUeberlauf
        /// </summary>
        /// <param name="process"></param>
        internal static void UpdateUeberlauf(KosimProcess process, Evdania.Kosim.Data.Inventory.InventoryManager kosimInventory)
        {
            // Any exception from the per-year update is logged and swallowed; rows updated before
            // it keep their new values.
            try
            {
                UpdateUeberlaufIntern(process, kosimInventory);
            }
            catch (Exception e)
            {
                Log.Message(e);
            }
        }


        /// <summary>
        /// UpdateUeberlaufIntern
        /// </summary>
        /// <param name="process"></param>
        internal static void UpdateUeberlaufIntern(KosimProcess process, Evdania.Kosim.Data.Inventory.InventoryManager kosimInventory)
        {

            // Clears the derived rows of every year first, so a row whose year has no source data
            // keeps Q 0 rather than an older value.
            foreach (KosimProcess.KAProzessMitlMwFrachtenJahrRow row in process.KAProzessMitlMwFrachtenJahr)
            {
                if (row.Herkunft == Const.GetLabelUeberlaufGebiet() || row.Herkunft == Const.GetLabelGesamtemission())
                {
                    row.Q = 0.0;
                    row.BSB = 0.0;
                    row.CSB = 0.0;
                    row.Phosphor = 0.0;
                    row.NH4N = 0.0;
                    row.NO3N = 0.0;
                    row.ORGN = 0.0;
                    row.NGES = 0.0;
                }
            }

            // Sums VQue per year over all structure rows; for example, 2001 with 120 and 80 gives
            // 200.
            Dictionary<int, double> qSumme = new Dictionary<int, double>();
            foreach (KosimProcess.MischwasserbauwerkProzessJahrRow row in process.MischwasserbauwerkProzessJahr)
            {
                if (!qSumme.ContainsKey(row.Jahr))
                    qSumme.Add(row.Jahr, 0);

                qSumme[row.Jahr] = qSumme[row.Jahr] + row.VQue;
            }

            Dictionary<int, double> qKA = new Dictionary<int, double>();

            // Outflow Q is summed per year, so two outflow rows for the same year add up.
            foreach (KosimProcess.KAProzessMitlMwFrachtenJahrRow row in process.KAProzessMitlMwFrachtenJahr)
            {
                if (row.Herkunft == Const.GetLabelAblauf())
                {

                    if (!qKA.ContainsKey(row.Jahr))
                        qKA.Add(row.Jahr, 0);

                    qKA[row.Jahr] = qKA[row.Jahr] + row.Q;
                }
            }

            // Overflow Q needs the year in qSumme, and total Q needs it in both dictionaries; for
            // 2001 that gives 200 + 500 = 700. A row that fails the check keeps Q 0.
            foreach (KosimProcess.KAProzessMitlMwFrachtenJahrRow row in process.KAProzessMitlMwFrachtenJahr)
            {
                if (row.Herkunft == Const.GetLabelUeberlaufGebiet() && qSumme.ContainsKey(row.Jahr))
                {
                    row.Q = qSumme[row.Jahr];
                }

                if (row.Herkunft == Const.GetLabelGesamtemission() && qSumme.ContainsKey(row.Jahr) && qKA.ContainsKey(row.Jahr))
                {
                    row.Q = qSumme[row.Jahr] + qKA[row.Jahr];
                }
            }

            // Fraction used to split each year's KN load into NH4N and ORGN.
            double NH4NAnteil = Evdania.Kosim.Data.Inventory.Klaeranlage.GetAnteilNH4N(kosimInventory);


            Dictionary<int, UeberlaufGebietSG> dictionary = new Dictionary<int, UeberlaufGebietSG>();

            // Collects SFue per year and substance without filtering on Simulationstyp. A later
            // row of the same year and substance overwrites an earlier one, and NO3N stays 0
            // because no branch sets it.
            foreach (KosimProcess.MischwasserbauwerkProzessSGJahrRow row in process.MischwasserbauwerkProzessSGJahr)
            {
                if (!dictionary.ContainsKey(row.Jahr))
                    dictionary.Add(row.Jahr, new UeberlaufGebietSG());

                if (row.Stoffgroesse == Properties.Resources.CSB)
                {
                    dictionary[row.Jahr].CSB = row.SFue;
                }
                else if (row.Stoffgroesse == Properties.Resources.P)
                {
                    dictionary[row.Jahr].P = row.SFue;
                }
                else if (row.Stoffgroesse == Properties.Resources.KN)
                {
                    dictionary[row.Jahr].NGES = row.SFue;
                    // Example: SFue 50 with a share of 0.4 gives NH4N 20 and ORGN 30.
                    dictionary[row.Jahr].NH4N = row.SFue * NH4NAnteil;
                    dictionary[row.Jahr].ORGN = row.SFue * (1 - NH4NAnteil);
                }
                else if (row.Stoffgroesse == Properties.Resources.BSB)
                {
                    dictionary[row.Jahr].BSB = row.SFue;
                }
            }

            // Looks the year up without a ContainsKey check. An overflow row whose year has no
            // structure entry throws KeyNotFoundException, which UpdateUeberlauf logs, and the
            // update stops there.
            foreach (KosimProcess.KAProzessMitlMwFrachtenJahrRow row in process.KAProzessMitlMwFrachtenJahr)
            {
                if (row.Herkunft == Const.GetLabelUeberlaufGebiet())
                {
                    row.CSB = dictionary[row.Jahr].CSB;
                    row.BSB = dictionary[row.Jahr].BSB;
                    row.NGES = dictionary[row.Jahr].NGES;
                    row.Phosphor = dictionary[row.Jahr].P;
                    row.NH4N = dictionary[row.Jahr].NH4N;
                    row.ORGN = dictionary[row.Jahr].ORGN;
                    row.NO3N = dictionary[row.Jahr].NO3N;
                }
            }

            List<int> found = new List<int>();

            Dictionary<int, UeberlaufGebietSG> dictionaryKA = new Dictionary<int, UeberlaufGebietSG>();

            // Keeps, per year, the loads of the last outflow row seen; unlike the outflow Q above,
            // these values are overwritten, not summed.
            foreach (KosimProcess.KAProzessMitlMwFrachtenJahrRow row in process.KAProzessMitlMwFrachtenJahr)
            {
                if (row.Herkunft == Const.GetLabelAblauf())
                {
                    if (!dictionaryKA.ContainsKey(row.Jahr))
                    {
                        found.Add(row.Jahr);
                        dictionaryKA.Add(row.Jahr, new UeberlaufGebietSG());
                    }

                    UeberlaufGebietSG e = dictionaryKA[row.Jahr];
                    e.CSB = row.CSB;
                    e.BSB = row.BSB;
                    e.P = row.Phosphor;
                    e.NGES = row.NGES;
                    e.NH4N = row.NH4N;
                    e.ORGN = row.ORGN;
                    e.NO3N = row.NO3N;
                }
            }

            // Total loads are outflow plus overflow for the same year, for example CSB 60 + 40 =
            // 100. The year must exist in both dictionaries, or the indexer throws.
            foreach (KosimProcess.KAProzessMitlMwFrachtenJahrRow row in process.KAProzessMitlMwFrachtenJahr)
            {
                if (row.Herkunft == Const.GetLabaleGesamtemission())
                {
                    row.CSB = dictionaryKA[row.Jahr].CSB + dictionary[row.Jahr].CSB;
                    row.BSB = dictionaryKA[row.Jahr].BSB + dictionary[row.Jahr].BSB;
                    row.Phosphor = dictionaryKA[row.Jahr].P + dictionary[row.Jahr].P;
                    row.NGES = dictionaryKA[row.Jahr].NGES + dictionary[row.Jahr].NGES;
                    row.NH4N = dictionaryKA[row.Jahr].NH4N + dictionary[row.Jahr].NH4N;
                    row.ORGN = dictionaryKA[row.Jahr].ORGN + dictionary[row.Jahr].ORGN;
                    row.NO3N = dictionaryKA[row.Jahr].NO3N + dictionary[row.Jahr].NO3N;
                }
            }
        }


        /// <summary>
        /// Read
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="dsKosimProcess"></param>
        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            // IDs continue after the existing rows: with 4 rows present, up to 6 lines are read
            // with IDs 4 to 9. A header line ends reading, and its row is not added.
            int length = dsKosimProcess.KAProzessMitlMwFrachtenJahr.Rows.Count; 
            for (int i = length; i < length + 6; i++)
            {
                csv.NextLine();
                KosimProcess.KAProzessMitlMwFrachtenJahrRow row = dsKosimProcess.KAProzessMitlMwFrachtenJahr.NewKAProzessMitlMwFrachtenJahrRow();
                RowInit(row);

                if (Const.IsHeader(csv.CurrentLine))
                    return;

                row.ID = i;
                row.Name = name;
                row.IDRechenlauf = 1;
                row.Simulationstyp = (int)Simulationstyp.Jahressimulation;
                // CSV column order is Herkunft, Jahr, Q, BSB, CSB, Phosphor, NH4N, ORGN, NO3N,
                // NGES.
                row.Herkunft = csv.ReadString();
                row.Jahr = csv.ReadInt32();
                row.Q = csv.ReadDouble();
                row.BSB = csv.ReadDouble();
                row.CSB = csv.ReadDouble();
                row.Phosphor = csv.ReadDouble();
                row.NH4N = csv.ReadDouble();
                row.ORGN = csv.ReadDouble();
                row.NO3N = csv.ReadDouble();
                row.NGES = csv.ReadDouble();

                dsKosimProcess.KAProzessMitlMwFrachtenJahr.AddKAProzessMitlMwFrachtenJahrRow(row);
            }
        }




        /// <summary>
        /// Method WriteBin
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="rl"></param>
        public static void WriteBin(ref BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int Jahr)
        {
            // Writes only rows with Simulationstyp 2 and the requested Jahr, so each call emits
            // one year's block. The tag 3121 is shared with the non-yearly table, and Jahr follows
            // Herkunft in the record.
            foreach (KosimProcess.KAProzessMitlMwFrachtenJahrRow row in dsKosimProcess.KAProzessMitlMwFrachtenJahr.Rows)
            {
                if (row.Simulationstyp == 2 && row.Jahr == Jahr)
                {
                    // StartDatensatz and EndeDatensatz end up holding the bounds of the last
                    // matching record; if no row matches, they are not touched.
                    BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                    bin.Write(3121);
                    bin.Write(0);

                    //Schreibe ID
                    bin.Write(row.ID);

                    //Schreibe Name
                    bin.Write(row.Name);

                    //Schreibe Herkunft
                    bin.Write(row.Herkunft);

                    //Schreibe Jahr
                    bin.Write(row.Jahr);

                    //Schreibe Q
                    bin.Write(row.Q);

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
            // Reads one record from ID onward in WriteBin's field order, with Jahr after Herkunft;
            // the leading tag and 0 are not read here.
            KosimProcess.KAProzessMitlMwFrachtenJahrRow row = dsKosimProcess.KAProzessMitlMwFrachtenJahr.NewKAProzessMitlMwFrachtenJahrRow();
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

            // Lese Q
            row.Q = bin.ReadDouble();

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

            dsKosimProcess.KAProzessMitlMwFrachtenJahr.AddKAProzessMitlMwFrachtenJahrRow(row);
        }
    }
}

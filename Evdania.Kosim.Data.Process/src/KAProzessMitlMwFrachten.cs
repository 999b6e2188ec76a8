/*
 * Keeps the plant's mean combined-sewage load table: rows come in from CSV through Read or from a
 * binary stream through ReadBin, go out through WriteBin, and GetRows selects them by Name.
 * UpdateUeberlauf recomputes the two derived rows, which are found by their Herkunft label. The
 * overflow-area row gets the summed overflow volume and the substance loads from the structure
 * balance. The total-emission row gets those values plus the outflow row's. Every method works on
 * the KosimProcess dataset passed in, and the update only reads the structure tables and the
 * outflow row, so they must be filled before it runs.
 */
using System;
using System.Collections.Generic;
using Evdania.IO;
using Evdania.IO.Logger;
using evdania.Gesim.Core;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// KAProzessMitlMwFrachten
    /// </summary>
    public class KAProzessMitlMwFrachten
    {

        /// <summary>
        /// RowInit
        /// Initialisiert die Werte der übergebenen Datenzeile
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(KosimProcess.KAProzessMitlMwFrachtenRow row)
        {
            // Sets the text and value columns to empty or zero, so a row filled only partly still
            // has defined values; ID, IDRechenlauf and Simulationstyp are left to the callers.
            row.Herkunft = "";
            row.Name = "";
            row.Q = 0.0;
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
            // Any exception thrown during the recalculation is logged and not rethrown; rows
            // changed before the failure keep their new values, so the table can be left partly
            // updated.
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
            // Clears both derived rows first. If the total row is later skipped because a partner
            // row is missing, it then shows zero loads rather than values from an earlier run.
            foreach (KosimProcess.KAProzessMitlMwFrachtenRow row in process.KAProzessMitlMwFrachten)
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
            double Qkummuliert = 0.0;
            double Q_kA_Ablauf = 0;
            // Sums the overflow volume VQue of every structure row; for example, rows with 120 and
            // 80 give 200.
            foreach (KosimProcess.MischwasserbauwerkProzessMJWRow row in process.MischwasserbauwerkProzessMJW)
            {
                Qkummuliert = Qkummuliert + row.VQue;
            }
            // If several rows carry the outflow label, the last one's Q wins; with none, 0 is
            // used.
            foreach (KosimProcess.KAProzessMitlMwFrachtenRow row in process.KAProzessMitlMwFrachten)
            {
                if (row.Herkunft == Const.GetLabelAblauf())
                {
                    Q_kA_Ablauf = row.Q;
                }
                
            }

            // Overflow Q is the summed VQue, and total Q is the summed VQue plus the outflow Q,
            // for example 200 + 500 = 700. Q is set here even when the later three-row check skips
            // the loads.
            foreach (KosimProcess.KAProzessMitlMwFrachtenRow row in process.KAProzessMitlMwFrachten)
            {
                if (row.Herkunft == Const.GetLabelUeberlaufGebiet())
                {
                    row.Q = Qkummuliert;
                }
                else if (row.Herkunft == Const.GetLabelGesamtemission())
                {
                    row.Q = Qkummuliert + Q_kA_Ablauf;
                }

            }
            // Fraction used below to split the KN load into NH4N and ORGN.
            double NH4N_AnteilNgesamt = Evdania.Kosim.Data.Inventory.Klaeranlage.GetAnteilNH4N(kosimInventory);
            UeberlaufGebietSG frachten = new UeberlaufGebietSG();
            // Collects the overflow loads SFue per substance from balance rows with Simulationstyp
            // 2. A later row for the same substance overwrites an earlier one, and a substance
            // with no row stays 0.
            foreach (KosimProcess.MischwasserbauwerkBilanzSGRow row in process.MischwasserbauwerkBilanzSG)
            {
                if (row.Simulationstyp == 2)
                {
                    if (row.Stoffgroesse == Properties.Resources.CSB)
                    {
                        frachten.CSB = row.SFue;
                    }
                    else if (row.Stoffgroesse == Properties.Resources.P)
                    {
                        frachten.P = row.SFue;
                    }
                    else if (row.Stoffgroesse == Properties.Resources.KN)
                    {
                        frachten.NGES = row.SFue;
                        // Split example: SFue 100 with a share of 0.3 gives NH4N 30 and ORGN 70,
                        // while NGES keeps the full 100.
                        frachten.NH4N = row.SFue * NH4N_AnteilNgesamt;
                        frachten.ORGN = row.SFue * (1 - NH4N_AnteilNgesamt);
                    }
                    else if (row.Stoffgroesse == Properties.Resources.BSB)
                    {
                        frachten.BSB = row.SFue;
                    }
                }
            }

            //KAProzessMitlMwFrachtenRow for ueberlaufGebiet einsammeln
            KosimProcess.KAProzessMitlMwFrachtenRow ueberlaufGebietRow_Neu = null;
            KosimProcess.KAProzessMitlMwFrachtenRow ueberlaufKA = null;
            KosimProcess.KAProzessMitlMwFrachtenRow sumRow = null;

            // NO3N is never assigned while collecting, so overflow rows get 0 for it. Every
            // overflow row receives the same loads, and the last overflow, total and outflow rows
            // seen are the ones kept for the sum.
            foreach (KosimProcess.KAProzessMitlMwFrachtenRow row in process.KAProzessMitlMwFrachten)
            {
                if (row.Herkunft == Const.GetLabelUeberlaufGebiet())
                {
                    row.CSB = frachten.CSB;
                    row.BSB = frachten.BSB;
                    row.NGES = frachten.NGES;
                    row.Phosphor = frachten.P;
                    row.NH4N = frachten.NH4N;
                    row.ORGN = frachten.ORGN;
                    row.NO3N = frachten.NO3N;
                    ueberlaufGebietRow_Neu = row;
                }

                //Abfrage für SUMME
                if (row.Herkunft == Const.GetLabelGesamtemission())
                {
                    sumRow = row;
                }

                //KAProzessMitlMwFrachtenRow for KA-ABLAUF einsammeln
                if (row.Herkunft == Const.GetLabelAblauf())
                {
                    ueberlaufKA = row;
                }
            }

            //---------------
            //SUMMENZEILE SETZEN also Überlaufgebiet + Abwasserreinigungsanlage
            if (ueberlaufGebietRow_Neu != null && ueberlaufKA != null && sumRow != null)
            {
                // Runs only when all three rows were found; otherwise the total row keeps the zero
                // loads from the reset. Example: overflow CSB 40 plus outflow CSB 60 gives 100.
                sumRow.CSB = ueberlaufGebietRow_Neu.CSB + ueberlaufKA.CSB;
                sumRow.BSB = ueberlaufGebietRow_Neu.BSB + ueberlaufKA.BSB;
                sumRow.Phosphor = ueberlaufGebietRow_Neu.Phosphor + ueberlaufKA.Phosphor;
                sumRow.NGES = ueberlaufGebietRow_Neu.NGES + ueberlaufKA.NGES;
                sumRow.NH4N = ueberlaufGebietRow_Neu.NH4N + ueberlaufKA.NH4N;
                sumRow.ORGN = ueberlaufGebietRow_Neu.ORGN + ueberlaufKA.ORGN;
                sumRow.NO3N = ueberlaufGebietRow_Neu.NO3N + ueberlaufKA.NO3N;
            }
        }


        /// <summary>
        /// Read
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="dsKosimProcess"></param>
        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            // Reads lines only until the table holds 5 rows: with 2 rows already present, at most
            // 3 lines are read, with IDs 2 to 4. A header line ends reading early; its row is
            // discarded, but the line has already been consumed.
            for (int i = dsKosimProcess.KAProzessMitlMwFrachten.Rows.Count; i < 5; i++)
            {
                csv.NextLine();
                KosimProcess.KAProzessMitlMwFrachtenRow row = dsKosimProcess.KAProzessMitlMwFrachten.NewKAProzessMitlMwFrachtenRow();
                RowInit(row);

                if (Const.IsHeader(csv.CurrentLine))
                    return;

                // Rows read from CSV are always stored as run 1 with
                // Simulationstyp.Jahressimulation.
                row.IDRechenlauf = 1;
                row.Simulationstyp = (int)Simulationstyp.Jahressimulation;
                row.ID = i;
                row.Name = name;
                // CSV column order is Herkunft, Q, BSB, CSB, Phosphor, NH4N, ORGN, NO3N, NGES,
                // with ORGN before NO3N.
                row.Herkunft = csv.ReadString();
                row.Q = csv.ReadDouble();
                row.BSB = csv.ReadDouble();
                row.CSB = csv.ReadDouble();
                row.Phosphor = csv.ReadDouble();
                row.NH4N = csv.ReadDouble();
                row.ORGN = csv.ReadDouble();
                row.NO3N = csv.ReadDouble();
                row.NGES = csv.ReadDouble();

                dsKosimProcess.KAProzessMitlMwFrachten.AddKAProzessMitlMwFrachtenRow(row);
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
            // Writes each row as one record: the tag 3121, an int 0, then the fields in the order
            // ReadBin reads them.
            foreach (KosimProcess.KAProzessMitlMwFrachtenRow row in dsKosimProcess.KAProzessMitlMwFrachten.Rows)
            {
                // The static start and end positions on BINManager bracket the record just
                // written, so after the loop they describe the last row.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3121);
                bin.Write(0);

                //Schreibe ID
                bin.Write(row.ID);

                //Schreibe Name
                bin.Write(row.Name);

                //Schreibe Herkunft
                bin.Write(row.Herkunft);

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


        /// <summary>
        /// Method ReadBin
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="anzahlSG"></param>
        /// <param name="rechenlaufnr"></param>
        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Reads one record starting at ID. The tag and the 0 that WriteBin puts in front are
            // not read here, so the stream must already be past them.
            KosimProcess.KAProzessMitlMwFrachtenRow row = dsKosimProcess.KAProzessMitlMwFrachten.NewKAProzessMitlMwFrachtenRow();
            RowInit(row);
            // Simulationstyp and IDRechenlauf come from the arguments, because the record does not
            // store them.
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;

            // Lese ID
            row.ID = bin.ReadInt32();

            // Lese Name
            row.Name = bin.ReadString();

            // Lese Herkunft
            row.Herkunft = bin.ReadString();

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

            dsKosimProcess.KAProzessMitlMwFrachten.AddKAProzessMitlMwFrachtenRow(row);
        }


        /// <summary>
        /// Fragt die Zeilen einer Tabelle nach der Kläranlage ab
        /// </summary>
        /// <param name="nameKA"></param>
        /// <returns></returns>
        public static List<KosimProcess.KAProzessMitlMwFrachtenRow> GetRows(KosimProcess dsKosimProcess, string nameKA)
        {
            // Compares Name by exact, case-sensitive string equality and returns an empty list
            // when nothing matches.
            System.Data.DataRowCollection collection = dsKosimProcess.KAProzessMitlMwFrachten.Rows;
            List<KosimProcess.KAProzessMitlMwFrachtenRow> resultList = new List<KosimProcess.KAProzessMitlMwFrachtenRow>();

            foreach (KosimProcess.KAProzessMitlMwFrachtenRow row in collection)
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

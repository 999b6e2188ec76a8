/*
 * Holds the mean yearly loads by origin (flow Q and the pollutant columns) for a named element.
 * Read fills up to five rows from CSV. UpdateUeberlauf recomputes the overflow and total-emission
 * rows from other tables in the same KosimProcess. WriteBin and ReadBin move all rows through
 * binary records tagged 3120, with ORGN stored before NO3N in both directions.
 */
using System;

namespace Evdania.Kosim.Data.Process
{
    public class KAProzessLFZMwFrachten
    {

        #region Private Methods

        private static void RowInit(KosimProcess.KAProzessLFZMwFrachtenRow row)
        {
            row.Herkunft = "";
            row.Name = "";
            row.Q = 0;
            row.BSB = 0;
            row.CSB = 0;
            row.Phosphor = 0;
            row.NH4N = 0;
            row.NO3N = 0;
            row.ORGN = 0;
            row.NGES = 0;
        }

        #endregion

        #region Read / Write Methods

        public static void Read(Evdania.IO.CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            // Reads at most five origin lines and stops early at a header line. Each row's ID is
            // its loop index, 0 to 4.
            for (int i = 0; i < 5; i++)
            {
                csv.NextLine();
                KosimProcess.KAProzessLFZMwFrachtenRow row = dsKosimProcess.KAProzessLFZMwFrachten.NewKAProzessLFZMwFrachtenRow();
                RowInit(row);
                if (evdania.Gesim.Core.Const.IsHeader(csv.CurrentLine))
                    return;

                row.ID = i;
                row.IDRechenlauf = 1;
                row.Simulationstyp = 2;
                row.Name = name;
                row.Herkunft = csv.ReadString();
                row.Q = csv.ReadDouble();
                row.BSB = csv.ReadDouble();
                row.CSB = csv.ReadDouble();
                row.Phosphor = csv.ReadDouble();
                row.NH4N = csv.ReadDouble();
                // ORGN comes before NO3N here, matching the order that WriteBin and ReadBin use.
                row.ORGN = csv.ReadDouble();
                row.NO3N = csv.ReadDouble();
                row.NGES = csv.ReadDouble();
                dsKosimProcess.KAProzessLFZMwFrachten.AddKAProzessLFZMwFrachtenRow(row);
            }
        }

        /// <summary>
        /// Any exception is only logged, so a failure part way through can leave some rows updated
        /// and others not.
        /// </summary>
        internal static void UpdateUeberlauf(KosimProcess process)
        {
            try
            {
                UpdateUeberlaufIntern(process);
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Rewrites the overflow and total-emission rows; all other origins are left as they are.
        /// </summary>
        internal static void UpdateUeberlaufIntern(KosimProcess process)
        {
            // Zuerst Überlauf- und Gesamtemissionselemente zurücksetzen
            foreach (var row in process.KAProzessLFZMwFrachten)
            {
                if (row.Herkunft == evdania.Gesim.Core.Const.GetLabelUeberlaufGebiet() ||
                    row.Herkunft == evdania.Gesim.Core.Const.GetLabelGesamtemission())
                {
                    row.Q = 0;
                    row.BSB = 0;
                    row.CSB = 0;
                    row.Phosphor = 0;
                    row.NH4N = 0;
                    row.NO3N = 0;
                    row.ORGN = 0;
                    row.NGES = 0;
                }
            }

            // Abfluss über SFT aus Gebieten berechnen
            double vque = 0.0;
            // Abfluss des Ablaufs ermitteln
            double ablfluss = 0.0;
            // Overflow flow is the sum of VQue over every combined-sewer structure row.
            foreach (var row in process.MischwasserbauwerkProzessLFZ)
            {
                vque += row.VQue;
            }
            // If several rows carry the Ablauf label, the last one's Q is used.
            foreach (var row in process.KAProzessLFZMwFrachten)
            {
                if (row.Herkunft == evdania.Gesim.Core.Const.GetLabelAblauf())
                    ablfluss = row.Q;
            }
            // Example: VQue values 2 and 3 with an Ablauf Q of 10 give an overflow Q of 5 and a
            // total Q of 15.
            foreach (var row in process.KAProzessLFZMwFrachten)
            {
                if (row.Herkunft == evdania.Gesim.Core.Const.GetLabelUeberlaufGebiet())
                    row.Q = vque;
                else if (row.Herkunft == evdania.Gesim.Core.Const.GetLabelGesamtemission())
                    row.Q = vque + ablfluss;
            }

            // Ueberlauf und Gesamtemission der Fracht aus Gebieten berechnen
            var overflow = new UeberlaufGebietSG();
            var gesamteEmission = new UeberlaufGebietSG();
            // The pollutant loads are summed from the yearly mean table,
            // KAProzessMitlMwFrachtenJahr, not from this table, and are kept separately for the
            // overflow label and the total-emission label.
            foreach (var row in process.KAProzessMitlMwFrachtenJahr)
            {
                if (row.Herkunft == evdania.Gesim.Core.Const.GetLabelUeberlaufGebiet())
                {
                    overflow.CSB += row.CSB;
                    overflow.BSB += row.BSB;
                    overflow.P += row.Phosphor;
                    overflow.NGES += row.NGES;
                    overflow.NH4N += row.NH4N;
                    overflow.ORGN += row.ORGN;
                    overflow.NO3N += row.NO3N;
                }
                if (row.Herkunft == evdania.Gesim.Core.Const.GetLabaleGesamtemission())
                {
                    gesamteEmission.CSB += row.CSB;
                    gesamteEmission.BSB += row.BSB;
                    gesamteEmission.P += row.Phosphor;
                    gesamteEmission.NGES += row.NGES;
                    gesamteEmission.NH4N += row.NH4N;
                    gesamteEmission.ORGN += row.ORGN;
                    gesamteEmission.NO3N += row.NO3N;
                }
            }
            // Copies the sums into the matching rows, including Phosphor, which is held in the P
            // field of the accumulator.
            foreach (var row in process.KAProzessLFZMwFrachten)
            {
                if (row.Herkunft == evdania.Gesim.Core.Const.GetLabelUeberlaufGebiet())
                {
                    row.CSB = overflow.CSB;
                    row.BSB = overflow.BSB;
                    row.Phosphor = overflow.P;
                    row.NGES = overflow.NGES;
                    row.NH4N = overflow.NH4N;
                    row.ORGN = overflow.ORGN;
                    row.NO3N = overflow.NO3N;
                }
                else if (row.Herkunft == evdania.Gesim.Core.Const.GetLabelGesamtemission())
                {
                    row.CSB = gesamteEmission.CSB;
                    row.BSB = gesamteEmission.BSB;
                    row.Phosphor = gesamteEmission.P;
                    row.NGES = gesamteEmission.NGES;
                    row.NH4N = gesamteEmission.NH4N;
                    row.ORGN = gesamteEmission.ORGN;
                    row.NO3N = gesamteEmission.NO3N;
                }
            }
        }

        public static void WriteBin(ref Evdania.IO.BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            foreach (KosimProcess.KAProzessLFZMwFrachtenRow row in dsKosimProcess.KAProzessLFZMwFrachten.Rows)
            {
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3120);
                // A fixed 0 follows the tag in place of the simulation type.
                bin.Write(0);
                bin.Write(row.ID);
                bin.Write(row.Name);
                bin.Write(row.Herkunft);
                bin.Write(row.Q);
                bin.Write(row.BSB);
                bin.Write(row.CSB);
                bin.Write(row.Phosphor);
                bin.Write(row.NH4N);
                bin.Write(row.ORGN);
                bin.Write(row.NO3N);
                bin.Write(row.NGES);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        /// <summary>
        /// Reads the fields that follow the tag and the leading 0, in the order WriteBin writes
        /// them. Simulationstyp and IDRechenlauf come from the arguments.
        /// </summary>
        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.KAProzessLFZMwFrachtenRow row = (KosimProcess.KAProzessLFZMwFrachtenRow)dsKosimProcess.KAProzessLFZMwFrachten.NewKAProzessLFZMwFrachtenRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            row.Herkunft = bin.ReadString();
            row.Q = bin.ReadDouble();
            row.BSB = bin.ReadDouble();
            row.CSB = bin.ReadDouble();
            row.Phosphor = bin.ReadDouble();
            row.NH4N = bin.ReadDouble();
            row.ORGN = bin.ReadDouble();
            row.NO3N = bin.ReadDouble();
            row.NGES = bin.ReadDouble();
            dsKosimProcess.KAProzessLFZMwFrachten.AddKAProzessLFZMwFrachtenRow(row);
        }

        #endregion
    }
}

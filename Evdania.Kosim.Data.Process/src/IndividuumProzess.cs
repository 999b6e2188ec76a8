/*
 * Loads, stores and evaluates the per-individual records of the IndividuumProzess table in a
 * KosimProcess data set. Rows enter through Read (from CSV) or ReadBin (from a binary stream), and
 * WriteBin emits a filtered, ID-sorted subset as tagged binary records. The query methods filter
 * the same table by Simulationstyp and return either a single value or, in GetPointsForGrafik, one
 * chart point per best-ranked row. The chart values are computed from GetAusgangszustand and from
 * the trend that RestriktionKonstant reports.
 */
using System.Data;
using System.Drawing;

namespace Evdania.Kosim.Data.Process
{
    public class IndividuumProzess : KosimObjekt
    {
        #region Constructor

        public IndividuumProzess()
            : base()
        {
        }

        #region Private Methods

        /// <summary>
        /// Gives every column a zero value, so a row is fully populated before the typed reads
        /// overwrite its fields.
        /// </summary>
        private static void RowInit(ref KosimProcess.IndividuumProzessRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Generation = 0;
            row.Zyklus = 0;
            row.ID = 0;
            row.Fitness = 0;
            row.Rang = 0;
        }

        #endregion

        #endregion

        #region Read / Write Methods

        /// <summary>
        /// Reads seven values from the current CSV position and adds them as one row. The fields
        /// are taken in fixed order: Simulationstyp, IDRechenlauf, Generation, Zyklus, ID, Fitness
        /// and Rang.
        /// </summary>
        public static void Read(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.IndividuumProzessRow row = dsKosimProcess.IndividuumProzess.NewIndividuumProzessRow();
            RowInit(ref row);
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.Generation = csv.ReadInt32();
            row.Zyklus = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Fitness = csv.ReadSingle();
            row.Rang = csv.ReadInt32();
            dsKosimProcess.IndividuumProzess.AddIndividuumProzessRow(row);
        }

        public static void Write(ref Evdania.IO.CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeader(ref Evdania.IO.CSVWriter csv)
        {
        }

        /// <summary>
        /// Reads the fields in the order WriteBin writes them after its two leading ints, so the
        /// stream must already be past those ints.
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.IndividuumProzessRow row = (KosimProcess.IndividuumProzessRow)dsKosimProcess.IndividuumProzess.NewIndividuumProzessRow();
            RowInit(ref row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // Optimisation records carry their own run id in the stream, and it replaces the
            // rechenlaufnr passed in; other simulation types keep the argument.
            if (simtype == Evdania.Kosim.Data.Process.Simulationstyp.KOSIM_OPTIMIERUNG)
            {
                row.IDRechenlauf = bin.ReadInt32();
            }
            row.Generation = bin.ReadInt32();
            row.Zyklus = bin.ReadInt32();
            row.ID = bin.ReadInt32();
            row.Fitness = bin.ReadSingle();
            row.Rang = bin.ReadInt32();
            dsKosimProcess.IndividuumProzess.AddIndividuumProzessRow(row);
        }

        /// <summary>
        /// Picks the rows for one run or generation and writes each one as a record tagged 3203.
        /// </summary>
        public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int sTypVonStart = 0;
            string sFilter = "";
            string sSort = "ID";
            if (simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
            {
                // For optimisation, rl 0 selects run 1, while any other rl selects the generation
                // before it. For example, rl 3 selects Generation 2.
                if (rl == 0)
                {
                    rl += 1; sFilter = "Simulationstyp = '" + ((int)simtype).ToString() + "'";
                    sFilter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
                }
                else
                {
                    int dGeneration = rl - 1; sFilter = "Simulationstyp = '" + ((int)simtype).ToString() + "'";
                    sFilter += " AND (Generation = '" + dGeneration.ToString() + "')";
                }
            }
            else
            { sFilter = "Simulationstyp = '" + ((int)simtype).ToString() + "'";
                sFilter += " AND (IDRechenlauf = '" + rl.ToString() + "')"; }
            KosimProcess.IndividuumProzessRow[] rows = (KosimProcess.IndividuumProzessRow[])dsKosimProcess.IndividuumProzess.Select(sFilter, sSort);
            foreach (KosimProcess.IndividuumProzessRow row in rows)
            {
                // Each record's start and end offsets go into BINManager's static fields, so after
                // the loop they hold the bounds of the last record written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3203);
                bin.Write(sTypVonStart);
                // This extra field is what ReadBin reads back for optimisation, so the two
                // branches must stay in step.
                if (simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
                {
                    bin.Write(row.IDRechenlauf);
                }

                bin.Write(row.Generation);
                bin.Write(row.Zyklus);
                bin.Write(row.ID);
                bin.Write(row.Fitness);
                bin.Write(row.Rang);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        #endregion

        #region Eigenschaften
        /// <summary>
        /// get count auf Simulationstyp
        /// </summary>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {
            string sFilterIndividuen = "Simulationstyp = '" + ((int)sSimtype).ToString() + "'";
            // The view counts only current rows, so deleted rows are not included.
            DataView dvIndividuenProzess = new DataView(dsKosimProcess.IndividuumProzess, sFilterIndividuen, null, DataViewRowState.CurrentRows);
            return dvIndividuenProzess.Count;
        }

        /// <summary>
        /// Gibt die Anzahl Zyklen(höchster zyklus) zurück im IndividuumProzess zurück
        /// </summary>
        public static int GetAnzahlZyklen(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {
            string sFilter = "Simulationstyp = '" + ((int)sSimtype).ToString() + "'";
            string sSort = "Zyklus DESC";
            // The first row of the descending sort carries the highest cycle, and that is returned
            // at once. When no row matches, the result is 0.
            for (int i = 0; i < dsKosimProcess.IndividuumProzess.Select(sFilter, sSort).Length; i++)
            {
                KosimProcess.IndividuumProzessRow row = (KosimProcess.IndividuumProzessRow)dsKosimProcess.IndividuumProzess.Select(sFilter, sSort)[i];
                return row.Zyklus;
            }
            return 0;
        }

        /// <summary>
        /// Diese Methode ermittelt den Ausgangszustand (Rang = -1) des Individuumprozess des Simulationstyps sSimtype.
        /// Rückgabewert = Wert von Fitness oder 0, falls kein Datensatz gefunden wurde.
        /// </summary>
        public static float GetAusgangszustand(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {
            // Rang -1 marks the starting state; the fitness of the first matching row is returned.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "') AND (Rang = '-1')";
            for (int i = 0; i < dsKosimProcess.IndividuumProzess.Select(sFilter).Length; i++)
            {
                KosimProcess.IndividuumProzessRow row = (KosimProcess.IndividuumProzessRow)dsKosimProcess.IndividuumProzess.Select(sFilter)[i];
                return row.Fitness;
            }
            return 0;
        }

        /// <summary>
        /// Diese Methode ermittelt den besten Zustand (Rang = 1) des Individuumprozess des Simulationstyps sSimtype.
        /// Rückgabewert = Wert von Fitness oder 0, falls kein Datensatz gefunden wurde.
        /// Es wird der neueste Datensatz ermittelt (sortiert nach IDRechenlauf) 
        /// </summary>
        public static float GetBesterZustand(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {
            // Sorting by run id descending makes the first Rang 1 row the one from the highest
            // run.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "') AND (Rang = '1')";
            string sSort = "IDRechenlauf DESC";
            for (int i = 0; i < dsKosimProcess.IndividuumProzess.Select(sFilter, sSort).Length; i++)
            {
                KosimProcess.IndividuumProzessRow row = (KosimProcess.IndividuumProzessRow)dsKosimProcess.IndividuumProzess.Select(sFilter, sSort)[i];
                return row.Fitness;
            }
            return 0;
        }

        /// <summary>
        /// Diese Methode ermittelt die Anzahl der Simulationsläufe pro Zyklus (Spanne der IDRechenlauf im ersten Zyklus)
        /// des Individuumprozess des Simulationstyps sSimtype.
        /// Rückgabewert = höchste minus niedrigste IDRechenlauf plus 1 oder 0, falls kein Datensatz gefunden wurde.
        /// </summary>
        public static int GetAnzahlSimProZyklus(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "') AND (Zyklus = 1) AND (Rang > -1)";
            string sSort = "IDRechenlauf";
            int maxIdRechenlauf = 0;
            int minIdRechenlauf = 0;
            bool first = true;

            foreach (KosimProcess.IndividuumProzessRow row in dsKosimProcess.IndividuumProzess.Select(sFilter, sSort))
            {
                // The first row sets the minimum and every row the maximum, so run 5 alone gives
                // 5 - 5 + 1 = 1; with no rows the result is 0.
                maxIdRechenlauf = row.IDRechenlauf; if (first) { minIdRechenlauf = row.IDRechenlauf; first = false; }
            }
            return first ? 0 : maxIdRechenlauf - minIdRechenlauf + 1;
        }

        /// <summary>
        /// Liefert ein Array von Points für die Graphische Ausgabe, wenn es Datensätze, in Abhängigkeit von dem Simulationsart
        /// im Individuenprozess gibt
        /// </summary>
        public static PointF[] GetPointsForGrafik(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {
            PointF[] points = null;
            float prozent = 0, abweichung = 0;

            // nTrend -1 treats lower fitness as better and 1 treats higher fitness as better; any
            // other value leaves every point at 0 percent.
            int nTrend = RestriktionKonstant.GetTrend(ref dsKosimProcess, sSimtype);
            float ausgangszustFitness = GetAusgangszustand(ref dsKosimProcess, sSimtype);

            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "') AND (Rang = '1')";
            string sSort = "IDRechenlauf";
            DataRow[] datarows = dsKosimProcess.IndividuumProzess.Select(sFilter, sSort);
            int i = 0;
            // The array is sized to the Rang 1 rows, and when there are none the method returns
            // null.
            if (datarows.Length != 0) { points = new PointF[datarows.Length]; }
            foreach (KosimProcess.IndividuumProzessRow row in datarows)
            {
                prozent = 0;
                // Size of the relative change against the starting state: fitness 80 or 120
                // against a start of 100 gives 0.2; the branches below give it its sign.
                abweichung = System.Math.Abs(1 - (row.Fitness / ausgangszustFitness));
                if (ausgangszustFitness != 0)
                {
                    // For minimising, a drop counts as a gain: 100 falling to 80 gives abweichung
                    // 0.2 and prozent +20.
                    if (nTrend == -1) //Minimierungsaufgabe
                    {
                        if (ausgangszustFitness > row.Fitness) //Verringerung der Zielfunktion
                        {
                            prozent += abweichung;
                        }
                        else //Vergrößerung der Zielfunktion
                        {
                            prozent -= abweichung;
                        }

                        prozent *= 100;
                    }
                    else if (nTrend == 1) //Maximierungsaufgabe
                    {
                        // For maximising the sign is reversed, so a rise shows as a gain: 100 to
                        // 120 gives abweichung 0.2 and prozent +20.
                        if (ausgangszustFitness > row.Fitness) //Verringerung der Zielfunktion
                        {
                            prozent -= abweichung;
                        }
                        else //Vergrößerung der Zielfunktion
                        {
                            prozent += abweichung;
                        }

                        prozent *= 100;
                    }

                }
                // X is the run id and Y is the signed percent change against the starting state.
                points[i] = new PointF(row.IDRechenlauf, prozent);
                i++;
            }
            return points;
        }

        /// <summary>
        /// Returns the highest IDRechenlauf stored for the simulation type, or 0 when there are
        /// none.
        /// </summary>
        internal static int GetLastIDRechenlauf(ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            string sFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sSort = "IDRechenlauf DESC";
            for (int i = 0; i < dsKosimProcess.IndividuumProzess.Select(sFilter, sSort).Length; i++)
            {
                KosimProcess.IndividuumProzessRow row = (KosimProcess.IndividuumProzessRow)dsKosimProcess.IndividuumProzess.Select(sFilter, sSort)[i];
                return row.IDRechenlauf;
            }

            return 0;
        }

        #endregion
    }
}

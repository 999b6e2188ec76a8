/*
 * Writes one simulated year of plant results as a fixed-width text report and a CSV file, then
 * rolls the year's totals into running totals and clears them for the next year. Write is the
 * entry point and the order of its steps matters: both writers read the current-year slots (second
 * index 0) of the sums in Vars, and only afterwards are those slots added into the cumulative
 * slots (index 1) and zeroed. The two writers compute the same figures independently from the same
 * Vars fields. Flags JKAOUT and JGEOUT choose which sections appear, and IN8888 gates the area
 * overflow lines.
 */
using System;
using System.IO;
using System.Text;
using Evdania.IO;
using evdania.Gesim.Core.Properties;

namespace evdania.Gesim.Core
{
    /// <summary>
    /// Stateless; every figure it writes or updates comes from and goes back into the Vars instance
    /// passed in.
    /// </summary>
    internal class KaOut3
    {
        /// <summary>
        /// Separator rules at the widths the text report uses; the report methods write the same
        /// dashes and equals signs as inline literals.
        /// </summary>
        private const string KURZDOPPELLINIE = " =========================";
        private const string LANGEDOPPELLINIE = " ===============================================";
        private const string KURZEINFACHLINIE = " -----------------------------------------";
        private const string
            LANGEINFACHLINIE = " ------------------------------------------------------------------------------------------------------------------------------";

        /// <summary>
        /// Maps parameter indices 0 to 6 to the labels in the daily load table headings of the text
        /// report; for example 2 gives PHOSPHOR and 6 gives N-GES. Any other index, including
        /// negatives, gives "NaN".
        /// </summary>
        private static string GetStoffBez(int i)
        {
            switch (i)
            {
                case 0: return "BSB";
                case 1: return "CSB";
                case 2: return "PHOSPHOR";
                case 3: return "NH4-N";
                case 4: return "ORG-N";
                case 5: return "NO3-N";
                case 6: return "N-GES";
                default: return "NaN";
            }
        }


        /// <summary>
        /// Called once per simulated year with that year as Jahr. Output is written before any sum
        /// is changed, so the reports show this year's values, not values already mixed into the
        /// running totals.
        /// </summary>
        public static void Write(Vars vars, string directory, int Jahr)
        {
            // NYEAR counts how many years have been written, one per call.
            vars.NYEAR++;
            // The text report is written before the CSV. Both must run before the reset below,
            // because they read the index-0 slots that the reset zeroes.
            KaOut3.WriteFormatierteAusgabe(vars, directory, Jahr);
            KaOut3.WriteCSV(vars, directory, Jahr);

            // Clearing IN8888 after output means the area overflow and total emission lines appear
            // only in the first year written after it was set while JGEOUT is 1. Later calls skip
            // those sections until something sets it again.
            if (vars.JGEOUT == 1 && vars.IN8888)
                vars.IN8888 = false;

            // SUEGEB collects the area overflow loads of all years, and this runs on every call
            // whatever the flags say. UEBGEB is not reset here, so the same values are added again
            // each year unless it is changed elsewhere.
            for (int K = 0; K < 4; K++)
                vars.SUEGEB[K] += vars.UEBGEB[K];

            // Index 0 holds the year's value and index 1 the running total. For example, QSUMZU =
            // {1200, 5000} becomes {1200, 6200} here and then {0, 6200} after the reset below.
            vars.QSUMZU[1] += vars.QSUMZU[0];
            vars.QSUMAB[1] += vars.QSUMAB[0];
            vars.QUEB[1] += vars.QUEB[0];
            vars.NO3NES[1] += vars.NO3NES[0];
            vars.ISUMTS[1] += vars.ISUMTS[0];

            // Six load parameters are carried in the inflow, outflow and plant overflow sums.
            // Index 6 of the daily table has no counterpart here.
            for (int l = 0; l < 6; l++)
            {
                vars.BSUMZU[l, 1] += vars.BSUMZU[l, 0];
                vars.BSUMAB[l, 1] += vars.BSUMAB[l, 0];
                vars.BUEB[l, 1] += vars.BUEB[l, 0];
            }

            // Sludge and sludge production sums are kept per treatment unit, for NSUBST units.
            for (int i1 = 0; i1 < vars.NSUBST; i1++)
            {
                vars.TSCSUM[i1, 1] += vars.TSCSUM[i1, 0];
                vars.TSNSUM[i1, 1] += vars.TSNSUM[i1, 0];
                vars.TSPSUM[i1, 1] += vars.TSPSUM[i1, 0];
                vars.TSGSUM[i1, 1] += vars.TSGSUM[i1, 0];
                vars.USCSUM[i1, 1] += vars.USCSUM[i1, 0];
                vars.USNSUM[i1, 1] += vars.USNSUM[i1, 0];
                vars.USPSUM[i1, 1] += vars.USPSUM[i1, 0];
                vars.USGSUM[i1, 1] += vars.USGSUM[i1, 0];
            }

            // The yearly slots are zeroed only after they have been added to the totals; doing it
            // the other way round would lose the year.
            vars.QSUMZU[0] = 0;
            vars.QSUMAB[0] = 0;
            vars.QUEB[0] = 0;
            vars.NO3NES[0] = 0;
            vars.ISUMTS[0] = 0;

            for (int l = 0; l < 6; l++)
            {
                vars.BSUMZU[l, 0] = 0;
                vars.BSUMAB[l, 0] = 0;
                vars.BUEB[l, 0] = 0;
            }

            for (int i1 = 0; i1 < vars.NSUBST; i1++)
            {
                vars.TSCSUM[i1, 0] = 0;
                vars.TSNSUM[i1, 0] = 0;
                vars.TSPSUM[i1, 0] = 0;
                vars.TSGSUM[i1, 0] = 0;
                vars.USCSUM[i1, 0] = 0;
                vars.USNSUM[i1, 0] = 0;
                vars.USPSUM[i1, 0] = 0;
                vars.USGSUM[i1, 0] = 0;
            }

            // Clears the whole daily table: 8 quantities (loads 0 to 6 and flow 7), 31 days and 12
            // months. Days a month does not have are zeroed as well, so they stay 0 unless filled
            // later.
            for (int i2 = 0; i2 < 31; i2++)
            for (int i3 = 0; i3 < 12; i3++)
            for (int i4 = 0; i4 <= 7; i4++)
                vars.BTSUAB[i4, i2, i3] = 0;
        }

        /// <summary>
        /// Writes the CSV version of the year's results to OUTGLS with its extension swapped to
        /// "csv", in the same directory as the text report. The sections follow the text report:
        /// daily values, yearly loads, area overflow, concentrations and sludge figures.
        /// </summary>
        public static void WriteCSV(Vars vars, string directory, int Jahr)
        {
            string csvFile = Path.Combine(directory, Path.ChangeExtension(vars.OUTGLS, "csv"));
            // X holds the plant outflow loads (outflow plus plant overflow) per parameter. The
            // concentration section reuses it, and that works because JKAOUT being 1 always also
            // runs the loads section that fills it.
            double[] X = new double[6];
            double[] DZU = new double[6];
            double[] DAB = new double[6];
            double[] DUE = new double[6];
            int[] DGE = new int[7];

            using (var csvWriter = new CSVWriterEx(csvFile, true, Encoding.UTF8))
            {
                // Number of decimals passed with each numeric value: 2 for the loads and
                // concentrations, 0 for the sludge figures further down.
                int csvSerułDigits = 2;

                csvWriter.WriteLine("TAGESABLAUF");
                csvWriter.Write("Q [cbm], BSB [kg], CSB [kg], PHOSPHOR [kg], NH4-N [kg], ORG-N [kg], NO3-N [kg], Nges [kg]");
                csvWriter.NextLine();
                // IDTEND[1] limits the months and IDTEND[0] limits the days within each month. For
                // example, IDTEND = {15, 3} writes days 1 to 15 of January, February and March.
                for (int j = 0; j < 12; j++)
                {
                    if (vars.IDTEND[1] >= j + 1)
                    {
                        // DaysInMonth follows Jahr, so 29 February appears only in leap years and
                        // no row is written for dates that do not exist.
                        for (int i = 0; i < DateTime.DaysInMonth(Jahr, j + 1); i++)
                        {
                            if (vars.IDTEND[0] >= i + 1)
                            {
                                // The date text follows the current culture's short date format.
                                csvWriter.Write(new DateTime(Jahr, j + 1, i + 1).ToShortDateString());
                                // The flow (quantity 7) comes first to match the Q column of the
                                // header, then loads 0 to 6 in index order.
                                csvWriter.Write(vars.BTSUAB[7, i, j], csvSerułDigits);
                                for (int l = 0; l <= 6; l++)
                                    csvWriter.Write(vars.BTSUAB[l, i, j], csvSerułDigits);
                                csvWriter.NextLine();
                            }
                        }
                    }
                }

                // Yearly loads appear when either output flag is 1. The area section below also
                // depends on X being filled here.
                if (vars.JKAOUT == 1 || vars.JGEOUT == 1)
                {
                    csvWriter.Write("MITTLERE MISCHWASSERFRACHTEN JAHR");
                    csvWriter.NextLine();
                    csvWriter.Write(
                        "Herkunft, Jahr, Q [cbm/a], BSB  [cbm/a], CSB [cbm/a], PHOSPHOR [cbm/a], NH4-N [cbm/a], ORG-N [cbm/a], NO3-N [cbm/a], Nges [cbm/a] ");
                    csvWriter.NextLine();

                    // Inflow Nges is the sum of the values written under NH4-N (index 4) and ORG-N
                    // (index 2), cut to an integer. For example, 812.7 + 400.6 gives 1213.
                    int nGesZu = (int)(vars.BSUMZU[4, 0] + vars.BSUMZU[2, 0]);
                    csvWriter.Write(Resources.Zulauf);
                    // The nullable int overload is used for the year, and for 0 placeholders
                    // further down, so they are written without decimals.
                    csvWriter.Write((int?)Jahr);
                    csvWriter.Write(vars.QSUMZU[0], csvSerułDigits);
                    csvWriter.Write(vars.BSUMZU[0, 0], csvSerułDigits);
                    csvWriter.Write(vars.BSUMZU[1, 0], csvSerułDigits);
                    // Indices are written in the order 0, 1, 3, 4, 2, so index 3 falls under the
                    // PHOSPHOR heading, 4 under NH4-N and 2 under ORG-N.
                    csvWriter.Write(vars.BSUMZU[3, 0], csvSerułDigits);
                    csvWriter.Write(vars.BSUMZU[4, 0], csvSerułDigits);
                    csvWriter.Write(vars.BSUMZU[2, 0], csvSerułDigits);
                    // Inflow has no NO3-N value, so 0 fills that column.
                    csvWriter.Write((double)0, csvSerułDigits);
                    csvWriter.Write(nGesZu, csvSerułDigits);
                    csvWriter.NextLine();

                    // Plant outflow flow and loads include the plant overflow. For example, QSUMAB
                    // 9000 plus QUEB 300 gives 9300.
                    double fQ = vars.QSUMAB[0] + vars.QUEB[0];
                    for (int l = 0; l < 6; l++)
                        X[l] = vars.BSUMAB[l, 0] + vars.BUEB[l, 0];

                    // Outflow Nges also includes the NO3NES value, unlike the inflow row.
                    int NGA = (int)(X[4] + X[2] + vars.NO3NES[0]);
                    csvWriter.Write(Resources.Ablauf);
                    csvWriter.Write((int?)Jahr);
                    csvWriter.Write(fQ, csvSerułDigits);
                    csvWriter.Write(X[0], csvSerułDigits);
                    csvWriter.Write(X[1], csvSerułDigits);
                    csvWriter.Write(X[3], csvSerułDigits);
                    csvWriter.Write(X[4], csvSerułDigits);
                    csvWriter.Write(X[2], csvSerułDigits);
                    csvWriter.Write(vars.NO3NES[0], csvSerułDigits);
                    csvWriter.Write(NGA, csvSerułDigits);
                    csvWriter.NextLine();
                }

                // Lines for the overflow in the catchment area, written only when JGEOUT is 1 and
                // IN8888 is still set; Write clears IN8888 after this year.
                if (vars.JGEOUT == 1 && vars.IN8888)
                {
                    csvWriter.Write(Resources.UeberlaufGebiet);
                    csvWriter.Write((int?)Jahr);
                    // 0 in place of the flow column, since no overflow volume is written for the
                    // area.
                    csvWriter.Write((int?)0);
                    csvWriter.Write(vars.UEBGEB[0], csvSerułDigits);
                    csvWriter.Write(vars.UEBGEB[1], csvSerułDigits);
                    csvWriter.Write(vars.UEBGEB[3], csvSerułDigits);
                    // UEBGEB[2] is split into an NH4-N share FBNH4N and an ORG-N share of the
                    // rest. For example, FBNH4N 0.6 and UEBGEB[2] 100 give 60 and 40, and the Nges
                    // column shows the whole 100.
                    csvWriter.Write(vars.FBNH4N * vars.UEBGEB[2], csvSerułDigits);
                    csvWriter.Write((1.0 - vars.FBNH4N) * vars.UEBGEB[2], csvSerułDigits);
                    csvWriter.Write((double)0, csvSerułDigits);
                    csvWriter.Write(vars.UEBGEB[2], csvSerułDigits);
                    csvWriter.NextLine();

                    // Each part is cut to an integer before adding, so the sum can be below the
                    // truncated total. For example, 10.7 + 5.9 + 3.8 gives 18 here, while the
                    // outflow row showed 20.
                    int ngesGA = (int)X[4] + (int)vars.NO3NES[0] + (int)X[2];
                    // Total emission per parameter is plant outflow plus area overflow, each cut
                    // to an integer, in the same column order as the rows above.
                    DGE[0] = (int)(X[0] + vars.UEBGEB[0]);
                    DGE[1] = (int)(X[1] + vars.UEBGEB[1]);
                    DGE[2] = (int)(X[3] + vars.UEBGEB[3]);
                    DGE[3] = (int)(X[4] + vars.FBNH4N * vars.UEBGEB[2]);
                    DGE[4] = (int)(X[2] + (1.0 - vars.FBNH4N) * vars.UEBGEB[2]);
                    // The area overflow has no NO3-N share, so only the plant value counts here.
                    DGE[5] = (int)vars.NO3NES[0];
                    DGE[6] = ngesGA + vars.UEBGEB[2];

                    csvWriter.Write(Resources.Gesamtemission);
                    csvWriter.Write((int?)Jahr);
                    csvWriter.Write((int?)0);
                    for (int i = 0; i < DGE.Length; i++)
                    {
                        csvWriter.Write(DGE[i], csvSerułDigits);
                    }

                    csvWriter.NextLine();
                }


                csvSerułDigits = 2;

                // Concentrations and sludge figures are written only when JKAOUT is 1.
                if (vars.JKAOUT == 1)
                {
                    csvWriter.Write("MITTLERE MISCHWASSERKONZENTRATIONEN JAHR");
                    csvWriter.NextLine();
                    csvWriter.Write(
                        "Herkunft, Jahr, BSB [mg/l], CSB [mg/l], PHOSPHOR [mg/l], NH4-N [mg/l], ORG-N [mg/l], NO3-N [mg/l], Nges [mg/l],");
                    csvWriter.NextLine();

                    // Dividing kg by cbm gives kg/cbm, and times 1000 gives mg/l. For example, 300
                    // kg in 1000 cbm gives 300 mg/l. A zero inflow volume gives Infinity or NaN
                    // rather than an exception, since these are double divisions.
                    double fKonRZU = (vars.BSUMZU[4, 0] + vars.BSUMZU[2, 0]) / vars.QSUMZU[0] * (double)1000;

                    for (int i = 0; i < 6; i++)
                        DZU[i] = vars.BSUMZU[i, 0] / vars.QSUMZU[0] * (double) 1000;


                    csvWriter.Write(Resources.Zulauf);
                    csvWriter.Write((int?)Jahr);
                    csvWriter.Write(DZU[0], csvSerułDigits);
                    csvWriter.Write(DZU[1], csvSerułDigits);
                    csvWriter.Write(DZU[3], csvSerułDigits);
                    csvWriter.Write(DZU[4], csvSerułDigits);
                    csvWriter.Write(DZU[2], csvSerułDigits);
                    csvWriter.Write((double)0, csvSerułDigits);
                    csvWriter.Write(fKonRZU, csvSerułDigits);
                    csvWriter.NextLine();

                    // Outflow concentrations use the combined volume of outflow and plant
                    // overflow, matching the loads in X.
                    double fQ = vars.QSUMAB[0] + vars.QUEB[0];
                    double fKonRGA = (X[4] + X[2] + vars.NO3NES[0]) / fQ * 1000.0;

                    for (int i = 0; i < 6; i++)
                        DAB[i] = X[i] / fQ * 1000.0;

                    csvWriter.Write(Resources.Ablauf);
                    csvWriter.Write((int?)Jahr);
                    csvWriter.Write(DAB[0], csvSerułDigits);
                    csvWriter.Write(DAB[1], csvSerułDigits);
                    csvWriter.Write(DAB[3], csvSerułDigits);
                    csvWriter.Write(DAB[4], csvSerułDigits);
                    csvWriter.Write(DAB[2], csvSerułDigits);
                    csvWriter.Write(vars.NO3NES[0] / fQ * 1000.0, csvSerułDigits);
                    csvWriter.Write(fKonRGA, csvSerułDigits);
                    csvWriter.NextLine();

                    if (vars.QUEB[1] >= 0.001)
                    {
                        csvSerułDigits = 0;
                        fKonRGA = (int)(vars.BUEB[4, 0] / vars.QUEB[0] * 1000.0);
                        for (int l = 0; l < 6; l++)
                            DUE[l] = vars.BUEB[l, 0] / vars.QUEB[0] * 1000.0;
                    }

                    // FMZS is the divisor that turns the yearly sludge sums into means. If it is
                    // zero, the double divisions below give Infinity or NaN.
                    double FMZS = vars.ISUMTS[0];
                    csvWriter.Write("MITTLERER TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN JAHR");
                    csvWriter.NextLine();
                    csvWriter.Write("Jahr, TSc [kg], TSn [kg], TSp [kg], TSges [kg]");
                    csvWriter.NextLine();

                    csvSerułDigits = 0;

                    // Each treatment unit gets its own three blocks, each with its own heading and
                    // column line: mean dry solids, mean sludge production and sludge age.
                    for (int i = 0; i < vars.NSUBST; i++)
                    {
                        csvWriter.Write((int?)Jahr);
                        csvWriter.Write(vars.TSCSUM[i, 0] / FMZS, csvSerułDigits);
                        csvWriter.Write(vars.TSNSUM[i, 0] / FMZS, csvSerułDigits);
                        csvWriter.Write(vars.TSPSUM[i, 0] / FMZS, csvSerułDigits);
                        csvWriter.Write(vars.TSGSUM[i, 0] / FMZS, csvSerułDigits);
                        csvWriter.NextLine();
                        csvWriter.Write("MITTLERE SCHLAMMPRODUKTION IM BELEBUNGSBECKEN JAHR");
                        csvWriter.NextLine();
                        csvWriter.Write("Jahr, USc [kg/d], USn [kg/d], USp [kg/d], USges [kg/d]");
                        csvWriter.NextLine();
                        csvWriter.Write((int?)Jahr);
                        csvWriter.Write(vars.USCSUM[i, 0] / FMZS, csvSerułDigits);
                        csvWriter.Write(vars.USNSUM[i, 0] / FMZS, csvSerułDigits);
                        csvWriter.Write(vars.USPSUM[i, 0] / FMZS, csvSerułDigits);
                        csvWriter.Write(vars.USGSUM[i, 0] / FMZS, csvSerułDigits);
                        csvWriter.NextLine();
                        csvWriter.Write("MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN JAHR");
                        csvWriter.NextLine();
                        csvWriter.Write("Jahr, TC [d], TN [d]");
                        csvWriter.NextLine();
                        csvWriter.Write((int?)Jahr);
                        if (vars.MITNTB[i] == 1)
                        {
                            // Sludge age is the dry solids sum over the sludge production sum. The
                            // FMZS divisor cancels, so the raw sums are used. For example, 36000 /
                            // 3000 gives 12 days.
                            csvWriter.Write(vars.TSCSUM[i, 0] / vars.USCSUM[i, 0], csvSerułDigits);
                            csvWriter.Write(vars.TSNSUM[i, 0] / vars.USNSUM[i, 0], csvSerułDigits);
                        }
                        else
                        {
                            csvWriter.Write(vars.TSCSUM[i, 0] / vars.USCSUM[i, 0], csvSerułDigits);
                            // Units with MITNTB other than 1 get a 0 in the TN column, so every
                            // row keeps the same number of columns.
                            csvWriter.Write((int?)0);
                        }
                        csvWriter.NextLine();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the fixed-width text report to OUTGLS in the directory. F0 and F2 formats round,
        /// while the values cast with (int) are cut, so the two can differ. For example, 12.6 shows
        /// as 13 through F0 but as 12 after a cast.
        /// </summary>
        public static void WriteFormatierteAusgabe(Vars vars, string directory, int Jahr)
        {
            string outFilePath = Path.Combine(directory, vars.OUTGLS);
            double[] X = new double[6];
            double[] DZU = new double[6];
            double[] DAB = new double[6];
            double[] DUE = new double[6];
            int[] DGE = new int[7];

            // Opened with the same arguments as the CSV writer, but as the plain writer; WriteLine
            // and NextLine write whole text lines.
            using (var sw = new CSVWriter(outFilePath, true, Encoding.UTF8))
            {
                sw.WriteLine(string.Format(" ERGEBNISSE DES JAHRES {0,4:F0}", Jahr));
                sw.WriteLine(" =========================");
                sw.NextLine();
                sw.WriteLine(" TAGESABLAUFWASSERMENGEN");
                sw.WriteLine(" =========================");
                sw.NextLine();
                sw.WriteLine("  TAG I     JAN      FEB      MAR      APR      MAI      JUN      JUL      AUG      SEP      OKT      NOV      DEZ  I TAG");
                sw.WriteLine(" ------------------------------------------------------------------------------------------------------------------------------");
                sw.WriteLine("      I  [cbm/d]  [cbm/d]  [cbm/d]  [cbm/d]  [cbm/d]  [cbm/d]  [cbm/d]  [cbm/d]  [cbm/d]  [cbm/d]  [cbm/d]  [cbm/d] I");
                sw.WriteLine(" ------------------------------------------------------------------------------------------------------------------------------");
                // All 31 rows are written for every month, so rows for days a month lacks show
                // whatever the daily table holds, which is 0 after the clear in Write.
                for (int day = 0; day < 31; ++day)
                {
                    string str = string.Format(" {0,3:F0}  I", day + 1);
                    for (int month = 0; month < 12; ++month)
                    {
                        // The first month column is one character narrower because the row label
                        // ends in "I" right before it. That keeps the numbers under the month
                        // headings.
                        if (month == 0)
                            str += string.Format("{0,8:F0}", vars.BTSUAB[7, day, month]);
                        else
                            str += string.Format("{0,9:F0}", vars.BTSUAB[7, day, month]);
                    }

                    sw.WriteLine(str + string.Format("  I {0,3:F0}", day + 1));
                }

                sw.NextLine();
                sw.WriteLine(string.Format(" ERGEBNISSE DES JAHRES {0,4:F0}", Jahr));
                sw.NextLine();
                sw.NextLine();
                // One table per load parameter, indices 0 to 6, headed with the label from
                // GetStoffBez; flow (index 7) has its own table above.
                for (int parameter = 0; parameter <= 6; ++parameter)
                {
                    string stoffBez = GetStoffBez(parameter);
                    sw.NextLine();
                    sw.WriteLine(" TAGESABLAUFFRACHTEN FUER SCHMUTZPARAMETER " + stoffBez);
                    sw.WriteLine(" ===============================================");
                    sw.NextLine();
                    sw.WriteLine("  TAG I     JAN      FEB      MAR      APR      MAI      JUN      JUL      AUG      SEP      OKT      NOV      DEZ  I TAG");
                    sw.WriteLine(" ------------------------------------------------------------------------------------------------------------------------------");
                    sw.WriteLine("      I   [kg/d]   [kg/d]   [kg/d]   [kg/d]   [kg/d]   [kg/d]   [kg/d]   [kg/d]   [kg/d]   [kg/d]   [kg/d]   [kg/d] I");
                    sw.WriteLine(" ------------------------------------------------------------------------------------------------------------------------------");
                    for (int day = 0; day < 31; ++day)
                    {
                        string str = string.Format(" {0,3:F0}  I", day + 1);
                        for (int month = 0; month < 12; ++month)
                        {
                            if (month == 0)
                                str += string.Format("{0,8:F0}", vars.BTSUAB[parameter, day, month]);
                            else
                                str += string.Format("{0,9:F0}", vars.BTSUAB[parameter, day, month]);
                        }

                        sw.WriteLine(str + string.Format("  I {0,3:F0}", day + 1));
                    }
                }

                if (vars.JKAOUT == 1 || vars.JGEOUT == 1)
                {
                    sw.NextLine();
                    sw.WriteLine(" MISCHWASSERFRACHTEN");
                    sw.NextLine();
                    sw.WriteLine(" ------------------------------------------------------------------------------------------------------------------------------");
                    sw.WriteLine("                                      Q           BSB         CSB    PHOSPHOR       NH4-N       ORG-N       NO3-N        Nges");
                    sw.WriteLine(" ------------------------------------------------------------------------------------------------------------------------------");
                    sw.WriteLine("                                   [cbm/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]");
                    sw.WriteLine(" ------------------------------------------------------------------------------------------------------------------------------");
                    int inflowNges = (int)(vars.BSUMZU[4, 0] + vars.BSUMZU[2, 0]);
                    // Same column order as the CSV (indices 0, 1, 3, 4, 2, then 0 for NO3-N), each
                    // right-aligned in 12 characters.
                    sw.WriteLine(" ZULAUF                       " + string.Format("{0,12:F0}", vars.QSUMZU[0]) + string.Format("{0,12:F0}", vars.BSUMZU[0, 0]) + string.Format("{0,12:F0}", vars.BSUMZU[1, 0]) + string.Format("{0,12:F0}", vars.BSUMZU[3, 0]) + string.Format("{0,12:F0}", vars.BSUMZU[4, 0]) + string.Format("{0,12:F0}", vars.BSUMZU[2, 0]) + string.Format("{0,12:F0}", 0) + string.Format("{0,12:F0}", inflowNges));
                    sw.WriteLine(" ABLAUF");
                    // Fills X with outflow plus plant overflow per parameter; the area and
                    // concentration sections below read it, and both can only run when this
                    // section has run.
                    double fQ = vars.QSUMAB[0] + vars.QUEB[0];
                    for (int index = 0; index < 6; ++index)
                        X[index] = vars.BSUMAB[index, 0] + vars.BUEB[index, 0];
                    int outflowNges = (int)(X[4] + X[2] + vars.NO3NES[0]);
                    sw.WriteLine("          GESAMT (KA)         " + string.Format("{0,12:F0}", fQ) + string.Format("{0,12:F0}", X[0]) + string.Format("{0,12:F0}", X[1]) + string.Format("{0,12:F0}", X[3]) + string.Format("{0,12:F0}", X[4]) + string.Format("{0,12:F0}", X[2]) + string.Format("{0,12:F0}", vars.NO3NES[0]) + string.Format("{0,12:F0}", outflowNges));
                    sw.Flush();
                    // The overflow row is shown as the part of the total above ("davon"), with its
                    // own Nges from indices 4 and 2 and no NO3-N.
                    int overflowNges = (int)(vars.BUEB[4, 0] + vars.BUEB[2, 0]);
                    sw.WriteLine("   davon  UEBERLAUF (KA)      " + string.Format("{0,12:F0}", vars.QUEB[0]) + string.Format("{0,12:F0}", vars.BUEB[0, 0]) + string.Format("{0,12:F0}", vars.BUEB[1, 0]) + string.Format("{0,12:F0}", vars.BUEB[3, 0]) + string.Format("{0,12:F0}", vars.BUEB[4, 0]) + string.Format("{0,12:F0}", vars.BUEB[2, 0]) + string.Format("{0,12:F0}", 0) + string.Format("{0,12:F0}", overflowNges));
                    sw.NextLine();
                }

                if (vars.JGEOUT == 1 && vars.IN8888)
                {
                    // The longer label padding stands in for the flow column, so the area values
                    // start under BSB.
                    sw.WriteLine(" UEBERLAUF (GEBIET)                       " + string.Format("{0,12:F0}", vars.UEBGEB[0]) + string.Format("{0,12:F0}", vars.UEBGEB[1]) + string.Format("{0,12:F0}", vars.UEBGEB[3]) + string.Format("{0,12:F0}", vars.FBNH4N * vars.UEBGEB[2]) + string.Format("{0,12:F0}", (1.0 - vars.FBNH4N) * vars.UEBGEB[2]) + string.Format("{0,12:F0}", 0) + string.Format("{0,12:F0}", vars.UEBGEB[2]));
                    sw.NextLine();
                    // Each part is cut before adding, as in the CSV, so this can be lower than
                    // outflowNges above.
                    int outflowNges = (int)X[4] + (int)vars.NO3NES[0] + (int)X[2];
                    DGE[0] = (int)(X[0] + vars.UEBGEB[0]);
                    DGE[1] = (int)(X[1] + vars.UEBGEB[1]);
                    DGE[2] = (int)(X[3] + vars.UEBGEB[3]);
                    DGE[3] = (int)(X[4] + vars.FBNH4N * vars.UEBGEB[2]);
                    DGE[4] = (int)(X[2] + (1.0 - vars.FBNH4N) * vars.UEBGEB[2]);
                    DGE[5] = (int)vars.NO3NES[0];
                    DGE[6] = outflowNges + vars.UEBGEB[2];
                    var line = " GESAMTEMISSION                           ";
                    for (int i = 0; i < DGE.Length; i++)
                    {
                        line += string.Format("{0,12:F0}", DGE[i]);
                    }

                    sw.WriteLine(line);
                    sw.NextLine();
                    sw.Flush();
                }

                if (vars.JKAOUT == 1)
                {
                    sw.WriteLine(" MISCHWASSERKONZENTRATIONEN");
                    sw.WriteLine(" ------------------------------------------------------------------------------------------------------------------------------");
                    sw.NextLine();
                    sw.WriteLine(" ------------------------------------------------------------------------------------------------------------------------------");
                    sw.WriteLine("                                                  BSB         CSB    PHOSPHOR       NH4-N       ORG-N       NO3-N        Nges");
                    sw.WriteLine(" ------------------------------------------------------------------------------------------------------------------------------");
                    sw.WriteLine("                                                [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]");
                    sw.WriteLine(" ------------------------------------------------------------------------------------------------------------------------------");
                    sw.NextLine();
                    // Concentration in mg/l as kg per cbm times 1000, printed with two decimals. A
                    // zero inflow volume prints Infinity or NaN text.
                    double fKonRZU = (vars.BSUMZU[4, 0] + vars.BSUMZU[2, 0]) / vars.QSUMZU[0] * 1000.0;
                    for (int index = 0; index < 6; ++index)
                        DZU[index] = vars.BSUMZU[index, 0] / vars.QSUMZU[0] * 1000.0;
                    sw.WriteLine(" ZULAUF                                   " + string.Format("{0,12:F2}", DZU[0]) + string.Format("{0,12:F2}", DZU[1]) + string.Format("{0,12:F2}", DZU[3]) + string.Format("{0,12:F2}", DZU[4]) + string.Format("{0,12:F2}", DZU[2]) + string.Format("{0,12:F2}", 0) + string.Format("{0,12:F2}", fKonRZU));
                    sw.WriteLine(" ABLAUF");
                    double fQ = vars.QSUMAB[0] + vars.QUEB[0];
                    // Nges is cast to an integer, so its F2 output always ends in .00. For
                    // example, 18.76 prints as 18.00.
                    int nges = (int)((X[4] + X[2] + vars.NO3NES[0]) / fQ * 1000.0);
                    for (int index = 0; index < 6; ++index)
                        DAB[index] = X[index] / fQ * 1000.0;
                    sw.WriteLine("          GESAMT (KA)                     " + string.Format("{0,12:F2}", DAB[0]) + string.Format("{0,12:F2}", DAB[1]) + string.Format("{0,12:F2}", DAB[3]) + string.Format("{0,12:F2}", DAB[4]) + string.Format("{0,12:F2}", DAB[2]) + string.Format("{0,12:F2}", vars.NO3NES[0] / fQ * 1000.0) + string.Format("{0,12:F2}", nges));
                    // The overflow concentration row is written only if the plant overflow volume
                    // is at least 0.001 cbm, so there is no division by a zero or tiny volume. Its
                    // values use F0, unlike the F2 rows above it.
                    if (vars.QUEB[0] >= 0.001)
                    {
                        nges = (int)((vars.BUEB[4, 0] + vars.BUEB[2, 0]) / vars.QUEB[0] * 1000.0);
                        for (int index = 0; index < 6; ++index)
                            DUE[index] = vars.BUEB[index, 0] / vars.QUEB[0] * 1000.0;
                        sw.WriteLine("   davon  UEBERLAUF (KA)                  " + string.Format("{0,12:F0}", DUE[0]) + string.Format("{0,12:F0}", DUE[1]) + string.Format("{0,12:F0}", DUE[3]) + string.Format("{0,12:F0}", DUE[4]) + string.Format("{0,12:F0}", DUE[2]) + string.Format("{0,12:F0}", 0) + string.Format("{0,12:F0}", nges));
                    }
                    // Mean dry solids are the yearly sums over FMZS. The second row divides them
                    // again by VSUBST for the unit to give kg/cbm with three decimals.
                    double FMZS = vars.ISUMTS[0];
                    sw.WriteLine(" MITTLERER TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN");
                    sw.NextLine();
                    sw.WriteLine(" -----------------------------------------");
                    sw.WriteLine("       TSc       TSn       TSp     TSges");
                    sw.WriteLine(" -----------------------------------------");
                    sw.WriteLine("       [kg]      [kg]      [kg]      [kg]");
                    sw.WriteLine("   [kg/cbm]  [kg/cbm]  [kg/cbm]  [kg/cbm]");
                    sw.WriteLine(" -----------------------------------------");
                    // The three sludge blocks repeat, with their headings, for each treatment unit
                    // in turn.
                    for (int index = 0; index < vars.NSUBST; ++index)
                    {
                        sw.WriteLine(string.Format(" {0,10:F0}", vars.TSCSUM[index, 0] / FMZS) + string.Format("{0,10:F0}", vars.TSNSUM[index, 0] / FMZS) + string.Format("{0,10:F0}", vars.TSPSUM[index, 0] / FMZS) + string.Format("{0,10:F0}", vars.TSGSUM[index, 0] / FMZS));
                        sw.NextLine();
                        sw.WriteLine(string.Format(" {0,10:F3}", vars.TSCSUM[index, 0] / FMZS / vars.VSUBST[index]) + string.Format("{0,10:F3}", vars.TSNSUM[index, 0] / FMZS / vars.VSUBST[index]) + string.Format("{0,10:F3}", vars.TSPSUM[index, 0] / FMZS / vars.VSUBST[index]) + string.Format("{0,10:F3}", vars.TSGSUM[index, 0] / FMZS / vars.VSUBST[index]));
                        sw.NextLine();
                        sw.NextLine();
                        sw.NextLine();
                        sw.WriteLine(" MITTLERE SCHLAMMPRODUKTION IM BELEBUNGSBECKEN");
                        sw.NextLine();
                        sw.WriteLine(" -----------------------------------------");
                        sw.WriteLine("       USc       USn       USp     USges");
                        sw.WriteLine(" -----------------------------------------");
                        sw.WriteLine("     [kg/d]    [kg/d]    [kg/d]    [kg/d]");
                        sw.WriteLine(" -----------------------------------------");
                        sw.WriteLine(string.Format(" {0,10:F0}", vars.USCSUM[index, 0] / FMZS) + string.Format("{0,10:F0}", vars.USNSUM[index, 0] / FMZS) + string.Format("{0,10:F0}", vars.USPSUM[index, 0] / FMZS) + string.Format("{0,10:F0}", vars.USGSUM[index, 0] / FMZS));
                        sw.NextLine();
                        sw.NextLine();
                        sw.NextLine();
                        sw.WriteLine(" MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN");
                        sw.NextLine();
                        sw.WriteLine(" -----------------------------------------");
                        sw.WriteLine("        TC        TN");
                        sw.WriteLine(" -----------------------------------------");
                        sw.WriteLine("        [d]       [d]");
                        sw.WriteLine(" -----------------------------------------");
                        // TN is printed only for units whose MITNTB is 1. Other units get a single
                        // TC value, with no placeholder in the text report.
                        if (vars.MITNTB[index] == 1)
                            sw.WriteLine(" " + string.Format("{0,10:F0}", vars.TSCSUM[index, 0] / vars.USCSUM[index, 0]) + string.Format("{0,10:F0}", vars.TSNSUM[index, 0] / vars.USNSUM[index, 0]));
                        else
                            sw.WriteLine(" " + string.Format("{0,10:F0}", vars.TSCSUM[index, 0] / vars.USCSUM[index, 0]));
                        sw.NextLine();
                    }
                }
            }
        }
    }
}

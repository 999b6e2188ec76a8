/*
 * Turns the accumulated results of a simulation run, held in a shared Vars object, into two report
 * files in one directory: a fixed-width text report named by vars.OUTGLS, and a CSV file with the
 * same name and a csv extension. Write produces the text report first and the CSV second, and only
 * the CSV gets the run-total section from WriteLaufzeitergebnisse. JKAOUT and JGEOUT, each
 * compared with 1, decide which sections appear. Yearly figures are run sums divided by NYEAR, and
 * concentrations are load over volume times 1000. When IN8888 holds and KOSOK1 with IN9999 does
 * not, each writer overwrites vars.UEBGEB, so the call order decides what that array holds
 * afterwards.
 */
using System.IO;
using System.Text;
using Evdania.IO;
using evdania.Gesim.Core.Properties;

namespace evdania.Gesim.Core {
    /// <summary>
    /// Stateless holder of static report writers; everything printed comes from the Vars argument,
    /// and only the IN8888 branches write back into it, through vars.UEBGEB.
    /// </summary>
    internal class KaOut4 {
        /// <summary>
        /// Separator lines used only in the text report. The short double line underlines the
        /// MITTLERE JAHRESERGEBNISSE titles, the short single line frames the solids,
        /// sludge-production and sludge-age tables, and the long single line frames the load and
        /// concentration tables.
        /// </summary>
        private const string KURZDOPPELLINIE = " =========================";
        private const string KURZEINFACHLINIE = " -----------------------------------------";
        private const string LANGEINFACHLINIE = " ------------------------------------------------------------------------------------------------------------------------------";

        /// <summary>
        /// Write the KA output files, both CSV, and formatted output
        /// </summary>
        /// <param name="vars">The vars class.</param>
        public static void Write(Vars vars, string directory) {            
            // The text report is written before the CSV. In the IN8888 case both writers rebuild
            // vars.UEBGEB from SUEGEB divided by NYEAR, so the yearly rows of both files use the
            // same values; the CSV's run-total section then leaves vars.UEBGEB holding undivided
            // run totals. When JGEOUT is 1 and neither overflow case holds, each writer adds the
            // warning once.
            WriteFormatierteAusgabe(vars, directory);
            WriteCSV(vars, directory);
        }

        /// <summary>
        /// Write the csv output to a comma seperated values (CSV) output file.
        /// </summary>
        public static void WriteCSV(Vars vars, string directory) {
            // Output file path.
            string outputfile = Path.Combine(directory, Path.ChangeExtension(vars.OUTGLS, "csv"));
            // BRZU collects, per substance index, the plant outflow plus the plant overflow load
            // over the run (BSUMAB + BUEB). It is filled only inside the first JKAOUT/JGEOUT block
            // and read by every later section. BRAB, BRUEB and FRACHTUEB receive derived
            // concentrations.
            double[] BRZU = new double[6], BRAB = new double[6], BRUEB = new double[6], FRACHTUEB = new double[6];
            // Seven total-emission values in the order BSB, CSB, PHOSPHOR, NH4-N, ORG-N, NO3-N,
            // Nges, matching the load header.
            int[] EMISSION_GESAMT = new int[7];
            // Every yearly figure below is a run sum divided by this value; with YEARS at 0 the
            // double divisions give infinity or NaN rather than throwing.
            double YEARS = vars.NYEAR;

            // The writer is disposed when this block ends, so every section, including the one
            // written by WriteLaufzeitergebnisse, has to be written inside it.
            using (CSVWriterEx writer = new CSVWriterEx(outputfile, true, Encoding.UTF8)) {
                // Two decimals apply to loads and concentrations; the value is switched to 0
                // before the solids and sludge tables.
                int decimalPlaces = 2;
   
                // The load section runs when either flag is 1. The later JGEOUT block and JKAOUT
                // block each imply this condition, so BRZU is always filled before they read it.
                if (vars.JKAOUT == 1 || vars.JGEOUT == 1) {
                    writer.Write("MITTLERE MISCHWASSERFRACHTEN");
                    writer.NextLine();
                    writer.Write("Herkunft, Q [cbm/a], BSB [kg/a], CSB [kg/a], PHOSPHOR [kg/a], NH4-N [kg/a], ORG-N [kg/a], NO3-N [kg/a], Nges [kg/a]");
                    writer.NextLine();

                    // NGES WERT.
                    double NGES_ZU = (vars.BSUMZU[4, 1] + vars.BSUMZU[2, 1]) / YEARS;

                    // OUTPUT -- ZULAUF.
                    writer.Write(Properties.Resources.Zulauf);
                    // Values are written in the index order 0, 1, 3, 4, 2, so that by the header
                    // index 0 lands in BSB, 1 in CSB, 3 in PHOSPHOR, 4 in NH4-N and 2 in ORG-N.
                    // Every row built from BSUMZU, BSUMAB, BUEB or BRZU in this class follows that
                    // mapping.
                    writer.Write(vars.QSUMZU[1] / YEARS, decimalPlaces);
                    writer.Write(vars.BSUMZU[0, 1] / YEARS, decimalPlaces);
                    writer.Write(vars.BSUMZU[1, 1] / YEARS, decimalPlaces);
                    writer.Write(vars.BSUMZU[3, 1] / YEARS, decimalPlaces);
                    writer.Write(vars.BSUMZU[4, 1] / YEARS, decimalPlaces);
                    writer.Write(vars.BSUMZU[2, 1] / YEARS, decimalPlaces);
                    // The inflow has no NO3-N figure, so this column is filled with 0.
                    writer.Write(0d, decimalPlaces);
                    // Inflow Nges is NH4-N plus ORG-N per year; e.g. run sums of 300 and 120 kg
                    // over 4 years give (300 + 120) / 4 = 105.
                    writer.Write(NGES_ZU, decimalPlaces);
                    writer.NextLine();

                    // Outflow volume counts the plant discharge plus the plant overflow volume,
                    // matching BRZU, which adds the same two sources per substance.
                    double QSUMAB = vars.QSUMAB[1] + vars.QUEB[1];

                    // BSUMAB;
                    for (int i = 0; i < 6; i++)
                        BRZU[i] = vars.BSUMAB[i, 1] + vars.BUEB[i, 1];

                    // NGES WERT.
                    double NGES_AB = BRZU[4] / YEARS + vars.NO3NES[1] / YEARS + BRZU[2] / YEARS;

                    // OUTPUT -- ABLAUF.
                    writer.Write(Properties.Resources.Ablauf);
                    writer.Write(QSUMAB / YEARS, decimalPlaces);
                    writer.Write(BRZU[0] / YEARS, decimalPlaces);
                    writer.Write(BRZU[1] / YEARS, decimalPlaces);
                    writer.Write(BRZU[3] / YEARS, decimalPlaces);
                    writer.Write(BRZU[4] / YEARS, decimalPlaces);
                    writer.Write(BRZU[2] / YEARS, decimalPlaces);
                    // NO3-N comes from NO3NES, which has no counterpart in BSUMAB, and it enters
                    // Nges only in the outflow row.
                    writer.Write(vars.NO3NES[1] / YEARS, decimalPlaces);
                    // Example: NH4-N 200, NO3-N 120 and ORG-N 80 kg over 4 years give 50 + 30 + 20
                    // = 100 kg/a. This stays a double, unlike the truncated Nges in the emission
                    // rows.
                    writer.Write(NGES_AB, decimalPlaces);
                    writer.NextLine();
                }

                // Total-emission rows need JGEOUT and one of two cases. With KOSOK1 and IN9999,
                // vars.UEBGEB is used as already set; with IN8888 it is first rebuilt from SUEGEB.
                // Any other case yields only a warning message.
                if (vars.JGEOUT == 1) {
                    if (vars.KOSOK1 && vars.IN9999) {
                        writer.Write(Properties.Resources.UeberlaufGebiet);
                        // The area-overflow row has no volume figure, so a zero fills the Q column
                        // and keeps the loads under their headers.
                        writer.Write((int?) 0);
                        writer.Write(vars.UEBGEB[0], decimalPlaces);
                        writer.Write(vars.UEBGEB[1], decimalPlaces);
                        writer.Write(vars.UEBGEB[3], decimalPlaces);
                        // UEBGEB[2] is a nitrogen total that FBNH4N splits into an NH4-N share,
                        // with the rest going to ORG-N. E.g. UEBGEB[2] = 100 and FBNH4N = 0.6 give
                        // 60 and 40, and the full 100 goes into Nges.
                        writer.Write(vars.FBNH4N * vars.UEBGEB[2], decimalPlaces);
                        writer.Write((1 - vars.FBNH4N) * vars.UEBGEB[2], decimalPlaces);
                        writer.Write(0d, decimalPlaces);
                        writer.Write(vars.UEBGEB[2], decimalPlaces);
                        writer.NextLine();

                        // Aggregate for Nges.
                        int NGES = (int)(BRZU[4] / YEARS) + (int)(BRZU[2] / YEARS) + (int)(vars.NO3NES[1] / YEARS);

                        // Output values.
                        EMISSION_GESAMT[0] = (int)(BRZU[0] / YEARS + vars.UEBGEB[0]);
                        // Each total is the yearly plant outflow from BRZU plus the matching
                        // area-overflow load, cast to int, which truncates toward zero: 12.7 + 30
                        // gives 42.
                        EMISSION_GESAMT[1] = (int)(BRZU[1] / YEARS + vars.UEBGEB[1]);
                        EMISSION_GESAMT[2] = (int)(BRZU[3] / YEARS + vars.UEBGEB[3]);
                        EMISSION_GESAMT[3] = (int)(BRZU[4] / YEARS + vars.FBNH4N * vars.UEBGEB[2]);
                        EMISSION_GESAMT[4] = (int)(BRZU[2] / YEARS + (1 - vars.FBNH4N) * vars.UEBGEB[2]);
                        EMISSION_GESAMT[5] = (int)(vars.NO3NES[1] / YEARS);
                        // Nges adds UEBGEB[2] to NGES, whose three outflow terms were truncated
                        // one by one: 12.7, 5.6 and 3.9 give 12 + 5 + 3 = 20. The text report
                        // truncates their sum once instead, giving 22 for the same inputs.
                        EMISSION_GESAMT[6] = NGES + vars.UEBGEB[2];

                        // OUTPUT - GESAMTEMISSION.
                        writer.Write(Properties.Resources.Gesamtemission);
                        writer.Write((int?) 0);
                        // The leading zero again fills the Q column, and the seven totals follow
                        // in header order.
                        for (int i = 0; i < EMISSION_GESAMT.Length; i++)
                            writer.Write(EMISSION_GESAMT[i], decimalPlaces);
                        writer.NextLine();
                    }
                    else if (vars.IN8888) {
                        // Calculate yearly values.
                        for (int i = 0; i < 4; i++)
                            vars.UEBGEB[i] = (int) (vars.SUEGEB[i]/vars.NYEAR);

                        // OUTPUT - GESAMTEMISSION.
                        writer.Write(Properties.Resources.UeberlaufGebiet);
                        // At this point the loop above has replaced vars.UEBGEB[0..3] with the run
                        // sums in SUEGEB divided by NYEAR and truncated; e.g. 1003 over 4 years
                        // gives 250. The row itself is built as in the first branch.
                        writer.Write((int?) 0);
                        writer.Write(vars.UEBGEB[0], decimalPlaces);
                        writer.Write(vars.UEBGEB[1], decimalPlaces);
                        writer.Write(vars.UEBGEB[3], decimalPlaces);
                        writer.Write(vars.FBNH4N * vars.UEBGEB[2], decimalPlaces);
                        writer.Write((1 - vars.FBNH4N) * vars.UEBGEB[2], decimalPlaces);
                        writer.Write(0d, decimalPlaces);
                        writer.Write(vars.UEBGEB[2], decimalPlaces);
                        writer.NextLine();

                        // Same totals as in the first branch, now using the rebuilt UEBGEB values.
                        int NGES = (int)(BRZU[4] / YEARS) + (int)(BRZU[2] / YEARS) + (int)(vars.NO3NES[1] / YEARS);
                        EMISSION_GESAMT[0] = (int)(BRZU[0] / YEARS + vars.UEBGEB[0]);
                        EMISSION_GESAMT[1] = (int)(BRZU[1] / YEARS + vars.UEBGEB[1]);
                        EMISSION_GESAMT[2] = (int)(BRZU[3] / YEARS + vars.UEBGEB[3]);
                        EMISSION_GESAMT[3] = (int)(BRZU[4] / YEARS + vars.FBNH4N * vars.UEBGEB[2]);
                        EMISSION_GESAMT[4] = (int)(BRZU[2] / YEARS + (1 - vars.FBNH4N) * vars.UEBGEB[2]);
                        EMISSION_GESAMT[5] = (int)(vars.NO3NES[1] / YEARS);
                        EMISSION_GESAMT[6] = NGES + vars.UEBGEB[2];

                        writer.Write(Properties.Resources.Gesamtemission);
                        writer.Write((int?) 0);
                        for (int i = 0; i < EMISSION_GESAMT.Length; i++)
                            writer.Write(EMISSION_GESAMT[i], decimalPlaces);
                        writer.NextLine();
                    }
                    else {
                        // Neither overflow case applies, so no emission rows are written. Instead,
                        // the LfdNichtVollstaendig warning, formatted with vars.INPLFD, is added
                        // to Meldungen.
                        Meldungen.Add(Resources.MsgTypWarnung, string.Format(Resources.LfdNichtVollstaendig, vars.INPLFD));
                    }
                }

                    // The run-total section follows the yearly loads and emissions on the same
                    // open writer and applies its own JKAOUT/JGEOUT checks. In the IN8888 case it
                    // leaves vars.UEBGEB holding undivided run totals.
                    WriteLaufzeitergebnisse(vars, writer);

                    // As in the text report, concentrations, solids content, sludge production
                    // and sludge age are written whenever JKAOUT is 1.
                    if (vars.JKAOUT == 1) {
                        writer.Write("MITTLERE MISCHWASSERKONZENTRATIONEN");
                        writer.NextLine();

                        decimalPlaces = 2;
                        writer.Write("Herkunft, BSB [mg/l], CSB [mg/l], PHOSPHOR [mg/l], NH4-N [mg/l], ORG-N [mg/l],NO3-N [mg/l], Nges [mg/l],");
                        writer.NextLine();

                        // Concentrations are run load over run volume times 1000, and kg per cbm
                        // times 1000 is mg/l; e.g. 50 kg in 1000 cbm gives 50 mg/l. A zero inflow
                        // volume makes these doubles infinite or NaN.
                        double NGES_ZU = (vars.BSUMZU[4, 1] + vars.BSUMZU[2, 1]) / vars.QSUMZU[1] * 1000;

                        for (int i = 0; i < 6; i++)
                            FRACHTUEB[i] = vars.BSUMZU[i, 1] / vars.QSUMZU[1] * 1000;

                        // OUTPUT -- MISCHWASSERKONZENTRATIONEN - ZULAUF.
                        writer.Write(Properties.Resources.Zulauf);
                        writer.Write(FRACHTUEB[0], decimalPlaces);
                        writer.Write(FRACHTUEB[1], decimalPlaces);
                        writer.Write(FRACHTUEB[3], decimalPlaces);
                        writer.Write(FRACHTUEB[4], decimalPlaces);
                        writer.Write(FRACHTUEB[2], decimalPlaces);
                        // As in the load rows, inflow NO3-N is written as 0.
                        writer.Write(0d, decimalPlaces);
                        writer.Write(NGES_ZU, decimalPlaces);
                        writer.NextLine();

                        // Outflow concentrations divide the combined loads in BRZU by the combined
                        // volume of plant discharge and overflow, so both sides cover the same
                        // water.
                        double QSUMAB = vars.QSUMAB[1] + vars.QUEB[1];
                        double NGES_AB = (BRZU[4] + BRZU[2] + vars.NO3NES[1]) / QSUMAB * 1000;

                        for (int i = 0; i < 6; i++)
                            BRAB[i] = BRZU[i] / QSUMAB * 1000;

                        // OUTPUT - MISCHWASSERKONZENTRATIONEN - ABLAUF.
                        writer.Write(Properties.Resources.Ablauf);
                        writer.Write(BRAB[0], decimalPlaces);
                        writer.Write(BRAB[1], decimalPlaces);
                        writer.Write(BRAB[3], decimalPlaces);
                        writer.Write(BRAB[4], decimalPlaces);
                        writer.Write(BRAB[2], decimalPlaces);
                        // NO3-N uses the same volume, and Nges sums NH4-N, ORG-N and NO3-N before
                        // dividing.
                        writer.Write(vars.NO3NES[1] / QSUMAB * 1000, decimalPlaces);
                        writer.Write(NGES_AB, decimalPlaces);
                        writer.NextLine();
                        // From here on, values are written without decimals.
                        decimalPlaces = 0;

                        // Overflow concentrations are computed only when the overflow volume is at
                        // least 0.001, which keeps the division away from zero.
                        if (vars.QUEB[1] >= 0.001) {
                            NGES_AB = (int) (vars.BUEB[4, 1] / vars.QUEB[1] * 1000);

                            for (int i = 0; i < 6; i++)
                                BRUEB[i] = vars.BUEB[i, 1] / vars.QUEB[1] * 1000;
                        }

                        writer.Write("MITTLERER TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN");
                        writer.NextLine();

                        writer.Write("TSc [kg], TSn [kg], TSp [kg], TSges [kg]");
                        writer.NextLine();

                        // Each TS and US run sum is divided by ISUMTS[1] to give the mean written
                        // in the tables.
                        double AnzahlTimeSteps = vars.ISUMTS[1];
                        // One block is written per index below NSUBST. The solids header is
                        // written once before the loop, while the sludge-production and sludge-age
                        // headers repeat for every index.
                        for (int i = 0; i < vars.NSUBST; i++) {
                            writer.Write(vars.TSCSUM[i, 1] / AnzahlTimeSteps, decimalPlaces);
                            writer.Write(vars.TSNSUM[i, 1] / AnzahlTimeSteps, decimalPlaces);
                            writer.Write(vars.TSPSUM[i, 1] / AnzahlTimeSteps, decimalPlaces);
                            writer.Write(vars.TSGSUM[i, 1] / AnzahlTimeSteps, decimalPlaces);
                            writer.NextLine();

                            // Output for MITTLERE SCHLAMMPRODUKTION IM BELEBUNGSBECKEN.
                            writer.Write("MITTLERE SCHLAMMPRODUKTION IM BELEBUNGSBECKEN");
                            writer.NextLine();

                            writer.Write("USc [kg/d], USn [kg/d], USp [kg/d], USges [kg/d]");
                            writer.NextLine();

                            // Sludge-production means, in kg/d per the header, use the same
                            // divisor as the solids.
                            writer.Write(vars.USCSUM[i, 1] / AnzahlTimeSteps, decimalPlaces);
                            writer.Write(vars.USNSUM[i, 1] / AnzahlTimeSteps, decimalPlaces);
                            writer.Write(vars.USPSUM[i, 1] / AnzahlTimeSteps, decimalPlaces);
                            writer.Write(vars.USGSUM[i, 1] / AnzahlTimeSteps, decimalPlaces);
                            writer.NextLine();

                            // Output for MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN.
                            writer.Write("MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN");
                            writer.NextLine();
                            writer.WriteLine("TC [d], TN [d]");

                            // Sludge age is mean solids over mean production. Both sums run over
                            // the same divisor, so it cancels; e.g. 3000 kg over 300 kg/d gives 10
                            // d. TN is written only when MITNTB[i] is 1, otherwise a zero fills
                            // its column, and a zero production sum gives infinity or NaN.
                            if (vars.MITNTB[i] == 1) {
                                writer.Write(vars.TSCSUM[i, 1] / vars.USCSUM[i, 1], decimalPlaces);
                                writer.Write(vars.TSNSUM[i, 1] / vars.USNSUM[i, 1], decimalPlaces);
                            }
                            else {
                                writer.Write(vars.TSCSUM[i, 1] / vars.USCSUM[i, 1], decimalPlaces);
                                writer.Write((int?) 0);
                            }
                            writer.NextLine();
                        }
                    }
                }
            }

        /// <summary>
        /// Writes run totals to an already open CSV writer: the same rows as the yearly section of
        /// WriteCSV, but with sums not divided by NYEAR. It keeps its own BRZU, filled only when
        /// JKAOUT or JGEOUT is 1, which the JGEOUT rows depend on. The caller owns and disposes the
        /// writer.
        /// </summary>
        public static void WriteLaufzeitergebnisse(Vars vars, CSVWriterEx writer) {
            int decimalPlaces = 2;

            double NGES_AB;

            double[] BRZU = new double[6], BRAB = new double[6], BRUEB = new double[6], FRACHTUEB = new double[6];
            int[] EMISSION_GESAMT = new int[7];

            if (vars.JKAOUT == 1 || vars.JGEOUT == 1) {
                writer.Write("LAUFZEIT MISCHWASSERFRACHTEN");
                writer.NextLine();
               
                writer.Write("Herkunft, Q [cbm], BSB [kg], CSB [kg], PHOSPHOR [kg], NH4-N [kg], ORG-N [kg], NO3-N [kg], Nges [kg]");
                writer.NextLine();
                // Inflow Nges is NH4-N plus ORG-N cast to int and so truncated: 300.8 + 120.5
                // gives 421.
                int NGES_ZU = (int)(vars.BSUMZU[4, 1] + vars.BSUMZU[2, 1]);

                // OUTPUT -- ZULAUF.
                writer.Write(Properties.Resources.Zulauf);
                writer.Write(vars.QSUMZU[1], decimalPlaces);
                writer.Write(vars.BSUMZU[0, 1], decimalPlaces);
                writer.Write(vars.BSUMZU[1, 1], decimalPlaces);
                writer.Write(vars.BSUMZU[3, 1], decimalPlaces);
                writer.Write(vars.BSUMZU[4, 1], decimalPlaces);
                writer.Write(vars.BSUMZU[2, 1], decimalPlaces);
                writer.Write(0d, decimalPlaces);
                writer.Write(NGES_ZU, decimalPlaces);
                writer.NextLine();

                // Same combined volume and per-substance loads as in the yearly rows, without the
                // division.
                double QSUMAB = vars.QSUMAB[1] + vars.QUEB[1];

                // BSUMAB.
                for (int i = 0; i < 6; i++)
                    BRZU[i] = (vars.BSUMAB[i, 1] + vars.BUEB[i, 1]);

                // Outflow Nges adds NH4-N, NO3-N and ORG-N as doubles.
                NGES_AB = BRZU[4] + vars.NO3NES[1] + BRZU[2];

                // OUTPUT -- ABLAUF.
                writer.Write(Properties.Resources.Ablauf);
                writer.Write(QSUMAB, decimalPlaces);
                writer.Write(BRZU[0], decimalPlaces);
                writer.Write(BRZU[1], decimalPlaces);
                writer.Write(BRZU[3], decimalPlaces);
                writer.Write(BRZU[4], decimalPlaces);
                writer.Write(BRZU[2], decimalPlaces);
                writer.Write(vars.NO3NES[1], decimalPlaces);
                writer.Write(NGES_AB, decimalPlaces);
                writer.NextLine();
            }

            // The emission rows follow the same two cases as in WriteCSV. There is no else branch,
            // so nothing is added to Meldungen here.
            if (vars.JGEOUT == 1) {
                if (vars.KOSOK1 && vars.IN9999) {
                    writer.Write(Properties.Resources.UeberlaufGebiet);
                    // UEBGEB is used as it stands, so this row carries the same UEBGEB figures as
                    // the yearly area-overflow row.
                    writer.Write((int?) 0);
                    writer.Write(vars.UEBGEB[0], decimalPlaces);
                    writer.Write(vars.UEBGEB[1], decimalPlaces);
                    writer.Write(vars.UEBGEB[3], decimalPlaces);
                    writer.Write(vars.FBNH4N * vars.UEBGEB[2], decimalPlaces);
                    writer.Write((1 - vars.FBNH4N) * vars.UEBGEB[2], decimalPlaces);
                    writer.Write(0d, decimalPlaces);
                    writer.Write(vars.UEBGEB[2], decimalPlaces);
                    writer.NextLine();

                    // AGG for NGES.
                    int NGES = (int)BRZU[4] + (int)vars.NO3NES[1] + (int)BRZU[2];

                    // Output values.
                    EMISSION_GESAMT[0] = (int)(BRZU[0] + vars.UEBGEB[0]);
                    EMISSION_GESAMT[1] = (int)(BRZU[1] + vars.UEBGEB[1]);
                    EMISSION_GESAMT[2] = (int)(BRZU[3] + vars.UEBGEB[3]);
                    EMISSION_GESAMT[3] = (int)(BRZU[4] + vars.FBNH4N * vars.UEBGEB[2]);
                    EMISSION_GESAMT[4] = (int)(BRZU[2] + (1 - vars.FBNH4N) * vars.UEBGEB[2]);
                    EMISSION_GESAMT[5] = (int)vars.NO3NES[1];
                    // Nges combines the individually truncated outflow terms with UEBGEB[2]; e.g.
                    // 12.7, 3.9 and 5.6 kg give 12 + 3 + 5 = 20 before UEBGEB[2] is added.
                    EMISSION_GESAMT[6] = NGES + vars.UEBGEB[2];

                    // OUTPUT - GESAMTEMISSION.
                    writer.Write(Properties.Resources.Gesamtemission);
                    writer.Write((int?) 0);
                    for (int i = 0; i < EMISSION_GESAMT.Length; i++)
                        writer.Write(EMISSION_GESAMT[i], decimalPlaces);
                    writer.NextLine();
                }
                else if (vars.IN8888) {
                    // Overwrites vars.UEBGEB[0..3] with the truncated, undivided run sums from
                    // SUEGEB, e.g. 1003.9 becomes 1003. These values stay in vars after this call.
                    for (int i = 0; i < 4; i++)
                        vars.UEBGEB[i] = (int) vars.SUEGEB[i];

                    // OUTPUT - GESAMTEMISSION.
                    writer.Write(Properties.Resources.UeberlaufGebiet);
                    writer.Write((int?) 0);
                    writer.Write(vars.UEBGEB[0], decimalPlaces);
                    writer.Write(vars.UEBGEB[1], decimalPlaces);
                    writer.Write(vars.UEBGEB[3], decimalPlaces);
                    writer.Write(vars.FBNH4N * vars.UEBGEB[2], decimalPlaces);
                    writer.Write((1 - vars.FBNH4N) * vars.UEBGEB[2], decimalPlaces);
                    writer.Write(0d, decimalPlaces);
                    writer.Write(vars.UEBGEB[2], decimalPlaces);
                    writer.NextLine();

                    // Totals as above, now built from the undivided UEBGEB.
                    int NGES = (int)BRZU[4] + (int)vars.NO3NES[1] + (int)BRZU[2];
                    EMISSION_GESAMT[0] = (int)(BRZU[0] + vars.UEBGEB[0]);
                    EMISSION_GESAMT[1] = (int)(BRZU[1] + vars.UEBGEB[1]);
                    EMISSION_GESAMT[2] = (int)(BRZU[3] + vars.UEBGEB[3]);
                    EMISSION_GESAMT[3] = (int)(BRZU[4] + vars.FBNH4N * vars.UEBGEB[2]);
                    EMISSION_GESAMT[4] = (int)(BRZU[2] + (1 - vars.FBNH4N) * vars.UEBGEB[2]);
                    EMISSION_GESAMT[5] = (int)vars.NO3NES[1];
                    EMISSION_GESAMT[6] = NGES + vars.UEBGEB[2];

                    writer.Write(Properties.Resources.Gesamtemission);
                    writer.Write((int?) 0);
                    for (int i = 0; i < EMISSION_GESAMT.Length; i++)
                        writer.Write(EMISSION_GESAMT[i], decimalPlaces);
                    writer.NextLine();
                }
            }
        }

        /// <summary>
        /// Write the formatted output of the KA files.
        /// </summary>
        public static void WriteFormatierteAusgabe(Vars vars, string directory)
        {
            // The text report goes to vars.OUTGLS inside the directory, unchanged, while WriteCSV
            // writes beside it under the csv extension.
            string outputfile = Path.Combine(directory, vars.OUTGLS);
            double[] BRZU = new double[6], BRAB = new double[6], BRUEB = new double[6], FRACHTUEB = new double[6];
            int[] EMISSION_GESAMT = new int[7];

            double YEARS = vars.NYEAR;

            // CSVWriter is used here only through WriteLine and NextLine, with each data line
            // assembled beforehand as a fixed-width string.
            using (var writer = new CSVWriter(outputfile, true, Encoding.UTF8)) {

                // Output - Zulauf and Ablauf.
                if (vars.JKAOUT == 1 || vars.JGEOUT == 1) {
                    writer.WriteLine(" MITTLERE JAHRESERGEBNISSE");
                    writer.WriteLine(KURZDOPPELLINIE);
                    writer.NextLine();
                    writer.NextLine();
                    writer.WriteLine(" MISCHWASSERFRACHTEN");
                    writer.NextLine();
                    writer.WriteLine(LANGEINFACHLINIE);
                    // Data rows use 12-character right-aligned fields after a fixed label, so
                    // changing a label's width or a format shifts the values against these header
                    // columns.
                    writer.WriteLine("                                      Q           BSB         CSB    PHOSPHOR       NH4-N       ORG-N       NO3-N        Nges");
                    writer.WriteLine(LANGEINFACHLINIE);
                    writer.WriteLine("                                   [cbm/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]");
                    writer.WriteLine(LANGEINFACHLINIE);
                    // NGES_ZU is truncated before formatting, while the other columns are rounded
                    // by F0. E.g. NH4-N 12.7 and ORG-N 5.6 print as 13 and 6, but Nges prints as
                    // (int)18.3 = 18.
                    int NGES_ZU = (int) ((vars.BSUMZU[4, 1] + vars.BSUMZU[2, 1]) / YEARS);
                    writer.WriteLine(" ZULAUF                       "
                                     + string.Format("{0,12:F0}", vars.QSUMZU[1] / YEARS)
                                     + string.Format("{0,12:F0}", vars.BSUMZU[0, 1] / YEARS)
                                     + string.Format("{0,12:F0}", vars.BSUMZU[1, 1] / YEARS)
                                     + string.Format("{0,12:F0}", vars.BSUMZU[3, 1] / YEARS)
                                     + string.Format("{0,12:F0}", vars.BSUMZU[4, 1] / YEARS)
                                     + string.Format("{0,12:F0}", vars.BSUMZU[2, 1] / YEARS)
                                     + string.Format("{0,12:F0}", 0)
                                     + string.Format("{0,12:F0}", NGES_ZU));
                    writer.WriteLine(" ABLAUF");
                    double QSUMAB = vars.QSUMAB[1] + vars.QUEB[1];

                    for (int i = 0; i < 6; i++)
                        BRZU[i] = vars.BSUMAB[i, 1] + vars.BUEB[i, 1];

                    // Nges here truncates each yearly term before adding; e.g. 12.7, 3.9 and 5.6
                    // give 12 + 3 + 5 = 20.
                    int NGES_AB = (int) (BRZU[4]/YEARS) + (int) (vars.NO3NES[1]/YEARS) + (int) (BRZU[2]/YEARS);

                    // GESAMT (KA) holds plant discharge plus overflow, the same BRZU values and
                    // combined volume as the CSV outflow row.
                    writer.WriteLine("          GESAMT (KA)         "
                                     + string.Format("{0,12:F0}", QSUMAB / YEARS)
                                     + string.Format("{0,12:F0}", BRZU[0] / YEARS)
                                     + string.Format("{0,12:F0}", BRZU[1] / YEARS)
                                     + string.Format("{0,12:F0}", BRZU[3] / YEARS)
                                     + string.Format("{0,12:F0}", BRZU[4] / YEARS)
                                     + string.Format("{0,12:F0}", BRZU[2] / YEARS)
                                     + string.Format("{0,12:F0}", vars.NO3NES[1] / YEARS)
                                     + string.Format("{0,12:F0}", NGES_AB));

                    // Overflow Nges counts NH4-N and ORG-N from BUEB only, and its NO3-N column is
                    // printed as 0.
                    int NGESZU_AB = (int) (vars.BUEB[4, 1]/YEARS) + (int) (vars.BUEB[2, 1]/YEARS);

                    // This row shows the overflow part alone, from QUEB and BUEB, which the GESAMT
                    // (KA) row above already includes.
                    writer.WriteLine("   davon  UEBERLAUF (KA)      "
                                     + string.Format("{0,12:F0}", vars.QUEB[1] / YEARS)
                                     + string.Format("{0,12:F0}", vars.BUEB[0, 1] / YEARS)
                                     + string.Format("{0,12:F0}", vars.BUEB[1, 1] / YEARS)
                                     + string.Format("{0,12:F0}", vars.BUEB[3, 1] / YEARS)
                                     + string.Format("{0,12:F0}", vars.BUEB[4, 1] / YEARS)
                                     + string.Format("{0,12:F0}", vars.BUEB[2, 1] / YEARS)
                                     + string.Format("{0,12:F0}", 0)
                                     + string.Format("{0,12:F0}", NGESZU_AB));
                    writer.NextLine();
                }

                // Output - Gesamtemission.
                if (vars.JGEOUT == 1) {
                    // Same two cases as in WriteCSV. In the area-overflow and total-emission rows,
                    // a wider label takes the place of the Q field, so their seven numbers fall
                    // under BSB through Nges.
                    if (vars.KOSOK1 && vars.IN9999) {
                        // OUTPUT UEBERLAUF (GEBIET).
                        string zeile = " UEBERLAUF(GEBIET)                        ";
                        zeile += string.Format("{0,12:F0}", vars.UEBGEB[0]);
                        zeile += string.Format("{0,12:F0}", vars.UEBGEB[1]);
                        zeile += string.Format("{0,12:F0}", vars.UEBGEB[3]);
                        // FBNH4N splits the nitrogen total UEBGEB[2] into the NH4-N part and the
                        // ORG-N remainder, and each part is rounded by F0 on its own.
                        zeile += string.Format("{0,12:F0}", vars.FBNH4N*vars.UEBGEB[2]);
                        zeile += string.Format("{0,12:F0}", (1 - vars.FBNH4N)*vars.UEBGEB[2]);
                        zeile += string.Format("{0,12:F0}", 0);
                        zeile += string.Format("{0,12:F0}", vars.UEBGEB[2]);
                        writer.WriteLine(zeile);
                        writer.NextLine();

                        // Aggregate for Nges.
                        int NGES = (int)(BRZU[4] / YEARS + BRZU[2] / YEARS + vars.NO3NES[1] / YEARS);

                        // Output values.
                        EMISSION_GESAMT[0] = (int)(BRZU[0] / YEARS + vars.UEBGEB[0]);
                        EMISSION_GESAMT[1] = (int)(BRZU[1] / YEARS + vars.UEBGEB[1]);
                        EMISSION_GESAMT[2] = (int)(BRZU[3] / YEARS + vars.UEBGEB[3]);
                        EMISSION_GESAMT[3] = (int)(BRZU[4] / YEARS + vars.FBNH4N * vars.UEBGEB[2]);
                        EMISSION_GESAMT[4] = (int)(BRZU[2] / YEARS + (1 - vars.FBNH4N) * vars.UEBGEB[2]);
                        EMISSION_GESAMT[5] = (int)(vars.NO3NES[1] / YEARS);
                        // NGES truncates the summed yearly terms once, e.g. 12.7 + 5.6 + 3.9 =
                        // 22.2 gives 22, and UEBGEB[2] is then added.
                        EMISSION_GESAMT[6] = NGES + vars.UEBGEB[2];

                        // OUTPUT GESAMTEMISSION.
                        zeile = " GESAMTEMISSION                           ";
                        // The seven totals are appended as 12-character fields after the label, in
                        // header order.
                        for (int i = 0; i < EMISSION_GESAMT.Length; i++)
                            zeile += string.Format("{0,12:F0}", EMISSION_GESAMT[i]);
                        writer.WriteLine(zeile); 
                        writer.NextLine();
                    }
                    else if (vars.IN8888) {
                        // Rebuilds vars.UEBGEB[0..3] as truncated yearly means of SUEGEB before
                        // the row is built. WriteCSV later repeats this from the same SUEGEB, so
                        // both files print equal values.
                        for (int i = 0; i < 4; i++)
                            vars.UEBGEB[i] = (int) (vars.SUEGEB[i]/vars.NYEAR);

                        // OUTPUT UEBERLAUF (GEBIET).
                        string zeile = " UEBERLAUF(GEBIET)                       ";
                        zeile += string.Format("{0,12:F0}", vars.UEBGEB[0]);
                        zeile += string.Format("{0,12:F0}", vars.UEBGEB[1]);
                        zeile += string.Format("{0,12:F0}", vars.UEBGEB[3]);
                        zeile += string.Format("{0,12:F0}", vars.FBNH4N*vars.UEBGEB[2]);
                        zeile += string.Format("{0,12:F0}", (1 - vars.FBNH4N)*vars.UEBGEB[2]);
                        zeile += string.Format("{0,12:F0}", 0);
                        zeile += string.Format("{0,12:F0}", vars.UEBGEB[2]);
                        writer.WriteLine(zeile);

                        int NGES = (int)(BRZU[4] / YEARS + BRZU[2] / YEARS + vars.NO3NES[1] / YEARS);
                        EMISSION_GESAMT[0] = (int)(BRZU[0] / YEARS + vars.UEBGEB[0]);
                        EMISSION_GESAMT[1] = (int)(BRZU[1] / YEARS + vars.UEBGEB[1]);
                        EMISSION_GESAMT[2] = (int)(BRZU[3] / YEARS + vars.UEBGEB[3]);
                        EMISSION_GESAMT[3] = (int)(BRZU[4] / YEARS + vars.FBNH4N * vars.UEBGEB[2]);
                        EMISSION_GESAMT[4] = (int)(BRZU[2] / YEARS + (1 - vars.FBNH4N) * vars.UEBGEB[2]);
                        EMISSION_GESAMT[5] = (int)(vars.NO3NES[1] / YEARS);
                        EMISSION_GESAMT[6] = NGES + vars.UEBGEB[2];

                        // OUTPUT GESAMTEMISSION.
                        zeile = " GESAMTEMISSION                           ";
                        for (int i = 0; i < EMISSION_GESAMT.Length; i++)
                            zeile += string.Format("{0,12:F0}", EMISSION_GESAMT[i]);
                        writer.WriteLine(zeile);
                        writer.NextLine();
                    }
                    else {
                        // With neither case, the emission rows are left out and the warning is
                        // added to Meldungen; WriteCSV adds the same warning again.
                        Meldungen.Add(Resources.MsgTypWarnung, string.Format(Resources.LfdNichtVollstaendig, vars.INPLFD));
                    }
                }

                // The concentration, solids and sludge tables appear only when JKAOUT is 1, which
                // also means BRZU was filled by the load section.
                if (vars.JKAOUT == 1) {
                    writer.WriteLine(" MISCHWASSERKONZENTRATIONEN");
                    writer.WriteLine(LANGEINFACHLINIE);
                    writer.NextLine();
                    writer.WriteLine(LANGEINFACHLINIE);
                    writer.WriteLine("                                                  BSB         CSB    PHOSPHOR       NH4-N       ORG-N       NO3-N        Nges");
                    writer.WriteLine(LANGEINFACHLINIE);
                    writer.WriteLine("                                                [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]");
                    writer.WriteLine(LANGEINFACHLINIE);
                    writer.NextLine();
                    // Inflow Nges concentration is truncated to an int and then printed with F2,
                    // so it always ends in .00; e.g. 18.3 prints as 18.00.
                    int NGES_ZU = (int) ((vars.BSUMZU[4, 1] + vars.BSUMZU[2, 1])/vars.QSUMZU[1]*1000);

                    // kg divided by cbm times 1000 gives mg/l, and a zero inflow volume makes
                    // these infinite or NaN.
                    for (int i = 0; i < 6; i++)
                        FRACHTUEB[i] = vars.BSUMZU[i, 1] / vars.QSUMZU[1] * 1000;

                    // OUTPUT MISCHWASSERKONZENTRATIONEN ZULAUF
                    writer.WriteLine(" ZULAUF                                   " 
                                     + string.Format("{0,12:F2}", FRACHTUEB[0])
                                     + string.Format("{0,12:F2}", FRACHTUEB[1]) 
                                     + string.Format("{0,12:F2}", FRACHTUEB[3])
                                     + string.Format("{0,12:F2}", FRACHTUEB[4]) 
                                     + string.Format("{0,12:F2}", FRACHTUEB[2])
                                     + string.Format("{0,12:F2}", 0)
                                     + string.Format("{0,12:F2}", NGES_ZU));

                    writer.WriteLine(" ABLAUF");
                    double QSUMAB = vars.QSUMAB[1] + vars.QUEB[1];
                    // Outflow Nges divides NH4-N, ORG-N and NO3-N together by the combined volume,
                    // then truncates.
                    int NGES_AB = (int) ((BRZU[4] + BRZU[2] + vars.NO3NES[1])/QSUMAB*1000);
                    
                    for (int i = 0; i < 6; i++)
                        BRAB[i] = BRZU[i]/QSUMAB*1000;
                    
                    writer.WriteLine("          GESAMT (KA)                     "
                                     + string.Format("{0,12:F2}", BRAB[0])
                                     + string.Format("{0,12:F2}", BRAB[1]) 
                                     + string.Format("{0,12:F2}", BRAB[3])
                                     + string.Format("{0,12:F2}", BRAB[4]) 
                                     + string.Format("{0,12:F2}", BRAB[2])
                                     + string.Format("{0,12:F2}", vars.NO3NES[1] / QSUMAB * 1000)
                                     + string.Format("{0,12:F2}", NGES_AB));

                    // The overflow concentration row is printed only when the overflow volume is
                    // at least 0.001, and is left out otherwise. NGES_AB is reused for the
                    // overflow Nges, which is NH4-N plus ORG-N.
                    if (vars.QUEB[1] >= 0.001) {
                        NGES_AB = (int) ((vars.BUEB[4, 1] + vars.BUEB[2, 1])/vars.QUEB[1]*1000);

                        for (int i = 0; i < 6; i++)
                            BRUEB[i] = (vars.BUEB[i, 1]/vars.QUEB[1]*1000);
                        
                        // Unlike the rows above, these concentrations are printed with F0, without
                        // decimals.
                        writer.WriteLine("   davon  UEBERLAUF (KA)                  " 
                                         + string.Format("{0,12:F0}", BRUEB[0])
                                         + string.Format("{0,12:F0}", BRUEB[1]) 
                                         + string.Format("{0,12:F0}", BRUEB[3])
                                         + string.Format("{0,12:F0}", BRUEB[4]) 
                                         + string.Format("{0,12:F0}", BRUEB[2])
                                         + string.Format("{0,12:F0}", 0) 
                                         + string.Format("{0,12:F0}", NGES_AB));
                    }
                    
                    writer.NextLine();
                    writer.NextLine();
                    // The continuation repeats per index below NSUBST: solids first, then sludge
                    // production, then sludge age.
                    writer.WriteLine(" MITTLERE JAHRESERGEBNISSE (FORTSETZUNG)");
                    writer.WriteLine(KURZDOPPELLINIE);
                    writer.NextLine();
                    writer.NextLine();
                    writer.WriteLine(" MITTLERER TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN");
                    writer.NextLine();
                    writer.WriteLine(KURZEINFACHLINIE);
                    writer.WriteLine("       TSc       TSn       TSp     TSges");
                    writer.WriteLine(KURZEINFACHLINIE);
                    writer.WriteLine("       [kg]      [kg]      [kg]      [kg]");
                    writer.WriteLine("   [kg/cbm]  [kg/cbm]  [kg/cbm]  [kg/cbm]");
                    writer.WriteLine(KURZEINFACHLINIE);
                    
                    // Each TS and US run sum is divided by ISUMTS[1] to give the printed mean.
                    double AnzahlTimeSteps = vars.ISUMTS[1];
                    for (int i = 0; i < vars.NSUBST; i++) {
                        // First row: mean masses in kg, rounded by F0.
                        writer.WriteLine(" " + string.Format("{0,10:F0}", vars.TSCSUM[i, 1]/AnzahlTimeSteps) + string.Format("{0,10:F0}", vars.TSNSUM[i, 1]/AnzahlTimeSteps) + string.Format("{0,10:F0}", vars.TSPSUM[i, 1]/AnzahlTimeSteps) + string.Format("{0,10:F0}", vars.TSGSUM[i, 1]/AnzahlTimeSteps));
                        writer.NextLine();
                        // Second row divides the same means by VSUBST[i] and prints three
                        // decimals, matching the [kg/cbm] unit line; e.g. 3000 kg over 1500 cbm
                        // gives 2.000. A zero VSUBST[i] gives infinity or NaN.
                        writer.WriteLine(" " + string.Format("{0,10:F3}", vars.TSCSUM[i, 1]/AnzahlTimeSteps/vars.VSUBST[i]) + string.Format("{0,10:F3}", vars.TSNSUM[i, 1]/AnzahlTimeSteps/vars.VSUBST[i]) + string.Format("{0,10:F3}", vars.TSPSUM[i, 1]/AnzahlTimeSteps/vars.VSUBST[i]) + string.Format("{0,10:F3}", vars.TSGSUM[i, 1]/AnzahlTimeSteps/vars.VSUBST[i]));
                        writer.NextLine();
                        writer.NextLine();
                        writer.NextLine();
                        writer.WriteLine(" MITTLERE SCHLAMMPRODUKTION IM BELEBUNGSBECKEN");
                        writer.NextLine();
                        writer.WriteLine(KURZEINFACHLINIE);
                        writer.WriteLine("       USc       USn       USp     USges");
                        writer.WriteLine(KURZEINFACHLINIE);
                        writer.WriteLine("     [kg/d]    [kg/d]    [kg/d]    [kg/d]");
                        writer.WriteLine(KURZEINFACHLINIE);
                        // Sludge production uses the same divisor and is in kg/d per its unit
                        // line.
                        writer.WriteLine(" " + string.Format("{0,10:F0}", vars.USCSUM[i, 1]/AnzahlTimeSteps) + string.Format("{0,10:F0}", vars.USNSUM[i, 1]/AnzahlTimeSteps) + string.Format("{0,10:F0}", vars.USPSUM[i, 1]/AnzahlTimeSteps) + string.Format("{0,10:F0}", vars.USGSUM[i, 1]/AnzahlTimeSteps));
                        writer.NextLine();
                        writer.NextLine();
                        writer.NextLine();
                        writer.WriteLine(" MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN");
                        writer.NextLine();
                        writer.WriteLine(KURZEINFACHLINIE);
                        writer.WriteLine("        TC        TN");
                        writer.WriteLine(KURZEINFACHLINIE);
                        writer.WriteLine("        [d]       [d]");
                        writer.WriteLine(KURZEINFACHLINIE);
                        
                        // Sludge age TC is mean solids over mean production; the divisor cancels,
                        // so the sums are divided directly, e.g. 3000 kg over 300 kg/d gives 10 d.
                        // TN is printed only when MITNTB[i] is 1; otherwise the row ends after TC.
                        if (vars.MITNTB[i] == 1)
                            writer.WriteLine(" " + string.Format("{0,10:F0}", vars.TSCSUM[i, 1]/vars.USCSUM[i, 1]) + string.Format("{0,10:F0}", vars.TSNSUM[i, 1]/vars.USNSUM[i, 1]));
                        else
                            writer.WriteLine(" " + string.Format("{0,10:F0}", vars.TSCSUM[i, 1]/vars.USCSUM[i, 1]));
                        writer.NextLine();
                        writer.NextLine();
                    }
                }
            }
        }
    }
}

/*
 * Writes a simulation's plant layout and run parameters to two files in the given directory, both
 * named from vars.OUTGLS. The formatted report uses that name unchanged, and the CSV file uses the
 * same name with a csv extension. Write produces the formatted report first and the CSV file
 * second. The two methods share nothing but the Vars instance, which they only read. The report
 * picks its lines by branching on unit counts and switch values in Vars, and it reads only index 0
 * of the per-unit arrays.
 */
using Evdania.IO;
using System;
using System.IO;
using System.Text;

namespace evdania.Gesim.Core
{
    /// <summary>
    /// Static report writer with no state of its own, so each method depends only on the Vars
    /// instance and the directory passed in.
    /// </summary>
    class KaOut1
    {

        /// <summary>
        /// The formatted report is written before the CSV file, so if the first call throws, the
        /// exception propagates and no CSV file is written.
        /// </summary>
        public static void Write(Vars vars, string directory)
        {
            WriteFormatierteAusgabe(vars, directory);
            WriteCSV(vars, directory);
        }

        public static void WriteCSV(Vars vars, string directory)
        {
            // The path is the directory joined with OUTGLS after its extension is replaced by csv.
            // For example, "run1.out" becomes "run1.csv", and a name with no extension gets ".csv"
            // appended. The using block disposes the writer once the last row is done.
            using (var writer = new CSVWriterEx(Path.Combine(directory, Path.ChangeExtension(vars.OUTGLS, "csv")), false, Encoding.UTF8))
            {
                writer.WriteLine("EVDANIA GESIM 7.6");
                // Cells passed to Write stay on the current row until NextLine ends it, so the
                // section title, the caption and the data below each form their own row.
                writer.Write("ALLGEMEINES");
                writer.NextLine();
                writer.Write("Hochfahren 1. Teil, Hochfahren 2. Teil ");
                writer.NextLine();
                // The data row holds the two start-up iteration counts in caption order: first the
                // phase with constant inflow, then the phase with the daily pattern, matching the
                // labels in the formatted report.
                writer.Write(new int?(vars.IZITER));
                writer.Write(new int?(vars.IZITE2));
                writer.NextLine();
            }
        }

        public static void WriteFormatierteAusgabe(Vars vars, string directory)
        {
            // Unlike the CSV path, OUTGLS is used here as given, without any change to its
            // extension.
            string filename = Path.Combine(directory, vars.OUTGLS);
            // Removing an existing file first means no earlier report content can remain, whatever
            // mode the writer uses when it opens the path.
            if (File.Exists(filename))
                File.Delete(filename);
            using (var writer = new FortranWriter(filename))
            {
                writer.WriteLine("EVDANIA GESIM 7.6");
                // A plant with at least one trickling filter gets the two-stage heading with no
                // underline. Every other plant gets the layout heading underlined with equals
                // signs.
                if (vars.NTROPF >= 1)
                {
                    writer.WriteLine(" ZWEISTUFIGE KLAERANLAGE: 1.STUFE BELEBUNGSBECKEN UND 2. STUFE TROPFKOERPER'");
                }
                else
                {
                    writer.WriteLine(" AUFBAU DER KLAERANLAGE");
                    writer.WriteLine(" ======================");
                }
                // The flow diagram line is picked from sixteen fixed strings by four independent
                // tests. NVORKB >= 1 adds the primary clarifier, MITDNB[0] == 2 adds a separate
                // denitrification tank, NNACHB >= 1 adds the secondary clarifier and NFILTR >= 1
                // adds the filter. For example, NVORKB = 0, MITDNB[0] = 1, NNACHB = 1 and NFILTR =
                // 0 give the line from sewer network through aeration tank and secondary clarifier
                // to receiving water.
                if (vars.NVORKB >= 1)
                {
                    // Only the value 2 draws a separate denitrification tank. The value 1 is
                    // handled further down as simultaneous denitrification inside the aeration
                    // tank.
                    if (vars.MITDNB[0] == 2)
                    {
                        if (vars.NNACHB >= 1)
                        {
                            if (vars.NFILTR >= 1)
                                writer.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> NACHKLAERBECKEN --> FILTER ------> VORFLUTER");
                            else
                                writer.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> NACHKLAERBECKEN ------> VORFLUTER");
                        }
                        else if (vars.NFILTR >= 1)
                            writer.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> FILTER ------> VORFLUTER");
                        else
                            writer.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN ------> VORFLUTER");
                    }
                    else
                    {
                        if (vars.NNACHB >= 1)
                        {
                            if (vars.NFILTR >= 1)
                                writer.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> BELEBUNGSBECKEN--> NACHKLAERBECKEN --> FILTER ------> VORFLUTER");
                            else
                                writer.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> BELEBUNGSBECKEN --> NACHKLAERBECKEN ------> VORFLUTER");
                        }
                        else if (vars.NFILTR >= 1)
                            writer.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> BELEBUNGSBECKEN --> FILTER ------> VORFLUTER");
                        else
                            writer.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> BELEBUNGSBECKEN ------> VORFLUTER");
                    }
                }
                else
                {
                    // Same four-way choice as above, with the primary clarifier left out of every
                    // string.
                    if (vars.MITDNB[0] == 2)
                    {
                        if (vars.NNACHB >= 1)
                        {
                            if (vars.NFILTR >= 1)
                                writer.WriteLine(" KANALNETZ ------> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> NACHKLAERBECKEN --> FILTER ------> VORFLUTER");
                            else
                                writer.WriteLine(" KANALNETZ ------> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> NACHKLAERBECKEN ------> VORFLUTER");
                        }
                        else if (vars.NFILTR >= 1)
                            writer.WriteLine(" KANALNETZ ------> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> FILTER ------> VORFLUTER");
                        else
                            writer.WriteLine(" KANALNETZ ------> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN ------> VORFLUTER");
                    }
                    else
                    {
                        if (vars.NNACHB >= 1)
                        {
                            if (vars.NFILTR >= 1)
                                writer.WriteLine(" KANALNETZ ------> BELEBUNGSBECKEN --> NACHKLAERBECKEN --> FILTER ------> VORFLUTER");
                            else
                                writer.WriteLine(" KANALNETZ ------> BELEBUNGSBECKEN --> NACHKLAERBECKEN ------> VORFLUTER");
                        }
                        else if (vars.NFILTR >= 1)
                            writer.WriteLine(" KANALNETZ ------> BELEBUNGSBECKEN --> FILTER ------> VORFLUTER");
                        else
                            writer.WriteLine(" KANALNETZ ------> BELEBUNGSBECKEN ------> VORFLUTER");
                    }
                    // This blank line and the feature list below sit inside the branch for plants
                    // without a primary clarifier, so they are written only when NVORKB < 1.
                    writer.NextLine();
                    // The list heading appears only when nitrification or phosphorus removal is
                    // switched on. With MITDNB[0] == 1 alone, no features are listed at all.
                    if (vars.MITNTB[0] == 1 || vars.MITPFB[0] == 1)
                    {
                        writer.WriteLine(" DABEI BELEBUNGSBECKEN MIT:");
                        writer.NextLine();
                        if (vars.MITNTB[0] == 1)
                            writer.WriteLine(" - NITRIFIKATION");
                        // Simultaneous denitrification is listed only inside this block, so it
                        // shows up only together with nitrification or phosphorus removal.
                        if (vars.MITDNB[0] == 1)
                            writer.WriteLine(" - SIMULTANER DENITRIFIKATION");
                        if (vars.MITPFB[0] == 1)
                        {
                            // ARTPFB[0] selects the wording: 0 gives simultaneous, 1 gives
                            // upstream, and any other value gives downstream phosphorus removal.
                            if (vars.ARTPFB[0] == 0)
                                writer.WriteLine(" - SIMULTANER PHOSPHORELIMINATION");
                            else
                            {
                                if (vars.ARTPFB[0] == 1)
                                    writer.WriteLine(" - VORGESCH.  PHOSPHORELIMINATION");
                                else
                                    writer.WriteLine(" - NACHGESCH. PHOSPHORELIMINATION");
                            }
                        }
                        writer.NextLine();
                    }
                }

                // Dimension table. Row labels are padded with spaces so the values from F and X
                // fall under the area, height and volume captions.
                writer.WriteLine("------------------------------------------------------------------------------------------");
                writer.WriteLine("                                   OBERFLAECHE               HOEHE           VOLUMEN");
                writer.WriteLine("------------------------------------------------------------------------------------------");
                writer.WriteLine("                                      [qm]                    [m]             [cbm]");
                writer.WriteLine("------------------------------------------------------------------------------------------");

                // The primary clarifier and the aeration tank print their stored volumes,
                // VVORKB[0] and VSUBST[0], rather than area times height.
                if (vars.NVORKB >= 1)
                {
                    writer.Write(" VORKLAERBECKEN                ");
                    writer.F(15, 3, vars.AVORKB[0]);
                    writer.X(5);
                    writer.F(15, 3, vars.HVORKB[0]);
                    writer.X(5);
                    writer.F(15, 3, vars.VVORKB[0]);
                    writer.NextLine();
                }
                writer.Write(" BELEBUNGSBECKEN gesamt        ");
                writer.F(15, 3, vars.ASUBST[0]);
                writer.X(5);
                writer.F(15, 3, vars.HSUBST[0]);
                writer.X(5);
                writer.F(15, 3, vars.VSUBST[0]);
                writer.NextLine();
                // The extra spaces skip the area and height columns, so the denitrification share
                // lines up under volume. This row is written even when no denitrification is
                // configured.
                writer.Write("   davon: DENI-ANTEIL                                                ");
                // The share is a fraction of the aeration volume. For example, VOLFAK[0] = 0.4 and
                // VSUBST[0] = 1000 give 400.000.
                writer.F(15, 3, vars.VOLFAK[0] * vars.VSUBST[0]);
                writer.NextLine();
                if (vars.NNACHB >= 1)
                {
                    writer.Write(" NACHKLAERBECKEN               ");
                    writer.F(15, 3, vars.ANACHB[0]);
                    writer.X(5);
                    writer.F(15, 3, vars.HNACHB[0]);
                    writer.X(5);
                    // The secondary clarifier volume is computed, not stored. For example, an area
                    // of 500 and a height of 4 give 2000.000.
                    writer.F(15, 3, vars.ANACHB[0] * vars.HNACHB[0]);
                    writer.NextLine();
                }
                if (vars.NTROPF >= 1)
                {
                    writer.Write(" TROPFKOERPER                  ");
                    writer.F(15, 3, vars.ATROPF[0]);
                    writer.X(5);
                    writer.F(15, 3, vars.HTROPF[0]);
                    writer.X(5);
                    // The trickling filter volume is likewise area times height.
                    writer.F(15, 3, vars.ATROPF[0] * vars.HTROPF[0]);
                    writer.NextLine();
                }

                writer.NextLine();
                writer.WriteLine(" ALLGEMEINE INFORMATIONEN ZUM RECHENLAUF");
                writer.WriteLine(" =======================================");
                writer.WriteLine(" NAME DER ZULAUFDATEI (LFD. AUSGABE VON KOSIM) : " + vars.INPLFD);
                // String.Format without a format provider uses the current culture, so the decimal
                // separators in these lines depend on the machine's settings.
                writer.WriteLine(String.Format(" ZEITINTERVALL DER ZULAUFDATEN                 : {0}     min", vars.IDTIN));
                writer.WriteLine(String.Format(" ZEITINTERVALL DER KLAERANLAGEN-SIMULATION     : {0}     min", vars.IDT));
                // The start and end dates are the three integer parts joined with dots in array
                // order, with no zero padding.
                writer.WriteLine(String.Format(" SIMULATIONSANFANG                             : {0}.{1}.{2}", vars.IDTANF[0], vars.IDTANF[1], vars.IDTANF[2]));
                writer.WriteLine(String.Format(" SIMULATIONSENDE                               : {0}.{1}.{2}", vars.IDTEND[0], vars.IDTEND[1], vars.IDTEND[2]));
                writer.WriteLine(String.Format(" MAXIMALE SIMULATIONSDAUER ZUM 'HOCHFAHREN'    : {0}     Tage", vars.IDMAX));
                writer.WriteLine(" TATSAECHLICH BENOETIGTE ZEIT ZUM 'HOCHFAHREN' :");
                writer.WriteLine(String.Format("      1. TEIL - MIT KONSTANTEM ZULAUF          : {0}", vars.IZITER));
                writer.WriteLine(String.Format("      2. TEIL - MIT TAGESGANG                  : {0}", vars.IZITE2));
                writer.NextLine();
                // ANTEIL is a fraction shown as a percent. For example, 0.25 prints as 25.
                writer.WriteLine(String.Format(" BERECHNUNGSANTEIL AM ZULAUF                   : {0}    %", vars.ANTEIL * 100));
                writer.NextLine();
                writer.NextLine();
                writer.WriteLine(" KLAERANLAGENPARAMETER");
                writer.WriteLine(" =====================");
                writer.NextLine();
                writer.NextLine();
                writer.NextLine();
                writer.WriteLine(" ZULAUF");
                writer.WriteLine(" ------");
                writer.WriteLine(String.Format(" FESTSTOFFGEHALT IM ZULAUF (IN PROZ. VOM BSB)  : {0}     %", vars.FBTS * 100));
                writer.WriteLine(String.Format(" AUFTEILUNG DES STICKSTOFF-ZULAUFES            : {0}     % NH4-N", vars.FBNH4N * 100));
                // The organic share is 100 minus the truncated ammonium percent. For example,
                // FBNH4N = 0.75 gives 75 and 25. FBNH4N = 0.755 gives about 75.5 on the line above
                // but 25 here, because the cast drops the fraction.
                writer.WriteLine(String.Format("                                                 {0}     % ORG-N", 100 - (int)(vars.FBNH4N * 100)));
                writer.NextLine();

                writer.WriteLine(" BELEBUNGSBECKEN");
                writer.WriteLine(" ---------------");
                // Both branches print sludge return and temperature. Only a plant with a primary
                // clarifier also prints the maximum inflow to the aeration tank, QVORKB[0].
                if (vars.NVORKB >= 1)
                {
                    writer.WriteLine(String.Format(" MAXIMALER ZULAUF ZUM BELEBUNGSBECKEN          : {0} cbm/min", vars.QVORKB[0]));
                    writer.WriteLine(String.Format(" RUECKLAUFSCHLAMMVERHAELTNIS (FAKTOR V. ZULAUF): {0}", vars.FEEDR1[0]));
                    writer.WriteLine(String.Format(" DURCHSCHNITTLICHE TEMPERATUR IN DEN B.BECKEN  : {0} °C", vars.TEMP[0]));
                }
                else
                {
                    writer.WriteLine(String.Format(" RUECKLAUFSCHLAMMVERHAELTNIS (FAKTOR V. ZULAUF): {0}", vars.FEEDR1[0]));
                    writer.WriteLine(String.Format(" DURCHSCHNITTLICHE TEMPERATUR IN DEN B.BECKEN  : {0} °C", vars.TEMP[0]));
                }
                writer.NextLine();
                // With nitrification, the sludge age is shown as fixed and the sludge content as a
                // starting value. Without it, the sludge age is labelled as a starting value and
                // the content as an average.
                if (vars.MITNTB[0] == 1)
                {
                    writer.WriteLine(String.Format(" SCHLAMMALTER                                  : {0} Tage", vars.TBB[0]));
                    writer.WriteLine(" SCHLAMMGEHALT IM B.BECKEN (ANFANGSWERT)");
                    writer.WriteLine(String.Format(" (NUR HETEROTROPHE BAKTERIEN)                  : {0} kg/cbm", vars.TSBB[0]));
                }
                else
                {
                    writer.WriteLine(String.Format(" SCHLAMMALTER (ANFANGSWERT)                    : {0} Tage", vars.TBB[0]));
                    writer.WriteLine(" DURCHSCHNITTL. SCHLAMMGEHALT IM B.BECKEN ");
                    writer.WriteLine(String.Format(" (NUR HETEROTROPHE BAKTERIEN)                  : {0} kg/cbm", vars.TSBB[0]));
                }
                writer.NextLine();
                // The monthly temperature table is printed only when JTEMP[0] is 1.
                if (vars.JTEMP[0] == 1)
                {
                    writer.WriteLine(" TEMPERATUR - JAHRESGANG                       : ");
                    writer.WriteLine("                   JAN   FEB   MAR   APR   MAI   JUN   JUL   AUG   SEP   OKT   NOV   DEZ");
                    // The first TEMPM index is the month from January (0) to December (11), and
                    // the second index is fixed at 0. Each value uses three decimals with a
                    // minimum width of four, so 12.5 prints as 12.500 and takes six characters.
                    writer.WriteLine(
                                String.Format("                   {0,4:F3} {1,4:F3} {2,4:F3} {3,4:F3} {4,4:F3} {5,4:F3} {6,4:F3} {7,4:F3} {8,4:F3} {9,4:F3} {10,4:F3} {11,4:F3}  °C",
                                vars.TEMPM[0, 0],
                                vars.TEMPM[1, 0],
                                vars.TEMPM[2, 0],
                                vars.TEMPM[3, 0],
                                vars.TEMPM[4, 0],
                                vars.TEMPM[5, 0],
                                vars.TEMPM[6, 0],
                                vars.TEMPM[7, 0],
                                vars.TEMPM[8, 0],
                                vars.TEMPM[9, 0],
                                vars.TEMPM[10, 0],
                                vars.TEMPM[11, 0]));
                }
                writer.NextLine();
                writer.WriteLine(" PROZESSWASSERZUGABE : ");
                // FQUEBW[0] and FBUEBW[0] are fractions turned into percent. For example, 0.05
                // prints as 5.
                writer.WriteLine(String.Format(" PROZENTUALE ERHOEHUNG DER WASSERMENGE         : {0}     %", 100.0 * vars.FQUEBW[0]));
                writer.WriteLine(String.Format(" PROZENTUALE ERHOEHUNG DER FRACHTEN            : {0}     %", 100.0 * vars.FBUEBW[0]));
                writer.WriteLine(" KINETISCHE PARAMETER : ");
                writer.WriteLine(String.Format(" ARRHENIUSKONSTANTE HETEROTROPHE               : {0}", vars.ARHF1[0]));
                // The autotrophic parameters appear only when nitrification is on. The
                // heterotrophic Arrhenius constant above is printed in every case.
                if (vars.MITNTB[0] == 1)
                {
                    writer.WriteLine(String.Format(" ARRHENIUSKONSTANTE AUTOTROPHE                 : {0}", vars.ARHF2[0]));
                    writer.WriteLine(String.Format(" STERBERATE                                    : {0}", vars.STERBR[0]));
                    writer.WriteLine(String.Format(" WACHSTUMSRATE AUTOTROPHE                      : {0}", vars.MYMAXN[0]));
                    writer.WriteLine(String.Format(" HALBWERTKONSTANTE                             : {0}", vars.HKS[0]));
                }
                writer.NextLine();
                writer.WriteLine(" ABLAUFWERTE : ");
                writer.WriteLine(String.Format(" VERHAELTNIS BSB:CSB BEI TROCKENWETTER         : 1:{0}", vars.VCSBE[0]));
                if (vars.MITNTB[0] == 1)
                    writer.WriteLine(String.Format(" ABLAUFKONZENTRATION ORG-N                     : {0} mg/l", vars.ORGNEC[0]));
                writer.NextLine();
                if (vars.MITPFB[0] == 1)
                {
                    writer.WriteLine(" PHOSPHORELIMINATION : ");
                    writer.WriteLine(String.Format(" FAKTOR FUER DIE BIOLOGISCHE P-ELIMINATION     : {0}", vars.FLUPF[0]));
                    writer.WriteLine(String.Format(" MOL-VERHAELTNIS DES FAELLMITTELS              : {0}", vars.BETAPF[0]));
                    // This line repeats HKS[0], the same value shown under the kinetic parameters,
                    // here with a mg/l unit.
                    writer.WriteLine(String.Format(" HALBWERTKONSTANTE                             : {0} mg/l", vars.HKS[0]));
                }
                // A blank line follows each optional section whether or not the section was
                // written, so disabled units leave extra empty lines.
                writer.NextLine();
                if (vars.NNACHB >= 1)
                {
                    writer.WriteLine(" NACHKLAERBECKEN");
                    writer.WriteLine(" ---------------");
                    writer.WriteLine(String.Format(" MAXIMALE SINKGESCHWINDIGKEIT                  : {0} m/min", vars.DAI[0]));
                    writer.WriteLine(String.Format(" SCHLAMMINDEX                                  : {0} ml/g", vars.ISV[0]));
                }
                writer.NextLine();
                if (vars.NFILTR >= 1)
                {
                    writer.WriteLine(" FILTER");
                    writer.WriteLine(" ------");
                    // The filter fractions FFILTS[0], FFILTP[0] and FFILTN[0] are multiplied by
                    // 100 to print as percent reductions.
                    writer.WriteLine(String.Format(" PROZENTUALE TS-REDUZIERUNG                    : {0}     %", 100.0 * vars.FFILTS[0]));
                    writer.WriteLine(String.Format(" PROZENTUALE PHOSPHOR-REDUZIERUNG              : {0}     %", 100.0 * vars.FFILTP[0]));
                    writer.WriteLine(String.Format(" PROZENTUALE NH4-N-REDUZIERUNG                 : {0}     %", 100.0 * vars.FFILTN[0]));
                }
                writer.NextLine();
                if (vars.NTROPF >= 1)
                {
                    writer.WriteLine(" TROPFKOERPER");
                    writer.WriteLine(" ------------");
                    writer.WriteLine(String.Format(" SPEZIFISCHE BEWUCHSFLAECHE                    : {0} qm/cbm", vars.ARTK[0]));
                    writer.WriteLine(String.Format(" REST-TS-GEHALT IM TROPFKOERPERABLAUF          : {0} mg/l", vars.TSABTK[0]));
                    writer.WriteLine(String.Format(" FAKTOR FUER DIE NO3-ELIMINATION DURCH DENI.   : {0}", vars.DENITK[0]));
                }
                // Three blank lines end the report before the using block disposes the writer.
                writer.NextLine();
                writer.NextLine();
                writer.NextLine();
            }
        }
    }
}

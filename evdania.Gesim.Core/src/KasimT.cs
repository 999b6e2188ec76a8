/*
 * Runs the second start-up phase of the plant model. Each pass of the outer loop simulates one day
 * in steps of IDT minutes. Each step takes its inflow and loads from the dry-weather matrix
 * DRYMAT, converts them to daily units and drives the same module chain as the measured run: VKB,
 * the per-tank modules, then Nkb, Flb and Tk. Along the way it records peak concentrations and
 * time-weighted sums for tank 0. IDT and DT must already be set, as KasimO does, because this
 * phase reads them without checking.
 */
using System;

namespace evdania.Gesim.Core
{
    /// <summary>
    /// Second start-up phase. It repeats the daily dry-weather hydrograph from DRYMAT until the
    /// sludge masses of tank 0 settle, and it records the peak inflow and effluent concentrations.
    /// </summary>
    class KasimT
    {
        /// <summary>
        /// Returns true when the day loop ends, whether tank 0 converged or IDMAX days were
        /// reached. Any exception is logged as a warning for phase 2 and reported as false, so a
        /// partly simulated state may remain in vars.
        /// </summary>
        public bool Calc(Vars vars)
        {
            // Hier wird das Trockwetter solange simuliert, bis sich eine Konstante Masse im Nachklärbecken einstellt
            try
            {
                Console.WriteLine("Hochfahren der Kläranlage 2. Teil");
                // The baseline starts from the masses left by the previous phase, so the first day
                // measures the change from that state.
                double tscOld = vars.TSC[0];
                double tsnOld = vars.TSN[0];
                double tspOld = vars.TSP[0];
                // iter counts the days of this phase only and is separate from the IZITER counter
                // that KasimO uses.
                int iter = 1;
                bool flag = false;
                while (!flag)
                {
                    Console.WriteLine(string.Format("{0:D2}. Tag", iter));
                    // Integer division: IDT = 15 gives 96 steps. If IDT does not divide 1440, the
                    // leftover minutes of the day are never simulated.
                    int stepsPerDay = 1440 / vars.IDT;
                    for (int i2 = 1; i2 <= stepsPerDay; i2++)
                    {
                        // 0-based dry-weather column of this step. Requires IDT ≥ NDRY, or the
                        // first steps give index -1.
                        int dryColumn = i2 * vars.IDT / vars.NDRY - 1;
                        // Example: with IDT = 15 and NDRY = 15, step 1 reads column 0 and step 96
                        // reads column 95. With IDT = 30 and NDRY = 15, step 1 reads column 1, so
                        // every other column is skipped.
                        vars.Q = vars.DRYMAT[0, dryColumn];
                        for (int i = 0; i < 4; i++)
                        {
                            if (i == 2)
                            {
                                vars.B[i] = (1.0 - vars.FBNH4N) * vars.DRYMAT[i + 1, dryColumn];
                                vars.B[4] = vars.FBNH4N * vars.DRYMAT[i + 1, dryColumn];
                            }
                            else
                                vars.B[i] = vars.DRYMAT[i + 1, dryColumn];
                        }
                        vars.B[5] = vars.FBTS * vars.DRYMAT[1, dryColumn];
                        // Q and B are in daily units from here on. Both parts of each
                        // concentration ratio below are scaled by the same factor, so the factor
                        // cancels out.
                        vars.Q = vars.Q * 86400.0 / 1000.0;
                        for (int i = 0; i < 6; i++)
                            vars.B[i] = vars.B[i] * 86400.0 / 1000.0;
                        // The inflow peaks are recorded only on the first day, because the
                        // hydrograph repeats unchanged every day.
                        if (iter == 1)
                        {
                            for (int j2 = 0; j2 < 5; j2++)
                            {
                                // A Q of zero in DRYMAT would divide by zero here and in the
                                // effluent peaks below.
                                if (vars.B[j2] / vars.Q > vars.CZUMAX[j2])
                                    vars.CZUMAX[j2] = vars.B[j2] / vars.Q;
                            }
                            // CZUMAX[5] holds the peak of slots 2 and 4 combined.
                            if ((vars.B[4] + vars.B[2]) / vars.Q > vars.CZUMAX[5])
                                vars.CZUMAX[5] = (vars.B[4] + vars.B[2]) / vars.Q;
                        }
                        // The module order matches the measured run in Kasim, so start-up settles
                        // the tanks under the same sequence of updates within a step.
                        VKB.Calc(vars);
                        for (int i = 0; i < vars.NSUBST; i++)
                        {
                            Helpar.Calc(vars, i);
                            Sab.Calc(vars, i);
                            Dgl.Calc(vars, i, ref (vars.TSC[i]), (vars.USC[i]), (vars.TSCAB[i]), (vars.TSCNK[i]), 1);
                            if ((vars.MITPFB[i] == 1))
                                if ((vars.ARTPFB[i] == 1))
                                    Pfb3.Calc(vars, i);
                            Pfb1.Calc(vars);
                            if ((vars.MITPFB[i] == 1))
                            {
                                    Pfb2.Calc(vars, i);
                                Dgl.Calc(vars, i, ref (vars.TSP[i]), (vars.USP[i]), (vars.TSPAB[i]), (vars.TSPNK[i]), 2);
                            }
                            if ((vars.MITNTB[i] == 1))
                            {
                                    Ntb.Calc(vars, i);
                                    Dgl.Calc(vars, i, ref (vars.TSN[i]), (vars.USN[i]), (vars.TSNAB[i]), (vars.TSNNK[i]), 3);
                            }
                            Dnb.Calc(vars, i);
                        }
                        Nkb.Calc(vars);
                        Flb.Calc(vars);
                        // The solids slot B[5] is added back with the same fixed ratios as in
                        // Kasim, before Tk, so the effluent peaks below include it.
                        vars.B[0] = vars.B[0] + vars.B[5];
                        vars.B[1] = vars.B[1] + vars.B[5] * 1.6;
                        vars.B[2] = vars.B[2] + 0.06 * vars.B[5];
                        vars.B[3] = vars.B[3] + (5.0 / 300.0) * vars.B[5];
                        vars.B[4] = vars.B[4] + 0.06 * vars.B[5];
                        Tk.Calc(vars);
                        // Effluent peaks for slots 0 to 4 are taken after Tk on every day. Unlike
                        // the inflow peaks, they are reset after each unconverged day.
                        for (int j2 = 0; j2 < 5; j2++)
                        {
                            if (vars.B[j2] / vars.Q > vars.CABMAX[j2])
                                vars.CABMAX[j2] = vars.B[j2] / vars.Q;
                        }
                        // The combined effluent value adds NO3NE to slots 2 and 4.
                        double ngesConcentration = (vars.B[2] + vars.B[4] + vars.NO3NE) / vars.Q;
                        if (ngesConcentration > vars.CABMAX[5])
                            vars.CABMAX[5] = ngesConcentration;
                        // CNOMAX tracks NO3NE on its own, apart from the combined value held in
                        // CABMAX[5].
                        if (vars.NO3NE / vars.Q > vars.CNOMAX)
                            vars.CNOMAX = vars.NO3NE / vars.Q;
                        // These effluent sums are weighted by DT, a fraction of a day, so one full
                        // day of steps adds up to daily totals.
                        for (int j2 = 0; j2 < 6; j2++)
                            vars.BSUMAB[j2, 0] = vars.BSUMAB[j2, 0] + vars.B[j2] * vars.DT;
                        vars.NO3NES[0] = vars.NO3NES[0] + vars.NO3NE * vars.DT;
                        vars.QSUMAB[0] = vars.QSUMAB[0] + vars.Q * vars.DT;
                        // Only tank 0 is summed here, which matches the tank used for the
                        // convergence test.
                        vars.USCS = vars.USCS + vars.USC[0] * vars.DT;
                        vars.USNS = vars.USNS + vars.USN[0] * vars.DT;
                        vars.USPS = vars.USPS + vars.USP[0] * vars.DT;
                        vars.TSCS = vars.TSCS + vars.TSC[0] * vars.DT;
                        vars.TSNS = vars.TSNS + vars.TSN[0] * vars.DT;
                        vars.TSPS = vars.TSPS + vars.TSP[0] * vars.DT;
                        // val collects the ten X values of tank 0 for this step.
                        double val = 0.0;
                        for (int j3 = 0; j3 < 10; j3++)
                        {
                            val += vars.X[j3, 0];
                        }
                        // Mean of the ten X layers of tank 0. Multiplied by area, height and
                        // FAKTS*, it adds up the mass held in the secondary clarifier over the
                        // day.
                        val /= 10.0;
                        vars.XMC = vars.XMC + vars.FAKTSC[0] * val * vars.ANACHB[0] * vars.HNACHB[0] * vars.DT;
                        vars.XMN = vars.XMN + vars.FAKTSN[0] * val * vars.ANACHB[0] * vars.HNACHB[0] * vars.DT;
                        vars.XMP = vars.XMP + vars.FAKTSP[0] * val * vars.ANACHB[0] * vars.HNACHB[0] * vars.DT;
                    }
                    // Each unconverged day resets all sums and peaks, so that after the loop they
                    // only describe the final, settled day.
                    if (Math.Abs(vars.TSC[0] - tscOld) <= 1.0 && Math.Abs(vars.TSN[0] - tsnOld) <= 1.0 && Math.Abs(vars.TSP[0] - tspOld) <= 1.0)
                        flag = true;
                    else if (iter < vars.IDMAX)
                    {
                        // The masses at the end of this day become the baseline for the next day's
                        // comparison.
                        tscOld = vars.TSC[0];
                        tsnOld = vars.TSN[0];
                        tspOld = vars.TSP[0];
                        vars.USCS = 0.0;
                        vars.USNS = 0.0;
                        vars.USPS = 0.0;
                        vars.TSCS = 0.0;
                        vars.TSNS = 0.0;
                        vars.TSPS = 0.0;
                        vars.XMC = 0.0;
                        vars.XMN = 0.0;
                        vars.XMP = 0.0;
                        // QUEB and BUEB are cleared together with the sums that this loop writes.
                        vars.QUEB[0] = 0.0;
                        vars.QSUMAB[0] = 0.0;
                        vars.NO3NES[0] = 0.0;
                        for (int j2 = 0; j2 < 6; j2++)
                        {
                            vars.BUEB[j2, 0] = 0.0;
                            vars.BSUMAB[j2, 0] = 0.0;
                        }
                        for (int j2 = 0; j2 < 6; j2++)
                        {
                            vars.CABMAX[j2] = 0.0;
                        }
                        vars.CNOMAX = 0.0;
                        iter++;
                    }
                    else
                    {
                        // At IDMAX the sums and peaks of the last day are kept, even though tank 0
                        // did not settle, and the warning TageHochfahrenTW records this.
                        flag = true;
                        Meldungen.Add(Properties.Resources.MsgTypWarnung,
                            string.Format(Properties.Resources.TageHochfahrenTW, vars.IDMAX));
                    }
                }// Do Until flag
            }
            catch (Exception fehler)
            {
                // The message names phase 2, so it can be told apart from the same resource text
                // that KasimO uses for phase 1.
                Meldungen.Add(Properties.Resources.MsgTypWarnung,
                    string.Format(Properties.Resources.FehlerHochfahrenTeil, "2", fehler.Message));
                return false;
            }

            return true;
        }//Sub KasimT
    }
}

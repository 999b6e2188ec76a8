/*
 * Brings the plant model to a steady state before the main run, using constant dry-weather inflow.
 * It checks and adjusts the step IDT against the input interval IDTIN and derives DELT, DT and
 * FAKTOR4GPROS from it. It then simulates whole days with Q = QDRY and loads from BDRY, calling
 * the same modules as the main loop. It stops once the first reactor's TSC, TSN and TSP each
 * change by no more than 1 over a day, or after IDMAX days. It then zeroes the outflow and bypass
 * sums so the main run starts its totals from zero.
 */
using System;

namespace evdania.Gesim.Core
{
    class KasimO
    {
        /// <summary>
        /// Returns false after adding a warning when any exception occurs, including the step check
        /// below.
        /// </summary>
        public bool Calc(Vars vars)
        {
            try
            {
                Console.WriteLine("Hochfahren der Kläranlage 1. Teil");

                // Only the first reactor's values are compared day to day for convergence.
                double tscOld = vars.TSC[0];
                double tsnOld = vars.TSN[0];
                double tspOld = vars.TSP[0];

                // Stops when the simulation step is shorter than the dry-weather step NDRY.
                if (vars.IDT < vars.NDRY)
                    throw new Exception("Trockenwetterzeitschritt ist größer als Simulationzeitschritt");

                // Only a smaller step that does not divide IDTIN evenly triggers the search.
                // The search raises IDT to the next multiple of IDTIN, which
                // means IDTIN itself.
                if ((vars.IDT < vars.IDTIN) && (vars.IDTIN % vars.IDT != 0))
                {
                    Meldungen.Add(Properties.Resources.MsgTypWarnung,
                                  Properties.Resources.SimZeitschrittTeiler);
                    // With IDT = 4 and IDTIN = 15, the loop stops at i = 11 and sets IDT to 15.
                    for (int i = 1; i <= vars.IDTIN; i++)
                    {
                        if ((vars.IDT + i) % vars.IDTIN == 0)
                        {
                            vars.IDT += i;
                            Meldungen.Add(Properties.Resources.MsgTypInfo,
                                          string.Format(Properties.Resources.SimZeitschrittSetTo, vars.IDT));
                            break;
                        }
                    }
                }
                else if (vars.IDT > vars.IDTIN)
                {
                    // Steps longer than the input interval are cut down to it.
                    vars.IDT = vars.IDTIN;
                    Meldungen.Add(Properties.Resources.MsgTypInfo,
                                    string.Format(Properties.Resources.SimZeitschrittSetTo, vars.IDT));
                }
                vars.IZITER = 1;
                // With IDT = 5, DT = 5 / 1440 ≈ 0.003472 and FAKTOR4GPROS = 3.472 / 300 ≈ 0.01157.
                vars.DELT = vars.IDT;
                vars.DT = vars.DELT / 1440.0;
                vars.FAKTOR4GPROS = (vars.DT * 1000) / (vars.DELT * 60);
                bool flag = false;
                int j;
                while (!flag)
                {
                    Console.WriteLine(string.Format("{0:D2}. Tag", vars.IZITER));
                    // Recomputed each day from the adjusted IDT, so the day is split into whole
                    // steps only when IDT divides 1440.
                    int stepsPerDay = 1440 / vars.IDT;
                    for (j = 1; j <= stepsPerDay; j++)
                    {
                        vars.Q = vars.QDRY;
                        vars.QTMIN1 = vars.Q;
                        for (int i = 0; i < 4; i++)
                        {
                            if (i == 2)
                            {
                                vars.B[i] = (1.0 - vars.FBNH4N) * vars.BDRY[i];
                                vars.B[4] = vars.FBNH4N * vars.BDRY[i];
                            }
                            else
                                vars.B[i] = vars.BDRY[i];
                        }
                        vars.B[5] = vars.FBTS * vars.BDRY[0];
                        VKB.Calc(vars);
                        for (int i = 0; i < vars.NSUBST; i++)
                        {
                            Helpar.Calc(vars, i);
                            Sab.Calc(vars, i);
                            Dgl.Calc(vars, i, ref (vars.TSC[i]), (vars.USC[i]), (vars.TSCAB[i]), (vars.TSCNK[i]), 1);
                            // TC is set only for reactors without MITNTB. On the first step it
                            // feeds the starting value of TSP.
                            if ((vars.MITNTB[i] == 0))
                                vars.TC[i] = vars.TSC[i] / (vars.USC[i] + vars.TSCNK[i] - vars.TSC[i] * (vars.Q + vars.QRSBB[i]) / vars.VSUBST[i]);
                            if ((vars.MITPFB[i] == 1))
                                if ((vars.ARTPFB[i] == 1))
                                    Pfb3.Calc(vars, i);
                            Pfb1.Calc(vars);
                            if ((vars.MITPFB[i] == 1))
                            {
                                    Pfb2.Calc(vars, i);
                                // On the first step of the first day, TSP is seeded from USP times
                                // TC, or times TN when MITNTB is set. TSPNK is then derived from
                                // it before Dgl runs.
                                if (vars.IZITER == 1 && j == 1)
                                {
                                    if (vars.MITNTB[i] == 0)
                                        vars.TSP[i] = vars.USP[i] * vars.TC[i];
                                    else
                                        vars.TSP[i] = vars.USP[i] * vars.TN[i];
                                    vars.TSPNK[i] = (1.0 + vars.FEEDR1[i]) * vars.Q * vars.TSP[i] / vars.VSUBST[i];
                                }
                                Dgl.Calc(vars, i, ref (vars.TSP[i]), (vars.USP[i]), (vars.TSPAB[i]), (vars.TSPNK[i]), 2);
                            }
                            if ((vars.MITNTB[i] == 1))
                            {
                                // Ntb1 runs only once per reactor, on the first step of the run.
                                if ((vars.IZITER == 1 && j == 1))
                                        Ntb1.Calc(vars, i);
                                Ntb.Calc(vars, i);
                                    Dgl.Calc(vars, i, ref (vars.TSN[i]), (vars.USN[i]), (vars.TSNAB[i]), (vars.TSNNK[i]), 3);
                            }
                            // A BDRY[1] of at most 0.0001 leaves FETAC at 0, so no division by a
                            // value near zero takes place.
                            if (vars.BDRY[1] > 0.0001)//Der Feststoffindex FI ist lt. [ATV93b] als Schlammvolumen, welches sich nach halbstündigem Absetzen aus einem Liter des Schlamm-Wasser-Gemisches ergibt, definiert.
                                    vars.FETAC[i] = (1.0 - (1.0 - vars.ETAC[i]) * vars.BDRY[0] * vars.VCSBE[i] / vars.BDRY[1]) / vars.ETAC[i];
                            else
                                    vars.FETAC[i] = 0.0;
                            Dnb.Calc(vars, i);
                        }
                        Nkb.Calc(vars);
                    }
                    // A change of at most 1 in all three values ends the start-up. Otherwise the
                    // current values become the next day's reference until IDMAX is reached.
                    if (Math.Abs(vars.TSC[0] - tscOld) <= 1.0 && Math.Abs(vars.TSN[0] - tsnOld) <= 1.0 && Math.Abs(vars.TSP[0] - tspOld) <= 1.0)
                        flag = true;
                    else if (vars.IZITER < vars.IDMAX)
                    {
                        tscOld = vars.TSC[0];
                        tsnOld = vars.TSN[0];
                        tspOld = vars.TSP[0];
                        vars.IZITER++;
                    }
                    else
                    {
                        // Reaching IDMAX still ends the start-up normally, with a warning instead
                        // of an error.
                        flag = true;
                        Meldungen.Add(Properties.Resources.MsgTypWarnung,
                            string.Format(Properties.Resources.TageHochfahrenKonstant, vars.IDMAX));
                    }
                }//;Beginn Hochfahren auf konstrante TS-Menge (1. Teil)
                // Outflow and bypass sums from the start-up are cleared so they do not enter the
                // main run's totals.
                for (int j3 = 0; j3 < 6; j3++)
                {
                    vars.BUEB[j3, 0] = 0.0;
                    vars.BSUMAB[j3, 0] = 0.0;
                }// initialisieren auf null
                vars.QSUMAB[0] = 0.0;
                vars.QUEB[0] = 0.0;
                vars.NO3NES[0] = 0.0;
                // DELT is set again to the adjusted step.
                vars.DELT = vars.IDT;
            }
            catch (Exception fehler)
            {
                Meldungen.Add(Properties.Resources.MsgTypWarnung,
                    string.Format(Properties.Resources.FehlerHochfahrenTeil, "1", fehler.Message));
                return false;
            }

            return true;
        }// Sub KASIMO{}
    }
}

/*
 * Passes the loads in B through each of the NTROPF stages in index order, so each stage's output
 * is the next stage's input. Per stage it cuts B[0] and B[1] by percentages that fall as the
 * volumetric load rises, and removes nitrogen and phosphorus in proportion to the B[0] removed. It
 * then lowers B[4] with a square-root formula, moves that decrease into NO3NE, and reduces NO3NE
 * by DENITK. Finally it adds the TSABTK solids back as B[5], with fixed shares into B[0] to B[4].
 * Any exception is rethrown as a new one that keeps only the message.
 */
using System;

namespace evdania.Gesim.Core
{
    class Tk
    {
        public static void Calc(Vars vars)            //@GESIM,Tk,1
        {
            try
            {

                double BSBV1;
                double TTHET1, TKOEF1, HK1, XX1, BSBSNK1, BSBVA1;

                for (int j = 0; j < vars.NTROPF; j++)
                {
                    BSBV1 = vars.B[0];
                    BSBVA1 = (vars.B[0] * 1000.0) / vars.VTROPF[j];
                    // For example, BSBVA1 1000 gives 93 - 17 = 76 percent removal of B[0]. From
                    // about 5471 upward the removal is zero.
                    TTHET1 = Math.Max(93.0 - 0.017 * BSBVA1, 0.0);

                    vars.B[0] *= (1.0 - (TTHET1 / 100.0));
                    TTHET1 = Math.Max(82.5 - 0.022 * BSBVA1, 0.0);
                    vars.B[1] *= (1.0 - (TTHET1 / 100.0));
                    vars.B[4] -= 0.083 * (BSBV1 - vars.B[0]);
                    // A shortfall in B[4] is taken from B[2], and neither value goes below zero.
                    if (vars.B[4] < 0.0)
                    {
                        vars.B[2] = Math.Max(vars.B[2] + vars.B[4], 0.0);
                        vars.B[4] = 0.0;
                    }

                    vars.B[3] = Math.Max(vars.B[3] - 0.033 * (BSBV1 - vars.B[0]), 0.0);
                    // TEMPM is indexed by IDAT[1]-1, so IDAT[1] must lie between 1 and the first
                    // dimension of TEMPM.
                    TKOEF1 = vars.TEMPM[(vars.IDAT[1] - 1), j] * vars.TEMP[j];
                    BSBSNK1 = 0.6 * TKOEF1;
                    HK1 = 0.006 * Math.Pow(TKOEF1, 2.0) + 0.55;
                    double LDIO = 0.02 * TKOEF1;
                    double DMIN = (Math.Log(BSBV1 * 1000.0 / vars.ATROPF[j] / (vars.ARTK[j] * 1.0)) - Math.Log(BSBSNK1)) * vars.Q / LDIO;
                    double DABF = vars.VTROPF[j] * vars.ARTK[j] - DMIN;

                    // With MITNTB 0, HKS is forced to 1 for this stage and keeps that value
                    // afterwards.
                    if (vars.MITNTB[j] == 0)
                        vars.HKS[j] = 1.0;
                        
                    XX1 = -0.5 * (vars.HKS[j] - (vars.B[4] * 1000.0 / vars.Q) +
                    HK1 * DABF / vars.Q);
                    XX1 = XX1 + Math.Sqrt(Math.Pow(XX1, 2.0) +
                            (vars.B[4] * 1000.0 / vars.Q) * vars.HKS[j]);
                    XX1 *= vars.Q / 1000.0;
                    vars.NO3NE += vars.B[4] - XX1;
                    vars.B[4] = XX1;
                    vars.NO3NE = Math.Max(vars.NO3NE * (1.0 - vars.DENITK[j]), 0.0);
                    vars.B[5] = vars.TSABTK[j] * vars.Q / 1000.0;
                    vars.B[0] += vars.B[5];
                    vars.B[1] += vars.B[5] * 1.6;
                    vars.B[2] += 0.06 * vars.B[5];
                    vars.B[3] += (1.0 / 60.0) * vars.B[5];
                    vars.B[4] += 0.06 * vars.B[5];
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fehler bei Berechnung TK" + Environment.NewLine +
                    ex.Message);
            }
        }        
    }
}

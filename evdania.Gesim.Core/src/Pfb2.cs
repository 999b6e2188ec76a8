/*
 * For stage j, first removes the FLUPF share of B[3]. Unless ARTPFB is 1, it then takes out a
 * further saturating share PBALP and sets USP from it, but only when ARTPFB is 0. When B[3] is
 * below 0.0001, USP is zero and B[3] is left unchanged.
 */
using System;

namespace evdania.Gesim.Core
{
    class Pfb2
    {
        public static void Calc(Vars vars, int j)
        {
            const double D1 = 1.42;
            const double D2 = 3.45;
            double PBALP, DIVV;
            if (vars.B[3] >= 0.0001)
            {
                vars.B[3] = (1.0 - vars.FLUPF[j]) * vars.B[3];
                // With ARTPFB 1, USP keeps its previous value.
                if (vars.ARTPFB[j] != 1)
                {
                    DIVV = vars.B[3] / vars.Q * 1000.0;
                    PBALP = Math.Min(DIVV / (vars.HKP[j] + DIVV), 1.0);
                    double PLUPF = PBALP * vars.B[3];
                    vars.B[3] = (1.0 - PBALP) * vars.B[3];

                    if (vars.ARTPFB[j] == 0)
                    {
                        vars.USP[j] = PLUPF * (D1 + D2 * vars.BETAPF[j]);
                    }
                    else
                    {
                        vars.USP[j] = 0.0;
                    }
                }
            }
            else
            {
                vars.USP[j] = 0.0;
            }
        }

    }
}

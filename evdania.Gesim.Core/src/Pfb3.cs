/*
 * Applies the same saturating removal as Pfb2, without the FLUPF step. PBALP is DIVV/(HKP+DIVV),
 * capped at 1, so DIVV 2 with HKP 2 removes half of B[3] and bases USP on that half.
 */
using System;

namespace evdania.Gesim.Core
{
    class Pfb3
    {
        public static void Calc(Vars vars, int j)//@GESIM,Pfb3,1
        {
            const double D1 = 1.42;
            const double D2 = 3.45;
            double PBALP, DIVV;
            if (vars.B[3] < 0.0001)
            {
                vars.USP[j] = 0.0;
                return;
            }

            DIVV = vars.B[3] / vars.Q * 1000.0;
            PBALP = Math.Min(DIVV / (vars.HKP[j] + DIVV), 1.0);
            double PLUPF = PBALP * vars.B[3];
            vars.B[3] = (1.0 - PBALP) * vars.B[3];

            if (vars.ARTPFB[j] == 0)
                vars.USP[j] = PLUPF * (D1 + D2 * vars.BETAPF[j]);
            else
                vars.USP[j] = 0.0;
        }

    }
}

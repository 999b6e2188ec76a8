/*
 * Prepares stage j for a step: scales Q and the loads B[0..5] by 1 + FQUEBW, then derives ETAC
 * from B[0]/TSC, the temperature factors FC and FN from the month's TEMPM row, and AHELP.
 */
using System;

namespace evdania.Gesim.Core
{
    /// <summary>
    /// Summary description for Helpar.
    /// </summary>
    class Helpar
    { 
        public static void Calc(Vars vars, int j)
        {
            double B014;
            int ITJJ;

            vars.Q = vars.Q*(1+vars.FQUEBW[j]);
            for ( int k=0; k < 6; k++ )
            {
                vars.B[k] = vars.B[k]*(1 + vars.FQUEBW[j]);
            }
/* 500, 469 .    12 continue */
            B014 = vars.B[0]/vars.TSC[j];
            
            // A B014 of 1 gives 0.98 - 0.28 / 1.2174, about 0.75.
            vars.ETAC[j] = 0.98 - 0.28/(1+0.2174/ Math.Pow(B014, 2.5));

            ITJJ = vars.IDAT[1] - 1;

            vars.FC[j] = Math.Pow( vars.ARHF1[j], vars.TEMPM[ITJJ, j]*vars.TEMP[j] - 15 );

            /* 540, 485 .    14 continue */
            if ( vars.MITNTB[j] == 1 )
            {
                vars.FN[j] = Math.Pow( vars.ARHF2[j], vars.TEMPM[ITJJ, j]*vars.TEMP[j] - 15 );
            }

            vars.AHELP[j] = 1 + vars.B[5]/vars.B[0];
        }
    }
}

using System;

namespace evdania.Gesim.Core
{
    /// <summary>
    /// Summary description for DNB.
    /// </summary>
    class Dnb
    {
        /// <summary>
        /// Adjusts the load vector B for settling and nitrogen shifts in tank j, and sets NO3NE
        /// from denitrification.
        /// </summary>
        public static void Calc(Vars vars,int j)
        {
            // 560, 534 . 30 CONTINUE 
            double DNO3;
            double fa;
            // Fixed weighting factor applied to the oxygen demand in denitrification.
            double W_ov = 0.75;

            // 600, 537 ../   decantazione, frazione settled, fraction settled  
            vars.B[0] = vars.B[0]*(1 - vars.ETAC[j]);
            // 640, 544 ../   frazione inert colloidal part of the organic pollutants 
            vars.B[1] = vars.B[1]*(1 - vars.FETAC[j]*vars.ETAC[j]);
            // 680, 548 ../   frazioni componenti nel biomass  
            vars.FAKTSC[j] = vars.TSC[j]/(vars.TSC[j] + vars.TSN[j] + vars.TSP[j]);
            // 700, 550 ../		   m. neu  n/atom 
            vars.FAKTSN[j] = vars.TSN[j]/(vars.TSC[j] + vars.TSN[j] + vars.TSP[j]);
            // 720, 552 ../		   m. neu  p/atom 
            vars.FAKTSP[j] = vars.TSP[j]/(vars.TSC[j] + vars.TSN[j] + vars.TSP[j]);
            /* 790, 560 .    63 B(6) = (Q + QRSBB(J)) * (TSC(J)+TSN(J)+TSP(J)) / VSUBST(J) */
            vars.B[5] = (vars.Q + vars.QRSBB[j])*(vars.TSC[j] + vars.TSN[j] + vars.TSP[j])/vars.VSUBST[j];
            // 860, 570 ../ nur bei aanitrlung wird B(5) ueberschaetzt WSZ: 8.5.89 AL 
            if ( vars.MITNTB[j] == 1 )
            {
                // With nitrification the nitrogen slots are replaced by the effluent values NE and
                // ORGNE.
                vars.B[4] = vars.NE;
                vars.B[2] = vars.ORGNE;
            }
            else
            {
                // Slot 2 is capped at 2 * Q / 1000. The excess moves to slot 4, so the sum of
                // slots 2 and 4 stays the same.
                double c = 2.0*vars.Q/1000;
                if ( vars.B[2] > c )
                {
                    vars.B[4] = vars.B[4] + (vars.B[2] - c);
                    vars.B[2] = c;
                }
                vars.B[4] = vars.B[4] - vars.NUS[j];

                if ( vars.B[4] < 0 )
                {
                    // Any deficit in slot 4 is taken from slot 2, floored at zero.
                    vars.B[2] = Math.Max( vars.B[2] + vars.B[4], 0 );
                    vars.B[4] = 0;
                }
            }

            // 950, 578 ../		DN GESEHEN USW. BERECHNUNGEN : 
            if ( vars.MITDNB[j] >= 1 )
            {
                if ( vars.MITDNB[j] == 2 )
                {
                    if ( vars.VOLFAK[j] <= 0 )
                    {
                        fa = 0;
                    }
                    else
                    {
                        // With VOLFAK = 0.1 the base is 10 and the result is 2.95 / 10^0.235 ≈
                        // 1.71. The factor is never below 1.
                        fa = Math.Max( 2.95/Math.Pow( 100*vars.VOLFAK[j], 0.235 ), 1.0 );
                    }
                }
                else
                {
                    fa = 1;
                }
                // A negative VOLFAK in mode 2 gives fa = 0 and therefore DNO3 = 0.
                DNO3 = vars.OVC[j]*vars.VOLFAK[j]*fa*W_ov;
            }
            else
            {
                DNO3 = 0;
            }

            /* 1060, 586 ../   keine n2 entstehung  mehr ! */
            if ( vars.MITNTB[j] == 1 )
            {
                vars.NO3NE = Math.Max( vars.NOX[j] - DNO3/2.9, 0 );  //in N mit 2.9 aus NO3 Molekular
            }
            else
            {
                vars.NO3NE = 0;
            }
        }
    }
}

/*
 * Takes one implicit step of the solids mass TS of stage j and overwrites the ref argument; TSO,
 * which is TS divided by TN or TC, is subtracted from TSNKB with a floor of zero.
 */
using System;

namespace evdania.Gesim.Core
{
    /// <summary>
    /// Summary description for DGL.
    /// </summary>
    class Dgl
    {
        public static void Calc( Vars vars, int j, ref double TS, double US, double EINS, double TSNKB, int IIND )
        {
            // 540, 515 .    18 CONTINUE 
            double TSO = 0.0;
            double TSNK = 0.0;

            if ( vars.MITNTB[j] == 1 )
            {
                TSO = TS/vars.TN[j];
                TSO = Math.Max( TSO - EINS, 0 );
            }
            else
            {
                TSO = TS/vars.TC[j];
            }

            // Only IIND 1 resets FAKUE2; otherwise its last value is used.
            if ( vars.MITNTB[j] != 1 && IIND == 1 )
            {
                vars.FAKUE2 = 1;
                if ( TS < vars.TSBB[j]*vars.VSUBST[j] )
                {
                    vars.FAKUE2 = 0;
                }
            }
            if ( vars.MITNTB[j] != 1 )
            {
                TSO = vars.FAKUE2*TSO;
            }

            TSNK = Math.Max( TSNKB - TSO, 0 );
            // E.g. TS 1000, DT 0.1, US + TSNK 50 and (QRSBB + Q) / VSUBST 2 give 1005 / 1.2 =
            // 837.5.
            TS = (TS + vars.DT*(US + TSNK))/(1 + vars.DT*(vars.QRSBB[j] + vars.Q)/vars.VSUBST[j]);
            /* 546, 521 . 20 CONTINUE */
        }


    }
}

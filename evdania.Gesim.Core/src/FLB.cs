/*
 * Applies each of the NFILTR filters in turn to B[5], B[3] and B[4], keeping the share one minus
 * the filter fraction, so two fractions of 0.5 leave a quarter.
 */
namespace evdania.Gesim.Core
{
    /// <summary>
    /// Summary description for FLB.
    /// </summary>
    class Flb
    {
        public static void Calc(Vars vars)
        {
        // 1360, 1333 .    27 CONTINUE 

            for ( int ifilt=0; ifilt<vars.NFILTR; ifilt++ )
            {
                vars.B[5]=vars.B[5]*(1-vars.FFILTS[ifilt]);
                vars.B[3]=vars.B[3]*(1-vars.FFILTP[ifilt]);
                vars.B[4]=vars.B[4]*(1-vars.FFILTN[ifilt]);
            }
        }

    }
}

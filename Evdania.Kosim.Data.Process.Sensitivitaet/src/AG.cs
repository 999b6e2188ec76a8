using System.Collections.Generic;

namespace Evdania.Kosim.Data.Process.Sensitivitaet
{
    // ***** Begin Restricted Class Def *****

    public class AG
    {
        // ***** Begin Restricted Class Constructors and Destructors *****

        public AG()
        {
            // Default instance has no values, so neither lookup can match it.
            UG1 = null;
            UG2 = null;
            AG_Wert = null;
        }

        ///<param name="fUG1"></param>
        ///<param name="fUG2"></param>
        ///<param name="fAG"></param>
        public AG(float fUG1, float fUG2, float fAG)
        {
            UG1 = fUG1;
            UG2 = fUG2;
            AG_Wert = fAG;
        }

        // ***** End Restricted Class Constructors and Destructors *****


        // ***** Begin Restricted Class Properties *****

        public float? UG1 { get; set; }

        public float? UG2 { get; set; }

        public float? AG_Wert { get; set; }

        // ***** End Restricted Class Properties *****


        // ***** Begin Restricted Class Methods *****

        internal static float GetValue(double ug1, double ug2, List<AG> lAG)
        {

            // es werden nur zwei Stellen des Wertes ug1 und ug2 beachtet! Bspw. ug1 = 918,01 / ug2 = 123,97
            AG match = lAG.Find(delegate(AG candidate) { return candidate.UG1 >= ug1 * 0.99999 && candidate.UG1 <= ug1 * 1.00001 && candidate.UG2 >= ug2 * 0.99999 && candidate.UG2 <= ug2 * 1.00001; });
            // Find returns the first entry whose UG1 and UG2 both lie within ±0.001% of the
            // arguments, e.g. ug1 = 1000 matches 999.99 to 1000.01. A null UG1 or UG2 makes the
            // lifted comparisons false, so such entries never match.
            if (match != null && match.AG_Wert != null)
            {
                return (float)match.AG_Wert;
            }
            // Zero also comes back when nothing matched or the match has no AG_Wert, so it cannot
            // be told apart from a stored zero.
            return 0;
        }

        /// <summary>
        /// AG Value nanch einem ug
        /// </summary>
        /// <param name="ug1"></param>
        /// <param name="lAG"></param>
        /// <returns></returns>
        internal static float GetValue(double ug1, List<AG> lAG)
        {

            // Only UG1 is tested; UG2 is ignored, so the first entry in list order wins.
            AG match = lAG.Find(delegate(AG candidate) { return candidate.UG1 >= ug1 * 0.99999 && candidate.UG1 <= ug1 * 1.00001; });
            if (match != null && match.AG_Wert != null)
            {
                return (float)match.AG_Wert;
            }
            return 0;
        }

        // ***** End Restricted Class Methods *****

    }

    // ***** End Restricted Class Def *****

}

/*
 * Checks a value against optional lower and upper integer bounds, comparing inclusively or
 * exclusively depending on the includeBoundaries flag. Validate returns null when the value is
 * null or in range. Otherwise it returns a result from CreateResult whose message reports the
 * value and whichever bounds are set.
 */
using System;
namespace Evdania.Business.Framework
{
    /// <summary>
    /// Prüfung auf minimalen und maximalen Wert einer ganzen Zahl
    /// </summary>
    public class CheckInt : CheckNumber
    {
        /// <summary>
        /// minimaler Wert
        /// </summary>
        public int? Lower { get; set; }
        /// <summary>
        /// maximarler Wert
        /// </summary>
        public int? Upper { get; set; }
        /// <summary>
        /// Kontrolle auf Gültigkeit
        /// </summary>
        /// <param name="entity"> Entität</param>
        /// <param name="wert1">zu prüfender Wert</param>
        /// <returns>Null, wenn Wert gültig.</returns>
        public override ValidateResult Validate<T>(IValidateObject entity, T wert1)
        {
            // A null value counts as valid, so a missing number is never reported as out of range.
            if (wert1 == null)
                return null;
            ValidateResult vres = CreateResult();
            // Convert.ToInt32 throws on text that is not a number and on values beyond the int
            // range.
            int i = Convert.ToInt32(wert1);
            // Inclusive mode: with Lower=1 and Upper=10, the values 1 and 10 pass and 0 fails.
            if (includeBoundaries)
            {
                if (Lower != null && i < Lower)
                {
                    // When both bounds are set, the message shows the full range, not just the
                    // bound that was broken.
                    if (Upper != null)
                        vres.Message = string.Format(Validation.RangeInclude, i, Lower, Upper);
                    else
                        vres.Message = string.Format(Validation.RangeIncludeLower, i, Lower);
                    return vres;
                }
                if (Upper != null && i > Upper)
                {
                    if (Lower != null)
                        vres.Message = string.Format(Validation.RangeInclude, i, Lower, Upper);
                    else
                        vres.Message = string.Format(Validation.RangeIncludeUpper, i, Upper);
                    return vres;
                }
            }
            else
            {
                // Exclusive mode: with Lower=1 and Upper=10, only 2 through 9 pass, so i=1 fails
                // here.
                if (Lower != null && i <= Lower)
                {
                    if (Upper != null)
                        vres.Message = string.Format(Validation.RangeExclude, i, Lower, Upper);
                    else
                        vres.Message = string.Format(Validation.RangeExcludeLower, i, Lower);

                    return vres;
                }
                // Exclusive mode again: i=10 fails because it equals Upper.
                if (Upper != null && i >= Upper)
                {
                    if (Lower != null)
                        vres.Message = string.Format(Validation.RangeExclude, i, Lower, Upper);
                    else
                        vres.Message = string.Format(Validation.RangeExcludeUpper, i, Upper);

                    return vres;
                }
            }
            return null;
        }
    }
}

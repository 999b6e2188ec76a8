/*
 * Checks a numeric value against an optional lower and upper bound and returns null when it
 * passes. On failure it returns a result built by the base class, with a message that names the
 * value and whichever bounds are set. The inherited IncludeBoundaries switch decides whether a
 * value equal to a bound passes.
 */
namespace Evdania.Business.Framework
{
    public class CheckDouble : CheckNumber
    { 
        public double? Lower { get; set; }

        public double? Upper { get; set; }

        /// <summary>
        /// Null from this method means "valid". A non-null ValidateResult means a bound was broken.
        /// </summary>
        public override ValidateResult Validate<T>(IValidateObject entity, T wert1)
        {
            // A null input passes. A non-nullable value type is never null, so it always goes on
            // to the range checks.
            if (wert1 == null)
            {
                return null;
            }

            // The result is built up front but is returned only when a bound is broken.
            ValidateResult result = CreateResult();

            double wert = System.Convert.ToDouble(wert1);

            // Inclusive mode: with Lower 0 and Upper 10, the value 10 passes. In exclusive mode
            // the same value fails.
            if (includeBoundaries == true)
            {
                if (Lower.HasValue && wert < (double)Lower)
                {
                    // If both bounds are set, the message shows the whole range. Otherwise it
                    // shows only the bound that was broken.
                    if (Upper.HasValue)
                    {
                        result.Message = string.Format(Validation.RangeInclude, wert, Lower, Upper);
                    }
                    else
                    {
                        result.Message = string.Format(Validation.RangeIncludeLower, wert, Lower);
                    }

                    return result;
                }
                if (Upper.HasValue && wert > (double)Upper)
                {
                    if (Lower.HasValue)
                    {
                        result.Message = string.Format(Validation.RangeInclude, wert, Lower, Upper);
                    }
                    else
                    {
                        result.Message = string.Format(Validation.RangeIncludeUpper, wert, Upper);
                    }

                    return result;
                }
            }
            else
            {
                // Exclusive mode uses <= and >=, so a value equal to a bound fails.
                if (Lower.HasValue && wert <= (double)Lower)
                {
                    if (Upper.HasValue)
                    {
                        result.Message = string.Format(Validation.RangeExclude, wert, Lower, Upper);
                    }
                    else
                    {
                        result.Message = string.Format(Validation.RangeExcludeLower, wert, Lower);
                    }

                    return result;
                }
                if (Upper.HasValue && wert >= (double)Upper)
                {
                    if (Lower.HasValue)
                    {
                        result.Message = string.Format(Validation.RangeExclude, wert, Lower, Upper);
                    }
                    else
                    {
                        result.Message = string.Format(Validation.RangeExcludeUpper, wert, Upper);
                    }

                    return result;
                }
            }

            // No set bound was broken; a check with neither bound set always reaches this line.
            return null;
        }
    }
}

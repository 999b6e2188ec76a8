using System;
using System.Text.RegularExpressions;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Überprüfung auf Einhaltung eines reg. Ausdrucks
    /// </summary>
    public class CheckPattern : CheckElement
    {
        Regex r;
        string pattern;
        /// <summary>
        /// der reg Ausdruck
        /// </summary>
        public string Pattern
        {
            get => pattern;
            set
            {
                pattern = value;
                // The regex is compiled whenever the pattern is set; an invalid pattern throws
                // here.
                r = new Regex(pattern);
            }
        }
        /// <summary>
        /// überprüft, ob der reg. Ausdruck eingehalten wurde.
        /// </summary>
        /// <param name="entity">Entität</param>
        /// <param name="wert">der zu prufende Wert</param>
        /// <returns></returns>
        public override ValidateResult Validate<T>(IValidateObject entity, T wert)
        {
            // Convert.ToString turns null into an empty string, so null is checked as "".
            string w = Convert.ToString(wert);

            // The static Regex.IsMatch with the pattern text is used, not the compiled field; a
            // null pattern throws here.
            if (!Regex.IsMatch(w, pattern))
            {
                ValidateResult vres = CreateResult();
                vres.Message = string.Format(Validation.PatternFehler, PropertyName, w, pattern);
                return vres;
            }
            return null;
        }

    }
}

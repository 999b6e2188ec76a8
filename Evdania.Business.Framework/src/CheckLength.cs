using System;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Überprüfung auf Einhaltung einer Länge
    /// </summary>
    public class CheckLength : CheckElement
    {
        /// <summary>
        /// Maximal zulässige Länge
        /// </summary>
        public int Laenge { get; set; }
        /// <summary>
        /// Überprüft, ob der übergebene Wert <see cref="Laenge"/> überschreitet.
        /// </summary>
        /// <param name="entity">Entität</param>
        /// <param name="wert">der zu prufende Wert</param>
        /// <returns>null, wenn alles gültig ist</returns>
        public override ValidateResult Validate<T>(IValidateObject entity, T wert)
        {
            // Null becomes an empty string and so always passes the length check.
            string w = Convert.ToString(wert);

            // Only the maximum is checked; exactly Laenge characters are allowed.
            if (w.Length > Laenge)
            {
                ValidateResult vres = CreateResult();
                vres.Message = string.Format(Validation.LaengenFehler, PropertyName, w.Length, Laenge);
                return vres;
            }
            return null;
        }
    }
}

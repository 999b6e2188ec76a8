using System;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Prüfung auf Erfüllung einer Bedingung
    /// </summary>
    /// <typeparam name="U">Typ der zu prüfenden Elemente</typeparam>
    public class CheckCondition<U> : CheckElement
        where U : BaseEntity
    {
        /// <summary>
        /// Bedingung
        /// </summary>
        public Func<U, bool> Condition { get; set; }
        /// <summary>
        /// Fehlermeldung, falls die Bedingung nicht erfüllt ist
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Überprüfung der Entität
        /// </summary>
        /// <param name="entity">Entität</param>
        /// <param name="wert">das zu prufende Element (normalerweise die Entität)</param>
        /// <returns></returns>
        public override ValidateResult Validate<T>(IValidateObject entity, T wert)
        {
            // Without an entity there is nothing to check, so it counts as valid.
            if (entity == null)
                return null;
            // The entity, not wert, is passed to the condition; an entity of another type arrives
            // there as null.
            if (!Condition(entity as U))
            {
                ValidateResult vres = CreateResult();
                // The configured text is used unformatted, so it should already be complete.
                vres.Message = this.Message;
                return vres;
            }
            return null;
        }
    }
}

using System;
using System.Linq;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Überprüfung auf Eindeutigkeit
    /// </summary>
    /// <typeparam name="U">Typ der Entität</typeparam>
    public class CheckUnique<U> : CheckElement
        where U : BusinessEntity
    {
        /// <summary>
        /// Überprüft, ob es eindeutig ist.
        /// </summary>
        /// <param name="entity">Entität</param>
        /// <param name="wert">der zu prüfende Wert, der eigentlich gar nicht relevant ist</param>
        /// <returns>Das Ergebnis der Überprüfung, null falls eindeutig ist
        /// </returns>
        public ValidateResult Validate<T>(BusinessEntity entity, T wert)
        {
            if (entity != null)
            {
                // Without a property name, or for "Name", uniqueness is judged by entity name;
                // otherwise by the passed value.
                if (string.IsNullOrEmpty(this.PropertyName) || this.PropertyName == "Name")
                {
                    // The search result includes the entity itself, so more than one hit means a
                    // duplicate.
                    var vobj = entity.EvdaniaSystem.GetEnumByName<U>(entity.Name);

                    if(vobj != null && vobj.Count() > 1)
                    {
                        ValidateResult vres = CreateResult();
                        vres.Message = string.Format(Validation.UniqueFehler, entity.Name);
                        return vres;
                    }
                }
                else
                {
                    // The value is cast with as, so a non-string value is looked up as null.
                    var vobj = entity.EvdaniaSystem.GetEnumByUniqueProperty<U>(wert as string);
                    if(vobj != null && vobj.Count() > 1)
                    {
                        ValidateResult vres = CreateResult();
                        vres.Message = string.Format(Validation.UniqueFehlerProperty, wert, this.PropertyName);
                        return vres;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Überprüft, ob es eindeutig ist.
        /// </summary>
        /// <param name="entity">Entität</param>
        /// <param name="wert">der zu prüfende Wert, der eigentlich gar nicht relevant ist</param>
        /// <returns>Das Ergebnis der Überprüfung, null falls eindeutig ist
        /// </returns>
        public override ValidateResult Validate<T>(IValidateObject entity, T wert)
        {
            // An entity that is not a BusinessEntity becomes null and is then always accepted.
            return Validate(entity as BusinessEntity, wert);
        }
    }
}

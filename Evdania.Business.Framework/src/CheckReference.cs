namespace Evdania.Business.Framework
{
    /// <summary>
    /// Prüfung auf Gültigkeit einer Refernz (eigentlich eine Eigenschaft vom Typ <see cref="BaseEntity"/>)
    /// </summary>
    public class CheckReference : CheckElement
    {
        /// <summary>
        /// Name der der zu prüfenden Referenz (eigentlich eine Eigenschaft vom Typ <see cref="BaseEntity"/>)
        /// </summary>
        public string Reference { get; set; }
        /// <summary>
        /// gibt an, ob die Referenz optional ist
        /// </summary>
        public bool Optional { get; set; }
        /// <summary>
        /// Überprüft, ob es sich um eine gültige Referenz handelt
        /// </summary>
        /// <param name="entity">Entität</param>
        /// <param name="wert1">der eigentlich zu prüfende Wert</param>
        /// <returns>Das Ergebnis der Überprüfung, null falls gültig</returns>
        public override ValidateResult Validate<T>(IValidateObject entity, T wert1)
        {
            // Deleted entities are not checked, so a dangling reference on them never reports an
            // error.
            if (entity.IsDeleted())
                return null;
            // Only a missing reference object counts as an error; any non-null value passes.
            if (wert1 == null)
            {
                ValidateResult vres = CreateResult();
                // The raw value of the property named by Reference is read to show the unresolved
                // id in the message.
                var obj = entity.GetPropertyValue(Reference);
                string id = string.Empty;
                if (obj != null)
                    id = obj.ToString();
                // An optional reference is only accepted as missing when no id is set at all; an
                // id that resolves to nothing is still an error.
                if (Optional && id.Length == 0)
                   return null;
                vres.Message = string.Format(Validation.Referenzfehler, id);
                return vres;
            }
            return null;
        }
    }
}

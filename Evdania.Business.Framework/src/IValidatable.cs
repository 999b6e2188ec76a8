/*
 * Declares what validation needs from an object: property values, the entity its errors are filed
 * under, ignored properties and a failure callback; IVariable only exposes Inhalt.
 */
using Evdania.IO;

namespace Evdania.Business.Framework
{
    public interface IValidateObject
    {
        EvdaniaSystem EvdaniaSystem
        {
            get;
        }
        BusinessEntity ValidationEntity
        {
            get;
        }
        bool HasErrors { get; }

        bool IsDeleted();

        object GetPropertyValue(string property);

        void ValidationFailed(ValidateResult result);

        bool IgnoresValidationOfProperty(string property);
    }

    public interface IVariable
    {
        string Inhalt { get;}
    }
}

/*
 * Pairs two lookups from property name to PropertyInfo: one for model properties and one for
 * result properties.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Evdania.Business.Framework
{
    internal class SchemaDefinition
    {
        public Dictionary<string, PropertyInfo> ModellProperties;
        public Dictionary<string, PropertyInfo> ResultProperties;
    }
}

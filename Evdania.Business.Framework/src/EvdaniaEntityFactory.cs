/*
 * Creates an instance of the requested business entity type through its parameterless constructor.
 */
using System;

namespace Evdania.Business.Framework
{
    public class EvdaniaEntityFactory
    {
        public static tp Create<tp>() where tp : IBusinessEntity
        {
            return Activator.CreateInstance<tp>();
        }
    }
}

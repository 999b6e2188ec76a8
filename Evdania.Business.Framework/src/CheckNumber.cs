/*
 * Adds the switch for inclusive bounds. It is false by default, so a value equal to a bound fails.
 */
using Evdania.Basestructures;

namespace Evdania.Business.Framework
{
    public abstract class CheckNumber : CheckElement
    {
        protected bool includeBoundaries = false;

        public bool IncludeBoundaries { get => includeBoundaries; set => includeBoundaries = value; }
    }
}

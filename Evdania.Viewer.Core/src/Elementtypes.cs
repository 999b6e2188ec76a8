using System.Collections.Generic;
using System;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// generiert eine Liste der Objekte je nach Netzart bzw. Kategorie (Knoten oder Kante)
    /// </summary>
    public class Elementtypes : Dictionary<int, Type>
    {
        #region Konstruktoren

        /// <summary>
        /// Maps an integer type code to a .NET type; it starts empty and callers fill it.
        /// </summary>
        public Elementtypes()
        {
        }

        #endregion Konstruktoren
    }
}

using System;
using System.Collections.Generic;
using Evdania.Basestructures;

namespace Evdania.ImportExport.Adapters
{
    /// <summary>
    /// A rain gauge as a rain file names it: station (short name), name, comment and coordinate system.
    /// </summary>
    public class RegenschreiberAdapter
    {
        public string Station { get; set; }
        public string Name { get; set; }
        public string Kommentar { get; set; }

        /// <summary>
        /// Coordinate system (three letters, e.g. GKK).
        /// </summary>
        public string KBS { get; set; }
    }

    /// <summary>
    /// A rain series of a station: interval width in minutes and the rain (mm) per interval, keyed by its start.
    /// </summary>
    public class RegenreiheAdapter
    {
        public int Intervallbreite { get; set; }
        public string Station { get; set; }
        public string Kommentar { get; set; }
        public List<EvdaniaKeyValuePair<DateTime, double?>> Niederschlag { get; set; }
    }
}

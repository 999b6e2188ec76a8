using System;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Programm und Version, die eine Datenbank geschrieben haben (eine Zeile der Tabelle Evdania$ProgInfo)
    /// </summary>
    public class EvdaniaProgInfo
    {
        public string Programm { get; set; }

        public string Version { get; set; }

        public double Rechenzeit { get; set; }

        public int DBVersion { get; set; }

        public string Projekt { get; set; }

        public int NextId { get; set; }

        public DateTime LastModified { get; set; }

        public int NextRunningId { get; set; }
    }
}

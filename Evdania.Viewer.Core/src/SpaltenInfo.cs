using System.Collections.Generic;

using Evdania.Viewer.Core.Report;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Was der Bericht und die Vergleichstabelle je Spalte wissen: Anzeige, Format, Einheit, Aufzählung, Faktor,
    /// Aggregat (mit Zwischenwert und Anzahl) und Vergleichstoleranz. Zwei Infos gelten als gleich, wenn sie
    /// dieselbe Spalte (Name) beschreiben.
    /// </summary>
    public class SpaltenInfo
    {
        public string Name;
        public string DisplayName;
        public bool Visible = true;
        public string Numberformat;
        public string Unit;
        public string breite = "";
        public bool IsEnumSpalte;
        public string enumTyp;
        public Dictionary<int, string> enumInSpalte;
        public double faktor = 1.0;
        public TypAggregat aggregat = TypAggregat.Ohne;
        public double aggregatwert;
        public int anzahl;
        public bool isFloatingPoint;
        public bool isInteger;
        public double toleranzVergleich;

        public SpaltenInfo(string name)
        {
            Name = name;
        }

        public override bool Equals(object obj)
        {
            return obj is SpaltenInfo other && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }
    }
}

using System;
using System.Globalization;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Erweiterungen der Framework-Klassen, die die Bestandsdaten brauchen.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// true, wenn die Version mindestens major.minor.build ist (z. B. die Version einer gelesenen Datei).
        /// </summary>
        public static bool IsGreaterOrEqual(this Version version, int major, int minor, int build)
        {
            return version != null && version >= new Version(major, minor, build);
        }

        /// <summary>
        /// Liest die durch seperator getrennten Zahlen (invariant, Dezimalpunkt) in werte. Die
        /// Anzahl muss der Länge von werte entsprechen; sonst bleibt werte unverändert und das
        /// Ergebnis ist false.
        /// </summary>
        public static bool ToDoubleArray(this string text, double[] werte, char seperator)
        {
            if (text == null || werte == null)
                return false;
            string[] teile = text.Split(seperator);
            if (teile.Length != werte.Length)
                return false;
            double[] gelesen = new double[teile.Length];
            for (int i = 0; i < teile.Length; i++)
            {
                if (!double.TryParse(teile[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out gelesen[i]))
                    return false;
            }
            Array.Copy(gelesen, werte, werte.Length);
            return true;
        }
    }
}

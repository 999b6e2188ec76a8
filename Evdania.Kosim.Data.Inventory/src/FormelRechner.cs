/*
 * Static helpers converting between a total and a per-unit rate, based either on volume divided by
 * height or on length times width; near-zero divisors return the input unchanged.
 */
namespace Evdania.Kosim.Data.Inventory
{
    using System;

    public class FormelRechner
    {
        public static double BerechneSpende(double leistung, double volumen, double hoehe)
        {
            if (IsNull(volumen) || IsNull(hoehe))
                return leistung;
            // For example, leistung 100, volumen 50 and hoehe 2 give 100 / 25 = 4.
            return leistung / (volumen / hoehe);
        }

        public static double BerechneSpendeVonFlaeche(double leistung, double laenge, double breite)
        {
            if (IsNull(laenge) || IsNull(breite))
                return leistung;
            return leistung / (laenge * breite);
        }

        public static double BerechneLeistung(double spende, double volumen, double hoehe)
        {
            if (IsNull(hoehe))
                return spende;
            return spende * (volumen / hoehe);
        }

        public static double BerechneLeistungVonFlaeche(double spende, double laenge, double breite)
        {
            if (IsNull(breite))
                return spende;
            return spende * (laenge * breite);
        }

        /// <summary>
        /// Values within 0.00001 of zero count as zero, so callers skip dividing by them.
        /// </summary>
        private static bool IsNull(double value)
        {
            return Math.Abs(value) < 0.00001;
        }
    }
}

/*
 * Simulation kinds as distinct single-bit values from 0x1 to 0x200, so several can be combined
 * with bitwise OR and tested by masking.
 */
namespace Evdania.Kosim.Data.Process
{
    public enum Simulationstyp
    {
        /// <summary>
        /// Zero sets no bit, so any mask test against it fails.
        /// </summary>
        SIMULATIONSTYP_NICHT_DEFINIERT = 0,
        MOFA = 0x1,
        KOSIM_NACHWEIS = 0x2,
        KOSIM_BEMESSUNG = 0x4,
        KOSIM_FIKTIVES_ZENTRALBECKEN = 0x8,
        KOSIM_NACHWEIS_FIKTIVES_ZENTRALBECKEN = 0x10,
        KOSIM_OPTIMIERUNG = 0x20,
        KOSIM_SENSITIVITAET = 0x40,
        // Kläranlagenergebnisse (Gesim): Tagesablauf und Schlamm, Jahresmittel, Trockenwetter der Verbundoptimierung
        KOSIM = 0x80,
        Jahressimulation = 0x100,
        Verbundoptimierung = 0x200
    }
}

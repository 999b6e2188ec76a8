/*
 * Names the KOSIM export format versions, from KOSIM63 down to KOSIM51, followed by NichtDefiniert
 * as the last member (underlying value 6).
 */
namespace Evdania.Kosim.Data.Import
{
    /// <summary>
    /// KOSIM-Version des Exportformats.
    /// </summary>
    public enum ImportFormat
    {
        KOSIM63,
        KOSIM62,
        KOSIM61,
        KOSIM60,
        KOSIM52,
        KOSIM51,
        NichtDefiniert
    }
}

/*
 * Profile types of links, numbered by position from 0.
 */
namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Profile types of links, by the number the model database stores.
    /// </summary>
    public enum EProfiltyp
    {
        /// <summary>
        /// No explicit values are given, so RO is 0 and GRABEN is 32. Inserting or reordering
        /// members changes which stored number means which type.
        /// </summary>
        RO,
        EI,
        VOLLPROFIL,
        EI_50_100,
        EI_60_90,
        EI_100_200,
        EI_60_80,
        EI_50_75,
        EI_40_70,
        EI_50_65,
        EI_50_80,
        EI_60_90_UL,
        EI_80_120,
        EI_50_75_UL,
        FUSSGAENGERKANAL,
        EI_60_80_UL,
        KASSETTENDRAENAGE,
        EI_50_65_UL,
        GS300,
        GS500,
        GS500_UL,
        GS1000,
        GWB300,
        GWB300_UL,
        GWB700,
        GK300,
        GK300_UL,
        GK700,
        TRAPEZ,
        DRUCKROHR,
        BENUTZERDEFINIERT,
        BENUTZERDEFINIERT_EIGENSCHAFTEN,
        GRABEN
    }
}

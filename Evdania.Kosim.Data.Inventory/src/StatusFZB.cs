/*
 * Status values with no explicit numbers, so each takes its position. FZBErlaubt is 0 and also the
 * default, and Unbekannt is 18 and hidden from property browsers.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum StatusFZB : int
    {
        /// <summary>
        /// Inserting or reordering members shifts every later number and changes the meaning of any
        /// integer already held for them.
        /// </summary>
        FZBErlaubt,
        KeineKlaeranlage,
        ZuVieleKlaeranlagen,
        KeineStoffgroessen ,
        KeinEindeutigesEnde ,
        VorgaengerKeinBauwerk ,
        MaximalEinBauwerk ,
        ErfVolumenKleinerNull ,
        EntlRateAushalbZulBereich ,
        RegAbflussSpendeAusZulBereich,
        RwbAnVorletztemBauwerk ,
        BenoetigteStoffGroesseFehlen ,
        EinstellungStoffgresseAFSFalsch,
        CSBnichtVorhanden ,
        ErfVolumeMittlJahresNsHoheNotSet ,
        MittlereJahresNsHoeheNichtDirekt ,
        RkbVorhanden,
        MwbAnRKB,
        [System.ComponentModel.Browsable(false)]
        Unbekannt
    }
}

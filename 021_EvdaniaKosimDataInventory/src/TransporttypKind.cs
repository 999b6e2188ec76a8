namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Same numbering as TransportelementtypKind.
    /// </summary>
    public enum TransporttypKind : int
    {
        Haltung = 0,
        Transportstrecke = 1,
        Verknuepfung = 2,
        Speicher = 3,
        Qmax = 4,
        SWMM_5_InvertPipeLink = 6,
        SWMM_5_DummyLink = 7,
        SWMM_5_OutletPipe = 8
    }
}

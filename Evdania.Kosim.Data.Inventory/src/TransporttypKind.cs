/*
 * Gives transport types as int codes 0 to 4; Speicher and Qmax are hidden from property browsers
 * by Browsable(false).
 */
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
        [System.ComponentModel.Browsable(false)]
        Speicher = 3,
        [System.ComponentModel.Browsable(false)]
        Qmax = 4
    }
}

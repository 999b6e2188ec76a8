/*
 * Four message kinds backed by int, numbered 0 to 3 from Info to FatalerFehler.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum Meldungstyp : int
    {
        Info = 0,
        Warnung = 1,
        Fehler = 2,
        FatalerFehler = 3
    }
}

/*
 * Three kinds backed by int, with Keine as 0 and Flaechen3 as 2.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum GenGebietsdaten : int
    {
        Keine = 0,
        Ja = 1,
        Flaechen3 = 2
    }
}

/*
 * Four profile kinds, backed by int and numbered consecutively from 0 to 3.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum ProfiltypKind : int
    {
        Rechteck = 0,
        Ei = 1,
        Maul = 2,
        Kreis = 3
    }
}

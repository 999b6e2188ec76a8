/*
 * Four kinds, backed by int and numbered consecutively from 0 to 3.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum CheckKind : int
    {
        Nachweis = 0,
        Bemessung = 1,
        FZB = 2,
        Systemoptimierung = 3
    }
}

/*
 * Three kinds with the int values -1, 0 and 1; Trendlos, at 0, is the default.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TrendKind:int
    {
        Minimieren = -1,
        Trendlos = 0,
        Maximieren = 1

    }
}

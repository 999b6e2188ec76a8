/*
 * Selects alphanumeric ordering or ordering by calculation sequence; alphanumeric is default.
 */
namespace Evdania.Kosim.Data.Process
{
    public enum SortierungKind
    {
        Alphanumerisch = 0,
        Berechnungsreihenfolge = 1
    }
}

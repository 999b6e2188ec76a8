/*
 * Three kinds, ms, s and m, backed by int values 0 to 2.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum DeltaTKind : int
    {
        ms = 0,
        s = 1,
        m = 2
    }
}

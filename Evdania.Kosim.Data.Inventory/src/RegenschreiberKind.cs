/*
 * Two kinds backed by int, MD at 0 and Radar at 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum RegenschreiberKind : int
    {
        MD = 0,
        Radar = 1
    }
}

/*
 * Five kinds, backed by int and numbered consecutively from 0 to 4.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum GebietKind : int
    {
        MW = 0,
        SW = 1,
        SW_NFW = 2,
        RW = 3,
        NAT = 4
    }
}

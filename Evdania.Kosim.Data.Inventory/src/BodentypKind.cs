/*
 * Five kinds, backed by int and numbered consecutively from 0 to 4.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum BodentypKind : int
    {
        Kies = 0,
        Feinsand = 1,
        Loess = 2,
        LehmTon = 3,
        Benutzerdefiniert = 4
    }
}

/*
 * Two kinds backed by int, vorbelegt at 0 and benutzerdefiniert at 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum ParametertypKind : int
    {
        vorbelegt = 0,
        benutzerdefiniert = 1
    }
}

/*
 * Two language values, backed by int: german is 0 and english is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum ESprache : int
    {
        german = 0, // 0x00000000
        english = 1, // 0x00000001
    }
}

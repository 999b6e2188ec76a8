/*
 * Two kinds backed by int, Normal at 0 and Vereinfacht at 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum RetentionsberechnungKind : int
    {
        Normal = 0,
        Vereinfacht = 1
    }
}

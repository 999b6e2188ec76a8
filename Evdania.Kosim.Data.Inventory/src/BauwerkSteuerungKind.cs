/*
 * Two kinds, backed by int, with the fixed values 0 and 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum BauwerkSteuerungKind : int
    {
        Kennlinie = 0,
        Matrix = 1
    }
}

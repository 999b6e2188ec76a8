/*
 * Three levels backed by int, from NoLabel at 0 to FullLabel at 2.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum LabelKind : int
    {
        NoLabel = 0,
        MinLabel = 1,
        FullLabel = 2
    }
}

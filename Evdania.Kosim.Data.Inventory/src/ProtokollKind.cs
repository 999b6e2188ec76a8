/*
 * Two kinds backed by int, DataSet at 0 and CheckInfo at 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum ProtokollKind : int
    {
        DataSet = 0,
        CheckInfo = 1
    }
}

/*
 * Three kinds, backed by int, with Keine as value 0.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum DenitrifikationKind : int
    {
        Keine = 0,
        Sim = 1,
        Vorg = 2
    }
}

/*
 * Four kinds backed by int, numbered 0 to 3 starting at Keine.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum PhosphorFaellungKind : int
    {
        Keine = 0,
        Sim = 1,
        Vorg = 2,
        Nachg = 3
    }
}

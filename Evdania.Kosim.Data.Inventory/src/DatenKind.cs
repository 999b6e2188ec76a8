/*
 * Two kinds, backed by int, with the explicit values 0 and 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum DatenKind : int
    {
        Vorbelegung = 0,
        Kosimdaten = 1
    }
}

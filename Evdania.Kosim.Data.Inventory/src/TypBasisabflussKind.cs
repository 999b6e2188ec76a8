/*
 * Two kinds backed by int, LiterProSekunde at 0 and LiterProSekundeKm2 at 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TypBasisabflussKind : int
    {
        LiterProSekunde = 0,
        LiterProSekundeKm2 = 1
    }
}

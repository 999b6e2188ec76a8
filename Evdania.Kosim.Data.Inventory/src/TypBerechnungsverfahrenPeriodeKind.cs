/*
 * One member, nichtDefiniert, at 0, which is also the default value.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TypBerechnungsverfahrenPeriodeKind
    {
        nichtDefiniert = 0,
    }
}

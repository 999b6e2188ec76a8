/*
 * Four kinds, backed by int and numbered 0 to 3 in declared order.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum FlaecheKind : int
    {
        befestigt = 0,
        unbefestigt = 1,
        teilbefestigt = 2,
        natuerlich = 3
    }
}

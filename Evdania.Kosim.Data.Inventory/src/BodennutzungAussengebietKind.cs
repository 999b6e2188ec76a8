/*
 * Four kinds, A to D, backed by int values 0 through 3.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum BodennutzungAussengebietKind : int
    {
        A = 0,
        B = 1,
        C = 2,
        D = 3
    }
}

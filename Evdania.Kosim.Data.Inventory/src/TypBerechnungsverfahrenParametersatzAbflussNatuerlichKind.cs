/*
 * Five method kinds as int 0 to 4, three of them starting with SCS.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TypBerechnungsverfahrenParametersatzAbflussNatuerlichKind : int
    {
        SCS = 0,
        SCSZaiss = 1,
        SCSOverland = 2,
        Lutz = 3,
        Koehler = 4
    }
}

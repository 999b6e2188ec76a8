/*
 * Three kinds with the default int type, from konstant at 0 to gesteuertDurch at 2.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TypDrosselabflussMischwasserbauwerkKind
    {
        konstant = 0,
        druckabhaengig = 1,
        gesteuertDurch = 2,
    }
}

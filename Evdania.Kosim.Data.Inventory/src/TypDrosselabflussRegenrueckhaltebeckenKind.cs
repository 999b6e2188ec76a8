/*
 * Three kinds that match TypDrosselabflussMischwasserbauwerkKind name for name and value for
 * value.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TypDrosselabflussRegenrueckhaltebeckenKind
    {
        konstant = 0,
        druckabhaengig = 1,
        gesteuertDurch = 2
    }
}

/*
 * Six format kinds as int 0 to 5, each with a fixed number.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum Formattyp : int
    {
        BIN = 0,
        XML = 1,
        CSV = 2,
        SQLite_entfernt = 3,
        Firebird = 4,
        Access = 5
    }
}

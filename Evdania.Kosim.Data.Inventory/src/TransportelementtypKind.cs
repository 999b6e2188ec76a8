/*
 * Three kinds, backed by int and numbered consecutively from 0 to 2.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TransportelementtypKind : int
    {
        Haltung = 0,
        Transportelementstrecke = 1,
        Verknuepfung = 2
    }
}

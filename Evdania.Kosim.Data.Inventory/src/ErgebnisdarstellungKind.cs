/*
 * Three kinds, backed by int and numbered consecutively from 0 to 2.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum ErgebnisdarstellungKind : int
    {
        Alphabetisch = 0,
        Berechnung = 1,
        Eingabe = 2
    }
}

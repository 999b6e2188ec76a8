/*
 * Three classes, I, II and III, backed by int values 0 to 2.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TypBodenfeuchteklasseSCSKind : int
    {
        I = 0,
        II = 1,
        III = 2
    }
}

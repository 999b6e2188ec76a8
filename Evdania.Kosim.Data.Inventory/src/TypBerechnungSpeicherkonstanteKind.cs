/*
 * Three kinds, backed by int and numbered consecutively from 0 to 2.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TypBerechnungSpeicherkonstanteKind : int
    {
        SpeicherkonstanteDirekt = 0,
        Fliesszeiten = 1,
        Schwerpunktlaufzeit = 2
    }
}

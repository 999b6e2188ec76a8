/*
 * Two kinds backed by int, SpeicherkonstanteDirekt at 0 and Fliessgewaesserparameter at 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TypBerechnungSpeicherkonstanteNatKind : int
    {
        SpeicherkonstanteDirekt = 0,
        Fliessgewaesserparameter = 1
    }
}

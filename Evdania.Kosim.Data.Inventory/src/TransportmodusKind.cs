/*
 * Modes as int 0 to 2, plus a hidden Vollfuellung at 4; 3 has no name.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TransportmodusKind : int
    {
        Translation = 0,
        Retention = 1,
        RetentionMitRueckstau = 2,
        [System.ComponentModel.Browsable(false)]
        Vollfuellung = 4
    }
}

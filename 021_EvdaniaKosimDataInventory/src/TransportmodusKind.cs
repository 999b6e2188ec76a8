namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Modes are numbered from zero; Translation is the default.
    /// </summary>
    public enum TransportmodusKind : int
    {
        Translation = 0,
        Retention = 1,
        RetentionMitRueckstau = 2,
        Drosselnd = 3,
        Vollfuellung = 4,
        Schichtung = 6,
        Umwaelzung = 7,
        mitKonstantemGefaelle = 8
    }
}

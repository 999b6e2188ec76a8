namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Zero, the default, is the daily curve.
    /// </summary>
    public enum PGanglinieTypKind : int
    {
        Tagesgang = 0,
        Jahresgang = 1,
        Profil = 2,
        Ganglinie = 3,
        Referenzganglinie = 4
    }
}

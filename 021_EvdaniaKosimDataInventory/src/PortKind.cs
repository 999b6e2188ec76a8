namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Port codes are fixed from zero; Zulauf is the only inflow.
    /// </summary>
    public enum PortKind : int
    {
        Zulauf = 0,
        Ablauf = 1,
        Ablauf1 = 2,
        Ablauf2 = 3,
        Ueberlauf = 4,
        Beckenueberlauf = 5,
        Klaerueberlauf = 6
    }
}

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Zero means Top.
    /// </summary>
    public enum PositionKind : int
    {
        Top = 0,
        Left = 1,
        Right = 2,
        Bottom = 3,
        SONSTIGES = 4,
        lateral = 5,
        lateral2 = 6,
        vertical = 7,
        vertical2 = 8,
        Koordinatensystem = 10,
        None = 11
    }
}

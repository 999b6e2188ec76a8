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
        Bottom = 3
    }
}

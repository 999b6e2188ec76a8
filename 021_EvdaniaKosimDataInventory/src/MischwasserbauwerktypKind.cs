namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Structure type codes are fixed from zero to six.
    /// </summary>
    public enum MischwasserbauwerktypKind : int
    {
        DBH = 0,
        DBN = 1,
        SKUE = 2,
        SKOE = 3,
        FBH = 4,
        FBN = 5,
        RUE = 6
    }
}

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Typ eines Optimierungskriteriums (OptimierungKriterium.typk)
    /// </summary>
    public enum KanalTypKriterium
    {
        MengenstromSumme
    }
}

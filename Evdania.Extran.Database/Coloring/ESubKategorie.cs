namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Was eine Einfärbung einfärbt (Spalte SubKategorie der Tabelle Einfaerbung2)
    /// </summary>
    public enum ESubKategorie
    {
        Knoten,
        Kante,
        Druckleitungsknoten,
        Direkteinleiter,
        Gruppe,
    }
}

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Datenbanksystem einer <see cref="DirectDatabase"/>
    /// </summary>
    public enum EnumDbManagerType
    {
        Firebird,
        SQLite,
    }
}

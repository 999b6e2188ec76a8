/*
 * Read access to an open database: its manager type, name and open state, plus queries returning a
 * reader, a single value or a DataTable.
 */
using System.Data;
using System.Data.Common;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Lesender Zugriff auf eine geöffnete Datenbank
    /// </summary>
    public interface IDirectDatabase
    {
        EnumDbManagerType DbManagerType { get; }

        string DatabaseName { get; }

        bool IsOpen { get; }

        DbDataReader ReadSelect(string sql);

        object ReadSingleValue(string sql);

        DataTable GetTableBySQL(string sql);
    }
}

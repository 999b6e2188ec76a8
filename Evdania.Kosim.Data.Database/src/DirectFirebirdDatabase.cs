using Evdania.Extran.Database;
using FirebirdSql.Data.FirebirdClient;

namespace Evdania.Kosim.Data.Database 
{   
    public class DirectFirebirdDatabase : DirectDatabase 
    {
        public DirectFirebirdDatabase() : base(EnumDbManagerType.Firebird) { }

        public new FbConnection Connection { get { return (FbConnection)base.Connection; } }

        public new FbTransaction Transaction { get { return (FbTransaction)base.Transaction; } }

        /// <summary>
        /// Keyed by the exact table name, so names differing only in case get separate adapters.
        /// </summary>
        System.Collections.Generic.Dictionary<string, FbDataAdapter> adapter = new System.Collections.Generic.Dictionary<string, FbDataAdapter>();        
        
        /// <summary>
        /// GetDataAdapter
        /// Stellt einen Adapter fÃ¼r/auf die angegebene Tabelle zur VerfÃ¼gung. Wird der Adapter noch nicht 
        /// von der Datenbankklasse verwaltet, so wird er angelegt um im weiteren von dieser bereitgestellt zu werden.
        /// </summary>
        /// <param name="table">Name der Bezugstabelle</param>
        public FbDataAdapter GetDataAdapter(string table)
        {
            FbDataAdapter da = null;
                                                                  
            // Adapter existiert bereits und kann wiederverwendet werden.
            if (adapter.ContainsKey(table))
            {
                da = adapter[table];
            }
            // Adapter muss noch angelegt werden
            else
            {
                // The table name goes into the SQL text unquoted and unchecked. The command
                // builder derives insert, update and delete from this select, so the table needs a
                // primary key for update and delete.
                da = new FbDataAdapter(string.Format("select * from {0}", table), Connection);
                FbCommandBuilder cb = new FbCommandBuilder(da);
                da.SelectCommand.Transaction = Transaction;
                da.InsertCommand = cb.GetInsertCommand();
                da.InsertCommand.Transaction = Transaction;
                da.UpdateCommand = cb.GetUpdateCommand();
                da.UpdateCommand.Transaction = Transaction;
                da.DeleteCommand = cb.GetDeleteCommand();
                da.DeleteCommand.Transaction = Transaction;
                                
                // Adapter wird von der Datenbankklasse verwaltet
                adapter[table] = da;
            }
            
            // set transactions
            da.SelectCommand.Transaction = Transaction;
            // Cached adapters keep the transaction they were built with, so all four commands are
            // rebound on every call. Without this, a reused adapter would run against a
            // transaction that has already been committed or rolled back.
            da.InsertCommand.Transaction = Transaction;
            da.UpdateCommand.Transaction = Transaction;
            da.DeleteCommand.Transaction = Transaction;                                                 
            
            return da;
        }
    }
}

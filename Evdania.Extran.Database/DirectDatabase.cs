using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Direkter Zugriff auf eine Datenbankdatei (eingebettetes Firebird). Solange sie geöffnet ist, ist immer
    /// eine Transaktion offen; Commit beginnt sofort eine neue, Close verwirft, was nicht übernommen wurde.
    /// </summary>
    public class DirectDatabase
    {
        // Firebird 3 embedded is its client library; under Linux that is libfbclient.so.2 (Debian's libfbclient2
        // with firebird3.0-server-core), elsewhere the provider's default library name holds.
        private static readonly string clientLibrary =
            Environment.OSVersion.Platform == PlatformID.Unix ? "libfbclient.so.2" : null;

        private FbConnection connection;
        private FbTransaction transaction;

        public DirectDatabase()
            : this(EnumDbManagerType.Firebird)
        {
        }

        public DirectDatabase(EnumDbManagerType dbManagerType)
        {
            DbManagerType = dbManagerType;
        }

        public EnumDbManagerType DbManagerType { get; }

        public FbConnection Connection { get { return connection; } }

        public FbTransaction Transaction { get { return transaction; } }

        /// <summary>
        /// Legt die Datenbank neu an (eine vorhandene Datei wird ersetzt) und öffnet sie.
        /// </summary>
        public void Create(string database)
        {
            Close();
            FbConnection.CreateDatabase(GetConnectionString(database), 4096, true, true);
            Open(database);
        }

        /// <summary>
        /// Öffnet die Datenbank und beginnt eine Transaktion.
        /// </summary>
        public void Open(string database)
        {
            Close();
            connection = new FbConnection(GetConnectionString(database));
            connection.Open();
            transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// Übernimmt die aktuelle Transaktion und beginnt eine neue.
        /// </summary>
        public void Commit()
        {
            transaction.Commit();
            transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// Führt eine SQL-Anweisung (Max, Sum, Count usw.) aus und liefert den ersten Wert.
        /// </summary>
        public object ReadSingleValue(string sql)
        {
            using (FbCommand command = new FbCommand(sql, connection, transaction))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Schließt die Datenbank; nicht übernommene Änderungen werden zurückgerollt.
        /// </summary>
        public void Close()
        {
            if (connection != null)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                    transaction = null;
                }
                connection.Close();
                connection.Dispose();
                connection = null;
            }
        }

        private static string GetConnectionString(string database)
        {
            FbConnectionStringBuilder builder = new FbConnectionStringBuilder();
            builder.Database = database;
            builder.ServerType = FbServerType.Embedded;
            builder.UserID = "SYSDBA";
            builder.Pooling = false;
            if (clientLibrary != null)
                builder.ClientLibrary = clientLibrary;
            return builder.ConnectionString;
        }
    }
}

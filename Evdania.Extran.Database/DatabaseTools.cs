/*
 * Copies one database into another: first every table with its columns, nullability, primary key
 * and rows, then every view whose SQL can be read and created in the target. Table structure comes
 * from the schema of an empty SELECT, and SqlType maps each column to a Firebird or SQLite type.
 * Rows travel through one parameterized INSERT that is reused for each row. Tables are committed
 * before any view is created. A view that fails is reported through the LogMessage delegate and
 * does not stop the copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Werkzeuge über zwei Datenbanken: Tabellen und Ansichten von einer in die andere kopieren (auch von Firebird nach
    /// SQLite) und Meldungen an das Protokoll des Programms geben.
    /// </summary>
    public static class DatabaseTools
    {
        public delegate void LogMessageDelegate(string message);

        /// <summary>
        /// Wohin Meldungen gehen; das Programm setzt seinen Logger ein, ohne ihn gehen sie verloren.
        /// </summary>
        public static LogMessageDelegate LogMessage { get; set; }

        /// <summary>
        /// Messages are silently dropped while LogMessage is null.
        /// </summary>
        internal static void Log(string message)
        {
            LogMessage?.Invoke(message);
        }

        /// <summary>
        /// Kopiert alle Tabellen (Spalten, Schlüssel, Zeilen) und danach die Ansichten der Quelle in das Ziel und
        /// übernimmt sie. Eine Ansicht, deren SQL das Ziel nicht versteht, fehlt dort und wird gemeldet.
        /// </summary>
        public static void CopyDatabase(DirectDatabase quelle, DirectDatabase ziel)
        {
            // One metadata list serves both passes, so the tables and views copied are the ones
            // present when the copy starts.
            DataTable tables = quelle.GetTablesAndViews();
            foreach (DataRow row in tables.Rows)
            {
                if ((string)row["TABLE_TYPE"] == "TABLE")
                    CopyTable(quelle, ziel, (string)row["TABLE_NAME"]);
            }
            // Commits the tables before any view is created, so the views find their base tables.
            // CopyTable itself does not commit.
            ziel.Commit();
            foreach (DataRow row in tables.Rows)
            {
                if ((string)row["TABLE_TYPE"] != "VIEW")
                    continue;
                string name = (string)row["TABLE_NAME"];
                string sql = GetViewSql(quelle, name);
                // A view whose text cannot be read or trimmed is skipped without a message. Only a
                // failing CreateView is logged.
                if (string.IsNullOrWhiteSpace(sql))
                    continue;
                try
                {
                    ziel.CreateView(name, sql);
                }
                catch (Exception ex)
                {
                    Log(string.Format("Ansicht {0} nicht übernommen: {1}", name, ex.Message));
                }
            }
        }

        private static string GetViewSql(DirectDatabase database, string view)
        {
            using (DbCommand command = database.NewCommand(database.DbManagerType == EnumDbManagerType.Firebird
                ? "SELECT RDB$VIEW_SOURCE FROM RDB$RELATIONS WHERE RDB$RELATION_NAME = @name"
                : "SELECT sql FROM sqlite_master WHERE type = 'view' AND name = @name"))
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@name";
                parameter.Value = view;
                command.Parameters.Add(parameter);
                object value = command.ExecuteScalar();
                // Null or DBNull means no view text was found under this name.
                if (value == null || value == DBNull.Value)
                    return null;
                string sql = value.ToString().Trim();
                if (database.DbManagerType != EnumDbManagerType.Firebird)
                {
                    // sqlite_master holds the whole CREATE VIEW statement
                    int asIndex = sql.IndexOf(" AS ", StringComparison.OrdinalIgnoreCase);
                    // Keeps what follows the first ' AS ': 'CREATE VIEW v AS SELECT a FROM t'
                    // becomes 'SELECT a FROM t'. Without ' AS ' the result is null, and
                    // CopyDatabase skips the view.
                    sql = asIndex < 0 ? null : sql.Substring(asIndex + 4);
                }
                return sql;
            }
        }

        /// <summary>
        /// Legt die Tabelle im Ziel so an, wie sie in der Quelle ist, und kopiert ihre Zeilen.
        /// </summary>
        public static void CopyTable(DirectDatabase quelle, DirectDatabase ziel, string table)
        {
            List<string> columns = new List<string>();
            List<string> definitions = new List<string>();
            List<string> keys = new List<string>();
            // WHERE 1 = 0 returns no rows, only the column schema.
            using (DbDataReader reader = quelle.ReadSelect("SELECT * FROM " + table + " WHERE 1 = 0"))
            {
                DataTable schema = reader.GetSchemaTable();
                foreach (DataRow column in schema.Rows)
                {
                    string name = (string)column["ColumnName"];
                    // A missing size becomes 0, which SqlType turns into an unbounded text type
                    // for strings. A missing AllowDBNull counts as nullable.
                    int size = column["ColumnSize"] == DBNull.Value ? 0 : Convert.ToInt32(column["ColumnSize"]);
                    bool allowNull = column["AllowDBNull"] == DBNull.Value || (bool)column["AllowDBNull"];
                    columns.Add(name);
                    definitions.Add(string.Format("{0} {1}{2}", name, SqlType(ziel.DbManagerType, (Type)column["DataType"], size),
                        allowNull ? string.Empty : " NOT NULL"));
                    // Columns the provider marks with IsKey form one primary key in column order,
                    // for example: ID INT NOT NULL, NAME VARCHAR(40), PRIMARY KEY (ID).
                    if (schema.Columns.Contains("IsKey") && column["IsKey"] is bool isKey && isKey)
                        keys.Add(name);
                }
            }
            if (keys.Count > 0)
                definitions.Add(string.Format("PRIMARY KEY ({0})", string.Join(", ", keys)));
            ziel.ExecuteDirectNonQuery(string.Format("CREATE TABLE {0} ({1})", table, string.Join(", ", definitions)));

            // One INSERT with parameters @p0, @p1 and so on is prepared and reused for every row.
            // Values are matched by position, because SELECT * returns the columns in the schema
            // order read above.
            using (DbCommand insert = ziel.NewCommand(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table,
                string.Join(", ", columns), string.Join(", ", columns.Select((c, i) => "@p" + i)))))
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    DbParameter parameter = insert.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    insert.Parameters.Add(parameter);
                }
                using (DbDataReader reader = quelle.ReadSelect("SELECT * FROM " + table))
                {
                    object[] values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        reader.GetValues(values);
                        for (int i = 0; i < values.Length; i++)
                            insert.Parameters[i].Value = values[i];
                        insert.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Type checks run in order, and bool maps to SMALLINT. Any type not listed, strings
        /// included, becomes VARCHAR(size) for sizes from 1 to 32765, or a text type otherwise.
        /// Example: a string of size 50 gives VARCHAR(50), while size 0 gives TEXT in SQLite and
        /// BLOB SUB_TYPE TEXT in Firebird.
        /// </summary>
        private static string SqlType(EnumDbManagerType target, Type type, int size)
        {
            bool firebird = target == EnumDbManagerType.Firebird;
            if (type == typeof(int)) return "INT";
            if (type == typeof(short) || type == typeof(bool)) return "SMALLINT";
            if (type == typeof(long)) return "BIGINT";
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return "DOUBLE PRECISION";
            if (type == typeof(DateTime)) return "TIMESTAMP";
            if (type == typeof(byte[])) return firebird ? "BLOB SUB_TYPE BINARY" : "BLOB";
            if (size > 0 && size <= 32765) return string.Format("VARCHAR({0})", size);
            return firebird ? "BLOB SUB_TYPE TEXT" : "TEXT";
        }
    }
}

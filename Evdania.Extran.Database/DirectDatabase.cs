using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Direkter Zugriff auf eine Datenbankdatei: eingebettetes Firebird (.idbf, .kdbf …) oder SQLite (.idbm, .idbr).
    /// Solange sie geöffnet ist, ist immer eine Transaktion offen; Commit beginnt sofort eine neue, Close verwirft,
    /// was nicht übernommen wurde. Wo sich die beiden SQL-Dialekte unterscheiden, wählt DbManagerType das SQL.
    /// </summary>
    public class DirectDatabase : IDirectDatabase
    {
        // Firebird 3 embedded is its client library; under Linux that is libfbclient.so.2 (Debian's libfbclient2
        // with firebird3.0-server-core), elsewhere the provider's default library name holds.
        private static readonly string clientLibrary =
            Environment.OSVersion.Platform == PlatformID.Unix ? "libfbclient.so.2" : null;

        private const string ProgInfoTable = "Evdania$ProgInfo";
        private const string RowCountTableName = "Evdania$RowCount";

        private DbConnection connection;
        private DbTransaction transaction;
        private bool lockHeld;

        /// <summary>
        /// Datenbanksystem neuer <see cref="DirectDatabase"/>-Objekte ohne Angabe: die Ergebnis- und Modelldatenbanken
        /// sind SQLite-Dateien, Firebird-Dateien werden vor dem Öffnen umgewandelt.
        /// </summary>
        public static EnumDbManagerType DefaultDbManagerType { get; set; } = EnumDbManagerType.SQLite;

        public DirectDatabase()
            : this(DefaultDbManagerType)
        {
        }

        public DirectDatabase(EnumDbManagerType dbManagerType)
        {
            DbManagerType = dbManagerType;
        }

        public EnumDbManagerType DbManagerType { get; }

        public DbConnection Connection { get { return connection; } }

        public DbTransaction Transaction { get { return transaction; } }

        /// <summary>
        /// Vollständiger Dateiname der Datenbank
        /// </summary>
        public string DatabaseName { get; set; }

        public string DatabaseDirectory { get { return Path.GetDirectoryName(DatabaseName); } }

        /// <summary>
        /// Dateiname ohne Verzeichnis und Endung
        /// </summary>
        public string Basename { get { return Path.GetFileNameWithoutExtension(DatabaseName); } }

        public bool IsOpen { get { return connection != null && connection.State == ConnectionState.Open; } }

        /// <summary>
        /// Vom Aufrufer gesetzt, wenn er Daten geändert hat
        /// </summary>
        public bool HasChanged { get; set; }

        /// <summary>
        /// Open darf eine fehlende Datei neu anlegen; sonst ist eine fehlende Datei ein Fehler.
        /// </summary>
        public bool AllowNew { get; set; }

        /// <summary>
        /// Open und Create sperren die Datei (Sperrdatei daneben), Close gibt sie frei.
        /// </summary>
        public bool WithLock { get; set; }

        /// <summary>
        /// Die Gruppen der Datenbank (Tabellen GRUPPE und GRUPPENZUORDNUNG)
        /// </summary>
        public Gruppen Gruppen { get { return new Gruppen(this); } }

        #region Öffnen und Schließen

        /// <summary>
        /// Legt die Datenbank neu an (eine vorhandene Datei wird ersetzt) und öffnet sie.
        /// </summary>
        public void Create(string database)
        {
            Close();
            if (DbManagerType == EnumDbManagerType.Firebird)
            {
                FbConnection.CreateDatabase(GetFirebirdConnectionString(database), 4096, true, true);
            }
            else
            {
                if (File.Exists(database))
                    File.Delete(database);
                SQLiteConnection.CreateFile(database);
            }
            Open(database);
        }

        /// <summary>
        /// Öffnet die Datenbank und beginnt eine Transaktion.
        /// </summary>
        /// <exception cref="EvdaniaDatabaseException">Datei fehlt (ohne AllowNew) oder ist gesperrt (ErrorNumber 3)</exception>
        public void Open(string database)
        {
            Close();
            if (!File.Exists(database))
            {
                if (!AllowNew || DbManagerType == EnumDbManagerType.Firebird)
                    throw new EvdaniaDatabaseException(string.Format("Die Datenbank {0} existiert nicht.", database), 2);
                SQLiteConnection.CreateFile(database);
            }
            DatabaseName = Path.GetFullPath(database);
            if (WithLock)
                SetLock();

            if (DbManagerType == EnumDbManagerType.Firebird)
            {
                connection = new FbConnection(GetFirebirdConnectionString(DatabaseName));
            }
            else
            {
                SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
                builder.DataSource = DatabaseName;
                connection = new SQLiteConnection(builder.ConnectionString);
            }
            connection.Open();
            transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
            HasChanged = false;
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
            if (lockHeld)
                ReleaseLock();
        }

        private string LockFile { get { return DatabaseName + ".lock"; } }

        /// <summary>
        /// Sperrt die Datenbank für andere Programme.
        /// </summary>
        /// <exception cref="EvdaniaDatabaseException">ErrorNumber 3, wenn ein anderer sie gesperrt hat</exception>
        public void SetLock()
        {
            if (lockHeld)
                return;
            try
            {
                using (new FileStream(LockFile, FileMode.CreateNew)) { }
            }
            catch (IOException)
            {
                throw new EvdaniaDatabaseException(string.Format("Die Datenbank {0} ist gesperrt.", DatabaseName), 3);
            }
            lockHeld = true;
        }

        public void ReleaseLock()
        {
            if (lockHeld && File.Exists(LockFile))
                File.Delete(LockFile);
            lockHeld = false;
        }

        private static string GetFirebirdConnectionString(string database)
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

        #endregion

        #region Lesen

        /// <summary>
        /// Neuer Befehl in der laufenden Transaktion
        /// </summary>
        public DbCommand NewCommand(string sql)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            command.CommandType = CommandType.Text;
            command.Transaction = transaction;
            return command;
        }

        public DbDataReader ReadSelect(string sql)
        {
            return NewCommand(sql).ExecuteReader();
        }

        /// <summary>
        /// Führt einen mit NewCommand erzeugten Befehl (mit Parametern) in der laufenden Transaktion aus.
        /// </summary>
        public DbDataReader ReadSelect(DbCommand command)
        {
            command.Transaction = transaction;
            return command.ExecuteReader();
        }

        /// <summary>
        /// Führt eine SQL-Anweisung (Max, Sum, Count usw.) aus und liefert den ersten Wert.
        /// </summary>
        public object ReadSingleValue(string sql)
        {
            using (DbCommand command = NewCommand(sql))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Alle Zeilen einer Tabelle oder Ansicht
        /// </summary>
        public DbDataReader ReadTable(string tabelle)
        {
            return ReadSelect("SELECT * FROM " + tabelle);
        }

        public DataTable GetTableBySQL(string sql)
        {
            DataTable result = new DataTable();
            using (DbDataReader reader = ReadSelect(sql))
            {
                result.Load(reader);
            }
            return result;
        }

        public DataTable GetTable(string tabelle)
        {
            DataTable result = GetTableBySQL("SELECT * FROM " + tabelle);
            result.TableName = tabelle;
            return result;
        }

        /// <summary>
        /// Tabellen und Ansichten der Datenbank: Spalten TABLE_NAME und TABLE_TYPE ("TABLE" oder "VIEW").
        /// </summary>
        public DataTable GetTablesAndViews()
        {
            string sql = DbManagerType == EnumDbManagerType.Firebird
                ? "SELECT TRIM(RDB$RELATION_NAME) AS TABLE_NAME, CASE WHEN RDB$VIEW_BLR IS NULL THEN 'TABLE' ELSE 'VIEW' END AS TABLE_TYPE " +
                  "FROM RDB$RELATIONS WHERE COALESCE(RDB$SYSTEM_FLAG, 0) = 0 ORDER BY 1"
                : "SELECT name AS TABLE_NAME, UPPER(type) AS TABLE_TYPE FROM sqlite_master " +
                  "WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\' ORDER BY 1";
            DataTable result = new DataTable("Tables");
            result.Columns.Add("TABLE_NAME", typeof(string));
            result.Columns.Add("TABLE_TYPE", typeof(string));
            using (DbDataReader reader = ReadSelect(sql))
            {
                while (reader.Read())
                    result.Rows.Add(reader.GetString(0).Trim(), reader.GetString(1).Trim());
            }
            return result;
        }

        private bool Exists(string tableOrView)
        {
            return GetTablesAndViews().Rows.Cast<DataRow>()
                .Any(row => string.Equals((string)row["TABLE_NAME"], tableOrView, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Mastertabelle mit den Detailzeilen daneben: für jeden Wert der Spalte mergeKey der Ansicht mergeView (sortiert)
        /// bekommt jede Spalte der Detailtabelle (außer detailJoinBy und mergeBy) eine Spalte "Wert_Spalte", gefüllt aus
        /// der Detailzeile mit detailJoinBy = masterJoinBy der Masterzeile und mergeBy = Wert.
        /// </summary>
        public DataTable GetMasterDetailTable(string masterTable, string masterJoinBy, string detailTable, string detailJoinBy,
            string mergeBy, string mergeView, string mergeKey)
        {
            DataTable result = GetTable(masterTable);
            DataTable detail = GetTable(detailTable);

            List<string> mergeValues = new List<string>();
            using (DbDataReader reader = ReadSelect(string.Format("SELECT {0} FROM {1} ORDER BY {0}", mergeKey, mergeView)))
            {
                while (reader.Read())
                    mergeValues.Add(Convert.ToString(reader.GetValue(0)));
            }

            List<DataColumn> detailColumns = detail.Columns.Cast<DataColumn>()
                .Where(c => !c.ColumnName.Equals(detailJoinBy, StringComparison.OrdinalIgnoreCase)
                         && !c.ColumnName.Equals(mergeBy, StringComparison.OrdinalIgnoreCase))
                .ToList();
            foreach (string value in mergeValues)
            {
                foreach (DataColumn column in detailColumns)
                {
                    string name = string.Format("{0}_{1}", value, column.ColumnName);
                    if (!result.Columns.Contains(name))
                        result.Columns.Add(name, column.DataType);
                }
            }

            Dictionary<string, DataRow> masterRows = new Dictionary<string, DataRow>();
            foreach (DataRow row in result.Rows)
                masterRows[Convert.ToString(row[masterJoinBy])] = row;

            foreach (DataRow row in detail.Rows)
            {
                if (!masterRows.TryGetValue(Convert.ToString(row[detailJoinBy]), out DataRow master))
                    continue;
                string value = Convert.ToString(row[mergeBy]);
                if (!mergeValues.Contains(value))
                    continue;
                foreach (DataColumn column in detailColumns)
                    master[string.Format("{0}_{1}", value, column.ColumnName)] = row[column];
            }
            result.AcceptChanges();
            return result;
        }

        #endregion

        #region Schreiben

        public void ExecuteDirectNonQuery(string sql)
        {
            sql = sql.Trim('\r', '\n', ' ', '\t');
            if (sql.Length == 0)
                return;
            using (DbCommand command = NewCommand(sql))
            {
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (DbException e)
                {
                    throw new Exception(sql + "  - " + e.Message, e);
                }
            }
        }

        private int ExecuteNonQuery(string sql, params object[] values)
        {
            using (DbCommand command = NewCommand(sql))
            {
                for (int i = 0; i < values.Length; i++)
                    AddParameter(command, "@p" + i, values[i]);
                return command.ExecuteNonQuery();
            }
        }

        private static DbParameter AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Spalten einer Tabelle mit ihren Typen
        /// </summary>
        private List<KeyValuePair<string, Type>> GetColumns(string table)
        {
            List<KeyValuePair<string, Type>> columns = new List<KeyValuePair<string, Type>>();
            using (DbDataReader reader = ReadSelect("SELECT * FROM " + table + " WHERE 1 = 0"))
            {
                for (int i = 0; i < reader.FieldCount; i++)
                    columns.Add(new KeyValuePair<string, Type>(reader.GetName(i), reader.GetFieldType(i)));
            }
            return columns;
        }

        private static string KeyColumn(List<KeyValuePair<string, Type>> columns)
        {
            KeyValuePair<string, Type> id = columns.FirstOrDefault(c => c.Key.Equals("Id", StringComparison.OrdinalIgnoreCase));
            return id.Key ?? columns[0].Key;
        }

        private DbCommand CommandWithParameters(string sql, IEnumerable<KeyValuePair<string, Type>> columns)
        {
            DbCommand command = NewCommand(sql);
            foreach (KeyValuePair<string, Type> column in columns)
                AddParameter(command, "@" + column.Key, null).DbType = ToDbType(column.Value);
            return command;
        }

        private static DbType ToDbType(Type type)
        {
            if (type == typeof(int) || type == typeof(short)) return DbType.Int32;
            if (type == typeof(long)) return DbType.Int64;
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return DbType.Double;
            if (type == typeof(DateTime)) return DbType.DateTime;
            if (type == typeof(byte[])) return DbType.Binary;
            if (type == typeof(bool)) return DbType.Boolean;
            return DbType.String;
        }

        /// <summary>
        /// INSERT mit einem Parameter "@Spalte" je Spalte der Tabelle
        /// </summary>
        public DbCommand GetInsertCommand(string table)
        {
            List<KeyValuePair<string, Type>> columns = GetColumns(table);
            string sql = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table,
                string.Join(", ", columns.Select(c => c.Key)), string.Join(", ", columns.Select(c => "@" + c.Key)));
            return CommandWithParameters(sql, columns);
        }

        /// <summary>
        /// UPDATE der angegebenen Spalten (ohne Angabe: aller außer dem Schlüssel) der Zeile mit dem Schlüssel "@Id"
        /// </summary>
        public DbCommand GetUpdateCommand(string table, params string[] spalten)
        {
            List<KeyValuePair<string, Type>> columns = GetColumns(table);
            string key = KeyColumn(columns);
            List<KeyValuePair<string, Type>> set = columns
                .Where(c => c.Key != key && (spalten == null || spalten.Length == 0 || spalten.Any(s => s.Equals(c.Key, StringComparison.OrdinalIgnoreCase))))
                .ToList();
            string sql = string.Format("UPDATE {0} SET {1} WHERE {2} = @{2}", table,
                string.Join(", ", set.Select(c => c.Key + " = @" + c.Key)), key);
            return CommandWithParameters(sql, set.Concat(columns.Where(c => c.Key == key)));
        }

        /// <summary>
        /// DELETE der Zeile mit dem Schlüssel "@Id"
        /// </summary>
        public DbCommand GetDeleteCommand(string table)
        {
            List<KeyValuePair<string, Type>> columns = GetColumns(table);
            string key = KeyColumn(columns);
            return CommandWithParameters(string.Format("DELETE FROM {0} WHERE {1} = @{1}", table, key), columns.Where(c => c.Key == key));
        }

        public void CreateView(string name, string sql)
        {
            if (Exists(name))
                ExecuteDirectNonQuery("DROP VIEW " + name);
            ExecuteDirectNonQuery(string.Format("CREATE VIEW {0} AS {1}", name, sql));
            Commit();
        }

        public void DeleteAllViews()
        {
            foreach (DataRow row in GetTablesAndViews().Rows)
            {
                if ((string)row["TABLE_TYPE"] == "VIEW")
                    ExecuteDirectNonQuery("DROP VIEW " + row["TABLE_NAME"]);
            }
            Commit();
        }

        /// <summary>
        /// Legt einen Index an; ein Primärschlüssel wird unter SQLite, das ihn nachträglich nicht kennt, ein eindeutiger Index.
        /// </summary>
        public void CreateIndex(string name, string table, string columns, bool isPrimaryKey)
        {
            string sql;
            if (isPrimaryKey && DbManagerType == EnumDbManagerType.Firebird)
                sql = string.Format("ALTER TABLE {1} ADD CONSTRAINT {0} PRIMARY KEY ({2})", name, table, columns);
            else
                sql = string.Format("CREATE {3}INDEX {0} ON {1} ({2})", name, table, columns, isPrimaryKey ? "UNIQUE " : string.Empty);
            ExecuteDirectNonQuery(sql);
            Commit();
        }

        /// <summary>
        /// Erlaubt NULL in einer Spalte. SQLite kann eine Spaltendefinition nicht ändern: dort bleibt sie, wie sie ist.
        /// </summary>
        public void SetColumnNull(string table, string column)
        {
            if (DbManagerType != EnumDbManagerType.Firebird)
                return;
            using (DbDataReader reader = ReadSelect(string.Format(
                "SELECT RDB$NULL_FLAG FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = '{0}' AND RDB$FIELD_NAME = '{1}'",
                table.Replace("'", "''"), column.Replace("'", "''"))))
            {
                if (!reader.Read() || reader.IsDBNull(0) || Convert.ToInt32(reader.GetValue(0)) == 0)
                    return;
            }
            ExecuteDirectNonQuery(string.Format("ALTER TABLE {0} ALTER {1} DROP NOT NULL", table, column));
            Commit();
        }

        #endregion

        #region Zeilenzahlen (Tabelle Evdania$RowCount)

        public void CreateRowCountTable()
        {
            if (Exists(RowCountTableName))
                return;
            ExecuteDirectNonQuery("CREATE TABLE " + RowCountTableName + " (Table_Name VARCHAR(50) PRIMARY KEY, Anzahl INT)");
            Commit();
        }

        /// <summary>
        /// Zeilenzahl einer Tabelle oder Ansicht: aus Evdania$RowCount, sonst gezählt und dort eingetragen.
        /// </summary>
        public int RowCountTable(string tabelle)
        {
            if (Exists(RowCountTableName))
            {
                using (DbCommand command = NewCommand("SELECT Anzahl FROM " + RowCountTableName + " WHERE Table_Name = @p0"))
                {
                    AddParameter(command, "@p0", tabelle);
                    object value = command.ExecuteScalar();
                    if (value != null && value != DBNull.Value)
                        return Convert.ToInt32(value);
                }
                int anzahl = GetRowCountFromSelectCount(tabelle);
                SetRowCountTable(tabelle, anzahl);
                return anzahl;
            }
            return GetRowCountFromSelectCount(tabelle);
        }

        /// <summary>
        /// Zeilenzahl einer Abfrage; die einer festen Ansicht wird wie die einer Tabelle unter ihrem Namen gemerkt,
        /// die einer Ad-hoc-Ansicht immer neu gezählt.
        /// </summary>
        public int RowCountSql(string tabelle, string sql, bool isAdHoc)
        {
            int anzahl = Convert.ToInt32(ReadSingleValue("SELECT COUNT(*) FROM (" + sql + ") AS ADHOC"));
            if (!isAdHoc && Exists(RowCountTableName))
                SetRowCountTable(tabelle, anzahl);
            return anzahl;
        }

        public int GetRowCountFromSelectCount(string tabelle)
        {
            return Convert.ToInt32(ReadSingleValue("SELECT COUNT(*) FROM " + tabelle));
        }

        public void SetRowCountTable(string tabelle, int anzahl)
        {
            if (ExecuteNonQuery("UPDATE " + RowCountTableName + " SET Anzahl = @p0 WHERE Table_Name = @p1", anzahl, tabelle) == 0)
                ExecuteNonQuery("INSERT INTO " + RowCountTableName + " (Table_Name, Anzahl) VALUES (@p1, @p0)", anzahl, tabelle);
            Commit();
        }

        #endregion

        #region Programminfo (Tabelle Evdania$ProgInfo)

        /// <summary>
        /// Die Zeilen der Tabelle Evdania$ProgInfo; eine leere Liste, wenn es sie nicht gibt.
        /// </summary>
        public List<EvdaniaProgInfo> GetProgInfos()
        {
            List<EvdaniaProgInfo> result = new List<EvdaniaProgInfo>();
            if (!Exists(ProgInfoTable))
                return result;
            using (DbDataReader reader = ReadSelect("SELECT Programm, Version, Rechenzeit, DBVersion, Projekt, NextId, LastModified, NextRunningId FROM " + ProgInfoTable))
            {
                while (reader.Read())
                {
                    EvdaniaProgInfo info = new EvdaniaProgInfo();
                    info.Programm = reader.IsDBNull(0) ? null : Convert.ToString(reader.GetValue(0));
                    info.Version = reader.IsDBNull(1) ? null : Convert.ToString(reader.GetValue(1));
                    info.Rechenzeit = reader.IsDBNull(2) ? 0 : Convert.ToDouble(reader.GetValue(2));
                    info.DBVersion = reader.IsDBNull(3) ? 0 : Convert.ToInt32(reader.GetValue(3));
                    info.Projekt = reader.IsDBNull(4) ? null : Convert.ToString(reader.GetValue(4));
                    info.NextId = reader.IsDBNull(5) ? 0 : Convert.ToInt32(reader.GetValue(5));
                    info.LastModified = reader.IsDBNull(6) ? DateTime.MinValue : Convert.ToDateTime(reader.GetValue(6));
                    info.NextRunningId = reader.IsDBNull(7) ? 0 : Convert.ToInt32(reader.GetValue(7));
                    result.Add(info);
                }
            }
            return result;
        }

        /// <summary>
        /// Die Zeile des Programms, null ohne sie
        /// </summary>
        public EvdaniaProgInfo GetProgInfo(string programm)
        {
            return GetProgInfos().FirstOrDefault(p => p.Programm == programm);
        }

        /// <summary>
        /// DB-Version der ersten Programminfo (0 ohne)
        /// </summary>
        public int DBVersion
        {
            get { return GetProgInfos().Select(p => p.DBVersion).FirstOrDefault(); }
        }

        /// <summary>
        /// Programmversion der ersten Programminfo
        /// </summary>
        public string ProgrammVersion
        {
            get { return GetProgInfos().Select(p => p.Version).FirstOrDefault(); }
        }

        private void UpdateProgInfo(string column, object value, string programm)
        {
            ExecuteNonQuery("UPDATE " + ProgInfoTable + " SET " + column + " = @p0 WHERE Programm = @p1", value, programm);
            Commit();
        }

        /// <summary>
        /// Setzt die DB-Version: die des Programms, mit alleEintraege die aller Einträge (Ergebnisdatenbank).
        /// </summary>
        public void UpdateDBVersion(int version, string programm, bool alleEintraege)
        {
            if (alleEintraege)
            {
                ExecuteNonQuery("UPDATE " + ProgInfoTable + " SET DBVersion = @p0", version);
                Commit();
            }
            else
            {
                UpdateProgInfo("DBVersion", version, programm);
            }
        }

        public void UpdateLastModified(DateTime lastModified, string programm)
        {
            UpdateProgInfo("LastModified", lastModified, programm);
        }

        public void UpdateNextId(int nextId, string programm)
        {
            UpdateProgInfo("NextId", nextId, programm);
        }

        public void UpdateNextRunningId(int nextRunningId, string programm)
        {
            UpdateProgInfo("NextRunningId", nextRunningId, programm);
        }

        public void UpdateProjekt(string projekt, string programm)
        {
            UpdateProgInfo("Projekt", projekt, programm);
        }

        #endregion

        /// <summary>
        /// Kürzel der Auswertungsfunktion, mit der eine Sammeldatenbank entstand ("-MIN", "-MAX", "-SUM" am Ende des
        /// Dateinamens), sonst leer.
        /// </summary>
        public string GetFunctionKuerzel()
        {
            string name = (Basename ?? string.Empty).ToUpperInvariant();
            foreach (string kuerzel in new[] { "-MIN", "-MAX", "-SUM" })
            {
                if (name.EndsWith(kuerzel))
                    return kuerzel;
            }
            return string.Empty;
        }
    }
}

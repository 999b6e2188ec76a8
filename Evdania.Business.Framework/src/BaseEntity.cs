/*
 * Maps entity classes to database tables by reflection: class attributes give the table name,
 * property attributes give the columns and their SQL types. The type scan in AlleTypen feeds
 * EntityTypes, which drives table creation, schema updates, the SQLite schema file and row
 * reading. Export and FillFromRow move values between properties and command parameters or
 * DataRows, using ToDb and FromDb so that bools and enums are stored as integers and read back.
 * CreateTables and UpdateSchema commit only once, after all their statements have run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Evdania.Extran.Database;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Entitäten, die in den Datenbanken stehen. Eine Klasse mit [DBModel("Tabelle")] bzw. [ResultOutput("Tabelle")]
    /// ist eine Tabelle der Modell- bzw. Ergebnisdatenbank, jede Eigenschaft mit dem Attribut eine Spalte (eine Länge:
    /// VARCHAR dieser Länge; "int", "double", "DateTime", "bool": Spalte dieses Typs); Id ist der Primärschlüssel.
    /// </summary>
    public abstract class BaseEntity : BusinessEntity
    {
        #region Klassen, Tabellen, Spalten

        private static IEnumerable<Type> AlleTypen()
        {
            // The scan is lazy, so each caller re-reads the assemblies' types.
            foreach (Assembly assembly in EvdaniaSystem.AssembliesWithDatabaseAttributes())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // If some types in an assembly cannot be loaded, the ones that did load are
                    // still used; the failed ones come back as null entries and are dropped.
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                foreach (Type type in types)
                    yield return type;
            }
        }

        /// <summary>
        /// Die Entitätsklasse des Namens aus den Datenbankassemblies, null ohne
        /// </summary>
        public static Type GetType(string className)
        {
            // Matches on the simple class name only, so with two equal names in different
            // namespaces the first one found wins; returns null if none matches.
            return AlleTypen().FirstOrDefault(t => t.Name == className);
        }

        /// <summary>
        /// Die Klassen mit einer Tabelle dieser Datenbankart
        /// </summary>
        public static List<Type> EntityTypes<DBAttributeTyp>() where DBAttributeTyp : DBAttribute
        {
            // Only concrete BusinessEntity subclasses that carry the attribute themselves count,
            // because inherit is false; a subclass of a table class needs its own attribute.
            return AlleTypen().Where(t => t.IsClass && !t.IsAbstract && typeof(BusinessEntity).IsAssignableFrom(t)
                && t.GetCustomAttributes(typeof(DBAttributeTyp), false).Length > 0).ToList();
        }

        public static string TableName<DBAttributeTyp>(Type type) where DBAttributeTyp : DBAttribute
        {
            // Reads the first attribute's Hinweis as the table name, so the type must carry the
            // attribute directly, or indexing the empty array throws; EntityTypes and the check in
            // Export ensure this.
            return ((DBAttribute)type.GetCustomAttributes(typeof(DBAttributeTyp), false)[0]).Hinweis;
        }

        /// <summary>
        /// Die Spalten einer Klasse (Id zuerst)
        /// </summary>
        public static List<KeyValuePair<PropertyInfo, DBAttribute>> Columns<DBAttributeTyp>(Type type) where DBAttributeTyp : DBAttribute
        {
            // Property attributes are looked up with inherit true. The OrderBy is stable, so Id
            // moves to the front and the other columns keep the order reflection returned.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => new KeyValuePair<PropertyInfo, DBAttribute>(p, (DBAttribute)p.GetCustomAttributes(typeof(DBAttributeTyp), true).FirstOrDefault()))
                .Where(c => c.Value != null)
                .OrderBy(c => c.Key.Name == "Id" ? 0 : 1)
                .ToList();
        }

        private static string SqlType(EnumDbManagerType dbType, KeyValuePair<PropertyInfo, DBAttribute> column)
        {
            // A positive Laenge wins over every other rule, so even an int property with Laenge 10
            // becomes VARCHAR(10).
            if (column.Value.Laenge > 0)
                return string.Format("VARCHAR({0})", column.Value.Laenge);
            string hinweis = (column.Value.Hinweis ?? string.Empty).ToLowerInvariant();
            // A Nullable property is typed by its underlying type, so int? also maps to INT.
            Type type = Nullable.GetUnderlyingType(column.Key.PropertyType) ?? column.Key.PropertyType;
            if (hinweis == "int" || type == typeof(int) || type.IsEnum)
                return "INT";
            if (hinweis == "double" || type == typeof(double) || type == typeof(float))
                return "DOUBLE PRECISION";
            if (hinweis == "datetime" || type == typeof(DateTime))
                return "TIMESTAMP";
            // Bools are stored as 0/1 in SMALLINT, matching ToDb and FromDb.
            if (hinweis == "bool" || type == typeof(bool))
                return "SMALLINT";
            if (type == typeof(byte[]))
                return dbType == EnumDbManagerType.Firebird ? "BLOB SUB_TYPE BINARY" : "BLOB";
            // Any type not matched above, such as string without a length, falls back to
            // VARCHAR(255).
            return "VARCHAR(255)";
        }

        /// <summary>
        /// CREATE TABLE einer Klasse
        /// </summary>
        public static string CreateTableSql<DBAttributeTyp>(Type type, EnumDbManagerType dbType) where DBAttributeTyp : DBAttribute
        {
            List<string> spalten = Columns<DBAttributeTyp>(type)
                .Select(c => string.Format("{0} {1}{2}", c.Key.Name, SqlType(dbType, c), c.Key.Name == "Id" ? " NOT NULL" : string.Empty))
                .ToList();
            // If the class has no attributed Id, one is added. Example: only Name with Laenge 40
            // gives "CREATE TABLE T (Id INT NOT NULL, Name VARCHAR(40), PRIMARY KEY (Id))".
            if (spalten.Count == 0 || !spalten[0].StartsWith("Id "))
                spalten.Insert(0, "Id INT NOT NULL");
            spalten.Add("PRIMARY KEY (Id)");
            return string.Format("CREATE TABLE {0} ({1})", TableName<DBAttributeTyp>(type), string.Join(", ", spalten));
        }

        #endregion

        #region Datenbanken anlegen

        private static void CreateTables<DBAttributeTyp>(DirectDatabase db) where DBAttributeTyp : DBAttribute
        {
            // Table names are compared in upper case, so a table that exists with different casing
            // is not created again.
            HashSet<string> vorhanden = new HashSet<string>(db.GetTablesAndViews().Rows.Cast<DataRow>()
                .Select(r => ((string)r["TABLE_NAME"]).ToUpperInvariant()));
            foreach (Type type in EntityTypes<DBAttributeTyp>())
            {
                string table = TableName<DBAttributeTyp>(type);
                // Add returns false for a name already present, so existing tables are skipped,
                // and two classes sharing a table name create it only once.
                if (vorhanden.Add(table.ToUpperInvariant()))
                    db.ExecuteDirectNonQuery(CreateTableSql<DBAttributeTyp>(type, db.DbManagerType));
            }
            db.Commit();
        }

        /// <summary>
        /// Legt in einer neuen Modelldatenbank die Tabellen aller Modellklassen an.
        /// </summary>
        public static void CreateModelDatabase(DirectDatabase db)
        {
            CreateTables<DBModelAttribute>(db);
        }

        /// <summary>
        /// Legt in einer neuen Ergebnisdatenbank die Tabellen aller Ergebnisklassen an.
        /// </summary>
        public static void CreateReportDatabase(DirectDatabase db)
        {
            CreateTables<ResultOutputAttribute>(db);
        }

        /// <summary>
        /// Schreibt das Schema (die CREATE TABLE aller Klassen, SQLite) mit seiner Version in die Datei.
        /// </summary>
        public static void CreateDatabaseSchema<DBAttributeTyp>(string path, int version) where DBAttributeTyp : DBAttribute
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("-- DBVersion " + version);
            // Sorting by table name keeps the file's statement order the same from run to run.
            foreach (Type type in EntityTypes<DBAttributeTyp>().OrderBy(t => TableName<DBAttributeTyp>(t)))
                sql.AppendLine(CreateTableSql<DBAttributeTyp>(type, EnumDbManagerType.SQLite) + ";");
            File.WriteAllText(path, sql.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Ergänzt fehlende Tabellen und Spalten der Klassen.
        /// </summary>
        public static void UpdateSchema<DBAttributeTyp>(DirectDatabase db) where DBAttributeTyp : DBAttribute
        {
            // Missing tables are created first, so the column probe below finds every table
            // present.
            CreateTables<DBAttributeTyp>(db);
            foreach (Type type in EntityTypes<DBAttributeTyp>())
            {
                string table = TableName<DBAttributeTyp>(type);
                HashSet<string> spalten = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                // WHERE 1 = 0 returns no rows but still gives the reader the table's column names.
                using (DbDataReader reader = db.ReadSelect("SELECT * FROM " + table + " WHERE 1 = 0"))
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                        spalten.Add(reader.GetName(i));
                }
                foreach (var column in Columns<DBAttributeTyp>(type).Where(c => !spalten.Contains(c.Key.Name)))
                {
                    // Firebird takes ALTER TABLE ... ADD, the other database types ADD COLUMN; the
                    // new column's type comes from the same SqlType rules as CREATE TABLE.
                    db.ExecuteDirectNonQuery(string.Format(db.DbManagerType == EnumDbManagerType.Firebird ? "ALTER TABLE {0} ADD {1} {2}" : "ALTER TABLE {0} ADD COLUMN {1} {2}",
                        table, column.Key.Name, SqlType(db.DbManagerType, column)));
                }
            }
            db.Commit();
        }

        /// <summary>
        /// Trägt die Zeilenzahlen aller Tabellen in Evdania$RowCount ein.
        /// </summary>
        public static void SaveRowCounts(DirectDatabase db)
        {
            foreach (DataRow row in db.GetTablesAndViews().Rows)
            {
                string table = (string)row["TABLE_NAME"];
                // Only real tables are counted, and names containing $ are skipped, since those
                // are internal tables.
                if ((string)row["TABLE_TYPE"] == "TABLE" && !table.Contains("$"))
                    db.SetRowCountTable(table, db.GetRowCountFromSelectCount(table));
            }
        }

        #endregion

        #region Lesen und Schreiben

        private static object ToDb(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is bool b)
                return b ? (short)1 : (short)0;
            // Enums are written as their Int32 value, the INT column that SqlType picks for them.
            if (value.GetType().IsEnum)
                return Convert.ToInt32(value);
            return value;
        }

        private static object FromDb(object value, Type target)
        {
            // Both null and DBNull become null, so FillFromRow can treat both the same way.
            if (value == null || value == DBNull.Value)
                return null;
            Type type = Nullable.GetUnderlyingType(target) ?? target;
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt32(value));
            if (type == typeof(bool))
                return Convert.ToInt32(value) != 0;
            // Values that already have the target type, and byte arrays, are returned unchanged.
            if (type == typeof(byte[]) || type.IsInstanceOfType(value))
                return value;
            // Other values are converted with invariant culture, e.g. a long 5 read for an int
            // property becomes the int 5.
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Schreibt die Entität nach ihrem Zustand: neu einfügen, geändert aktualisieren, gelöscht löschen; in die
        /// Ergebnisdatenbank wird jede Entität eingefügt.
        /// </summary>
        internal static void Export<DBAttributeTyp>(BusinessEntity entity, DirectDatabase db, bool immerEinfuegen) where DBAttributeTyp : DBAttribute
        {
            Type type = entity.GetType();
            // Classes without the attribute for this database kind have no table, so nothing is
            // written for them.
            if (type.GetCustomAttributes(typeof(DBAttributeTyp), false).Length == 0)
                return;
            string table = TableName<DBAttributeTyp>(type);
            List<KeyValuePair<PropertyInfo, DBAttribute>> columns = Columns<DBAttributeTyp>(type);
            if (!columns.Any(c => c.Key.Name == "Id"))
                columns.Insert(0, new KeyValuePair<PropertyInfo, DBAttribute>(type.GetProperty("Id"), null));
            // Calls the virtual CheckId before Id is read into a parameter.
            entity.EnsureId();

            string sql;
            // With immerEinfuegen the entity's state is ignored and every entity is inserted.
            EntityState state = immerEinfuegen ? EntityState.Created : entity.State;
            switch (state)
            {
                case EntityState.Unchanged:
                    return;
                case EntityState.Deleted:
                    // An entity that is deleted but still new was never written, so there is no
                    // row to delete.
                    if (entity.IsNew())
                        return;
                    sql = string.Format("DELETE FROM {0} WHERE Id = @Id", table);
                    // DELETE needs only the @Id parameter, so all other columns are dropped from
                    // the list.
                    columns = columns.Where(c => c.Key.Name == "Id").ToList();
                    break;
                case EntityState.Modified:
                    // The SET list leaves out Id, but the Id column stays in the list, so @Id is
                    // still bound for the WHERE clause.
                    sql = string.Format("UPDATE {0} SET {1} WHERE Id = @Id", table,
                        string.Join(", ", columns.Where(c => c.Key.Name != "Id").Select(c => c.Key.Name + " = @" + c.Key.Name)));
                    break;
                default:
                    sql = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table,
                        string.Join(", ", columns.Select(c => c.Key.Name)), string.Join(", ", columns.Select(c => "@" + c.Key.Name)));
                    break;
            }
            using (DbCommand command = db.NewCommand(sql))
            {
                foreach (var column in columns)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@" + column.Key.Name;
                    // Each property value goes through ToDb, so null becomes DBNull and bools and
                    // enums become numbers.
                    parameter.Value = ToDb(column.Key.GetValue(entity, null));
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
            // Only a model write marks the entity as stored; Accept keeps a Deleted state.
            if (!immerEinfuegen)
                entity.Accept();
        }

        /// <summary>
        /// Setzt die Eigenschaften mit Spalte aus der Zeile; Spalten, die fehlen, bleiben.
        /// </summary>
        public void FillFromRow<DBAttributeTyp>(DataRow row) where DBAttributeTyp : DBAttribute
        {
            foreach (var column in Columns<DBAttributeTyp>(GetType()))
            {
                // Columns missing from the row, and read-only properties, are skipped, so older
                // databases without newer columns still load.
                if (!row.Table.Columns.Contains(column.Key.Name) || !column.Key.CanWrite)
                    continue;
                object value = FromDb(row[column.Key.Name], column.Key.PropertyType);
                // A NULL read for a value-type property, Nullable ones included, leaves the
                // current value in place; reference types such as string are set to null.
                if (value != null || !column.Key.PropertyType.IsValueType)
                    column.Key.SetValue(this, value, null);
            }
        }

        #endregion
    }
}

/*
 * Reads and writes named groups of network elements, stored in two database tables, GRUPPE (one
 * row per group) and GRUPPENZUORDNUNG (one row per member element). Gruppen only reads.
 * GruppenHelper creates the tables when needed, then writes groups and their members. Both first
 * check with TablesExist that both tables are present, so a database without them reads as having
 * no groups. To fill a group, call CreateGruppe for its id, add members with the Create…Zuordnung
 * methods, then call Commit to pass the changes to the database's Commit.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Ein Element einer Gruppe (Zeile der Tabelle GRUPPENZUORDNUNG)
    /// </summary>
    public class Gruppenzuordnung
    {
        /// <summary>
        /// Row key in GRUPPENZUORDNUNG, assigned by NextId; left at 0 in the per-group entries from
        /// GruppenHelper.GetList.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Group name, which is also the key GetGruppe and CreateGruppe use to find or delete
        /// member rows.
        /// </summary>
        public string Gruppe { get; set; }

        /// <summary>
        /// Id of the group's row in GRUPPE; read as 0 when the column is NULL.
        /// </summary>
        public int GruppeRef { get; set; }

        /// <summary>
        /// Art des Elements: Knoten, Kante, Einzelflaeche, Einzugsflaeche …
        /// </summary>
        public string Objekttyp { get; set; }

        /// <summary>
        /// Tabelle des Elements
        /// </summary>
        public string Tabelle { get; set; }

        /// <summary>
        /// Name the element was looked up by in its table.
        /// </summary>
        public string ElementName { get; set; }

        /// <summary>
        /// Id des Elements in seiner Tabelle (-1, wenn es dort keines dieses Namens gab)
        /// </summary>
        public int ElementID { get; set; }

        public bool IsKnoten { get { return IsObjekttyp("Knoten"); } }

        public bool IsKante { get { return IsObjekttyp("Kante"); } }

        public bool IsEinzelflaeche { get { return IsObjekttyp("Einzelflaeche"); } }

        public bool IsEinzugsflaeche { get { return IsObjekttyp("Einzugsflaeche"); } }

        public bool IsEinzeleinleiter { get { return IsObjekttyp("Einzeleinleiter"); } }

        public bool IsAussengebiet { get { return IsObjekttyp("Aussengebiet"); } }

        private bool IsObjekttyp(string typ)
        {
            // Case-insensitive, so a stored "KNOTEN" or "knoten" still makes IsKnoten true.
            return string.Equals(Objekttyp, typ, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the group name, so lists of these entries show the group, or nothing when Gruppe
        /// is null.
        /// </summary>
        public override string ToString()
        {
            return Gruppe;
        }
    }

    /// <summary>
    /// Elemente einer oder mehrerer Gruppen
    /// </summary>
    public class GruppenzuordnungsListe : List<Gruppenzuordnung>
    {
        /// <summary>
        /// Die Gruppe, deren Elemente die Liste hält
        /// </summary>
        public string Gruppe { get; set; }
    }

    /// <summary>
    /// Lesender Zugriff auf die Gruppen einer Datenbank; ohne Gruppentabellen gibt es keine Gruppen.
    /// </summary>
    public class Gruppen
    {
        private readonly DirectDatabase database;

        public Gruppen(DirectDatabase database)
        {
            this.database = database;
        }

        /// <summary>
        /// Namen aller Gruppen, sortiert
        /// </summary>
        public List<string> GetList()
        {
            List<string> result = new List<string>();
            // Without both group tables the result is an empty list rather than a query error.
            if (!GruppenHelper.TablesExist(database))
                return result;
            // Sorted by Name in SQL, so callers get the names in the database's collation order.
            using (DbDataReader reader = database.ReadSelect("SELECT Name FROM " + GruppenHelper.GruppeTable + " ORDER BY Name"))
            {
                while (reader.Read())
                    result.Add(reader.GetString(0));
            }
            return result;
        }

        /// <summary>
        /// Die Elemente der Gruppe
        /// </summary>
        public GruppenzuordnungsListe GetGruppe(string gruppe)
        {
            // The group name is set on the list even when nothing is found, so callers can still
            // tell which group was asked for.
            GruppenzuordnungsListe result = new GruppenzuordnungsListe { Gruppe = gruppe };
            if (!GruppenHelper.TablesExist(database))
                return result;
            // Matches the name exactly through a parameter. ORDER BY Id returns members in the
            // order CreateZuordnungen inserted them, because it hands out ascending ids.
            using (DbCommand command = database.NewCommand("SELECT Id, Gruppe, GruppeRef, Objekttyp, Tabelle, ElementName, ElementId FROM "
                + GruppenHelper.ZuordnungTable + " WHERE Gruppe = @gruppe ORDER BY Id"))
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@gruppe";
                parameter.Value = gruppe;
                command.Parameters.Add(parameter);
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // NULL columns become null strings, GruppeRef 0 and ElementID -1, the same
                        // marker CreateZuordnungen stores for an element not found.
                        // Convert.ToInt32 accepts whatever integer type the provider returns.
                        result.Add(new Gruppenzuordnung
                        {
                            Id = Convert.ToInt32(reader.GetValue(0)),
                            Gruppe = reader.IsDBNull(1) ? null : reader.GetString(1),
                            GruppeRef = reader.IsDBNull(2) ? 0 : Convert.ToInt32(reader.GetValue(2)),
                            Objekttyp = reader.IsDBNull(3) ? null : reader.GetString(3),
                            Tabelle = reader.IsDBNull(4) ? null : reader.GetString(4),
                            ElementName = reader.IsDBNull(5) ? null : reader.GetString(5),
                            ElementID = reader.IsDBNull(6) ? -1 : Convert.ToInt32(reader.GetValue(6)),
                        });
                    }
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Legt Gruppen und ihre Elemente an (Tabellen GRUPPE und GRUPPENZUORDNUNG, angelegt, wenn sie fehlen);
    /// Commit übernimmt sie.
    /// </summary>
    public class GruppenHelper
    {
        /// <summary>
        /// Upper case matters: TablesExist compares these against upper-cased table names from the
        /// schema.
        /// </summary>
        internal const string GruppeTable = "GRUPPE";
        internal const string ZuordnungTable = "GRUPPENZUORDNUNG";

        private readonly DirectDatabase database;

        public GruppenHelper(DirectDatabase database)
        {
            this.database = database;
        }

        internal static bool TablesExist(DirectDatabase database)
        {
            // Reads the schema list of tables and views on every call, upper-casing names so that
            // e.g. "Gruppe" matches GRUPPE. Both tables must be present.
            var tables = database.GetTablesAndViews().Rows.Cast<System.Data.DataRow>().Select(r => ((string)r["TABLE_NAME"]).ToUpperInvariant()).ToList();
            return tables.Contains(GruppeTable) && tables.Contains(ZuordnungTable);
        }

        private void CreateTables()
        {
            // Creates the tables only when the pair isn't found, so repeated calls to CreateGruppe
            // create them once.
            if (TablesExist(database))
                return;
            // Name is VARCHAR(60) like Gruppe in the assignment table, since members link to their
            // group by this name.
            database.ExecuteDirectNonQuery("CREATE TABLE " + GruppeTable +
                " (Id INT NOT NULL PRIMARY KEY, Name VARCHAR(60), Kommentar VARCHAR(200), LastModified TIMESTAMP)");
            database.ExecuteDirectNonQuery("CREATE TABLE " + ZuordnungTable +
                " (Id INT NOT NULL PRIMARY KEY, Gruppe VARCHAR(60), GruppeRef INT, Objekttyp VARCHAR(30), Tabelle VARCHAR(60), ElementName VARCHAR(60), ElementId INT)");
        }

        /// <summary>
        /// Je Gruppe ein Eintrag (nur Gruppe und GruppeRef gesetzt)
        /// </summary>
        public GruppenzuordnungsListe GetList()
        {
            // One entry per group: GruppeRef holds the group's Id, Gruppe its name, ElementID -1
            // for "no element", and Id stays 0.
            GruppenzuordnungsListe result = new GruppenzuordnungsListe();
            if (!TablesExist(database))
                return result;
            using (DbDataReader reader = database.ReadSelect("SELECT Id, Name FROM " + GruppeTable + " ORDER BY Name"))
            {
                while (reader.Read())
                    result.Add(new Gruppenzuordnung { GruppeRef = Convert.ToInt32(reader.GetValue(0)), Gruppe = reader.GetString(1), ElementID = -1 });
            }
            return result;
        }

        public bool Exist(string gruppe)
        {
            // Short-circuits so the query in GetIdGruppe runs only when the tables exist.
            return TablesExist(database) && GetIdGruppe(gruppe).HasValue;
        }

        private int? GetIdGruppe(string gruppe)
        {
            // Returns null when no row has the name; with several rows of the same name,
            // ExecuteScalar returns the Id of the first.
            using (DbCommand command = Command("SELECT Id FROM " + GruppeTable + " WHERE Name = @p0", gruppe))
            {
                object value = command.ExecuteScalar();
                return value == null || value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
            }
        }

        private DbCommand Command(string sql, params object[] values)
        {
            // Binds values by position to @p0, @p1, … (e.g. Command("… WHERE Name = @p0",
            // gruppe)). null becomes DBNull.Value so it is sent as SQL NULL. The caller disposes
            // the command.
            DbCommand command = database.NewCommand(sql);
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private int NextId(string table)
        {
            // MAX(Id) + 1, or 1 when the table is empty and MAX yields NULL. Example: ids 1, 2, 5
            // give 6.
            object max = database.ReadSingleValue("SELECT MAX(Id) FROM " + table);
            return max == null || max == DBNull.Value ? 1 : Convert.ToInt32(max) + 1;
        }

        /// <summary>
        /// Legt die Gruppe an, eine gleichnamige vorhandene wird mit ihren Elementen ersetzt. Liefert ihre Id.
        /// </summary>
        public int CreateGruppe(string gruppe, string kommentar)
        {
            // Tables must exist before GetIdGruppe queries them.
            CreateTables();
            int? alt = GetIdGruppe(gruppe);
            // A group of the same name is replaced. Its members are deleted by name first, then
            // its row by id. If it had the highest id, the new row gets that id again: with groups
            // 1–3, replacing 3 gives MAX 2, so the new id is 3.
            if (alt.HasValue)
            {
                using (DbCommand command = Command("DELETE FROM " + ZuordnungTable + " WHERE Gruppe = @p0", gruppe))
                    command.ExecuteNonQuery();
                using (DbCommand command = Command("DELETE FROM " + GruppeTable + " WHERE Id = @p0", alt.Value))
                    command.ExecuteNonQuery();
            }
            int id = NextId(GruppeTable);
            // LastModified is stored in local time from DateTime.Now.
            using (DbCommand command = Command("INSERT INTO " + GruppeTable + " (Id, Name, Kommentar, LastModified) VALUES (@p0, @p1, @p2, @p3)",
                id, gruppe, kommentar, DateTime.Now))
            {
                command.ExecuteNonQuery();
            }
            return id;
        }

        /// <summary>
        /// Legt die Gruppe mit den Elementen (Namen aus der Tabelle) an.
        /// </summary>
        public void CreateGruppenzuordnung(string objekttyp, string gruppe, string kommentar, List<string> elemente, string tabelle)
        {
            // Creates (or replaces) the group, then inserts the members under the returned id.
            int gruppenId = CreateGruppe(gruppe, kommentar);
            CreateZuordnungen(gruppe, gruppenId, elemente, tabelle, objekttyp);
        }

        public void CreateGruppenzuordnungKnoten(string gruppe, int gruppenId, IEnumerable<string> knoten, string tabelle)
        {
            // Doesn't create the group: gruppenId must come from CreateGruppe. "Knoten" and
            // "Kante" are the strings IsKnoten and IsKante test for.
            CreateZuordnungen(gruppe, gruppenId, knoten, tabelle, "Knoten");
        }

        public void CreateGruppenzuordnungKanten(string gruppe, int gruppenId, IEnumerable<string> kanten, string tabelle)
        {
            CreateZuordnungen(gruppe, gruppenId, kanten, tabelle, "Kante");
        }

        private void CreateZuordnungen(string gruppe, int gruppenId, IEnumerable<string> elemente, string tabelle, string objekttyp)
        {
            // One NextId query, then id++ per element. With MAX(Id) 10, three elements get 11, 12
            // and 13. Duplicate names are inserted once each.
            int id = NextId(ZuordnungTable);
            foreach (string element in elemente)
            {
                int elementId = -1;
                try
                {
                    // tabelle is placed into the SQL text, not bound, so it must be a valid table
                    // name. A name with no row leaves elementId at -1.
                    using (DbCommand command = Command("SELECT Id FROM " + tabelle + " WHERE Name = @p0", element))
                    {
                        object value = command.ExecuteScalar();
                        if (value != null && value != DBNull.Value)
                            elementId = Convert.ToInt32(value);
                    }
                }
                catch (DbException)
                {
                    // Tabelle ohne Spalten Id/Name: das Element bleibt ohne Id
                }
                // The member row is inserted even when the lookup failed, with ElementId -1.
                using (DbCommand command = Command("INSERT INTO " + ZuordnungTable +
                    " (Id, Gruppe, GruppeRef, Objekttyp, Tabelle, ElementName, ElementId) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                    id++, gruppe, gruppenId, objekttyp, tabelle, element, elementId))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Writes from the Create methods are passed on to the database through its Commit.
        /// </summary>
        public void Commit()
        {
            database.Commit();
        }
    }
}

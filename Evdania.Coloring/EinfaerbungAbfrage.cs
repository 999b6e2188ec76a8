/*
 * Stores a coloring's conditions in two tables. The first holds one header row per coloring, found
 * by mode, category, internal name and condition type. The second holds one row per condition,
 * linked to the header through Einfaerbung2Ref. ReadEinfaerbeBedingungen finds the header id and
 * loads color, from and to into a DataTable in Indexfarbe order. UpdateEinfaerbung creates the
 * tables, reuses or inserts the header, deletes its old condition rows, inserts the current ones
 * and commits. New ids are MAX(Id)+1 per table, and parameters are bound by position as @p0, @p1,
 * … through Command.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using Evdania.Extran.Database;

namespace Evdania.Coloring
{
    /// <summary>
    /// Liest und schreibt die Bedingungen gespeicherter Einfärbungen einer Ergebnisdatenbank: Tabelle Einfaerbung2 (eine
    /// Zeile je Einfärbung: InternerName, Modus, Kategorie, SubKategorie, TypBedingung) und EinfaerbeBedingung2 (je
    /// Bedingung Farbe, von, bis). Fehlen die Tabellen, legt das Schreiben sie an.
    /// </summary>
    public class EinfaerbungAbfrage
    {
        public const string EinfaerbungTable = "Einfaerbung2";
        public const string BedingungTable = "EinfaerbeBedingung2";

        public EinfaerbungAbfrage(DirectDatabase database)
        {
            Database = database;
        }

        protected DirectDatabase Database { get; }

        private bool TablesExist()
        {
            // Both sides are upper-cased, so a catalog that reports table names in a different
            // case still matches.
            var tables = Database.GetTablesAndViews().Rows.Cast<DataRow>().Select(r => ((string)r["TABLE_NAME"]).ToUpperInvariant()).ToList();
            return tables.Contains(EinfaerbungTable.ToUpperInvariant()) && tables.Contains(BedingungTable.ToUpperInvariant());
        }

        /// <summary>
        /// Legt die beiden Tabellen an, wenn sie fehlen (Spalten wie die Ergebnisdatenbanken des Programms).
        /// </summary>
        public void CreateTables()
        {
            // Returns only when both tables exist; otherwise both CREATE TABLE statements run,
            // followed by one commit.
            if (TablesExist())
                return;
            Database.ExecuteDirectNonQuery("CREATE TABLE " + EinfaerbungTable + " (Version INT, InternerName VARCHAR(60), NameEinfaerbung VARCHAR(200), " +
                "Modus VARCHAR(20), Kategorie INT NOT NULL, SubKategorie INT NOT NULL, Program INT NOT NULL, TypBedingung INT NOT NULL, " +
                "Data BLOB, Name VARCHAR(30), LastModified TIMESTAMP, Kommentar VARCHAR(200), Id INT PRIMARY KEY)");
            Database.ExecuteDirectNonQuery("CREATE TABLE " + BedingungTable + " (Einfaerbung2 VARCHAR(30), Einfaerbung2Ref INT, Indexfarbe SMALLINT, " +
                "TypBedingung INT NOT NULL, Von DOUBLE PRECISION NOT NULL, Bis DOUBLE PRECISION NOT NULL, Enum INT NOT NULL, String60 VARCHAR(60), " +
                "Bool SMALLINT NOT NULL, Version INT NOT NULL, ColorArgb INT, Name VARCHAR(30), LastModified TIMESTAMP, Kommentar VARCHAR(200), Id INT PRIMARY KEY)");
            Database.Commit();
        }

        private DbCommand Command(string sql, params object[] values)
        {
            // Value i is bound as @p{i}, and null becomes DBNull. The caller disposes the returned
            // command.
            DbCommand command = Database.NewCommand(sql);
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// Returns null when no header matches. kategorie is the Objecttype number: 0 for nodes, 1
        /// for edges.
        /// </summary>
        private int? GetId(string modus, int kategorie, string internerName, SpecifiedParameter parameter)
        {
            using (DbCommand command = Command("SELECT Id FROM " + EinfaerbungTable +
                " WHERE Modus = @p0 AND Kategorie = @p1 AND InternerName = @p2 AND TypBedingung = @p3", modus, kategorie, internerName, (int)parameter))
            {
                object value = command.ExecuteScalar();
                return value == null || value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Füllt die Tabelle (Farbe, von, bis …) mit den gespeicherten Bedingungen der Einfärbung; ohne gespeicherte
        /// bleibt sie leer.
        /// </summary>
        public void ReadEinfaerbeBedingungen(string modus, Objecttype objekttyp, string internerName, SpecifiedParameter parameter, DataTable table)
        {
            // Clearing comes first, so the table never keeps rows from an earlier coloring, even
            // when the tables or the header are missing.
            table.Rows.Clear();
            if (!TablesExist())
                return;
            int? id = GetId(modus, (int)objekttyp, internerName, parameter);
            if (!id.HasValue)
                return;
            using (DbCommand command = Command("SELECT ColorArgb, Von, Bis FROM " + BedingungTable + " WHERE Einfaerbung2Ref = @p0 ORDER BY Indexfarbe", id.Value))
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    // A null ColorArgb becomes Color.FromArgb(0), which is fully transparent
                    // black.
                    row[0] = Color.FromArgb(reader.IsDBNull(0) ? 0 : Convert.ToInt32(reader.GetValue(0)));
                    row[1] = Convert.ToDouble(reader.GetValue(1));
                    row[2] = Convert.ToDouble(reader.GetValue(2));
                    table.Rows.Add(row);
                }
            }
            // Marks the loaded rows as Unchanged, so the table starts with no pending edits.
            table.AcceptChanges();
        }

        /// <summary>
        /// Ersetzt die gespeicherten Bedingungen der Einfärbung durch die Zeilen der Tabelle und übernimmt sie.
        /// </summary>
        public void UpdateEinfaerbung(string modus, Objecttype objekttyp, string internerName, SpecifiedParameter parameter, DataTable table)
        {
            CreateTables();
            int? id = GetId(modus, (int)objekttyp, internerName, parameter);
            // An existing header is kept, and only its condition rows are replaced.
            if (id.HasValue)
            {
                using (DbCommand command = Command("DELETE FROM " + BedingungTable + " WHERE Einfaerbung2Ref = @p0", id.Value))
                    command.ExecuteNonQuery();
            }
            else
            {
                id = NextId(EinfaerbungTable);
                // SubKategorie is 1 for edges and 0 otherwise. The Name column gets the name cut
                // to 30 characters to fit VARCHAR(30).
                using (DbCommand command = Command("INSERT INTO " + EinfaerbungTable +
                    " (Version, InternerName, NameEinfaerbung, Modus, Kategorie, SubKategorie, Program, TypBedingung, Name, LastModified, Id)" +
                    " VALUES (1, @p0, @p1, @p2, @p3, @p4, 0, @p5, @p6, @p7, @p8)",
                    internerName, internerName, modus, (int)objekttyp, objekttyp == Objecttype.Objekt_Kante ? 1 : 0, (int)parameter,
                    Kurz(internerName), DateTime.Now, id.Value))
                {
                    command.ExecuteNonQuery();
                }
            }
            // Condition ids count up from one MAX query, and index fills Indexfarbe, which sets
            // the read order. Example: with MAX(Id) 41, three rows get ids 42, 43, 44 and
            // Indexfarbe 0, 1, 2.
            int nextId = NextId(BedingungTable);
            short index = 0;
            foreach (DataRow row in table.Rows)
            {
                // Deleted rows and rows without a color are skipped and use up neither an index
                // nor an id.
                if (row.RowState == DataRowState.Deleted || row[0] == DBNull.Value)
                    continue;
                using (DbCommand command = Command("INSERT INTO " + BedingungTable +
                    " (Einfaerbung2, Einfaerbung2Ref, Indexfarbe, TypBedingung, Von, Bis, Enum, Bool, Version, ColorArgb, LastModified, Id)" +
                    " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 0, 0, 1, @p6, @p7, @p8)",
                    Kurz(internerName), id.Value, index++, (int)parameter,
                    row[1] == DBNull.Value ? 0.0 : Convert.ToDouble(row[1]), row[2] == DBNull.Value ? 0.0 : Convert.ToDouble(row[2]),
                    ((Color)row[0]).ToArgb(), DateTime.Now, nextId++))
                {
                    command.ExecuteNonQuery();
                }
            }
            // A single commit at the end covers the delete and all inserts of this call.
            Database.Commit();
        }

        private static string Kurz(string text)
        {
            // Null passes through unchanged, and text longer than 30 characters keeps its first
            // 30.
            return text != null && text.Length > 30 ? text.Substring(0, 30) : text;
        }

        private int NextId(string table)
        {
            object max = Database.ReadSingleValue("SELECT MAX(Id) FROM " + table);
            // Example: MAX(Id) 7 gives 8, and an empty table (MAX is null) gives 1.
            return max == null || max == DBNull.Value ? 1 : Convert.ToInt32(max) + 1;
        }
    }
}

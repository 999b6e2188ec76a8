/*
 * Tests the DataRow helpers, the DatabaseTools queries and comparisons, and the FileChecks version
 * rules. Bauwerke builds a new table on each call, so each test can change its own copy. Its first
 * two rows share ID 1 and "RÜB 1" but differ in IDRechenlauf, Ziel and BenDef; the third has a
 * null BenDef.
 */
using System;
using System.Data;
using System.Linq;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Tools;
using Xunit;

namespace Evdania.Tests.Database
{
    /// <summary>
    /// The row and table helpers that the reports read their values through, and the file-version check.
    /// </summary>
    public class DataToolsTests
    {
        private static DataTable Bauwerke()
        {
            var table = new DataTable("MischwasserbauwerkBestand");
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("IDRechenlauf", typeof(int));
            table.Columns.Add("Kurz", typeof(short));
            table.Columns.Add("Ziel", typeof(int));
            table.Columns.Add("BenDef", typeof(bool));
            table.Columns.Add("Bezeichnung", typeof(string));
            table.Rows.Add(1, 1, (short)3, (int)Output.Message, true, "RÜB 1");
            table.Rows.Add(1, 2, (short)3, 99, false, "RÜB 1");
            table.Rows.Add(2, 1, (short)4, (int)Output.Off, DBNull.Value, "SKU 2");
            return table;
        }

        [Fact]
        public void RowValuesAreReadOnlyWhenTheyHaveTheAskedType()
        {
            DataRow row = Bauwerke().Rows[0];
            int id = 0;
            Assert.True(row.ReadValue("ID", ref id));
            Assert.Equal(1, id);
            int kurz = -1;
            // Kurz is a short, asked for as int: the read fails and kurz is set to 0, not left at
            // -1.
            Assert.False(row.ReadValue("Kurz", ref kurz));
            Assert.Equal(0, kurz);
            Assert.Equal("RÜB 1", row.GetValue("Bezeichnung"));
            // A missing column gives an empty string rather than an exception.
            Assert.Equal("", row.GetValue("Fehlt"));
            Assert.True(row.IsTrue("BenDef"));
            // DBNull counts as not true.
            Assert.False(Bauwerke().Rows[2].IsTrue("BenDef"));
            Assert.True(row.CheckEnumValue("Ziel", Output.Message));
            // 99 is not a member of Output, so the read fails.
            Assert.False(Bauwerke().Rows[1].ReadEnumValue("Ziel", out Output unknown));
        }

        [Fact]
        public void DistinctRowsAndTableComparison()
        {
            DataTable table = Bauwerke();
            // Rows 0 and 1 agree on ID and Bezeichnung and collapse into one; sorted by ID DESC
            // this gives 2, then 1, and the row kept for ID 1 is the one with IDRechenlauf 1.
            var distinct = DatabaseTools.QueryDistinctRows(table, "", "ID DESC", new[] { "ID", "Bezeichnung" }).ToList();
            Assert.Equal(new[] { 2, 1 }, distinct.Select(r => (int)r["ID"]));
            Assert.Equal(1, (int)distinct[1]["IDRechenlauf"]);

            // Separate tables with equal contents compare equal; one changed cell makes them
            // differ.
            Assert.True(DatabaseTools.CompareTables(table, Bauwerke()));
            DataTable changed = Bauwerke();
            changed.Rows[2]["Bezeichnung"] = "SKU 3";
            Assert.False(DatabaseTools.CompareTables(table, changed));
        }

        [Fact]
        public void FilesOfANewerMinorVersionAreNotUsed()
        {
            var program = new Version(7, 8, 1, 0);
            // A file from 7.8.9 matches the program's major and minor 7.8 despite its higher
            // build; 6.9 has an older major; 7.9 is a newer minor and is refused.
            Assert.True(FileChecks.CreatedByCompatibleVersion(new Version(7, 8, 9), program, null, "Titel", "a.kdtb"));
            Assert.True(FileChecks.CreatedByCompatibleVersion(new Version(6, 9), program, null, "Titel", "a.kdtb"));
            Assert.False(FileChecks.CreatedByCompatibleVersion(new Version(7, 9), program, null, "Titel", "a.kdtb"));
            Assert.True(FileChecks.CreatedBySameVersion(new Version(7, 8, 1, 5), program, null, "Titel", "a.kdtb"));
            Assert.False(FileChecks.CreatedBySameVersion(null, program, null, "Titel", "a.kdtb"));
        }
    }
}

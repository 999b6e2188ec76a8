/*
 * Checks that the database wrappers create files, write rows through the data adapters they hand
 * out, and read the same rows back, for SQLite and embedded Firebird. Each test creates a database
 * in a temporary folder, creates the Schacht table, pushes two rows through
 * GetDataAdapter(...).Update, then commits and closes. It then opens the file again with a fresh
 * wrapper and fills a new DataTable from the adapter. Two shared helpers supply the expected data
 * and assert it.
 */
using System.Data;
using System.IO;
using Evdania.Extran.Database;
using Evdania.Kosim.Data.Database;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace Evdania.Tests.Database
{
    /// <summary>
    /// Database files made, written through the cached adapters and read back: SQLite (.db3) and embedded Firebird.
    /// </summary>
    public class DirectDatabaseTests
    {
        /// <summary>
        /// Builds the two rows every test writes. 101.25 and 99.5 are exact in binary floating
        /// point, so the round trip can be checked with plain equality. "Süd" checks that a
        /// non-ASCII character survives the trip.
        /// </summary>
        private static DataTable Schaechte()
        {
            var table = new DataTable("Schacht");
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Bezeichnung", typeof(string));
            table.Columns.Add("SohlhoeheTiefpunkt", typeof(double));
            table.Rows.Add(1, "S1", 101.25);
            table.Rows.Add(2, "Süd", 99.5);
            return table;
        }

        private static void AssertSchaechte(DataTable read)
        {
            // Select with no row matching ID 2 returns an empty array, so indexing [0] throws
            // instead of asserting; the row count is therefore checked first.
            Assert.Equal(2, read.Rows.Count);
            DataRow sued = read.Select("ID = 2")[0];
            Assert.Equal("Süd", sued["Bezeichnung"]);
            Assert.Equal(99.5, (double)sued["SohlhoeheTiefpunkt"]);
        }

        [Fact]
        public void SqliteDatabaseIsCreatedWrittenAndReadBack()
        {
            using (var folder = new TestFolder())
            {
                var db = new DirectSQliteDatabase();
                // The name is given with a .sqlite extension, but the check after Close expects
                // the wrapper to report ergebnis.db3 in the same folder.
                db.Create(folder.File("ergebnis.sqlite"));
                db.ExecuteDirectNonQuery("CREATE TABLE Schacht (ID INT, Bezeichnung VARCHAR(30), SohlhoeheTiefpunkt DOUBLE PRECISION, PRIMARY KEY (ID));");
                db.GetDataAdapter("Schacht").Update(Schaechte());
                // The rows reach the file only with Commit, which must come before Close; the
                // reopened wrapper reads them from disk.
                db.Commit();
                db.Close();

                Assert.Equal(folder.File("ergebnis.db3"), db.DatabaseName);
                var again = new DirectSQliteDatabase();
                again.Open(db.DatabaseName);
                var read = new DataTable("Schacht");
                again.GetDataAdapter("Schacht").Fill(read);
                // RowCountTable counts in the file itself, apart from the DataTable just filled,
                // so both views of the data must agree on two rows.
                Assert.Equal(2, again.RowCountTable("Schacht"));
                again.Close();
                AssertSchaechte(read);
            }
        }

        [Fact]
        public void SqliteDatabaseIsKeptWhenTheNextOneIsCreated()
        {
            using (var folder = new TestFolder())
            {
                var db = new DirectSQliteDatabase();
                db.Create(folder.File("erster.db3"));
                db.ExecuteDirectNonQuery("CREATE TABLE Schacht (ID INT, Bezeichnung VARCHAR(30), SohlhoeheTiefpunkt DOUBLE PRECISION, PRIMARY KEY (ID));");
                db.GetDataAdapter("Schacht").Update(Schaechte());
                db.Commit();

                // the same object goes on to the next database, whose table has the same name
                db.Create(folder.File("zweiter.db3"));
                // The second file gets a table with the same name as the first, so a data adapter
                // kept from the first file would have to be replaced for this write to land in
                // zweiter.db3.
                db.ExecuteDirectNonQuery("CREATE TABLE Schacht (ID INT, Bezeichnung VARCHAR(30), SohlhoeheTiefpunkt DOUBLE PRECISION, PRIMARY KEY (ID));");
                db.GetDataAdapter("Schacht").Update(Schaechte());
                db.Commit();
                db.Close();

                // Each file is read with its own fresh wrapper. Both must hold exactly the two
                // rows, so the second write cannot have been added to the first file, and the
                // first file's rows survived the switch.
                foreach (string name in new[] { "erster.db3", "zweiter.db3" })
                {
                    var again = new DirectSQliteDatabase();
                    again.Open(folder.File(name));
                    var read = new DataTable("Schacht");
                    again.GetDataAdapter("Schacht").Fill(read);
                    again.Close();
                    AssertSchaechte(read);
                }
            }
        }

        [Fact]
        public void FirebirdDatabaseIsCreatedWrittenAndReadBack()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("ergebnis.kdbf");
                var db = new DirectFirebirdDatabase();
                db.Create(file);
                // The table is created with a raw FbCommand on the wrapper's own connection and
                // transaction. That DDL is committed before the adapter is requested, and the rows
                // follow in a second commit.
                new FbCommand("CREATE TABLE Schacht (ID INT NOT NULL, Bezeichnung VARCHAR(30), SohlhoeheTiefpunkt DOUBLE PRECISION, PRIMARY KEY (ID))",
                    db.Connection, db.Transaction).ExecuteNonQuery();
                db.Commit();
                db.GetDataAdapter("Schacht").Update(Schaechte());
                db.Commit();
                db.Close();

                var again = new DirectFirebirdDatabase();
                again.Open(file);
                var read = new DataTable("Schacht");
                again.GetDataAdapter("Schacht").Fill(read);
                again.Close();
                AssertSchaechte(read);

                // The generic wrapper, set to Firebird, opens the same file again as a second
                // reader. ReadSingleValue returns the count as an object whose integer type is not
                // assumed, hence Convert.ToInt32.
                var report = new DirectDatabase(EnumDbManagerType.Firebird);
                report.Open(file);
                Assert.Equal(2, System.Convert.ToInt32(report.ReadSingleValue("SELECT COUNT(*) FROM Schacht")));
                report.Close();
            }
        }
    }
}

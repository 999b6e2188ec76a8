/*
 * Every test builds the same small SQLite result file through CreateResults, which hands the
 * database back still open. Tests either close it and reopen the file through a fresh
 * DirectDatabase, or keep working on it directly. They cover listing tables, pivoting MAXSCHACHT
 * per event into a master-detail table, and reading a WKB line from a BLOB. They also cover groups
 * whose element names are matched to ids, the cached row-count table, and the lock that refuses a
 * second opener.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.Common;
using Evdania.Extran.Database;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using Xunit;

namespace Evdania.Tests.Viewer
{
    /// <summary>
    /// What the viewer reads from a result database (SQLite): tables, a master-detail table, geometry BLOBs, groups and
    /// the cached row counts.
    /// </summary>
    public class ResultDatabaseTests
    {
        /// <summary>
        /// A result database with two manholes, their maximum water levels per event and a pipe with its geometry.
        /// </summary>
        private static DirectDatabase CreateResults(TestFolder folder)
        {
            var db = new DirectDatabase(EnumDbManagerType.SQLite);
            db.Create(folder.File("ergebnis.idbr"));
            db.ExecuteDirectNonQuery("CREATE TABLE SCHACHT (Id INT PRIMARY KEY, Name VARCHAR(30), Deckelhoehe DOUBLE PRECISION)");
            db.ExecuteDirectNonQuery("INSERT INTO SCHACHT VALUES (1, 'S1', 101.5), (2, 'S2', 99.0)");
            db.ExecuteDirectNonQuery("CREATE TABLE EREIGNIS (Id INT PRIMARY KEY, Name VARCHAR(30))");
            db.ExecuteDirectNonQuery("INSERT INTO EREIGNIS VALUES (1, 'E1'), (2, 'E2')");
            db.ExecuteDirectNonQuery("CREATE TABLE MAXSCHACHT (Id INT PRIMARY KEY, Schacht VARCHAR(30), Ereignis VARCHAR(30), Wasserstand DOUBLE PRECISION)");
            // S1 has levels for both E1 and E2, S2 only for E2, which leaves exactly one empty
            // cell in the master-detail table.
            db.ExecuteDirectNonQuery("INSERT INTO MAXSCHACHT VALUES (1, 'S1', 'E1', 100.25), (2, 'S1', 'E2', 100.75), (3, 'S2', 'E2', 98.5)");
            db.ExecuteDirectNonQuery("CREATE TABLE ROHR (Id INT PRIMARY KEY, Name VARCHAR(30), Geometrie BLOB)");
            // The geometry goes in as a parameter so the WKB bytes are stored as a BLOB.
            using (DbCommand insert = db.NewCommand("INSERT INTO ROHR VALUES (7, 'R1', @geometrie)"))
            {
                // Segments of length 5 (0,0 to 3,4) and 3 (3,4 to 6,4), 8 in all, which the
                // geometry test checks after reading them back.
                var line = new GeometryFactory().CreateLineString(new[] { new Coordinate(0, 0), new Coordinate(3, 4), new Coordinate(6, 4) });
                DbParameter parameter = insert.CreateParameter();
                parameter.ParameterName = "@geometrie";
                parameter.Value = new WKBWriter().Write(line);
                insert.Parameters.Add(parameter);
                insert.ExecuteNonQuery();
            }
            // Committed so the rows are visible to a reopen; the connection stays open for the
            // callers that keep using it.
            db.Commit();
            return db;
        }

        [Fact]
        public void ResultDatabaseIsOpenedAndATableAndAMasterDetailTableRead()
        {
            using (var folder = new TestFolder())
            {
                // Closed at once, so the file can be reopened below the way the viewer opens it.
                CreateResults(folder).Close();

                // Constructed without a manager type, yet it must open the SQLite file written
                // above.
                var db = new DirectDatabase();
                db.Open(folder.File("ergebnis.idbr"));
                DataTable tables = db.GetTablesAndViews();
                Assert.Contains(tables.AsEnumerable(), r => (string)r["TABLE_NAME"] == "SCHACHT" && (string)r["TABLE_TYPE"] == "TABLE");
                Assert.Equal(2, db.GetTable("SCHACHT").Rows.Count);

                // Master SCHACHT is keyed by Name. Detail rows from MAXSCHACHT are matched on
                // Schacht and spread by Ereignis, whose values come from EREIGNIS.Name. Each
                // detail column becomes one column per event, named event_column, for example
                // E1_Wasserstand.
                DataTable md = db.GetMasterDetailTable("SCHACHT", "Name", "MAXSCHACHT", "Schacht", "Ereignis", "EREIGNIS", "Name");
                db.Close();

                Assert.Equal(2, md.Rows.Count);
                DataRow s1 = md.Select("Name = 'S1'")[0];
                DataRow s2 = md.Select("Name = 'S2'")[0];
                Assert.Equal(100.25, (double)s1["E1_Wasserstand"]);
                Assert.Equal(100.75, (double)s1["E2_Wasserstand"]);
                // S2 has no E1 row, so its E1 cell is DBNull.
                Assert.Equal(DBNull.Value, s2["E1_Wasserstand"]);
                Assert.Equal(98.5, (double)s2["E2_Wasserstand"]);
                // The join column Schacht is not repeated per event.
                Assert.False(md.Columns.Contains("E1_Schacht"));
            }
        }

        [Fact]
        public void GeometryBlobBecomesALine()
        {
            using (var folder = new TestFolder())
            {
                DirectDatabase db = CreateResults(folder);
                LineString line;
                using (DbDataReader reader = db.ReadSelect("SELECT Id, Name, Geometrie FROM ROHR"))
                {
                    Assert.True(reader.Read());
                    // GetBytes with a null buffer returns the field's length; that sizes the array
                    // before the second call copies the bytes into it.
                    byte[] blob = new byte[reader.GetBytes(2, 0, null, 0, 0)];
                    reader.GetBytes(2, 0, blob, 0, blob.Length);
                    line = BLOBConverter.BLOB2LineString(blob);
                }
                db.Close();

                Assert.Equal(3, line.NumPoints);
                Assert.Equal(new Coordinate(3, 4), line.GetCoordinateN(1));
                // The 3-4-5 segment plus the level segment of 3 gives 8.
                Assert.Equal(8.0, line.Length, 6);
            }
        }

        [Fact]
        public void GroupsAreCreatedAndTheirElementsFoundByName()
        {
            using (var folder = new TestFolder())
            {
                DirectDatabase db = CreateResults(folder);
                // A fresh database has no groups yet.
                Assert.Empty(db.Gruppen.GetList());

                var helper = new GruppenHelper(db);
                int id = helper.CreateGruppe("Strang", "Längsschnitt");
                // S9 has no SCHACHT row, yet it is still stored as an entry, with ElementID -1.
                helper.CreateGruppenzuordnungKnoten("Strang", id, new[] { "S2", "S9" }, "SCHACHT");
                helper.CreateGruppenzuordnungKanten("Strang", id, new[] { "R1" }, "ROHR");
                helper.Commit();

                Assert.True(helper.Exist("Strang"));
                Assert.Equal(new[] { "Strang" }, db.Gruppen.GetList());
                GruppenzuordnungsListe elemente = db.Gruppen.GetGruppe("Strang");
                db.Close();

                // Three entries in the order they were added: S2 with Id 2, S9 with -1, and the
                // pipe R1 with Id 7 as an edge.
                Assert.Equal(3, elemente.Count);
                Assert.True(elemente[0].IsKnoten && elemente[0].ElementID == 2);
                Assert.Equal(-1, elemente[1].ElementID);
                Assert.True(elemente[2].IsKante && !elemente[2].IsKnoten && elemente[2].ElementID == 7);
            }
        }

        [Fact]
        public void RowCountIsKeptUntilSetAgain()
        {
            using (var folder = new TestFolder())
            {
                DirectDatabase db = CreateResults(folder);
                // From here on, row counts are kept in a table.
                db.CreateRowCountTable();
                Assert.Equal(3, db.RowCountTable("MAXSCHACHT"));
                db.ExecuteDirectNonQuery("DELETE FROM MAXSCHACHT WHERE Id = 3");
                // Still 3 after the delete, because RowCountTable returns the stored count rather
                // than counting the table again.
                Assert.Equal(3, db.RowCountTable("MAXSCHACHT"));
                // Only SetRowCountTable with a fresh SELECT COUNT updates the stored value, here
                // to 2.
                db.SetRowCountTable("MAXSCHACHT", db.GetRowCountFromSelectCount("MAXSCHACHT"));
                Assert.Equal(2, db.RowCountTable("MAXSCHACHT"));
                // Counts an ad-hoc query under the key ADHOC1; after the delete only row 1 still
                // has Ereignis E1.
                Assert.Equal(1, db.RowCountSql("ADHOC1", "SELECT * FROM MAXSCHACHT WHERE Ereignis = 'E1'", true));
                db.Close();
            }
        }

        [Fact]
        public void LockedOrMissingDatabaseIsRefused()
        {
            using (var folder = new TestFolder())
            {
                CreateResults(folder).Close();
                // Both openers ask for the lock. The second fails with error number 3 while the
                // first holds the file, and succeeds once the first has closed it.
                var first = new DirectDatabase { WithLock = true };
                first.Open(folder.File("ergebnis.idbr"));
                var second = new DirectDatabase { WithLock = true };
                Assert.Equal(3, Assert.Throws<EvdaniaDatabaseException>(() => second.Open(folder.File("ergebnis.idbr"))).ErrorNumber);
                first.Close();
                second.Open(folder.File("ergebnis.idbr"));
                second.Close();

                // Opening a file that does not exist throws.
                Assert.Throws<EvdaniaDatabaseException>(() => new DirectDatabase().Open(folder.File("fehlt.idbr")));
            }
        }
    }
}

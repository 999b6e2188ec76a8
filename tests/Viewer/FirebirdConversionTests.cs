/*
 * Builds a small Firebird database and checks how UpdateToSqliteIfFirebird converts it. The file
 * has a table, a program-info row and a view. The helper writes and closes the file, so each test
 * starts from a finished file on disk. The first test expects a result file to become SQLite next
 * to a .bak copy, with its rows, program info and view intact. The second expects a result file to
 * be refused with error 4 when only models count, a .txt path to be refused, and a file marked as
 * a model to become a .idbm.
 */
using System.Data;
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Xunit;

namespace Evdania.Tests.Viewer
{
    /// <summary>
    /// The viewer converts a Firebird result or model file (.idbf) to SQLite before it opens it.
    /// </summary>
    public class FirebirdConversionTests
    {
        /// <summary>
        /// Creates netz.idbf in the folder. The modell flag only switches the Programm value
        /// written to Evdania$ProgInfo between HE-Modell and HE-Extran, and the second test's model
        /// check turns on that value.
        /// </summary>
        private static string CreateFirebird(TestFolder folder, bool modell)
        {
            string file = folder.File("netz.idbf");
            var db = new DirectDatabase(EnumDbManagerType.Firebird);
            db.Create(file);
            db.ExecuteDirectNonQuery("CREATE TABLE SCHACHT (Id INT NOT NULL, Name VARCHAR(30), Deckelhoehe DOUBLE PRECISION, PRIMARY KEY (Id))");
            db.ExecuteDirectNonQuery("CREATE TABLE Evdania$ProgInfo (Programm VARCHAR(30), Version VARCHAR(20), Rechenzeit DOUBLE PRECISION NOT NULL, " +
                "DBVersion INT NOT NULL, Projekt VARCHAR(80), NextId INT NOT NULL, LastModified TIMESTAMP, NextRunningId INT NOT NULL, Id INT NOT NULL PRIMARY KEY)");
            // Commits the two CREATE TABLE statements before the inserts and the view that use
            // them.
            db.Commit();
            db.ExecuteDirectNonQuery("INSERT INTO SCHACHT VALUES (1, 'S1', 101.5)");
            db.ExecuteDirectNonQuery("INSERT INTO SCHACHT VALUES (2, 'S2', 99.25)");
            // The one program-info row; only its Programm column differs between the two kinds of
            // file.
            db.ExecuteDirectNonQuery("INSERT INTO Evdania$ProgInfo VALUES ('" + (modell ? "HE-Modell" : "HE-Extran") + "', '1.0', 0, 8515, 'Test', 3, NULL, 0, 1)");
            // Only S1 (101.5) lies above 100, so after conversion the view must still yield
            // exactly one row.
            db.ExecuteDirectNonQuery("CREATE VIEW HOHE_SCHAECHTE AS SELECT Name FROM SCHACHT WHERE Deckelhoehe > 100");
            db.Commit();
            db.Close();
            return file;
        }

        [Fact]
        public void FirebirdResultFileBecomesSqliteWithTablesAndViews()
        {
            using (var folder = new TestFolder())
            {
                string file = CreateFirebird(folder, false);

                // The conversion happens in place: afterwards the .idbf is gone, a .bak copy
                // remains, and the SQLite database is netz.idbr in the same folder.
                Assert.True(new ExtranSystem().UpdateToSqliteIfFirebird(file, false, false, true));

                Assert.False(File.Exists(file));
                Assert.True(File.Exists(file + ".bak"));
                var db = new DirectDatabase(EnumDbManagerType.SQLite);
                db.Open(folder.File("netz.idbr"));
                DataTable schacht = db.GetTable("SCHACHT");
                Assert.Equal(2, schacht.Rows.Count);
                // The DOUBLE PRECISION value 99.25 must arrive in SQLite unchanged, as a double.
                Assert.Equal(99.25, (double)schacht.Select("Name = 'S2'")[0]["Deckelhoehe"]);
                Assert.Equal("HE-Extran", db.GetProgInfo("HE-Extran").Programm);
                Assert.Equal(1, db.GetTableBySQL("SELECT * FROM HOHE_SCHAECHTE").Rows.Count);
                db.Close();
            }
        }

        [Fact]
        public void ModelFileBecomesModelDatabaseAndOtherFilesAreRefusedWhereOnlyModelsCount()
        {
            using (var folder = new TestFolder())
            {
                string file = CreateFirebird(folder, false);
                // With the third argument true and the fourth false, this result file (Programm
                // HE-Extran) is refused with error number 4 and left where it is.
                var error = Assert.Throws<EvdaniaDatabaseException>(() => new ExtranSystem().UpdateToSqliteIfFirebird(file, false, true, false));
                Assert.Equal(4, error.ErrorNumber);
                Assert.True(File.Exists(file));
                // A .txt path is refused with an EvdaniaDatabaseException too; no such file was
                // ever created.
                Assert.Throws<EvdaniaDatabaseException>(() => new ExtranSystem().UpdateToSqliteIfFirebird(folder.File("netz.txt"), false, false));
                // Deleted so the model file can be created under the same name.
                File.Delete(file);

                file = CreateFirebird(folder, true);
                // With the same arguments, a file whose program info says HE-Modell converts to
                // netz.idbm, and no .bak copy is kept.
                Assert.True(new ExtranSystem().UpdateToSqliteIfFirebird(file, false, true, false));
                Assert.True(File.Exists(folder.File("netz.idbm")));
                Assert.False(File.Exists(file + ".bak"));
            }
        }
    }
}

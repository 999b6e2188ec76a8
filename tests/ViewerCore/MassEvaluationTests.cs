/*
 * Writes a minimal Firebird file by hand, with a program-info table and one overflow table holding
 * one row. It then opens the file as the mass evaluation does, through UpdateDatabase.OpenUpdated
 * with a SQLite database object. The test checks that the open database is a sibling file with the
 * idbr extension and that it still holds the overflow value.
 */
using System.IO;
using Evdania.Extran.Database;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.ViewerCore
{
    /// <summary>
    /// The mass evaluation opens each database of the folder as the viewer opens it.
    /// </summary>
    public class MassEvaluationTests
    {
        [Fact]
        public void FirebirdResultFileOfTheFolderIsReadAsSqlite()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("lauf1.idbf");
                var firebird = new DirectDatabase(EnumDbManagerType.Firebird);
                firebird.Create(file);
                firebird.ExecuteDirectNonQuery("CREATE TABLE Evdania$ProgInfo (Programm VARCHAR(30), Version VARCHAR(20), Rechenzeit DOUBLE PRECISION NOT NULL, " +
                    "DBVersion INT NOT NULL, Projekt VARCHAR(80), NextId INT NOT NULL, LastModified TIMESTAMP, NextRunningId INT NOT NULL, Id INT NOT NULL PRIMARY KEY)");
                // Only this one table with a single row is needed, since the check below reads one
                // volume by name.
                firebird.ExecuteDirectNonQuery("CREATE TABLE UEBERLAUF (Id INT NOT NULL PRIMARY KEY, Name VARCHAR(30), Volumen DOUBLE PRECISION)");
                firebird.Commit();
                firebird.ExecuteDirectNonQuery("INSERT INTO Evdania$ProgInfo VALUES ('KOSIM', '1.0', 0, 1, 'Test', 2, NULL, 0, 1)");
                firebird.ExecuteDirectNonQuery("INSERT INTO UEBERLAUF VALUES (1, 'RUE1', 1250.5)");
                firebird.Commit();
                // The Firebird side is closed before the SQLite object opens the same path, so the
                // two never hold the file at once.
                firebird.Close();

                var db = new DirectDatabase(EnumDbManagerType.SQLite);
                UpdateDatabase.OpenUpdated(db, file, null);
                try
                {
                    // Path.ChangeExtension turns lauf1.idbf into lauf1.idbr in the same folder,
                    // and that is the name the opened database must carry.
                    Assert.Equal(Path.ChangeExtension(file, "idbr"), db.DatabaseName);
                    // 1250.5 is exactly representable as a double, so this equality holds only if
                    // the value came across unchanged.
                    Assert.Equal(1250.5, (double)db.ReadSingleValue("SELECT Volumen FROM UEBERLAUF WHERE Name = 'RUE1'"));
                }
                finally
                {
                    db.Close();
                }
            }
        }
    }
}

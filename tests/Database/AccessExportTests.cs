/*
 * Tests the Access export's failure path. ExportManager makes Write callable from the test;
 * without the Access engine the export is expected to return false, remove the old database file,
 * and leave a .klog log next to it holding the start message and an error line marked "!!!" that
 * ends with the name of the failing step.
 */
using System.Data;
using System.IO;
using Evdania.Kosim.Data.Database;
using Xunit;

namespace Evdania.Tests.Database
{
    /// <summary>
    /// The Access export runs through its log file and, without the Access database engine, ends in its own error path.
    /// </summary>
    public class AccessExportTests
    {
        private class ExportManager : KosimAccessManager
        {
            public bool Export(string database, DataSet data)
            {
                return Write(database, true, data);
            }
        }

        [Fact]
        public void ExportWithoutAccessEngineFailsAndLogsWhy()
        {
            using (var folder = new TestFolder())
            {
                var data = new DataSet("KosimInventory");
                DataTable schacht = data.Tables.Add("Schacht");
                schacht.Columns.Add("id", typeof(int));
                schacht.Rows.Add(1);
                string database = folder.File("kosim.mdb");
                // Existing content lets the test check that the export removed the file.
                File.WriteAllText(database, "alt");
                var manager = new ExportManager();

                Assert.False(manager.Export(database, data));

                Assert.False(File.Exists(database));
                Assert.Equal(folder.File("kosim.klog"), manager.Logfilename);
                string[] log = File.ReadAllLines(manager.Logfilename);
                Assert.Contains("Exportiere Daten in Access-Datenbank " + database + ".", log);
                Assert.Contains(log, line => line.StartsWith("!!!") && line.EndsWith("(CreateDatabaseFromTables)"));
            }
        }

        [Fact]
        public void CreateDatabaseReportsFailureWhenTheCatalogCannotBeCreated()
        {
            using (var folder = new TestFolder())
            {
                // The catalog cannot be created over an existing file (nor here without the Access engine).
                File.WriteAllText(folder.File("alt.mdb"), "alt");
                string connection = AccessDatabaseAccessor.CreateConnectionString(folder.File("alt.mdb"), null);

                // The failure has to come back as false rather than as an exception.
                Assert.False(new AccessDatabaseCreator().CreateDatabase(connection, new DataSet()));
            }
        }
    }
}

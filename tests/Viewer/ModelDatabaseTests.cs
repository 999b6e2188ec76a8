/*
 * Creates a SQLite model database through ExtranSystem, closes it, and opens it by name from a
 * second ExtranSystem. It then checks the stored project name and that the Pruefergebnis table is
 * empty. A zero-byte file must be refused on opening with error number 4.
 */
using System.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Xunit;

namespace Evdania.Tests.Viewer
{
    /// <summary>
    /// A model database made by the business framework: its tables from the entity classes, its program info, opened again.
    /// </summary>
    public class ModelDatabaseTests
    {
        [Fact]
        public void ModelDatabaseIsCreatedAndOpenedAgain()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("modell.idbm");
                var system = new ExtranSystem(EnumDbManagerType.SQLite) { Projektbezeichnung = "Test" };
                // The Projektbezeichnung set above is what the reopened database's HE-Modell
                // program info must carry as Projekt.
                system.CreateModelDatabase(file, "guid", false);
                system.CloseModelDatabase();

                var again = new ExtranSystem(EnumDbManagerType.SQLite) { ModelDatabaseName = file };
                again.OpenModelDatabase();
                Assert.Equal("Test", again.ModelDatabase.GetProgInfo("HE-Modell").Projekt);
                Assert.Equal(0, again.ModelDatabase.GetRowCountFromSelectCount("Pruefergebnis"));
                again.CloseModelDatabase();

                // A zero-byte .idbm file, which is not a database.
                File.WriteAllText(folder.File("leer.idbm"), string.Empty);
                var leer = new ExtranSystem(EnumDbManagerType.SQLite) { ModelDatabaseName = folder.File("leer.idbm") };
                Assert.Equal(4, Assert.Throws<EvdaniaDatabaseException>(() => leer.OpenModelDatabase()).ErrorNumber);
            }
        }
    }
}

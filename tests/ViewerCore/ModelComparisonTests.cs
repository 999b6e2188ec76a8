/*
 * Builds two SQLite model databases that differ only in the invert level of manhole S2. It opens
 * the comparison dialog through the manager, fills both path boxes and clicks show, then reads the
 * dialog's result list and the one comparison window that newly opened. Private controls and the
 * window's private table are reached by reflection on field names, so renaming those fields breaks
 * the test. The dialog and all databases are closed in finally.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Evdania.Extran.Database;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.ViewerCore
{
    /// <summary>
    /// The model comparison as the main window's menu opens it (Analyse > Modelvergleich): two model databases,
    /// each master-data table of the view definition compared and marked in the result list.
    /// </summary>
    public class ModelComparisonTests
    {
        private static ViewerManager Manager => ViewerHost.Manager;

        [Fact]
        public void DifferingTableIsMarkedAndEqualTableIsNot()
        {
            using (var folder = new TestFolder())
            {
                // A gets 100.0 and B gets 99.5 for S2, while S1 at 101.0 and the single pipe H1 at
                // 50.0 are equal in both, so only the manhole table differs.
                string a = CreateModel(folder, "a.idbm", 100.0);
                string b = CreateModel(folder, "b.idbm", 99.5);
                FrmModelvergleich dialog = null;
                try
                {
                    Manager.ShowModelvergleich();
                    dialog = Application.OpenForms.OfType<FrmModelvergleich>().Single();
                    Control<TextBox>(dialog, "txtA").Text = a;
                    Control<TextBox>(dialog, "txtB").Text = b;
                    // Comparison windows already open before the click are recorded so that the
                    // Except below keeps only the windows this comparison opened.
                    var vorher = Application.OpenForms.OfType<FrmShowTableVergleich>().ToList();
                    Control<Button>(dialog, "btnShow").PerformClick();

                    // The expected marks are looked up in the viewer assembly's resources, so the
                    // assertions follow whatever text those strings hold.
                    var resources = new ResourceManager("Evdania.Viewer.Core.Properties.Resources", typeof(ViewerManager).Assembly);
                    // Each entry is keyed by the first column, the table name, with the second
                    // sub-item as its mark; ToDictionary throws if a table name appears twice.
                    var ergebnis = Control<ListView>(dialog, "lstResult").Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                    Assert.Equal(resources.GetString("ModellVergleichUnterschied"), ergebnis["Schacht"]);
                    Assert.Equal(resources.GetString("ModellVergleichGleich"), ergebnis["Haltung"]);
                    // the differing table's window: only the differing manhole, its record of A above that of B; the equal table's window closed
                    var fenster = Application.OpenForms.OfType<FrmShowTableVergleich>().Except(vorher).ToList();
                    // Single on the new windows requires exactly one, so the equal table's window
                    // must not remain open; the rows come from FrmShowTable's private table field.
                    var tabelle = (System.Data.DataTable)typeof(FrmShowTable).GetField("table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fenster.Single());
                    // Rows are expected in order, A's 100.0 first and then B's 99.5, and S1 must
                    // not appear because its level is equal.
                    Assert.Equal(new object[] { 100.0, 99.5 }, tabelle.Rows.Cast<System.Data.DataRow>().Select(r => r["SOHLHOEHE"]).ToArray());
                    Assert.All(tabelle.Rows.Cast<System.Data.DataRow>(), r => Assert.Equal("S2", r["NAME"]));
                }
                finally
                {
                    dialog?.Close();
                    Manager.CloseAllDatabases();
                }
            }
        }

        /// <summary>A model database (program "HE-Modell") with two manholes and a pipe; the second manhole's invert given.</summary>
        private static string CreateModel(TestFolder folder, string name, double sohlhoehe)
        {
            string file = folder.File(name);
            var db = new DirectDatabase(EnumDbManagerType.SQLite);
            db.Create(file);
            db.ExecuteDirectNonQuery("CREATE TABLE Evdania$ProgInfo (Programm VARCHAR(30), Version VARCHAR(20), Rechenzeit DOUBLE PRECISION NOT NULL, " +
                "DBVersion INT NOT NULL, Projekt VARCHAR(80), NextId INT NOT NULL, LastModified TIMESTAMP, NextRunningId INT NOT NULL, Id INT NOT NULL PRIMARY KEY)");
            db.ExecuteDirectNonQuery("INSERT INTO Evdania$ProgInfo VALUES ('HE-Modell', '1.0', 0, 1, 'Test', 10, NULL, 0, 1)");
            db.ExecuteDirectNonQuery("CREATE TABLE SCHACHT (ID INT NOT NULL PRIMARY KEY, NAME VARCHAR(30), SOHLHOEHE DOUBLE PRECISION)");
            db.ExecuteDirectNonQuery("CREATE TABLE HALTUNG (ID INT NOT NULL PRIMARY KEY, NAME VARCHAR(30), LAENGE DOUBLE PRECISION)");
            // InvariantCulture writes 99.5 with a decimal point; under a decimal-comma culture it
            // would become 99,5 and split into two values in the VALUES list.
            db.ExecuteDirectNonQuery("INSERT INTO SCHACHT VALUES (1, 'S1', 101.0), (2, 'S2', " + sohlhoehe.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")");
            db.ExecuteDirectNonQuery("INSERT INTO HALTUNG VALUES (3, 'H1', 50.0)");
            db.Commit();
            db.Close();
            return file;
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a renamed field ends in an exception at
        /// GetValue rather than a wrong control.
        /// </summary>
        private static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}

/*
 * Writes two KOSIM result files into a folder and drives the mass evaluation dialog through its
 * private controls. The second file gets an extra overflow structure. The test then reads the
 * table of the window the evaluation opens. The expected sums are 1250.5 for lauf1 and 400 plus
 * 100 = 500 for lauf2, ordered by file name.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Extran.Database;
using Evdania.Tests.ViewerCore;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.Viewer
{
    /// <summary>
    /// The mass evaluation as the main window's menu opens it (Analyse > Massenauswertung): this program's results of a
    /// folder, each result's overflow volume summed in the table.
    /// </summary>
    public class MassEvaluationTests
    {
        [Fact]
        public void OverflowVolumeOfEachResultOfTheFolderIsSummed()
        {
            using (var folder = new TestFolder())
            {
                ViewerHost.CreateKosimResults(folder, "lauf1.idbr", 1250.5);
                var db = new DirectDatabase(EnumDbManagerType.SQLite);
                db.Open(ViewerHost.CreateKosimResults(folder, "lauf2.idbr", 400));
                // A second structure with VQUE 100 in lauf2, so that file's sum becomes 400 + 100
                // = 500.
                db.ExecuteDirectNonQuery("INSERT INTO MISCHWASSERBAUWERKPROZESSLFZ (ID, BEZEICHNUNG, VQUE) VALUES (2, 'RUE2', 100)");
                db.Commit();
                db.Close();

                ViewerHost.Manager.ShowMassDataAnalysis();
                FrmMassenauswertg dialog = Application.OpenForms.OfType<FrmMassenauswertg>().Single();
                // Windows of this kind that were already open, so that Except can single out the
                // one the evaluation opens.
                var vorher = Application.OpenForms.OfType<FrmShowTable>().ToList();
                try
                {
                    Assert.Equal("KOSIM", Control<ComboBox>(dialog, "cbDBTyp").SelectedItem);
                    Control<TextBox>(dialog, "tbDirectory").Text = folder.Path;
                    CheckBox unterverzeichnisse = Control<CheckBox>(dialog, "chkMitUnterverzeichnissen");
                    // Toggled from whatever value the dialog starts with.
                    unterverzeichnisse.Checked = !unterverzeichnisse.Checked;
                    Control<Button>(dialog, "btnOk").PerformClick();

                    FrmShowTable fenster = Application.OpenForms.OfType<FrmShowTable>().Except(vorher).Single();
                    // The window keeps its rows in a private field named table, which is read by
                    // reflection.
                    var tabelle = (DataTable)typeof(FrmShowTable).GetField("table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fenster);
                    // Rows are sorted by Dateiname, so lauf1's 1250.5 comes before lauf2's 500.
                    Assert.Equal(new object[] { 1250.5, 500.0 }, tabelle.Rows.Cast<DataRow>().OrderBy(r => r["Dateiname"]).Select(r => r["VQUE"]).ToArray());
                    fenster.Close();
                }
                finally
                {
                    // Closed in finally, so a failed assertion does not leave the dialog open for
                    // later tests.
                    dialog.Close();
                }
            }
        }

        /// <summary>
        /// Reads a private field of FrmMassenauswertg by name. A wrong name makes GetField return
        /// null and GetValue throw; a field of another control type makes the cast throw.
        /// </summary>
        private static T Control<T>(Form form, string name) where T : Control
        {
            return (T)typeof(FrmMassenauswertg).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}

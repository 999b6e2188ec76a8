/*
 * Opens a result database and shows a manhole table window and a curve window picked through the
 * selection dialog. It writes the database's project settings to a file through the save dialog
 * and closes every window. It then reads the file back and applies it through the load dialog,
 * expecting a new table window with the old title and a curve window again.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.ViewerCore
{
    /// <summary>
    /// The project settings as the main window's menu saves and loads them: the open windows written to a file, closed,
    /// and opened again from it.
    /// </summary>
    public class ProjectSettingsTests
    {
        private static ViewerManager Manager => ViewerHost.Manager;

        /// <summary>
        /// Both settings dialogs are driven the same way: shown, their private btnGo found on
        /// FrmProjekteinstellungen by reflection and clicked, then closed.
        /// </summary>
        private static void Go(Form dialog)
        {
            dialog.Show();
            ((Button)typeof(FrmProjekteinstellungen).GetField("btnGo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
            dialog.Close();
        }

        [Fact]
        public void OpenWindowsAreSavedAndOpenedAgainFromTheSettingsFile()
        {
            using (var folder = new TestFolder())
            {
                string file = ViewerHost.CreateKosimResults(folder);
                DatenbankManager db = Manager.OpenDatabase(file);
                try
                {
                    var vorher = (UcShowTable)Manager.ShowTable("SCHACHTBESTAND", file, "Schächte", true, null);
                    Manager.ShowCurveManager(null);
                    FrmSelectGraph auswahl = Application.OpenForms.OfType<FrmSelectGraph>().Last();
                    ((ComboBox)auswahl.Controls.Find("cbTyp", true).Single()).SelectedIndex = 0;
                    ((ListBox)auswahl.Controls.Find("listbVariable1", true).Single()).SelectedIndex = 0;
                    ((Button)auswahl.Controls.Find("btnShow", true).Single()).PerformClick();

                    // The settings are taken from the database with the manager's current choice
                    // about zero coordinates.
                    Projekteinstellung einstellung = db.GetProjekteinstellung(Manager.ViewManager.Ignoriere0Koordinaten);
                    // Exactly one table window is expected in the single product entry, the
                    // manhole table opened above.
                    Assert.Single(einstellung.ProduktbezogeneEinstellungen.Single().TabellenFenster);
                    // The name is given without an extension, and the load below finds the saved
                    // file as projekt.prjcfg.
                    einstellung.Dateiname = folder.File("projekt");
                    Go(new FrmProjEinstellungenSave(einstellung, db.CurrentMode.Programmname));
                    Manager.CloseAllWindows();
                    // After CloseAllWindows the database's window list must be empty, so
                    // everything found later was opened by the load.
                    Assert.Empty(db.fensterListe);

                    Assert.True(Projekteinstellung.LoadFromFile(folder.File("projekt.prjcfg"), out Projekteinstellung geladen, out _));
                    Go(new FrmProjEinstellungenLoad(geladen, db.CurrentMode.XmlGanglinien, new ReportEinstellung()));
                    var wieder = (UcShowTable)db.Uebersicht["SCHACHTBESTAND"].Dialog;
                    // NotSame shows that the table window was rebuilt from the file rather than
                    // kept from before.
                    Assert.NotSame(vorher, wieder);
                    Assert.Equal("Schächte", wieder.Text);
                    Assert.Contains(db.fensterListe, f => f is UcShowGraph);
                }
                finally
                {
                    Manager.CloseAllDatabases();
                }
            }
        }
    }
}

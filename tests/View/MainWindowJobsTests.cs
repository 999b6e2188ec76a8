using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls.Editors;
using Evdania.Kosim.View;
using Evdania.Kosim.View.Node;
using Northwoods.Go;
using Xunit;
using static Evdania.Tests.View.PartsJobsTests;

namespace Evdania.Tests.View
{
    /// <summary>
    /// Jobs of the main window from the program's start in demo mode (KosimRun): imported networks laid out and fitted, the
    /// Bearbeiten menu following the selection, the title after saving, the update check at start, the options dialogs,
    /// the example files, a click on the error list, the collection editor of a catchment's areas. Needs a display.
    /// </summary>
    public class MainWindowJobsTests
    {
        /// <summary>No two nodes of the diagram lie on one spot (closer than 20 units).</summary>
        private static string LaidOut()
        {
            var points = KosimProject.KosimDoc.OfType<KosimNode>().Select(n => n.Location).ToList();
            return "laidOut=" + points.All(p => points.Count(q => Math.Abs(p.X - q.X) + Math.Abs(p.Y - q.Y) < 20) == 1);
        }

        public static string ImportBoth(MainForm app, string folder)
        {
            // Datei > Importieren of the version-6 file, then the ISYBAU wizard with the K and ST files
            ChooseFile(3, Path.Combine(folder, "netz.rdt"));
            bool ok = app.GetCurrentKosimProject().Close() && app.GetCurrentKosimProject().Open("", true);
            string kosim6 = "kosim6=" + ok + " " + LaidOut();
            StepThroughIsybauWizard(folder);
            ok = app.GetCurrentKosimProject().Close() && app.GetCurrentKosimProject().ImportISYBAU();
            return kosim6 + "\nisybau=" + ok + " " + LaidOut() + " nodes=" + KosimProject.KosimDoc.OfType<KosimNode>().Count();
        }

        [Fact]
        public void ImportedNetworksAreLaidOut()
        {
            using (var folder = new TestFolder("import"))
            {
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "isybau")))
                    File.Copy(file, folder.File(Path.GetFileName(file)));
                string result = KosimRun.Run(typeof(MainWindowJobsTests), nameof(ImportBoth), folder.Path, folder.Path);
                Assert.Contains("kosim6=True laidOut=True\nisybau=True laidOut=True nodes=6", result);
            }
        }

        /// <summary>The view shows the whole network.</summary>
        private static string Fitted(GoView view) => "fitted=" + view.DocExtent.Contains(view.Document.Bounds);

        public static string ImportTwice(MainForm app, string file)
        {
            string text = "";
            // Datei > Importieren of the version-6 file, twice in one session
            for (int i = 0; i < 2; i++)
            {
                ChooseFile(3, file);
                bool ok = app.GetCurrentKosimProject().Close() && app.GetCurrentKosimProject().Open("", true);
                text += "import=" + ok + " " + Fitted(app.GetCurrentGoView()) + "\n";
            }
            return text;
        }

        [Fact]
        public void SecondImportComesUpFitted()
        {
            using (var folder = new TestFolder("import"))
                Assert.Contains("import=True fitted=True\nimport=True fitted=True\n", KosimRun.Run(typeof(MainWindowJobsTests), nameof(ImportTwice), folder.Path, folder.File("netz.rdt")));
        }

        public static string Options(MainForm app, string argument)
        {
            // Extras > Optionen and > Firmendaten: what the grid shows when the dialog comes up
            string text = "";
            foreach (string item in new[] { "Optionen …", "Firmendaten …" })
            {
                WhenShown<OptionsForm>(form =>
                {
                    text += item + "=" + Get<PropertyGrid>(form, "myGrid").SelectedObject?.GetType().Name + "\n";
                    form.Close();
                });
                MenuItem(app, "Extras", item).PerformClick();
            }
            return text;
        }

        [Fact]
        public void OptionsOpenWithTheirFirstEntryShown()
        {
            using (var home = new TestFolder())
                Assert.Contains("Optionen …=ViewOption\nFirmendaten …=FirmendatenInfo\n", KosimRun.Run(typeof(MainWindowJobsTests), nameof(Options), home.Path));
        }

        public static string CopyExamples(MainForm app, string argument)
        {
            // the user's example folder (the first start filled it too): emptied, then Datei > Beispiele kopieren, Yes
            Version version = typeof(MainForm).Assembly.GetName().Version;
            string examples = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "KOSIM " + version.Major + "." + version.Minor, "Beispiel");
            if (Directory.Exists(examples)) Directory.Delete(examples, true);
            AppDomain.CurrentDomain.SetData("yes", "DateienUberschreiben");
            MenuItem(app, "Datei", "Beispiele kopieren").PerformClick();
            return "examples=" + (Directory.Exists(examples) ? string.Join(",", Directory.GetFiles(examples).Select(Path.GetFileName)) : "none");
        }

        [Fact]
        public void ExamplesAreCopiedIntoTheUsersFolder()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(MainWindowJobsTests), nameof(CopyExamples), home.Path);
                Assert.Contains("examples=Mulde.kdtb\n", result);
                Assert.Contains("\nDateienUberschreiben\nDateienKopiert\n", result);
            }
        }

        public static string EditMenu(MainForm app, string argument)
        {
            app.fileNew();
            KosimProject.KosimDoc.InsertGebiet();
            ToolStripItem delete = MenuItem(app, "Bearbeiten", "Löschen");
            var edit = (ToolStripMenuItem)delete.OwnerItem;
            string State()
            {
                edit.ShowDropDown();
                bool enabled = delete.Enabled;
                edit.HideDropDown();
                return enabled.ToString();
            }
            // the user clicks the node in the view
            app.GetCurrentGoView().Focus();
            app.GetCurrentGoView().Selection.Select(KosimProject.KosimDoc.OfType<GebietNode>().Single());
            string selected = State();
            app.GetCurrentGoView().Selection.Clear();
            return "selected=" + selected + " none=" + State();
        }

        [Fact]
        public void EditMenuFollowsTheSelection()
        {
            using (var home = new TestFolder())
                Assert.Contains("selected=True none=False", KosimRun.Run(typeof(MainWindowJobsTests), nameof(EditMenu), home.Path));
        }

        public static string SaveTitle(MainForm app, string file)
        {
            app.fileNew();
            KosimProject.KosimDoc.InsertGebiet();
            ChooseFile(0, file);
            return "saved=" + app.GetCurrentKosimProject().Save() + "\ntitle=" + app.Text;
        }

        [Fact]
        public void TitleNamesTheProjectAfterSaving()
        {
            using (var home = new TestFolder())
                Assert.Contains("saved=True\ntitle=KOSIM - " + home.File("netz.kdtb") + " - ", KosimRun.Run(typeof(MainWindowJobsTests), nameof(SaveTitle), home.Path, home.File("netz.kdtb")));
        }

        public static string UpdateNotice(MainForm app, string argument)
        {
            // the check runs on a thread of its own after a delay; its notice is a window of that thread
            var watch = Stopwatch.StartNew();
            Form notice = null;
            while (notice == null && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(100);
                notice = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "FrmUpdateMeldung2");
            }
            if (notice == null) return "notice=none";
            string updates = (string)notice.Invoke((Func<string>)(() => string.Join(",", Get<ListView>(notice, "lstUpdates").Items.Cast<ListViewItem>().Select(i => i.Text))));
            notice.Invoke((Action)notice.Close);
            return "notice=" + updates;
        }

        [Fact]
        public void StartShowsTheUpdateNoticeFromTheConfiguredAddress()
        {
            // an update-info file with a revision above the program's version 7.8.0, named in Kosim.exe.config
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Kosim.exe.config");
            string original = File.ReadAllText(config);
            using (var home = new TestFolder())
            {
                File.WriteAllText(home.File("updateinfo.xml"), "<data><Identification>UPDATEINFO</Identification><ProgramName>KOSIM</ProgramName>" +
                    "<Major Version=\"7\"><Minor Version=\"8\"><Revision Version=\"1\" Kumulativ=\"false\" MinKumulativVersion=\"0\" /></Minor></Major></data>");
                try
                {
                    File.WriteAllText(config, original.Replace("key=\"UpdateInfoUrl\" value=\"\"", "key=\"UpdateInfoUrl\" value=\"" + new Uri(home.File("updateinfo.xml")) + "\""));
                    Assert.Contains("notice=KOSIM 7.8.1", KosimRun.Run(typeof(MainWindowJobsTests), nameof(UpdateNotice), home.Path));
                }
                finally
                {
                    File.WriteAllText(config, original);
                }
            }
        }

        public static string ErrorListClick(MainForm app, string argument)
        {
            // the user renames S1 to S2 in the property grid: the error list says the name is not unique
            app.fileNew();
            KosimProject.KosimDoc.InsertSchacht();
            KosimProject.KosimDoc.InsertSchacht();
            PropertyGrid grid = app.GetCurrentPropertyGrid();
            foreach (SchachtNode schacht in KosimProject.KosimDoc.OfType<SchachtNode>().ToList())
            {
                app.GetCurrentGoView().Selection.Select(schacht);
                // a click into the grid's rows
                grid.Select();
                grid.SelectNextControl(null, true, true, true, false);
                TypeDescriptor.GetProperties(grid.SelectedObject)["Bezeichnung"].SetValue(grid.SelectedObject, "S2");
            }
            // a click on the error's row: the list takes the focus, the grid with the error takes it back
            ListView errors = Get<ListView>(app.GetErrorTable(), "list");
            errors.Select();
            Application.DoEvents();
            string result = "errors=" + string.Join("|", errors.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text)) + " grid=" + grid.ContainsFocus;
            // then the user gives the manhole a name of its own (with the error pending the window does not close)
            TypeDescriptor.GetProperties(grid.SelectedObject)["Bezeichnung"].SetValue(grid.SelectedObject, "S3");
            return result + " after=" + errors.Items.Count;
        }

        [Fact]
        public void ClickOnTheErrorListGivesTheFocusBackToTheGrid()
        {
            using (var home = new TestFolder())
                Assert.Contains("errors=Die Bezeichnung S2 ist nicht eindeutig. grid=True after=0", KosimRun.Run(typeof(MainWindowJobsTests), nameof(ErrorListClick), home.Path));
        }

        public static string AreasEdited(MainForm app, string file)
        {
            app.fileNew();
            KosimProject.KosimDoc.InsertGebiet();
            GebietNode gebiet = KosimProject.KosimDoc.OfType<GebietNode>().Single();
            app.GetCurrentGoView().Selection.Select(gebiet);
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            PropertyDescriptor flaechen = TypeDescriptor.GetProperties(info)["Flaechen"];
            string Areas() => string.Join(",", KosimProject.inventoryManager.dsKosimInventory.Flaeche.Where(r => r.IDGebiet == gebiet.UserFlags).Select(r => r.id));
            string before = Areas();
            // in the catchment's areas: Hinzufügen, the first area removed, OK; then saved and opened again
            WhenShown<CustomCollectionEditorForm>(form =>
            {
                Get<Button>(form, "btn_Add").PerformClick();
                TreeView items = Get<TreeView>(form, "tv_Items");
                items.SelectedNode = items.Nodes[0];
                Get<Button>(form, "btn_Remove").PerformClick();
                Get<Button>(form, "btn_OK").PerformClick();
            });
            ((UITypeEditor)flaechen.GetEditor(typeof(UITypeEditor))).EditValue(new EditorService { Instance = info }, new EditorService(), flaechen.GetValue(info));
            app.GetCurrentKosimProject().Store(Formattyp.BIN, file);
            return "before=" + before + "\nafter=" + Areas() + "\nreopened=" + app.OpenFile(file) + " " + Areas();
        }

        [Fact]
        public void AreasAreAddedAndRemovedInTheCollectionEditor()
        {
            using (var home = new TestFolder())
            {
                string[] lines = KosimRun.Run(typeof(MainWindowJobsTests), nameof(AreasEdited), home.Path, home.File("netz.kdtb")).Split('\n');
                string before = lines[0].Substring(7), after = lines[1].Substring(6);
                // the new area in, the old one out: one area, another id, the same after reopening
                Assert.Matches("^[0-9]+$", before);
                Assert.Matches("^[0-9]+$", after);
                Assert.NotEqual(before, after);
                Assert.Equal("reopened=True " + after, lines[2]);
            }
        }
    }
}

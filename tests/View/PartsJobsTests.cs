/*
 * Drives the main program's jobs as a user would. Each public static job takes the running
 * MainForm and one string argument (a folder or file path), works the program through its menus,
 * forms and private fields, and returns a text of what it saw. The [Fact] next to it passes that
 * job by name to KosimRun.Run inside a TestFolder and checks the returned text. Modal windows
 * block the call that opens them, so WhenShown and the helpers built on it are armed before that
 * call. They then do the user's part from a timer on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.ImportISYBAU96;
using Evdania.Kosim.View;
using Evdania.Kosim.View.Node;
using Xunit;

namespace Evdania.Tests.View
{
    /// <summary>
    /// The main program's jobs that go through its parts (imports 019/028, profile editor 027/018, reports 022,
    /// help 027, simulation 024), each from the program's start in demo mode (KosimRun). Needs a display (xvfb-run -a).
    /// </summary>
    public class PartsJobsTests
    {
        /// <summary>
        /// Instance fields of either visibility, so the forms' private designer controls can be
        /// reached; static fields are not searched with these flags.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Read again on every use, so after fileNew, Open or an import it shows the inventory of
        /// the project that is current at that moment.
        /// </summary>
        private static KosimInventory Inventory => KosimProject.inventoryManager.dsKosimInventory;

        /// <summary>
        /// If the field is missing, GetField returns null and GetValue throws a
        /// NullReferenceException; a field of another type throws an InvalidCastException from the
        /// cast.
        /// </summary>
        internal static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, All).GetValue(target);

        /// <summary>The item of the main window's menu with that text.</summary>
        internal static ToolStripItem MenuItem(MainForm app, string menu, string item) =>
            ((ToolStripMenuItem)app.MainMenuStrip.Items.Cast<ToolStripItem>().Single(m => m.Text == menu)).DropDownItems.Cast<ToolStripItem>().Single(m => m.Text == item);

        /// <summary>Does the user's part in the next window that comes up (a timer on the UI thread).</summary>
        internal static void WhenShown<T>(Action<T> user, Func<T, bool> which = null) where T : Form
        {
            // A Windows Forms timer ticks through the message loop, and a modal window runs its
            // own loop. Its ticks therefore still arrive while the caller is blocked in
            // ShowDialog.
            var timer = new Timer { Interval = 200 };
            // Polls every 200 ms until a matching window is visible, so it copes with windows that
            // take a moment to appear.
            timer.Tick += (s, e) =>
            {
                // Only visible forms count, and "which" narrows the match further. For example,
                // ChooseFile passes Form as T and tells the dialogs apart by type name.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (form == null) return;
                // Stopped before the user's part runs, so a second tick can't act on the same
                // window again while that part is still clicking.
                timer.Stop();
                user(form);
            };
            // Must be started before the blocking call; started afterwards, it would only tick
            // once the window had already closed.
            timer.Start();
        }

        /// <summary>Answers the file dialog that comes up next: the file type (1-based, 0 keeps it) and the file name, then Open/Save.</summary>
        internal static void ChooseFile(int filterIndex, string file) =>
            WhenShown<Form>(f =>
            {
                // The visible DialogForm holds the FileDialog that opened it in its private
                // "owner" field; the dialog's own controls are private fields of FileDialog.
                var dialog = (FileDialog)f.GetType().GetField("owner", All).GetValue(f);
                // Reads from the FileDialog base type, because the dialog itself may be an
                // OpenFileDialog or a SaveFileDialog.
                FieldInfo Field(string name) => typeof(FileDialog).GetField(name, All);
                // The filter index is 1-based and the combo box is 0-based: ChooseFile(3, file)
                // selects entry 2, and 0 leaves the entry the dialog chose.
                if (filterIndex > 0) ((ComboBox)Field("fileTypeComboBox").GetValue(dialog)).SelectedIndex = filterIndex - 1;
                ((ComboBox)Field("fileNameComboBox").GetValue(dialog)).Text = file;
                ((Button)Field("openSaveButton").GetValue(dialog)).PerformClick();
            }, f => f.GetType().Name == "DialogForm");

        /// <summary>
        /// The argument is the path of the exported file; NamesOfThisVersion reuses this job to get
        /// an imported network.
        /// </summary>
        public static string ImportKosim6(MainForm app, string file)
        {
            // Datei > Importieren: the project is closed, the file dialog offers the import formats, "KOSIM 6" is the third
            ChooseFile(3, file);
            // Because of the short-circuit &&, Open is only called once Close has returned true;
            // otherwise ok is False. The file dialog that Open brings up is answered by the
            // ChooseFile armed above.
            bool ok = app.GetCurrentKosimProject().Close() && app.GetCurrentKosimProject().Open("", true);
            return string.Join("\n", "ok=" + ok, "mwb=" + string.Join(",", Inventory.Mischwasserbauwerk.Select(r => r.Bezeichnung)),
                "nodes=" + KosimProject.KosimDoc.OfType<MischwasserbauwerkNode>().Count(), "modified=" + app.GetCurrentKosimProject().IsModified);
        }

        /// <summary>
        /// The fixture network holds one combined-sewer structure named B1, which must arrive as
        /// one record and one node, with the project marked as changed.
        /// </summary>
        [Fact]
        public void Version6ExportFileIsImportedIntoANewProject()
        {
            // The "import" folder provides netz.rdt, whose path goes to the job as its argument.
            using (var folder = new TestFolder("import"))
            {
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(ImportKosim6), folder.Path, folder.File("netz.rdt"));
                // Contains, not Equal, because the text that KosimRun returns goes on after the
                // job's lines.
                Assert.Contains("ok=True\nmwb=B1\nnodes=1\nmodified=True", result);
            }
        }

        /// <summary>The ISYBAU wizard when it comes up, as the user steps through it: defaults, the K and ST files of the folder, no log shown at the end.</summary>
        internal static void StepThroughIsybauWizard(string folder) =>
            WhenShown<FormBasis>(form =>
            {
                // Weiter is clicked five times with the defaults to reach the page where the files
                // are chosen.
                Button weiter = Get<Button>(form, "btnWeiter");
                for (int i = 0; i < 5; i++) weiter.PerformClick();
                var files = Get<UctrlFiles>(form, "uctrlFiles");
                Get<TextBox>(files, "txtBoxFileK").Text = Path.Combine(folder, "netz.K");
                // The ST type is chosen before its file name is filled in, in the order a user
                // works through the page.
                Get<RadioButton>(files, "rBtn_TypST").Checked = true;
                Get<TextBox>(files, "txtBoxFileST").Text = Path.Combine(folder, "netz.ST");
                // Two more pages are passed with Weiter to reach the last page, where the log
                // checkbox is.
                weiter.PerformClick();
                weiter.PerformClick();
                // With the log unticked, finishing opens no further window that the test would
                // have to close.
                Get<CheckBox>(Get<UctrlBeenden>(form, "uctrlBeenden"), "checkBox_Protokoll").Checked = false;
                // Beenden closes the wizard, which returns control to ImportISYBAU in the job
                // below.
                Get<Button>(form, "btnBeenden").PerformClick();
            });

        /// <summary>
        /// The argument is the folder that holds netz.K and netz.ST.
        /// </summary>
        public static string ImportIsybau(MainForm app, string folder)
        {
            // Armed before ImportISYBAU, which shows the wizard and only returns once it is
            // finished.
            StepThroughIsybauWizard(folder);
            bool ok = app.GetCurrentKosimProject().Close() && app.GetCurrentKosimProject().ImportISYBAU();
            // The names are sorted, so the result reads S1,S2 whatever order the import stored the
            // records in.
            return string.Join("\n", "ok=" + ok, "schacht=" + string.Join(",", Inventory.Schacht.Select(r => r.Bezeichnung).OrderBy(b => b)),
                "nodes=" + KosimProject.KosimDoc.OfType<SchachtNode>().Count(), "inProject=" + app.GetCurrentKosimProject().InProject);
        }

        [Fact]
        public void Isybau96PairIsImportedThroughTheWizardIntoANewProject()
        {
            using (var folder = new TestFolder("isybau"))
            {
                // The folder path goes both to KosimRun as the home folder and to the job as the
                // folder holding the ISYBAU pair.
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(ImportIsybau), folder.Path, folder.Path);
                Assert.Contains("ok=True\nschacht=S1,S2\nnodes=2\ninProject=True", result);
            }
        }

        /// <summary>The property grid's editor service: shows the editor's dialog.</summary>
        internal class EditorService : IServiceProvider, IWindowsFormsEditorService, ITypeDescriptorContext
        {
            /// <summary>
            /// Only the editor service is offered: the UITypeEditor asks for it in order to show
            /// its dialog, and gets null for any other service.
            /// </summary>
            public object GetService(Type t) => t == typeof(IWindowsFormsEditorService) ? this : null;
            /// <summary>
            /// Shown modally, like a property grid would show it, so WhenShown must already be
            /// waiting for the GanglinieForm.
            /// </summary>
            public DialogResult ShowDialog(Form dialog) => dialog.ShowDialog();
            /// <summary>
            /// The profile editor uses a dialog, not a drop-down, so the drop-down members have
            /// nothing to do.
            /// </summary>
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { }
            public IContainer Container => null;
            public object Instance { get; set; }
            public PropertyDescriptor PropertyDescriptor => null;
            /// <summary>
            /// Reporting no change and allowing every change keeps the editor from stopping before
            /// it writes.
            /// </summary>
            public void OnComponentChanged() { }
            public bool OnComponentChanging() => true;
        }

        /// <summary>
        /// Needs no argument; it builds its own profile in a new project.
        /// </summary>
        public static string EditDailyProfile(MainForm app, string argument)
        {
            app.fileNew();
            // The id of the new daily profile is used to find its node in the tree and its values
            // in the inventory.
            int id = Evdania.Kosim.Data.Inventory.PGanglinie.Create(ref KosimProject.inventoryManager, PGanglinieTypKind.Tagesgang);
            // In the long-term simulation mode, the tree lists the project's profiles with their
            // record ids as Tag.
            app.Modus(ModusKind.NachweisLangzeitsimulation);
            TreeNode node = Flatten(app.GetCurrentTreeView().Nodes).FirstOrDefault(n => n.Tag is int && (int)n.Tag == id);
            // If the node isn't found, the whole tree is returned as text:Tag pairs, so the
            // failing test shows what the tree held.
            if (node == null) return "tree=" + string.Join("|", Flatten(app.GetCurrentTreeView().Nodes).Select(n => n.Text + ":" + n.Tag));
            // Selecting the node is what puts the profile's info object into the property grid.
            app.GetCurrentTreeView().SelectedNode = node;
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            // The editor is taken from the "Werte" property's descriptor, as the grid would use it
            // for the "…" button.
            PropertyDescriptor werte = TypeDescriptor.GetProperties(info)["Werte"];
            // in the editor: hour 3 up by one, hour 15 down by one (the sum stays 24), OK
            WhenShown<GanglinieForm>(form =>
            {
                // The editor works on a copy of its rows in dsGaitSeries. Changes there reach the
                // inventory only through OK.
                var elements = Get<Evdania.Kosim.Data.GaitSeries.GaitSeries>(form, "dsGaitSeries").GanglinieElement;
                // If the values were 1 at hour 3 and 1 at hour 15, they become 2 and 0, which the
                // test expects as 3:2 and 15:0.
                elements.Single(r => r.X == 3).Y += 1;
                elements.Single(r => r.X == 15).Y -= 1;
                Get<Button>(form, "btnOk").PerformClick();
            });
            ((UITypeEditor)werte.GetEditor(typeof(UITypeEditor))).EditValue(new EditorService(), new EditorService(), werte.GetValue(info));
            // Read back from the project's inventory after OK, ordered by hour index, to show what
            // the editor saved.
            var values = Inventory.PGanglinieElement.Where(r => r.IDPGanglinie == id).OrderBy(r => r.KIndex).Select(r => r.KIndex + ":" + r.Wert);
            return "info=" + info.GetType().Name + "\nwerte=" + string.Join(",", values);
        }

        /// <summary>
        /// Flattens in pre-order: each node comes before its children, and then come its following
        /// siblings with theirs.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));

        [Fact]
        public void DailyProfileIsEditedInItsEditorAndSaved()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(EditDailyProfile), home.Path);
                Assert.Contains("info=PGanglinieInfo", result);
                Assert.Contains("3:2", result);
                Assert.Contains("15:0", result);
            }
        }

        public static string Reports(MainForm app, string folder)
        {
            // a project whose result file (.klsb) lies beside it, as a run leaves it
            string project = Path.Combine(folder, "ergebnis.kdtb");
            // The project is stored and opened again so that it has a path; GetFileName then gives
            // the result-file name beside it.
            app.fileNew();
            app.GetCurrentKosimProject().Store(Formattyp.BIN, project);
            app.OpenFile(project);
            // Reads the CSV result fixture of the folder into a ProcessManager bound to the open
            // project's inventory.
            var result = new ProcessManager(ref KosimProject.inventoryManager) { Format = ProcessManager.Formattyp.CSV, Filename = Path.Combine(folder, "ergebnis.ktsc") };
            result.Read();
            // Written again as a final binary file under the project's result-file name, which the
            // report assistant reads.
            result.Format = ProcessManager.Formattyp.BINfinal;
            result.Filename = KosimProject.GetFileName(FileTypeKind.Prozess_Binaer);
            result.Write();
            // the report assistant: the run and the result's elements it read, all reports of the preset ticked, "Anzeigen" writes the PDF, then close
            string seen = "";
            // Runs on the UI thread while Berichtsassistent is blocked, so "seen" is already set
            // when that call returns.
            WhenShown<PDFBerichteForm>(form =>
            {
                // Records the number of runs in the combo box and the element names from the
                // form's own manager, so the assertion shows what the assistant read from the
                // file.
                seen = "runs=" + Get<ComboBox>(form, "cbBoxRechenlauf").Items.Count + " elements=" + string.Join(",", Get<ProcessManager>(form, "manager").dsKosimProcess.KosimSystem.Select(r => r.Bezeichnung));
                Get<Button>(form, "btnMarkAll").PerformClick();
                // "Anzeigen" writes the PDF of all ticked reports; Close then ends the modal
                // assistant.
                Get<Button>(form, "btnView").PerformClick();
                Get<Button>(form, "btnClose").PerformClick();
            });
            app.Berichtsassistent();
            // The HTML report goes into a folder named after the project, "ergebnis-HTML".
            KosimProject.CreateProzessHtml();
            string html = Path.Combine(folder, "ergebnis-HTML");
            // Waits up to 300 × 100 ms = 30 s and stops as soon as an index.html exists anywhere
            // below that folder.
            for (int i = 0; i < 300 && !(Directory.Exists(html) && Directory.GetFiles(html, "index.html", SearchOption.AllDirectories).Any()); i++) System.Threading.Thread.Sleep(100);
            string pdf = KosimProject.GetFileName(FileTypeKind.Prozess_PDF);
            // A PDF file starts with "%PDF-", so its first five characters show whether a PDF was
            // written.
            return string.Join("\n", seen, "pdf=" + (File.Exists(pdf) ? File.ReadAllText(pdf).Substring(0, 5) : "none"),
                "html=" + Directory.GetFiles(folder, "index.html", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void ReportAssistantWritesPdfAndHtmlFromAResultFile()
        {
            using (var folder = new TestFolder("process"))
            {
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(Reports), folder.Path, folder.Path);
                // Elements are listed in the order of the result's KosimSystem table.
                Assert.Contains("runs=1 elements=Mulde1,Flaeche1,Flaeche2\npdf=%PDF-", result);
                // A count of 0 would mean no index.html exists anywhere in the folder.
                Assert.DoesNotContain("html=0", result);
            }
        }

        public static string ReportPageOffset(MainForm app, string folder)
        {
            // the last session numbered the pages from 5; the assistant opens again and is closed without a change
            app.fileNew();
            // Only the manager's inventory binding and read data are needed here; no result file
            // is written.
            var manager = new ProcessManager(ref KosimProject.inventoryManager) { Format = ProcessManager.Formattyp.CSV, Filename = Path.Combine(folder, "ergebnis.ktsc") };
            manager.Read();
            // The user's stored report-assistant settings; they are changed before the form is
            // built so that the form meets them as a past session left them.
            var stored = app.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent;
            stored.SiteCount = true;
            stored.SiteOffset = 5;
            string shown;
            using (var form = new PDFBerichteForm(ref manager, Simulationstyp.KOSIM_NACHWEIS))
            {
                // Shown modeless and pumped once with DoEvents, so the form loads and fills its
                // fields while this job keeps control.
                form.Show(app);
                Application.DoEvents();
                shown = Get<TextBox>(form, "txtBoxSeitenzahl").Text;
                Get<Button>(form, "btnClose").PerformClick();
            }
            // Both values must stay 5: opening shows the stored offset, and closing without a
            // change must not overwrite it.
            return "shown=" + shown + " stored=" + stored.SiteOffset;
        }

        [Fact]
        public void ReportAssistantKeepsThePageOffsetOfTheLastSession()
        {
            using (var folder = new TestFolder("process"))
            {
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(ReportPageOffset), folder.Path, folder.Path);
                Assert.Contains("shown=5 stored=5", result);
            }
        }

        public static string Help(MainForm app, string argument)
        {
            // ? > Hilfe: the help file can't open here; KosimHelp keeps the reason and the program goes on
            ((ToolStripMenuItem)app.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Last().DropDownItems[0]).PerformClick();
            // Reads KosimHelp's private static field that holds the message kept from opening
            // help.
            return "error=" + typeof(KosimHelp).GetField("exceptionMessage", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)
                + "\nforms=" + Application.OpenForms.Count;
        }

        [Fact]
        public void HelpAskedForEndsInItsOwnErrorPath()
        {
            using (var home = new TestFolder())
            {
                // The assertion expects an empty message and only the main window open.
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(Help), home.Path);
                // no help window and nothing thrown at the caller; the help file is named (KosimHelp.Init at the start)
                Assert.Contains("error=\nforms=1\n", result);
            }
        }

        public static string Simulation(MainForm app, string folder)
        {
            // The project is stored under lauf.kdtb, so its input file lauf.kstx and any .klog log
            // land in the same folder.
            string project = Path.Combine(folder, "lauf.kdtb");
            app.fileNew();
            // A wastewater treatment plant node gives the network something to compute.
            KosimProject.KosimDoc.InsertKlaeranlage();
            app.GetCurrentKosimProject().Store(Formattyp.BIN, project);
            app.OpenFile(project);
            bool ok = app.Simulation();
            // Returns Simulation's result, whether the input file was written, and the text of
            // every log file joined with |.
            return "ok=" + ok + "\ninput=" + File.Exists(Path.Combine(folder, "lauf.kstx")) + "\nlog=" + string.Join("|", Directory.GetFiles(folder, "*.klog").Select(File.ReadAllText));
        }

        [Fact]
        public void SimulationEndsInTheEngineStandInsRefusal()
        {
            using (var folder = new TestFolder())
            {
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(Simulation), folder.Path, folder.Path);
                Assert.Contains("ok=False", result);
                // Contains looks through the whole returned text, so the refusal may show up in a
                // log or in the messages.
                Assert.Contains("SimulationsNichtAusfuehrbar", result);
            }
        }

        public static string DemoLimits(MainForm app, string argument)
        {
            app.fileNew();
            KosimProject.KosimDoc.InsertMWB();
            // Single requires exactly one combined-sewer structure in the new project.
            MischwasserbauwerkNode mwb = KosimProject.KosimDoc.OfType<MischwasserbauwerkNode>().Single();
            // the node's "Längsschnitt" menu item, and the sedimentation of its pollutant parameters
            typeof(KosimNode).GetMethod("SetLaengsschnittMenuItem_Click", All).Invoke(mwb, new object[] { null, EventArgs.Empty });
            // Selecting the node makes the property grid show its info object, whose
            // "Absetzwirkung" value the form needs.
            app.GetCurrentNachweisView().Selection.Select(mwb);
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            var absetzwirkung = (StoffparameterSonderbauwerkDescription)TypeDescriptor.GetProperties(info)["Absetzwirkung"].GetValue(info);
            // Computes the sedimentation for the OKanalisation norm, the second action the demo
            // mode is expected to refuse.
            using (var form = new FormStoffparameterSonderbauwerk(absetzwirkung))
                form.AbsetwirkungBerechnen(Norm.OKanalisation);
            // Returns nothing of its own; any "DemoBemessung" lines the test counts come from what
            // KosimRun adds to the returned text.
            return "";
        }

        [Fact]
        public void DemoModeRefusesTheLongitudinalSectionAndTheSedimentation()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(DemoLimits), home.Path);
                // Exactly two lines, one for each refused action.
                Assert.Equal(2, result.Split('\n').Count(l => l == "DemoBemessung"));
            }
        }

        public static string NamesOfThisVersion(MainForm app, string file)
        {
            // the link menu's "Transportstrecke" on a transport section of a version-6 import, after "Haltung"
            ImportKosim6(app, file);
            // The first link of type Transportstrecke from the version-6 import.
            TransportLink link = KosimProject.KosimDoc.OfType<TransportLink>().First(l => l.LinkType == TransporttypKind.Transportstrecke);
            app.GetCurrentNachweisView().Selection.Select(link);
            // Switching the link to Haltung and then back checks that the way back stores the name
            // of this version.
            link.Haltung_Command(null, EventArgs.Empty);
            link.Transportstrecke_Command(null, EventArgs.Empty);
            string text = "transporttyp=" + Transport.Get(ref KosimProject.inventoryManager, link.UserFlags).transporttyp;
            // the removal performance ("…") of a new rain water treatment
            KosimProject.KosimDoc.InsertRWB();
            app.GetCurrentNachweisView().Selection.Select(KosimProject.KosimDoc.OfType<RegenwasserbehandlungNode>().Single());
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            var abbauleistung = (StoffparameterSonderbauwerkDescription)TypeDescriptor.GetProperties(info)["Abbauleistung"].GetValue(info);
            using (var form = new FormStoffparameterSonderbauwerk(abbauleistung))
            {
                var grid = Get<C1.Win.C1TrueDBGrid.C1TrueDBGrid>(form, "tableSSD");
                // The first column's caption is trimmed before it is compared; the second is
                // compared as it stands.
                return text + "\ntitle=" + form.Text + " columns=" + grid.Columns[0].Caption.Trim() + "|" + grid.Columns[1].Caption;
            }
        }

        [Fact]
        public void LinkTypeAndRemovalPerformanceUseTheNamesOfThisVersion()
        {
            using (var folder = new TestFolder("import"))
            {
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(NamesOfThisVersion), folder.Path, folder.File("netz.rdt"));
                // Both the title and the second column read Abbauleistung, after the name of the
                // property that was opened.
                Assert.Contains("transporttyp=1\ntitle=Abbauleistung columns=Stoffgroesse|Abbauleistung Prozent\n", result);
            }
        }

        public static string FirstOpenOfTheSedimentation(MainForm app, string argument)
        {
            // a combined-sewer structure whose project holds no sedimentation set for it, its "…" opened twice
            app.fileNew();
            KosimProject.KosimDoc.InsertMWB();
            app.GetCurrentNachweisView().Selection.Select(KosimProject.KosimDoc.OfType<MischwasserbauwerkNode>().Single());
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            var absetzwirkung = (StoffparameterSonderbauwerkDescription)TypeDescriptor.GetProperties(info)["Absetzwirkung"].GetValue(info);
            // The set is deleted first, so the form's first opening meets a structure that has
            // none.
            StoffparameterSBW.Delete(ref KosimProject.inventoryManager, absetzwirkung.IDBasiselement, TypStoffparameterSonderbauwerkKind.Absetzwirkung);
            string text = "";
            // Opened twice: the second opening shows whether the first one stored a set or only
            // showed one.
            for (int i = 0; i < 2; i++)
                using (var form = new FormStoffparameterSonderbauwerk(absetzwirkung))
                    text += "title=" + form.Text + " rows=" + Get<System.Data.DataTable>(form, "workTable").Rows.Count + "\n";
            // Lists the typk of every set stored for this structure; a single value means the two
            // openings kept one set between them.
            return text + "kinds=" + string.Join(",", Inventory.StoffparameterSBW.Where(s => s.IDObjekt == absetzwirkung.IDBasiselement).Select(s => s.typk));
        }

        [Fact]
        public void FirstOpenCreatesTheSetOfItsKindAndShowsIt()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(FirstOpenOfTheSedimentation), home.Path);
                // Both openings show 5 rows, and "kinds=0" followed by the newline means exactly
                // one set was stored.
                Assert.StartsWith("title=Absetzwirkung rows=5\ntitle=Absetzwirkung rows=5\nkinds=0\n", result);
            }
        }

        public static string Sensitivity(MainForm app, string folder)
        {
            // a project whose sensitivity result (.klsb) lies beside it, then the mode's view
            string project = Path.Combine(folder, "sens.kdtb");
            app.fileNew();
            app.GetCurrentKosimProject().Store(Formattyp.BIN, project);
            app.OpenFile(project);
            var result = new ProcessManager(ref KosimProject.inventoryManager) { simtype = Simulationstyp.KOSIM_SENSITIVITAET };
            // The fixture's XML is read straight into the manager's data set, without going
            // through its Read.
            result.dsKosimProcess.ReadXml(Path.Combine(folder, "sensitivitaet.xml"));
            // the engine's records carry every field (0 or "" where the fixture gives none), and the run count
            foreach (System.Data.DataTable t in result.dsKosimProcess.Tables)
                foreach (System.Data.DataRow r in t.Rows)
                    foreach (System.Data.DataColumn c in t.Columns.Cast<System.Data.DataColumn>().Where(c => r.IsNull(c)))
                        r[c] = c.DataType == typeof(string) ? "" : Activator.CreateInstance(c.DataType);
            // Three runs are expected to match the three rows that the VQue check expects below.
            result.SetRechenlaufanzahl(Simulationstyp.KOSIM_SENSITIVITAET, 3);
            result.Format = ProcessManager.Formattyp.BINfinal;
            result.Filename = KosimProject.GetFileName(FileTypeKind.Prozess_Binaer);
            // Written under the project's result-file name, where the sensitivity view looks for
            // it.
            result.Write();
            // Modus > Sensitivitaet
            MenuItem(app, "Modus", "Sensitivitaet").PerformClick();
            var view = app.GetCurrentKosimProject().SensitivitaetView;
            string text = "form=" + string.Join(",", view.Controls.Cast<Control>().Select(c => c.GetType().Name)) + "\n";
            // the result tree, then the basin's overflow volume over the varied volume, as the user picks it
            var tree = (TreeView)view.Controls.Find("tV_Auswahl", true).Single();
            // Lists each top node with the texts of its direct children.
            foreach (TreeNode n in tree.Nodes)
                text += n.Text + ": " + string.Join(", ", n.Nodes.Cast<TreeNode>().Select(k => k.Text)) + "\n";
            // Under the first top node it takes the basin "RÜB 1", then its "VQue" entry, as the
            // user would pick it.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "RÜB 1").Nodes.Cast<TreeNode>().Single(n => n.Text == "VQue");
            // Lets the selection handler run, so the grid gets its table before it is read.
            Application.DoEvents();
            var table = (System.Data.DataTable)((DataGridView)view.Controls.Find("dGV_2D", true).Single()).DataSource;
            // Each row is read as the varied value and the result, for example 100:5000.
            return text + "VQue=" + string.Join(" ", table.Rows.Cast<System.Data.DataRow>().Select(r => r[0] + ":" + r[1]));
        }

        [Fact]
        public void SensitivityViewShowsTheResultOfTheProject()
        {
            using (var folder = new TestFolder("sensitivity"))
            {
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(Sensitivity), folder.Path, folder.Path);
                Assert.Contains("form=FormSensitivitaet\n", result);
                Assert.Contains(": Summe - Mischwasserbauwerke, RÜB 1\n", result);
                // Three rows, one per run set through SetRechenlaufanzahl.
                Assert.Contains("\nVQue=100:5000 150:4200 200:3600\n", result);
            }
        }

        public static string SensitivityToolbars(MainForm app, string folder)
        {
            // Builds the same project and view as Sensitivity; that job's text is not needed here.
            Sensitivity(app, folder);
            // each button of both toolbars: the control at its middle, and what it shows
            Form form = app.GetCurrentKosimProject().SensitivitaetView.Controls.OfType<Form>().Single();
            string text = "";
            // Find searches all child controls; Single requires exactly one control with each
            // name.
            foreach (ToolStrip strip in new[] { "tS_Main", "tS_3D" }.Select(n => (ToolStrip)form.Controls.Find(n, true).Single()))
                foreach (ToolStripItem item in strip.Items.Cast<ToolStripItem>().Where(i => !(i is ToolStripSeparator)))
                {
                    // The middle of the button in screen coordinates, so it can be converted into
                    // each control's client coordinates.
                    var middle = strip.PointToScreen(new System.Drawing.Point(item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2));
                    Control top = form;
                    // Descends from the form to the deepest visible control at that point; if it
                    // ends at the strip itself, nothing covers the button.
                    for (Control c; (c = top.GetChildAtPoint(top.PointToClient(middle), GetChildAtPointSkip.Invisible)) != null;) top = c;
                    bool named = item.DisplayStyle != ToolStripItemDisplayStyle.Image && item.Text != "";
                    // An image one pixel wide or less counts as no picture.
                    bool pictured = item.DisplayStyle != ToolStripItemDisplayStyle.Text && item.Image != null && item.Image.Width > 1;
                    // Each line holds the item's text, the name of any control covering the
                    // button, and "blank" if it shows neither text nor picture.
                    text += item.Text + (top == strip ? "" : " under " + top.Name) + (named || pictured ? "" : " blank") + "\n";
                }
            return text;
        }

        [Fact]
        public void SensitivityToolbarsCanBeClickedAndRead()
        {
            using (var folder = new TestFolder("sensitivity"))
            {
                string result = KosimRun.Run(typeof(PartsJobsTests), nameof(SensitivityToolbars), folder.Path, folder.Path);
                // The start of the expected text has no "under" or "blank", so each of these
                // buttons is uncovered and shows something.
                Assert.StartsWith("Grafik\nTabelle\nIn die Zwischenablage kopieren\nGitter\nZonenfarben\nZonenunterteilungen\nKonturlinie\n", result);
            }
        }
    }
}

/*
 * Each public static string method is a job that KosimRun.Run starts inside the main program,
 * passing the MainForm and an argument string, and the paired [Fact] checks the text the job
 * returns, mostly "key=value" lines joined with "\n". The helpers NewSystem and Link build a small
 * linked network through the document and the view, and Inventory and Name read the static
 * KosimProject.inventoryManager, which is replaced by fileNew and OpenFile. Some facts run two
 * jobs one after the other with the same home folder, so what the first run saves (a project file,
 * the user profile) is what the second run finds. Several asserts match text that a job does not
 * return itself, so they check the rest of KosimRun's output, such as messages the program showed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.View;
using Evdania.Kosim.View.Licence;
using Evdania.Kosim.View.Node;
using Northwoods.Go;
using Xunit;

namespace Evdania.Tests.View
{
    /// <summary>
    /// The main program (016) as Program starts it, without a licence (demo mode): each test drives one job through
    /// the main window, its project and managers (KosimRun). Needs a display (xvfb-run -a).
    /// </summary>
    public class ViewTests
    {
        /// <summary>
        /// Read afresh on each use, so after fileNew or OpenFile it gives the dataset of the
        /// project open at that moment, not one captured earlier.
        /// </summary>
        private static KosimInventory Inventory => KosimProject.inventoryManager.dsKosimInventory;

        /// <summary>
        /// The stored designation of the inventory element with this id; passing the static manager
        /// by ref means this always reads the current project.
        /// </summary>
        private static string Name(int id) => KosimSystem.GetBezeichnung(ref KosimProject.inventoryManager, id);

        /// <summary>A new project with a catchment draining to a manhole and on to the treatment plant, linked as the link tool does.</summary>
        private static (GebietNode, SchachtNode, KlaeranlageNode) NewSystem(MainForm app)
        {
            // Starting from a new project leaves the document with just the three inserted nodes,
            // which the Single calls below need: a second node of any of these kinds would make
            // them throw.
            app.fileNew();
            KosimDoc doc = KosimProject.KosimDoc;
            doc.InsertGebiet();
            doc.InsertSchacht();
            doc.InsertKlaeranlage();
            var nodes = (doc.OfType<GebietNode>().Single(), doc.OfType<SchachtNode>().Single(), doc.OfType<KlaeranlageNode>().Single());
            // Catchment to manhole first, then manhole to plant, so the Transport rows are created
            // in that order.
            Link(app.GetCurrentNachweisView(), nodes.Item1, nodes.Item2);
            Link(app.GetCurrentNachweisView(), nodes.Item2, nodes.Item3);
            return nodes;
        }

        /// <summary>
        /// Connects two nodes the way the link tool does: a link of the view's own link class, from
        /// the first port of the source that accepts an outgoing link to the first port of the
        /// target that accepts an incoming one, added inside a transaction. First throws if a node
        /// has no such port.
        /// </summary>
        internal static void Link(GoView view, KosimNode from, KosimNode to)
        {
            // The cast throws if the view's NewLinkClass is not a TransportLink type.
            var link = (TransportLink)Activator.CreateInstance(view.NewLinkClass);
            view.StartTransaction();
            link.FromPort = from.Ports.Cast<object>().OfType<GoPort>().First(p => p.CanLinkFrom());
            link.ToPort = to.Ports.Cast<object>().OfType<GoPort>().First(p => p.CanLinkTo());
            view.Document.Add(link);
            view.FinishTransaction("New Link");
        }

        /// <summary>
        /// Reports the licence state, the window title and whether the Nachweis view is showing.
        /// </summary>
        public static string Demo(MainForm app, string argument) =>
            string.Join("\n", "demo=" + LizenzManager.Instance.IsDemo, "title=" + app.Text, "nachweis=" + app.GetCurrentNachweisView().Visible);

        [Fact]
        public void WindowOpensInDemoModeWithoutLicence()
        {
            using (var home = new TestFolder())
            {
                // Assert.Contains searches the whole output, so the two resource keys below pass
                // whether they appear in the title or among the messages the start showed.
                string result = KosimRun.Run(typeof(ViewTests), nameof(Demo), home.Path);
                Assert.Contains("demo=True", result);
                Assert.Contains("HinweisZurDemoversion", result);
                Assert.Contains("nachweis=True", result);
                Assert.Contains("NeuInstallationErforderlich", result);
            }
        }

        /// <summary>
        /// Counts what fileNew alone puts into the project: the base-data rows, the substance rows
        /// and the top-level tree nodes.
        /// </summary>
        public static string NewProject(MainForm app, string argument)
        {
            app.fileNew();
            return string.Join("\n", "inProject=" + app.GetCurrentKosimProject().InProject, "grunddaten=" + Inventory.Simulationsgrunddaten.Count,
                "stoffe=" + Inventory.Stoffgroessen.Count, "tree=" + app.GetCurrentTreeView().Nodes.Count);
        }

        [Fact]
        public void NewProjectStartsFromTheDefaults()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(ViewTests), nameof(NewProject), home.Path);
                Assert.Contains("inProject=True", result);
                // A count has no leading zero, so the text "stoffe=0" or "tree=0" can appear only
                // when that count is zero; these two asserts therefore just require at least one
                // entry.
                Assert.Contains("grunddaten=1", result);
                Assert.DoesNotContain("stoffe=0", result);
                Assert.DoesNotContain("tree=0", result);
            }
        }

        /// <summary>
        /// Calls every public parameterless KosimDoc method whose name starts with Insert, except
        /// InsertComment, then links catchment, manhole and plant in a chain. The result holds the
        /// node count, the number of distinct typk values, the IDZiel of each Transport row in
        /// table order, and the ids the two links should target.
        /// </summary>
        public static string InsertAndLink(MainForm app, string argument)
        {
            app.fileNew();
            KosimDoc doc = KosimProject.KosimDoc;
            foreach (MethodInfo insert in typeof(KosimDoc).GetMethods().Where(m => m.Name.StartsWith("Insert") && m.Name != "InsertComment" && m.GetParameters().Length == 0))
                insert.Invoke(doc, null);
            // Single requires that the insert methods made exactly one node of each of these three
            // kinds.
            var (gebiet, schacht, klaeranlage) = (doc.OfType<GebietNode>().Single(), doc.OfType<SchachtNode>().Single(), doc.OfType<KlaeranlageNode>().Single());
            Link(app.GetCurrentNachweisView(), gebiet, schacht);
            Link(app.GetCurrentNachweisView(), schacht, klaeranlage);
            return string.Join("\n", "nodes=" + doc.OfType<KosimNode>().Count(),
                "types=" + Inventory.KosimSystem.Select(r => r.typk).Distinct().Count(),
                "links=" + string.Join(",", Inventory.Transport.Select(r => r.IDZiel)),
                "expected=" + schacht.UserFlags + "," + klaeranlage.UserFlags);
        }

        [Fact]
        public void ElementsOfEachKindAreInsertedAndLinked()
        {
            using (var home = new TestFolder())
            {
                string[] lines = KosimRun.Run(typeof(ViewTests), nameof(InsertAndLink), home.Path).Split('\n');
                // Fifteen nodes are expected from the insert methods; the array form of Contains
                // needs a whole line equal to this text.
                Assert.Contains("nodes=15", lines);
                // Substring(6) drops "types="; the system table may hold more distinct kinds than
                // there are nodes, hence at least, not exactly.
                Assert.True(int.Parse(lines.Single(l => l.StartsWith("types=")).Substring(6)) >= 15);
                // Comparing the two lists checks that the Transport table holds exactly two rows,
                // in link order, whose targets are the manhole and then the plant; for ids 5 and 7
                // both sides read "5,7". Substring(9) and Substring(6) cut "expected=" and
                // "links=".
                Assert.Equal(lines.Single(l => l.StartsWith("expected=")).Substring(9), lines.Single(l => l.StartsWith("links=")).Substring(6));
            }
        }

        /// <summary>
        /// Turns the manhole away from its current direction, copies it as a drop from the tree
        /// does, and reports how many manholes exist and the source's direction afterwards.
        /// </summary>
        public static string CopyTurnedNode(MainForm app, string argument)
        {
            var (gebiet, schacht, klaeranlage) = NewSystem(app);
            // The chosen direction always differs from the current one: Left becomes Right, and
            // any other value becomes Left.
            PositionKind turned = schacht.NodeDirection == PositionKind.Left ? PositionKind.Right : PositionKind.Left;
            schacht.NodeDirection = turned;
            // as a node dropped onto the view is added (NachweisView.DoExternalDrop)
            GoView view = app.GetCurrentNachweisView();
            view.StartTransaction();
            view.Document.AddCopy(schacht, new System.Drawing.PointF(200, 200));
            view.FinishTransaction("Insert from TreeView");
            return string.Join("\n", "nodes=" + KosimProject.KosimDoc.OfType<SchachtNode>().Count(), "turned=" + turned, "source=" + schacht.NodeDirection);
        }

        [Fact]
        public void CopyingANodeLeavesTheSourceDirection()
        {
            using (var home = new TestFolder())
            {
                string[] lines = KosimRun.Run(typeof(ViewTests), nameof(CopyTurnedNode), home.Path).Split('\n');
                Assert.Contains("nodes=2", lines);
                // Both prefixes, "turned=" and "source=", are seven characters long, so
                // Substring(7) leaves just the direction names to compare.
                Assert.Equal(lines.Single(l => l.StartsWith("turned=")).Substring(7), lines.Single(l => l.StartsWith("source=")).Substring(7));
            }
        }

        /// <summary>
        /// Links the treatment node's basin-overflow port to a manhole by hand, reads both overflow
        /// targets of the treatment row, removes the link and reads them again.
        /// </summary>
        public static string RemoveTreatmentOverflowLink(MainForm app, string argument)
        {
            app.fileNew();
            KosimDoc doc = KosimProject.KosimDoc;
            doc.InsertRWB();
            doc.InsertSchacht();
            var (rwb, schacht) = (doc.OfType<RegenwasserbehandlungNode>().Single(), doc.OfType<SchachtNode>().Single());
            GoView view = app.GetCurrentNachweisView();
            var link = (TransportLink)Activator.CreateInstance(view.NewLinkClass);
            view.StartTransaction();
            // First takes the port whose kind is Beckenueberlauf, so the link starts at the basin
            // overflow and not at another port of the node.
            link.FromPort = rwb.Ports.Cast<object>().OfType<RegenwasserbehandlungNodePort>()
                .First(p => p.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Beckenueberlauf);
            link.ToPort = schacht.Ports.Cast<object>().OfType<GoPort>().First(p => p.CanLinkTo());
            view.Document.Add(link);
            view.FinishTransaction("New Link");
            // The row object is fetched once; the second reading further down sees whatever
            // removing the link wrote into that same row.
            var row = Regenwasserbehandlung.Get(ref KosimProject.inventoryManager, rwb.UserFlags);
            string linked = row.IDBeckenueberlauf + "," + row.IDKlaerueberlauf;
            view.Document.Remove(link);
            return string.Join("\n", "linked=" + linked, "removed=" + row.IDBeckenueberlauf + "," + row.IDKlaerueberlauf);
        }

        [Fact]
        public void RemovedOverflowLinkClearsBothOverflowTargets()
        {
            using (var home = new TestFolder())
            {
                string[] lines = KosimRun.Run(typeof(ViewTests), nameof(RemoveTreatmentOverflowLink), home.Path).Split('\n');
                // The targets must not both be zero while linked, and both must be zero after the
                // link is gone.
                Assert.DoesNotContain("linked=0,0", lines);
                Assert.Contains("removed=0,0", lines);
            }
        }

        /// <summary>
        /// Renames the manhole twice: first through the property grid's info object, then by
        /// writing a cell of the SyncManager's table the way its editor does. It reports the grid
        /// object's type, the name after each edit, the project's modified flag, the table's data
        /// table, what the grid shows and the text of the node's labels.
        /// </summary>
        public static string EditProperties(MainForm app, string argument)
        {
            var (gebiet, schacht, klaeranlage) = NewSystem(app);
            app.GetCurrentNachweisView().Selection.Select(schacht);
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            TypeDescriptor.GetProperties(info)["Bezeichnung"].SetValue(info, "S-Test");
            string fromGrid = Name(schacht.UserFlags);

            // the table shows the selected element's row; a cell is written as the grid's editor writes it
            var table = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)typeof(SyncManager).GetField("myTable", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(app.GetCurrentSyncManager());
            // FindIndex returns -1 when no column is bound to Bezeichnung; that value would then
            // be passed on to WriteCell.
            int column = table.Columns.Cast<C1.Win.C1TrueDBGrid.C1DataColumn>().ToList().FindIndex(c => c.DataField == "Bezeichnung");
            typeof(C1.Win.C1TrueDBGrid.C1TrueDBGrid).GetMethod("WriteCell", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(table, new object[] { table.Row, column, "S-Tabelle" });
            // The grid's SelectedObject is read again here instead of reusing info, so the check
            // holds even if the grid was given a new info object after the table edit.
            object shown = TypeDescriptor.GetProperties(app.GetCurrentPropertyGrid().SelectedObject)["Bezeichnung"].GetValue(app.GetCurrentPropertyGrid().SelectedObject);
            return string.Join("\n", "grid=" + info.GetType().Name, "name=" + fromGrid, "modified=" + app.GetCurrentKosimProject().IsModified,
                "table=" + ((System.Data.DataView)table.DataSource).Table.TableName, "fromTable=" + Name(schacht.UserFlags), "shown=" + shown,
                "label=" + string.Join("|", schacht.Cast<GoObject>().OfType<GoText>().Select(t => t.Text)));
        }

        [Fact]
        public void PropertyEditedInTheGridOrTheTableChangesTheElement()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(ViewTests), nameof(EditProperties), home.Path);
                Assert.Contains("grid=SchachtNodeInfo", result);
                Assert.Contains("name=S-Test", result);
                Assert.Contains("modified=True", result);
                Assert.Contains("table=Schacht", result);
                Assert.Contains("fromTable=S-Tabelle", result);
                Assert.Contains("shown=S-Tabelle", result);
                Assert.Contains("S-Tabelle", result.Split('\n').Single(l => l.StartsWith("label=")));
            }
        }

        /// <summary>
        /// Clears the stored name of a new area, then enters a single space in the grid; the result
        /// shows whether the stored name is left empty.
        /// </summary>
        public static string BlankAreaName(MainForm app, string argument)
        {
            // a new area whose stored name is still empty; the user clears the name in the grid
            app.fileNew();
            KosimProject.KosimDoc.InsertFlaeche();
            FlaecheNode flaeche = KosimProject.KosimDoc.OfType<FlaecheNode>().Single();
            Inventory.Flaeche.Single(r => r.id == flaeche.UserFlags).Bezeichnung = "";
            app.GetCurrentNachweisView().Selection.Select(flaeche);
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            TypeDescriptor.GetProperties(info)["Bezeichnung"].SetValue(info, " ");
            // The brackets make an empty name ("[]") distinguishable from one holding a space ("[
            // ]").
            return string.Join("\n", "grid=" + info.GetType().Name, "name=[" + Inventory.Flaeche.Single(r => r.id == flaeche.UserFlags).Bezeichnung + "]");
        }

        [Fact]
        public void BlankNameOfAnAreaWithoutNameKeepsTheStoredName()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(ViewTests), nameof(BlankAreaName), home.Path);
                Assert.Contains("grid=FlaecheNodeInfo", result);
                Assert.Contains("name=[]", result);
            }
        }

        /// <summary>
        /// Switches the plant to GESIM mode and resets the modified flag, so a true flag at the end
        /// can only come from the nitrification edit that follows.
        /// </summary>
        public static string PlantNitrificationEdited(MainForm app, string argument)
        {
            // the treatment plant in GESIM mode, the project saved (not modified); then only nitrification is switched on in the grid
            var (gebiet, schacht, klaeranlage) = NewSystem(app);
            app.GetCurrentNachweisView().Selection.Select(klaeranlage);
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            TypeDescriptor.GetProperties(info)["Modus"].SetValue(info, KlaeranlagenmodusKind.GESIM);
            app.GetCurrentKosimProject().IsModified = false;
            TypeDescriptor.GetProperties(info)["NitrifikationVorhanden"].SetValue(info, true);
            return string.Join("\n", "grid=" + info.GetType().Name, "modified=" + app.GetCurrentKosimProject().IsModified);
        }

        [Fact]
        public void NitrificationSwitchedOnMarksTheProjectModified()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(ViewTests), nameof(PlantNitrificationEdited), home.Path);
                Assert.Contains("grid=KlaeranlageNodeInfo", result);
                Assert.Contains("modified=True", result);
            }
        }

        /// <summary>
        /// Makes two rain gauges, selects the first in the grid and gives it a new station whose
        /// time step the check refuses. The text is captured right after that refused attempt, so
        /// the station later accepted is not part of what the test checks.
        /// </summary>
        public static string RainGaugeStation(MainForm app, string argument)
        {
            app.fileNew();
            int id = Regenschreiber.Create(ref KosimProject.inventoryManager, "R1", "regen1");
            Regenschreiber.Create(ref KosimProject.inventoryManager, "R2", "regen2");
            // The info object is built directly and placed in the grid, without selecting anything
            // in the tree or the view.
            var info = new RegenschreiberInfo(id, new TreeNode("R1"));
            app.GetCurrentPropertyGrid().SelectedObject = info;
            // a station with a time step other than that of the project's other rain gauge: the check refuses it
            var station = new RegenstationInfo();
            station.SetStation("R3");
            station.SetPfad("regen3");
            station.SetIntervallbreite(10);
            TypeDescriptor.GetProperties(info)["Regenstation"].SetValue(info, station);
            KosimInventory.RegenschreiberRow row = Regenschreiber.Get(ref KosimProject.inventoryManager, id);
            string text = "row=" + row.Stationsname + "," + row.Pfad + "," + row.Intervallbreite + " shown=" + info.Regenstation.Stationsname;
            // the user then picks a station the check accepts, which ends the grid's error state
            station.SetIntervallbreite(5);
            TypeDescriptor.GetProperties(info)["Regenstation"].SetValue(info, station);
            return text;
        }

        [Fact]
        public void RainGaugeKeepsItsStationWhenTheCheckRefusesTheNewOne()
        {
            // The job's text ends without a newline, so the "\n" in the expected text is the
            // separator KosimRun adds after it, which stops the match from running on into a
            // longer value.
            using (var home = new TestFolder())
                Assert.Contains("row=R1,regen1,5 shown=R1\n", KosimRun.Run(typeof(ViewTests), nameof(RainGaugeStation), home.Path));
        }

        /// <summary>
        /// Selects the base-data entry in the tree, records which info object the grid then shows,
        /// selects the manhole in the view and records the grid object and the tree's selection
        /// again.
        /// </summary>
        public static string TreeSelection(MainForm app, string argument)
        {
            var (gebiet, schacht, klaeranlage) = NewSystem(app);
            TreeView tree = app.GetCurrentTreeView();
            // First throws if no tree node carries the Simulationsgrunddaten tag.
            TreeNode grunddaten = Flatten(tree.Nodes).First(n => Equals(n.Tag, TreeViewManager.TagContextMenue.SimulationsgrunddatenElement));
            tree.SelectedNode = grunddaten;
            // With nothing in the grid, the null-conditional operator leaves the name null, which
            // prints as an empty value after "tree=".
            string fromTree = app.GetCurrentPropertyGrid().SelectedObject?.GetType().Name;
            app.GetCurrentNachweisView().Selection.Select(schacht);
            return string.Join("\n", "tree=" + fromTree, "view=" + app.GetCurrentPropertyGrid().SelectedObject?.GetType().Name,
                "treeAfterView=" + (tree.SelectedNode == null ? "none" : tree.SelectedNode.Text));
        }

        /// <summary>
        /// All nodes in depth-first pre-order: each node comes before its descendants, so a root A
        /// with children B (holding C) and D yields A, B, C, D.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));

        [Fact]
        public void TreeAndViewSelectionFollowEachOther()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(ViewTests), nameof(TreeSelection), home.Path);
                Assert.Contains("tree=SimulationsgrunddatenInfo", result);
                Assert.Contains("view=SchachtNodeInfo", result);
                // "none" means that selecting in the view cleared the tree's selection.
                Assert.Contains("treeAfterView=none", result);
            }
        }

        /// <summary>
        /// Runs the global check on a project holding only an unlinked catchment and reads the
        /// error form: its error count, the rows of its message table and whether it is visible.
        /// </summary>
        public static string GlobalCheck(MainForm app, string argument)
        {
            app.fileNew();
            KosimProject.KosimDoc.InsertGebiet();
            app.GetCurrentKosimProject().CheckGlobal(false, CheckKind.Nachweis, false);
            FormErrorGlobal errors = KosimProject.FormErrorGlobal;
            return string.Join("\n", "fehler=" + errors.AnzahlFehler, "zeilen=" + errors.Meldungen.Rows.Count, "shown=" + errors.Visible,
                "text=" + string.Join("|", errors.Meldungen.Rows.Cast<System.Data.DataRow>().Select(r => r["Objektname"] + ":" + r["Meldung"])));
        }

        [Fact]
        public void GlobalCheckListsTheErrorsOfTheProject()
        {
            using (var home = new TestFolder())
            {
                string[] lines = KosimRun.Run(typeof(ViewTests), nameof(GlobalCheck), home.Path).Split('\n');
                Assert.Contains("shown=True", lines);
                Assert.NotEqual("fehler=0", lines.Single(l => l.StartsWith("fehler=")));
                // Both prefixes are seven characters long; the error count must equal the number
                // of message rows.
                Assert.Equal(lines.Single(l => l.StartsWith("fehler=")).Substring(7), lines.Single(l => l.StartsWith("zeilen=")).Substring(7));
            }
        }

        /// <summary>
        /// Builds a five-node chain, renames the first manhole, saves the project in the binary,
        /// XML and CSV formats, then reopens each file and describes its links. A link is written
        /// as "SourceType&gt;TargetType" when both of its ends agree with the inventory, and with
        /// "?" in place of "&gt;" when they do not.
        /// </summary>
        public static string SaveAndReopen(MainForm app, string folder)
        {
            // Gebiet -> Schacht -> Mischwasserbauwerk -> Klaeranlage -> Schacht: each kind a source and (but the Gebiet) a target
            app.fileNew();
            KosimDoc doc = KosimProject.KosimDoc;
            doc.InsertGebiet();
            doc.InsertSchacht();
            doc.InsertMWB();
            doc.InsertKlaeranlage();
            doc.InsertSchacht();
            KosimNode[] nodes = doc.OfType<KosimNode>().ToArray();
            // Links each node to the next in document order, giving four links from five nodes.
            for (int i = 1; i < nodes.Length; i++)
                Link(app.GetCurrentNachweisView(), nodes[i - 1], nodes[i]);
            // The rename must survive every format, and nodes[1].UserFlags is used again after
            // each reopen, so the element's id must be kept by saving and loading as well.
            app.GetCurrentNachweisView().Selection.Select(nodes[1]);
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            TypeDescriptor.GetProperties(info)["Bezeichnung"].SetValue(info, "S-Test");
            string result = "";
            foreach (Formattyp format in new[] { Formattyp.BIN, Formattyp.XML, Formattyp.CSV })
                app.GetCurrentKosimProject().Store(format, Path.Combine(folder, "projekt." + format));
            // Lists whatever files Store wrote under projekt.*, in name order; the test expects
            // one each with the extensions .kdtb, .kdtc and .kdtx.
            foreach (string file in Directory.GetFiles(folder, "projekt.*").OrderBy(f => f))
            {
                bool ok = app.OpenFile(file);
                // a link's ends: the port of the node whose target slot holds the link's id, the port of the node IDZiel names
                var links = KosimProject.KosimDoc.OfType<TransportLink>().Select(l => (l, from: l.FromPort?.Node as KosimNode, to: l.ToPort?.Node as KosimNode))
                    .Select(e => e.from?.GetType().Name + (e.from != null && e.from.TargetInfo.Any(t => t.id == e.l.UserFlags)
                        && e.to != null && e.to.UserFlags == Inventory.Transport.Single(r => r.id == e.l.UserFlags).IDZiel ? ">" : "?") + e.to?.GetType().Name);
                // Links are sorted ordinally, so the expected list is in alphabetical order and
                // not in chain order.
                result += Path.GetExtension(file) + " ok=" + ok + " schacht=" + Name(nodes[1].UserFlags)
                    + " nodes=" + KosimProject.KosimDoc.OfType<KosimNode>().Count() + " links=" + string.Join(",", links.OrderBy(l => l)) + "\n";
            }
            return result;
        }

        [Fact]
        public void ProjectSavedAsBinaryXmlAndCsvOpensAgain()
        {
            using (var folder = new TestFolder())
            {
                string[] lines = KosimRun.Run(typeof(ViewTests), nameof(SaveAndReopen), folder.Path, folder.Path).Split('\n');
                // The array form of Contains needs a line exactly equal to the expected text, so a
                // format that loses a node or a link, or gives a "?" end, fails here.
                foreach (string extension in new[] { ".kdtb", ".kdtc", ".kdtx" })
                    Assert.Contains(extension + " ok=True schacht=S-Test nodes=5 links=GebietNode>SchachtNode,"
                        + "KlaeranlageNode>SchachtNode,MischwasserbauwerkNode>KlaeranlageNode,SchachtNode>MischwasserbauwerkNode", lines);
            }
        }
            /// <summary>
            /// Gives the manhole the name that the first CSV row refers to, then runs the
            /// configuration dialog's bulk creation of catchments with connection objects. The
            /// second CSV row names "fehlt", an object that does not exist. The dialog is driven
            /// through its non-public text box, radio button and click handler, as a user would
            /// fill it in.
            /// </summary>
            public static string CsvBulkCreate(MainForm app, string folder)
        {
            var (gebiet, schacht, klaeranlage) = NewSystem(app);
            app.GetCurrentNachweisView().Selection.Select(schacht);
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            TypeDescriptor.GetProperties(info)["Bezeichnung"].SetValue(info, "S-Anschluss");
            string csv = Path.Combine(folder, "gebiete.csv");
            File.WriteAllText(csv, "G-Nord,S-Anschluss,600,300\nG-Sued,fehlt,600,300\n");
            using (var form = new Evdania.Kosim.View.DDHelper.FormConfigure(KosimProject.inventoryManager))
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
                ((TextBox)form.GetType().GetField("txtCsvDatei", all).GetValue(form)).Text = csv;
                ((RadioButton)form.GetType().GetField("rbGebieteMitAnschlObj", all).GetValue(form)).Checked = true;
                form.GetType().GetMethod("cmdExecute_Click", all).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            var nord = Inventory.Gebiet.FirstOrDefault(r => r.Bezeichnung == "G-Nord");
            // Left null when G-Nord was not created or its target Transport row is missing, and
            // anschluss then prints False.
            var ziel = nord == null ? null : Inventory.Transport.FirstOrDefault(r => r.id == nord.IDZiel);
            return string.Join("\n", "gebiete=" + string.Join(",", Inventory.Gebiet.Select(r => r.Bezeichnung).OrderBy(b => b)),
                "flaechen=" + string.Join(",", Inventory.Flaeche.Where(r => r.Bezeichnung.StartsWith("G-Nord")).Select(r => r.Bezeichnung).OrderBy(b => b)),
                "anschluss=" + (ziel != null && ziel.IDZiel == schacht.UserFlags));
        }

        [Fact]
        public void CatchmentsAndAreasAreCreatedFromACsvFile()
        {
            using (var folder = new TestFolder())
            {
                string result = KosimRun.Run(typeof(ViewTests), nameof(CsvBulkCreate), folder.Path, folder.Path);
                Assert.Contains("G-Nord", result.Split('\n').Single(l => l.StartsWith("gebiete=")));
                // Three areas named after the catchment, with suffixes _bef_1 to _bef_3, are
                // expected for the first row.
                Assert.Contains("flaechen=G-Nord_bef_1,G-Nord_bef_2,G-Nord_bef_3", result);
                Assert.Contains("anschluss=True", result);
                // This text is not among the job's keys, so it is matched in the rest of
                // KosimRun's output, the report for the CSV row whose object could not be found.
                Assert.Contains("Fehler vermerkt", result);
            }
        }

        /// <summary>
        /// Reads only the header of the given rain file and reports whether that worked, the
        /// station's short name and the time step.
        /// </summary>
        public static string RainFileHeader(MainForm app, string file)
        {
            var datei = new RegendateiMD(file);
            return "read=" + datei.ReadHeader(false) + " station=" + datei.Kurzbezeichnung + " intervall=" + datei.Intervallbreite;
        }

        /// <summary>A rain file (MD format) whose header carries ten comment lines, one more than the format counts.</summary>
        [Fact]
        public void RainFileWithMoreThanNineCommentLinesIsRead()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("1234n00.dat");
                // The padding puts each header field at a fixed column; a changed width moves
                // every field that follows it.
                var lines = new System.Collections.Generic.List<string>
                {
                    "12345" + new string(' ', 15) + "Station Test".PadRight(30) + "   0.000    0.000 GK     0.00",
                    "12345" + new string(' ', 15) + "    5 1000" + "01012000000000" + "01012000000000" + "   10    1" + "1/1000 mm",
                };
                // Each comment line has the same prefix and a fourteen-space gap as the data lines
                // use.
                for (int i = 1; i <= 10; i++)
                    lines.Add("12345" + new string(' ', 14) + "Kommentar " + i);
                lines.Add("12345" + "01012000000000" + "N");
                lines.Add("12345" + new string(' ', 14) + "E");
                File.WriteAllLines(file, lines);
                Assert.Contains("read=True station=12345 intervall=5\n", KosimRun.Run(typeof(ViewTests), nameof(RainFileHeader), folder.Path, file));
            }
        }

        /// <summary>
        /// Fills in the options dialog as a user would: selects the company-data page and sets
        /// Buero1, selects the general page and sets CountMRU to 7, then presses OK. It then saves
        /// and reopens a new project so the file is added to the recent files.
        /// </summary>
        public static string SetProfile(MainForm app, string file)
        {
            // the options dialog as the user fills it: choose a page in its tree, edit in its grid, OK
            using (var options = new OptionsForm(OptionsFormKind.Komplett))
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic;
                // Show is not modal, so the call returns and the code below can work on the dialog
                // while it is open.
                options.Show(app);
                var pages = (TreeView)typeof(OptionsForm).GetField("tvOptions", all).GetValue(options);
                var grid = (PropertyGrid)typeof(OptionsForm).GetField("myGrid", all).GetValue(options);
                pages.SelectedNode = (TreeNode)typeof(OptionsForm).GetField("tnFirmendaten", all).GetValue(options);
                // The grid's SelectedObject is read again after each page change, because choosing
                // a page in the tree decides which object the grid shows.
                TypeDescriptor.GetProperties(grid.SelectedObject)["Buero1"].SetValue(grid.SelectedObject, "Ingenieurbüro Test");
                pages.SelectedNode = (TreeNode)typeof(OptionsForm).GetField("tnAllgemein", all).GetValue(options);
                TypeDescriptor.GetProperties(grid.SelectedObject)["CountMRU"].SetValue(grid.SelectedObject, 7);
                typeof(OptionsForm).GetMethod("btnOK_Click", all).Invoke(options, new object[] { null, EventArgs.Empty });
            }
            app.fileNew();
            app.GetCurrentKosimProject().Store(Formattyp.BIN, file);
            app.OpenFile(file);
            return "";
        }

        /// <summary>
        /// Runs in a second program start with the same home folder, so every value here comes from
        /// what the first run saved. The recent list is read before fileOpenRecent, and a null list
        /// prints as empty.
        /// </summary>
        public static string ReadProfile(MainForm app, string file)
        {
            PersistManager persist = app.GetCurrentPersistManager();
            string recent = string.Join(";", persist.kosimPersistUser.MRU.RecentFiles ?? new string[0]);
            app.fileOpenRecent();
            // The test expects the location to be the saved file, so fileOpenRecent must have
            // opened the most recent entry.
            return string.Join("\n", "buero=" + persist.kosimPersistUser.Firmendaten.Buero1, "count=" + persist.kosimPersistUser.Option.CountMRU,
                "recent=" + recent, "open=" + KosimProject.Location, "title=" + app.Text);
        }

        [Fact]
        public void OptionsCompanyDataAndRecentFilesAreReadAtTheNextStart()
        {
            using (var home = new TestFolder())
            {
                string file = home.File("projekt.kdtb");
                KosimRun.Run(typeof(ViewTests), nameof(SetProfile), home.Path, file);
                string result = KosimRun.Run(typeof(ViewTests), nameof(ReadProfile), home.Path, file);
                Assert.Contains("buero=Ingenieurbüro Test", result);
                Assert.Contains("count=7", result);
                Assert.Contains("recent=" + file, result);
                Assert.Contains("open=" + file, result);
            }
        }
            /// <summary>
            /// With room for two recent files, it opens a, b, c and then b again, saving each file
            /// first if it does not exist yet. Traced: a gives [a], b gives [b,a], c gives [c,b],
            /// and b again gives [b,c], as the test expects: the newest first, a reopened file
            /// moved to the front instead of listed twice, and the oldest dropped.
            /// </summary>
            public static string RecentLimit(MainForm app, string folder)
        {
            PersistManager persist = app.GetCurrentPersistManager();
            persist.kosimPersistUser.Option.CountMRU = 2;
            app.fileNew();
            foreach (string name in new[] { "a", "b", "c", "b" })
            {
                string file = Path.Combine(folder, name + ".kdtb");
                // The second "b" already exists, so it is only opened, which is the case where an
                // entry moves instead of being added.
                if (!File.Exists(file)) app.GetCurrentKosimProject().Store(Formattyp.BIN, file);
                app.OpenFile(file);
            }
            return "recent=" + string.Join(",", persist.kosimPersistUser.MRU.RecentFiles.Select(Path.GetFileNameWithoutExtension));
        }

        [Fact]
        public void RecentFilesKeepTheLatestFirstUpToTheirCount()
        {
            using (var folder = new TestFolder())
                Assert.Contains("recent=b,c\n", KosimRun.Run(typeof(ViewTests), nameof(RecentLimit), folder.Path, folder.Path));
        }
            /// <summary>
            /// Saves the catchment, manhole and plant system, so a later run can open it.
            /// </summary>
            public static string StoreSystem(MainForm app, string file)
        {
            NewSystem(app);
            app.GetCurrentKosimProject().Store(Formattyp.BIN, file);
            return "";
        }

        /// <summary>
        /// Opens nothing itself; it only reports the open project's location and node count, so a
        /// loaded file in the second run must come from the program's start.
        /// </summary>
        public static string Opened(MainForm app, string file) =>
            "location=" + KosimProject.Location + "\nnodes=" + KosimProject.KosimDoc.OfType<KosimNode>().Count();

        [Fact]
        public void ProjectGivenAtTheStartIsOpened()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("start.kdtb");
                KosimRun.Run(typeof(ViewTests), nameof(StoreSystem), folder.Path, file);
                // The file is passed twice: once as the job's argument and once more after it.
                string result = KosimRun.Run(typeof(ViewTests), nameof(Opened), folder.Path, file, file);
                Assert.Contains("location=" + file + "\n", result);
                // The three nodes are the ones NewSystem made in the first run.
                Assert.Contains("nodes=3", result);
            }
        }
            /// <summary>
            /// Calls the A128 calculation of the design view and of the fictitious central-basin
            /// view on a small system; only the demo flag is returned, and the refusals are checked
            /// in the rest of the output.
            /// </summary>
            public static string DemoLimits(MainForm app, string argument)
        {
            NewSystem(app);
            app.GetCurrentBemessungView().A128();
            app.GetCurrentFiktivesZentralbeckenView().A128();
            return "demo=" + LizenzManager.Instance.IsDemo;
        }

        [Fact]
        public void DemoModeRefusesTheDesignAndCentralBasinCalculations()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(ViewTests), nameof(DemoLimits), home.Path);
                Assert.Contains("demo=True", result);
                Assert.Contains("DemoBemessung", result);
                // The key is matched exactly as it is spelled here.
                Assert.Contains("DemoFiktivesZentralbcken", result);
            }
        }
            /// <summary>
            /// Opens the start help modally over the main window; the Shown handler clicks "new
            /// project" once the dialog is up, so the click runs inside ShowDialog, which returns
            /// only after the dialog has closed. Single finds the button only among the form's
            /// direct child controls.
            /// </summary>
            public static string StartHelpNewProject(MainForm app, string argument)
        {
            // shown as the start shows it, the button clicked once it is up
            var help = new FormStarthilfe();
            Button neu = help.Controls.OfType<Button>().Single(b => b.Name == "btnNeuesProjektAnlegen");
            string text = neu.Text;
            help.Shown += (s, e) => neu.PerformClick();
            help.ShowDialog(app);
            // Read after ShowDialog has returned, so closed=True means the button click closed the
            // dialog.
            return string.Join("\n", "button=" + text, "inProject=" + app.GetCurrentKosimProject().InProject, "closed=" + !help.Visible);
        }

        [Fact]
        public void StartHelpCreatesANewProject()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(ViewTests), nameof(StartHelpNewProject), home.Path);
                Assert.Contains("button=Neues Projekt anlegen", result);
                Assert.Contains("inProject=True", result);
                Assert.Contains("closed=True", result);
            }
        }
    }
}

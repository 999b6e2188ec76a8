/*
 * Builds a SQLite result database whose tables play different roles and passes it, with an XML
 * view definition, through TreeNodeGenerator.DisplayTables into a UcTreeView. The tests check
 * which nodes appear, under which parent and in which order. Tables missing from the definition,
 * hidden ones and empty ones are tested against the definition. Master-detail and ad-hoc views
 * appear only with rows unless DisplayAlways is set. The last test replaces the viewer manager
 * with a RealProxy that records calls. It checks that selecting a node of another database
 * switches the active database only once IsChangeActiveDbAllowed is set, and that the prefix then
 * moves to that database's root.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using System.Xml;
using Evdania.Extran.Database;
using Evdania.HE_Viewer.Controls;
using Evdania.Viewer.ManagerInterface;
using Xunit;

namespace Evdania.Tests.ViewerControls
{
    /// <summary>
    /// The viewer's tree of open result databases: tables, views, master-detail entries and diagrams from the view
    /// definition, and the active database chosen by selecting a node.
    /// </summary>
    public class TreeViewTests
    {
        /// <summary>
        /// Plain holder that passes the database and its file name to NodeTag and the generator.
        /// </summary>
        private class DatenbankManager : IDatenbankManager
        {
            public DirectDatabase DB { get; set; }
            public string Dateiname { get; set; }
            public bool TablesAlreadyOpen { get; set; }
        }

        private class ViewModus : IViewModus
        {
            public XmlDocument Config { get; set; }
            /// <summary>
            /// Only the class name Versteckt counts as invisible, so the AddOn with InvisibleKlasse
            /// Versteckt is hidden while the view with InvisibleKlasse Sichtbar stays visible.
            /// </summary>
            public bool IsInVisible(string klasse) => klasse == "Versteckt";
            public string Programmversion { get; set; } = "1.0";
        }

        /// <summary>
        /// The viewer manager as the tree sees it: records the calls, SetActiveDatabase marks the tree as the viewer does.
        /// </summary>
        private class Viewer : RealProxy
        {
            /// <summary>
            /// Every call except the ActiveDatabase getter, recorded as MethodName(args joined by
            /// commas).
            /// </summary>
            public readonly List<string> Calls = new List<string>();
            public string ActiveDatabase = "";
            public UcTreeView Tree;

            public Viewer() : base(typeof(IViewer2Fog)) { }

            /// <summary>
            /// Every IViewer2Fog member returns null except two. The ActiveDatabase getter returns
            /// the field, and SetActiveDatabase stores its argument, re-marks the tree and returns
            /// true.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = null;
                if (call.MethodName == "get_ActiveDatabase")
                    result = ActiveDatabase;
                else
                {
                    Calls.Add(call.MethodName + "(" + string.Join(",", call.Args) + ")");
                    if (call.MethodName == "SetActiveDatabase")
                    {
                        ActiveDatabase = (string)call.Args[0];
                        // The tree is re-marked inside the call, so the prefix has already moved
                        // to the new root when SetActiveDatabase returns.
                        Tree.MarkActiveDatabase();
                        result = true;
                    }
                }
                // A ReturnMessage with no out arguments (null, count 0).
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Left open so DisplayTables can read row counts; callers close it once the tree is built.
        /// </summary>
        private static DatenbankManager Ergebnisse(TestFolder folder, string name = "ergebnis.idbr")
        {
            var db = new DirectDatabase(EnumDbManagerType.SQLite);
            db.Create(folder.File(name));
            db.ExecuteDirectNonQuery("CREATE TABLE SCHACHT (Id INT PRIMARY KEY, Name VARCHAR(30), Deckelhoehe DOUBLE PRECISION)");
            db.ExecuteDirectNonQuery("INSERT INTO SCHACHT VALUES (1, 'S1', 101.5), (2, 'S2', 99.25)");
            // HALTUNG stays empty, so its table entry and the MD_LEER master-detail are left out.
            db.ExecuteDirectNonQuery("CREATE TABLE HALTUNG (Id INT PRIMARY KEY, Schacht INT)");
            db.ExecuteDirectNonQuery("CREATE TABLE AUSLASS (Id INT PRIMARY KEY, Name VARCHAR(30))");
            db.ExecuteDirectNonQuery("INSERT INTO AUSLASS VALUES (1, 'A1')");
            // GEHEIM has a row, but its SQLVisible query returns 'false'.
            db.ExecuteDirectNonQuery("CREATE TABLE GEHEIM (Id INT PRIMARY KEY)");
            db.ExecuteDirectNonQuery("INSERT INTO GEHEIM VALUES (1)");
            // INTERN has a row but no entry in Viewdefinition. It shows only in internal display,
            // or in the priority test, where it is listed.
            db.ExecuteDirectNonQuery("CREATE TABLE INTERN (Id INT PRIMARY KEY)");
            db.ExecuteDirectNonQuery("INSERT INTO INTERN VALUES (1)");
            // Evdania$Temp has a row, yet it appears in none of the listings below, not even in
            // internal display.
            db.ExecuteDirectNonQuery("CREATE TABLE Evdania$Temp (Id INT PRIMARY KEY)");
            db.ExecuteDirectNonQuery("INSERT INTO Evdania$Temp VALUES (1)");
            db.ExecuteDirectNonQuery("CREATE VIEW HOHE_SCHAECHTE AS SELECT Name FROM SCHACHT WHERE Deckelhoehe > 100");
            db.Commit();
            return new DatenbankManager { DB = db, Dateiname = folder.File(name) };
        }

        private static ViewModus Sicht(string viewdefinition)
        {
            var config = new XmlDocument();
            config.LoadXml(viewdefinition);
            return new ViewModus { Config = config };
        }

        /// <summary>
        /// Adds the database's node and fills it as the viewer does when it opens a database.
        /// </summary>
        private static TreeNode Anzeigen(UcTreeView tree, DatenbankManager dbManager, ViewModus sicht, out Dictionary<string, TableInfo> uebersicht)
        {
            // The root's text is the file name without extension: ergebnis, a or b.
            TreeNode root = tree.TreeViewControl.Nodes.Add(System.IO.Path.GetFileNameWithoutExtension(dbManager.Dateiname));
            // The root is tagged as this manager's database node before its entries are added.
            NodeTag.CreateDatabase(root, dbManager);
            uebersicht = new Dictionary<string, TableInfo>();
            // Fills the root and the overview dictionary, which is keyed by internal name and
            // holds each shown entry's row count.
            new TreeNodeGenerator(tree).DisplayTables(ref root, dbManager, sicht, ref uebersicht);
            return root;
        }

        private static string[] Texte(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

        /// <summary>
        /// SCHACHT is grouped under Netz\Knoten instead of NodeTables. The Ganglinie and the
        /// Diagramm share the internal name G1 and give a single node under Diagramme.
        /// </summary>
        private const string Viewdefinition =
            "<Viewdefinition>" +
            "<Tabelle Name=\"SCHACHT\" DisplayName=\"Schächte\" Tooltip=\"Alle Schächte\" Gruppierung=\"Netz\\Knoten\" />" +
            "<Tabelle Name=\"HALTUNG\" DisplayName=\"Haltungen\" />" +
            "<Tabelle Name=\"AUSLASS\" DisplayName=\"Auslässe\" />" +
            "<Tabelle Name=\"GEHEIM\"><SQLVisible>SELECT 'false'</SQLVisible></Tabelle>" +
            "<Ansicht Name=\"HOHE_SCHAECHTE\" DisplayName=\"Hohe Schächte\" InvisibleKlasse=\"Sichtbar\" />" +
            "<Ganglinie InternerName=\"G1\" DisplayName=\"Zufluss\" />" +
            "<Diagramm InternerName=\"G1\" />" +
            "</Viewdefinition>";

        [Fact]
        public void OpenResultDatabaseListsItsTablesViewsAndDiagrams()
        {
            using (var folder = new TestFolder())
            using (var tree = new UcTreeView())
            {
                DatenbankManager dbManager = Ergebnisse(folder);

                TreeNode root = Anzeigen(tree, dbManager, Sicht(Viewdefinition), out var uebersicht);
                dbManager.DB.Close();

                // Group nodes appear in this order: plain tables, views, the Netz group, then
                // diagrams.
                Assert.Equal(new[] { "NodeTables", "NodeViews", "Netz", "Diagramme" }, Texte(root.Nodes));
                // Only AUSLASS appears here: SCHACHT sits in its group, HALTUNG is empty, GEHEIM
                // is invisible and INTERN is undefined.
                Assert.Equal(new[] { "Auslässe" }, Texte(root.Nodes["NodeTables"].Nodes));
                TreeNode schacht = root.Nodes["Netz"].Nodes["Knoten"].Nodes["SCHACHT"];
                Assert.Equal("Schächte", schacht.Text);
                Assert.Equal(NodeTag.ENodeArt.Table, NodeTag.GetTag(schacht).Art);
                Assert.Equal("Alle Schächte", NodeTag.GetTag(schacht).Tooltip);
                Assert.Equal(new[] { "Hohe Schächte" }, Texte(root.Nodes["NodeViews"].Nodes));
                Assert.Equal(NodeTag.ENodeArt.View, NodeTag.GetTag(root.Nodes["NodeViews"].Nodes[0]).Art);
                Assert.Equal(NodeTag.ENodeArt.Ganglinie, NodeTag.GetTag(root.Nodes["Diagramme"].Nodes["G1"]).Art);
                // The two SCHACHT rows are counted in the overview.
                Assert.Equal(2, uebersicht["SCHACHT"].Anzahl);
                // The overview holds only shown entries, so GEHEIM, HALTUNG and INTERN are absent.
                Assert.Equal(new[] { "AUSLASS", "G1", "HOHE_SCHAECHTE", "SCHACHT" }, uebersicht.Keys.OrderBy(k => k).ToArray());
            }
        }

        [Fact]
        public void TablesMissingFromTheViewDefinitionAreShownOnlyInInternalDisplay()
        {
            using (var folder = new TestFolder())
            using (var tree = new UcTreeView())
            {
                DatenbankManager dbManager = Ergebnisse(folder);
                // Internal display adds tables missing from the definition under their raw names,
                // here INTERN; Evdania$Temp still stays out.
                tree.IsInterneDarstellung = true;

                TreeNode root = Anzeigen(tree, dbManager, Sicht(Viewdefinition), out _);
                dbManager.DB.Close();

                Assert.Equal(new[] { "Auslässe", "INTERN" }, Texte(root.Nodes["NodeTables"].Nodes));
            }
        }

        [Fact]
        public void MasterDetailAndAdHocViewsAreListedOnlyWithRecords()
        {
            using (var folder = new TestFolder())
            using (var tree = new UcTreeView())
            {
                DatenbankManager dbManager = Ergebnisse(folder);
                ViewModus sicht = Sicht(
                    "<Viewdefinition>" +
                    "<MasterDetail InternerName=\"MD_LEER\"><Master Tabelle=\"SCHACHT\" /><Detail Tabelle=\"HALTUNG\" /></MasterDetail>" +
                    "<MasterDetail InternerName=\"MD_IMMER\" DisplayName=\"Schacht/Haltung\" DisplayAlways=\"true\"><Master Tabelle=\"SCHACHT\" /><Detail Tabelle=\"HALTUNG\" /></MasterDetail>" +
                    "<Ansicht Name=\"TIEF\" AdHoc=\"true\"><SQL>SELECT * FROM SCHACHT WHERE Deckelhoehe &lt; 100</SQL></Ansicht>" +
                    "<Ansicht Name=\"KEINE\" AdHoc=\"true\"><SQL>SELECT * FROM SCHACHT WHERE Deckelhoehe &gt; 1000</SQL></Ansicht>" +
                    "<AddOn Art=\"Extras\" Klasse=\"X.Versteckt\" DisplayName=\"Versteckt\" InvisibleKlasse=\"Versteckt\" />" +
                    "</Viewdefinition>");

                TreeNode root = Anzeigen(tree, dbManager, sicht, out var uebersicht);
                dbManager.DB.Close();

                // No table entries at all: only the master-detail and ad-hoc views produce a
                // group.
                Assert.Equal(new[] { "NodeViews" }, Texte(root.Nodes));
                // TIEF is listed because S2 at 99.25 lies below 100. KEINE has no row above 1000,
                // and MD_LEER has none because HALTUNG is empty. MD_IMMER shows anyway, by
                // DisplayAlways and under its DisplayName.
                Assert.Equal(new[] { "TIEF", "Schacht/Haltung" }, Texte(root.Nodes["NodeViews"].Nodes));
                Assert.Equal(NodeTag.ENodeArt.MasterDetail, NodeTag.GetTag(root.Nodes["NodeViews"].Nodes["MD_IMMER"]).Art);
                // TIEF's count is one row.
                Assert.Equal(1, uebersicht["TIEF"].Anzahl);
            }
        }

        [Fact]
        public void EntriesAreSortedByPriorityWithUnprioritisedOnesLast()
        {
            using (var folder = new TestFolder())
            using (var tree = new UcTreeView())
            {
                DatenbankManager dbManager = Ergebnisse(folder);
                // UsePriority sorts SCHACHT (1) before INTERN (2) and puts AUSLASS, which has no
                // priority, last. Entries without a DisplayName show their table name.
                ViewModus sicht = Sicht(
                    "<Viewdefinition UsePriority=\"true\">" +
                    "<Tabelle Name=\"AUSLASS\" />" +
                    "<Tabelle Name=\"INTERN\" Priority=\"2\" />" +
                    "<Tabelle Name=\"SCHACHT\" Priority=\"1\" />" +
                    "</Viewdefinition>");

                TreeNode root = Anzeigen(tree, dbManager, sicht, out _);
                dbManager.DB.Close();

                Assert.Equal(new[] { "SCHACHT", "INTERN", "AUSLASS" }, Texte(root.Nodes["NodeTables"].Nodes));
            }
        }

        [Fact]
        public void SelectingANodeMakesItsDatabaseActiveWhereAllowed()
        {
            using (var folder = new TestFolder())
            using (var form = new Form())
            {
                var tree = new UcTreeView();
                form.Controls.Add(tree);
                var viewer = new Viewer { Tree = tree };
                // The tree's viewer manager is the proxy, so every call it makes lands in
                // Viewer.Invoke.
                tree.ViewerManager = (IViewer2Fog)viewer.GetTransparentProxy();
                // The active database's root gets this prefix in front of its text.
                tree.PrefixActiveDbNode = "* ";
                var selected = new List<string>();
                tree.TreeViewControl_AfterSelect = (s, e) => selected.Add(e.Node.Text);
                // Two databases with the same content, told apart only by file name.
                DatenbankManager a = Ergebnisse(folder, "a.idbr"), b = Ergebnisse(folder, "b.idbr");
                TreeNode rootA = Anzeigen(tree, a, Sicht(Viewdefinition), out _);
                TreeNode rootB = Anzeigen(tree, b, Sicht(Viewdefinition), out _);
                a.DB.Close();
                b.DB.Close();
                // Reading Handle creates the native control, so that setting SelectedNode raises
                // the select events.
                System.IntPtr handle = tree.TreeViewControl.Handle;
                // a is active before any selection, and MarkActiveDatabase gives its root the
                // prefix.
                viewer.ActiveDatabase = a.Dateiname;
                tree.MarkActiveDatabase();

                // With IsChangeActiveDbAllowed still off, selecting a node in b calls nothing on
                // the viewer, and a keeps its mark.
                tree.TreeViewControl.SelectedNode = rootB.Nodes["NodeTables"].Nodes[0];
                Assert.Empty(viewer.Calls);
                Assert.Equal("* a", rootA.Text);

                tree.IsChangeActiveDbAllowed = true;
                // Now selecting in b calls SetActiveDatabase once with b's file name, which moves
                // the prefix from a to b.
                tree.TreeViewControl.SelectedNode = rootB.Nodes["NodeViews"].Nodes[0];

                Assert.Equal(new[] { "SetActiveDatabase(" + b.Dateiname + ")" }, viewer.Calls);
                Assert.Equal("a", rootA.Text);
                Assert.Equal("* b", rootB.Text);
                // AfterSelect fires for both selections, whether or not the active database
                // changed.
                Assert.Equal(new[] { "Auslässe", "Hohe Schächte" }, selected);
            }
        }
    }
}

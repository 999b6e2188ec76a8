/*
 * Each test builds a fresh result database with ViewerHost.CreateKosimResults in a temporary
 * folder, opens it through the shared manager and drives one job as the main window would. Every
 * database is closed again, in finally where a test opens a table or curve window, so the shared
 * tree and database list start empty for the next test. The jobs are opening and closing with the
 * tree, the active database, filtering and CSV export, a view with equally named columns, a curve
 * in the docking area, animation colouring and the network view.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.IO;
using Evdania.Viewer.Core;
using Northwoods.Go;
using Xunit;

namespace Evdania.Tests.ViewerCore
{
    /// <summary>
    /// The viewer's jobs through ViewerManager as its main window drives them, on result databases of this program made
    /// by the test.
    /// </summary>
    public class ViewerJobsTests
    {
        /// <summary>
        /// On first use this builds the manager and test main window; later it binds this tree and
        /// window again if another test changed the manager's main form.
        /// </summary>
        private static ViewerManager Manager => ViewerHost.Manager;

        [Fact]
        public void ResultDatabaseOpensWithTheTreeOfItsTablesAndClosesAgain()
        {
            using (var folder = new TestFolder())
            {
                string file = ViewerHost.CreateKosimResults(folder);
                DatenbankManager db = Manager.OpenDatabase(file);
                try
                {
                    Assert.True(db.IsOpen);
                    Assert.Same(db, Manager.AktuelleDatenbank);
                    // The program-info row written by the helper names the program, and that name
                    // comes back as the active result type.
                    Assert.Equal("KOSIM", Manager.ActiveResultType);
                    TreeNode root = ViewerHost.Tree.TreeViewControl.Nodes.Cast<TreeNode>().Single(n => n.Text.Contains("ergebnis"));
                    string[] texte = Alle(root).Select(n => n.Text).ToArray();
                    Assert.Contains(texte, t => t.Contains("SchachtBestand"));
                    Assert.DoesNotContain(texte, t => t.Contains("Einstau"));
                }
                finally
                {
                    Manager.CloseAllDatabases();
                }
                // These checks run after finally, so they see the state CloseAllDatabases left: no
                // databases, a closed database and no ergebnis root.
                Assert.Empty(Manager.DatenbankListe);
                Assert.False(db.IsOpen);
                Assert.DoesNotContain(ViewerHost.Tree.TreeViewControl.Nodes.Cast<TreeNode>(), n => n.Text.Contains("ergebnis"));
            }
        }

        [Fact]
        public void ClosedActiveDatabaseIsNoLongerShownInTheMainWindow()
        {
            using (var folder = new TestFolder())
            {
                DatenbankManager db = Manager.OpenDatabase(ViewerHost.CreateKosimResults(folder));
                Assert.Same(db, ViewerHost.MainWindow.Aktiv);
                Manager.CloseAllDatabases();
                // Only that the closed database is no longer active is checked, both in the main
                // window's Aktiv and in the manager.
                Assert.NotSame(db, ViewerHost.MainWindow.Aktiv);
                Assert.NotSame(db, Manager.AktuelleDatenbank);
            }
        }

        /// <summary>
        /// Walks depth-first in pre-order: the node itself, then each child's subtree; a root with
        /// children A, which has A1, and B yields root, A, A1, B.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<TreeNode> Alle(TreeNode node)
        {
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Alle));
        }

        [Fact]
        public void TableWindowIsFilteredAndExportedAsCsv()
        {
            using (var folder = new TestFolder())
            {
                string file = ViewerHost.CreateKosimResults(folder);
                Manager.OpenDatabase(file);
                try
                {
                    var table = (UcShowTable)Manager.ShowTable("SCHACHTBESTAND", file, "Schächte", true, null);
                    // The helper inserts two manholes, S1 and S2, so the unfiltered grid shows two
                    // rows.
                    Assert.Equal(2, table.Grid.Splits[0].Rows.Count);
                    // as the filter bar does it: the column's filter text, then the grid's filter event
                    var tableManager = (EvdaniaTableManager)typeof(UcShowTable).GetField("tableManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(table);
                    table.Grid.Columns["BEZEICHNUNG"].FilterText = "S2";
                    tableManager.DoGridFilterChanged();
                    // Filter text S2 on BEZEICHNUNG, applied by DoGridFilterChanged, leaves one of
                    // the two rows.
                    Assert.Equal(1, table.Grid.Splits[0].Rows.Count);

                    string csv = folder.File("schaechte.csv");
                    var writer = new CSVWriter(csv);
                    tableManager.SchreibeCSVZeilen(writer, true);
                    // The writer is closed before the file is read back so that its output is in
                    // the file.
                    writer.Close();
                    string[] zeilen = File.ReadAllLines(csv);
                    // Two lines are expected, a first line and then the single row the filter
                    // left, which must contain S2.
                    Assert.Equal(2, zeilen.Length);
                    Assert.Contains("S2", zeilen[1]);
                }
                finally
                {
                    Manager.CloseAllDatabases();
                }
            }
        }

        [Fact]
        public void ViewWithTwoColumnsOfTheSameNameShowsTheValuesOfBoth()
        {
            using (var folder = new TestFolder())
            {
                string file = ViewerHost.CreateKosimResults(folder);
                DatenbankManager db = Manager.OpenDatabase(file);
                try
                {
                    // a view's SQL, as DatenbankManager.ShowTable opens it: each manhole with the name of its link
                    var table = new UcShowTable(db, "SCHACHTZIEL", "Schächte", db.CurrentMode, "Ansicht", file,
                        "SELECT s.BEZEICHNUNG, t.BEZEICHNUNG FROM SCHACHTBESTAND s JOIN TRANSPORTBESTAND t ON t.ID = s.IDZIEL ORDER BY s.ID");
                    db.fensterListe.Add(table);
                    table.PlaceUserControl();
                    // S1's IDZIEL 10 joins to T1 and S2's IDZIEL 11 to T2, so each row holds both
                    // BEZEICHNUNG values side by side instead of one replacing the other.
                    Assert.Equal(new object[] { "S1", "T1" }, table.Table.Rows[0].ItemArray);
                    Assert.Equal(new object[] { "S2", "T2" }, table.Table.Rows[1].ItemArray);
                }
                finally
                {
                    Manager.CloseAllDatabases();
                }
            }
        }

        [Fact]
        public void CurveOfTheTreatmentPlantIsShownInTheDockingArea()
        {
            using (var folder = new TestFolder())
            {
                Manager.OpenDatabase(ViewerHost.CreateKosimResults(folder));
                try
                {
                    // The call must return true, and the selection dialog it opens is taken as the
                    // last open FrmSelectGraph.
                    Assert.True(Manager.ShowCurveManager(null));
                    FrmSelectGraph auswahl = Application.OpenForms.OfType<FrmSelectGraph>().Last();
                    var typ = (ComboBox)auswahl.Controls.Find("cbTyp", true).Single();
                    // Index 0 in both lists picks the first type and the first variable offered,
                    // so the show button has a selection.
                    typ.SelectedIndex = 0;
                    var variable = (ListBox)auswahl.Controls.Find("listbVariable1", true).Single();
                    variable.SelectedIndex = 0;
                    ((Button)auswahl.Controls.Find("btnShow", true).Single()).PerformClick();
                    // The curve window is expected as the first control on the last tab page of
                    // the docking tab the test main window created.
                    TabPage seite = ViewerHost.MainWindow.DockTabVorlage.TabPages.Cast<TabPage>().Last();
                    Assert.IsType<UcShowGraph>(seite.Controls[0]);
                }
                finally
                {
                    Manager.CloseAllDatabases();
                }
            }
        }

        [Fact]
        public void AnimationColoursLinksWhoseValueFitsOverlappingClasses()
        {
            using (var folder = new TestFolder())
            {
                DatenbankManager db = Manager.OpenDatabase(ViewerHost.CreateKosimResults(folder));
                try
                {
                    var kanten = new System.Xml.XmlDocument();
                    // The placeholders are only tested for NOT NULL, so each link row returns its
                    // name with the constant 5.0 whatever values take their place.
                    kanten.LoadXml("<Kante><Animation><SQL>SELECT BEZEICHNUNG, 5.0 FROM TRANSPORTBESTAND WHERE @1 IS NOT NULL AND @2 IS NOT NULL</SQL></Animation></Kante>");
                    var klassen = new DataTable();
                    klassen.Columns.Add("Farbe", typeof(System.Drawing.Color));
                    klassen.Columns.Add("Von", typeof(double));
                    klassen.Columns.Add("Bis", typeof(double));
                    klassen.Rows.Add(System.Drawing.Color.Green, 0.0, 10.0);
                    klassen.Rows.Add(System.Drawing.Color.Red, 4.0, 6.0);
                    // the first time step is coloured on start; the value 5 lies in both classes, the first one wins
                    new Animation(db, new AnimationEinstellungen { KantenDefinition = kanten.DocumentElement, TableKanten = klassen });
                    // T1 comes from the helper's link rows, and colours are compared as ARGB
                    // because Color equality also compares how the colour was named.
                    Assert.Equal(System.Drawing.Color.Green.ToArgb(), db.DictKantenFarbe["T1"].GetColor().ToArgb());
                }
                finally
                {
                    Manager.CloseAllDatabases();
                }
            }
        }

        [Fact]
        public void NetworkViewShowsTheElementsWithTheOverflowStructureColoured()
        {
            using (var folder = new TestFolder())
            {
                DatenbankManager db = Manager.OpenDatabase(ViewerHost.CreateKosimResults(folder));
                try
                {
                    // the standard colouring of the view definition, applied on opening: overflow volume 1250.5 lies in 0..10000
                    Assert.Equal(System.Drawing.Color.FromArgb(255, 200, 0).ToArgb(), db.DictKnotenFarbe["RUE1"].GetColor().ToArgb());
                    // Only the overflow structure has a row with an overflow volume, so manhole S1
                    // gets no colour entry.
                    Assert.False(db.DictKnotenFarbe.ContainsKey("S1"));
                    NetzansichtView netz = ViewerHost.MainWindow.Netzansicht;
                    bool gelesen = false;
                    // The view is drawn into a new GoDocument with default display settings, and
                    // the call must report success.
                    Assert.True(netz.ShowNetzansicht(new GoDocument(), true, new DarstellungEinstellungen(), ref gelesen, false, false));
                    var namen = netz.Document.OfType<IViewerNode>().Select(e => e.Name).ToList();
                    Assert.Contains("S1", namen);
                    Assert.Contains("RUE1", namen);
                    // Two links are expected: T1 from S1 to S2 and T2 from S2 to RUE1, following
                    // each element's IDZIEL in the helper's data.
                    Assert.Equal(2, netz.Document.OfType<IGoLink>().Count());
                }
                finally
                {
                    Manager.CloseAllDatabases();
                }
            }
        }
    }
}

/*
 * Tests that click the viewer main window's menus and buttons and check the network view.
 * WithMainWindow sets up each test. It builds a SQLite result database in a test folder from a
 * script plus extra statements, runs an optional preparation step, and points the shared
 * ViewerManager's settings directory at that folder. It then shows the form, which opens the
 * database when it loads, runs the job, and restores the manager's state afterwards. Item finds a
 * tool strip item by name at any depth of three strips. Knoten and RectangleCenter read the view's
 * nodes and the centre of its visible area.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Viewer;
using Evdania.Viewer.Core;
using Northwoods.Go;
using Xunit;

namespace Evdania.Tests.ViewerMain
{
    /// <summary>
    /// The main window's menus and buttons on the network view of a result database of this program, clicked as a user
    /// clicks them: zoom, tools and view history, search, zero coordinates, group filter, closing.
    /// </summary>
    public class ViewerMainHandlersTests
    {
        [Fact]
        public void ZoomToolsAndViewHistoryDriveTheNetworkView()
        {
            WithMainWindow(null, (frm, netz) =>
            {
                // Scale before zooming: Back must return to it within three decimal places, and
                // Forward must repeat the zoom-in.
                float scale = netz.DocScale;
                Item(frm, "mnuNetzansichtZoomIn").PerformClick();
                Assert.True(netz.DocScale > scale);
                Item(frm, "btnVorherigeAnsicht").PerformClick();
                Assert.Equal(scale, netz.DocScale, 3);
                Item(frm, "btnNaechsteAnsicht").PerformClick();
                Assert.True(netz.DocScale > scale);

                Item(frm, "btnPanTool").PerformClick();
                Assert.IsType<NetzansichtToolPanning>(netz.Tool);
                Item(frm, "btnZoomTool").PerformClick();
                Assert.IsType<NetzansichtToolZooming>(netz.Tool);
                Item(frm, "btnToolDefault").PerformClick();
                // The default tool button must restore the very instance the view holds as
                // DefaultTool, so it is compared by reference.
                Assert.Same(netz.DefaultTool, netz.Tool);
            });
        }

        [Fact]
        public void ZoomOutBelowTheWholeNetworkKeepsItsCentre()
        {
            WithMainWindow(null, (frm, netz) =>
            {
                // Fit first, so the zoom-out starts from the fit scale and must go below it.
                Item(frm, "btnZoomToFit").PerformClick();
                RectangleCenter(netz, out float x, out float y);
                Item(frm, "btnZoomOut").PerformClick();
                Assert.True(netz.DocScale < netz.GetDocScaleForZoomToFit());
                RectangleCenter(netz, out float x2, out float y2);
                // Precision 0 compares the visible centre before and after zooming out to whole
                // units.
                Assert.Equal(x, x2, 0);
                Assert.Equal(y, y2, 0);
                // The node name is the failure message, so a node that leaves the visible extent
                // is named.
                Assert.All(Knoten(netz), n => Assert.True(netz.DocExtent.Contains(n.Center), n.Name));
            });
        }

        [Fact]
        public void SearchSelectsTheElementOfTheNameAndShowsIt()
        {
            WithMainWindow(null, (frm, netz) =>
            {
                // the viewer's search as table windows and curves reach it: the main window
                var suche = (IEvdaniaSucheInNetzansicht)ViewerManager.Manager.SucheInNetzansicht;
                // The search text is lowercase, yet the hit and the selection are "RUE1", so
                // matching is expected to ignore case.
                suche.DoSearchAndSelectInNetzansicht("rue1");
                GefundenesNetzobjekt treffer = Assert.Single(suche.ListeGefundenerNetzobjekte2);
                Assert.Equal("RUE1", treffer.name);
                GoObject rue = Assert.Single(netz.Selection);
                Assert.Equal("RUE1", ((KosimViewerNode)rue).Name);

                // Zooming to the hit must centre the visible area on the node's centre, compared
                // to whole units.
                suche.DoZoomToObj(treffer.name, treffer.elementtyp, treffer.Id);
                RectangleCenter(netz, out float x, out float y);
                Assert.Equal(rue.Center.X, x, 0);
                Assert.Equal(rue.Center.Y, y, 0);
            });
        }

        [Fact]
        public void ElementsAtZeroCoordinatesAreHiddenWhileIgnored()
        {
            // The extra statement adds an element named S0 to SCHACHTBESTAND, whose zero values
            // the test uses as zero coordinates.
            WithMainWindow(new[] { "INSERT INTO SCHACHTBESTAND VALUES (4, 'S0', 0, 0, 10)" }, (frm, netz) =>
            {
                // The lambda looks the node up again on each call, so it reads the visibility as
                // it stands after each click.
                Func<bool> s0Sichtbar = () => Knoten(netz).Single(n => n.Name == "S0").Visible;
                Assert.True(s0Sichtbar());
                // The menu item toggles: the first click hides S0 while S1 stays visible, and the
                // second click shows S0 again.
                Item(frm, "mnu0KoordsIgnore").PerformClick();
                Assert.True(s0Sichtbar() == false && Knoten(netz).Single(n => n.Name == "S1").Visible);
                Item(frm, "mnu0KoordsIgnore").PerformClick();
                Assert.True(s0Sichtbar());
            });
        }

        [Fact]
        public void GroupFilterShowsTheGroupsElementsOnly()
        {
            WithMainWindow(null, (frm, netz) =>
            {
                var filter = (ToolStripSplitButton)Item(frm, "btnGruppenfilter");
                // The drop-down is opened and closed as a user would before its items are read;
                // "Nord" comes from the preparation step below.
                filter.ShowDropDown();
                filter.HideDropDown();
                Assert.Equal(new[] { "Alle", "Nord" }, filter.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

                filter.DropDownItems[1].PerformClick();
                // Item 1 is "Nord", so only RUE1 and S1 stay visible. The names are sorted so the
                // document's order doesn't matter.
                Assert.Equal(new[] { "RUE1", "S1" }, Knoten(netz).Where(n => n.Visible).Select(n => n.Name).OrderBy(n => n));
                Assert.Equal("Nord", Item(frm, "txtFiltertext").Text);
                // the box is laid out as wide as its text box shows
                var box = (ToolStripTextBox)Item(frm, "txtFiltertext");
                Assert.True(box.Width >= 100 && box.TextBox.Width == box.Width && box.TextBox.Visible);
                // Item 0 is "Alle", after which every node must be visible again.
                filter.DropDownItems[0].PerformClick();
                Assert.All(Knoten(netz), n => Assert.True(n.Visible));
            }, db =>
            {
                // Runs after the script is committed and before the database closes, so the group
                // is stored when the window opens the file.
                var gruppen = new GruppenHelper(db);
                gruppen.CreateGruppenzuordnungKnoten("Nord", gruppen.CreateGruppe("Nord", "oben"), new[] { "S1", "RUE1" }, "SCHACHTBESTAND");
                gruppen.Commit();
            });
        }

        [Fact]
        public void ClipboardSizeTakesWholeNumbersAndKeepsThemAfterOk()
        {
            WithMainWindow(null, (frm, netz) =>
            {
                // Set inside the dialog handler and stays null if the handler never reaches the
                // read.
                string getippt = null;
                // The handler is registered before the menu click below opens the settings dialog.
                Evdania.Tests.View.PartsJobsTests.WhenShown<FrmEinstellungen>(dialog =>
                {
                    try
                    {
                        ((CheckBox)dialog.Controls.Find("chkBenDefGroesseGLinieInClipboard", true).Single()).Checked = true;
                        TextBox breite = (TextBox)dialog.Controls.Find("txtClipboardWith", true).Single();
                        // typed: the characters as the text box gets them from the keyboard
                        breite.SelectAll();
                        // WndProc is protected on Control, so reflection sends each character as a
                        // window message straight to the text box.
                        var wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        foreach (char zeichen in "4x8,0")
                            wndProc.Invoke(breite, new object[] { Message.Create(breite.Handle, 0x0102, (IntPtr)zeichen, IntPtr.Zero) });
                        getippt = breite.Text;
                    }
                    finally
                    {
                        // In finally, so the dialog is accepted and closed even when a lookup or
                        // message throws, and the menu click can return.
                        dialog.AcceptButton.PerformClick();
                        dialog.Close();
                    }
                });
                Item(frm, "mnuExtrasEinstellungenv2").PerformClick();
                // "4x8,0" is typed but "480" is expected, so the box must drop 'x' and ','.
                Assert.Equal("480", getippt);
                // as the next start reads them
                Einstellungen gelesen = Einstellungen.LoadFromFile(Path.Combine(ViewerManager.Manager.SaveDirectoryEinstellungen, "Einstellungen.config.xml"));
                Assert.Equal(480, gelesen.Diagramme.WidthCopyClipboard);
            });
        }

        [Fact]
        public void FileCloseEmptiesTheNetworkViewAndIsNotOfferedWithoutDatabase()
        {
            WithMainWindow(null, (frm, netz) =>
            {
                // Nodes must exist first, or the emptiness check below would prove nothing.
                Assert.NotEmpty(Knoten(netz));
                Item(frm, "mnuFileClose").PerformClick();
                Assert.Empty(ViewerManager.Manager.DatenbankListe);
                Assert.Empty(Knoten(netz));

                // The File menu is opened and closed as by a user before the Close item's Enabled
                // state is read.
                var file = (ToolStripMenuItem)Item(frm, "mnuFile");
                file.ShowDropDown();
                file.HideDropDown();
                Assert.False(Item(frm, "mnuFileClose").Enabled);
            });
        }

        /// <summary>
        /// Only KosimViewerNode objects are taken, as an array, so Single and repeated lookups work
        /// on one snapshot.
        /// </summary>
        private static KosimViewerNode[] Knoten(NetzansichtView netz) => netz.Document.OfType<KosimViewerNode>().ToArray();

        private static void RectangleCenter(NetzansichtView netz, out float x, out float y)
        {
            // The centre is the position plus half the extent. For example, position (100, 50)
            // with extent 400 by 200 gives (300, 150).
            x = netz.DocPosition.X + netz.DocExtent.Width / 2;
            y = netz.DocPosition.Y + netz.DocExtent.Height / 2;
        }

        /// <summary>
        /// A menu item or button of the main window by its name.
        /// </summary>
        private static ToolStripItem Item(FrmViewerMain frm, string name)
        {
            // The strips are searched in this order and the first item with the name wins. Single
            // throws if a strip name is absent or repeated, and First throws if no item matches.
            return new[] { "mnuMain", "mnuMainv2", "toolStripNetzansichtV2" }
                .SelectMany(strip => Alle(((ToolStrip)frm.Controls.Find(strip, true).Single()).Items)).First(i => i.Name == name);
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Alle(ToolStripItemCollection items)
        {
            // Depth-first: each item comes before its drop-down items, taken recursively. Items
            // without a drop-down add nothing more.
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Alle(d.DropDownItems) : new ToolStripItem[0]));
        }

        /// <summary>
        /// The main window as the program starts it, on a result database of this program (tests/data/viewermain and the
        /// given statements) that it opens when it loads.
        /// </summary>
        internal static void WithMainWindow(string[] sqls, Action<FrmViewerMain, NetzansichtView> job, Action<DirectDatabase> vorbereiten = null)
        {
            using (var folder = new TestFolder("viewermain"))
            {
                string file = folder.File("ergebnis.idbr");
                var db = new DirectDatabase(EnumDbManagerType.SQLite);
                db.Create(file);
                // Script pieces are trimmed and empty ones dropped. The extra statements run after
                // the script, and null means none.
                foreach (string sql in File.ReadAllText(folder.File("kosim-ergebnis.sql")).Split(';').Select(s => s.Trim()).Where(s => s.Length > 0).Concat(sqls ?? new string[0]))
                    db.ExecuteDirectNonQuery(sql);
                db.Commit();
                vorbereiten?.Invoke(db);
                db.Close();

                string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
                // The manager is shared, so the settings directory, MainForm and IsKosimViewer are
                // restored in finally for later tests.
                ViewerManager viewerManager = ViewerManager.GetInstance(config, null);
                viewerManager.IsKosimViewer = true;
                string saveDirectory = viewerManager.SaveDirectoryEinstellungen;
                viewerManager.SaveDirectoryEinstellungen = folder.Path;
                // The settings copy in the test folder is what saves go to and what the clipboard
                // test reads back.
                File.Copy(Path.Combine(config, "Einstellungen.config.xml"), folder.File("Einstellungen.config.xml"));
                var frm = new FrmViewerMain(viewerManager);
                try
                {
                    // The Load handler is attached before Show so the database opens while
                    // loading. DoEvents then handles pending messages before the job runs.
                    frm.Load += (s, e) => viewerManager.OpenDatabase(file);
                    frm.Show();
                    Application.DoEvents();
                    job(frm, frm.Netzansicht);
                }
                finally
                {
                    // The job may already have closed the form, as the start test does.
                    if (!frm.IsDisposed) frm.Close();
                    viewerManager.MainForm = null;
                    viewerManager.IsKosimViewer = false;
                    viewerManager.SaveDirectoryEinstellungen = saveDirectory;
                }
            }
        }
    }
}

/*
 * Builds the shipped report over a fresh result database from ViewerHost, without the report
 * manager's dialog, and checks drawing, a second layout and the curve selection dialog. Each test
 * opens its database through the shared manager and closes all databases in finally, so the next
 * test starts with none open. ReportGenerator fills a print document in MakeDocument. The tests
 * reach PrintDocument's protected print steps and the dialogs' private controls by reflection, so
 * renaming those members breaks these tests.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Evdania.Extran.Database;
using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Report;
using Xunit;

namespace Evdania.Tests.ViewerCore
{
    /// <summary>
    /// More of the viewer's jobs through ViewerManager as its main window drives them: the report.
    /// </summary>
    public class ViewerMoreJobsTests
    {
        /// <summary>
        /// Goes through ViewerHost on each use, which points the shared manager back at the test
        /// main window if another test changed it.
        /// </summary>
        private static ViewerManager Manager => ViewerHost.Manager;

        [Fact]
        public void ReportOfTheResultsIsPrintedToAFile()
        {
            using (var folder = new TestFolder())
            {
                DatenbankManager db = Manager.OpenDatabase(ViewerHost.CreateKosimResults(folder));
                try
                {
                    // as the report manager and its preview build it (FrmReportManager's modal dialog left out)
                    Bericht bericht = ReportConfig.GetBericht("KOSIM.bericht.config.xml", false, out _, out string meldung);
                    // An empty message means the report configuration was read without complaint.
                    Assert.Equal("", meldung);
                    // The document is set before MakeDocument, and the result is read from it
                    // afterwards.
                    var generator = new ReportGenerator(db, db.CurrentMode, bericht, System.DateTime.Now, 1) { Document = new C1.C1Preview.C1PrintDocument() };
                    generator.MakeDocument();
                    PrintDocument dokument = generator.Document.Document;
                    // printed to a file as a print controller does without a printer: each page drawn on an image, the first saved
                    MethodInfo beginne = typeof(PrintDocument).GetMethod("OnBeginPrint", BindingFlags.NonPublic | BindingFlags.Instance);
                    MethodInfo seite = typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
                    // OnBeginPrint runs before OnPrintPage, in the order PrintDocument.Print uses,
                    // so the document has begun printing before its first page is drawn.
                    beginne.Invoke(dokument, new object[] { new PrintEventArgs() });
                    string datei = folder.File("bericht.png");
                    using (var bild = new System.Drawing.Bitmap(827, 1169))
                    using (var grafik = System.Drawing.Graphics.FromImage(bild))
                    {
                        // The margin bounds are the page inset by 50 on each side: 827 - 2×50 =
                        // 727 wide and 1169 - 2×50 = 1069 high.
                        var seite1 = new PrintPageEventArgs(grafik, new System.Drawing.Rectangle(50, 50, 727, 1069), new System.Drawing.Rectangle(0, 0, 827, 1169), new PageSettings());
                        seite.Invoke(dokument, new object[] { seite1 });
                        bild.Save(datei, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    // Only the first page is drawn. A non-empty PNG shows that drawing and saving
                    // both completed.
                    Assert.True(new FileInfo(datei).Length > 0);
                }
                finally
                {
                    Manager.CloseAllDatabases();
                }
            }
        }

        [Fact]
        public void ReportLaidOutAgainHasEachSectionOnceInTheOutline()
        {
            using (var folder = new TestFolder())
            {
                DatenbankManager db = Manager.OpenDatabase(ViewerHost.CreateKosimResults(folder));
                try
                {
                    Bericht bericht = ReportConfig.GetBericht("KOSIM.bericht.config.xml", false, out _, out string meldung);
                    var generator = new ReportGenerator(db, db.CurrentMode, bericht, System.DateTime.Now, 1) { Document = new C1.C1Preview.C1PrintDocument() };
                    generator.MakeDocument();
                    int abschnitte = generator.Document.Outlines.Cast<object>().Count();
                    // as FrmShowReport lays it out again when a table is wider than its set widths allow
                    generator.MakeDocument();
                    // A count above zero keeps the next check from passing as 0 = 0. Equal counts
                    // show that the second layout replaced the outline entries instead of adding
                    // to them.
                    Assert.True(abschnitte > 0);
                    Assert.Equal(abschnitte, generator.Document.Outlines.Cast<object>().Count());
                }
                finally
                {
                    Manager.CloseAllDatabases();
                }
            }
        }

        [Fact]
        public void ChosenGroupStaysAndFiltersWhenTheCurveTypeOfTheReportCurvesChanges()
        {
            using (var folder = new TestFolder())
            {
                DatenbankManager db = Manager.OpenDatabase(ViewerHost.CreateKosimResults(folder));
                try
                {
                    var gruppen = new GruppenHelper(db.DB);
                    // Group G1 holds only manhole S1, so filtering by it should leave one of the
                    // two manholes.
                    gruppen.CreateGruppenzuordnung("Knoten", "G1", "", new List<string> { "S1" }, "SCHACHTBESTAND");
                    // Commits so that the dialog reading the database sees the new group.
                    gruppen.Commit();
                    // two curve types, each listing both manholes
                    string diagramm = "<Diagramm DisplayName=\"{0}\"><Variable Nummer=\"2\"><Select>SELECT BEZEICHNUNG FROM SCHACHTBESTAND</Select></Variable></Diagramm>";
                    var config = new XmlDocument();
                    // Two sections, each with one diagram that differs only in display name, give
                    // the dialog two curve types.
                    config.LoadXml("<Bericht><Abschnitt Name=\"A\">" + string.Format(diagramm, "Typ A") + "</Abschnitt><Abschnitt Name=\"B\">" + string.Format(diagramm, "Typ B") + "</Abschnitt></Bericht>");
                    Bericht bericht = ReportConfig.GetBericht("KOSIM.bericht.config.xml", false, out _, out _);
                    bericht.MitEigenerGanglinienliste = true;
                    using (var dialog = new FrmSelectGraphsForReport(bericht, config))
                    {
                        dialog.Show();
                        ComboBox gruppe = Feld<ComboBox>(dialog, "cbGruppe");
                        // The group is picked before the type changes, so the test checks that the
                        // choice outlives the change.
                        gruppe.SelectedIndex = 1;
                        Feld<ComboBox>(dialog, "cbTyp").SelectedIndex = 1;
                        // Lets the queued events from both selection changes run before the
                        // checks.
                        Application.DoEvents();

                        Assert.Equal("G1", gruppe.Text);
                        // Both curve types list S1 and S2. The group filter leaves only S1, so the
                        // list holds one item.
                        Assert.Equal(1, Feld<ListBox>(dialog, "lboxUnselectedItems").Items.Count);
                    }
                }
                finally
                {
                    Manager.CloseAllDatabases();
                }
            }
        }

        private static T Feld<T>(object form, string name)
        {
            // Reads a private instance field by name. A wrong name makes GetField return null, and
            // GetValue then throws.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}

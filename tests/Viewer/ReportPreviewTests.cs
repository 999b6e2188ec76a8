using System;
using System.Drawing.Printing;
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
    /// The report as the main window's report button opens it: Show in the report manager, the report's pages in the
    /// preview. Mono's print preview needs a printer (the CUPS PDF printer that .ci/run sets up).
    /// </summary>
    public class ReportPreviewTests
    {
        [Fact]
        public void ShownReportHasItsPagesInThePreview()
        {
            PreviewPageInfo[] seite1 = null;
            // contents and the overflow structures' results (the section of overflow events is empty and left out)
            Assert.Equal(2, ShowReport(null, fenster => seite1 = Seite(fenster, 1)));
            Assert.True(Assert.Single(seite1).PhysicalSize.Height > seite1[0].PhysicalSize.Width);
        }

        [Fact]
        public void ChosenLandscapePageIsPreviewedWholeInLandscape()
        {
            PreviewPageInfo[] seite3 = null;
            int seiten = ShowReport(new[]
            {
                "INSERT INTO EINSTAU (ID, BAUWERK, JAHR, RANG, ZEITRAUM, MAXIMALERUEBERLAUF, SUMMEUEBERLAUF) VALUES (1, 'RUE1', 2020, 1, 95, 0.8, 4200)",
            }, fenster => seite3 = Seite(fenster, 3));
            // page 3, the overflow events ("Querformat"), alone in the preview on landscape paper
            Assert.Equal(3, seiten);
            Assert.True(Assert.Single(seite3).PhysicalSize.Width > seite3[0].PhysicalSize.Height);
        }

        /// <summary>
        /// The pages that the preview shows when the page of the number is chosen in the window.
        /// </summary>
        private static PreviewPageInfo[] Seite(FrmShowReport fenster, int nummer)
        {
            Field<NumericUpDown>(fenster, "seite").Value = nummer;
            // the pages as the preview control makes them
            PrintDocument dokument = Field<PrintPreviewControl>(fenster, "vorschau").Document;
            var controller = new PreviewPrintController();
            dokument.PrintController = controller;
            dokument.Print();
            return controller.GetPreviewPageInfo();
        }

        /// <summary>
        /// Shows the report of a result (with the given statements) from the report manager and hands its window to the
        /// job; returns the number of pages the window offers.
        /// </summary>
        internal static int ShowReport(string[] sqls, Action<FrmShowReport> job)
        {
            using (var folder = new TestFolder())
            {
                ViewerManager manager = ViewerHost.Manager;
                string file = ViewerHost.CreateKosimResults(folder);
                var db = new DirectDatabase(EnumDbManagerType.SQLite);
                db.Open(file);
                foreach (string sql in sqls ?? new string[0])
                    db.ExecuteDirectNonQuery(sql);
                db.Commit();
                db.Close();
                manager.OpenDatabase(file);
                int seiten = 0;
                Exception fehler = null;
                // the report manager is a modal dialog: driven from within its message loop
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    FrmReportManager dialog = Application.OpenForms.OfType<FrmReportManager>().SingleOrDefault();
                    if (dialog == null)
                        return;
                    timer.Stop();
                    try
                    {
                        Field<Button>(dialog, "btnShow").PerformClick();
                        FrmShowReport fenster = Application.OpenForms.OfType<FrmShowReport>().Single();
                        seiten = (int)Field<NumericUpDown>(fenster, "seite").Maximum;
                        job(fenster);
                        fenster.Close();
                    }
                    catch (Exception ex)
                    {
                        fehler = ex;
                    }
                    dialog.Close();
                };
                try
                {
                    timer.Start();
                    Assert.True(manager.ShowReportAssistant());
                }
                finally
                {
                    timer.Dispose();
                    manager.CloseAllDatabases();
                }
                Assert.Null(fehler?.Message);
                return seiten;
            }
        }

        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}

using System;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
            using (var folder = new TestFolder())
            {
                ViewerManager manager = ViewerHost.Manager;
                manager.OpenDatabase(ViewerHost.CreateKosimResults(folder));
                PreviewPageInfo[] seiten = null;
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
                        // the pages as the preview control makes them
                        PrintDocument dokument = Field<PrintPreviewControl>(fenster, "vorschau").Document;
                        var controller = new PreviewPrintController();
                        dokument.PrintController = controller;
                        dokument.Print();
                        seiten = controller.GetPreviewPageInfo();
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
                // contents and the overflow structures' results (the section of overflow events is empty and left out)
                Assert.Equal(2, seiten.Length);
            }
        }

        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}

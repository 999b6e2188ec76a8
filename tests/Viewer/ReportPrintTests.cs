using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.Viewer
{
    /// <summary>
    /// Drucken in the report's preview, then OK in the print dialog: the report goes to the printer (the CUPS PDF
    /// printer that .ci/run sets up).
    /// </summary>
    public class ReportPrintTests
    {
        [Fact]
        public void PrintGivesAllPagesToThePrinter()
        {
            Assert.NotEmpty(PrinterSettings.InstalledPrinters);
            int gedruckt = 0;
            // the report as ReportPreviewTests shows it from the report manager: three pages, the third in landscape
            Assert.Equal(3, ReportPreviewTests.ShowReport(new[]
            {
                "INSERT INTO EINSTAU (ID, BAUWERK, JAHR, RANG, ZEITRAUM, MAXIMALERUEBERLAUF, SUMMEUEBERLAUF) VALUES (1, 'RUE1', 2020, 1, 95, 0.8, 4200)"
            }, fenster =>
            {
                // page 2 previewed alone (the document's page range), the preview drawn
                fenster.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<NumericUpDown>().Single().Value = 2;
                PrintPreviewControl vorschau = fenster.Controls.OfType<PrintPreviewControl>().Single();
                vorschau.Refresh();
                vorschau.Document.PrintPage += (s, e) => gedruckt += vorschau.Document.PrintController.IsPreview ? 0 : 1;
                // OK in the print dialog, a modal dialog: pressed from within its message loop
                View.PartsJobsTests.WhenShown<Form>(dialog => ((Button)dialog.AcceptButton).PerformClick(), f => f.Text == "Print");
                fenster.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Drucken").PerformClick();
            }));
            Assert.Equal(3, gedruckt);
        }
    }
}

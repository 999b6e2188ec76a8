using System.Drawing.Drawing2D;
using System.Linq;
using Evdania.Tests.ViewerMain;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.Viewer
{
    /// <summary>
    /// The network view styles each link by its type (TRANSPORTTYP of 022's export) and transport mode.
    /// </summary>
    public class LinkStyleTests
    {
        /// <summary>
        /// A Haltung in RetentionMitRueckstau gets the wide arrow, unfilled, and the dashed backwater pen; a Verknuepfung
        /// the thin pen and the small filled arrow.
        /// </summary>
        [Fact]
        public void HaltungAndVerknuepfungAreDrawnInTheirStyles()
        {
            ViewerMainHandlersTests.WithMainWindow(new[]
            {
                "UPDATE TRANSPORTBESTAND SET TRANSPORTTYP = 0, TRANSPORTMODUS = 2 WHERE ID = 10",
                "UPDATE TRANSPORTBESTAND SET TRANSPORTTYP = 2 WHERE ID = 11",
            }, (frm, netz) =>
            {
                DiagramLinkKosim haltung = netz.Document.OfType<DiagramLinkKosim>().Single(l => l.Id == 10);
                Assert.Equal((12f, false, DashStyle.Custom), (haltung.ToArrowWidth, haltung.ToArrowFilled, haltung.Pen.DashStyle));
                Assert.Equal(new float[] { 6, 3 }, haltung.Pen.DashPattern);
                DiagramLinkKosim verknuepfung = netz.Document.OfType<DiagramLinkKosim>().Single(l => l.Id == 11);
                Assert.Equal((4f, 1f), (verknuepfung.ToArrowWidth, verknuepfung.Pen.Width));
            });
        }
    }
}

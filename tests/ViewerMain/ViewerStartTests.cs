using System.IO;
using System.Linq;
using Evdania.Viewer;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.ViewerMain
{
    /// <summary>
    /// The viewer's start: the main window, created as its program creates it, opens a result database of this program,
    /// shows its network and closes it again.
    /// </summary>
    public class ViewerStartTests
    {
        [Fact]
        public void MainWindowOpensAResultDatabaseShowsItsNetworkAndClosesIt()
        {
            ViewerMainHandlersTests.WithMainWindow(null, (frm, netzansicht) =>
            {
                ViewerManager viewerManager = ViewerManager.GetInstance(null, null);
                Assert.True(File.Exists(viewerManager.ActiveDatabase));
                Assert.Equal("ergebnis.idbr", Path.GetFileName(viewerManager.ActiveDatabase));
                Assert.Equal("KOSIM", viewerManager.ActiveResultType);
                Assert.Equal(new[] { "KA", "RUE1", "S1" }, netzansicht.Document.OfType<KosimViewerNode>().Select(n => n.Name).OrderBy(n => n));

                frm.Close();
                Assert.True(frm.IsDisposed);
                Assert.Empty(viewerManager.DatenbankListe);
            });
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Database;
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
            using (var folder = new TestFolder("viewermain"))
            {
                string file = folder.File("ergebnis.idbr");
                var db = new DirectDatabase(EnumDbManagerType.SQLite);
                db.Create(file);
                foreach (string sql in File.ReadAllText(folder.File("kosim-ergebnis.sql")).Split(';').Select(s => s.Trim()).Where(s => s.Length > 0))
                    db.ExecuteDirectNonQuery(sql);
                db.Commit();
                db.Close();

                string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
                ViewerManager viewerManager = ViewerManager.GetInstance(config, null);
                viewerManager.IsKosimViewer = true;
                // the user's settings of an earlier start
                string saveDirectory = viewerManager.SaveDirectoryEinstellungen;
                viewerManager.SaveDirectoryEinstellungen = folder.Path;
                File.Copy(Path.Combine(config, "Einstellungen.config.xml"), folder.File("Einstellungen.config.xml"));
                try
                {
                    var frm = new FrmViewerMain(viewerManager);
                    frm.Load += (s, e) => viewerManager.OpenDatabase(file);
                    frm.Show();
                    Application.DoEvents();

                    Assert.Equal(file, viewerManager.ActiveDatabase);
                    Assert.Equal("KOSIM", viewerManager.ActiveResultType);
                    Assert.Equal(new[] { "KA", "RUE1", "S1" }, frm.Netzansicht.Document.OfType<KosimViewerNode>().Select(n => n.Name).OrderBy(n => n));

                    frm.Close();
                    Assert.True(frm.IsDisposed);
                    Assert.Empty(viewerManager.DatenbankListe);
                }
                finally
                {
                    viewerManager.MainForm = null;
                    viewerManager.IsKosimViewer = false;
                    viewerManager.SaveDirectoryEinstellungen = saveDirectory;
                }
            }
        }
    }
}

/*
 * Creates a result database in Firebird form with the host helper and opens it through the shared
 * manager. It then checks that the database keeps its Firebird type and that the tree gains a root
 * for the file with a manhole table node beneath it.
 */
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Database;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.ViewerCore
{
    /// <summary>
    /// A Firebird result of this program (.idbf, as 022's Firebird export writes it) opened through the viewer as it is.
    /// </summary>
    public class FirebirdResultTests
    {
        private static ViewerManager Manager => ViewerHost.Manager;

        [Fact]
        public void FirebirdResultOpensWithTheTreeOfItsTables()
        {
            using (var folder = new TestFolder())
            {
                // The .idbf name together with the Firebird type gives the file the form of a
                // Firebird export, filled with the helper's program-info and manhole rows.
                string file = ViewerHost.CreateKosimResults(folder, "ergebnis.idbf", typ: EnumDbManagerType.Firebird);
                DatenbankManager db = Manager.OpenDatabase(file);
                try
                {
                    Assert.True(db.IsOpen);
                    Assert.Equal(EnumDbManagerType.Firebird, db.DB.DbManagerType);
                    // Single demands exactly one root whose text contains ergebnis, so a root left
                    // over from an earlier test would fail this line.
                    TreeNode root = ViewerHost.Tree.TreeViewControl.Nodes.Cast<TreeNode>().Single(n => n.Text.Contains("ergebnis"));
                    Assert.Contains(ViewerJobsTests.Alle(root), n => n.Text.Contains("SchachtBestand"));
                }
                finally
                {
                    // Closing in finally keeps the shared manager's list and tree empty for the
                    // next test even when an assertion throws.
                    Manager.CloseAllDatabases();
                }
            }
        }
    }
}

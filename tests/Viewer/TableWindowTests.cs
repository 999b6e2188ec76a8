using System.Linq;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Evdania.Tests.ViewerCore;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.Viewer
{
    /// <summary>
    /// A table window opened from the tree: its grid under the window's menu and toolbar, following the window's size,
    /// filtered through the filter bar.
    /// </summary>
    public class TableWindowTests
    {
        [Fact]
        public void GridFillsTheRoomBelowTheToolbarAndIsFilteredThroughItsFilterBar()
        {
            using (var folder = new TestFolder())
            {
                ViewerManager manager = ViewerHost.Manager;
                string file = ViewerHost.CreateKosimResults(folder);
                manager.OpenDatabase(file);
                try
                {
                    var table = (UcShowTable)manager.ShowTable("SCHACHTBESTAND", file, "Schächte", true, null);
                    C1TrueDBGrid grid = table.Grid;
                    ToolStrip toolbar = table.Controls.OfType<ToolStrip>().Single(t => !(t is MenuStrip) && !(t is StatusStrip));
                    Assert.True(grid.Top >= toolbar.Bottom);
                    table.Parent.Width += 100;
                    Assert.Equal(table.ClientSize.Width, grid.Width);

                    // the user types into the filter bar's cell above the name column
                    TextBox filter = grid.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TextBox>())
                        .ElementAt(grid.Columns.IndexOf(grid.Columns["BEZEICHNUNG"]));
                    filter.Text = "S2";
                    for (int i = 0; i < 40 && grid.Splits[0].Rows.Count != 1; i++)
                    {
                        Thread.Sleep(50);
                        Application.DoEvents();
                    }
                    Assert.Equal(1, grid.Splits[0].Rows.Count);
                }
                finally
                {
                    manager.CloseAllDatabases();
                }
            }
        }
    }
}

/*
 * Opens a results database built in the test folder, shows the colouring dialog on it and adds one
 * class to the Knoten page's table. It sets the class colour while a grid cell edit is open, then
 * clicks the colouring button and checks the colour stored for RUE1. The finally block closes the
 * databases even when an assert fails.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Tests.ViewerCore;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.Viewer
{
    /// <summary>
    /// The colouring dialog as the main window opens it on the active result: a class takes the colour picked for it.
    /// </summary>
    public class ColouringPickTests
    {
        [Fact]
        public void PickedColourStaysWhenTheCellEditEndsAndColoursTheElement()
        {
            using (var folder = new TestFolder())
            {
                ViewerManager manager = ViewerHost.Manager;
                DatenbankManager db = manager.OpenDatabase(ViewerHost.CreateKosimResults(folder));
                try
                {
                    using (var frm = new Evdania.Viewer.Core.Coloring.FrmColoring(EExecutingProgram.Viewer, manager.AktuelleDatenbank, false))
                    {
                        frm.Show();
                        Application.DoEvents();
                        var page = (Control)frm.EinfaerbenPages["Knoten"];
                        DataGridView grid = page.Controls.OfType<DataGridView>().Single();
                        DataTable klassen = frm.EinfaerbenPages["Knoten"].EinfaerbungUI.GetTable();
                        // DBNull leaves the class without a colour until the edit below sets one.
                        klassen.Rows.Add(DBNull.Value, 0.0, 100000.0);

                        // the double click on the colour cell: the grid's cell edit, the colour dialog's pick, the edit's end
                        grid.CurrentCell = grid[0, 0];
                        // The colour is written to the table while the cell is in edit mode, so
                        // EndEdit must not overwrite it with the editor's old value.
                        grid.BeginEdit(true);
                        klassen.Rows[0][0] = Color.Blue;
                        grid.EndEdit();
                        // Alle searches nested containers; Single demands exactly one button with
                        // this text.
                        Alle(frm).OfType<Button>().Single(b => b.Text == "Einfärben").PerformClick();

                        // ARGB values are compared because Color equality also compares names, so
                        // equal colours made in different ways would differ.
                        Assert.Equal(Color.Blue.ToArgb(), db.DictKnotenFarbe["RUE1"].GetColor().ToArgb());
                    }
                }
                finally
                {
                    manager.CloseAllDatabases();
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Alle(Control control)
        {
            // Pre-order, starting with the control itself.
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Alle));
        }
    }
}

/*
 * Loads stored sensitivity results into a KosimProcess and checks them two ways: directly through
 * SensitivitaetManager, and through the tree and grids of FormSensitivitaet. The first test reads
 * the varied parameter's name, unit and values, builds the selection tree, and then asks for one
 * result column over that parameter, once for the basin and once for the balance node. The window
 * tests select a result node in the tree, let the form handle the selection, and read the
 * DataTable bound to the 2D or 3D grid. Each test loads its own KosimProcess, so no test sees
 * another's state.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Data.Process.Sensitivitaet;
using Xunit;

namespace Evdania.Tests.Sensitivity
{
    /// <summary>
    /// The results of a sensitivity run (tests/data/sensitivity: one varied basin volume, three runs) read as
    /// FormSensitivitaet reads them, and the window showing them.
    /// </summary>
    public class SensitivitaetTests
    {
        /// <summary>
        /// Resolves the file against data/sensitivity beside the test assembly. The default file
        /// varies one parameter, and sensitivitaet2.xml varies two.
        /// </summary>
        private static KosimProcess Ergebnisse(string datei = "sensitivitaet.xml")
        {
            var kp = new KosimProcess();
            kp.ReadXml(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "sensitivity", datei));
            return kp;
        }

        [Fact]
        public void ValuesOfEachRunComeOverTheVariedParameter()
        {
            var sm = new SensitivitaetManager(Ergebnisse(), new KosimInventory());
            Assert.Equal(1, sm.countUG);

            string einheit = "";
            int nummer = 0;
            // The unit and the parameter number come back through the ref arguments. The number is
            // passed on to both GetListAbhaengigeGroesseFor1UG calls below.
            Assert.Equal("Volumen", sm.GetNameUnabhaengigeGroesse(1, ref einheit, ref nummer));
            Assert.Equal("m³", einheit);
            var lUG = new List<float>();
            sm.GetListUnabhaengigeGroesse(ref lUG, 1);
            // There is one value per run, in run order, for three runs.
            Assert.Equal(new float[] { 100, 150, 200 }, lUG);

            // tree: result group, its balance node and the basin, each with the result columns
            var tree = new TreeView();
            sm.SetTreeNode(tree.Nodes);
            // There is exactly one root node. Its children are ordered with the balance node first
            // and the basin second, and the window test relies on that order when it takes
            // Nodes[1].
            TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
            Assert.Equal(new[] { "Summe - Mischwasserbauwerke", "RÜB 1" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));

            // the basin (plain run's row left out) and the balance of mean annual values
            var lAG = new List<AG>();
            // For the basin, the parent is the root's text and the flag is false. Each AG pairs
            // the run's volume (UG1) with its VQue value, so 100 gives 5000, 150 gives 4200 and
            // 200 gives 3600.
            sm.GetListAbhaengigeGroesseFor1UG(ref lAG, "VQue", "RÜB 1", nummer, root.Text, false, "Volumen");
            Assert.Equal(new float?[] { 100, 5000, 150, 4200, 200, 3600 }, lAG.SelectMany(a => new[] { a.UG1, a.AG_Wert }));
            // The same list is reused for the balance node, so it is emptied first.
            lAG.Clear();
            // For the balance node, the parent is empty and the flag is true. Its values run 6000,
            // 5100 and 4400 over the same three volumes.
            sm.GetListAbhaengigeGroesseFor1UG(ref lAG, "VQue", "Summe - Mischwasserbauwerke", nummer, "", true, "Volumen");
            Assert.Equal(new float?[] { 100, 6000, 150, 5100, 200, 4400 }, lAG.SelectMany(a => new[] { a.UG1, a.AG_Wert }));
        }

        [Fact]
        public void WindowShowsTheSelectedResultOverTheVariedParameter()
        {
            using (var form = new FormSensitivitaet(Ergebnisse(), new KosimInventory()))
            {
                form.Show();
                var tree = (TreeView)form.Controls.Find("tV_Auswahl", true).Single();
                // Nodes[1] is "RÜB 1", following the child order asserted in the first test.
                TreeNode bauwerk = tree.Nodes[0].Nodes[1];
                tree.SelectedNode = bauwerk.Nodes.Cast<TreeNode>().Single(n => n.Text == "VQue");
                // Processes pending messages so the form has reacted to the selection before its
                // grid is read.
                Application.DoEvents();

                var table = (DataTable)((DataGridView)form.Controls.Find("dGV_2D", true).Single()).DataSource;
                // Column 0 holds the varied volume and column 1 the selected result. These are the
                // same basin values the manager returned above.
                Assert.Equal(new[] { 100.0, 150.0, 200.0 }, table.Rows.Cast<DataRow>().Select(r => (double)r[0]));
                Assert.Equal(new[] { 5000.0, 4200.0, 3600.0 }, table.Rows.Cast<DataRow>().Select(r => (double)r[1]));
            }
        }
    
        /// <summary>
        /// Two varied parameters: the surface's grid, shown as table, holds each run's value at its two parameter values.
        /// </summary>
        [Fact]
        public void WindowShowsTheGridOverTwoVariedParameters()
        {
            using (var form = new FormSensitivitaet(Ergebnisse("sensitivitaet2.xml"), new KosimInventory()))
            {
                form.Show();
                var tree = (TreeView)form.Controls.Find("tV_Auswahl", true).Single();
                // In the two-parameter file, the first child of the root holds the result nodes.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "VQue");
                Application.DoEvents();

                var table = (DataTable)((DataGridView)form.Controls.Find("dGV_3D", true).Single()).DataSource;
                // Row 0 is a header: an empty corner cell followed by one parameter's values. Each
                // later row starts with the other parameter's value, so the run at 10 and 100
                // gives 5000, and the run at 20 and 200 gives 3500.
                Assert.Equal(new object[] { System.DBNull.Value, 100f, 200f }, table.Rows[0].ItemArray);
                Assert.Equal(new object[] { 10.0, 5000f, 4000f }, table.Rows[1].ItemArray);
                Assert.Equal(new object[] { 20.0, 4500f, 3500f }, table.Rows[2].ItemArray);
            }
        }
    }
}

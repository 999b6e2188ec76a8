/*
 * Each fact runs a static scenario method inside the main program through KosimRun and checks the
 * string it returns line by line. Selections builds three selection controls on a new project and
 * picks the last entry of each, setting the picked item next to the value a ValueChanged handler
 * read. StoredData stores a non-default method on a natural-area set, selects it in the tree and
 * reads the grid's value. It then links a new time series' elements to two inserted nodes and
 * lists the element property names.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.View;
using Xunit;
using static Evdania.Tests.View.PartsJobsTests;

namespace Evdania.Tests.View
{
    /// <summary>
    /// The property grid's selection drop-downs and the parameter objects it shows, from the program's start in demo
    /// mode (KosimRun); needs a display.
    /// </summary>
    public class SelectionControlTests
    {
        /// <summary>
        /// Reads the static field on every access, so it follows a manager replaced through the ref
        /// arguments below.
        /// </summary>
        private static InventoryManager Manager => KosimProject.inventoryManager;

        /// <summary>The user picks the list's last entry; the control's value as a ValueChanged handler reads it.</summary>
        private static string Pick(Control control, string list, Func<string> value)
        {
            string seen = null;
            // The event is found by name through reflection, so any control with a ValueChanged
            // event fits; the handler stores the value at the moment the event fires.
            control.GetType().GetEvent("ValueChanged").AddEventHandler(control, new EventHandler((s, e) => seen = value()));
            ListBox box = Get<ListBox>(control, list);
            // Count − 1 picks the last entry; on an empty list it is −1, which clears the
            // selection. If ValueChanged never fires, seen stays null and the text after "=" is
            // empty.
            box.SelectedIndex = box.Items.Count - 1;
            // A pick of entry P1 whose handler also read P1 yields the line "P1=P1".
            return box.SelectedItem + "=" + seen + "\n";
        }

        public static string Selections(MainForm app, string argument)
        {
            app.fileNew();
            // The period is created before the period control is built, so the control's list can
            // offer it.
            Periode.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
            var area = new ParametersatzAbflussControl(null, FlaecheKind.befestigt);
            var dryWeather = new ParametersatzTWAbflussspendeSelectControl(null);
            var period = new PeriodeSelectControl(new PeriodeSelectElement(TypPeriodeKind.NichtFestgelegt));
            return Pick(area, "listBoxParametersatz", () => area.Parametersatz) +
                Pick(dryWeather, "listBoxParametersatzTWAbflussspende", () => dryWeather.ParametersatzTWAbflussspende) +
                Pick(period, "listBoxPeriode", () => period.Periodenname);
        }

        [Fact]
        public void ValueChangedHandlerReadsTheEntryJustPicked()
        {
            using (var home = new TestFolder())
            {
                // The trailing newline leaves an empty last element, which the "=" filters below
                // drop.
                string[] lines = KosimRun.Run(typeof(SelectionControlTests), nameof(Selections), home.Path).Split('\n');
                Assert.Equal(3, lines.Count(l => l.Contains("=")));
                // Splitting "A=A" gives "A" and "A"; a value that itself contains "=" would
                // compare only its first part.
                Assert.All(lines.Where(l => l.Contains("=")), line => Assert.Equal(line.Split('=')[0], line.Split('=')[1]));
            }
        }

        public static string StoredData(MainForm app, string argument)
        {
            app.fileNew();
            // a natural-area set whose stored method is not the default, opened from the tree
            var set = Manager.dsKosimInventory.ParametersatzAbflussNatuerlich.First();
            // The column holds the enum as an int; the grid should show it as the member name
            // Lutz.
            set.TypBerechnungsverfahren = (int)TypBerechnungsverfahrenParametersatzAbflussNatuerlichKind.Lutz;
            TreeView tree = app.GetCurrentTreeView();
            // Selecting the tree node whose Tag is the set's id is what puts its info object into
            // the property grid; First throws if no node at any depth matches.
            tree.SelectedNode = Flatten(tree.Nodes).First(n => Equals(n.Tag, set.id));
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            string text = TypeDescriptor.GetProperties(info)["TypBerechnungsverfahren"].GetValue(info) + "\n";
            // a time series of two elements, each linked to an element of the system
            KosimProject.KosimDoc.InsertSchacht();
            KosimProject.KosimDoc.InsertKlaeranlage();
            int series = Zeitreihe.Create(ref KosimProject.inventoryManager);
            // After fileNew and the two inserts, the test expects exactly two nodes here; each
            // node's UserFlags is its inventory id.
            foreach (var node in KosimProject.KosimDoc.OfType<Evdania.Kosim.View.Node.KosimNode>())
            {
                int element = ZeitreiheElement.Create(ref KosimProject.inventoryManager, series);
                Manager.dsKosimInventory.ZeitreiheElement.Single(r => r.id == element).IDObjekt = node.UserFlags;
                text += KosimSystem.GetBezeichnung(ref KosimProject.inventoryManager, node.UserFlags) + ",";
            }
            // built as the tree builds it on selection (the tree lists no time series)
            var elements = new ZeitreiheInfo(series, null).ZeitreiheElement;
            // The trailing comma gives this line the same shape as the names line, so the test can
            // compare them as whole strings.
            return text + "\n" + string.Join(",", TypeDescriptor.GetProperties(elements).Cast<PropertyDescriptor>().Select(p => p.DisplayName)) + ",";
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));

        [Fact]
        public void GridShowsTheStoredMethodAndTheTimeSeriesElementNames()
        {
            using (var home = new TestFolder())
            {
                string[] lines = KosimRun.Run(typeof(SelectionControlTests), nameof(StoredData), home.Path).Split('\n');
                Assert.Matches("^[^,]+,[^,]+,$", lines[1]);
                Assert.Equal("Lutz|" + lines[1], lines[0] + "|" + lines[2]);
            }
        }
    }
}

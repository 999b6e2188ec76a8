using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.View;
using Evdania.Kosim.View.Node;
using Northwoods.Go;
using Xunit;

namespace Evdania.Tests.View
{
    /// <summary>
    /// Combined-sewer structures of the seven types (DBH … RUE) in the main program: symbol and overflow ports, grid
    /// fields, type change, and the ISYBAU import's types (KosimRun, needs a display).
    /// </summary>
    public class StructureTypesTests
    {
        private static readonly string[] Types = { "DBH", "DBN", "SKUE", "SKOE", "FBH", "FBN", "RUE" };

        /// <summary>A structure as drawn: its type, the lines of its symbol, and the manholes its visible overflow ports link to.</summary>
        private static string Name(KosimNode node) => KosimSystem.GetBezeichnung(ref KosimProject.inventoryManager, node.UserFlags);

        private static string Drawn(MischwasserbauwerkNode node)
        {
            using (var bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
                node.Paint(g, MainForm.App.GetCurrentNachweisView());
            string ports = string.Join(",", new[] { "myOutPortBecken", "myOutPortKlaer" }.Select(f => PartsJobsTests.Get<MischwasserbauwerkNodePort>(node, f))
                .Where(p => p.Visible).SelectMany(p => p.Links.Cast<TransportLink>()).Select(l => Name((KosimNode)l.ToPort.Node)));
            return Name(node) + ":" + node.Mischwasserbauwerktyp + " lines=" + (PartsJobsTests.Get<GraphicsPath>(node, "myPath").PointCount
                + PartsJobsTests.Get<GraphicsPath>(node, "myPath2").PointCount) / 2 + " overflow=" + ports;
        }

        private static string DrawnAll() =>
            string.Join("\n", KosimProject.KosimDoc.OfType<MischwasserbauwerkNode>().OrderBy(n => n.UserFlags).Select(Drawn)) + "\n";

        /// <summary>The properties the grid shows for the selected node.</summary>
        private static string Grid(MainForm app, MischwasserbauwerkNode node)
        {
            app.GetCurrentNachweisView().Selection.Select(node);
            GridItem root = app.GetCurrentPropertyGrid().SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            // under their categories
            return Name(node) + ": ," + string.Join(",", root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>())
                .Select(i => i.PropertyDescriptor.Name).OrderBy(n => n)) + ",\n";
        }

        public static string SevenTypes(MainForm app, string folder)
        {
            // one structure of each type, made with the inventory manager: to the treatment plant, overflow to a manhole of its own;
            // the DBH with its overflows decoupled and its clarifier overflow to the manhole K
            string file = Path.Combine(folder, "sieben.kdtb");
            app.fileNew();
            InventoryManager m = KosimProject.inventoryManager;
            int ka = Klaeranlage.Create(ref m, DatenKind.Kosimdaten);
            for (int i = 0; i < 7; i++)
            {
                int s = Schacht.Create(ref m, DatenKind.Kosimdaten);
                Schacht.Get(ref m, s).Bezeichnung = "S" + i;
                KosimInventory.MischwasserbauwerkRow row = Mischwasserbauwerk.Get(ref m, Mischwasserbauwerk.Create(ref m, DatenKind.Kosimdaten));
                row.Bezeichnung = Types[i];
                row.mischwasserbauwerktyp = i;
                row.IDZiel = Transport.CreateConnection(ref m, ka);
                row.IDBeckenueberlauf = Transport.CreateConnection(ref m, s);
                KosimSystemScreen.SetElevationData(m, row.id, new PointF(100 * i, 0));
                KosimSystemScreen.SetElevationData(m, s, new PointF(100 * i, 150));
            }
            KosimInventory.MischwasserbauwerkRow dbh = m.dsKosimInventory.Mischwasserbauwerk.First(r => r.Bezeichnung == "DBH");
            int k = Schacht.Create(ref m, DatenKind.Kosimdaten);
            Schacht.Get(ref m, k).Bezeichnung = "K";
            dbh.UeberlaufEntkoppeln = true;
            dbh.IDKlaerueberlauf = Transport.CreateConnection(ref m, k);
            m.Format = Formattyp.BIN;
            m.Filename = file;
            m.Write();

            app.OpenFile(file);
            string result = DrawnAll();
            MischwasserbauwerkNode[] nodes = KosimProject.KosimDoc.OfType<MischwasserbauwerkNode>().OrderBy(n => n.UserFlags).ToArray();
            foreach (MischwasserbauwerkNode node in nodes.Where(n => new[] { "DBH", "SKOE", "RUE" }.Contains(Name(n))))
                result += Grid(app, node);
            // the type drop-down of the DBH, then FBH chosen in it; saved and opened again
            app.GetCurrentNachweisView().Selection.Select(nodes[0]);
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            PropertyDescriptor typ = TypeDescriptor.GetProperties(info)["Mischwasserbauwerktyp"];
            result += "offered=" + string.Join(",", typ.Converter.GetStandardValues(null).Cast<object>().Select(v => typ.Converter.ConvertToString(v))) + "\n";
            typ.SetValue(info, typ.Converter.ConvertFromString("FBH"));
            result += "changed " + Drawn(nodes[0]) + "\n";
            app.GetCurrentKosimProject().Store(Formattyp.BIN, file);
            app.OpenFile(file);
            return result + "reopened\n" + DrawnAll();
        }

        [Fact]
        public void EachTypeDrawsItsSymbolPortsAndFieldsAndChangesType()
        {
            using (var folder = new TestFolder())
            {
                string result = KosimRun.Run(typeof(StructureTypesTests), nameof(SevenTypes), folder.Path, folder.Path);
                // symbol lines and overflow links at their ports, after opening and again after save and reopen
                string drawn = "DBN:DBN lines=2 overflow=S1\nSKUE:SKUE lines=1 overflow=S2\nSKOE:SKOE lines=1 overflow=S3\n"
                    + "FBH:FBH lines=1 overflow=S4\nFBN:FBN lines=1 overflow=S5\nRUE:RUE lines=1 overflow=S6\n";
                Assert.StartsWith("DBH:DBH lines=2 overflow=S0,K\n" + drawn, result);
                Assert.Contains("reopened\nDBH:FBH lines=1 overflow=S0\n" + drawn, result);
                // the fields of each type's grid
                string[] grid = result.Split('\n');
                foreach (string field in new[] { ",Volumen,", ",Breite,", ",Laenge,", ",Tiefe,", ",LaengeSchwelleKlaerueberlauf,", ",UeberfallbeiwertKlaerueberlauf," })
                    Assert.Contains(field, grid.Single(l => l.StartsWith("DBH: ")));
                foreach (string field in new[] { ",Profiltyp,", ",Stauraumlaenge,", ",Profilhoehe,", ",LaengeSchwelleBeckenueberlauf,", ",UeberfallbeiwertBeckenueberlauf," })
                    Assert.Contains(field, grid.Single(l => l.StartsWith("SKOE: ")));
                Assert.Contains(",Trennschaerfe,", grid.Single(l => l.StartsWith("RUE: ")));
                Assert.DoesNotContain("Volumen", grid.Single(l => l.StartsWith("RUE: ")));
                // the drop-down offers the seven types; FBH removes the clarifier overflow and keeps the basin overflow
                Assert.Contains("offered=DBH,DBN,SKUE,SKOE,FBH,FBN,RUE\nchanged DBH:FBH lines=1 overflow=S0\n", result);
            }
        }

        public static string IsybauTypes(MainForm app, string folder)
        {
            PartsJobsTests.ImportIsybau(app, folder);
            return DrawnAll();
        }

        [Fact]
        public void IsybauStorageOfArt1And2GivesDrawnStructures()
        {
            using (var folder = new TestFolder("isybau"))
            {
                // S3 is a Speichereinrichtung of art 1; S2 becomes one of art 2
                File.AppendAllText(folder.File("netz.ST"), "ST 1S2                 1    2           Regenueberlaufbecken S2                 \n"
                    + "ST 2S2        \nST 3S2        \nST 4S2        \nST 5S2        \nST 6S2        \n");
                string result = KosimRun.Run(typeof(StructureTypesTests), nameof(IsybauTypes), folder.Path, folder.Path);
                Assert.Contains("S3:RUE lines=1", result);
                Assert.Contains("S2:DBH lines=2", result);
            }
        }
    }
}

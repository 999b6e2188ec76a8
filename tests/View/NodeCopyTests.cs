using System.Drawing;
using System.Linq;
using System.Reflection;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.View;
using Evdania.Kosim.View.Node;
using Northwoods.Go;
using Xunit;

namespace Evdania.Tests.View
{
    /// <summary>Nodes of the network view: where a node's label goes and what copying a node does to the source (KosimRun).</summary>
    public class NodeCopyTests
    {
        /// <summary>A new project with one node of each kind the Einfügen menu offers, plus a discharge point.</summary>
        private static KosimNode[] AllNodes(MainForm app)
        {
            app.fileNew();
            KosimDoc doc = KosimProject.KosimDoc;
            foreach (MethodInfo insert in typeof(KosimDoc).GetMethods().Where(m => m.Name.StartsWith("Insert") && m.Name != "InsertComment" && m.GetParameters().Length == 0))
                insert.Invoke(doc, null);
            doc.Add(EinleitstelleNode.Create(Einleitstelle.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten)));
            return doc.OfType<KosimNode>().ToArray();
        }

        /// <summary>The side of the node's body the label lies on: the one it stands out furthest beyond.</summary>
        private static PositionKind Side(KosimNode node)
        {
            var body = (RectangleF)node.GetType().GetProperty("BoundingRect").GetValue(node);
            RectangleF label = node.myLabel.Bounds;
            var beyond = new[] { (PositionKind.Top, body.Top - label.Bottom), (PositionKind.Left, body.Left - label.Right),
                (PositionKind.Right, label.Left - body.Right), (PositionKind.Bottom, label.Top - body.Bottom) };
            return beyond.OrderByDescending(b => b.Item2).First().Item1;
        }

        /// <summary>The job's text without the messages the program showed.</summary>
        private static string Found(string result) => result.Substring(0, result.IndexOf("\nmessages:"));

        public static string LabelSides(MainForm app, string argument)
        {
            string result = "";
            foreach (KosimNode node in AllNodes(app).Where(n => n.myLabel != null && n.myLabel.Text.Trim() != ""))
                foreach (PositionKind side in new[] { PositionKind.Top, PositionKind.Left, PositionKind.Right, PositionKind.Bottom })
                {
                    // as the node's context menu Label > Oben/Links/Rechts/Unten sets it
                    node.LabelPosition = side;
                    node.SetLabelPosition();
                    if (Side(node) != side) result += node.GetType().Name + " " + side + "->" + Side(node) + "\n";
                }
            return result;
        }

        [Fact]
        public void LabelSitsOnTheSideChosenInTheMenu()
        {
            using (var home = new TestFolder())
                Assert.Equal("", Found(KosimRun.Run(typeof(NodeCopyTests), nameof(LabelSides), home.Path)));
        }

        public static string CopyKeepsSource(MainForm app, string argument)
        {
            string result = "";
            GoView view = app.GetCurrentNachweisView();
            foreach (KosimNode node in AllNodes(app))
            {
                // a direction and label side other than those a new record gets (Bottom, Right)
                node.NodeDirection = PositionKind.Top;
                node.LabelPosition = PositionKind.Left;
                // as a node dropped onto the view is added (NachweisView.DoExternalDrop)
                view.StartTransaction();
                view.Document.AddCopy(node, new PointF(300, 300));
                view.FinishTransaction("Insert from TreeView");
                if (node.NodeDirection != PositionKind.Top || node.LabelPosition != PositionKind.Left)
                    result += node.GetType().Name + " source=" + node.NodeDirection + "," + node.LabelPosition + "\n";
            }
            return result;
        }

        [Fact]
        public void CopyingANodeLeavesTheSourceLayout()
        {
            using (var home = new TestFolder())
                Assert.Equal("", Found(KosimRun.Run(typeof(NodeCopyTests), nameof(CopyKeepsSource), home.Path)));
        }
    }
}

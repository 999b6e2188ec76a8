/*
 * Draws a circle node 20 units across with a name label and inflow and outflow ports. The circle
 * is kept so SetLocation can move it along with the node. Both ports share spot 1 of the node's
 * bounds.
 */
using System.Drawing;
using Northwoods.Go;

namespace Evdania.Viewer.Core
{
    /// <summary>
	/// Summary description for KosimNodeSchacht.
	/// </summary>
	public class KosimNodeSchacht : KosimViewerNode
	{
		private GoEllipse myEllipse;

		public override bool HasZulauf => true;

        public override bool HasAbfluss => true;

        public KosimNodeSchacht(KosimNodeValues values, IDiagramNode diagramNode) :
			base(values, diagramNode) {
		}

		protected override void Init(PointF position) {
			//hier wird die Textbox zur KnotenID angelegt 
			//und auf den durch wie vererbten Rahmen angebracht

			float knoten = 20;

            // The 20-unit diameter is fixed and does not depend on _StdSize.
            myEllipse = new GoEllipse {Size = new SizeF(knoten, knoten), Selectable = false, Movable = false};

            // Places the circle's top-left corner at the given position.
            myEllipse.Bounds = new RectangleF(position, myEllipse.Size);
			_goText = getGoText(Name, position) as GoText;

            _mainObjekt = myEllipse;
			Add(_goText);
            Add(myEllipse);
            _mainObjekt.Location = position;
		}

		/// <summary>
		/// After the base moves the node, the circle is set to the node's new location.
		/// </summary>
		public override void SetLocation(double x, double y) {
			base.SetLocation(x, y);
            myEllipse.Location = this.Location;
        }
		/// <summary>
		/// Inflow and outflow are placed at the same spot of a rectangle matching the node's
		/// bounding box.
		/// </summary>
		protected override void SetPortPositions() {
			GoRectangle inner = new GoRectangle();
			inner.Bounds = BoundingRect;
			SetSpotLocation(Zulauf, 1, inner, 1);
            SetSpotLocation(Abfluss, 1, inner, 1);
		}
	}
}

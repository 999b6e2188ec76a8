/*
 * Draws a small circle node with inflow and outflow ports. The circle is kept in a field so that
 * SetLocation can keep it at the node's location. Both ports are placed on the same spot of the
 * node's bounds.
 */
using System.Drawing;
using Northwoods.Go;

namespace Evdania.Viewer.Core
{
    /// <summary>
	/// Summary description for KosimNodeKnoten.
	/// </summary>
	public class KosimNodeKnoten: KosimViewerNode
	{
		private GoEllipse _ellipse;

		public override bool HasZulauf => true;

        public override bool HasAbfluss => true;

        public KosimNodeKnoten(KosimNodeValues values, IDiagramNode diagramNode) :
			base(values, diagramNode) {
		}

	    protected override void Init(PointF position) {
	        // Adding 2 below gives a circle about 13.43 units across.
	        float size = 11.428572f;

	        _ellipse = new GoEllipse {Size = new SizeF(size + 2, size + 2), Selectable = false, Movable = false};
	        // The bounds put the circle's top-left corner at the given position.
	        _ellipse.Bounds = new RectangleF(position, _ellipse.Size);

	        _goText = getGoText(Name, position) as GoText;

            _mainObjekt = _ellipse;
            Add(_goText);
	        Add(_ellipse);
            _mainObjekt.Location = position;
	    }

		/// <summary>
		/// After the base moves the node, the circle is moved to the new location so it does not
		/// stay behind.
		/// </summary>
		public override void SetLocation(double x, double y) {
			base.SetLocation(x, y);
            _ellipse.Location = Location;
		}

		/// <summary>
		/// Both ports use spot 1 of a rectangle matching the node's bounding box, so inflow and
		/// outflow share one point.
		/// </summary>
		protected override void SetPortPositions() {
			GoRectangle inner = new GoRectangle();
			inner.Bounds = BoundingRect;
			SetSpotLocation(Zulauf, 1, inner, 1);
			SetSpotLocation(Abfluss, 1, inner, 1);
		}
	}
}

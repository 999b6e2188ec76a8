/*
 * Draws a node as three lines running from a common centre toward the corners of a standard-size
 * triangle, rotated and labelled, with inflow and outflow ports. The triangle is used only as a
 * coordinate reference. The drawing is the only shape added besides the label.
 */
using System.Drawing;
using Northwoods.Go;

namespace Evdania.Viewer.Core
{
    /// <summary>
	/// Summary description for KosimNode_Klaeranlage.
	/// </summary>
	public class KosimNode_Klaeranlage : KosimViewerNode
	{
		/// <summary>
		/// Centre of a square of size _StdSize; every line starts here.
		/// </summary>
		private static float fcenter = _StdSize / 2f;
		private Pen _pen = new Pen(Color.Black);

		public override bool HasZulauf => true;

        public override bool HasAbfluss => true;

        public KosimNode_Klaeranlage(KosimNodeValues values, IDiagramNode diagramNode) :
			base(values, diagramNode) {
		}

		protected override void Init(PointF position) {
            new RectangleF(0, 0, _StdSize, _StdSize);
			GoEllipse outer = new GoEllipse {Size = new SizeF(_StdSize, _StdSize), Center = new PointF(fcenter, fcenter), Selectable = false, Movable = false};
			outer.Pen = new Pen(Color.Black, 1);

			GoRectangle inner = new GoRectangle {Size = new SizeF(_StdSize, _StdSize), Selectable = false, Movable = false};
			inner.Pen = new Pen(Color.Black, 1);

			// This triangle supplies the corner points A, B and C for the line ends; it is not
			// added to the node.
			GoTriangle kn = new GoTriangle {Size = new SizeF(_StdSize, _StdSize), Selectable = false, Movable = false};
			kn.Pen = new Pen(Color.Black, 1);

			// Each StartAt begins a new segment at the centre, so the result is three separate
			// lines rather than one path.
			GoDrawing drawing = new GoDrawing(GoFigure.TwoLines);
			drawing.Size = new SizeF(_StdSize, _StdSize);
			drawing.Center = new PointF(fcenter, fcenter);
			drawing.Selectable = false;
			drawing.Movable = false;
			drawing.Pen = new Pen(Color.Black, 1);
			drawing.StartAt(new PointF(fcenter, fcenter));
			// Stops short of corner A, pulled inward by _StdSize / 8 + 1 on both axes; with
			// _StdSize 40 that is 6 units.
			drawing.LineTo(new PointF(kn.A.X + _StdSize / 8f + 1, kn.A.Y + _StdSize / 8f + 1));

			drawing.StartAt(new PointF(fcenter, fcenter));
			// Mirrors the inset toward corner B: x is pulled left while y is pushed down.
			drawing.LineTo(new PointF(kn.B.X - (_StdSize / 8f + 1), kn.B.Y + _StdSize / 8f + 1));

			drawing.StartAt(new PointF(fcenter, fcenter));
			// The third line runs all the way to the apex C.
			drawing.LineTo(kn.C.X, kn.C.Y);

			// Rotation applies to all three lines together.
			drawing = Rotate(drawing);

			_goText = getGoText(Name, position) as GoText;

            _mainObjekt = drawing;
			Add(_goText);
			Add(_mainObjekt);
            _mainObjekt.Location = position;
		}
	}
}

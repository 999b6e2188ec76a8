/*
 * Draws a node as one filled outline of a rectangle above a wider downward triangle, hatched at 40
 * %, with a name label and an outflow port. ResetColor recolours the fill of that outline.
 */
using System.Drawing;
using Northwoods.Go;
using System.Drawing.Drawing2D;
using Brush = System.Drawing.Brush;

namespace Evdania.Viewer.Core
{
    /// <summary>
	/// Summary description for KosimNodeEinzeleinleiter.
	/// </summary>
	public class KosimNodeEinzeleinleiter: KosimViewerNode
	{
		private static float _faktor = 1.5f;

		public override bool HasAbfluss => true;

        public KosimNodeEinzeleinleiter(KosimNodeValues values, IDiagramNode diagramNode) :
			base(values, diagramNode) {
		}

		protected override void Init(PointF position) {
			HatchBrush brush = new HatchBrush(HatchStyle.Percent40, Color.White, Color.Black);
			// The rectangle and triangle serve only as coordinate guides for the path; neither is
			// added to the node.
			GoRectangle kn = new GoRectangle { Width = 14, Height = 18, Selectable = false, Movable = false, Brush = brush, PenColor = Color.Transparent };
			GoTriangle kn2 = new GoTriangle {Width = 28, Height = 22, Selectable = false, Movable = false, Brush = brush};
			// Moves the triangle left by a quarter of its width and down by the rectangle height.
			// If both start at the same left edge, the 28-wide triangle overhangs the 14-wide
			// rectangle by 7 on each side.
			kn2.Location = new PointF(kn2.Location.X - kn2.Width/4, kn2.Location.Y + kn.Height);
			kn2.PenColor = Color.Transparent;
			GoDrawing drawing = new GoDrawing();
			// Traces the rectangle's left side, out to the triangle's left corner, down to its
			// tip, back up, and up the right side, giving one outline with no inner line.
			drawing.StartAt(kn.Left, kn.Top);
			drawing.LineTo(kn.Left, kn.Bottom);
			drawing.LineTo(kn2.Left, kn.Bottom);
			drawing.LineTo(kn2.Left + kn2.Width / 2, kn2.Bottom);
			drawing.LineTo(kn2.Right, kn.Bottom);
			drawing.LineTo(kn.Right, kn.Bottom);
			drawing.LineTo(kn.Right, kn.Top);
			drawing.LineTo(kn.Left, kn.Top);
			drawing.CloseFigure();
			drawing.Brush = brush;
			drawing.PenColor = Color.Transparent;
			// Rotation is applied to the finished path, and the returned drawing replaces it.
			drawing = Rotate(drawing);

			_goText = getGoText(Name, position) as GoText;

            _mainObjekt = drawing;
            Add(_goText);
            Add(drawing);
            _mainObjekt.Location = position;
		}
		/// <summary>
		/// Changes only the brush colour, and only when the main object is a GoShape; otherwise
		/// nothing happens.
		/// </summary>
		public override void ResetColor(Color color) {
            GoShape sh = _mainObjekt as GoShape;
            if (sh != null) {
                sh.BrushColor = color;
            }
		}
	}
}

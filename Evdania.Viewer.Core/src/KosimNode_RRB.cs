/*
 * Draws a retention figure with a name label and ports for inflow, two outflows and overflow. When
 * RRB_DBN_Entkoppeln is off, the base places the ports and the second overflow is hidden. When it
 * is on, the second outflow is shown, and all three flow ports are placed by node orientation. In
 * both cases the overflow is then placed on a smaller inner square, using PortOrientUE1 and the
 * orientation. SetRueckstau draws the outline dashed.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Northwoods.Go;

namespace Evdania.Viewer.Core
{
    /// <summary>
	/// Summary description for KosimNode_RRB.
	/// </summary>
	public class KosimNode_RRB : KosimViewerNode
	{
		public override bool HasZulauf => true;

        public override bool HasAbfluss => true;

        public override bool HasAbfluss2 => true;

        public override bool HasUeberlauf => true;

        public KosimNode_RRB(KosimNodeValues values, IDiagramNode diagramNode) :
			base(values, diagramNode) {
		}

		protected override void Init(PointF position) {
            new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
			// The figure is _StdSize wide and faktor_plus times that high.
			GoDrawing drawing = new GoDrawing(GoFigure.Retention) {Width = _StdSize, Height = _StdSize * faktor_plus, Selectable = false, Movable = false};
			// The bounds put the figure's top-left corner at the given position.
			drawing.Bounds = new RectangleF(position, drawing.Size);

			drawing = Rotate(drawing);

			_goText = getGoText(Name, position) as GoText;

            _mainObjekt = drawing;
			Add(_goText);
			Add(_mainObjekt);
            _mainObjekt.Location = position;
		}

		protected override void SetPortPositions() {
			// Without decoupling, the base port layout is used and the second overflow port is
			// hidden.
			if (!_values.RRB_DBN_Entkoppeln) {
				base.SetPortPositions();
				if (Ueberlauf2 != null)
					Ueberlauf2.Visible = false;
			}
			else {
				GoRectangle inner = new GoRectangle();
				inner.Bounds = BoundingRect;

				if (Abfluss2 != null)
					Abfluss2.Visible = true;
				
                // Each orientation uses its own spot numbers for the three ports. An orientation
                // outside these four cases leaves them where they were.
                switch (_values.NodeOrient) {
					case PositionKind.Top:
						SetSpotLocation(Zulauf, 1, inner, 128);
						SetSpotLocation(Abfluss, 1, inner, 4);
						SetSpotLocation(Abfluss2, 1, inner, 2);
						break;
					case PositionKind.Left:
						SetSpotLocation(Zulauf, 1, inner, 64);
						SetSpotLocation(Abfluss, 1, inner, 2);
						SetSpotLocation(Abfluss2, 1, inner, 16);
						break;
					case PositionKind.Right:
						SetSpotLocation(Zulauf, 1, inner, 256);
						SetSpotLocation(Abfluss, 1, inner, 8);
						SetSpotLocation(Abfluss2, 1, inner, 4);
						break;
					case PositionKind.Bottom:
						SetSpotLocation(Zulauf, 1, inner, 32);
						SetSpotLocation(Abfluss, 1, inner, 16);
						SetSpotLocation(Abfluss2, 1, inner, 8);
						break;
				}
			}

			// Runs in both branches, so overflow placement never depends on decoupling.
			SetPortPositionUeberlauf();
		}

		private void SetPortPositionUeberlauf() {
			GoRectangle inner = InnerSmallerSquare();

			// Stays 0 when PortOrientUE1 is neither Left nor Right, or when NodeOrient matches no
			// case.
			int spottmp = 0;
			if (Ueberlauf != null) {
				Ueberlauf.Visible = true;
			}
			// Left and Right choose different spots for the same orientation, e.g. Top gives 256
			// for Left and 64 for Right.
			if (_values.PortOrientUE1 == PositionKind.Left) {
				switch (_values.NodeOrient) {
					case PositionKind.Top:
						spottmp = 256;
						break;
					case PositionKind.Left:
						spottmp = 128;
						break;
					case PositionKind.Right:
						spottmp = 32;
						break;
					case PositionKind.Bottom:
						spottmp = 64;
						break;
				}
			}
			else if (_values.PortOrientUE1 == PositionKind.Right) {
				switch (_values.NodeOrient) {
					case PositionKind.Top:
						spottmp = 64;
						break;
					case PositionKind.Left:
						spottmp = 32;
						break;
					case PositionKind.Right:
						spottmp = 128;
						break;
					case PositionKind.Bottom:
						spottmp = 256;
						break;
				}
			}

			SetSpotLocation(Ueberlauf, 1, inner, spottmp);
		}

		/// <summary>
		/// After the base handling, the outline pen is replaced by a pen of the same colour and
		/// width, dashed 3 on and 1 off in pen-width units.
		/// </summary>
		public override void SetRueckstau() {
			base.SetRueckstau();
            GoShape sh = _mainObjekt as GoShape;
            if (sh != null) {
                Pen ret = new Pen(sh.PenColor);
				ret.Width = sh.Pen.Width;
				ret.DashStyle = DashStyle.Custom;
				ret.DashPattern = new[] { 3, 1f };
                sh.Pen = ret;
			}
		}
	}
}

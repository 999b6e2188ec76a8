/*
 * Draws a node as a triangle twice the standard size, filled with a divot hatch and labelled with
 * the node name; it offers only an outflow port.
 */
using System.Drawing;
using Northwoods.Go;
using System.Drawing.Drawing2D;

namespace Evdania.Viewer.Core
{
    /// <summary>
	/// Summary description for KosimNodeAussengebiet.
	/// </summary>
	public class KosimNodeAussengebiet: KosimViewerNode
	{
		private static float _faktor = 2f;

		public override bool HasAbfluss => true;

        public KosimNodeAussengebiet(KosimNodeValues values, IDiagramNode diagramNode) :
			base(values, diagramNode) {
		}

		protected override void Init(PointF position) {
			float x = position.X;
			float y = position.Y;

			HatchBrush brush = new HatchBrush(HatchStyle.Divot, Color.Black, Color.Empty);

			// A sits at the position, B lies to the right by _StdSize × 2, and C is centred below;
			// with _StdSize 10 that gives B at x+20 and C at (x+10, y+20).
			GoTriangle kn = new GoTriangle { A = AsPointF(x, y), B = AsPointF((float)(x + _StdSize * _faktor), y), C = AsPointF((float)(x + _StdSize * _faktor / 2), (float)(y + _StdSize * _faktor)) };
			// Rotate returns the shape that is used from here on, so brush and flags are set on
			// its result.
			kn = Rotate(kn);

			kn.Brush = brush;
            kn.Movable = false;
            kn.Selectable = false;

			_goText = getGoText(Name, position) as GoText;

            _mainObjekt = kn;
            Add(_goText);
			Add(kn);
            _mainObjekt.Location = position;
		}
	}
}

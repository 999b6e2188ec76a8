/*
 * Draws a node as a hatched triangle one and a half times the standard size, with a name label and
 * an outflow port. The hatch pattern depends on the node's AlternativeFuellung value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Northwoods.Go;

namespace Evdania.Viewer.Core
{
    /// <summary>
	/// Summary description for KosimNodeGebiet.
	/// </summary>
	public class KosimNodeGebiet: KosimViewerNode
	{
		/// <summary>
		/// Because this is a double, the vertex products are computed in double and then cast to
		/// float.
		/// </summary>
		private static double _faktor = 1.5;

		public override bool HasAbfluss => true;

        public KosimNodeGebiet(KosimNodeValues values, IDiagramNode diagramNode) :
			base(values, diagramNode) {
		}

		protected override void Init(PointF position) {
			float x = position.X;
			float y = position.Y;

			// The alternative fill uses vertical lines; the default uses a 75 % hatch with black
			// as the background colour.
			HatchBrush brush = _values.AlternativeFuellung
				? new HatchBrush(HatchStyle.Vertical, Color.Black, Color.Empty)
				: new HatchBrush(HatchStyle.Percent75, Color.Empty, Color.Black);

			GoTriangle kn = new GoTriangle { A = AsPointF(x, y), B = AsPointF((float)(x + _StdSize * _faktor), y), C = AsPointF((float)(x + _StdSize * _faktor / 2), (float)(y + _StdSize * _faktor)) };
			// Rotate returns the shape used afterwards, so brush and flags are set on its result.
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

/*
 * Draws a node as a triangle one and a half times the standard size, with a name label. It offers
 * both inflow and outflow ports.
 */
using System.Drawing;
using Northwoods.Go;
using System.Drawing.Drawing2D;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Summary description for KosimNodeFlaeche.
    /// </summary>
    public class KosimNodeFlaeche : KosimViewerNode
    {
        /// <summary>
        /// Scale factor for the triangle's width and height relative to _StdSize.
        /// </summary>
        private static float _faktor = 1.5f;

        public override bool HasZulauf => true;

        public override bool HasAbfluss => true;

        public KosimNodeFlaeche(KosimNodeValues values, IDiagramNode diagramNode) :
            base(values, diagramNode)
        {
        }

        protected override void Init(PointF position)
        {
            float x = position.X;
            float y = position.Y;

            HatchBrush brush = new HatchBrush(HatchStyle.SolidDiamond, Color.Black, Color.Empty);

            // A is at the position and B is 1.5 × _StdSize to the right; C is the apex, centred
            // between them and 1.5 × _StdSize lower.
            GoTriangle kn = new GoTriangle
            {
                A = AsPointF(x, y),
                B = AsPointF((float)(x + _StdSize * _faktor), y),
                C = AsPointF((float)(x + _StdSize * _faktor / 2), (float)(y + _StdSize * _faktor))
            };
            // Rotate returns the shape used afterwards, so the flags below are set on the rotated
            // triangle.
            kn = Rotate(kn);

            kn.Movable = false;
            kn.Selectable = false;

            _goText = getGoText(Name, position) as GoText;

            _mainObjekt = kn;
            Add(_goText);
            Add(kn);
            // The position is applied again after the parts are added, placing the main shape at
            // the requested point.
            _mainObjekt.Location = position;
        }
    }
}

/*
 * Draws a standard-size circle node with a name label and ports for inflow, outflow and overflow.
 * The base places inflow and outflow, and the standard overflow placement follows.
 */
using System.Drawing;
using Northwoods.Go;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Summary description for KosimNode_RWN.
    /// </summary>
    public class KosimNode_RWN : KosimViewerNode
    {
        public override bool HasZulauf => true;

        public override bool HasAbfluss => true;

        public override bool HasUeberlauf => true;

        public KosimNode_RWN(KosimNodeValues values, IDiagramNode diagramNode) :
            base(values, diagramNode)
        {
        }

        protected override void Init(PointF position)
        {
            // The circle is created without a position; the Location assignment at the end places
            // it.
            GoEllipse el = new GoEllipse {Size = new SizeF(_StdSize, _StdSize), Selectable = false, Movable = false};


            _goText = getGoText(Name, position) as GoText;

            _mainObjekt = el;
            Add(_goText);
            Add(_mainObjekt);
            _mainObjekt.Location = position;
        }

        protected override void SetPortPositions()
        {
            // The base runs first so the overflow placement is applied on top of the regular
            // ports.
            base.SetPortPositions();
            SetPortPositionUeberlaufStandard();
        }
    }
}

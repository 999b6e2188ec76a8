/*
 * Defines a diagram node drawn as a dashed outline with two inner vertical lines, plus a name
 * label, that always reports having Zulauf, Abfluss and Ueberlauf connections. Init builds the
 * shape at a given position and adds both parts to the node. SetPortPositions adds the standard
 * Ueberlauf placement to the base port layout.
 */
using Northwoods.Go;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Evdania.Viewer.Core
{
    public class KosimNodeRigole : KosimViewerNode
    {
        private static Size _size = new Size(40, 40);

        #region Properties

        /// <summary>
        /// These three flags return a fixed true for every instance of this node type.
        /// </summary>
        public override bool HasZulauf
        {
            get { return true; }
        }

        public override bool HasAbfluss
        {
            get { return true; }
        }

        public override bool HasUeberlauf
        {
            get { return true; }
        }

        #endregion Properties

        #region Constructor

        public KosimNodeRigole(KosimNodeValues values, IDiagramNode diagramNode)
            : base(values, diagramNode)
        {
        }

        #endregion Constructor

        #region MethodsProtected

        protected override void Init(PointF position)
        {
            #region Makrorigole

            // Custom dash pattern of 4 units drawn and 2 units gap, used for every stroke of the
            // shape below.
            Pen _pen = new Pen(Color.Black);
            _pen.DashStyle = DashStyle.Custom;
            _pen.DashPattern = new float[]{4,2};

            GoDrawing _rigole = new GoDrawing((GoFigure)41);
            _rigole.Width = 20;
            _rigole.Height = 40;
            _rigole.Selectable = false;
            _rigole.Movable = false;
            _rigole.Bounds = new RectangleF(position, _rigole.Size);
            _rigole.Pen = _pen;

            // Two vertical lines are inset 6 units from each side, so for a 20 by 40 shape at
            // (0,0) they run at x=6 and x=14 from y=0 to y=40. Bounds must be set first because
            // these points come from Left, Right, Top and Bottom.
            _rigole.StartAt(new PointF(_rigole.Left + 6, _rigole.Top));
            _rigole.LineTo(new PointF(_rigole.Left + 6, _rigole.Bottom));
            _rigole.StartAt(new PointF(_rigole.Right - 6, _rigole.Top));
            _rigole.LineTo(new PointF(_rigole.Right - 6, _rigole.Bottom));

            // The drawing returned by Rotate replaces the local one, so the inner lines have to be
            // added before this call to be part of it.
            _rigole = Rotate(_rigole);

            #endregion Makrorigole

            _goText = getGoText(Name, position) as GoText;
            _mainObjekt = _rigole;

            Add(_goText);
            Add(_mainObjekt);
            _mainObjekt.Location = position;
        }

        protected override void SetPortPositions()
        {
            // The base layout runs first, then the Ueberlauf port is placed by the standard rule.
            base.SetPortPositions();
            SetPortPositionUeberlaufStandard();
        }

        #endregion MethodsProtected
    }
}

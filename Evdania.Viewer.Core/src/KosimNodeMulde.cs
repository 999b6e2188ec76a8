/*
 * Draws a basin-style node as a 40 by 40 square with a centred 20 by 20 square inside, joined
 * corner to corner by four lines. There is no Rotate call, so the shape is the same for every
 * orientation. SetPortPositions runs the base layout and then the standard overflow placement.
 */
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;
using System.Drawing.Drawing2D;

namespace Evdania.Viewer.Core
{
    public class KosimNodeMulde : KosimViewerNode
    {
        #region Properties
        /// <summary>
        /// Gibt <var> true </var> wenn der Knoten einen Zulauf hat.
        /// </summary>
        public override bool HasZulauf
        {
            // Always true, like the Abfluss and Ueberlauf flags below, so all three ports are
            // reported for every Mulde.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gibt <var> true </var> wenn der Knoten einen Abfluss hat.
        /// </summary>
        public override bool HasAbfluss
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gibt <var> true </var> wenn der Knoten einen Überlauf hat.
        /// </summary>
        public override bool HasUeberlauf
        {
            get
            {
                return true;
            }
        }
        #endregion
        #region Construction and Destruction
        private static Size _size = new Size(40, 40);

        ///<inheritdoc/>
        public KosimNodeMulde(KosimNodeValues values, IDiagramNode diagramNode)  : base(values, diagramNode)
        {
            
        }

        ///<inheritdoc/>
        protected override void Init(PointF position)
        {
            // The outer square is placed at position first because the inner square and the corner
            // lines take their coordinates from its edges.
            GoRectangle square = new GoRectangle();
            square.Width = 40;
            square.Height = 40;
            square.Selectable = false;
            square.Movable = false;
            square.Bounds = new System.Drawing.RectangleF(position, square.Size);

            GoRectangle square2 = new GoRectangle();
            square2.Width = 20;
            square2.Height = 20;
            square2.Selectable = false;
            square2.Movable = false;
            // Offsetting by half the size difference centres the inner square: 40/2 − 20/2 = 10
            // units in from the outer square's left and top.
            square2.Location = new PointF(
                square.Location.X + (square.Width / 2f - square2.Width / 2f),
                square.Location.Y + (square.Height / 2 - square2.Height / 2));

            GoDrawing d = new GoDrawing();
            d.Selectable = false;
            d.Movable = false;
            // Each of the four drawings joins one outer corner to the matching inner corner, e.g.
            // outer top-left to inner top-left.
            d.StartAt(new PointF(square.Left, square.Top));
            d.LineTo(new PointF(square2.Left, square2.Top));
            this.Add(d);

            GoDrawing d2 = new GoDrawing();
            d2.Selectable = false;
            d2.Movable = false;
            d2.StartAt(new PointF(square.Right, square.Top));
            d2.LineTo(new PointF(square2.Right, square2.Top));
            this.Add(d2);

            GoDrawing d3 = new GoDrawing();
            d3.Selectable = false;
            d3.Movable = false;
            d3.StartAt(new PointF(square.Left, square.Bottom));
            d3.LineTo(new PointF(square2.Left, square2.Bottom));
            this.Add(d3);

            GoDrawing d4 = new GoDrawing();
            d4.Selectable = false;
            d4.Movable = false;
            d4.StartAt(new PointF(square.Right, square.Bottom));
            d4.LineTo(new PointF(square2.Right, square2.Bottom));
            this.Add(d4);


            _goText = getGoText(Name, position) as GoText;

            // The outer square becomes _mainObjekt, so code that reads _mainObjekt sees it rather
            // than the inner square or the lines.
            _mainObjekt = square;

            this.Add(_goText);  // Add the TextBox to the GoLayerObject
            this.Add(square);  // Add the Rectangle to the GoLayerObject
            this.Add(square2);  // Add the Rectangle to the GoLayerObject

            _mainObjekt.Location = position;        // set the Location of the figure
        }
        #endregion

        #region Private
        protected override void SetPortPositions()
        {
            base.SetPortPositions();
            // The standard overflow placement runs after the base layout, so it is the last
            // placement applied to the overflow port.
            this.SetPortPositionUeberlaufStandard();
        }
        #endregion
    }
}

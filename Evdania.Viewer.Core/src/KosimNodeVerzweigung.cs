/*
 * Draws a branching node as a Y-shaped line figure and places its one inlet and two outlets on the
 * node's bounding rectangle according to NodeOrient. Init builds the figure inside a 25 by 25
 * rectangle that is never added to the node and moves the figure to position only at the end.
 * SetPortPositions does all the port placement itself, without calling the base layout.
 */
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;
using System.Drawing.Drawing2D;

namespace Evdania.Viewer.Core
{
    public class KosimNodeVerzweigung : KosimViewerNode
    {
        #region Properties
        
        /// <summary>
        /// Gibt <var> wahr </var>, da der Knoten einen Zulauf hat.
        /// </summary>
        public override bool HasZulauf
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gibt <var> wahr </var>, da der Knoten einen Abfluss hat.
        /// </summary>
        public override bool HasAbfluss
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gibt <var> wahr </var>, da der Knoten einen zweiten Abfluss hat.
        /// </summary>
        public override bool HasAbfluss2
        {
            // Fixed true; SetPortPositions places Abfluss2 alongside Abfluss.
            get
            {
                return true;
            }
        }
        #endregion
        #region Construction and Destruction

        static Size _size = new Size(40, 40);

        ///<inheritdoc/>
        public KosimNodeVerzweigung(KosimNodeValues values, IDiagramNode diagramNode)  : base(values, diagramNode)
        {
 
        }

        /// <summary>
        /// Der Initialisierungsprozess sorgt hauptsächlich für die Instanzierung des grafischen Elements. 
        /// </summary>
        protected override void Init(PointF position)
        {
            Pen blackPen = new Pen(Color.Black);
            blackPen.Width = 2;

            // The rectangle only supplies coordinates for the lines; it gets a transparent pen and
            // is never added to the node.
            GoRectangle r = new GoRectangle();
            r.Width = 25;
            r.Height = 25;
            r.Selectable = false;
            r.Movable = false;
            r.PenColor = Color.Transparent;

            // middle is the centre of the 25 by 25 frame, 12.5 units in from its left and top
            // edges.
            System.Drawing.PointF middle = new System.Drawing.PointF(r.Left + r.Width / 2, r.Top + r.Height / 2);


            GoDrawing d = new GoDrawing();
            d.Selectable = false;
            d.Movable = false;
            d.Pen = blackPen;
            // Three strokes form the Y: top centre to middle, then middle to the bottom-left
            // corner and middle to the bottom-right corner, each later one begun again at middle
            // by StartAt.
            d.StartAt(new PointF(r.Left + r.Width / 2, r.Top));
            d.LineTo(middle);

            d.StartAt(middle);
            d.LineTo(new PointF(r.Left, r.Bottom));

            d.StartAt(middle);
            d.LineTo(new PointF(r.Right, r.Bottom));

            // Rotate returns the figure to use, so d is reassigned before it becomes _mainObjekt.
            d = Rotate(d);

            _goText = getGoText(Name, position) as GoText;

            _mainObjekt = d;

            this.Add(_goText);  // Add the TextBox to the GoLayerObject
            this.Add(d);  // Add the Rectangle to the GoLayerObject

            // Because the frame was never placed at position, this assignment is what moves the
            // drawn figure to the node's position.
            _mainObjekt.Location = position;        // set the Location of the figure
        }


        /// <inheritdoc/>
        protected override void SetPortPositions()
        {
            // Ports are placed against the node's full bounding rectangle, and the base placement
            // is not called here.
            GoRectangle r = new GoRectangle();                          // outer rectangle
            r.Bounds = this.BoundingRect;

            // Each orientation gives every port its own flag, e.g. Top gives 128, 4 and 2 for
            // Zulauf, Abfluss and Abfluss2; any other NodeOrient leaves all three ports unplaced
            // by this method.
            switch (_values.NodeOrient)
            {
                case PositionKind.Top:
                    this.SetSpotLocation(Zulauf, 1, r, 128);
                    this.SetSpotLocation(Abfluss, 1, r, 4);
                    this.SetSpotLocation(Abfluss2, 1, r, 2);
                    break;
                case PositionKind.Left:
                    this.SetSpotLocation(Zulauf, 1, r, 64);
                    this.SetSpotLocation(Abfluss, 1, r, 2);
                    this.SetSpotLocation(Abfluss2, 1, r, 16);
                    break;
                case PositionKind.Right:
                    this.SetSpotLocation(Zulauf, 1, r, 256);
                    this.SetSpotLocation(Abfluss, 1, r, 8);
                    this.SetSpotLocation(Abfluss2, 1, r, 4);
                    break;
                case PositionKind.Bottom:
                    this.SetSpotLocation(Zulauf, 1, r, 32);
                    this.SetSpotLocation(Abfluss, 1, r, 16);
                    this.SetSpotLocation(Abfluss2, 1, r, 8);
                    break;
            }
        }

        #endregion
    }
}

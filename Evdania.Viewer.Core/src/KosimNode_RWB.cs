/*
 * Draws a basin node with inlet, outlet and one overflow as a hatched rectangle, adding two cross
 * lines only when the instance is a KosimNode_RKB. SetPortPositions runs the base layout and then
 * always shows the overflow. It places the overflow on the smaller inner rectangle with a flag
 * chosen from the overflow side and NodeOrient.
 */
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;
using System.Drawing.Drawing2D;

namespace Evdania.Viewer.Core
{
    public class KosimNode_RWB : KosimViewerNode
    {
        #region Properties
        /// <summary>
        /// Inlet, outlet and overflow are fixed true here, with no override for a second overflow.
        /// </summary>
        public override bool HasZulauf
        {
            get
            {
                return true;
            }
        }

        public override bool HasAbfluss
        {
            get
            {
                return true;
            }
        }

        public override bool HasUeberlauf
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Construction and Destruction
        /// <summary>
        /// Primary Constructor for the Element
        /// </summary>
        public KosimNode_RWB(KosimNodeValues values, IDiagramNode diagramNode)  : base(values, diagramNode)
        {
            
        }




        protected override void Init(PointF position)
        {

            // The Percent75 hatch has an empty foreground and a black background and becomes the
            // rectangle's fill once it is assigned as Brush below.
            HatchBrush hatchBrush2 = new HatchBrush(HatchStyle.Percent75, Color.Empty, Color.Black);
            GoDrawing square = new GoDrawing(GoFigure.Square);
            square.Width = _StdSize;
            square.Height = _StdSize * faktor_plus;
            square.Selectable = false;
            square.Movable = false;
            square.Bounds = new System.Drawing.RectangleF(position, square.Size);
            square.Brush = hatchBrush2;
            // CloseFigure ends the outline before any extra strokes are started.
            square.CloseFigure();
            // Only a KosimNode_RKB instance gets the two lines, 6 units below the top and 16 above
            // the bottom, the same offsets the DBH and DBN figures use.
            if (this is KosimNode_RKB)
            {
                square.StartAt(new PointF(square.Left, square.Top + 6));
                square.LineTo(new PointF(square.Right, square.Top + 6));
                square.StartAt(new PointF(square.Left, square.Bottom - 16));
                square.LineTo(new PointF(square.Right, square.Bottom - 16));
            }


            square = Rotate(square);

            _goText = getGoText(Name, position) as GoText;

            _mainObjekt = square;

            this.Add(_goText);  // Add the TextBox to the <b>GoLayerObject</b>
            this.Add(_mainObjekt);  // Add the Rectangle to the GoLayerObject

            _mainObjekt.Location = position;        // set the Location of the figure
        }


        protected override void SetPortPositions()
        {
            // The base layout runs first, then the overflow placement, which always runs for this
            // type.
            base.SetPortPositions();

            SetPortPositionBeckenueberlauf();
        }

        /// <summary>
        /// Positioniert den Überlauf
        /// </summary>
        private void SetPortPositionBeckenueberlauf()
        {
            GoRectangle innerSmallerSquare = this.InnerSmallerSquare();

            int specialFlags = 0;


            //Das Element bekommt immer einen Überlauf, wenn der Port angezeigt werden soll
            this.Ueberlauf.Visible = true;

            // Uses the four values of the single-overflow layout in KosimNodeMischwasserbauwerk
            // with the Left and Right branches exchanged: Left with NodeOrient Top gives 64 here,
            // the value that layout gives for Right. A side other than Left or Right leaves the
            // flag at 0.
            if (_values.PortOrientUE1 == PositionKind.Left)
            {
                switch (_values.NodeOrient)
                {
                    case PositionKind.Top:
                        specialFlags = 64;
                        break;
                    case PositionKind.Left:
                        specialFlags = 32;
                        break;
                    case PositionKind.Right:
                        specialFlags = 128;
                        break;
                    case PositionKind.Bottom:
                        specialFlags = 256;
                        break;
                }
            }
            else if (_values.PortOrientUE1 == PositionKind.Right)
            {
                switch (_values.NodeOrient)
                {
                    case PositionKind.Top:
                        specialFlags = 256;
                        break;
                    case PositionKind.Left:
                        specialFlags = 128;
                        break;
                    case PositionKind.Right:
                        specialFlags = 32;
                        break;
                    case PositionKind.Bottom:
                        specialFlags = 64;
                        break;
                }
            }

            // The flag is applied against the smaller inner rectangle, as in the single-overflow
            // layout of the Mischwasserbauwerk types.
            this.SetSpotLocation(this.Ueberlauf, 1, innerSmallerSquare, specialFlags);
        }

        #endregion
    }
}

using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;
using System.Drawing.Drawing2D;

namespace Evdania.Viewer.Core
{
    public class KosimNode_RUE : KosimNodeMischwasserbauwerk
    {
        #region Construction and Destruction
        /// <summary>
        /// Primary Constructor for the Element
        /// </summary>
        public KosimNode_RUE(KosimNodeValues values, IDiagramNode diagramNode)  : base(values, diagramNode)
        {
            
        }



        protected override void Init(PointF position)
        {

            HatchBrush hatchBrush2 = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoDrawing square = new GoDrawing(GoFigure.Square);
            square.Width = _StdSize;
            square.Height = _StdSize * faktor_plus;
            square.Selectable = false;
            square.Movable = false;
            square.Bounds = new System.Drawing.RectangleF(position, square.Size);

            // The diagonal runs from the top-left to the bottom-right corner of the rectangle as
            // first built.
            square.StartAt(new PointF(square.Left, square.Top));
            square.LineTo(new PointF(square.Right, square.Bottom));

            // Orientation is applied here instead of through Rotate. Left turns the figure 90
            // degrees about its centre, Right turns it the same way and then mirrors it
            // horizontally, and Top mirrors it vertically. Bottom or any other value keeps the
            // drawing as built.
            switch (_values.NodeOrient)
            {
                case PositionKind.Left:
                    square.Rotate(square.Center, 90);
                    break;
                case PositionKind.Right:
                    square.Rotate(square.Center, 90);
                    square.FlipHorizontal();
                    break;
                case PositionKind.Top:
                    square.FlipVertical();
                    break;
               
            }

            
            // The label is created from the original position, independent of any turn or flip
            // applied above.
            _goText = getGoText(Name, position) as GoText;

            _mainObjekt = square;

            this.Add(_goText);  // Add the TextBox to the <b>GoLayerObject</b>
            this.Add(_mainObjekt);  // Add the Rectangle to the GoLayerObject

            // Turning about the centre can move the figure's edges when width and height differ,
            // so setting Location last puts the final figure at position.
            _mainObjekt.Location = position;        // set the Location of the figure
        }

        #endregion
    }
    public class KosimNode_FBN : KosimNodeMischwasserbauwerk
    {
        #region Construction and Destruction
        /// <summary>
        /// Primary Constructor for the Element
        /// </summary>
        public KosimNode_FBN(KosimNodeValues values, IDiagramNode diagramNode)  : base(values, diagramNode)
        {
            
        }



        protected override void Init(PointF position)
        {

            HatchBrush hatchBrush2 = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoDrawing square = new GoDrawing(GoFigure.Square);
            square.Width = _StdSize;
            square.Height = _StdSize * faktor_plus;
            square.Selectable = false;
            square.Movable = false;
            square.Bounds = new System.Drawing.RectangleF(position, square.Size);

            // One full-width line drawn before Rotate, so its 6-unit offset is from the unturned
            // top edge.
            square.StartAt(new PointF(square.Left, square.Top + 6));
            square.LineTo(new PointF(square.Right, square.Top + 6));

            
            square = Rotate(square);

            _goText = getGoText(Name, position) as GoText;

            _mainObjekt = square;

            this.Add(_goText);  // Add the TextBox to the <b>GoLayerObject</b>
            this.Add(_mainObjekt);  // Add the Rectangle to the GoLayerObject

            _mainObjekt.Location = position;        // set the Location of the figure
        }

        #endregion
    }
    /// <summary>
    /// Built the same way as FBN, and both get the single-overflow layout in the base
    /// SetPortPositions.
    /// </summary>
    public class KosimNode_FBH : KosimNodeMischwasserbauwerk
    {
        #region Construction and Destruction
        /// <summary>
        /// Primary Constructor for the Element
        /// </summary>
        public KosimNode_FBH(KosimNodeValues values, IDiagramNode diagramNode)  : base(values, diagramNode)
        {
            
        }


        protected override void Init(PointF position)
        {

            HatchBrush hatchBrush2 = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoDrawing square = new GoDrawing(GoFigure.Square);
            square.Width = _StdSize;
            square.Height = _StdSize * faktor_plus;
            square.Selectable = false;
            square.Movable = false;
            square.Bounds = new System.Drawing.RectangleF(position, square.Size);

            square.StartAt(new PointF(square.Left, square.Top + 6));
            square.LineTo(new PointF(square.Right, square.Top + 6));

            
            // Rotate's result replaces square before it is stored as _mainObjekt and added.
            square = Rotate(square);

            _goText = getGoText(Name, position) as GoText;

            _mainObjekt = square;

            this.Add(_goText);  // Add the TextBox to the <b>GoLayerObject</b>
            this.Add(_mainObjekt);  // Add the Rectangle to the GoLayerObject

            _mainObjekt.Location = position;        // set the Location of the figure
        }

        #endregion
    }
}

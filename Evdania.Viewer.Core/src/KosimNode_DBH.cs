using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;
using System.Drawing.Drawing2D;

namespace Evdania.Viewer.Core
{
    public class KosimNode_DBH : KosimNodeMischwasserbauwerk
    {
        #region Construction and Destruction
        /// <summary>
        /// Primary Constructor for the Element
        /// </summary>
        public KosimNode_DBH(KosimNodeValues values, IDiagramNode diagramNode)  : base(values, diagramNode)
        {
            
        }




        /// <summary>
        /// The lines are added before Rotate, so their offsets are taken from the edges of the
        /// square as first built.
        /// </summary>
        protected override void Init(PointF position)
        {

            HatchBrush hatchBrush2 = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoDrawing square = new GoDrawing(GoFigure.Square);
            square.Width = _StdSize;
            // Height differs from width whenever faktor_plus is not 1, even though the figure is
            // created from GoFigure.Square.
            square.Height = _StdSize * faktor_plus;
            square.Selectable = false;
            square.Movable = false;
            // Bounds are set before the lines because the line endpoints are computed from Left,
            // Right, Top and Bottom.
            square.Bounds = new System.Drawing.RectangleF(position, square.Size);
            // Each StartAt opens a new stroke, so the two lines are separate segments spanning the
            // full width.
            square.StartAt(new PointF(square.Left, square.Top + 6));
            square.LineTo(new PointF(square.Right, square.Top + 6));
            square.StartAt(new PointF(square.Left, square.Bottom - 16));
            square.LineTo(new PointF(square.Right, square.Bottom - 16));

            
            // Rotate's return value replaces square, and that result is what gets stored and
            // added.
            square = Rotate(square);

            _goText = getGoText(Name, position) as GoText;

            _mainObjekt = square;

            this.Add(_goText);  // Add the TextBox to the <b>GoLayerObject</b>
            this.Add(_mainObjekt);  // Add the Rectangle to the GoLayerObject

            // The figure is moved to position last, after it has been added together with the
            // label.
            _mainObjekt.Location = position;        // set the Location of the figure
        }

        #endregion
    }
    /// <summary>
    /// Same figure as KosimNode_DBH, and the base port layout handles DBH and DBN by the same
    /// rules.
    /// </summary>
    public class KosimNode_DBN : KosimNodeMischwasserbauwerk
    {
        #region Construction and Destruction
        /// <summary>
        /// Primary Constructor for the Element
        /// </summary>
        public KosimNode_DBN(KosimNodeValues values, IDiagramNode diagramNode)  : base(values, diagramNode)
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
            square.StartAt(new PointF(square.Left, square.Bottom - 16));
            square.LineTo(new PointF(square.Right, square.Bottom - 16));

            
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
    /// Same construction as the DBH figure, but with only one line near the bottom edge.
    /// </summary>
    public class KosimNode_SKUE : KosimNodeMischwasserbauwerk
    {
        #region Construction and Destruction
        /// <summary>
        /// Primary Constructor for the Element
        /// </summary>
        public KosimNode_SKUE(KosimNodeValues values, IDiagramNode diagramNode)  : base(values, diagramNode)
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
            square.StartAt(new PointF(square.Left, square.Bottom - 6));
            square.LineTo(new PointF(square.Right, square.Bottom - 6));

            
            square = Rotate(square);

            _goText = getGoText(Name, position) as GoText;

            _mainObjekt = square;

            this.Add(_goText);  // Add the TextBox to the <b>GoLayerObject</b>
            this.Add(_mainObjekt);  // Add the Rectangle to the GoLayerObject

            _mainObjekt.Location = position;        // set the Location of the figure
        }

        #endregion
    }
    public class KosimNode_SKOE : KosimNodeMischwasserbauwerk
    {
        #region Construction and Destruction
        /// <summary>
        /// Primary Constructor for the Element
        /// </summary>
        public KosimNode_SKOE(KosimNodeValues values, IDiagramNode diagramNode)  : base(values, diagramNode)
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

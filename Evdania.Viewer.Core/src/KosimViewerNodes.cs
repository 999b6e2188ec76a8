/*
 * Builds separate diagram shapes with Northwoods Go primitives, one getNode_ method per element
 * type. Each method sizes its parts from a base of 40 units, puts a label from getGoText first and
 * the shape parts after it into a new GoGroup, and passes the group to locate, which sets the
 * group's Location to the requested (x, y). Nothing is cached: every call builds new objects, and
 * the only values shared across calls are the two fixed rectangle factors. Callers get back a
 * GoObject and add it to their own document.
 */
using Evdania.Gis.Viewer;
using Northwoods.Go;
using System.Drawing;
using System.Drawing.Drawing2D;
using System;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Builds simple grouped shapes per element type; each getNode_ method returns a group of a
    /// label and shape(s) whose location is set to (x, y).
    /// </summary>
    internal class KosimViewerNodes
    {
        object quadrat = null;
        object diamant = null;
        object kreis = null;
        /// <summary>
        /// Basin-like rectangles use 40*0.9 by 40*1.8, i.e. 36 wide and 72 tall.
        /// </summary>
        float faktor_plus = 1.8f;
        /// <summary>
        /// Both factors are read by the nine rectangle builders and are never changed in this
        /// class, so editing either one resizes all nine shapes at once.
        /// </summary>
        float faktor_minus = 0.9f;

        #region Konstruktoren

        public KosimViewerNodes()
        {
            InitializeNodes();
        }

        #endregion Konstruktoren

        #region Nodes


        public void InitializeNodes()
        {
        }



        public GoObject getNode_Primitiv(float x, float y, string text)
        {
            Size _size = new Size(40, 40);
            HatchBrush _brush = new HatchBrush(HatchStyle.DottedDiamond, Color.Empty, Color.Black);
            // Create Elipse
            GoEllipse _ellipse = new GoEllipse();
            // Integer division: 40 / 2 gives a 20x20 circle centred on (x, y).
            _ellipse.Size = new SizeF(_size.Width / 2, _size.Height / 2);
            // Center, not Location, places the circle, so before the group is moved it spans (x -
            // 10, y - 10) to (x + 10, y + 10), while the label starts at (x, y - 15).
            _ellipse.Center = new PointF(x, y);
            // Selectable and Movable are switched off so the circle cannot be selected or dragged
            // on its own, apart from its group.
            _ellipse.Selectable = false;
            _ellipse.Movable = false;

            // Each call makes a new group, so two calls with the same arguments give two separate
            // diagram objects.
            GoGroup _group = new GoGroup();
            // The label is added before the shape, so the shape is drawn on top where they
            // overlap.
            _group.Add(getGoText(text, x, y));
            _group.Add(_ellipse);
            // locate moves the whole group so its Location equals (x, y), shifting the children
            // placed above along with it.
            return locate(_group, x, y);
        }

        public GoObject getNode_Gebiet(float x, float y, string text)
        {
            // With factor 1.5 the triangle spans 60x60 from (x, y): base corners at the bottom,
            // apex at the top middle.
            int _size = 40;
            float _factor = 1.5f;
            HatchBrush _brush = new HatchBrush(HatchStyle.Percent75, Color.Empty, Color.Black);
            // Create Triangle
            GoTriangle _triangle = new GoTriangle();
            _triangle.A = new PointF(x, y + _size * _factor);
            _triangle.B = new PointF(x + _size * _factor, y + _size * _factor);
            _triangle.C = new PointF(x + _size * _factor / 2, y);
            // HatchBrush takes the hatch style, then the colour of the hatch lines, then the
            // background colour; here the lines are Color.Empty and the background is black.
            _triangle.Brush = _brush;

           // Unlike the circles and rectangles in the other builders, the triangle keeps its
           // default Selectable and Movable settings.
           GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_triangle);
            return locate(_group, x, y);
        }

        public GoObject getNode_AussenGebiet(float x, float y, string text)
        {
            int _size = 40;
            // Factor 2 makes the outer catchment larger than the plain catchment: 80x80 instead of
            // 60x60.
            float _factor = 2f;
            // Same triangle layout as getNode_Gebiet; only the factor and the brush differ, here
            // Divot with black hatch lines over a Color.Empty background.
            HatchBrush _brush = new HatchBrush(HatchStyle.Divot, Color.Black, Color.Empty);
            // Create Triangle
            GoTriangle _triangle = new GoTriangle();
            _triangle.A = new PointF(x, y + _size * _factor);
            _triangle.B = new PointF(x + _size * _factor, y + _size * _factor);
            _triangle.C = new PointF(x + _size * _factor / 2, y);
            _triangle.Brush = _brush;

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_triangle);
            return locate(_group, x, y);
        }

        public GoObject getNode_Flaeche(float x, float y, string text)
        {
            int _size = 40;
            float _factor = 1.5f;
            HatchBrush _brush = new HatchBrush(HatchStyle.SolidDiamond, Color.Black, Color.Empty);
            // Create Triangle
            GoTriangle _triangle = new GoTriangle();
            // Same three corner formulas and the same 60x60 size as getNode_Gebiet.
            _triangle.A = new PointF(x, y + _size * _factor);
            _triangle.B = new PointF(x + _size * _factor, y + _size * _factor);
            _triangle.C = new PointF(x + _size * _factor / 2, y);

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_triangle);
            return locate(_group, x, y);
        }

        public GoObject getNode_Einzeleinleiter(float x, float y, string text)
        {

            int _size = 40;

            HatchBrush _brush = new HatchBrush(HatchStyle.Percent40, Color.White, Color.Black);

            // Create Rectangle
            GoRectangle _rectangle = new GoRectangle();
            // The square gets a 40x40 size but no explicit position; it is placed only when locate
            // moves the group.
            _rectangle.Size = new SizeF(_size, _size);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;
            _rectangle.Pen = null;

            // Create Line
            Pen _pen = new Pen(Color.Black, _size);
            // The pen is 40 units wide, as wide as the square itself.
            _pen.EndCap = LineCap.ArrowAnchor;
            // Assigning Brush makes the stroke paint with the Percent40 hatch, white lines on a
            // black background, instead of the pen's plain black colour.
            _pen.Brush = _brush;
            // This pen replaces the null set a few lines above, so the square is drawn with the
            // wide hatched outline.
            _rectangle.Pen = _pen;

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            return locate(_group, x, y);
        }

        public GoObject getNode_Schacht(float x, float y, string text)
        {
            // Declared as float, unlike the int in the triangle builders, so _size / 4 and _size /
            // 2 are float divisions giving 10 and 20.
            float _size = 40;

            // Create Ring
            GoRectangle _rectangle = new GoRectangle();
            // 40 / 4 gives a 10x10 square; the 20x20 ellipse is centred at (10, 10) before the
            // group is moved, so both shapes shift together in locate.
            _rectangle.Size = new SizeF(_size / 4, _size / 4);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;

            // Create Ellipse
            GoEllipse _ellipse = new GoEllipse();
            _ellipse.Size = new SizeF(_size / 2, _size / 2);
            // _size / 4 is exactly 10, so the Convert.ToInt32 calls lose nothing here.
            _ellipse.Center = new Point((Convert.ToInt32(_size / 4)), (Convert.ToInt32(_size / 4)));
            _ellipse.Selectable = false;
            _ellipse.Movable = false;

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            // The ellipse is added after the square, so it is drawn over it where they overlap.
            _group.Add(_ellipse);
            return locate(_group, x, y);
        }

        /// <summary>
        /// Same 10x10 square and 20x20 circle as getNode_Schacht, except that the circle's Center
        /// is never set, so its place relative to the square is whatever GoEllipse starts with.
        /// </summary>
        public GoObject getNode_Knoten(float x, float y, string text)
        {
            float _size = 40;

            // Create Ring
            GoRectangle _rectangle = new GoRectangle();
            _rectangle.Size = new SizeF(_size / 4, _size / 4);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;

            // Create Ellipse
            GoEllipse _ellipse = new GoEllipse();
            _ellipse.Size = new SizeF(_size / 2, _size / 2);
            _ellipse.Selectable = false;
            _ellipse.Movable = false;

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            _group.Add(_ellipse);
            return locate(_group, x, y);
        }

        public GoObject getNode_RWN(float x, float y, string text)
        {
            float _size = 40;

            // Create Ellipse
            GoEllipse _ellipse = new GoEllipse();
            // A single 40x40 circle, twice the diameter of the circle in getNode_Primitiv.
            _ellipse.Size = new SizeF(_size, _size);
            _ellipse.Selectable = false;
            _ellipse.Movable = false;

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_ellipse);
            return locate(_group, x, y);
        }

        public GoObject getNode_Klaeranlage(float x, float y, string text)
        {
            float _size = 40;
            // Half of 40, so the 40x40 circle is centred inside the 40x40 square at the origin.
            float _centerEllipse = _size / 2;

            // Create Rectangle
            RectangleF rectangleSize = new RectangleF(0, 0, _size, _size);
            GoRectangle _rectangle = new GoRectangle();
            _rectangle.Size = new SizeF(_size, _size);
            // Setting Bounds after Size places the square at (0, 0); the group is moved to (x, y)
            // afterwards.
            _rectangle.Bounds = rectangleSize;
            _rectangle.Selectable = false;
            _rectangle.Movable = false;
            // Each of the three parts gets its own black pen one unit wide.
            _rectangle.Pen = new Pen(Color.Black, 1);

            // Create Ellipse
            GoEllipse _ellipse = new GoEllipse();
            // Same size as the square and centred on (20, 20), so the circle touches the middle of
            // each of the square's four sides.
            _ellipse.Size = new SizeF(_size, _size);
            _ellipse.Center = new PointF(_centerEllipse, _centerEllipse);
            _ellipse.Selectable = false;
            _ellipse.Movable = false;
            _ellipse.Pen = new Pen(Color.Black, 1);

            // Create Triangle
            GoTriangle _triangle = new GoTriangle();
            // The triangle gets only a 40x40 size; no corners or position are set here, unlike the
            // triangles in the catchment-style builders above.
            _triangle.Size = new SizeF(_size, _size);
            _triangle.Selectable = false;
            _triangle.Movable = false;
            _triangle.Pen = new Pen(Color.Black, 1);

            GoGroup _group = new GoGroup();
            // Parts are added as label, square, circle, triangle, which is also the order they are
            // drawn in.
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            _group.Add(_ellipse);
            _group.Add(_triangle);
            return locate(_group, x, y);
        }

        /// <summary>
        /// RRB, DBH, DBN, SKUE, SKOE, RUE, FBN and FBH all share this exact body; only the method
        /// name tells them apart.
        /// </summary>
        public GoObject getNode_RRB(float x, float y, string text)
        {
            float _size = 40;
            HatchBrush _brush = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoRectangle _rectangle = new GoRectangle();
            _rectangle.Size = new SizeF(_size * faktor_minus, _size * faktor_plus);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;
            // Bounds are set at (x, y) directly, and locate then moves the group so its own
            // Location is (x, y).
            _rectangle.Bounds = new RectangleF(new PointF(x, y), _rectangle.Size);

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            return locate(_group, x, y);
        }

        public GoObject getNode_RWB(float x, float y, string text)
        {
            float _size = 40;
            HatchBrush _brush = new HatchBrush(HatchStyle.Percent75, Color.Empty, Color.Black);
            GoRectangle _rectangle = new GoRectangle();
            _rectangle.Size = new SizeF(_size * faktor_minus, _size * faktor_plus);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;
            // RWB is the only rectangle builder that assigns its brush: Percent75 with Color.Empty
            // hatch lines on a black background.
            _rectangle.Brush = _brush;
            _rectangle.Bounds = new RectangleF(new PointF(x, y), _rectangle.Size);

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            return locate(_group, x, y);
        }

        /// <summary>
        /// Same body as getNode_RRB: a 36x72 rectangle placed at (x, y) under its label.
        /// </summary>
        public GoObject getNode_DBH(float x, float y, string text)
        {
            float _size = 40;
            HatchBrush _brush = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoRectangle _rectangle = new GoRectangle();
            _rectangle.Size = new SizeF(_size * faktor_minus, _size * faktor_plus);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;
            _rectangle.Bounds = new RectangleF(new PointF(x, y), _rectangle.Size);

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            return locate(_group, x, y);
        }

        /// <summary>
        /// Same body as getNode_RRB; the rectangle is 36 wide and 72 tall.
        /// </summary>
        public GoObject getNode_DBN(float x, float y, string text)
        {
            float _size = 40;
            HatchBrush _brush = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoRectangle _rectangle = new GoRectangle();
            _rectangle.Size = new SizeF(_size * faktor_minus, _size * faktor_plus);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;
            _rectangle.Bounds = new RectangleF(new PointF(x, y), _rectangle.Size);

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            return locate(_group, x, y);
        }

        /// <summary>
        /// Same body as getNode_RRB; changing the size here means changing faktor_minus and
        /// faktor_plus, which all nine rectangle builders share.
        /// </summary>
        public GoObject getNode_SKUE(float x, float y, string text)
        {
            float _size = 40;
            HatchBrush _brush = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoRectangle _rectangle = new GoRectangle();
            _rectangle.Size = new SizeF(_size * faktor_minus, _size * faktor_plus);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;
            _rectangle.Bounds = new RectangleF(new PointF(x, y), _rectangle.Size);

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            return locate(_group, x, y);
        }

        /// <summary>
        /// Same body as getNode_RRB.
        /// </summary>
        public GoObject getNode_SKOE(float x, float y, string text)
        {
            float _size = 40;
            HatchBrush _brush = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoRectangle _rectangle = new GoRectangle();
            _rectangle.Size = new SizeF(_size * faktor_minus, _size * faktor_plus);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;
            _rectangle.Bounds = new RectangleF(new PointF(x, y), _rectangle.Size);

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            return locate(_group, x, y);
        }

        /// <summary>
        /// Same body as getNode_RRB.
        /// </summary>
        public GoObject getNode_RUE(float x, float y, string text)
        {
            float _size = 40;
            HatchBrush _brush = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoRectangle _rectangle = new GoRectangle();
            _rectangle.Size = new SizeF(_size * faktor_minus, _size * faktor_plus);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;
            _rectangle.Bounds = new RectangleF(new PointF(x, y), _rectangle.Size);

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            return locate(_group, x, y);
        }

        /// <summary>
        /// Same body as getNode_RRB.
        /// </summary>
        public GoObject getNode_FBN(float x, float y, string text)
        {
            float _size = 40;
            HatchBrush _brush = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoRectangle _rectangle = new GoRectangle();
            _rectangle.Size = new SizeF(_size * faktor_minus, _size * faktor_plus);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;
            _rectangle.Bounds = new RectangleF(new PointF(x, y), _rectangle.Size);

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            return locate(_group, x, y);
        }

        /// <summary>
        /// Same body as getNode_RRB, the last of the nine rectangle builders.
        /// </summary>
        public GoObject getNode_FBH(float x, float y, string text)
        {
            float _size = 40;
            HatchBrush _brush = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.Empty);
            GoRectangle _rectangle = new GoRectangle();
            _rectangle.Size = new SizeF(_size * faktor_minus, _size * faktor_plus);
            _rectangle.Selectable = false;
            _rectangle.Movable = false;
            _rectangle.Bounds = new RectangleF(new PointF(x, y), _rectangle.Size);

            GoGroup _group = new GoGroup();
            _group.Add(getGoText(text, x, y));
            _group.Add(_rectangle);
            return locate(_group, x, y);
        }


        /// <summary>
        /// Left empty; calling it has no effect.
        /// </summary>
        private void connect(GoBasicNode Ausgehend, GoBasicNode Eingehend)
        {

        }

        /// <summary>
        /// Returns the triangle unchanged whatever the direction.
        /// </summary>
        private GoTriangle rotate(GoTriangle triangle, Richtung richtung)
        {
            return triangle;
        }

        #endregion Nodes

        #region Helper

        /// <summary>
        /// Sets Location rather than Center, so for a group (x, y) is wherever Northwoods places
        /// the location point of that group.
        /// </summary>
        private GoObject locate(GoObject node, float x, float y)
        {
            node.Location = new PointF(x, y);
            // The same instance comes back, which lets each builder end with a single return
            // locate(...).
            return node;
        }

        /// <summary>
        /// Example: a 40x40 node whose Location is (100, 100) gets its Center set to (120, 120).
        /// </summary>
        private GoObject setCenter(GoObject node)
        {
            GoObject _node = node;
            // Moves the center to where it would be if Location were the top-left corner, half of
            // Width and Height away.
            _node.Center = new PointF(_node.Location.X + _node.Width / 2, _node.Location.Y + _node.Height / 2);
           return _node;
        }
        
        /// <summary>
        /// Example: for a node at (50, 200) the label's Location is (50, 185); editing and
        /// selection are off, so the label is display only.
        /// </summary>
        private GoObject getGoText(string text, float x, float y)
        {
            // The label sits 15 units above y, is top-centre aligned, and wraps across several
            // lines at font size 9.
            return new GoText() { Text = text, Location = new PointF(x, y - 15), Selectable = false, Alignment = GoObject.TopCenter, Editable = false, Wrapping = true, Multiline = true, FontSize = 9f };
        }

        #endregion Helper

        /// <summary>
        /// rotate is the only method in this class that takes this enum, and it returns its
        /// triangle without reading the value.
        /// </summary>
        public enum Richtung
        {
            Oben,
            Unten,
            Links,
            Rechts
        }

        /// <summary>
        /// Element types offered for drawing; no method here takes this enum, so its order binds
        /// nothing in this file.
        /// </summary>
        public enum Palette
        {
            Gebiet,
            AussenGebiet,
            Flaeche,
            Einzeleinleiter,
            Schacht,
            Knoten,
            Verzeweigung,
            Mulde,
            Rigole,
            Regenwassernutzung,
            Regenrueckhaltebecken,
            Regenwasserbehandlung,
            Klaeranlage,
            Mischwasserbauwerk_DBH,
            Mischwasserbauwerk_DBN,
            Mischwasserbauwerk_SKUE,
            Mischwasserbauwerk_SKOE,
            Mischwasserbauwerk_RUE,
            Mischwasserbauwerk_FBN,
            Mischwasserbauwerk_FBH
        }
    }
}

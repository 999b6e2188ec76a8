/*
 * Draws a sewage-plant node in a diagram and links it to its inventory record. The node is drawn
 * as a rectangle, an ellipse and a triangle, with a label, one inflow port and one outflow port.
 * Every constructor calls Initialize, which builds and adds these children. For a stored id it
 * also loads position, orientation and label settings from the inventory and then arranges
 * triangle, ports and label. The Connect overloads and ClearTargetInfo write the outflow target
 * into the inventory row and into AbflussSystem. Paint draws extra spokes and, in
 * fictive-central-basin mode, a bar across the inflow side before the children are drawn.
 * KlaeranlageNodePort sets each port's shape from its port kind.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Simulation;

using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace Evdania.Kosim.View
{
    /// <summary>Graphische Darstellung ein Element des Typs Klaeranlage</summary>
    [Serializable]
    public class KlaeranlageNode : KosimNode
    {
        //Grafikelemente
        public KlaeranlageNodeInfo nodeInfo;
        /// <summary>
        /// Kept as the first child added in Initialize, because BoundingRect reads child 0 as a
        /// GoRectangle and every layout method measures from it.
        /// </summary>
        protected GoRectangle myRectangle;
        protected GoEllipse myEllipse;
        protected GoTriangle myTriangle;
        protected GoRectangle myInnerSmallerSquare;
        protected GoRectangle myInnerGreaterSquare;
        protected PointF Z;
        protected PointF B;
        protected PointF Q;
        protected PointF C;
        /// <summary>
        /// Node centre from GetCenter, refreshed by SetNodeDirection and by both path builders
        /// before use.
        /// </summary>
        protected PointF center;
        protected KlaeranlageNodePort myInPort;
        protected KlaeranlageNodePort myOutPort;
        protected int numPorts;
        /// <summary>
        /// Red pen that ChangeView assigns to pen2 and to the rectangle outline in
        /// fictive-central-basin mode.
        /// </summary>
        protected Pen fzbPen2;
        /// <summary>
        /// When not null, Paint also draws the inflow-side bar from myPath2 with this pen;
        /// ChangeView sets it to null outside that mode.
        /// </summary>
        protected Pen pen2;

        /// <summary>
        /// Not serialized, so after deserialization it is null; SetGraphicsPath and
        /// SetGraphicsPath2 create a new path when they find null.
        /// </summary>
        [NonSerialized]
        GraphicsPath myPath = new GraphicsPath();
        [NonSerialized]
        GraphicsPath myPath2 = new GraphicsPath();

        // Object Data Members
        protected bool horizontal = true;

        // Constructors
        public KlaeranlageNode()
            : base()
        {
            // With id 0, Initialize takes the branch for a new element, so the label text comes
            // from the resource string and nothing is read from the inventory.
            Initialize(0, MainForm.Rm.GetString("Klaeranlage"));
        }

        public KlaeranlageNode(int id)
            : base()
        {
            // The label text is read from the inventory for this id, and because id is positive
            // Initialize also loads the stored layout.
            Initialize(id, Kosim.Data.Inventory.Klaeranlage.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }

        public KlaeranlageNode(KosimInventory.KlaeranlageRow row)
            : base()
        {
            Initialize(row.id, row.Bezeichnung);
            // Slot 0 of targetInfo holds the outflow target; it is seeded from the row's IDZiel
            // after Initialize has built the node.
            this.targetInfo[0].id = row.IDZiel;
        }

        // diese statischen Methoden liefern als Ergebnis die Instanzen der Klasse KlaeranlageNode
        static public KlaeranlageNode Create()
        {
            // The factories only forward to the matching constructor.
            KlaeranlageNode f = new KlaeranlageNode();
            return f;
        }

        public static KlaeranlageNode Create(int id)
        {
            KlaeranlageNode f = new KlaeranlageNode(id);
            return f;
        }

        public static KlaeranlageNode Create(KosimInventory.KlaeranlageRow row)
        {
            KlaeranlageNode f = new KlaeranlageNode(row);
            return f;
        }



        // liefert als Ergebnis die Größe des Elements
        private SizeF RectangleSize()
        {
            // Square bounds of one standard size; Initialize assigns this to Size before any child
            // shape copies it.
            return new SizeF(myStdSize, myStdSize);
        }

        private SizeF InnerSmallerSquareSize()
        {
            return new SizeF(myStdSize, myStdSize);
        }
        
        private SizeF InnerGreaterSquareSize()
        {
            return new SizeF(myStdSize, myStdSize);
        }
        
        // liefert ein einzeiliges Quadrat innerhalb der Grafikfläche
        private GoRectangle InnerSmallerSquare()      
        {
            PointF point;
            GoRectangle result = new GoRectangle();

            point = myRectangle.Center;
            result.Bounds = myRectangle.Bounds;
            result.Width = myStdSize / 1.35f;
            result.Height = myStdSize / 1.35f;
            result.Center = point;

            return result;
        }
        
        /// <summary>
        /// Same steps as InnerSmallerSquare but with the full myStdSize as side, so it covers the
        /// node square; SetGraphicsPath2 takes the bar's length from it.
        /// </summary>
        private GoRectangle InnerGreaterSquare()
        {
            PointF point;
            GoRectangle result = new GoRectangle();

            point = myRectangle.Center;
            result.Bounds = myRectangle.Bounds;
            result.Width = myStdSize;
            result.Height = myStdSize;
            result.Center = point;

            return result;
        }

        #region allgemeine Methoden

        // Initialisiert die grafischen Elemente des Grafikobjekts
        public void Initialize(int id, string bezeichnung)
        {
            // Held true for the whole setup and cleared only at the end, after the tooltip.
            this.bInInitialize = true;
            

            horizontal = true;
            numPorts = 1;
            if (numPorts<=0)
                numPorts = 1;
            // Must be set before CreateEllipse, which copies this pen onto the ellipse outline.
            this.pen = Evdania.Kosim.View.KosimNode.nachweisPen;    // default Node out line color

            fzbPen2 = new Pen(System.Drawing.Color.Red);
            this.Selectable = true;
            this.Movable = true;
            this.Resizable = false;          // do not allow the user to resize the GoEllipse

            // Size has to be set before the Create calls, because rectangle, ellipse and triangle
            // copy this.Size.
            this.Size = RectangleSize();    // size of rectangle bounds
            // UserFlags carries the inventory id; Connect, ClearTargetInfo, GetTargetInfo and
            // SetLabel use it to look up the row.
            this.UserFlags = id;

            myRectangle = CreateRectangle();
            myEllipse = CreateEllipse();
            myTriangle = CreateTriangle();
            myLabel = CreateLabel(true, bezeichnung);

            // The inflow port is created first and the outflow port second; SetPortPosition needs
            // both fields to be set.
            myInPort = CreatePort( KlaeranlageNodePort.KlaeranlageNodePortKind.Zufluss);
            myOutPort = CreatePort(KlaeranlageNodePort.KlaeranlageNodePortKind.Abfluss);

            // alle erzeugten Elemente in die Gruppe einsetzen
            this.Add(myRectangle);
            // Ellipse and triangle are added after the rectangle, which keeps the rectangle at
            // index 0 for BoundingRect.
            this.Add(myEllipse);
            this.Add(myTriangle);
            if (myLabel != null)     // can be null on construction from Go file
                this.Add(myLabel);

            // ports are always elements of parent node
            if (myInPort != null)
                this.Add(myInPort);
            // Both ports join the group, so copies of the node carry them and CopyObject can find
            // them again.
            if (myOutPort != null)
                this.Add(myOutPort);

            // falls Graphikelement aus einer Datenbank erzeugt wird 
            if (id > 0)
            {
                // die grafischen Daten des Elements holen
                KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager,
                                                    id,
                                                    ref loc,
                                                    ref this.nodeOrient,
                                                    ref this.labelOrient,
                                                    ref this.portOrientUe1,
                                                    ref this.portOrientUe2,
                                                    ref this.fontSize,
                                                    ref this.labelTypeA);

                // The stored integer codes are cast directly to the direction, label-position and
                // label-kind enums.
                nodeDirection = (PositionKind)nodeOrient;
                this.labelPosition = (PositionKind)labelOrient;
                this.labelType = (LabelKind)labelTypeA;

                // Festlegung der richtigen Position
                this.SetLabel();
                this.SetNodeDirection();
                this.SetPortPosition();
                this.SetLabelPosition();
                // The stored location is applied last, after shapes, ports and label have been
                // arranged around the current bounds.
                this.Location = loc;

            }
            // falls Graphikelement neu erzeugt wird
            else
            {
                // gewählte Ausrichtung setzen
                this.SetNodeDirection();
                // The direction comes from the base default, and the label keeps the text passed
                // to Initialize.
                this.SetPortPosition();
                this.SetLabelPosition();
            }

            ToolTipText = MainForm.Rm.GetString("Klaeranlage");
            this.bInInitialize = false;

        }


        // Erzeugen das Grafikelements Rectangle
        protected GoRectangle CreateRectangle()
        {
            // Grafikelement Rectangle
            GoRectangle rectangle = new GoRectangle();
            // Bounds is assigned after Size, so the rectangle ends up with the node's exact
            // position and extent.
            rectangle.Size = this.Size;
            rectangle.Bounds = this.Bounds;
            rectangle.Selectable = false;
            rectangle.Movable = false;
            // No outline at first; ChangeView gives the rectangle the red pen only in
            // fictive-central-basin mode.
            rectangle.Pen = null;

            return rectangle;
        }

        // Erzeugen des Grafikelements Ellipse
        protected GoEllipse CreateEllipse()
        {
            // The ellipse takes the node's full Size and is centred at (radius, radius). For
            // example, with StdSize 40 the centre is (20, 20), which puts a circle of that width
            // at the origin.
            float radius = StdSize / 2.0f;

            // Grafikelement Ellipse
            // Ellipse liegt über Parentelement Rectangle
            GoEllipse ellipse = new GoEllipse();
            ellipse.Size = new SizeF(Size.Width, Size.Height);

            ellipse.Center = new PointF(radius, radius);
            ellipse.Selectable = false;
            ellipse.Movable = false;
            ellipse.Pen = this.pen;

            return ellipse;
        }
        
        // Erzeugen des Grafikelements Dreieck
        protected GoTriangle CreateTriangle()
        {
            // Only the size is set here; SetNodeDirection later sets vertices A, B and C. The
            // outline pen is null, so the spokes drawn in Paint mark the triangle.
            GoTriangle triangle = new GoTriangle();
            triangle.Size = Size;
            triangle.Selectable = false;
            triangle.Movable = false;
            triangle.Pen = null;

            return triangle;
        }


        // Erzeugt den inneren kleineren Slot
        protected GoRectangle CreateInnerSmallerSquare()
        {
            // Size comes from InnerSmallerSquareSize and the square is centred on the node's
            // current Center; it is not added to the group here.
            GoRectangle slot = new GoRectangle();
            slot.Size = InnerSmallerSquareSize();
            slot.Center = Center;
            slot.Selectable = false;
            slot.Movable = false;
            slot.Pen = null;

            return slot;
        }
        
        // Erzeugt den inneren größeren Slot
        protected GoRectangle CreateInnerGreaterSquare()
        {
            // Built like CreateInnerSmallerSquare, with InnerGreaterSquareSize as size.
            GoRectangle slot = new GoRectangle();
            slot.Size = InnerGreaterSquareSize();
            slot.Center = Center;
            slot.Selectable = false;
            slot.Movable = false;
            slot.Pen = null;

            return slot;
        }

        
        /// <summary>Erzeug das Textlabel eines Grafikelements</summary>
        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            // A null name gives no label, and Initialize then adds none.
            KosimNodeLabel l = null;

            // if the name is not null then create the label
            if (name != null)
            {
                l = new KosimNodeLabel();

                // initial label text
                l.Text = name;
                l.Selectable = false;

                // first set alignment
                if (top)
                    l.Alignment = GoObject.BottomCenter;
                else
                    l.Alignment = GoObject.TopCenter;


                l.Alignment = GoObject.LeftCenter;

                // second disable label editing
                l.Editable = false;

                // SetLabel writes text that ends with a line break, so wrapping and multiline
                // display are turned on and the font size is fixed at 9.
                l.Wrapping = true;
                l.Multiline = true;
                l.FontSize = 9;
            }
            return l;
        }

        // Erzeugt einen vierpunktigen Handle um den Knoten herum
        public override IGoHandle CreateBoundingHandle()
        {
            // The handle covers BoundingRect, which is the rectangle child, so the selection frame
            // leaves out the label.
            GoHandle h = new GoHandle();
            h.Bounds = this.BoundingRect;
            return h;
        }

        // Erzeugt den Port und setzt dessen Charakteristika
        protected KlaeranlageNodePort CreatePort(KlaeranlageNodePort.KlaeranlageNodePortKind type)
        {
            KlaeranlageNodePort newport = new KlaeranlageNodePort();
            // A Zufluss port only accepts links that end at it. Any other kind is treated as
            // outflow and only starts links. Input is set first, and PortType is set last because
            // the Input getter reads the port kind.
            switch (type)
            {
                case KlaeranlageNodePort.KlaeranlageNodePortKind.Zufluss:

                    newport.Input = true;
                    newport.IsValidFrom = false;
                    newport.IsValidTo = true;
                    break;
                default:
                    newport.Input = false;
                    newport.IsValidFrom = true;
                    newport.IsValidTo = false;
                    break;
            }
            newport.PortType = type;
            return newport;
        }

        // Erzeugt den Input-Port
        protected KlaeranlageNodePort InPort(bool input)
        {
            // PortType is left unset here, so the port keeps the enum's first value, Zufluss, and
            // Input reports true.
            KlaeranlageNodePort newport = new KlaeranlageNodePort();
            newport.IsValidFrom = false;
            newport.IsValidTo = true;
            newport.Input = true;
            return newport;
        }

        // Ziel des Output-Ports festlegen
        public override void Connect(int id, IGoPort FromPort)
        {
            // Finds which of this node's ports is FromPort. Only the outflow port changes
            // anything: it writes the target id into the inventory row, into targetInfo slot 0 and
            // into AbflussSystem. A link from the inflow port still looks up the row but stores
            // nothing.
            foreach (GoPort port in this.Ports)
            {
                KlaeranlageNodePort VssPort = port as KlaeranlageNodePort;

                if (VssPort.Equals(FromPort))
                {
                    KosimInventory.KlaeranlageRow row = Evdania.Kosim.Data.Inventory.Klaeranlage.Get(ref KosimProject.inventoryManager, UserFlags);
                
                    if (VssPort.PortType == KlaeranlageNodePort.KlaeranlageNodePortKind.Abfluss)
                    {
                        row.IDZiel = id;
                        this.targetInfo[0].id = id;
                        AbflussSystem.Connect(this.UserFlags, id);
                    }
                }
            }
        }

        // liefert den Port zur angegebenen Portart
        public override void Connect(PortKind typePort, ref IGoPort port)
        {

            // Maps a generic port kind to this node's port; for any other kind the caller's
            // reference is left unchanged.
            switch (typePort)
            {
                case PortKind.Ablauf:
                    port = this.myOutPort;
                    break;

                case PortKind.Zulauf:
                    port = this.myInPort;
                    break;
            }

        }

        public override void ClearTargetInfo(ref IGoPort FromPort)
        {
            // FromPort is not consulted; the node has a single outflow target, so IDZiel is reset
            // to 0 and the node is disconnected only when its row exists.
            KosimInventory.KlaeranlageRow row = Evdania.Kosim.Data.Inventory.Klaeranlage.Get(ref KosimProject.inventoryManager, UserFlags);

            if (row != null)
            {
                row.IDZiel = 0;
                
                AbflussSystem.Disconnect(this.UserFlags);
            }
        }

        // Zielkennungen des Elements holen
        public override void GetTargetInfo(ref Evdania.Kosim.View.TargetInfo[] targetInfo)
        {
            // The caller's array must have at least two slots. Slot 0 gets the stored outflow
            // target, and slot 1 is the inflow with id 0.
            KosimInventory.KlaeranlageRow row = Evdania.Kosim.Data.Inventory.Klaeranlage.Get(ref KosimProject.inventoryManager, UserFlags);

            targetInfo[0].id = row.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf;

            targetInfo[1].id = 0;
            targetInfo[1].portType = PortKind.Zulauf;
        }



        // selectable definieren
        protected override void ChangeViewSelectable()
        {
            // The node can be selected only in the long-term-simulation proof mode and the
            // fictive-central-basin mode; every other mode locks it.
            switch (KosimProject.modus)
            {
                case ModusKind.NachweisLangzeitsimulation:
                    this.Selectable = true;
                    break;
                case ModusKind.NachweisFiktivesZentralbecken:
                    this.Selectable = true;
                    break;
                default:
                    this.Selectable = false;
                    break;
            }
        }

        // Erzeugen der Kopien des Grafikelements (für Copy-/Paste -Aktionen im GraphicFenster)
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            // The copy gets its own new inventory record, and UserFlags points at that record
            // instead of the source's.
            KlaeranlageNode newNode = (KlaeranlageNode)base.CopyObject(env);
            int kId = 0, i = 0;

            kId = Klaeranlage.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
            newNode.UserFlags = kId;

            i = 0;
            // Points each child field of newNode at the matching copied child. Ports are told
            // apart by Input; the label check stands alone, and the other shapes are matched by
            // type.
            foreach (GoObject o in newNode)
            {
                if (o is KosimNodeLabel)
                {
                    KosimNodeLabel Label = (KosimNodeLabel)o;
                    newNode.myLabel = Label;
                }
                if (o is KlaeranlageNodePort)
                {
                    KlaeranlageNodePort port = (KlaeranlageNodePort)o;
                    if (port.Input)
                        newNode.myInPort = port;
                    else
                    {
                        newNode.myOutPort = port;
                        i++;
                    }
                }
                else if (o is GoRectangle)
                {
                    GoRectangle rectangle = (GoRectangle)o;
                    newNode.myRectangle = rectangle;
                }
                else if (o is GoEllipse)
                {
                    GoEllipse ellipse = (GoEllipse)o;
                    newNode.myEllipse = ellipse;
                }
                else if (o is GoTriangle)
                {
                    GoTriangle triangle = (GoTriangle)o;
                    newNode.myTriangle = triangle;
                }
            }

            // Orientation and label settings are read for the new record kId into the new node's
            // fields; direction and label settings are then taken from this node.
            Evdania.Kosim.Data.Inventory.KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager,
                                                                        kId,
                                                                        ref newNode.loc,
                                                                        ref newNode.nodeOrient,
                                                                        ref newNode.labelOrient,
                                                                        ref newNode.portOrientUe1,
                                                                        ref newNode.portOrientUe2,
                                                                        ref newNode.fontSize,
                                                                        ref newNode.labelTypeA);
            // These three casts are replaced right away by the source node's settings, so the copy
            // looks like the original.
            newNode.nodeDirection = (PositionKind)newNode.nodeOrient;
            newNode.labelPosition = (PositionKind)newNode.labelOrient;
            newNode.labelType = (LabelKind)newNode.labelTypeA;

            newNode.nodeDirection = this.nodeDirection;
            newNode.labelType = this.labelType;
            newNode.labelPosition = this.labelPosition;
            // SetLabel reads the row of the new record kId, so the label shows that record's
            // Bezeichnung.
            newNode.SetLabel();

            newNode.SetLabelPosition();

            return newNode;
        }

        // setzt den Knotenlabel neu
        public override void SetLabel()
        {
            // In fictive-central-basin mode the label is the resource text whatever the label
            // kind. MinLabel and FullLabel both show the Bezeichnung padded with spaces and a line
            // break, and any other kind clears the text.
            KosimInventory.KlaeranlageRow row = Klaeranlage.Get(ref KosimProject.inventoryManager, UserFlags);
            string name = "";

            if (KosimProject.modus == ModusKind.NachweisFiktivesZentralbecken)
                name = string.Format("{0}\n", MainForm.Rm.GetString("FiktivesZentralbeckenLang"));
            else if (this.labelType == LabelKind.MinLabel)
                name = string.Format(" {0} \n", row.Bezeichnung);
            else if (this.labelType == LabelKind.FullLabel)
                name = string.Format(" {0} \n", row.Bezeichnung);
            else
                name = "";

            this.myLabel.Text = name;
        }
        #endregion

        #region Methoden für Position von Grafikelement und Textlabel

        private PointF GetCenter()
        {
            // Adds half the standard size, using integer division, to the rectangle's top-left
            // corner. For example, a rectangle at (100, 50) with myStdSize 40 gives (120, 70).
            RectangleF BoundingR = this.BoundingRect;
            PointF Center = BoundingR.Location;
            Center.X += KosimNode.myStdSize / 2;
            Center.Y += KosimNode.myStdSize / 2;
            return Center;
        }

        /// <summary> Festlegung der Ausrichtung des Elements - Default-Norden</summary>
        public override void SetNodeDirection()
        {
            // Places an equilateral triangle in a circle of radius r = size/2. The apex lies r
            // from the centre, and the base lies t = r/2 from the centre on the other side. betrag
            // = 3r/√3 = r√3 is the side length, and w_t trims the base to it. For example, size 40
            // gives r 20, t 10, width4 34 and w_t 3, so Top yields A (cx, cy-20), B (cx-17, cy+10)
            // and C (cx+17, cy+10).
            center = GetCenter();
            int Size = KosimNode.myStdSize;
            int radius = KosimNode.myStdSize / 2;
            int t = radius / 2;

            double betrag = (3 * radius) / Math.Sqrt(3);
            int width4 = (int)betrag;
            int w_t = (Size - width4) / 2;

            // The apex points in the chosen direction. A direction other than these four leaves
            // the vertices unchanged.
            switch (nodeDirection)
            {
                case PositionKind.Top:
                    myTriangle.A = new PointF(center.X, center.Y - radius);
                    myTriangle.B = new PointF(center.X - radius + w_t, center.Y + t);
                    myTriangle.C = new PointF(center.X + radius - w_t, center.Y + t);
                    break;
                case PositionKind.Left:
                    myTriangle.A = new PointF(center.X - radius, center.Y);
                    myTriangle.B = new PointF(center.X + t, center.Y - radius + w_t);
                    myTriangle.C = new PointF(center.X + t, center.Y + radius - w_t);
                    break;
                case PositionKind.Right:
                    myTriangle.A = new PointF(center.X + radius, center.Y);
                    myTriangle.B = new PointF(center.X - t, center.Y - radius + w_t);
                    myTriangle.C = new PointF(center.X - t, center.Y + radius - w_t);
                    break;
                case PositionKind.Bottom:
                    myTriangle.A = new PointF(center.X, center.Y + radius);
                    myTriangle.B = new PointF(center.X - radius + w_t, center.Y - t);
                    myTriangle.C = new PointF(center.X + radius - w_t, center.Y - t);
                    break;
            }

            // Ports and label follow the new direction at once, so callers only need to call
            // SetNodeDirection.
            SetPortPosition();
            SetLabelPosition();
        }

        private void SetPortPosition()
        {
            // The temporary rectangle is only a reference frame. Each port is centred on one edge
            // midpoint: the outflow port on the side the apex points to, and the inflow port on
            // the opposite side.
            GoRectangle GraphicField = new GoRectangle();
            GraphicField.Bounds = this.BoundingRect;
            switch (nodeDirection)
            {
                case PositionKind.Top:
                    myInPort.SetSpotLocation(GoObject.Center, GraphicField, GoObject.BottomCenter);
                    myOutPort.SetSpotLocation(GoObject.Center, GraphicField, GoObject.TopCenter);
                    break;
                case PositionKind.Left:
                    myInPort.SetSpotLocation(GoObject.Center, GraphicField, GoObject.RightCenter);
                    myOutPort.SetSpotLocation(GoObject.Center, GraphicField, GoObject.LeftCenter);
                    break;
                case PositionKind.Right:
                    myInPort.SetSpotLocation(GoObject.Center, GraphicField, GoObject.LeftCenter);
                    myOutPort.SetSpotLocation(GoObject.Center, GraphicField, GoObject.RightCenter);
                    break;
                case PositionKind.Bottom:
                    myInPort.SetSpotLocation(GoObject.Center, GraphicField, GoObject.TopCenter);
                    myOutPort.SetSpotLocation(GoObject.Center, GraphicField, GoObject.BottomCenter);
                    break;
            }
        }

        /// <summary> Festlegung der Position des Labels</summary>
        public override void SetLabelPosition()
        {
            // The label is placed outside the square on the chosen side. For Top and Bottom it is
            // left-aligned with the square, and for Left and Right it is vertically centred.
            GoRectangle GraphicField = new GoRectangle();
            GraphicField.Bounds = this.BoundingRect;
            switch (labelPosition)
            {
                case PositionKind.Top:
                    this.myLabel.SetSpotLocation(GoObject.BottomLeft, GraphicField, GoObject.TopLeft);
                    break;
                case PositionKind.Left:
                    this.myLabel.SetSpotLocation(GoObject.RightCenter, GraphicField, GoObject.LeftCenter);
                    break;
                case PositionKind.Right:
                    this.myLabel.SetSpotLocation(GoObject.LeftCenter, GraphicField, GoObject.RightCenter);
                    break;
                case PositionKind.Bottom:
                    this.myLabel.SetSpotLocation(GoObject.TopLeft, GraphicField, GoObject.BottomLeft);
                    break;
            }
        }

        public override void ChangeView()
        {
            // Refreshes everything that depends on the project mode. It updates selectability,
            // sets the node pen and copies it to the ellipse, and recomputes label text and
            // position because SetLabel reads the mode.
            this.ChangeViewSelectable();

            this.pen = ChangeViewPen();

            this.myEllipse.Pen = this.pen;

            SetLabel();
            SetLabelPosition();

            // Only in this mode does the rectangle get a red outline, and pen2 turns on the extra
            // bar in Paint.
            if (KosimProject.modus == ModusKind.NachweisFiktivesZentralbecken)
            {
                this.pen2 = fzbPen2;
                this.myRectangle.Pen = this.pen2;
            }
            else
            {
                this.pen2 = null;
                this.myRectangle.Pen = null;
            }
        }


        /// <summary>Painting the attached link(s) and the GoEllipse node figure
        /// is handled by the base GoNode Paint method.</summary>
        public override void Paint(Graphics g, GoView view)
        {
            // Both paths are rebuilt on every paint from the current centre and shapes. They are
            // drawn before base.Paint, so the child shapes are painted over them.
            SetGraphicsPath();
            g.DrawPath(pen, myPath);

            if (pen2 != null)
            {
                SetGraphicsPath2();
                g.DrawPath(pen2, myPath2);
            }

            base.Paint(g, view);
        }


        #region Methoden für die Erzeugung der Pfade

        // initialisiert die Knoten-Grafikelemente
        void SetGraphicsPath()
        {
            // Each spoke runs from the centre to one triangle vertex and is closed at once, so the
            // next line starts a new figure instead of joining the previous one.
            center = GetCenter();
            if (myPath == null)
            {
                myPath = new GraphicsPath();
            }
            myPath.Reset();
            myPath.FillMode = FillMode.Alternate;

            myPath.AddLine(center.X, center.Y, myTriangle.A.X, myTriangle.A.Y);
            this.myPath.CloseFigure();
            myPath.AddLine(center.X, center.Y, myTriangle.B.X, myTriangle.B.Y);
            this.myPath.CloseFigure();;
            myPath.AddLine(center.X, center.Y, myTriangle.C.X, myTriangle.C.Y);
            this.myPath.CloseFigure();
        }
        
        // initialisiert die Knoten-Grafikelemente
        void SetGraphicsPath2()
        {
            // Draws one bar the width of the node across its inflow side, offset myStdSize/2.7
            // from the centre. For example, with Top the inflow port is at the bottom and, with
            // size 40, the bar lies about 14.8 below the centre. Any other direction adds no line.
            center = GetCenter();
            if (myPath2 == null)
            {
                myPath2 = new GraphicsPath();
            }
            myPath2.Reset();
            myPath2.FillMode = FillMode.Alternate;
            myInnerSmallerSquare = InnerSmallerSquare();
            myInnerGreaterSquare = InnerGreaterSquare();

            switch (nodeDirection)
            {
                case PositionKind.Top:
                    myPath2.AddLine(myInnerGreaterSquare.Left, myInnerSmallerSquare.Bottom,
                                    myInnerGreaterSquare.Right, myInnerSmallerSquare.Bottom);
                    break;
                case PositionKind.Left:
                    myPath2.AddLine(myInnerSmallerSquare.Right, myInnerGreaterSquare.Bottom,
                                    myInnerSmallerSquare.Right, myInnerGreaterSquare.Top);
                    break;
                case PositionKind.Right:
                    myPath2.AddLine(myInnerSmallerSquare.Left, myInnerGreaterSquare.Bottom,
                                    myInnerSmallerSquare.Left, myInnerGreaterSquare.Top);
                    break;
                case PositionKind.Bottom:
                    myPath2.AddLine(myInnerGreaterSquare.Left, myInnerSmallerSquare.Top,
                                    myInnerGreaterSquare.Right, myInnerSmallerSquare.Top);
                    break;

            }
            this.myPath2.CloseFigure();
        }

        /// <summary>Liefert den aktuellen Pfad des Knotens.</summary>
        GraphicsPath GetPath(SizeF offset)
        {
            // Returns the path built at the last paint without applying offset; after ResetPath it
            // is null until the next paint.
            GraphicsPath path = myPath;
            return path;
        }


        /// <summary>Resets the calculated path.
        /// This ensures that a new path is calculated for the next painting.</summary>
        void ResetPath()
        {
            // Disposes and drops the path, so SetGraphicsPath creates a new one on the next paint.
            if (myPath != null)
            {
                myPath.Dispose();
                myPath = null;
            }
        }
        #endregion

        #endregion

        // properties

        public KlaeranlageNodeInfo NodeInfo
        {
            get { return nodeInfo; }
        }

        public GoRectangle Rectangle
        {
            get { return this.myRectangle; }
        }

        public RectangleF BoundingRect
        {
            get
            {
                // Depends on the rectangle being child 0; the cast throws if another object sits
                // at that index.
                GoRectangle rect = (GoRectangle)this[0];
                RectangleF BoundingRect = rect.Bounds;
                return BoundingRect;
            }
        }
    }

    #region Klaeranlagenport

    /// <summary>Klaeranlagenport des Elements</summary>
    [Serializable]
    public class KlaeranlageNodePort : KosimNodePort
    {
        /// <summary>
        /// Zufluss is the inflow side and Abfluss the outflow side.
        /// </summary>
        public enum KlaeranlageNodePortKind { Zufluss, Abfluss }

        private KlaeranlageNodePortKind myPortType;

        public KlaeranlageNodePort()
        {
            // Passes the inherited p through the Input setter, which stores it again and picks the
            // port style.
            this.Input = this.p;            
        }


        /// <summary>holt die Kopie des Grafikelements</summary>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            // The copy starts with the free-port brush, whatever brush the source had.
            KlaeranlageNodePort newPort = (KlaeranlageNodePort)base.CopyObject(env);

            if (newPort != null)
            {
                newPort.Brush = KosimNodePort.FreeBrush;
            }
            return newPort;
        }

        public KlaeranlageNode KlaeranlageNode
        {
            // Null when the port's parent is not a KlaeranlageNode.
            get { return this.Parent as KlaeranlageNode; }
        }


        #region Merkmal des Klaeranlagenports

        /// <summary>Id des Ports prüfen</summary>
        public bool Input
        {
            get
            {
                // The getter reads the port kind, while the setter stores p. Only assigning
                // PortType brings what Input returns into line with the port's role.
                switch (myPortType)
                {
                    case KlaeranlageNodePortKind.Zufluss:
                        return true;
                    default:
                        return false;
                }
            }
            set
            {
                this.p = value;
                // Output ports are drawn as ellipses and input ports as rectangles, the same
                // shapes that the PortType setter picks for Abfluss and Zufluss.
                if (!value)            // output port ?
                    this.Style = GoPortStyle.Ellipse;
                else                // input port
                    this.Style = GoPortStyle.Rectangle;
            }
        }
        public KlaeranlageNodePortKind PortType
        {
            get { return this.myPortType; }
            set
            {
                // Zufluss gets a rectangle and Abfluss an ellipse; a value outside the enum gets a
                // diamond.
                this.myPortType = value;
                switch (myPortType)
                {
                    case KlaeranlageNodePortKind.Zufluss:
                        this.Style = GoPortStyle.Rectangle; break;
                    default:
                        if (myPortType == KlaeranlageNodePortKind.Abfluss)
                            this.Style = GoPortStyle.Ellipse;
                        else
                            this.Style = GoPortStyle.Diamond;
                        break;
                }
            }
        }

        #endregion
    }

    #endregion
}

/*
 * Draws and manages one diagram node for an inventory record of type Klaeranlage, built on the
 * Northwoods Go library, with the record id kept in UserFlags. Initialize creates the child
 * shapes, adding the bounding rectangle first and then the ellipse, triangle, label and an inflow
 * and outflow port. For an existing id it reads the stored location and orientation, then lays out
 * the triangle, ports and label for the node direction. Connecting the outflow port writes the
 * target id into the row's IDZiel and the AbflussSystem, which GetTargetInfo and ClearTargetInfo
 * later read or reset. Paint draws three spokes from the centre to the triangle corners, plus an
 * extra bar in the fictive central basin mode.
 */
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using Northwoods.Go;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evdania.Kosim.View.Node
{
    /// <summary>
    /// The two GraphicsPath fields are NonSerialized, so they are null after deserialization;
    /// SetGraphicsPath and SetGraphicsPath2 recreate them on demand.
    /// </summary>
    [Serializable()]
    public class KlaeranlageNode : KosimNode
    {
        #region Attributes
        /// <summary>
        /// Child 0 of the group with no pen, so it is invisible until ChangeView gives it the red
        /// pen; BoundingRect reads its bounds, and all placement and the selection handle depend on
        /// it.
        /// </summary>
        protected GoRectangle myRectangle;
        /// <summary>
        /// The visible circle outline and the node's MainObjekt; ChangeView replaces its pen with
        /// the one chosen for the current mode.
        /// </summary>
        protected GoEllipse myEllipse;
        /// <summary>
        /// Drawn with no pen; only its corner points A, B and C matter, because SetGraphicsPath
        /// draws the spokes to them.
        /// </summary>
        protected GoTriangle myTriangle;
        /// <summary>
        /// Rebuilt on every SetGraphicsPath2 call around Rectangle.Center, with a side of myStdSize
        /// / 1.35.
        /// </summary>
        protected GoRectangle myInnerSmallerSquare;
        /// <summary>
        /// Rebuilt on every SetGraphicsPath2 call with a full myStdSize side; it supplies the
        /// length of the bar.
        /// </summary>
        protected GoRectangle myInnerGreaterSquare;

        protected PointF Z, B, Q, C;
        /// <summary>
        /// Shared result of GetCenter, refreshed by SetNodeDirection and both path builders before
        /// each use.
        /// </summary>
        protected PointF center;

        [NonSerialized]
        private GraphicsPath myPath = new GraphicsPath();

        [NonSerialized]
        private GraphicsPath myPath2 = new GraphicsPath();

        protected KlaeranlageNodePort myInPort;
        protected KlaeranlageNodePort myOutPort;
        protected int numPorts;
        /// <summary>
        /// Null except in the fictive central basin mode; Paint draws the second path only when
        /// this is set.
        /// </summary>
        protected Pen pen2;
        /// <summary>
        /// Red pen created in Initialize and assigned to pen2 and the rectangle by ChangeView.
        /// </summary>
        protected Pen fzbPen2;
        protected bool horizontal = true;
        #endregion

        #region Constructors
        /// <summary>
        /// Id 0 makes Initialize skip the stored elevation data and use the localized default name.
        /// </summary>
        public KlaeranlageNode()
        {
            Initialize(0, MainForm.Rm.GetString("Klaeranlage"));
        }

        /// <summary>
        /// The label text comes from the inventory name stored for the given id.
        /// </summary>
        public KlaeranlageNode(int id)
        {
            Initialize(id, Data.Inventory.Klaeranlage.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }

        /// <summary>
        /// After Initialize, slot 0 of targetInfo takes the row's IDZiel so that an existing
        /// outflow target is known at once.
        /// </summary>
        public KlaeranlageNode(KosimInventory.KlaeranlageRow row)
        {
            Initialize(row.id, row.Bezeichnung);
            targetInfo[0].id = row.IDZiel;
        }
        #endregion

        #region Create-Methods
        /// <summary>
        /// Factory overloads that only forward to the matching constructor.
        /// </summary>
        public static KlaeranlageNode Create()
        {
            return new KlaeranlageNode();
        }

        public static KlaeranlageNode Create(int id)
        {
            return new KlaeranlageNode(id);
        }

        public static KlaeranlageNode Create(KosimInventory.KlaeranlageRow row)
        {
            return new KlaeranlageNode(row);
        }
        #endregion

        #region Size-Methods
        /// <summary>
        /// The node's Size is a square with sides of myStdSize, set in Initialize before any child
        /// is created.
        /// </summary>
        private SizeF RectangleSize()
        {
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

        /// <summary>
        /// Bounds is copied first and Center is assigned last, so the shrunken square stays
        /// centred. With myStdSize 40, the side is about 29.6, so its edges lie about 14.8 from the
        /// centre.
        /// </summary>
        private GoRectangle InnerSmallerSquare()
        {
            PointF center = Rectangle.Center;
            return new GoRectangle
            {
                Bounds = Rectangle.Bounds,
                Width = myStdSize / 1.35f,
                Height = myStdSize / 1.35f,
                Center = center
            };
        }

        /// <summary>
        /// Same as InnerSmallerSquare but with a full myStdSize side; with myStdSize 40 its edges
        /// lie 20 from the centre.
        /// </summary>
        private GoRectangle InnerGreaterSquare()
        {
            PointF center = Rectangle.Center;
            return new GoRectangle
            {
                Bounds = Rectangle.Bounds,
                Width = myStdSize,
                Height = myStdSize,
                Center = center
            };
        }
        #endregion

        #region methods
        #region Initialization
        /// <summary>
        /// bInInitialize stays true until the end of the method. Size must be set before the
        /// children are created because they copy it, and the ports must exist before
        /// SetPortPosition dereferences them.
        /// </summary>
        public void Initialize(int id, string bezeichnung)
        {
            bInInitialize = true;
            horizontal = true;
            numPorts = 1;
            if (numPorts <= 0)
            {
                numPorts = 1;
            }
            pen = nachweisPen;
            fzbPen2 = new Pen(Color.Red);
            Selectable = true;
            Movable = true;
            Resizable = false;
            // CreateRectangle, CreateEllipse and CreateTriangle read this Size, so it must come
            // first.
            Size = RectangleSize();
            UserFlags = id;

            myRectangle = CreateRectangle();
            myEllipse = CreateEllipse();
            myTriangle = CreateTriangle();
            myLabel = CreateLabel(true, bezeichnung);
            myInPort = CreatePort(KlaeranlageNodePort.KlaeranlageNodePortKind.Zufluss);
            myOutPort = CreatePort(KlaeranlageNodePort.KlaeranlageNodePortKind.Abfluss);

            // Adding the rectangle first makes it this[0], which BoundingRect casts and reads.
            Add(myRectangle);
            Add(myEllipse);
            // CorrectPositions restores this choice if it changes.
            MainObjekt = myEllipse;
            Add(myTriangle);
            if (myLabel != null)
            {
                Add(myLabel);
            }
            if (myInPort != null)
            {
                Add(myInPort);
            }
            if (myOutPort != null)
            {
                Add(myOutPort);
            }
            // Only a stored record has elevation data. GetElevationData fills loc, the
            // orientations, the font size and the label type through ref. The integers are cast to
            // enums before the layout calls, and Location is set last so the finished group moves
            // as a whole.
            if (id > 0)
            {
                KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id
                                                            , ref loc, ref nodeOrient, ref labelOrient
                                                            , ref portOrientUe1, ref portOrientUe2
                                                            , ref fontSize, ref labelTypeA);

                nodeDirection = (PositionKind)nodeOrient;
                labelPosition = (PositionKind)labelOrient;
                labelType = (LabelKind)labelTypeA;
                SetLabel();
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
                Location = loc;
            }
            else
            {
                // A new node keeps the inherited default direction and label position, and its
                // label keeps the name passed in.
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
            }

            ToolTipText = MainForm.Rm.GetString("KlaeranlageLang");
            bInInitialize = false;
        }
        #endregion

        #region Creation Methods
        /// <summary>
        /// Copies the node's Size and Bounds so that its bounds match the node. Setting Pen to null
        /// keeps it invisible.
        /// </summary>
        protected GoRectangle CreateRectangle()
        {
            GoRectangle rectangle = new GoRectangle
            {
                Size = Size,
                Bounds = Bounds,
                Selectable = false,
                Movable = false,
                Pen = null
            };
            return rectangle;
        }

        /// <summary>
        /// Centre at half of StdSize in each axis; with StdSize 40 the ellipse is centred at (20,
        /// 20) and fills the 40 by 40 node.
        /// </summary>
        protected GoEllipse CreateEllipse()
        {
            float myStdHalf = StdSize / 2f;
            var ellipse = new GoEllipse
            {
                Size = new SizeF(Size.Width, Size.Height),
                Center = new PointF(myStdHalf, myStdHalf),
                Selectable = false,
                Movable = false,
                Pen = pen
            };
            return ellipse;
        }

        /// <summary>
        /// Not stroked; SetNodeDirection later overwrites its three points.
        /// </summary>
        protected GoTriangle CreateTriangle()
        {
            GoTriangle triangle = new GoTriangle
            {
                Size = Size,
                Selectable = false,
                Movable = false,
                Pen = null
            };
            return triangle;
        }

        /// <summary>
        /// Square of InnerSmallerSquareSize centred on the node's Center.
        /// </summary>
        protected GoRectangle CreateInnerSmallerSquare()
        {
            var square = new GoRectangle
            {
                Size = InnerSmallerSquareSize(),
                Center = Center,
                Selectable = false,
                Movable = false,
                Pen = null
            };
            return square;
        }

        /// <summary>
        /// Square of InnerGreaterSquareSize centred on the node's Center.
        /// </summary>
        protected GoRectangle CreateInnerGreaterSquare()
        {
            var square = new GoRectangle
            {
                Size = InnerGreaterSquareSize(),
                Center = Center,
                Selectable = false,
                Movable = false,
                Pen = null
            };
            return square;
        }

        /// <summary>
        /// Returns null when name is null, and Initialize then skips adding a label. The alignment
        /// finally set is LeftCenter whatever top is, and the label is not editable, wraps and uses
        /// 9 point text.
        /// </summary>
        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            KosimNodeLabel l = null;
            if (name != null)
            {
                l = new KosimNodeLabel
                {
                    Name = name,
                    Text = name,
                    Selectable = false
                };
                if (top)
                {
                    l.Alignment = GoObject.BottomCenter;
                }
                else
                {
                    l.Alignment = GoObject.TopCenter;
                }
                l.Alignment = GoObject.LeftCenter;
                l.Editable = false;
                l.Wrapping = true;
                l.Multiline = true;
                l.FontSize = 9f;
            }
            return l;
        }

        /// <summary>
        /// The selection handle covers BoundingRect, the bounds of child 0.
        /// </summary>
        public override IGoHandle CreateBoundingHandle()
        {
            var handle = new GoHandle
            {
                Bounds = BoundingRect
            };
            return handle;
        }

        /// <summary>
        /// A Zufluss port is valid only as a link destination and an Abfluss port only as a source.
        /// PortType is set last; its setter decides the final Style, and the Input getter is
        /// derived from it.
        /// </summary>
        protected KlaeranlageNodePort CreatePort(KlaeranlageNodePort.KlaeranlageNodePortKind type)
        {
            KlaeranlageNodePort port = new KlaeranlageNodePort();
            if (type == KlaeranlageNodePort.KlaeranlageNodePortKind.Zufluss)
            {
                port.Input = true;
                port.IsValidFrom = false;
                port.IsValidTo = true;
            }
            else
            {
                port.Input = false;
                port.IsValidFrom = true;
                port.IsValidTo = false;
            }

            port.PortType = type;

            return port;
        }

        /// <summary>
        /// Builds a destination-only port. PortType stays at its default, the first enum value
        /// Zufluss, so Input reads true.
        /// </summary>
        protected KlaeranlageNodePort InPort(bool input)
        {
            KlaeranlageNodePort port = new KlaeranlageNodePort();
            port.IsValidFrom = false;
            port.IsValidTo = true;
            port.Input = true;
            return port;
        }
        #endregion

        #region Connection Methods
        /// <summary>
        /// Each port is cast to KlaeranlageNodePort, so a port of another type raises
        /// InvalidCastException. Only a match on the Abfluss port updates the row, slot 0 of
        /// targetInfo and the AbflussSystem; a match on the Zufluss port fetches the row and
        /// changes nothing.
        /// </summary>
        public override void Connect(int id, IGoPort FromPort)
        {
            foreach (GoPort p in Ports)
            {
                KlaeranlageNodePort port = (KlaeranlageNodePort)p;
                if (port.Equals(FromPort))
                {
                    KosimInventory.KlaeranlageRow row = Data.Inventory.Klaeranlage.Get(ref KosimProject.inventoryManager, UserFlags);
                    if (port.PortType == KlaeranlageNodePort.KlaeranlageNodePortKind.Abfluss)
                    {
                        row.IDZiel = id;
                        targetInfo[0].id = id;
                        AbflussSystem.Connect(UserFlags, id);
                    }
                }
            }
        }

        /// <summary>
        /// Maps Zulauf to the inflow port and Ablauf to the outflow port; any other kind leaves
        /// port unchanged.
        /// </summary>
        public override void Connect(PortKind typePort, ref IGoPort port)
        {
            switch (typePort)
            {
                case PortKind.Zulauf:
                    port = myInPort;
                    break;
                case PortKind.Ablauf:
                    port = myOutPort;
                    break;
            }
        }

        /// <summary>
        /// FromPort is not used. The row's target is reset to 0 and the AbflussSystem disconnected;
        /// nothing happens when no row exists for UserFlags.
        /// </summary>
        public override void ClearTargetInfo(ref IGoPort FromPort)
        {
            KosimInventory.KlaeranlageRow row = Data.Inventory.Klaeranlage.Get(ref KosimProject.inventoryManager, UserFlags);
            if (row != null)
            {
                row.IDZiel = 0;
                AbflussSystem.Disconnect(UserFlags);
            }
        }

        /// <summary>
        /// Needs a row for UserFlags and an array of at least two slots. Slot 0 holds the outflow
        /// target from IDZiel, and slot 1 the inflow with id 0.
        /// </summary>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            KosimInventory.KlaeranlageRow row = Data.Inventory.Klaeranlage.Get(ref KosimProject.inventoryManager, UserFlags);
            targetInfo[0].id = row.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf;
            targetInfo[1].id = 0;
            targetInfo[1].portType = PortKind.Zulauf;
        }
        #endregion

        #region Change View
        /// <summary>
        /// The node can be selected only in the two Nachweis modes named here.
        /// </summary>
        protected override void ChangeViewSelectable()
        {
            switch (KosimProject.modus)
            {
                case ModusKind.NachweisLangzeitsimulation:
                    Selectable = true;
                    break;
                case ModusKind.NachweisFiktivesZentralbecken:
                    Selectable = true;
                    break;
                default:
                    Selectable = false;
                    break;
            }
        }
        #endregion

        #region Copy
        /// <summary>
        /// The base copy duplicates the children, but the typed fields still point at this node's
        /// children. The loop rebinds them by type, and a new inventory record gives the copy its
        /// own UserFlags id.
        /// </summary>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            KlaeranlageNode newKlaeranlageNode = (KlaeranlageNode)base.CopyObject(env);

            int newID = Data.Inventory.Klaeranlage.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
            newKlaeranlageNode.UserFlags = newID;

            int id = 0;

            #region finde GoChildren wie KosimNodeLabel usw
            // If the copy holds several children of one type, the last one found wins.
            foreach (GoObject child in newKlaeranlageNode)
            {
                if (child is KosimNodeLabel)
                {
                    KosimNodeLabel goKlaeranlageLabel = (KosimNodeLabel)child;
                    newKlaeranlageNode.myLabel = goKlaeranlageLabel;
                }
                else if (child is KlaeranlageNodePort)
                {
                    KlaeranlageNodePort goKlaeranlagePort = (KlaeranlageNodePort)child;
                    if (goKlaeranlagePort.Input)
                    {
                        newKlaeranlageNode.myInPort = goKlaeranlagePort;
                    }
                    else
                    {
                        newKlaeranlageNode.myOutPort = goKlaeranlagePort;
                        id++;
                    }
                }
                else if (child is GoRectangle)
                {
                    GoRectangle goRectangle = (GoRectangle)child;
                    newKlaeranlageNode.myRectangle = goRectangle;
                }
                else if (child is GoEllipse)
                {
                    GoEllipse goEllipse = (GoEllipse)child;
                    newKlaeranlageNode.myEllipse = goEllipse;
                }
                else if (child is GoTriangle)
                {
                    GoTriangle goTriangle = (GoTriangle)child;
                    newKlaeranlageNode.myTriangle = goTriangle;
                }
            }
            #endregion

            // The location and orientation data are read for the new id into the new node's fields,
            // and this node's settings are then copied onto the new node.
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, newID
                                                            , ref newKlaeranlageNode.loc, ref newKlaeranlageNode.nodeOrient, ref newKlaeranlageNode.labelOrient
                                                            , ref newKlaeranlageNode.portOrientUe1, ref newKlaeranlageNode.portOrientUe2
                                                            , ref newKlaeranlageNode.fontSize, ref newKlaeranlageNode.labelTypeA);

            newKlaeranlageNode.nodeDirection = (PositionKind)newKlaeranlageNode.nodeOrient;
            newKlaeranlageNode.labelPosition = (PositionKind)newKlaeranlageNode.labelOrient;
            newKlaeranlageNode.labelType = (LabelKind)newKlaeranlageNode.labelTypeA;

            // These assignments override the values just read for the new id.
            newKlaeranlageNode.nodeDirection = this.nodeDirection;
            newKlaeranlageNode.labelType = this.labelType;
            newKlaeranlageNode.labelPosition = this.labelPosition;

            newKlaeranlageNode.SetLabel();
            newKlaeranlageNode.SetLabelPosition();
            return newKlaeranlageNode;
        }
        /// <summary>
        /// Restores the ellipse as MainObjekt if anything has replaced it.
        /// </summary>
        public override void CorrectPositions()
        {
            if (MainObjekt != myEllipse)
            {
                MainObjekt = myEllipse;
            }
        }
        #endregion

        #region Set Label Text
        /// <summary>
        /// In the fictive central basin mode the localized mode text is shown whatever the label
        /// type. MinLabel and FullLabel both show the padded name and a newline, and any other type
        /// shows nothing. A row for UserFlags and a label must exist.
        /// </summary>
        public override void SetLabel()
        {
            string name;
            KosimInventory.KlaeranlageRow row = Data.Inventory.Klaeranlage.Get(ref KosimProject.inventoryManager, UserFlags);
            if (KosimProject.modus == ModusKind.NachweisFiktivesZentralbecken)
            {
                name = string.Format("{0}\n", MainForm.Rm.GetString("FiktivesZentralbeckenLang"));
            }
            else if (labelType == LabelKind.MinLabel)
            {
                name = string.Format(" {0} \n", row.Bezeichnung);
            }
            else if (labelType == LabelKind.FullLabel)
            {
                name = string.Format(" {0} \n", row.Bezeichnung);
            }
            else
            {
                name = "";
            }

            myLabel.Name = row.Bezeichnung;
            myLabel.Text = name;
        }
        #endregion

        #region Orientation
        /// <summary>
        /// Adds half of myStdSize to the top-left corner of BoundingRect. With integer myStdSize
        /// 41, half is 20, so the point lies half a unit up and left of the geometric middle.
        /// </summary>
        private PointF GetCenter()
        {
            RectangleF rectangle = BoundingRect;
            PointF center = rectangle.Location;
            center.X += myStdSize / 2;
            center.Y += myStdSize / 2;
            return center;
        }

        /// <summary>
        /// With myStdSize 40: half 20, quarter 10, side (int)(60 / 1.732) = 34, inset 3. For Top, A
        /// = (cx, cy-20), B = (cx-17, cy+10) and C = (cx+17, cy+10), a triangle close to
        /// equilateral. The other cases rotate this shape. An unlisted direction leaves the
        /// triangle unchanged but still moves the ports and label.
        /// </summary>
        public override void SetNodeDirection()
        {
            center = GetCenter();
            int size = myStdSize;
            int half = myStdSize / 2;
            int quarter = half / 2;
            int side = (int)(3 * half / Math.Sqrt(3d));
            int inset = (size - side) / 2;
            switch (nodeDirection)
            {
                case PositionKind.Top:
                    myTriangle.A = new PointF(center.X, center.Y - half);
                    myTriangle.B = new PointF(center.X - half + inset, center.Y + quarter);
                    myTriangle.C = new PointF(center.X + half - inset, center.Y + quarter);
                    break;

                case PositionKind.Left:
                    myTriangle.A = new PointF(center.X - half, center.Y);
                    myTriangle.B = new PointF(center.X + quarter, center.Y - half + inset);
                    myTriangle.C = new PointF(center.X + quarter, center.Y + half - inset);
                    break;

                case PositionKind.Right:
                    myTriangle.A = new PointF(center.X + half, center.Y);
                    myTriangle.B = new PointF(center.X - quarter, center.Y - half + inset);
                    myTriangle.C = new PointF(center.X - quarter, center.Y + half - inset);
                    break;

                case PositionKind.Bottom:
                    myTriangle.A = new PointF(center.X, center.Y + half);
                    myTriangle.B = new PointF(center.X - half + inset, center.Y - quarter);
                    myTriangle.C = new PointF(center.X + half - inset, center.Y - quarter);
                    break;
            }

            SetPortPosition();
            SetLabelPosition();
        }

        /// <summary>
        /// A temporary rectangle carries BoundingRect as the reference for SetSpotLocation. The
        /// outflow port sits on the side the triangle points to and the inflow port on the opposite
        /// side; for Top, inflow is bottom centre and outflow top centre.
        /// </summary>
        private void SetPortPosition()
        {
            GoRectangle goRect = new GoRectangle();
            goRect.Bounds = BoundingRect;
            switch (nodeDirection)
            {
                case PositionKind.Top:
                    myInPort.SetSpotLocation(GoObject.MiddleCenter, goRect, GoObject.BottomCenter);
                    myOutPort.SetSpotLocation(GoObject.MiddleCenter, goRect, GoObject.TopCenter);
                    break;

                case PositionKind.Left:
                    myInPort.SetSpotLocation(GoObject.MiddleCenter, goRect, GoObject.RightCenter);
                    myOutPort.SetSpotLocation(GoObject.MiddleCenter, goRect, GoObject.LeftCenter);
                    break;

                case PositionKind.Right:
                    myInPort.SetSpotLocation(GoObject.MiddleCenter, goRect, GoObject.LeftCenter);
                    myOutPort.SetSpotLocation(GoObject.MiddleCenter, goRect, GoObject.RightCenter);
                    break;

                case PositionKind.Bottom:
                    myInPort.SetSpotLocation(GoObject.MiddleCenter, goRect, GoObject.TopCenter);
                    myOutPort.SetSpotLocation(GoObject.MiddleCenter, goRect, GoObject.BottomCenter);
                    break;
            }
        }

        /// <summary>
        /// Puts the label outside the node on the chosen side. For Top, the label's bottom-left
        /// corner meets the node's top-left corner; for Right, its left centre meets the node's
        /// right centre.
        /// </summary>
        public override void SetLabelPosition()
        {
            GoRectangle goRect = new GoRectangle();
            goRect.Bounds = BoundingRect;
            switch (labelPosition)
            {
                case PositionKind.Top:
                    myLabel.SetSpotLocation(GoObject.BottomLeft, goRect, GoObject.TopLeft);
                    break;

                case PositionKind.Left:
                    myLabel.SetSpotLocation(GoObject.RightCenter, goRect, GoObject.LeftCenter);
                    break;

                case PositionKind.Right:
                    myLabel.SetSpotLocation(GoObject.LeftCenter, goRect, GoObject.RightCenter);
                    break;

                case PositionKind.Bottom:
                    myLabel.SetSpotLocation(GoObject.TopLeft, goRect, GoObject.BottomLeft);
                    break;
            }
        }

        /// <summary>
        /// The ellipse pen follows ChangeViewPen. Only the fictive central basin mode sets pen2,
        /// which shows the rectangle in red and lets Paint draw the bar.
        /// </summary>
        public override void ChangeView()
        {
            ChangeViewSelectable();
            pen = ChangeViewPen();
            myEllipse.Pen = pen;

            SetLabel();
            SetLabelPosition();
            if (KosimProject.modus == ModusKind.NachweisFiktivesZentralbecken)
            {
                pen2 = fzbPen2;
                myRectangle.Pen = pen2;
            }
            else
            {
                pen2 = null;
                myRectangle.Pen = null;
            }
        }
        #endregion

        #region paint
        /// <summary>
        /// Both paths are rebuilt from the current triangle points on each paint and drawn before
        /// base.Paint, so the children are painted over them.
        /// </summary>
        public override void Paint(Graphics g, GoView view)
        {
            SetGraphicsPath();
            g.DrawPath(pen, myPath);
            if (pen2 != null)
            {
                SetGraphicsPath2();
                g.DrawPath(pen2, myPath2);
            }
            base.Paint(g, view);
        }
        #endregion

        #region GraphicsPath
        /// <summary>
        /// Each spoke runs from the centre to one triangle corner and is closed as its own figure,
        /// so no lines join the corners to each other.
        /// </summary>
        private void SetGraphicsPath()
        {
            center = GetCenter();
            if (myPath == null)
            {
                myPath = new GraphicsPath();
            }
            myPath.Reset();
            myPath.FillMode = FillMode.Alternate;

            myPath.AddLine(center.X, center.Y, myTriangle.A.X, myTriangle.A.Y);
            myPath.CloseFigure();
            myPath.AddLine(center.X, center.Y, myTriangle.B.X, myTriangle.B.Y);
            myPath.CloseFigure();
            myPath.AddLine(center.X, center.Y, myTriangle.C.X, myTriangle.C.Y);
            myPath.CloseFigure();
        }

        /// <summary>
        /// Draws one bar parallel to the triangle base, on the side away from the apex and just
        /// beyond the base. With myStdSize 40 in Bottom the base lies at cy-10 and the bar at
        /// cy-14.8, spanning the full 40 width.
        /// </summary>
        private void SetGraphicsPath2()
        {
            center = GetCenter();
            if (myPath2 == null)
            {
                myPath2 = new GraphicsPath();
            }
            myPath2.Reset();
            myPath2.FillMode = FillMode.Alternate;

            myInnerSmallerSquare= InnerSmallerSquare();
            myInnerGreaterSquare = InnerGreaterSquare();
            switch (nodeDirection)
            {
                case PositionKind.Bottom:

                    myPath2.AddLine(myInnerGreaterSquare.Left, myInnerSmallerSquare.Top,
                                    myInnerGreaterSquare.Right, myInnerSmallerSquare.Top);
                    break;

                case PositionKind.Top:
                    myPath2.AddLine(myInnerGreaterSquare.Left, myInnerSmallerSquare.Bottom,
                                    myInnerGreaterSquare.Right, myInnerSmallerSquare.Bottom);
                    break;

                case PositionKind.Right:
                    myPath2.AddLine(myInnerSmallerSquare.Left, myInnerGreaterSquare.Bottom,
                                    myInnerSmallerSquare.Left, myInnerGreaterSquare.Top);
                    break;

                case PositionKind.Left:
                    myPath2.AddLine(myInnerSmallerSquare.Right, myInnerGreaterSquare.Bottom,
                                    myInnerSmallerSquare.Right, myInnerGreaterSquare.Top);
                    break;
            }
            myPath2.CloseFigure();

        }

        /// <summary>
        /// Returns the spoke path as last built by SetGraphicsPath; the offset argument is not
        /// applied.
        /// </summary>
        private GraphicsPath GetPath(SizeF offset)
        {
            return myPath;
        }

        /// <summary>
        /// Disposes the spoke path and sets it to null; the next SetGraphicsPath creates a new one.
        /// </summary>
        private void ResetPath()
        {
            if (myPath != null)
            {
                myPath.Dispose();
                myPath = null;
            }
        }
        #endregion
        #endregion

        #region properties
        public GoRectangle Rectangle { get { return myRectangle; } }

        /// <summary>
        /// Casts child 0 to GoRectangle, so the result depends on Initialize adding myRectangle
        /// first; any other first child raises InvalidCastException.
        /// </summary>
        public RectangleF BoundingRect
        {
            get
            {
                GoRectangle rectangle = (GoRectangle)this[0];
                return rectangle.Bounds;
            }
        }
        #endregion
    }
}

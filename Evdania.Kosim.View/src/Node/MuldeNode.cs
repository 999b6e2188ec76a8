/*
 * Draws and manages a diagram node for a Mulde element whose data lives in a Mulde row of the
 * project inventory, found by the id kept in UserFlags. Initialize builds an outer rectangle, a
 * label and three ports (inflow, outflow, overflow). For a stored id it then reads the saved
 * layout and places the ports and label from the flow direction and the overflow side. Link
 * changes write target ids back into the row and into targetInfo. Moves and overflow-side menu
 * choices write the layout back through SetElevationData. Paint rebuilds a path of two nested
 * squares joined at their corners and draws it before the base painting.
 */
namespace Evdania.Kosim.View.Node
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using Northwoods.Go;

    using Evdania.Kosim.Data.Inventory;

    /// <summary>
    /// Summary description for Mulde.
    /// </summary>
    [Serializable]
    public class MuldeNode : KosimNode
    {
        #region Member names

        /// <summary>
        /// Outer frame and main object of the node. It is added as the first child, and
        /// BoundingRect relies on that.
        /// </summary>
        protected GoRectangle myRectangle;
        /// <summary>
        /// Not serialized, so it is null after deserialization. SetGraphicsPath creates it again
        /// when needed.
        /// </summary>
        [NonSerialized] GraphicsPath myPath = new GraphicsPath();

        /// <summary>
        /// Geometry helpers for the drawn path. Neither square is added to the node as a child;
        /// only their bounds are used.
        /// </summary>
        protected GoRectangle myInnerSmallerSquare;
        protected GoRectangle myInnerGreaterSquare;

        /// <summary>
        /// Side of the overflow port relative to the flow direction, Left or Right. It is stored in
        /// the layout data as the first overflow orientation.
        /// </summary>
        protected PositionKind myOutPortUeberlaufPosition = PositionKind.Left;

        protected PointF Z, B, Q, C;

        protected bool horizontal = true;

        protected MuldeNodePort myInPort;
        protected MuldeNodePort myOutPort;
        protected MuldeNodePort myOutPortUeberlauf;
        protected int numPorts;
        #endregion

        // Constructors
        public MuldeNode()
        {
            // A new node with no saved data. Id 0 skips the layout lookup in Initialize and uses
            // the localized default name.
            Initialize(0, MainForm.Rm.GetString("Mulde"));
        }

        public MuldeNode(int id)
        {
            // Looks up the display name for an existing inventory id. Initialize then loads the
            // stored layout for that id.
            Initialize(id, Mulde.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }

        public MuldeNode(Kosim.Data.Inventory.KosimInventory.MuldeRow row)
        {
            Initialize(row.id, row.Bezeichnung);

            // Slot 0 holds the outflow target and slot 1 the overflow target, matching the layout
            // set up in InitTargetInfo.
            targetInfo[0].id = row.IDZiel;
            targetInfo[1].id = row.IDUeberlauf;
        }

        public static MuldeNode Create()
        {
            return new MuldeNode();
        }

        public static MuldeNode Create(int id)
        {
            return new MuldeNode(id);
        }

        public static MuldeNode Create(Kosim.Data.Inventory.KosimInventory.MuldeRow row)
        {
            return new MuldeNode(row);
        }

        // Creation of geometry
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
        /// Builds a myStdSize square centered on the outer rectangle's current center, so it
        /// follows the node when it moves.
        /// </summary>
        private GoRectangle InnerGreaterSquare()
        {
            PointF center = myRectangle.Center;
            GoRectangle g = new GoRectangle();
            g.Bounds = myRectangle.Bounds;
            g.Width = myStdSize;
            g.Height = myStdSize;
            g.Center = center;

            return g;
        }

        /// <summary>
        /// Works like InnerGreaterSquare at half the edge length. With myStdSize 40 it is a 20 by
        /// 20 square, leaving a 10 unit margin on each side.
        /// </summary>
        private GoRectangle InnerSmallerSquare()
        {
            PointF center = myRectangle.Center;
            GoRectangle g = new GoRectangle();
            g.Bounds = myRectangle.Bounds;
            g.Width = myStdSize / 2f;
            g.Height = myStdSize / 2f;
            g.Center = center;

            return g;
        }


        // Creation of components
        public void Initialize(int id, string bezeichnung)
        {           
            // Stops Changed from writing layout data while the node is being set up. The flag is
            // cleared at the end.
            bInInitialize = true;

            horizontal = true;
            numPorts = 1;
            if (numPorts <= 0)
            {
                numPorts = 1;
            }
            pen = nachweisPen;

            this.Selectable = true;
            this.Movable = true;
            this.Resizable = false;

            // Size must be set before CreateRectangle, which copies the node's size and bounds.
            Size = RectangleSize();
            UserFlags = id;
            myRectangle = CreateRectangle();
            MainObjekt = myRectangle;

            myInnerSmallerSquare = CreateInnerSmallerSquare();
            myInnerGreaterSquare = CreateInnerGreaterSquare();

            myLabel = CreateLabel(true, bezeichnung);

            myInPort = CreatePort(Evdania.Kosim.View.Node.MuldeNodePort.MuldeNodePortKind.Zufluss);
            myOutPort = CreatePort(Evdania.Kosim.View.Node.MuldeNodePort.MuldeNodePortKind.Abfluss);
            myOutPortUeberlauf = CreatePort(Evdania.Kosim.View.Node.MuldeNodePort.MuldeNodePortKind.Ueberlauf);
            // The rectangle is added first so that this[0], read by BoundingRect, is the
            // rectangle. The outflow port is added before the overflow port, and CopyObject
            // depends on that order to tell them apart.
            Add(myRectangle);

            if (myLabel != null) { Add(myLabel); }

            if (myInPort != null) { Add(myInPort); }
            if (myOutPort != null) { Add(myOutPort); }
            if (myOutPortUeberlauf != null) { Add(myOutPortUeberlauf); }


            // Only a stored element has layout data and a row for SetLabel. A new node keeps its
            // default positions and a label showing just the name.
            if (id > 0)
            {
                KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id,
                    ref this.loc, ref this.nodeOrient,
                    ref this.labelOrient,
                    ref this.portOrientUe1, ref this.portOrientUe2,
                    ref this.fontSize, ref this.labelTypeA);

                // The layout data holds integers, which are cast back to the enums used by the
                // positioning methods.
                nodeDirection = (PositionKind)this.nodeOrient;
                labelPosition = (PositionKind)this.labelOrient;
                this.labelType = (LabelKind)this.labelTypeA;
                myOutPortUeberlaufPosition = (PositionKind)this.portOrientUe1;

                // SetLabel runs before SetLabelPosition so the label is placed with its final
                // text. Location is applied last, after the ports and label are arranged around
                // the rectangle.
                SetLabel();
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();

                this.Location = loc;
            }
            else
            {
                // The overflow side keeps its Left default here.
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
            }

            ToolTipText = MainForm.Rm.GetString("Mulde");

            bInInitialize = false;
        }

        /// <summary>
        /// Takes the node's current Size and Bounds. It is neither selectable nor movable on its
        /// own, so selecting and dragging act on the whole node.
        /// </summary>
        protected GoRectangle CreateRectangle()
        {
            GoRectangle r = new GoRectangle();
            r.Size = Size;
            r.Bounds = this.Bounds;            
            r.Selectable = false;
            r.Movable = false;
            r.Pen = pen;
            return r;
        }

        /// <summary>
        /// Centered on the node at creation and drawn without a pen. SetGraphicsPath replaces it on
        /// each paint.
        /// </summary>
        protected GoRectangle CreateInnerSmallerSquare()
        {
            GoRectangle r4 = new GoRectangle();
            r4.Size = InnerSmallerSquareSize();
            r4.Center = Center;
            r4.Selectable = false;
            r4.Movable = false;
            r4.Pen = null;
            return r4;
        }

        protected GoRectangle CreateInnerGreaterSquare()
        {
            GoRectangle r5 = new GoRectangle();
            r5.Size = InnerGreaterSquareSize();
            r5.Center = Center;
            r5.Selectable = false;
            r5.Movable = false;
            r5.Pen = null;
            return r5;
        }

        /// <summary>
        /// Returns null when name is null, and Initialize checks for that before adding the label.
        /// The label cannot be edited in place and wraps over several lines.
        /// </summary>
        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            KosimNodeLabel label = null;
            if (name != null)
            {
                label = new KosimNodeLabel();
                label.Text = name;
                label.Name = name;

                label.Selectable = false;
                if (top)
                    label.Alignment = Northwoods.Go.GoObject.MiddleBottom;
                else
                    label.Alignment = Northwoods.Go.GoObject.MiddleTop;

                label.Alignment = Northwoods.Go.GoObject.MiddleLeft;
                label.Editable = false;
                label.Wrapping = true;
                label.Multiline = true;
                label.FontSize = 9f;
            }
            return label;
        }

        // BoundingHandle
        public override IGoHandle CreateBoundingHandle()
        {
            // The selection handle covers exactly the outer rectangle's bounds.
            GoHandle boundingHandle = new GoHandle();
            boundingHandle.Bounds = BoundingRect;
            return boundingHandle;
        }

        // Port
        protected MuldeNodePort CreatePort(MuldeNodePort.MuldeNodePortKind type)
        {
            // Inflow ports accept links only as a destination; all other kinds accept them only as
            // a source. Input is set before PortType because both setters change Style and the
            // PortType setter must win, so the outflow ends up an ellipse and the overflow a
            // diamond.
            MuldeNodePort port = new MuldeNodePort();
            if (type == MuldeNodePort.MuldeNodePortKind.Zufluss)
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

        protected MuldeNodePort InPort(bool input)
        {
            // Builds a port that accepts only incoming links. Its PortType keeps the Zufluss
            // default, so Input reads true.
            MuldeNodePort p = new MuldeNodePort();
            p.IsValidFrom = false;
            p.IsValidTo = true;
            p.Input = true;

            return p;
        }

        // Connect
        public override void Connect(int id, IGoPort FromPort)
        {
            // Finds the port of this node where the link starts. The cast expects every port of
            // the node to be a MuldeNodePort, which is the only port type Initialize adds.
            foreach (IGoPort fp in this.Ports)
            {
                MuldeNodePort port = (MuldeNodePort)fp;
                if (port.Equals(FromPort))
                {

                    // The row is looked up by the node's id in UserFlags each time a matching port
                    // is found.
                    KosimInventory.MuldeRow mulde = Kosim.Data.Inventory.Mulde.Get(ref KosimProject.inventoryManager, UserFlags);

                    // An outflow link sets the target in the row, in targetInfo slot 0 and in
                    // AbflussSystem. An overflow link updates only the row and slot 1. An inflow
                    // port changes nothing.
                    if (port.PortType == MuldeNodePort.MuldeNodePortKind.Abfluss)
                    {
                        mulde.IDZiel = id;

                        targetInfo[0].id = id;

                        AbflussSystem.Connect(UserFlags, id);
                    }
                    else
                        if (port.PortType == MuldeNodePort.MuldeNodePortKind.Ueberlauf)
                    {
                        mulde.IDUeberlauf = id;
                        targetInfo[1].id = id;
                    }
                }
            }
        }

        public override void Connect(PortKind typePort, ref IGoPort port)
        {
            // Maps a general port kind to this node's port. Any other kind leaves port as it was
            // passed in.
            switch (typePort)
            {
                case PortKind.Zulauf:
                    port = myInPort;
                    break;

                case PortKind.Ablauf:
                    port = myOutPort;
                    break;

                case PortKind.Ueberlauf:
                    port = myOutPortUeberlauf;
                    break;
            }
        }

        // ClearTargetInfo
        public override void ClearTargetInfo(ref IGoPort FromPort)
        {
            // Nothing happens when no row exists for the id. Otherwise the matching target id in
            // the row is reset to 0, and for the outflow the node is also disconnected in
            // AbflussSystem; an inflow port changes nothing.
            KosimInventory.MuldeRow mulde = Mulde.Get(ref KosimProject.inventoryManager, UserFlags);
            if (mulde != null)
            {
                MuldeNodePort p = FromPort as MuldeNodePort;
                if (p.PortType == MuldeNodePort.MuldeNodePortKind.Abfluss)
                {
                    mulde.IDZiel = 0;
                    AbflussSystem.Disconnect(UserFlags);
                }
                else
                    if (p.PortType == MuldeNodePort.MuldeNodePortKind.Ueberlauf)
                    mulde.IDUeberlauf = 0;
            }
        }

        public override void InitTargetInfo()
        {
            // Two slots, 0 for the outflow target and 1 for the overflow target, both starting at
            // id 0.
            sizeTargetInfo = 2;
            targetInfo = new Evdania.Kosim.View.Node.TargetInfo[sizeTargetInfo];
            targetInfo[0] = new Evdania.Kosim.View.Node.TargetInfo();
            targetInfo[0].id = 0;
            targetInfo[0].portType = PortKind.Ablauf;

            targetInfo[1] = new Evdania.Kosim.View.Node.TargetInfo();
            targetInfo[1].id = 0;
            targetInfo[1].portType = PortKind.Ueberlauf;
        }

        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            // Fills the caller's array in place from the row. The array must already hold at least
            // three non-null entries, because slot 2 is written as an inflow entry with id 0.
            KosimInventory.MuldeRow row = Mulde.Get(ref KosimProject.inventoryManager, UserFlags);

            targetInfo[0].id = row.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf;

            targetInfo[1].id = row.IDUeberlauf;
            targetInfo[1].portType = PortKind.Ueberlauf;

            targetInfo[2].id = 0;
            targetInfo[2].portType = PortKind.Zulauf;
        }


        // Menu
        protected override void SetCheckUeberlauf()
        {
            // Both items are cleared first so that exactly one is checked. Any position other than
            // Left checks Right.
            menuUeberlaufLeft.Checked = false;
            menuUeberlaufRight.Checked = false;
            if (myOutPortUeberlaufPosition == PositionKind.Left)
            {
                menuUeberlaufLeft.Checked = true;
            }
            else
            {
                menuUeberlaufRight.Checked = true;
            }
        }

        protected override void SetUeberlaufLeftMenuItem_Click(object sender, System.EventArgs e)
        {
            // Moves the overflow port and stores the full layout, with the second overflow
            // orientation as 0. It then refreshes the document's views if the menu's view can be
            // found.
            myOutPortUeberlaufPosition = PositionKind.Left;
            SetPortPosition();

            GoView view = GoContextMenu.FindView(sender as MenuItem);
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags,
                this.Location, (int)nodeDirection, (int)labelPosition, 
                (int)myOutPortUeberlaufPosition, 0, 
                myLabel.FontSize, (int)this.labelType);
            if (null != view)
            {
                view.Document.UpdateViews();
            }
        }

        protected override void SetUeberlaufRightMenuItem_Click(object sender, System.EventArgs e)
        {
            // Same as the Left handler, with the overflow side set to Right.
            myOutPortUeberlaufPosition = PositionKind.Right;
            SetPortPosition();

            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags,
                this.Location, (int)nodeDirection, (int)labelPosition, 
                (int)myOutPortUeberlaufPosition, 0, 
                myLabel.FontSize, (int)this.labelType);

            GoView view = GoContextMenu.FindView(sender as MenuItem);
            if (null != view)
            {
                view.Document.UpdateViews();
            }
        }

        public GoRectangle Rectangle
        {
            get { return myRectangle; }
        }

        public override void Changed(int subhint, int oldInt, object oldVal, RectangleF oldRect, int newInt, object newVal, RectangleF newRect)
        {
            // Only bounds changes are saved, and not during Initialize, when there is no
            // inventory, or for an unsaved node with id 0. The base handler runs in every case.
            if (subhint == GoObject.ChangedBounds &&
                !bInInitialize &&
                (KosimProject.inventoryManager != null) &&
                UserFlags != 0)
            {
                KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags,
                    this.Location, (int)nodeDirection, (int)labelPosition, 
                    (int)myOutPortUeberlaufPosition, 0, 
                    myLabel.FontSize, (int)this.labelType);
            }
            base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
        }

        #region GO overrides

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            MuldeNode copy = null;
            copy = (MuldeNode) base.CopyObject(env);

            // The copy gets a new Mulde row of its own, so it shares no inventory data with the
            // original.
            int newId = Mulde.Create(ref KosimProject.inventoryManager,
                DatenKind.Kosimdaten);
            copy.UserFlags = newId;

            // Points the copy's fields at its own children by type. The input port becomes
            // myInPort, the first non-input port myOutPort and the second myOutPortUeberlauf,
            // following the add order in Initialize. The only GoRectangle child is the outer
            // rectangle, since the inner squares are never added.
            int numOutPort = 0;
            foreach (GoObject obj in copy)
            {
                if (obj is KosimNodeLabel)
                {
                    KosimNodeLabel l = (KosimNodeLabel)obj;
                    copy.myLabel = l;
                }
                else
                    if (obj is MuldeNodePort)
                {
                    MuldeNodePort fp = (MuldeNodePort)obj;
                    if (fp.Input)
                    {
                        copy.myInPort = fp;
                    }
                    else
                    {
                        if (numOutPort == 0)
                        {
                            copy.myOutPort = fp;
                            numOutPort++;
                        }
                        else
                        {
                            copy.myOutPortUeberlauf = fp;
                            numOutPort++;
                        }
                    }
                }
                else if  (obj is GoRectangle)
                {
                    GoRectangle r = (GoRectangle)obj;
                    copy.myRectangle = r;
                }
            }

            // The layout is read for the new id into the copy's fields.
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, newId,
                ref copy.loc, ref copy.nodeOrient, ref copy.labelOrient,
                ref copy.portOrientUe1, ref copy.portOrientUe2,
                ref copy.fontSize, ref copy.labelTypeA);
            // Only direction, label type and label position are taken from the new layout. The
            // ports keep their copied positions, and only the label is refreshed from the new row.
            copy.nodeDirection = (PositionKind)copy.nodeOrient;
            copy.labelType = (LabelKind)copy.labelTypeA;
            copy.labelPosition = (PositionKind)copy.labelOrient;

            copy.SetLabel();
            copy.SetLabelPosition();

            return copy;
        }

        public override void CorrectPositions()
        {
            // Puts the outer rectangle back as MainObjekt if something else was set.
            if (MainObjekt != myRectangle)
            {
                MainObjekt = myRectangle;
            }
        }

        // overridden members
        public override void SetLabel()
        {
            // Needs a row for UserFlags. The label text is rebuilt from that row on each call.
            KosimInventory.MuldeRow mulderow = Mulde.Get(ref KosimProject.inventoryManager, UserFlags);


            // vvv Anzeige vvv

            string orgLabelText;
            // FullLabel shows three lines: the name, the usable volume with one decimal, and the
            // Kf value in scientific notation, each with its localized caption and unit. For
            // example, a volume of 12.34 shows as 12.3 and a Kf value of 0.00012 as 1.2E-4.
            if (labelType == LabelKind.FullLabel)
            {
                orgLabelText = string.Format(" {0} \n {3} [m³]={1:0.0} \n {4} [{5}]={2:0.##E+0} \n",
                    mulderow.Bezeichnung,
                    mulderow.NutzbaresMuldenvolumen,
                    mulderow.KfWert,
                    MainForm.Rm.GetString("Vnutz"),
                    MainForm.Rm.GetString("KfWert"),
                    MainForm.Rm.GetString("MeterProSekunde")
                    );
            }
            else if (labelType == LabelKind.MinLabel)
            {
                orgLabelText = string.Format(" {0} \n",
                    mulderow.Bezeichnung
                    );
            }
            else
            {
                // Any other label type shows no text, while Name still holds the designation.
                orgLabelText = "";
            }
            myLabel.Name = mulderow.Bezeichnung;
            myLabel.Text = orgLabelText;

        }

        void SetGraphicsPath()
        {
            // Created again after deserialization, when the non-serialized field is null.
            if (myPath == null)
            {
                myPath = new GraphicsPath();
            }
            myPath.Reset();
            myPath.FillMode = FillMode.Alternate;

            // Both squares are rebuilt from the rectangle's current center, so the picture follows
            // the node after a move.
            myInnerSmallerSquare = InnerSmallerSquare();
            myInnerGreaterSquare = InnerGreaterSquare();

            // Draws the small square, then one line from each corner of the large square to the
            // matching corner of the small one. CloseFigure after each line keeps the four lines
            // as separate figures. With myStdSize 40, each line spans 10 units in x and 10 in y.
            myPath.AddRectangle(myInnerSmallerSquare.Bounds);
            myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Top, myInnerSmallerSquare.Left, myInnerSmallerSquare.Top);
            myPath.CloseFigure();
            myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerSmallerSquare.Left, myInnerSmallerSquare.Bottom);
            myPath.CloseFigure();
            myPath.AddLine(myInnerGreaterSquare.Right, myInnerGreaterSquare.Top, myInnerSmallerSquare.Right, myInnerSmallerSquare.Top);
            myPath.CloseFigure();
            myPath.AddLine(myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom, myInnerSmallerSquare.Right, myInnerSmallerSquare.Bottom);
            myPath.CloseFigure();
        }

        // override methods of KosimNode
        public override void SetNodeDirection()
        {
            // The outer shape is symmetric, so changing direction only moves the ports and the
            // label.
            SetPortPosition();
            SetLabelPosition();
        }

        private void SetPortPosition()
        {
            GoRectangle rectangle = new GoRectangle();

            // The ports are placed against a temporary rectangle that has the outer rectangle's
            // bounds.
            rectangle.Bounds = this.BoundingRect;

            // The outflow sits on the side the direction names and the inflow on the opposite
            // side. For Right, the inflow is centered on the left edge and the outflow on the
            // right edge.
            switch (nodeDirection)
            {
                case PositionKind.Top:
                    myInPort.SetSpotLocation(GoObject.Middle,
                        rectangle,
                        GoObject.MiddleBottom);
                    myOutPort.SetSpotLocation(GoObject.Middle,
                        rectangle,
                        GoObject.MiddleTop);
                    break;
                case PositionKind.Right:
                    myInPort.SetSpotLocation(GoObject.Middle,
                        rectangle,
                        GoObject.MiddleLeft);
                    myOutPort.SetSpotLocation(GoObject.Middle,
                        rectangle,
                        GoObject.MiddleRight);
                    break;
                case PositionKind.Bottom:
                    myInPort.SetSpotLocation(GoObject.Middle,
                        rectangle,
                        GoObject.MiddleTop);
                    myOutPort.SetSpotLocation(GoObject.Middle,
                        rectangle,
                        GoObject.MiddleBottom);
                    break;
                case PositionKind.Left:
                    myInPort.SetSpotLocation(GoObject.Middle,
                        rectangle,
                        GoObject.MiddleRight);
                    myOutPort.SetSpotLocation(GoObject.Middle,
                        rectangle,
                        GoObject.MiddleLeft);
                    break;
            }

            SetPortPositionUeberlauf();
        }

        private void SetPortPositionUeberlauf()
        {
            GoRectangle rectangle = new GoRectangle();
            rectangle.Bounds = BoundingRect;

            myInnerSmallerSquare = InnerSmallerSquare();

            
            // NoSpot stays when the side is neither Left nor Right or the direction matches no
            // case.
            int spot = GoObject.NoSpot;
            
            // Left and Right are taken as seen when facing along the flow. Flowing Top, Left puts
            // the port at MiddleLeft; flowing Right, Left becomes MiddleTop. The Right table is
            // the mirror image.
            if (myOutPortUeberlaufPosition == PositionKind.Left)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Left:
                        spot = GoObject.MiddleBottom;
                        break;
                    case PositionKind.Top:
                        spot = GoObject.MiddleLeft;
                        break;
                    case PositionKind.Right:
                        spot = GoObject.MiddleTop;
                        break;
                    case PositionKind.Bottom:
                        spot = GoObject.MiddleRight;
                        break;
                }
            }
            else if (myOutPortUeberlaufPosition == PositionKind.Right)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Left:
                        spot = GoObject.MiddleTop;
                        break;
                    case PositionKind.Top:
                        spot = GoObject.MiddleRight;
                        break;
                    case PositionKind.Right:
                        spot = GoObject.MiddleBottom;
                        break;
                    case PositionKind.Bottom:
                        spot = GoObject.MiddleLeft;
                        break;
                }
            }

            // Aligns to myInnerGreaterSquare, which Initialize creates and each Paint rebuilds
            // around the current center.
            myOutPortUeberlauf.SetSpotLocation(GoObject.Middle,
                myInnerGreaterSquare,
                spot);
        }

       

        public override void SetLabelPosition()
        {
            GoRectangle rectangle = new GoRectangle();
            rectangle.Bounds = BoundingRect;
            // The label sits outside the outer rectangle on the chosen side. Above and below, it
            // is aligned by its left edge; left and right, it is centered vertically.
            switch (labelPosition)
            {
                case PositionKind.Top:
                    myLabel.SetSpotLocation(GoObject.BottomLeft,
                        rectangle,
                        GoObject.TopLeft);
                    break;
                case PositionKind.Right:
                    myLabel.SetSpotLocation(GoObject.MiddleLeft,
                        rectangle,
                        GoObject.MiddleRight);
                    break;
                case PositionKind.Bottom:
                    myLabel.SetSpotLocation(GoObject.TopLeft,
                        rectangle,
                        GoObject.BottomLeft);
                    break;
                case PositionKind.Left:
                    myLabel.SetSpotLocation(GoObject.MiddleRight,
                        rectangle,
                        GoObject.MiddleLeft);
                    break;
            }
        }

        public override void ChangeView()
        {
            // The rectangle and the path drawn in Paint use the same pen.
            ChangeViewSelectable();
            myRectangle.Pen = ChangeViewPen();
            pen = ChangeViewPen();
        }

        public override void Paint(Graphics g, GoView view)
        {
            // The path is rebuilt on every paint before it is drawn, and then the base class
            // paints.
            SetGraphicsPath();

            g.DrawPath(this.pen, myPath);

            base.Paint(g, view);
        }

        GraphicsPath GetPath(SizeF offset)
        {
            // Returns the path from the last SetGraphicsPath, which is null after ResetPath until
            // the next paint.
            return myPath;
        }

        void ResetPath()
        {
            // Frees the path's resources. The next SetGraphicsPath creates a new path.
            if (myPath != null)
            {
                myPath.Dispose();
                myPath = null;
            }
        }

        public RectangleF BoundingRect
        {
            // Relies on the outer rectangle being the first child, as Initialize adds it.
            get { return ((GoRectangle)this[0]).Bounds; }
		}
        #endregion
    }
	
}

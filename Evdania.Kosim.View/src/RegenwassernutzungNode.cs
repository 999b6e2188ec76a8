/*
 * Draws a diagram node as an invisible square with a circle, a text label and three ports: inflow,
 * outflow and overflow. It also defines two port classes whose kind sets both the port's shape and
 * whether it counts as an input. The node's UserFlags hold its inventory id, and every lookup uses
 * that id: the label text, the stored layout and the connection targets. Initialize builds the
 * children in a fixed order, loads stored layout when the id is positive, and places the ports and
 * label. Later moves, overflow-side changes and connections are written back to the inventory.
 * Copying a node creates a new inventory record and then rebinds the copied children to the node's
 * fields.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
    #region RegenwasserbehandlungNodePort

    [Serializable()]
    public class RegenwasserbehandlungNodePort : KosimNodePort
    {
        /// <summary>
        /// Four port kinds; PortType maps Zufluss to an ellipse, Abfluss to a triangle, and both
        /// overflow kinds to a diamond.
        /// </summary>
        public enum RegenwasserbehandlungNodePortKind
        {
            Zufluss = 0,
            Abfluss = 1,
            Beckenueberlauf = 2,
            Klaerueberlauf = 3
        }

        /// <summary>
        /// Backing value for PortType; Input is derived from it, so only Zufluss reads as an input.
        /// </summary>
        private RegenwasserbehandlungNodePortKind myPortType;

        public RegenwasserbehandlungNodePort()
        {
            // Applies Input's setter to the inherited flag, so the port's style matches that flag
            // from construction on.
            Input = p;
        }

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            RegenwasserbehandlungNodePort newobj =
              (RegenwasserbehandlungNodePort)base.CopyObject(env);

            if (newobj != null)
            {
                // The copy always gets KosimNodePort.FreeBrush, whatever brush the source port
                // had.
                newobj.Brush = KosimNodePort.FreeBrush;
            }

            return newobj;
        }

        public RegenwasserbehandlungNode RegenwasserbehandlungNode
        {
            // Null when the port is not a child of a RegenwasserbehandlungNode.
            get { return Parent as RegenwasserbehandlungNode; }
        }

        public bool Input
        {
            get
            {
                // The getter reads PortType, not the flag the setter writes, so setting Input does
                // not change what Input returns.
                if (myPortType == RegenwasserbehandlungNodePortKind.Zufluss) { return true; }
                else { return false; }
            }
            set
            {
                // Stores the flag in the inherited field and picks the shape: ellipse for input,
                // triangle otherwise. Setting PortType afterwards overrides this shape.
                p = value;

                if (value == false)
                {
                    this.Style = GoPortStyle.Triangle;
                }
                else
                {
                    this.Style = GoPortStyle.Ellipse;
                }
            }
        }

        public RegenwasserbehandlungNodePortKind PortType
        {
            get { return myPortType; }
            set
            {
                myPortType = value;

                // Each assignment also resets the shape, so the last one of Input or PortType
                // decides how the port looks.
                if (myPortType == RegenwasserbehandlungNodePortKind.Zufluss) { this.Style = GoPortStyle.Ellipse; }
                else if (myPortType == RegenwasserbehandlungNodePortKind.Abfluss) { this.Style = GoPortStyle.Triangle; }
                else { this.Style = GoPortStyle.Diamond; }

            }
        }
    }
    #endregion

    #region RegenwassernutzungNode

    [Serializable()]
    public class RegenwassernutzungNode : KosimNode
    {
        /// <summary>
        /// Public field that the NodeInfo property returns; nothing in this class assigns it.
        /// </summary>
        public RegenwassernutzungNodeInfo nodeInfo;

        protected GoRectangle myRectangle;
        protected GoEllipse myEllipse;
        protected GoRectangle myInnerSmallerSquare;
        protected GoRectangle myInnerGreaterSquare;

        /// <summary>
        /// Unused point fields, kept for layout.
        /// </summary>
        protected PointF Z;
        protected PointF B;
        protected PointF Q;
        protected PointF C;

        protected RegenwassernutzungNodePort myInPort;
        protected RegenwassernutzungNodePort myOutPort;
        protected RegenwassernutzungNodePort myOutPortUeberlauf;

        /// <summary>
        /// Initialize always sets this to 1.
        /// </summary>
        protected int numPorts;

        /// <summary>
        /// Not written when the node is serialized; the id constructor creates it again explicitly.
        /// </summary>
        [NonSerialized()]
        private GraphicsPath myPath = new GraphicsPath();

        /// <summary>
        /// Which side of the flow direction the overflow port sits on; only Left and Right give it
        /// a placement.
        /// </summary>
        protected PositionKind myOutPortUeberlaufPosition = PositionKind.Left;
        protected bool horizontal = true;

        public RegenwassernutzungNode()
        {
            // Id 0 marks a node with no inventory record, so Initialize skips the stored-layout
            // load and uses a resource string as the name.
            Initialize(0, MainForm.Rm.GetString("RegenwassernutzungKurz"));
        }


        public RegenwassernutzungNode(int id)
        {
            myPath = new GraphicsPath();
            myOutPortUeberlaufPosition = PositionKind.Left;
            horizontal = true;

            // The label starts from the name stored in the inventory for this id, and Initialize
            // then loads the stored layout because id is positive.
            Initialize(id, Regenwassernutzung.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }

        public RegenwassernutzungNode(KosimInventory.RegenwassernutzungRow row)
        {
            Initialize(row.id, row.Bezeichnung);
            // Slot 0 is the Ablauf target and slot 1 the Ueberlauf target, matching the layout
            // built by InitTargetInfo.
            targetInfo[0].id = row.IDZiel;
            targetInfo[1].id = row.IDUeberlauf;
        }

        public static RegenwassernutzungNode Create()
        {
            RegenwassernutzungNode node;
            node = new RegenwassernutzungNode();
            return node;
        }

        public static RegenwassernutzungNode Create(int id)
        {
            RegenwassernutzungNode node;
            node = new RegenwassernutzungNode(id);
            return node;
        }

        public static RegenwassernutzungNode Create(KosimInventory.RegenwassernutzungRow row)
        {
            RegenwassernutzungNode node;
            node = new RegenwassernutzungNode(row);
            return node;
        }

        private SizeF RectangleSize()
        {
            // The node is always a square with the standard side, so its size never depends on
            // content.
            return new SizeF(KosimNode.myStdSize, KosimNode.myStdSize);
        }

        private SizeF InnerSmallerSquareSize()
        {
            return new SizeF(KosimNode.myStdSize, KosimNode.myStdSize);
        }

        private SizeF InnerGreaterSquareSize()
        {
            return new SizeF(KosimNode.myStdSize, KosimNode.myStdSize);
        }

        /// <summary>
        /// Returns a new square of side myStdSize centred on the outer rectangle's centre, for
        /// example side 40 centred at (20,20) when the rectangle spans 0..40.
        /// </summary>
        private GoRectangle InnerGreaterSquare()
        {
            PointF TmpCentralPosition = myRectangle.Center;
            GoRectangle finalSquare = new GoRectangle();
            finalSquare.Bounds = myRectangle.Bounds;
            finalSquare.Width = KosimNode.myStdSize;
            finalSquare.Height = KosimNode.myStdSize;
            finalSquare.Center = TmpCentralPosition;

            return finalSquare;
        }

        /// <summary>
        /// Same as InnerGreaterSquare but with half the side, so with myStdSize 40 it is 20 by 20
        /// around the same centre.
        /// </summary>
        private GoRectangle InnerSmallerSquare()
        {
            PointF TmpCentralPosition = myRectangle.Center;
            GoRectangle finalSquare = new GoRectangle();
            finalSquare.Bounds = myRectangle.Bounds;
            finalSquare.Width = KosimNode.myStdSize / 2f;
            finalSquare.Height = KosimNode.myStdSize / 2f;
            finalSquare.Center = TmpCentralPosition;

            return finalSquare;
        }

        public void Initialize(int id, string bezeichnung)
        {
            // Suppresses the persistence in Changed while children are moved and Location is set
            // below.
            bInInitialize = true;
            horizontal = true;
            numPorts = 1;

            if (numPorts <= 0) { numPorts = 1; }

            // The pen must be set before CreateEllipse, which copies it onto the circle.
            pen = KosimNode.nachweisPen;

            this.Selectable = true;
            this.Movable = true;
            this.Resizable = false;

            this.Size = RectangleSize();

            // UserFlags carries the inventory id; every Regenwassernutzung and KosimSystemScreen
            // call in this class keys on it.
            this.UserFlags = id;

            // The rectangle must be added first: BoundingRect reads it back as this[0], and
            // CopyObject relies on the same child order when it rebinds the ports.
            myRectangle = CreateRectangle();
            myEllipse = CreateEllipse();
            myLabel = CreateLabel(true, bezeichnung);
            myInPort = CreatePort(RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Zufluss);
            myOutPort = CreatePort(RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Abfluss);
            // Ports are created with their kind, so the in, out and overflow ports get ellipse,
            // triangle and diamond shapes.
            myOutPortUeberlauf = CreatePort(RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Ueberlauf);

            this.Add(myRectangle);
            this.Add(myEllipse);
            if (myLabel != null) { this.Add(myLabel); }
            if (myInPort != null) { this.Add(myInPort); }
            if (myOutPort != null) { this.Add(myOutPort); }
            if (myOutPortUeberlauf != null) { this.Add(myOutPortUeberlauf); }

            if (id > 0)
            {
                // Fills the inherited layout fields from the stored record: location,
                // orientations, overflow side, font size and label type. They are stored as ints
                // and cast to enums below.
                KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc,
                                          ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2,
                                          ref fontSize, ref labelTypeA);

                nodeDirection = (PositionKind)nodeOrient;
                labelPosition = (PositionKind)labelOrient;
                labelType = (LabelKind)labelTypeA;
                myOutPortUeberlaufPosition = (PositionKind)portOrientUe1;

                // SetLabel reads the inventory row, so it runs only on this branch, where a record
                // exists. Without a record, the label keeps the plain name.
                SetLabel();
                // SetNodeDirection already places the ports and label; the two calls after it
                // repeat that work and do no harm.
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
                // Location is applied last so that the children are placed relative to the
                // rectangle before the whole group moves.
                this.Location = loc;
            }
            else
            {
                // Unloaded nodes keep the default direction, label position and a left overflow
                // side.
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
            }

            ToolTipText = MainForm.Rm.GetString("RegenwassernutzungLang");

            bInInitialize = false;
        }

        protected GoRectangle CreateRectangle()
        {
            // Borderless, non-selectable box the size of the node; its bounds are the reference
            // frame for placing the ports and the label.
            GoRectangle QSquare = new GoRectangle();
            QSquare.Size = this.Size;
            QSquare.Bounds = this.Bounds;
            QSquare.Selectable = false;
            QSquare.Movable = false;
            QSquare.Pen = null;
            return QSquare;
        }

        protected GoEllipse CreateEllipse()
        {
            PointF TmpCentralPosition;
            float TmpCSquareSize;

            // The circle is centred in local coordinates at half the standard size, for example
            // (20,20) when StdSize is 40, and is as large as the node.
            TmpCSquareSize = KosimNode.StdSize / 2f;
            TmpCentralPosition = new PointF(TmpCSquareSize, TmpCSquareSize);

            GoEllipse CCircle = new GoEllipse();
            CCircle.Size = new SizeF(this.Size.Width, this.Size.Height);
            CCircle.Center = TmpCentralPosition;
            CCircle.Selectable = false;
            CCircle.Movable = false;
            CCircle.Pen = pen;
            return CCircle;
        }

        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            KosimNodeLabel label = null;

            // A null name gives no label, and Initialize then skips adding one.
            if (name != null)
            {
                label = new KosimNodeLabel();
                label.Text = name;
                label.Selectable = false;
                if (top)
                {
                    label.Alignment = (GoObject.BottomCenter);
                }
                else
                {
                    label.Alignment = (GoObject.TopCenter);
                }
                // This line overrides the alignment chosen from top, so the label always ends with
                // MiddleLeft alignment.
                label.Alignment = (GoObject.MiddleLeft);
                label.Editable = false;
                label.Wrapping = true;
                label.Multiline = true;
                label.FontSize = 9;
            }

            return label;
        }

        public override IGoHandle CreateBoundingHandle()
        {
            GoHandle h = new GoHandle();
            // The selection handle covers only the inner rectangle, not the label or ports outside
            // it.
            h.Bounds = this.BoundingRect;
            return h;
        }

        protected RegenwassernutzungNodePort CreatePort(RegenwassernutzungNodePort.RegenwassernutzungNodePortKind type)
        {
            RegenwassernutzungNodePort port = new RegenwassernutzungNodePort();

            // Zufluss ports accept only incoming links; every other kind accepts only outgoing
            // links.
            if (type == RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Zufluss) // input port
            {
                port.Input = true;
                port.IsValidFrom = false;
                port.IsValidTo = true;
            }
            else // output port
            {
                port.Input = false;
                port.IsValidFrom = true;
                port.IsValidTo = false;
            }

            // Set after Input, so the kind's shape (the diamond for overflow) is the one that
            // stays.
            port.PortType = type;

            return port;
        }

        protected RegenwassernutzungNodePort InPort(bool input)
        {
            // The input parameter is not read; the result is always an input-only port.
            RegenwassernutzungNodePort port = new RegenwassernutzungNodePort();
            port.IsValidFrom = false;
            port.IsValidTo = true;
            port.Input = true;
            return port;
        }

        public override void Connect(int id, IGoPort FromPort)
        {
            foreach (GoPort p in this.Ports)
            {
                // The cast assumes every port of this node is a RegenwassernutzungNodePort, which
                // Initialize guarantees.
                RegenwassernutzungNodePort tmpport = (RegenwassernutzungNodePort)p;

                if (tmpport.Equals(FromPort))
                {
                    // The inventory row for this node is fetched only for the port that matches
                    // FromPort.
                    KosimInventory.RegenwassernutzungRow TmpMyRow = Regenwassernutzung.Get(ref KosimProject.inventoryManager, this.UserFlags);

                    if (tmpport.PortType == RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Abfluss)
                    {
                        // Outflow links update three places at once: the row, targetInfo slot 0
                        // and AbflussSystem. Overflow links update only the row and slot 1, and
                        // inflow ports change nothing.
                        TmpMyRow.IDZiel = id;
                        targetInfo[0].id = id;
                        AbflussSystem.Connect(this.UserFlags, id);
                    }
                    else if (tmpport.PortType == RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Ueberlauf)
                    {
                        TmpMyRow.IDUeberlauf = id;
                        targetInfo[1].id = id;
                    }
                }
            }
        }

        public override void Connect(PortKind typePort, ref IGoPort port)
        {
            switch (typePort)
            {
                // Returns this node's own port for the requested role. Zulauf, MassnahmePort and
                // unknown kinds leave the caller's port unchanged, and NachweisPort maps to the
                // inflow port.
                case PortKind.Ablauf: { port = myOutPort; break; }
                case PortKind.Ueberlauf: { port = myOutPortUeberlauf; break; }
                case PortKind.Zulauf:
                case PortKind.MassnahmePort: { break; }
                case PortKind.NachweisPort: { port = myInPort; break; }
                default: { break; }
            }
        }

        public override void ClearTargetInfo(ref IGoPort FromPort)
        {
            // Nothing is cleared when the node has no inventory row; FromPort is expected to be
            // one of this node's ports.
            KosimInventory.RegenwassernutzungRow tmpRow = Regenwassernutzung.Get(ref KosimProject.inventoryManager, this.UserFlags);

            if (tmpRow != null)
            {
                RegenwassernutzungNodePort tmpPort = FromPort as RegenwassernutzungNodePort;

                if (tmpPort.PortType == RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Abfluss)
                {
                    if (tmpRow != null)
                    {
                        // Resetting to 0 mirrors the "no target" value that InitTargetInfo uses;
                        // only the outflow also leaves AbflussSystem.
                        tmpRow.IDZiel = 0;
                        AbflussSystem.Disconnect(this.UserFlags);
                    }
                }
                else if (tmpPort.PortType == RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Ueberlauf)
                {
                    if (tmpRow != null)
                    {
                        tmpRow.IDUeberlauf = 0;
                    }
                }
            }
        }

        public override void InitTargetInfo()
        {
            // Two target slots: 0 for the Ablauf link and 1 for the Ueberlauf link, both starting
            // at id 0.
            sizeTargetInfo = 2;
            targetInfo = new TargetInfo[sizeTargetInfo];

            targetInfo[0] = new TargetInfo();
            targetInfo[0].id = 0;
            targetInfo[0].portType = PortKind.Ablauf;
            targetInfo[1] = new TargetInfo();
            targetInfo[1].id = 0;
            targetInfo[1].portType = PortKind.Ueberlauf;
        }

        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            // Requires an inventory row for UserFlags, and writes three entries, so the caller's
            // array needs at least three elements.
            KosimInventory.RegenwassernutzungRow tmpRow = Regenwassernutzung.Get(ref KosimProject.inventoryManager, this.UserFlags);

            targetInfo[0].id = tmpRow.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf;

            targetInfo[1].id = tmpRow.IDUeberlauf;
            targetInfo[1].portType = PortKind.Ueberlauf;

            // Slot 2 always reports NachweisPort with id 0.
            targetInfo[2].id = 0;
            targetInfo[2].portType = PortKind.NachweisPort;
        }

        protected override void SetCheckUeberlauf()
        {
            // Both items are cleared first so that exactly one stays checked; any position other
            // than Left checks Right.
            menuUeberlaufLeft.Checked = false;
            menuUeberlaufRight.Checked = false;

            switch (myOutPortUeberlaufPosition)
            {
                case PositionKind.Left: { menuUeberlaufLeft.Checked = true; break; }
                case PositionKind.Right: { menuUeberlaufRight.Checked = true; break; }
                default: { menuUeberlaufRight.Checked = true; break; }
            }
        }

        protected override void SetUeberlaufLeftMenuItem_Click(Object sender, EventArgs e)
        {
            this.myOutPortUeberlaufPosition = PositionKind.Left;
            // Only the ports move; the changed side is then stored so that the next Initialize
            // restores it.
            SetPortPosition();

            GoView v = GoContextMenu.FindView(sender as MenuItem);

            // Stores the full layout record; the second overflow orientation is always saved as 0
            // for this node.
            Data.Inventory.KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location,
                                     (int)this.nodeDirection, (int)this.labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)this.labelType);

            // Without a view found from the menu item, the stored data changes but no redraw is
            // requested here.
            if (v != null) { v.Document.UpdateViews(); }
        }

        protected override void SetUeberlaufRightMenuItem_Click(Object sender, EventArgs e)
        {
            this.myOutPortUeberlaufPosition = PositionKind.Right;
            SetPortPosition();

            Data.Inventory.KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location,
                                     (int)this.nodeDirection, (int)this.labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)this.labelType);

            GoView v = GoContextMenu.FindView(sender as MenuItem);
            if (v != null) { v.Document.UpdateViews(); }
        }

        public override void Changed(int subhint, int oldInt, Object oldVal, RectangleF oldRect,
            int newInt, Object newVal, RectangleF newRect)
        {
            base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
            // Only bounds changes are saved, which covers moves made by dragging.
            if (subhint == GoObject.ChangedBounds)
            {
                // Skipped during Initialize, with no inventory manager, and for id 0 nodes, which
                // have no record to update.
                if (bInInitialize == false && KosimProject.inventoryManager != null && this.UserFlags != 0)
                {
                    Data.Inventory.KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location,
                        (int)this.nodeDirection, (int)this.labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)this.labelType);
                }
            }
        }

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            // The base copy duplicates the children, but this node's fields still point at the
            // source's children until the loop below rebinds them.
            RegenwassernutzungNode node =
                (RegenwassernutzungNode)base.CopyObject(env);

            // Each copy gets a new inventory record, so the copy never shares an id with its
            // source.
            int newId = Regenwassernutzung.Create(ref KosimProject.inventoryManager, global::Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
            node.UserFlags = newId;

            int cntPorts = 0;
            // Rebinding depends on child order: the first non-input port becomes the outflow and
            // the next one the overflow, matching the order Initialize adds them. For example the
            // children in, out, overflow give cntPorts 0 then 1.
            foreach (GoObject o in node)
            {
                if ((o as KosimNodeLabel) != null)
                {
                    KosimNodeLabel tmpLabel;

                    tmpLabel = (KosimNodeLabel)o;
                    node.myLabel = tmpLabel;
                }
                else if ((o as RegenwassernutzungNodePort) != null)
                {
                    RegenwassernutzungNodePort tmpPort;

                    tmpPort = (RegenwassernutzungNodePort)o;
                    if (tmpPort.Input)
                    {
                        node.myInPort = tmpPort;
                    }
                    else if (cntPorts == 0)
                    {
                        node.myOutPort = tmpPort;
                        cntPorts++;
                    }
                    else
                    {
                        node.myOutPortUeberlauf = tmpPort;
                        cntPorts++;
                    }
                }
                else if ((o as GoRectangle) != null)
                {
                    GoRectangle tmpRectangle;

                    tmpRectangle = (GoRectangle)o;
                    node.myRectangle = tmpRectangle;
                }
                else if ((o as GoEllipse) != null)
                {
                    GoEllipse tmpEllipse;

                    tmpEllipse = (GoEllipse)o;
                    node.myEllipse = tmpEllipse;
                }
            }

            // Loads the layout stored for the new record; the values read from it are then
            // replaced by the source node's direction, label type and label position.
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, newId, ref node.loc,
                                          ref node.nodeOrient, ref node.labelOrient, ref node.portOrientUe1, ref node.portOrientUe2,
                                          ref node.fontSize, ref node.labelTypeA);

            node.nodeDirection = (PositionKind)node.nodeOrient;
            node.labelPosition = (PositionKind)node.labelOrient;
            node.labelType = (LabelKind)node.labelTypeA;

            node.nodeDirection = this.nodeDirection;
            node.labelType = this.labelType;
            node.labelPosition = this.labelPosition;

            // The label is refreshed from the new record, and only the label is repositioned; the
            // ports keep the positions they had in the base copy.
            node.SetLabel();
            node.SetLabelPosition();

            return node;
        }

        public override void SetLabel()
        {
            string label;

            KosimInventory.RegenwassernutzungRow tmpNode = Regenwassernutzung.Get(ref KosimProject.inventoryManager, this.UserFlags);

            if (this.labelType == LabelKind.FullLabel)
            {
                // Full labels show the name plus usable and retention volume with up to three
                // decimals; 12.34567 prints as 12.346 and 5 prints as 5.
                label = String.Format(" {0} \n {3} [m³]={1:0.###} \n {4} [m³]={2:0.###} \n", tmpNode.Bezeichnung,
                    tmpNode.Nutzungsvolumen, tmpNode.Retentionsvolumen, MainForm.Rm.GetString("Vnutz"), MainForm.Rm.GetString("Vret"));
            }
            else if (this.labelType == LabelKind.MinLabel)
            {
                label = String.Format(" {0} \n", tmpNode.Bezeichnung);
            }
            else
            {
                // Any other label kind hides the text but keeps the label object.
                label = "";
            }

            this.myLabel.Text = label;
        }

        public override void SetNodeDirection()
        {
            // The direction itself lives in the inherited nodeDirection field; this only moves the
            // children to match it.
            SetPortPosition();
            SetLabelPosition();
        }

        private void SetPortPosition()
        {
            GoRectangle P = new GoRectangle();
            // Ports are placed relative to the inner rectangle's bounds, not the whole group, so
            // the label does not shift them.
            P.Bounds = BoundingRect;

            switch (this.nodeDirection)
            {
                case PositionKind.Bottom:
                    {
                        // Inflow and outflow sit on opposite sides so flow runs in the direction
                        // named. Bottom, for example, puts the inflow at the top and the outflow
                        // at the bottom.
                        myInPort.SetSpotLocation(GoObject.Middle, P, GoObject.TopCenter);
                        myOutPort.SetSpotLocation(GoObject.Middle, P, GoObject.BottomCenter);
                        break;
                    }
                case PositionKind.Left:
                    {
                        myInPort.SetSpotLocation(GoObject.Middle, P, GoObject.RightCenter);
                        myOutPort.SetSpotLocation(GoObject.Middle, P, GoObject.LeftCenter);
                        break;
                    }
                case PositionKind.Right:
                    {
                        myInPort.SetSpotLocation(GoObject.Middle, P, GoObject.LeftCenter);
                        myOutPort.SetSpotLocation(GoObject.Middle, P, GoObject.RightCenter);
                        break;
                    }
                case PositionKind.Top:
                    {
                        myInPort.SetSpotLocation(GoObject.Middle, P, GoObject.BottomCenter);
                        myOutPort.SetSpotLocation(GoObject.Middle, P, GoObject.TopCenter);
                        break;
                    }
                // An unlisted direction leaves the inflow and outflow ports where they are, but
                // the overflow port is still repositioned.
                default: { break; }
            }

            SetPortPositionUeberlauf();
        }

        private void SetPortPositionUeberlauf()
        {
            GoRectangle P = new GoRectangle();
            P.Bounds = BoundingRect;
            int pos = 0;

            // The overflow port goes on a side at right angles to the flow. Left and Right are
            // mirror images; for example, direction Bottom with Left gives RightCenter, and with
            // Right gives LeftCenter.
            if (this.myOutPortUeberlaufPosition == PositionKind.Left)
            {
                switch (this.nodeDirection)
                {
                    case PositionKind.Bottom: { pos = GoObject.RightCenter; break; }
                    case PositionKind.Left: { pos = GoObject.BottomCenter; break; }
                    case PositionKind.Right: { pos = GoObject.TopCenter; break; }
                    case PositionKind.Top: { pos = GoObject.LeftCenter; break; }
                    default: { break; }
                }
            }
            else if (this.myOutPortUeberlaufPosition == PositionKind.Right)
            {
                switch (this.nodeDirection)
                {
                    case PositionKind.Bottom: { pos = GoObject.LeftCenter; break; }
                    case PositionKind.Left: { pos = GoObject.TopCenter; break; }
                    case PositionKind.Right: { pos = GoObject.BottomCenter; break; }
                    case PositionKind.Top: { pos = GoObject.RightCenter; break; }
                    default: { break; }
                }
            }

            // If neither case matched, pos is still 0 and that value is passed on unchanged.
            myOutPortUeberlauf.SetSpotLocation(GoObject.Middle, P, pos);
        }

        public override void SetLabelPosition()
        {
            GoRectangle P = new GoRectangle();
            P.Bounds = BoundingRect;

            // The label goes beside the rectangle on the chosen side. Bottom and Top align the
            // label's left edge with the rectangle's left edge; Left and Right centre it
            // vertically.
            switch (labelPosition)
            {
                case PositionKind.Bottom:
                    {
                        myLabel.SetSpotLocation(GoObject.TopLeft, P, GoObject.BottomLeft);
                        break;
                    }
                case PositionKind.Left:
                    {
                        myLabel.SetSpotLocation(GoObject.MiddleRight, P, GoObject.MiddleLeft);
                        break;
                    }
                case PositionKind.Right:
                    {
                        myLabel.SetSpotLocation(GoObject.MiddleLeft, P, GoObject.MiddleRight);
                        break;
                    }
                case PositionKind.Top:
                    {
                        myLabel.SetSpotLocation(GoObject.BottomLeft, P, GoObject.TopLeft);
                        break;
                    }
                default: { break; }
            }
        }

        public override void ChangeView()
        {
            // Only the circle's pen follows the view change; the rectangle has no pen to update.
            ChangeViewSelectable();

            myEllipse.Pen = (Pen)ChangeViewPen();
        }

        public override void Paint(Graphics g, GoView view)
        {
            base.Paint((Graphics)g, view);
        }

        private GraphicsPath GetPath(SizeF offset)
        {
            // The offset is ignored and the shared path is returned; after ResetPath this is null.
            return myPath;
        }

        private void ResetPath()
        {
            if (myPath != null)
            {
                // Disposes the GDI+ path and clears the field so that it is not used again.
                myPath.Dispose();
                myPath = null;
            }
        }

        public RegenwassernutzungNodeInfo NodeInfo
        {
            get { return nodeInfo; }
        }

        public GoRectangle Rectangle
        {
            get { return myRectangle; }
        }

        public RectangleF BoundingRect
        {
            // Reads the first child, which Initialize makes the outer rectangle; changing the add
            // order there would break this cast.
            get { GoRectangle r = (GoRectangle)this[0]; return r.Bounds; }
        }
    }
    #endregion

    #region RegenwassernutzungNodePort

    [Serializable()]
    public class RegenwassernutzungNodePort : KosimNodePort
    {
        /// <summary>
        /// Three port kinds: Zufluss is the inflow, Abfluss the outflow and Ueberlauf the overflow,
        /// drawn as ellipse, triangle and diamond.
        /// </summary>
        public enum RegenwassernutzungNodePortKind
        {
            Zufluss = 0,
            Abfluss = 1,
            Ueberlauf = 2
        }

        /// <summary>
        /// Defaults to Zufluss, so a new port reads as an input until PortType is set.
        /// </summary>
        private RegenwassernutzungNodePortKind myPortType;

        public RegenwassernutzungNodePort()
        {
            // Runs the Input setter on the inherited flag so that the initial shape is set.
            Input = p;
        }

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            RegenwassernutzungNodePort newobj =
              (RegenwassernutzungNodePort)base.CopyObject(env);

            if (newobj != null)
            {
                // Copied ports always start with KosimNodePort.FreeBrush, whatever the source
                // port's brush was.
                newobj.Brush = KosimNodePort.FreeBrush;
            }

            return newobj;
        }

        public RegenwassernutzungNode RegenwassernutzungNode
        {
            // Null when the port's parent is not a RegenwassernutzungNode.
            get { return Parent as RegenwassernutzungNode; }
        }

        public bool Input
        {
            get
            {
                // Derived from the kind; CopyObject on the node uses it to tell the inflow port
                // apart from the two outflow ports.
                if (myPortType == RegenwassernutzungNodePortKind.Zufluss) { return true; }
                else { return false; }
            }
            set
            {
                // Writes the inherited flag and shape only; the getter keeps following PortType.
                p = value;

                if (value == false)
                {
                    this.Style = GoPortStyle.Triangle;
                }
                else
                {
                    this.Style = GoPortStyle.Ellipse;
                }
            }
        }

        public RegenwassernutzungNodePortKind PortType
        {
            get { return myPortType; }
            set
            {
                myPortType = value;

                // Overflow ports get a diamond shape, separate from the outflow's triangle.
                if (myPortType == RegenwassernutzungNodePortKind.Zufluss) { this.Style = GoPortStyle.Ellipse; }
                else if (myPortType == RegenwassernutzungNodePortKind.Abfluss) { this.Style = GoPortStyle.Triangle; }
                else { this.Style = GoPortStyle.Diamond; }

            }
        }
    }
    #endregion
}

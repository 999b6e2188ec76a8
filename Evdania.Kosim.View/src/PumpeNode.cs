/*
 * Draws a pump as a diagram node and keeps its outgoing connection in step with the pump's
 * inventory record. PumpeNode is a group built from an unstroked rectangle that defines its
 * bounds, a triangle, an ellipse, a text label and two PumpeNodePort ports. Initialize builds and
 * adds these children. For a positive id it reads stored position and orientation data, then lays
 * out the label, triangle, ports and label position. UserFlags holds the pump record id, so the
 * connect, clear, target and label methods all look up the same record through Pumpe.Get.
 * PumpeNodePort keeps its input flag in p and picks its drawing style from it.
 */
using System;
using System.Text;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View {
    /// <summary>
    /// Pumpe-node
    /// </summary>
    [Serializable]
    public class PumpeNode : KosimNode {
        /// <summary>PumpeNode-info for the PumpeNode-form.</summary> 
        [NonSerialized]
        public PumpeNodeInfo nodeInfo = null;
        /// <summary>GoRectangle representing the PumpeNode's socket.</summary>
        protected GoRectangle myRectangle;      // Container
        /// <summary>GoTriangle representing the PumpeNode's triangle.</summary>
        protected GoTriangle myTriangle;
        /// <summary>
        /// Drawn with the same pen as the triangle; ChangeView replaces the pen on both.
        /// </summary>
        protected GoEllipse myEllipse;
        /// <summary>GoPorts representing the PumpeNode's input and output.</summary>
        protected PumpeNodePort myInPort;
        /// <summary>
        /// Built by CreatePort(false), so links may only start here and the port is drawn as an
        /// ellipse.
        /// </summary>
        protected PumpeNodePort myOutPort;
        /// <summary>Port number.</summary>
        protected int numPorts;
        protected bool horizontal = true;
        

        /// <summary>Constructs a default PumpeNode.</summary>
        public PumpeNode() {
            // The id is 0, so Initialize skips reading stored display data, and the label shows
            // the localized "Pumpe" resource text.
            this.Initialize(0, MainForm.Rm.GetString("Pumpe"));
        }

        /// <summary>Constructs a new PumpeNode with the passed ID, and all other properties the same as the default constructor.</summary>
        /// <param name="id"></param>
        public PumpeNode(int id) {
            horizontal = true;
            // The label text is the Bezeichnung of the pump record with this id.
            this.Initialize(id, Pumpe.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }

        public PumpeNode(KosimInventory.PumpeRow row) {
            this.Initialize(row.id, row.Bezeichnung);
            // Set after Initialize so the first target entry holds the row's IDZiel without
            // looking the record up again.
            targetInfo[0].id = row.IDZiel;

        }

        /// <summary>
        /// The three Create overloads only wrap the matching constructors.
        /// </summary>
        public static PumpeNode Create() {
            PumpeNode node = new PumpeNode();
            return node;
        }

        public static PumpeNode Create(int id) {
            PumpeNode node = new PumpeNode(id);
            return node;
        }

        public static PumpeNode Create(KosimInventory.PumpeRow row) {
            PumpeNode node = new PumpeNode(row);
            return node;
        }

        /// <summary>Initializes the node with the passed ID, the PumpeNode-form and all properties.</summary>
        /// <param name="id"></param>
        /// <param name="bezeichnung"></param>
        public void Initialize(int id, string bezeichnung) {
            // Stays true for the whole setup and is cleared only at the end of this method.
            this.bInInitialize = true;

            this.horizontal = true;
            numPorts = 1;

            if (this.numPorts <= 0)
                this.numPorts = 1;


            this.pen = nachweisPen;
            this.Selectable = true;
            this.Movable = true;
            this.Resizable = false;
            
            // The size must be set before the shapes are created, because CreateRectangle,
            // CreateTriangle and CreateEllipse copy this.Size.
            this.Size = new System.Drawing.SizeF(KosimNode.myStdSize, KosimNode.myStdSize);
            // The pump record id; Connect, ClearTargetInfo, GetTargetInfo and SetLabel pass it to
            // Pumpe.Get.
            this.UserFlags = id;

            // The rectangle is added first so that it becomes child 0, which BoundingRect reads.
            this.myRectangle = CreateRectangle();
            this.myTriangle = CreateTriangle();
            this.myEllipse = CreateEllipse();

            this.myLabel = this.CreateLabel(true, bezeichnung);

            this.myInPort = this.CreatePort(true);
            this.myOutPort = this.CreatePort(false);

            this.Add(this.myRectangle);
            this.Add(this.myTriangle);
            this.Add(this.myEllipse);

            if (this.myLabel != null)
                this.Add(this.myLabel);

            if (this.myInPort != null)
                this.Add(this.myInPort);

            if (this.myOutPort != null)
                this.Add(this.myOutPort);

            // read node position and display data:
            if (id > 0) {
                // Fills loc, nodeOrient, labelOrient, fontSize and labelTypeA by reference from
                // the stored record with this id.
                KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id,
                    ref this.loc, ref this.nodeOrient, ref this.labelOrient, ref this.fontSize, ref this.labelTypeA);

                this.nodeDirection = (PositionKind)nodeOrient;
                this.labelPosition = (PositionKind)labelOrient;
                this.labelType = (LabelKind)labelTypeA;
                // Label text is set before the label is positioned. Location is assigned last, so
                // shapes laid out around the current bounds move together with the group.
                this.SetLabel();
                this.SetNodeDirection();
                this.SetPortPosition();
                this.SetLabelPosition();
                this.Location = this.loc;

            }
            else {
                // Without stored data, the direction and label fields keep the values they already
                // have.
                this.SetNodeDirection();
                this.SetPortPosition();
                this.SetLabelPosition();
            }

            this.ToolTipText = MainForm.Rm.GetString("Pumpe");
            this.bInInitialize = false;
        }

        /// <summary>Creates the PumpeNode's rectangle.</summary>
        /// <returns>the new PumpeNode's rectangle.</returns>
        protected GoRectangle CreateRectangle() {
            // It has no pen, so it is invisible and only supplies the node's bounds, including to
            // BoundingRect.
            GoRectangle Rectangle = new GoRectangle();
            Rectangle.Size = this.Size;
            Rectangle.Bounds = this.Bounds;
            Rectangle.Selectable = false;
            Rectangle.Movable = false;
            Rectangle.Pen = null;

            return Rectangle;
        }

        /// <summary>Creates the PumpeNode's triangle.</summary>
        /// <returns>the new PumpeNode's triangle.</returns>
        protected GoTriangle CreateTriangle() {
            // Only the size matters here; SetNodeDirection later overwrites the triangle's corner
            // points.
            GoTriangle Triangle = new GoTriangle();
            Triangle.Size = this.Size;
            Triangle.Selectable = false;
            Triangle.Movable = false;
            Triangle.Pen = this.pen;
            return Triangle;
        }

        /// <summary>Creates the PumpeNode's ellipse.</summary>
        /// <returns>the new PumpeNode's ellipse.</returns>
        protected GoEllipse CreateEllipse() {
            GoEllipse Ellipse = new GoEllipse();
            Ellipse.Size = this.Size;
            Ellipse.Selectable = false;
            Ellipse.Movable = false;
            Ellipse.Pen = this.pen;
            return Ellipse;
        }


        /// <summary>Creates the PumpeNode's label.</summary>
        /// <param name="top"></param>
        /// <param name="name"></param>
        /// <returns>the new PumpeNode's label.</returns>
        protected KosimNodeLabel CreateLabel(bool top, string name) {
            KosimNodeLabel label = null;

            // A null name gives a null label, and Initialize then does not add it.
            if (name != null) {
                label = new KosimNodeLabel();
                label.Text = name;
                label.Selectable = false;
                if (top) {
                    label.Alignment = GoObject.BottomCenter;

                }
                else {
                    label.Alignment = GoObject.TopCenter;
                }
                // This runs after the top/bottom branch, so the alignment ends as MiddleLeft in
                // both cases.
                label.Alignment = GoObject.MiddleLeft;
                label.Editable = false;
                label.Wrapping = true;
                label.Multiline = true;
                label.FontSize = 9.0f;
            }

            return label;
        }

        /// <summary>Creates the PumpeNode's bounding handle.</summary>
        /// <returns>the new PumpeNode's bounding handle.</returns>
        public override IGoHandle CreateBoundingHandle() {
            // The handle first takes the node's bounding rectangle and is then resized to a
            // standard square.
            GoHandle h = new GoHandle();
            h.Bounds = this.BoundingRect;
            h.Size = new System.Drawing.Size(KosimNode.myStdSize, KosimNode.myStdSize);

            return h;
        }

        /// <summary>Creates the PumpeNode's port.</summary>
        /// <param name="input"></param>
        /// <returns>the new PumpeNode's port.</returns>
        protected PumpeNodePort CreatePort(bool input) {
            // An input port only accepts link ends (IsValidTo), and an output port only link
            // starts (IsValidFrom); setting Input also picks the port style.
            PumpeNodePort port = new PumpeNodePort();
            port.IsValidFrom = !input;
            port.IsValidTo = input;
            port.Input = input;

            return port;
        }

        /// <summary>Creates the PumpeNode's input port.</summary>
        /// <param name="input"></param>
        /// <returns>the new PumpeNode's input port.</returns>
        protected PumpeNodePort InPort(bool input) {

            // The parameter is ignored; the result matches CreatePort(true).
            PumpeNodePort port = new PumpeNodePort();
            port.IsValidFrom = false;
            port.IsValidTo = true;
            port.Input = true;

            return port;
        }

        /// <summary>Connects the node ID with the passed FromPort.</summary>
        /// <param name="id"></param>
        /// <param name="FromPort"></param>
        public override void Connect(int id, IGoPort FromPort) {

            GoPort port;
            PumpeNodePort npPort;

            // Every port of the node is compared with FromPort. Each port is cast to
            // PumpeNodePort, which holds because Initialize only adds ports of that type.
            GoNodePortEnumerator pEnum = this.Ports;
            GoNodePortEnumerator enumerator = pEnum.GetEnumerator();

            while (enumerator.MoveNext()) {
                port = (GoPort)enumerator.Current;
                npPort = (PumpeNodePort)port;
                if (npPort.Equals(FromPort)) {

                    // The target is written to the record's IDZiel, mirrored in the first target
                    // entry and then registered with AbflussSystem, so the record, the node and
                    // the system agree.
                    KosimInventory.PumpeRow pumpeRow = Pumpe.Get(ref KosimProject.inventoryManager, UserFlags);
                    pumpeRow.IDZiel = id;
                    targetInfo[0].id = id;

                    
                    AbflussSystem.Connect(this.UserFlags, id);
                }
            }

        }

        /// <summary>
        /// Returns this node's port for the requested kind: Zulauf gives the input port and Ablauf
        /// the output port. Any other kind leaves the passed port unchanged.
        /// </summary>
        public override void Connect(PortKind typePort, ref IGoPort port) {
            switch (typePort) {
                case PortKind.Zulauf:
                    port = myInPort;
                    break;
                case PortKind.Ablauf:
                    port = myOutPort;
                    break;
            }
        }

        /// <summary>
        /// FromPort is not used. The record's target is reset to 0 and the whole node is
        /// disconnected. If no record is found, nothing changes.
        /// </summary>
        public override void ClearTargetInfo(ref IGoPort FromPort) {
            
            KosimInventory.PumpeRow pumpeRow = Pumpe.Get(ref KosimProject.inventoryManager, UserFlags);
            if (pumpeRow != null) {
                pumpeRow.IDZiel = 0;
                AbflussSystem.Disconnect(this.UserFlags);

            }

        }
        /// <summary>Gets the PumpeNode's TargetInfo.</summary>
        /// <param name="targetInfo"></param>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo) {

            // The caller's array needs at least one entry. Entry 0 gets the record's target,
            // marked as Ablauf, and every later entry is zeroed.
            KosimInventory.PumpeRow pumpeRow = Pumpe.Get(ref KosimProject.inventoryManager, UserFlags);
            targetInfo[0].id = pumpeRow.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf;

            for (int i = 1; i < targetInfo.Length; i++)
                targetInfo[i].id = 0;
        }

        /// <summary>Copies the node and creates a new pump record for the copy.</summary>
        /// <param name="env"></param>
        /// <returns>the copied PumpeNode.</returns>
        public override GoObject CopyObject(GoCopyDictionary env) {
            // The copy gets a freshly created pump record, so changes to the copy do not touch the
            // source's record.
            PumpeNode node = (PumpeNode)base.CopyObject(env);
            int newId = Pumpe.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
            node.UserFlags = newId;

            // The copied children are new objects, so the copy's fields are pointed at them by
            // type. Ports are told apart by their Input flag.
            GoGroupEnumerator enumerator = node.GetEnumerator();
            while (enumerator.MoveNext()) {
                GoObject obj = enumerator.Current;
                if (obj is KosimNodeLabel) {
                    node.myLabel = (KosimNodeLabel)obj;
                }
                else if (obj is PumpeNodePort) {
                    PumpeNodePort port = (PumpeNodePort)obj;
                    if (port.Input)
                        node.myInPort = port;
                    else
                        node.myOutPort = port;
                }
                else if (obj is GoRectangle) {
                    node.myRectangle = (GoRectangle)obj;
                }
                else if (obj is GoTriangle) {
                    node.myTriangle = (GoTriangle)obj;
                }
                else if (obj is GoEllipse) {
                    node.myEllipse = (GoEllipse)obj;
                }
            }

            // The display data is read for the new record's id into the copy's fields, then the
            // copy takes this node's direction and label fields; the source keeps its own.
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, newId,
                ref node.loc, ref node.nodeOrient, ref node.labelOrient, ref node.portOrientUe1, ref node.portOrientUe2,
                ref node.fontSize, ref node.labelTypeA);

            node.nodeDirection = (PositionKind)node.nodeOrient;
            node.labelPosition = (PositionKind)node.labelOrient;
            node.labelType = (LabelKind)node.labelTypeA;
            node.nodeDirection = this.nodeDirection;
            node.labelType = this.labelType;
            node.labelPosition = this.labelPosition;
            // Only the label text and label position are reapplied; the triangle and ports keep
            // the geometry that was copied.
            node.SetLabel();
            node.SetLabelPosition();
            return node;
        }

        /// <summary>Sets the label.</summary>
        public override void SetLabel() {
            string pumpeText;
            KosimInventory.PumpeRow pumpeRow = Pumpe.Get(ref KosimProject.inventoryManager, UserFlags);


            // The volume is formatted with {1:0} and the elevation with {2:0.0#}. For example,
            // 12.6 and 4.256 show as "13" and "4.26", and 4.2 shows as "4.2". The decimal
            // separator follows the current culture.
            if (this.labelType == LabelKind.FullLabel)
            {
                pumpeText = string.Format(" {0}\n Vol. Pumpens.[m³]={1:0} \n Sohlh. Pumpens.[m]={2:0.0#} \n",
                    pumpeRow.Bezeichnung, pumpeRow.VolumenPumpensumpf, pumpeRow.SohlhoehePumpensumpf);
            }
            else if (this.labelType == LabelKind.MinLabel)
            {
                pumpeText = string.Format(" {0}\n", pumpeRow.Bezeichnung);


            }
            else {
                // Any other label kind leaves the label empty.
                pumpeText = "";
            }

            myLabel.Text = pumpeText;

        }

        /// <summary>Sets the direction the node is facing.</summary>
        public override void SetNodeDirection() {

            // Points are computed from the top-left of child 0's bounds and shifted by half the
            // standard size to the centre.
            System.Drawing.RectangleF r = this.BoundingRect;
            System.Drawing.PointF p = r.Location;

            int size = KosimNode.myStdSize;
            int delta = KosimNode.myStdSize / 2;
            int deltaRect = delta / 2;
            // For a worked case with myStdSize = 40: delta = 20, deltaRect = 10, trDelta = 60/√3 ≈
            // 34.64, deltaDelta = 34 and kuerzung = 3. For Top, the apex is 20 above the centre
            // and the base is 34 wide at 10 below it.
            var trDelta = 3 * delta / Math.Sqrt(3);
            
            int deltaDelta = (int)trDelta;
            int kuerzung = (size - deltaDelta) / 2;

            p.X += delta;
            p.Y += delta;

            // The apex points toward nodeDirection, and the base sits deltaRect behind the centre.
            // Any other direction leaves the triangle unchanged.
            switch (this.nodeDirection) {
                case PositionKind.Top:
                    myTriangle.A = new System.Drawing.PointF(p.X, p.Y - delta);
                    myTriangle.B = new System.Drawing.PointF(p.X - delta + kuerzung, p.Y + deltaRect);
                    myTriangle.C = new System.Drawing.PointF(p.X + delta - kuerzung, p.Y + deltaRect);
                    break;
                case PositionKind.Left:
                    myTriangle.A = new System.Drawing.PointF(p.X - delta, p.Y);
                    myTriangle.B = new System.Drawing.PointF(p.X + deltaRect, p.Y - delta + kuerzung);
                    myTriangle.C = new System.Drawing.PointF(p.X + deltaRect, p.Y + delta - kuerzung);
                    break;
                case PositionKind.Right:
                    myTriangle.A = new System.Drawing.PointF(p.X + delta, p.Y);
                    myTriangle.B = new System.Drawing.PointF(p.X - deltaRect, p.Y - delta + kuerzung);
                    myTriangle.C = new System.Drawing.PointF(p.X - deltaRect, p.Y + delta - kuerzung);
                    break;
                case PositionKind.Bottom:
                    myTriangle.A = new System.Drawing.PointF(p.X, p.Y + delta);
                    myTriangle.B = new System.Drawing.PointF(p.X - delta + kuerzung, p.Y - deltaRect);
                    myTriangle.C = new System.Drawing.PointF(p.X + delta - kuerzung, p.Y - deltaRect);
                    break;
            }

            // The ports follow the direction, so they are moved every time the triangle is.
            this.SetPortPosition();
        }

        
        /// <summary>Sets the position of the port.</summary>
        private void SetPortPosition() {
            // This rectangle is a temporary reference for SetSpotLocation and is never added to
            // the node.
            GoRectangle rec = new GoRectangle();
            rec.Bounds = this.BoundingRect;


            // Each port is centred on an edge midpoint: the output on the side the triangle points
            // to, the input on the opposite side. An unrecognised direction leaves the ports where
            // they are.
            switch (this.nodeDirection) {
                default:
                    return;

                    case PositionKind.Top:
                        myInPort.SetSpotLocation(GoObject.Middle, rec, GoObject.BottomCenter);
                        myOutPort.SetSpotLocation(GoObject.Middle, rec, GoObject.TopCenter);
                        return;

                    case PositionKind.Left:
                        myInPort.SetSpotLocation(GoObject.Middle, rec, GoObject.MiddleRight);
                        myOutPort.SetSpotLocation(GoObject.Middle, rec, GoObject.MiddleLeft);
                        return;

                    case PositionKind.Right:
                        myInPort.SetSpotLocation(GoObject.Middle, rec, GoObject.MiddleLeft);
                        myOutPort.SetSpotLocation(GoObject.Middle, rec, GoObject.MiddleRight);
                        return;

                    case PositionKind.Bottom:
                        myInPort.SetSpotLocation(GoObject.Middle, rec, GoObject.TopCenter);
                        myOutPort.SetSpotLocation(GoObject.Middle, rec, GoObject.BottomCenter);
                        return;
                

            }
        }



        


        /// <summary>Sets the position of the label.</summary>
        public override void SetLabelPosition() {
            // This is a temporary reference rectangle with the node's bounds.
            GoRectangle rec = new GoRectangle();
            rec.Bounds = this.BoundingRect;

            // The label sits outside the bounds on the chosen side. For Top, the label's
            // bottom-left corner goes to the node's top-left corner. An unrecognised position
            // leaves the label in place.
            switch (this.labelPosition) {
                default:
                    return;

                case PositionKind.Top:
                    myLabel.SetSpotLocation(GoObject.BottomLeft, rec, GoObject.TopLeft);
                    return;

                case PositionKind.Left:
                    myLabel.SetSpotLocation(GoObject.MiddleRight, rec, GoObject.MiddleLeft);
                    return;

                case PositionKind.Right:
                    myLabel.SetSpotLocation(GoObject.MiddleLeft, rec, GoObject.MiddleRight);
                    return;

                case PositionKind.Bottom:
                    myLabel.SetSpotLocation(GoObject.TopLeft, rec, GoObject.BottomLeft);
                    return;
            }
        }


        /// <summary>Swaps between true view (selectable and movable) and false view (non-selectable and non-movable).</summary>
        public override void ChangeView() {

            // The new pen is copied onto the ellipse and triangle, because they took the old pen
            // when they were created. The rectangle has no pen.
            this.ChangeViewSelectable();
            this.pen = this.ChangeViewPen();
            myEllipse.Pen = this.pen;
            myTriangle.Pen = this.pen;

        }

        public override void Paint(System.Drawing.Graphics g, GoView view) {
            base.Paint(g, view);
        }
        #region Properties.

        /// <summary>Gets the node-info for the PumpeNode-form.</summary>
        /// <returns>PumpeNode-info.</returns>
        public PumpeNodeInfo NodeInfo {
            // The backing field is NonSerialized, so after binary deserialization it is null until
            // it is assigned again.
            get { return this.nodeInfo; }
        }

        /// <summary>Gets the PumpeNode's rectangle.</summary>
        /// <returns>PumpeNode's rectangle.</returns>
        public GoRectangle Rectangle {
            get { return this.myRectangle; }
        }

        /// <summary>Gets the node's bounding rectangle.</summary>
        /// <returns>the node's bounding rectangle.</returns>
        public System.Drawing.RectangleF BoundingRect {
            get {
                // Depends on the invisible rectangle being the group's first child, as Initialize
                // and CopyObject leave it.
                GoRectangle r = (GoRectangle)this[0];

                System.Drawing.RectangleF rect = r.Bounds;

                return rect;
            }
        }
        #endregion Properties.
    }

    /// <summary>
    /// PumpeNode-Port.
    /// </summary>
    [Serializable]
    public class PumpeNodePort : KosimNodePort {

        /// <summary>Constructs the PumpeNode-port.</summary>
        public PumpeNodePort() : base()
        {
            // Assigning through the setter makes Style match the current value of p.
            this.Input = this.p;
        }

        public override GoObject CopyObject(GoCopyDictionary env) {
            PumpeNodePort port = (PumpeNodePort)base.CopyObject(env);
            if (port != null) {
                // The copied port is given FreeBrush.
                port.Brush = FreeBrush;
            }
            return port;
        }

        public PumpeNode PumpeNode {
            // Null when the port's parent is not a PumpeNode.
            get { return (this.Parent as PumpeNode); }
        }

        public bool Input {
            get { return this.p; }
            set {
                this.p = value;
                // false (output) draws the port as an ellipse, and true (input) draws it as a
                // rectangle.
                if (this.p == false) {
                    this.Style = GoPortStyle.Ellipse;
                }
                else {
                    this.Style = GoPortStyle.Rectangle;
                }
            }
        }
    }
}

/*
 * Draws a pump as a Northwoods Go node and keeps it in step with an inventory row whose id is
 * stored in UserFlags. Every constructor goes through Initialize, which builds an unstroked
 * bounding rectangle, a triangle, an ellipse, a label and an input and an output port. For a
 * positive id it then reads location and orientations from the inventory and lays the parts out.
 * SetNodeDirection points the triangle and calls SetPortPosition, and SetLabelPosition places the
 * label, all measured from the rectangle, which must stay the first child. Connect writes the
 * target id into the row's IDZiel and into AbflussSystem, and CopyObject creates a new inventory
 * row and rebinds the part fields to the copied children.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Northwoods.Go;

namespace Evdania.Kosim.View.Node
{
    /// <summary>
    /// PumpeNode represents a pump in the system diagram.
    /// </summary>
    [Serializable()]
    public class PumpeNode : KosimNode
    {
        /// <summary>
        /// Only myRectangle carries NonSerialized; the rectangle itself is still held as child 0 of
        /// the group, which is what BoundingRect reads.
        /// </summary>
        [NonSerialized()]
        protected GoRectangle myRectangle;
        protected GoTriangle myTriangle;
        protected GoEllipse myEllipse;
        protected PumpeNodePort myInPort;
        protected PumpeNodePort myOutPort;
        /// <summary>
        /// Initialize always sets this to 1; the node always has exactly one input and one output
        /// port.
        /// </summary>
        protected int numPorts;
        protected bool horizontal = true;

        public PumpeNode() : base()
        {
            Initialize(0, MainForm.Rm.GetString("Pumpe"));
        }

        public PumpeNode(int id) : base()
        {
            horizontal = true;
            // The label text is looked up from the inventory row with this id rather than taken
            // from a fixed resource string.
            Initialize(id, Pumpe.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }

        public PumpeNode(KosimInventory.PumpeRow row) : base()
        {
            Initialize(row.id, row.Bezeichnung);
            // Set after Initialize so that the row's stored target is visible in slot 0 before any
            // GetTargetInfo call.
            targetInfo[0].id = row.IDZiel;
        }

        public static PumpeNode Create()
        {
            return new PumpeNode();
        }

        public static PumpeNode Create(int id)
        {
            return new PumpeNode(id);
        }

        public static PumpeNode Create(KosimInventory.PumpeRow row)
        {
            return new PumpeNode(row);
        }

        public void Initialize(int id, string bezeichnung)
        {
            // bInInitialize stays true while the parts are built and placed, and is cleared only
            // at the end of this method.
            bInInitialize = true;

            horizontal = true;
            numPorts = 1;

            if (numPorts <= 0) numPorts = 1;

            pen = nachweisPen;

            Selectable = true;
            Movable = true;
            Resizable = false;
            Size = new SizeF(myStdSize, myStdSize);
            // UserFlags holds the inventory id; Connect, SetLabel, the target-info methods and
            // CopyObject all look the pump row up by it.
            UserFlags = id;

            myRectangle = CreateRectangle();
            myTriangle = CreateTriangle();
            myEllipse = CreateEllipse();
            myLabel = CreateLabel(true, bezeichnung);
            myInPort = CreatePort(true);
            myOutPort = CreatePort(false);

            // The rectangle must be added first, because BoundingRect casts this[0] to GoRectangle
            // and every layout method measures from it.
            Add(myRectangle);
            Add(myTriangle);
            Add(myEllipse);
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

            // Stored layout data is read only for positive ids; id 0 (the parameterless
            // constructor) keeps the default orientations.
            if (id > 0)
            {
                KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager,
                                                   id, ref loc, ref nodeOrient, ref labelOrient, ref fontSize, ref labelTypeA);
                // The integer orientations read from the inventory are cast straight to the enums,
                // so their stored values must match the enum members.
                nodeDirection = (PositionKind)nodeOrient;
                labelPosition = (PositionKind)labelOrient;
                labelType = (LabelKind)labelTypeA;

                SetLabel();
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
                // Location is assigned after the parts are laid out relative to the rectangle, so
                // the whole group moves to the stored position with its parts in place.
                Location = loc;
            }
            else
            {
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
            }

            ToolTipText = MainForm.Rm.GetString("Pumpe");

            bInInitialize = false;
        }

        protected GoRectangle CreateRectangle()
        {
            var rect = new GoRectangle { Size = Size, Bounds = Bounds, Selectable = false, Movable = false };
            // With no pen the rectangle is not drawn; it only gives the node its bounds and a
            // reference frame for placing the other parts.
            rect.Pen = null;

            return rect;
        }

        protected GoTriangle CreateTriangle()
        {
            var triangle = new GoTriangle { Size = Size, Selectable = false, Movable = false };
            triangle.Pen = pen;
            return triangle;
        }

        protected GoEllipse CreateEllipse()
        {
            GoEllipse circ = new GoEllipse { Size = Size, Selectable = false, Movable = false };
            circ.Pen = pen;
            return circ;
        }

        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            KosimNodeLabel label = null;

            // A null name yields a null label, which Initialize then skips when adding children.
            if (name != null)
            {
                label = new KosimNodeLabel();
                label.Text = name;
                label.Name = name;
                label.Selectable = false;
                if (top)
                {
                    label.Alignment = GoObject.MiddleBottom;
                }
                else
                {
                    label.Alignment = GoObject.MiddleTop;
                }
                label.Alignment = GoObject.MiddleLeft;
                label.Editable = false;
                label.Wrapping = true;
                label.Multiline = true;
                label.FontSize = 9;
            }

            return label;
        }

        /// <summary>
        /// Create the GoHandle that selection uses to move the node around.
        /// </summary>
        /// <returns></returns>
        public override IGoHandle CreateBoundingHandle()
        {
            // The handle uses the fixed standard size, which matches the node's non-resizable size
            // set in Initialize.
            return new GoHandle
                       {
                           Bounds = BoundingRect,
                           Size = new SizeF(KosimNode.myStdSize, KosimNode.myStdSize)
                       };
        }

        protected PumpeNodePort CreatePort(bool input)
        {
            // An input port only accepts links that end at it (IsValidTo), and an output port only
            // starts links (IsValidFrom); the Input setter also picks the port shape.
            return new PumpeNodePort { IsValidFrom = !input, IsValidTo = input, Input = input };
        }

        protected PumpeNodePort InPort(bool input)
        {
            return new PumpeNodePort { IsValidFrom = false, IsValidTo = true, Input = true };
        }

        /// <summary>
        /// Connect this Node to Node
        /// </summary>
        /// <param name="id"></param>
        /// <param name="FromPort"></param>
        public override void Connect(int id, IGoPort FromPort)
        {
            // Only a port equal to FromPort triggers the update, so a call with a port of another
            // node changes nothing.
            foreach (var port in Ports)
            {
                if (((PumpeNodePort)port).Equals(FromPort))
                {
                    // The row's IDZiel, the cached targetInfo slot 0 and AbflussSystem are all
                    // updated together so the three stay consistent; a pump has one target only.
                    Data.Inventory.Pumpe.Get(ref KosimProject.inventoryManager, UserFlags).IDZiel = id;
                    targetInfo[0].id = id;
                    AbflussSystem.Connect(UserFlags, id);
                }
            }
        }

        public override void Connect(PortKind typePort, ref IGoPort port)
        {
            // PortKind values other than Zulauf and Ablauf leave the caller's port unchanged.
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

        public override void ClearTargetInfo(ref IGoPort FromPort)
        {
            // FromPort is not consulted; the pump's single target is cleared whichever port is
            // given.
            KosimInventory.PumpeRow row = Pumpe.Get(ref KosimProject.inventoryManager, UserFlags);

            // If no inventory row exists for UserFlags, nothing is reset and AbflussSystem is not
            // told.
            if (row != null)
            {
                row.IDZiel = 0;
                AbflussSystem.Disconnect(UserFlags);
            }
        }

        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            // Slot 0 always gets the row's IDZiel as an Ablauf target; the array must have at
            // least one element and the row must exist.
            KosimInventory.PumpeRow row = Pumpe.Get(ref KosimProject.inventoryManager, UserFlags);

            targetInfo[0].id = row.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf;
            // Remaining slots are zeroed so callers see a pump as having at most one target.
            for (int i = 1; i < targetInfo.Length; i++)
            {
                targetInfo[i].id = 0;
            }
        }

        /// <summary>
        /// Override the standard Node to
        /// copy Id, 
        /// </summary>
        /// <param name="env"></param>
        /// <returns></returns>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            // The base copy duplicates the child objects, but the typed fields still point at the
            // original's parts until they are rebound below.
            var newNode = (PumpeNode) base.CopyObject(env);

            // A copy gets its own new inventory row, so editing the copy never changes the source
            // pump's data.
            int newId = Pumpe.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
            newNode.UserFlags = newId;

            // Each copied child is matched by type to its field; the port's Input flag decides
            // whether it becomes myInPort or myOutPort.
            foreach (var newObj in newNode)
            {
                if (newObj is KosimNodeLabel)
                {
                    var newLabel = (KosimNodeLabel) newObj;
                    newNode.myLabel = newLabel;
                }
                else
                    if (newObj is PumpeNodePort)
                    {
                        var newPort = (PumpeNodePort)newObj;
                        {
                            if (newPort.Input)
                            {
                                newNode.myInPort = newPort;
                            }
                            else
                            {
                                newNode.myOutPort = newPort;
                            }
                        }
                    }
                    else
                        if (newObj is GoRectangle)
                        {
                            var rect = (GoRectangle)newObj;
                            newNode.myRectangle = rect;
                        }
                        else
                            if (newObj is GoTriangle)
                            {
                                var triangle = (GoTriangle)newObj;
                                newNode.myTriangle = triangle;
                            }
                            else
                                if (newObj is GoEllipse)
                                {
                                    var ellipse = (GoEllipse)newObj;
                                    newNode.myEllipse = ellipse;
                                }
            }

            // Layout data is read for the new id, including the port orientations, and the label
            // is rebuilt from the new row's values.
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager,
                                               newId, ref newNode.loc, ref newNode.nodeOrient, ref newNode.labelOrient, ref newNode.portOrientUe1, ref newNode.portOrientUe2,
                                               ref newNode.fontSize, ref newNode.labelTypeA);

            newNode.nodeDirection = (PositionKind)newNode.nodeOrient;
            newNode.labelType = (LabelKind)newNode.labelTypeA;
            newNode.labelPosition = (PositionKind)newNode.labelOrient;
            newNode.SetLabel();
            newNode.SetLabelPosition();

            return newNode;
        }

        public override void SetLabel()
        {
            string labelName;

            KosimInventory.PumpeRow row = Data.Inventory.Pumpe.Get(ref KosimProject.inventoryManager, UserFlags);

            // FullLabel shows the name plus two row values: with VolumenPumpensumpf 12.6 and
            // SohlhoehePumpensumpf 3.456, the "0" format gives 13 and the "0.0#" format gives
            // 3.46, with the culture's decimal separator.
            if (labelType == LabelKind.FullLabel)
            {
                labelName = string.Format(" {0}\n Vol. Pumpens.[m³]={1:0} \n Sohlh. Pumpens.[m]={2:0.0#} \n",
                                          row.Bezeichnung, row.VolumenPumpensumpf, row.SohlhoehePumpensumpf);
            }
            else
                if (labelType == LabelKind.MinLabel)
                {
                    labelName = string.Format(" {0}\n", row.Bezeichnung);
                }
                else
                {
                    // Any other label kind shows empty text, while Name below still holds the
                    // row's Bezeichnung.
                    labelName = "";
                }

            myLabel.Name = row.Bezeichnung;
            myLabel.Text = labelName;
        }

        /// <summary>
        /// The nodeDirection determines the orientation of the pump.
        /// </summary>
        public override void SetNodeDirection()
        {
            RectangleF r = BoundingRect;
            // p is moved to the centre of the bounding rectangle, and the triangle is built around
            // that centre.
            PointF p = r.Location; // position of triangle/ellipse

            int stdSize = myStdSize;
            int stdSizeStrich = myStdSize/2;
            int halbeKantenlaenge = stdSizeStrich/2;
            // sechsEck is the side length of an equilateral triangle inscribed in a circle of
            // radius stdSizeStrich (3r/√3 = r√3). If myStdSize were 40: stdSizeStrich 20,
            // halbeKantenlaenge 10, sechsEck 34, tSize 3.
            int sechsEck = (int) (3*stdSizeStrich/Math.Sqrt(3));
            int tSize = (stdSize - sechsEck)/2;

            p.X += stdSizeStrich;
            p.Y += stdSizeStrich;

            // The apex A sits at the edge on the nodeDirection side, and the base lies
            // halbeKantenlaenge past the centre on the opposite side. With the numbers above and
            // Top, the base runs from centre.X−17 to centre.X+17 at centre.Y+10. Other enum values
            // leave the triangle as it was.
            switch (nodeDirection)
            {
                case PositionKind.Top:
                    myTriangle.A = new PointF(p.X, p.Y - stdSizeStrich);
                    myTriangle.B = new PointF(p.X - stdSizeStrich + tSize, p.Y + halbeKantenlaenge);
                    myTriangle.C = new PointF(p.X + stdSizeStrich - tSize, p.Y + halbeKantenlaenge);
                    break;

                case PositionKind.Left:
                    myTriangle.A = new PointF(p.X - stdSizeStrich, p.Y);
                    myTriangle.B = new PointF(p.X + halbeKantenlaenge, p.Y - stdSizeStrich + tSize);
                    myTriangle.C = new PointF(p.X + halbeKantenlaenge, p.Y + stdSizeStrich - tSize);
                    break;

                case PositionKind.Right:
                    myTriangle.A = new PointF(p.X + stdSizeStrich, p.Y);
                    myTriangle.B = new PointF(p.X - halbeKantenlaenge, p.Y - stdSizeStrich + tSize);
                    myTriangle.C = new PointF(p.X - halbeKantenlaenge, p.Y + stdSizeStrich - tSize);
                    break;

                case PositionKind.Bottom:
                    myTriangle.A = new PointF(p.X, p.Y + stdSizeStrich);
                    myTriangle.B = new PointF(p.X - stdSizeStrich + tSize, p.Y - halbeKantenlaenge);
                    myTriangle.C = new PointF(p.X + stdSizeStrich - tSize, p.Y - halbeKantenlaenge);
                    break;
            }
            // The ports follow the triangle, so a change of direction also moves the ports.
            SetPortPosition();
        }

        /// <summary>
        /// The nodeDirection determines the orientation of the node and of the ports.
        /// </summary>
        private void SetPortPosition()
        {
            GoRectangle r = new GoRectangle();
            // A temporary rectangle with the node's bounds serves only as the reference object for
            // SetSpotLocation.
            r.Bounds = BoundingRect; // position of connection point

            switch (nodeDirection)
            {
                // The output port sits at the edge the triangle points to and the input port at
                // the opposite edge, each centred on its edge midpoint.
                case PositionKind.Top:
                    myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleBottom);
                    myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleTop);
                    break;

                case PositionKind.Left:
                    myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleRight);
                    myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleLeft);
                    break;

                case PositionKind.Right:
                    myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleLeft);
                    myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleRight);
                    break;

                case PositionKind.Bottom:
                    myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleTop);
                    myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleBottom);
                    break;
            }
        }

        /// <summary>
        /// position of labels
        /// </summary>
        public override void SetLabelPosition()
        {
            GoRectangle r = new GoRectangle();
            r.Bounds = BoundingRect; // position of connection point

            switch (labelPosition)
            {
                // Top and Bottom align the label's left edge with the node's left edge; Left and
                // Right centre it vertically beside the node.
                case PositionKind.Top:
                    myLabel.SetSpotLocation(GoObject.BottomLeft, r, GoObject.TopLeft);
                    break;

                case PositionKind.Right:
                    myLabel.SetSpotLocation(GoObject.MiddleLeft, r, GoObject.MiddleRight);
                    break;

                case PositionKind.Left:
                    myLabel.SetSpotLocation(GoObject.MiddleRight, r, GoObject.MiddleLeft);
                    break;

                case PositionKind.Bottom:
                    myLabel.SetSpotLocation(GoObject.TopLeft, r, GoObject.BottomLeft);
                    break;
            }
        }

        /// <summary>
        /// Change the view
        /// </summary>
        public override void ChangeView()
        {
            ChangeViewSelectable();
            // Only the ellipse and the triangle get the new pen; the rectangle stays unstroked.
            pen = ChangeViewPen();
            myEllipse.Pen = pen;
            myTriangle.Pen = pen;
        }

        public override void Paint(Graphics g, GoView view)
        {
            base.Paint(g, view);
        }

        public GoRectangle Rectangle
        {
            get
            {
                return myRectangle;
            }
        }

        public RectangleF BoundingRect
        {
            get
            {
                // This relies on child 0 being the rectangle and throws if the first child is of
                // another type.
                return ((GoRectangle)this[0]).Bounds;
            }
        }
    }

    /// <summary>
    /// Represents a connection point for connections
    /// </summary>
    [Serializable()]
    public class PumpeNodePort : KosimNodePort
    {
        public PumpeNodePort()
        {
            // The value is passed back through the Input setter so that Style matches the
            // inherited ap value from the start.
            Input = ap;
        }

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            var newPort = (PumpeNodePort) base.CopyObject(env);

            if (newPort != null)
            {
                // A copied port is always given FreeBrush, whatever brush the original had.
                newPort.Brush = KosimNodePort.FreeBrush;
            }

            return newPort;
        }

        public PumpeNode PumpeNode
        {
            get
            {
                // Null when the port is not inside a PumpeNode.
                return Parent as PumpeNode;
            }
        }

        public bool Input
        {
            get { return ap; }
            set
            {
                ap = value;
                // Output ports are drawn as ellipses and input ports as rectangles.
                if (!ap)
                {
                    Style = GoPortStyle.Ellipse;
                }
                else
                {
                    Style = GoPortStyle.Rectangle;
                }
            }
        }
    }
}

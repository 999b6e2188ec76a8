/*
 * Draws a stormwater retention basin as a diagram node and keeps its links and layout in step with
 * the inventory record whose id is stored in UserFlags. The node is an outer rectangle with an
 * inflow port, two outflow ports and an overflow port, plus a label. Initialize reads the
 * inventory row and any saved layout, builds and adds the child objects, then places them through
 * SetNodeDirection, SetPortPosition and SetLabelPosition. Connect and ClearTargetInfo write link
 * targets into the row and into targetInfo slots 0 to 2. Changed and the overflow menu handlers
 * save the layout through KosimSystemScreen.SetElevationData. ChangeView and ChangeViewPen choose
 * the outline pen from the project mode and the backwater flags.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View.Node
{
    /// <summary>
    /// Das RegenrueckhaltebeckenNode ist ein Quadrat mit seitlich/unten Zufluß und oben Nachbarn. 
    /// Von dem Viereck innerhalb des Nodes zweigt ein Auslaß seitlich/unten ab. Es sieht dann wie ein "Pilz" aus.
    /// </summary>
    [Serializable]
    public class RegenrueckhaltebeckenNode : KosimNode
    {
        /// <summary>
        /// Outer rectangle. It is the first child added, so this[0] and BoundingRect refer to it.
        /// It is also MainObjekt, and SetNodeDirection resizes it.
        /// </summary>
        protected GoRectangle myRectangle;
        /// <summary>
        /// Square of myStdSize centred on the outer rectangle. It is never added as a child and
        /// only serves as the reference the overflow port is placed against.
        /// </summary>
        protected GoRectangle myInnerSmallerSquare;
        /// <summary>
        /// Square built by InnerGreaterSquare and stretched along the flow axis. It is not added as
        /// a child either.
        /// </summary>
        protected GoRectangle myInnerGreaterSquare;
        protected PointF Z1;
        protected PointF B;
        protected PointF Q;
        protected PointF C;
        /// <summary>
        /// Inflow port. It is the only port that accepts incoming links.
        /// </summary>
        protected RegenrueckhaltebeckenNodePort myInPort;
        /// <summary>
        /// First outflow port. Its target is stored in row.IDZiel and targetInfo[0].
        /// </summary>
        protected RegenrueckhaltebeckenNodePort myOutPort1;
        /// <summary>
        /// Second outflow port. It is shown only while DrosselEntkoppeln is true, and its target
        /// goes to row.IDZiel2 and targetInfo[1].
        /// </summary>
        protected RegenrueckhaltebeckenNodePort myOutPort2;
        /// <summary>
        /// Overflow port. Its target goes to row.IDUeberlauf and targetInfo[2], and it is placed on
        /// the inner square rather than on the outer rectangle.
        /// </summary>
        protected RegenrueckhaltebeckenNodePort myOutPortUeberlauf;
        protected int numPorts;
        /// <summary>
        /// Dashed per-mode pens. ChangeViewPen returns them only when both the node's backwater
        /// flag and the project's static backwater setting are true.
        /// </summary>
        protected Pen nachweisRueckstauPen;
        protected Pen bemessungRueckstauPen;
        protected Pen fzbRueckstauPen;
        protected Pen systemoptimierungRueckstauPen;
        // [4]: Damit der Pfad neu gezeichnet wird.
        [NonSerialized]
        private GraphicsPath myPath = new GraphicsPath();
        /// <summary>
        /// Backing field for Rueckstau.
        /// </summary>
        private bool bRueckstau;
        /// <summary>
        /// Long-side factor. With a myStdSize of 40, the long side of the rectangle is 40 × 1.8 =
        /// 72.
        /// </summary>
        static float faktorPlus = 1.8f;
        /// <summary>
        /// Read only by RectangleSize, giving the short side of the initial size. With a myStdSize
        /// of 40 that is 36; SetNodeDirection later sets the short side to myStdSize itself.
        /// </summary>
        static float faktorMinus = 0.9f;
        /// <summary>
        /// Side of the overflow port relative to the flow direction, either Left or Right. It is
        /// saved in the first port-orientation slot of the elevation data.
        /// </summary>
        protected PositionKind myOutPortUeberlaufPosition = PositionKind.Left;
        protected bool horizontal = true;

        #region Creation

        /// <summary>
        /// New, unsaved node with id 0. The label comes from a resource string, and the
        /// saved-layout branch in Initialize is skipped.
        /// </summary>
        public RegenrueckhaltebeckenNode()
        {
            Initialize(0, MainForm.Rm.GetString("RegenrueckhaltebeckenKurz"));
        }

        /// <summary>
        /// Takes the label text from the inventory designation for the given id before
        /// initializing.
        /// </summary>
        public RegenrueckhaltebeckenNode(int id)
        {
            myPath = new GraphicsPath();
            myOutPortUeberlaufPosition = PositionKind.Left;
            horizontal = true;
            Initialize(id, Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }

        /// <summary>
        /// Initialize runs first, then the stored link targets are copied into targetInfo in the
        /// slot order InitTargetInfo defines: Ablauf, Ablauf2, Ueberlauf.
        /// </summary>
        public RegenrueckhaltebeckenNode(KosimInventory.RegenrueckhaltebeckenRow row)
        {
            Initialize(row.id, row.Bezeichnung);

            targetInfo[0].id = row.IDZiel;
            targetInfo[1].id = row.IDZiel2;
            targetInfo[2].id = row.IDUeberlauf;
        }

        public static RegenrueckhaltebeckenNode Create()
        {
            return new RegenrueckhaltebeckenNode();
        }

        public static RegenrueckhaltebeckenNode Create(int id)
        {
            return new RegenrueckhaltebeckenNode(id);
        }

        public static RegenrueckhaltebeckenNode Create(KosimInventory.RegenrueckhaltebeckenRow row)
        {
            return new RegenrueckhaltebeckenNode(row);
        }


        /// <summary>
        /// Initial node size of 1.8 × 0.9 times myStdSize, for example 72 × 36 when myStdSize is
        /// 40. It must be set before CreateRectangle, which copies Size and Bounds.
        /// </summary>
        private SizeF RectangleSize()
        {
            return new SizeF(KosimNode.myStdSize * faktorPlus, KosimNode.myStdSize * faktorMinus);
        }


        private SizeF InnerSmallerSquareSize()
        {
            return new SizeF(KosimNode.myStdSize, KosimNode.myStdSize);
        }

        /// <summary>
        /// Returns the same square as the smaller one; the extra length is added later by
        /// InnerGreaterSquare, not here.
        /// </summary>
        private SizeF InnerGreaterSquareSize()
        {
            return new SizeF(KosimNode.myStdSize, KosimNode.myStdSize);
        }
        #endregion

        #region HackProperties
        /// <summary>
        /// Backwater-endangered flag loaded from the inventory row. Setting it calls ChangeView so
        /// the dashed or solid outline takes effect at once.
        /// </summary>
        public bool Rueckstau
        {
            get
            {
                return bRueckstau;
            }
            // While Initialize is still running, myRectangle is null, so ChangeView only updates
            // selectability; the pen is applied by the later ChangeView call in Initialize.
            set
            {
                bRueckstau = value;
                ChangeView();
            }
        }

        /// <summary>
        /// Decoupled-throttle flag. When true, SetPortPosition shows the second outflow port and
        /// moves both outflows to the corners of the outflow side.
        /// </summary>
        public bool DrosselEntkoppeln { get; set; }

        #endregion HackProperties

        #region Setzt BoundingRect und InnerRectangle


        /// <summary>
        /// The centre is captured first and assigned again after the size changes, so the square
        /// ends up centred on the outer rectangle whatever its size or orientation.
        /// </summary>
        private GoRectangle InnerSmallerSquare()
        {
            PointF center = myRectangle.Center;
            return new GoRectangle
            {
                // Put knob in same place regardless of view scale.
                Bounds = myRectangle.Bounds,
                Width = KosimNode.myStdSize,
                Height = KosimNode.myStdSize,
                Center = center
            };
        }

        /// <summary>
        /// Starts from the outer rectangle's bounds and widens only the axis of the flow direction
        /// to 1.5 × myStdSize. For direction Left with myStdSize 40 and a 72 × 40 rectangle, the
        /// result is 60 × 40, re-centred. Other directions keep the outer bounds.
        /// </summary>
        private GoRectangle InnerGreaterSquare()
        {
            PointF center = myRectangle.Center;
            GoRectangle knob = new GoRectangle();
            // Put knob in same place regardless of view scale.
            knob.Bounds = myRectangle.Bounds;
            if (nodeDirection == PositionKind.Left || nodeDirection == PositionKind.Right)
            {
                knob.Width = KosimNode.myStdSize + KosimNode.myStdSize / 2f;
            }
            if (nodeDirection == PositionKind.Bottom || nodeDirection == PositionKind.Top)
            {
                knob.Height = KosimNode.myStdSize + KosimNode.myStdSize / 2f;
            }
            knob.Center = center;
            return knob;
        }
        #endregion Setzt BoundingRect und InnerRectangle


        #region Methods

        /// <summary>
        /// The order of steps matters. bInInitialize stops Changed from saving a half-built layout.
        /// Size is set before the rectangle copies it. Ports are created before they are
        /// positioned. The mode pen is applied only once all children exist.
        /// </summary>
        public void Initialize(int id, string bezeichnung)
        {
            bInInitialize = true;
            horizontal = true;
            numPorts = 1;
            if (numPorts <= 0)
                numPorts = 1;

            // If there is no inventory manager or no row for the id, Rueckstau and
            // DrosselEntkoppeln keep their current values.
            if (KosimProject.inventoryManager != null)
            {
                KosimInventory.RegenrueckhaltebeckenRow row = Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager, id);
                if (row != null)
                {
                    Rueckstau = row.Rueckstaugefaehrdet;
                    DrosselEntkoppeln = row.DrosselEntkoppeln;
                }
            }

            // Menues setzen
            pen = nachweisPen; // standard
            systemoptimierungPen.Color = Color.Black;
            // Dashed variants of each mode pen: black for the Nachweis and Systemoptimierung
            // modes, light gray for Bemessung and NachweisFiktivesZentralbecken.
            nachweisRueckstauPen = new Pen(Color.Black);
            nachweisRueckstauPen.DashStyle = DashStyle.Dash;
            bemessungRueckstauPen = new Pen(Color.LightGray);
            bemessungRueckstauPen.DashStyle = DashStyle.Dash;
            fzbRueckstauPen = new Pen(Color.LightGray);
            fzbRueckstauPen.DashStyle = DashStyle.Dash;
            systemoptimierungRueckstauPen = new Pen(Color.Black);
            systemoptimierungRueckstauPen.DashStyle = DashStyle.Dash;

            Selectable = true;
            Movable = true;
            Resizable = false;
            Size = this.RectangleSize();
            this.UserFlags = id;

            // The rectangle is built from the Size just set and becomes MainObjekt, the object
            // CorrectPositions restores later.
            myRectangle = CreateRectangle();
            this.MainObjekt = myRectangle;

            // The inner squares are created but not added, so they are neither drawn as children
            // nor copied by CopyObject.
            myInnerSmallerSquare = CreateInnerSmallerSquare();
            myInnerGreaterSquare = CreateInnerGreaterSquare();

            myLabel = CreateLabel(true, bezeichnung);

            myInPort = CreatePort(RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Zufluss);
            myOutPort1 = CreatePort(RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ablauf1);
            myOutPort2 = CreatePort(RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ablauf2);
            myOutPortUeberlauf = CreatePort(RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ueberlauf);

            // The rectangle must be added first because BoundingRect and SetNodeDirection read
            // this[0]. The ports are added in the order In, Out1, Out2, Ueberlauf, which
            // CopyObject relies on to tell the outflows apart.
            Add(myRectangle);
            if (myLabel != null)
                Add(myLabel);

            if (myInPort != null)
                Add(myInPort);
            if (myOutPort1 != null)
                Add(myOutPort1);
            if (myOutPort2 != null)
                Add(myOutPort2);
            if (myOutPortUeberlauf != null)
                Add(myOutPortUeberlauf);

            // A saved node restores direction, label position, label kind and overflow side from
            // its elevation data. The label text is set before positioning so that the spot
            // placement uses its final bounds.
            if (id > 0)
            {
                KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2, ref fontSize, ref labelTypeA);
                nodeDirection = (PositionKind)nodeOrient;
                labelPosition = (PositionKind)labelOrient;
                labelType = (LabelKind)labelTypeA;
                myOutPortUeberlaufPosition = (PositionKind)portOrientUe1;

                SetLabel();
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();

                // Location is applied last, moving the finished group as a whole to the saved
                // position.
                Location = loc;
            }
            else
            {
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
            }

            // Applies the mode pen and selectability now that myRectangle exists.
            ChangeView();
            ToolTipText = MainForm.Rm.GetString("RegenrueckhaltebeckenLang");

            bInInitialize = false;
        }


        /// <summary>
        /// Copies the node's current Size and Bounds and pen. It is neither selectable nor movable,
        /// so clicks and drags act on the whole node.
        /// </summary>
        protected GoRectangle CreateRectangle()
        {
            GoRectangle rectangle = new GoRectangle();
            rectangle.Size = this.Size;
            rectangle.Bounds = this.Bounds;
            rectangle.Pen = pen;
            rectangle.Selectable = false;
            rectangle.Movable = false;
            return rectangle;
        }

        /// <summary>
        /// Centred on the node as it is at creation time; InnerSmallerSquare later re-centres it on
        /// the rectangle.
        /// </summary>
        protected GoRectangle CreateInnerSmallerSquare()
        {
            GoRectangle rectangle = new GoRectangle();

            rectangle.Size = InnerSmallerSquareSize();
            rectangle.Center = Center;
            rectangle.Pen = null;
            rectangle.Selectable = false;
            rectangle.Movable = false;
            return rectangle;
        }

        protected GoRectangle CreateInnerGreaterSquare()
        {
            GoRectangle rectangle = new GoRectangle();

            rectangle.Size = InnerGreaterSquareSize();
            rectangle.Center = Center;
            rectangle.Pen = null;
            rectangle.Selectable = false;
            rectangle.Movable = false;
            return rectangle;
        }

        /// <summary>
        /// Kreiert das Label (top=true ist oben, false=unten).
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            // A null name gives a null label, and Initialize then skips adding it. Wrapping and
            // Multiline are needed because SetLabel builds text with line breaks.
            KosimNodeLabel label = null;
            if (name != null)
            {
                label = new KosimNodeLabel();
                label.Text = name;
                label.Name = name;
                label.Selectable = false;
                if (top)
                    label.Alignment = GoObject.BottomCenter;
                else
                    label.Alignment = GoObject.TopCenter;
                label.Alignment = GoObject.LeftCenter;
                label.Editable = false;
                label.Wrapping = true;
                label.Multiline = true;
                label.FontSize = 9;
            }
            return label;
        }

        /// <summary>
        /// The selection handle covers only the outer rectangle, not the label or ports beyond it.
        /// </summary>
        public override IGoHandle CreateBoundingHandle()
        {
            GoHandle newHandle = new GoHandle();
            newHandle.Bounds = BoundingRect;
            return newHandle;
        }

        /// <summary>
        /// A Zufluss port accepts only incoming links, and every other kind accepts only outgoing
        /// ones. PortType is stored so that Connect and ClearTargetInfo can tell the three outflows
        /// apart.
        /// </summary>
        protected RegenrueckhaltebeckenNodePort CreatePort(RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind type)
        {
            RegenrueckhaltebeckenNodePort port = new RegenrueckhaltebeckenNodePort();
            if (type == RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Zufluss)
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
        /// Builds an inflow-style port that accepts only incoming links and has no PortType set.
        /// </summary>
        protected RegenrueckhaltebeckenNodePort InPort(bool input)
        {
            RegenrueckhaltebeckenNodePort port = new RegenrueckhaltebeckenNodePort();
            port.IsValidFrom = false;
            port.IsValidTo = true;
            port.Input = true;
            return port;
        }

        /// <summary>
        /// Verbinden im Inventory (hier ist nur ein Ausgang bzw. zwei Ausgänge möglich).
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        public override void Connect(int id, IGoPort FromPort)
        {
            // Finds the port the link starts from, then writes the target id into the inventory
            // row and the matching targetInfo slot. Only Ablauf1 and Ablauf2 are also registered
            // with AbflussSystem, through Connect and Connect2. For example, linking Ablauf2 to
            // node 17 sets IDZiel2 and targetInfo[1].id to 17. A Zufluss port matches no branch
            // and changes nothing.
            foreach (IGoPort iPort in this.Ports)
            {
                // Every port of this node must be a RegenrueckhaltebeckenNodePort, since this hard
                // cast throws an InvalidCastException otherwise.
                RegenrueckhaltebeckenNodePort port = (RegenrueckhaltebeckenNodePort)(GoPort)iPort;
                if (port.Equals(FromPort))
                {
                    KosimInventory.RegenrueckhaltebeckenRow row =
                        Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager, UserFlags);

                    if (port.PortType == RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ablauf1)
                    {
                        row.IDZiel = id;
                        targetInfo[0].id = id;
                        AbflussSystem.Connect(UserFlags, id);
                    }
                    else if (port.PortType == RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ablauf2)
                    {
                        row.IDZiel2 = id;
                        targetInfo[1].id = id;
                        AbflussSystem.Connect2(UserFlags, id);
                    }
                    else if (port.PortType == RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ueberlauf)
                    {
                        row.IDUeberlauf = id;
                        targetInfo[2].id = id;
                    }
                }
            }
        }
        /// <summary>
        /// Verbinden im Gui (hier ist Verbinden mit drei Knoten möglich, wobei am ersten Ausgang 
        /// nur ein weiterer Knoten verbunden sein darf). Die Connect-Methode sollte im Evdania.Kosim.Data.Inventory 
        /// noch klüger gemacht werden, da muss nichts am View geändert werden.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        public override void Connect(PortKind typePort, ref IGoPort port)
        {
            // Maps a generic port kind to this node's port, with Ablauf giving the first outflow.
            // Any other kind leaves the caller's port unchanged.
            switch (typePort)
            {
                case PortKind.Ablauf:
                    port = myOutPort1;
                    break;
                case PortKind.Zulauf:
                    port = myInPort;
                    break;
                case PortKind.Ablauf2:
                    port = myOutPort2;
                    break;
                case PortKind.Ueberlauf:
                    port = myOutPortUeberlauf;
                    break;
                default: break;
            }
        }


        /// <summary>
        /// Trennen im Inventory (hier ist nur ein Ausgang bzw. zwei Ausgänge möglich).
        /// </summary>
        /// <param name="id"></param>
        public override void ClearTargetInfo(ref IGoPort FromPort)
        {
            // If no inventory row exists, nothing happens. Otherwise the row field for the port's
            // kind is reset to 0, and both outflow kinds also call AbflussSystem.Disconnect with
            // the node id alone.
            KosimInventory.RegenrueckhaltebeckenRow row =
                Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager, UserFlags);

            if (row != null)
            {
                RegenrueckhaltebeckenNodePort currentPort =
                    FromPort as RegenrueckhaltebeckenNodePort;
                if (currentPort.PortType == RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ablauf1)
                {
                    row.IDZiel = 0;
                    AbflussSystem.Disconnect(UserFlags);
                }
                else if (currentPort.PortType == RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ablauf2)
                {
                    row.IDZiel2 = 0;
                    AbflussSystem.Disconnect(UserFlags);
                }
                else if (currentPort.PortType == RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ueberlauf)
                {
                    row.IDUeberlauf = 0;
                }
            }
        }

        /// <summary>
        /// Fixes the three target slots: 0 for Ablauf, 1 for Ablauf2 and 2 for Ueberlauf. The row
        /// constructor, Connect and GetTargetInfo all index by this order.
        /// </summary>
        public override void InitTargetInfo()
        {
            sizeTargetInfo = 3;
            targetInfo = new TargetInfo[sizeTargetInfo];
            targetInfo[0] = new TargetInfo();
            targetInfo[0].id = 0;
            targetInfo[0].portType = PortKind.Ablauf;
            targetInfo[1] = new TargetInfo();
            targetInfo[1].id = 0;
            targetInfo[1].portType = PortKind.Ablauf2;
            targetInfo[2] = new TargetInfo();
            targetInfo[2].id = 0;
            targetInfo[2].portType = PortKind.Ueberlauf;
        }

        /// <summary>
        /// Refreshes the caller's array from the inventory row. The row must exist and the array
        /// must hold three non-null entries in the InitTargetInfo order.
        /// </summary>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            KosimInventory.RegenrueckhaltebeckenRow row =
                Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager, UserFlags);
            targetInfo[0].id = row.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf;
            targetInfo[1].id = row.IDZiel2;
            targetInfo[1].portType = PortKind.Ablauf2;
            targetInfo[2].id = row.IDUeberlauf;
            targetInfo[2].portType = PortKind.Ueberlauf;
        }

        /// <summary>
        /// Exactly one of the two menu items is checked; any value other than Left checks Right.
        /// </summary>
        protected override void SetCheckUeberlauf()
        {
            menuUeberlaufLeft.Checked = false;
            menuUeberlaufRight.Checked = false;
            if (myOutPortUeberlaufPosition == PositionKind.Left)
                menuUeberlaufLeft.Checked = true;
            else
                menuUeberlaufRight.Checked = true;
        }

        /// <summary>
        /// Stores the new side, moves the port at once, saves the layout with the overflow side in
        /// the first port-orientation slot and 0 in the second, then redraws the views when the
        /// menu belongs to one.
        /// </summary>
        protected override void SetUeberlaufLeftMenuItem_Click(object sender, EventArgs e)
        {
            myOutPortUeberlaufPosition = PositionKind.Left;
            SetPortPosition();
            GoView view = GoContextMenu.FindView(sender as MenuItem);
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)labelType);
            if (view != null)
            {
                view.Document.UpdateViews();
            }
        }


        /// <summary>
        /// Same steps as the Left handler, with the overflow placed on the right.
        /// </summary>
        protected override void SetUeberlaufRightMenuItem_Click(object sender, EventArgs e)
        {
            myOutPortUeberlaufPosition = PositionKind.Right;
            SetPortPosition();
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)labelType);
            GoView view = GoContextMenu.FindView(sender as MenuItem);
            if (view != null)
            {
                view.Document.UpdateViews();
            }
        }
        #endregion

        #region Changed/Copy

        /// <summary>
        /// Speichert die Werte, wenn der KosimNode verschoben oder b.z.w seine Drehrichtung geändert wurde.
        /// </summary>
        /// <param name="subhint"></param>
        /// <param name="oldInt"></param>
        /// <param name="oldVal"></param>
        /// <param name="oldRect"></param>
        /// <param name="newInt"></param>
        /// <param name="newVal"></param>
        /// <param name="newRect"></param>
        public override void Changed(int subhint, int oldInt, object oldVal, RectangleF oldRect, int newInt, object newVal, RectangleF newRect)
        {
            // Only bounds changes are saved, and only outside Initialize, with an inventory loaded
            // and a real id. UserFlags 0 marks an unsaved node with no record to write to.
            base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
            // Nur wenn in Position bzw. Richtung geändert wurde
            // soll das abgespeichert werden.

            if (subhint == GoObject.ChangedBounds &&
                (!bInInitialize) && (KosimProject.inventoryManager != null) &&
                UserFlags != 0)
            {
                KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)labelType);

            }
        }

        /// <summary>
        /// Erstellt einen KopieKnoten.
        /// </summary>
        /// <param name="idRegenrueckhaltebecken"></param>
        /// <returns></returns>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            // The base copy duplicates the children, but the copy's fields still need to point at
            // its own children. A new inventory record is created and its id is put in the copy's
            // UserFlags.
            RegenrueckhaltebeckenNode copy = (RegenrueckhaltebeckenNode)base.CopyObject(env);
            int idRegenrueckhaltebecken = Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
            copy.UserFlags = idRegenrueckhaltebecken;
            int i = 0;
            foreach (GoObject obj in copy)
            {
                if (obj is KosimNodeLabel)
                {
                    KosimNodeLabel myLabelCopy = (KosimNodeLabel)obj;
                    copy.myLabel = myLabelCopy;
                }
                else if (obj is RegenrueckhaltebeckenNodePort)
                {
                    // Outflow ports carry no marker besides PortType, so they are identified by
                    // position: the first output becomes Ablauf1, the second Ablauf2 and any later
                    // one Ueberlauf. This follows the Add order used in Initialize.
                    RegenrueckhaltebeckenNodePort port = (RegenrueckhaltebeckenNodePort)obj;
                    if (port.Input) // eingehender Port
                        copy.myInPort = (RegenrueckhaltebeckenNodePort)port;
                    else
                    {
                        if (i == 0) // Ablauf1
                        {
                            copy.myOutPort1 = (RegenrueckhaltebeckenNodePort)port;
                            i++;
                        }
                        else if (i == 1) // Ablauf2
                        {
                            copy.myOutPort2 = (RegenrueckhaltebeckenNodePort)port;
                            i++;
                        }
                        else // Ueberlauf
                        {
                            copy.myOutPortUeberlauf = (RegenrueckhaltebeckenNodePort)port;
                        }
                    }
                }
                else if (obj is GoRectangle)
                {
                    GoRectangle myRectangleCopy = (GoRectangle)obj;
                    copy.myRectangle = myRectangleCopy;
                }
            }
            // Reads the layout saved for the new id and applies the orientation to the copy only.
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, idRegenrueckhaltebecken, ref loc, ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2, ref fontSize, ref labelTypeA);
            // SetLabel on the copy reads the copy's new inventory record, so the label shows that
            // record's designation.
            copy.nodeDirection = (PositionKind)nodeOrient;
            copy.labelType = (LabelKind)labelTypeA;
            copy.labelPosition = (PositionKind)labelOrient;
            copy.SetLabel();
            copy.SetLabelPosition();
            return copy;
        }
        #endregion Changed/Copy

        #region Corrects
        /// <summary>
        /// Puts the outer rectangle back as MainObjekt if something else was assigned.
        /// </summary>
        public override void CorrectPositions()
        {
            if (MainObjekt != myRectangle)
                MainObjekt = myRectangle;
        }
        #endregion Corrects

        /// <summary>
        /// The row for UserFlags must exist. FullLabel gives three lines: the designation, the
        /// volume rounded to a whole number (1234.6 becomes 1235) and the throttle outflow with one
        /// or two decimals (12.456 becomes 12.46), with localized captions. MinLabel gives the
        /// designation only, and any other kind gives empty text. The label's Name is updated in
        /// every case.
        /// </summary>
        public override void SetLabel()
        {
            string textLabel;
            KosimInventory.RegenrueckhaltebeckenRow row =
                        Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager, UserFlags);
            if (labelType == LabelKind.FullLabel)
            {
                textLabel = string.Format(" {0} \n {3} [m³]={1:0} \n {4} [{5}]={2:0.0#} \n",
                                row.Bezeichnung, row.Volumen,
                                row.DrosselleistungKonstantDrossel1,
                                MainForm.Rm.GetString("VolumenKurz"),
                                MainForm.Rm.GetString("DrosselabflussKurz1"),
                                MainForm.Rm.GetString("LiterProSekunde"));
            }
            else if (labelType == LabelKind.MinLabel)
            {
                textLabel = string.Format(" {0} \n", row.Bezeichnung);
            }
            else
            {
                textLabel = "";
            }
            myLabel.Name = row.Bezeichnung;
            myLabel.Text = textLabel;
        }

        #region GoodPath 19.01.2006 [4]

        /// <summary>
        /// The path field is not serialized, so it can be null after loading and is created again
        /// here. The inner squares are rebuilt from the rectangle's current bounds on each paint.
        /// </summary>
        private void SetGraphicsPath()
        {
            if (myPath == null)
                myPath = new GraphicsPath();
            myPath.Reset();
            myPath.FillMode = FillMode.Alternate;
            myInnerSmallerSquare = InnerSmallerSquare();
            myInnerGreaterSquare = InnerGreaterSquare();   
        }

        #endregion GoodPath

        #region ChangeView
        /// <summary>
        /// For each mode, the dashed pen is returned only when both the node's Rueckstau and the
        /// project's static backwater setting are true; otherwise the solid mode pen is used.
        /// Without an inventory the static setting counts as false. For example, Bemessung with
        /// Rueckstau true but static false returns bemessungPen. The default branch covers Nachweis
        /// and every unlisted mode.
        /// </summary>
        protected override Pen ChangeViewPen()
        {
            bool bStatischerRueckstau = false;
            if (KosimProject.inventoryManager != null)
                bStatischerRueckstau = Evdania.Kosim.Data.Inventory.Simulationsgrunddaten.StatischerRueckstau(ref KosimProject.inventoryManager);
            switch (KosimProject.modus)
            {
                // Im Nachweis- oder Bemessungsmodus Außenrand grau
                case ModusKind.Bemessung:
                    if (Rueckstau)
                    {
                        if (bStatischerRueckstau)
                            return bemessungRueckstauPen;
                    }
                    return bemessungPen;
                case ModusKind.Systemoptimierung:
                    if (Rueckstau)
                    {
                        if (bStatischerRueckstau)
                            return systemoptimierungRueckstauPen;
                    }
                    return systemoptimierungPen;
                case ModusKind.NachweisFiktivesZentralbecken:
                    if (Rueckstau)
                    {
                        if (bStatischerRueckstau)
                            return fzbRueckstauPen;
                    }
                    return fzbPen;
                default:
                    if (Rueckstau)
                    {
                        if (bStatischerRueckstau)
                            return nachweisRueckstauPen;
                    }
                    return nachweisPen;
            }
        }

        /// <summary>
        /// Top and Bottom make the rectangle tall and Left and Right make it wide. With a myStdSize
        /// of 40 that is 40 × 72 or 72 × 40. The old centre is kept so the node turns in place, and
        /// then ports and label are placed against the new bounds.
        /// </summary>
        public override void SetNodeDirection()
        {
            PointF c = this[0].Center;
            switch (nodeDirection)
            {
                case PositionKind.Bottom:
                case PositionKind.Top:
                    myRectangle.Width = KosimNode.myStdSize;
                    myRectangle.Height = KosimNode.myStdSize * faktorPlus;
                    myRectangle.Center = c;

                    break;
                case PositionKind.Left:
                case PositionKind.Right:
                    myRectangle.Width = KosimNode.myStdSize * faktorPlus;
                    myRectangle.Height = KosimNode.myStdSize;
                    myRectangle.Center = c;
                    break;
                default: break;
            }
            SetPortPosition();
            SetLabelPosition();
        }

        /// <summary>
        /// Portposition.
        /// </summary>
        internal void SetPortPosition()
        {
            // A temporary rectangle with the node's bounds serves as the reference object
            // SetSpotLocation needs.
            GoRectangle rect = new GoRectangle();
            rect.Bounds = BoundingRect;

            if (!DrosselEntkoppeln)
            {
                myOutPort2.Visible = false;
                switch (nodeDirection)
                {
                    case PositionKind.Bottom:
                        myInPort.SetSpotLocation(GoObject.Middle, rect, GoObject.TopCenter);
                        myOutPort1.SetSpotLocation(GoObject.Middle, rect, GoObject.BottomCenter);
                        break;
                    case PositionKind.Left:
                        myInPort.SetSpotLocation(GoObject.Middle, rect, GoObject.RightCenter);
                        myOutPort1.SetSpotLocation(GoObject.Middle, rect, GoObject.LeftCenter);
                        break;
                    case PositionKind.Right:
                        myInPort.SetSpotLocation(GoObject.Middle, rect, GoObject.LeftCenter);
                        myOutPort1.SetSpotLocation(GoObject.Middle, rect, GoObject.RightCenter);
                        break;
                    case PositionKind.Top:
                        myInPort.SetSpotLocation(GoObject.Middle, rect, GoObject.BottomCenter);
                        myOutPort1.SetSpotLocation(GoObject.Middle, rect, GoObject.TopCenter);
                        break;
                    default: break;
                }
            }
            else
            {
                myOutPort2.Visible = true;
                switch (nodeDirection)
                {
                    case PositionKind.Bottom:
                        myInPort.SetSpotLocation(GoObject.Middle, rect, GoObject.TopCenter);
                        myOutPort1.SetSpotLocation(GoObject.Middle, rect, GoObject.BottomLeft);
                        myOutPort2.SetSpotLocation(GoObject.Middle, rect, GoObject.BottomRight);
                        break;
                    case PositionKind.Left:
                        myInPort.SetSpotLocation(GoObject.Middle, rect, GoObject.RightCenter);
                        myOutPort1.SetSpotLocation(GoObject.Middle, rect, GoObject.TopLeft);
                        myOutPort2.SetSpotLocation(GoObject.Middle, rect, GoObject.BottomLeft);
                        break;
                    case PositionKind.Right:
                        myInPort.SetSpotLocation(GoObject.Middle, rect, GoObject.LeftCenter);
                        myOutPort1.SetSpotLocation(GoObject.Middle, rect, GoObject.BottomRight);
                        myOutPort2.SetSpotLocation(GoObject.Middle, rect, GoObject.TopRight);
                        break;
                    case PositionKind.Top:
                        myInPort.SetSpotLocation(GoObject.Middle, rect, GoObject.BottomCenter);
                        myOutPort1.SetSpotLocation(GoObject.Middle, rect, GoObject.TopRight);
                        myOutPort2.SetSpotLocation(GoObject.Middle, rect, GoObject.TopLeft);
                        break;
                    default: break;
                }
            }
            SetPortPositionUeberlauf();
        }

        /// <summary>
        /// The overflow is attached to the side of the inner square across the flow axis, and Left
        /// or Right picks which of the two sides. For example, direction Bottom with Left gives the
        /// square's RightCenter. If the side is neither Left nor Right, portPokal keeps its initial
        /// value.
        /// </summary>
        private void SetPortPositionUeberlauf()
        {
            GoRectangle rectOuter = new GoRectangle();
            rectOuter.Bounds = this.BoundingRect;
            // The square is rebuilt first so that it is centred on the rectangle's current bounds
            // after any direction change.
            myInnerSmallerSquare = InnerSmallerSquare();

            int portPokal=0;
            myOutPortUeberlauf.Visible = true;
            switch (myOutPortUeberlaufPosition)
            {
                case PositionKind.Left: // beim Knoten ist Überlauf links ("Sektkelch")
                    switch (nodeDirection)
                    {
                        case PositionKind.Bottom:
                            portPokal = RightCenter;
                            break;
                        case PositionKind.Left:
                            portPokal = BottomCenter;
                            break;
                        case PositionKind.Right:
                            portPokal = TopCenter;
                            break;
                        case PositionKind.Top:
                            portPokal = LeftCenter;
                            break;
                        default: break;
                    }
                    break;
                case PositionKind.Right: // beim Knoten ist Überlauf rechts ("Rührschüssel")
                    switch (nodeDirection)
                    {
                        case PositionKind.Bottom:
                            portPokal = LeftCenter;
                            break;
                        case PositionKind.Left:
                            portPokal = TopCenter;
                            break;
                        case PositionKind.Right:
                            portPokal = BottomCenter;
                            break;
                        case PositionKind.Top:
                            portPokal = RightCenter;                       
                            break;
                        default: break;
                    }
                    break;
                default:
                    break;
            }
            myOutPortUeberlauf.SetSpotLocation(GoObject.Middle, myInnerSmallerSquare, portPokal);
        }


        /// <summary>
        /// Places the label just outside the node on the chosen side. For Top and Bottom it aligns
        /// with the node's left edge, and for Left and Right it is centred vertically.
        /// </summary>
        public override void SetLabelPosition()
        {
            GoRectangle rect = new GoRectangle();
            rect.Bounds = this.BoundingRect;
            switch (labelPosition)
            {
                case PositionKind.Bottom:
                    myLabel.SetSpotLocation(GoObject.TopLeft, rect, GoObject.BottomLeft);
                    break;
                case PositionKind.Left:
                    myLabel.SetSpotLocation(GoObject.RightCenter, rect, GoObject.LeftCenter);
                    break;
                case PositionKind.Right:
                    myLabel.SetSpotLocation(GoObject.LeftCenter, rect, GoObject.RightCenter);
                    break;
                case PositionKind.Top:
                    myLabel.SetSpotLocation(GoObject.BottomLeft, rect, GoObject.TopLeft);
                    break;
                default: break;
            }
        }


        /// <summary>
        /// Ändert die Ansicht des Rectangle je nach Modus.
        /// </summary>
        public override void ChangeView()
        {
            ChangeViewSelectable();
            if (myRectangle != null)
                myRectangle.Pen = ChangeViewPen();
        }

        /// <summary>
        /// The node can be selected only in the NachweisLangzeitsimulation and Systemoptimierung
        /// modes. Because Initialize calls ChangeView after setting Selectable to true, this result
        /// wins.
        /// </summary>
        protected override void ChangeViewSelectable()
        {
            switch (KosimProject.modus)
            {
                case ModusKind.NachweisLangzeitsimulation:
                    Selectable = true;
                    break;
                case ModusKind.Systemoptimierung:
                    Selectable = true;
                    break;
                default:
                    Selectable = false;
                    break;
            }
        }

        /// <summary>
        /// Paint Methode
        /// </summary>
        /// <param name="g"></param>
        public override void Paint(Graphics g, GoView view)
        {
            SetGraphicsPath();
            pen = ChangeViewPen();
            g.DrawPath(pen, myPath);
            base.Paint(g, view);
        }

        private GraphicsPath GetPath(SizeF offset)
        {
            // Returns the shared path as it is; the offset is not applied.
            return myPath;
        }

        /// <summary>
        /// Frees the path's resources and clears the field, after which SetGraphicsPath creates a
        /// new path on the next paint.
        /// </summary>
        private void ResetPath()
        {
            if (myPath != null)
            {
                myPath.Dispose();
                myPath = null;
            }

        }
        #endregion activate and protected

        #region Properties
        public GoRectangle Rectangle
        {
            get
            {
                return myRectangle;
            }
        }
        /// <summary>
        /// Bounds of child 0, the outer rectangle, excluding the label and ports. Ports, label
        /// placement and the selection handle all measure against it.
        /// </summary>
        public RectangleF BoundingRect
        {
            get
            {
                return ((GoRectangle)this[0]).Bounds;
            }
        }
        #endregion Properties

    }
}

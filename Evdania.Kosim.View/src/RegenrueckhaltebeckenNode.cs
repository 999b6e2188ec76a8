/*
 * Draws one network element in a Northwoods Go diagram as a rectangle with an inflow port, two
 * outflow ports and an overflow port, and keeps it in step with its inventory row, whose id is
 * held in UserFlags. Initialize builds the child objects, adding the rectangle before the label
 * and ports, then reads stored location and orientation for positive ids and lays out rectangle,
 * ports and label. Connecting or clearing an outflow port writes the target id into the row's
 * IDZiel, IDZiel2 or IDUeberlauf field, and for the two Ablauf ports also calls AbflussSystem.
 * Bounds changes and overflow-side menu choices save layout through
 * KosimSystemScreen.SetElevationData. The outline pen depends on the project mode and on whether
 * both this node's Rueckstau flag and the project-wide static setting are on. Copying creates a
 * new row, rebinds the field references to the copied children and reloads layout for the new id.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;

namespace Evdania.Kosim.View
{
    [Serializable]
    public class RegenrueckhaltebeckenNode : KosimNode
    {
        /// <summary>
        /// faktorPlus and faktorMinus scale myStdSize. They are static, so every instance shares
        /// them. With myStdSize 20, RectangleSize gives an initial 36 by 18, while SetNodeDirection
        /// later uses 36 along the flow axis and a plain 20 across it.
        /// </summary>
        private static float faktorPlus = 1.8f;
        private static float faktorMinus = 0.9f;

        /// <summary>
        /// GraphicsPath is not serializable, so the path is left out of serialization, and
        /// SetGraphicsPath recreates it when it is null.
        /// </summary>
        [NonSerialized]
        private GraphicsPath myPath = new GraphicsPath();

        public RegenrueckhaltebeckenNodeInfo nodeInfo;
        protected GoRectangle myRectangle;

        /// <summary>
        /// These squares are not added as children; they are geometry only. myInnerSmallerSquare is
        /// the reference rectangle on which SetPortPositionUeberlauf places the overflow port, and
        /// both are rebuilt around myRectangle's center before use.
        /// </summary>
        protected GoRectangle myInnerSmallerSquare;
        protected GoRectangle myInnerGreaterSquare;

        protected PointF Z1;
        protected PointF B;
        protected PointF Q;
        protected PointF C;

        /// <summary>
        /// All four ports are children of the node. CopyObject reassigns these fields in the copy
        /// by each port's Input flag and by the order the outflow ports appear in.
        /// </summary>
        protected RegenrueckhaltebeckenNodePort myInPort;
        protected RegenrueckhaltebeckenNodePort myOutPort1;      // depends on Inport position
        protected RegenrueckhaltebeckenNodePort myOutPort2;
        protected RegenrueckhaltebeckenNodePort myOutPortUeberlauf;

        /// <summary>
        /// The side of the overflow port relative to the flow direction, not an absolute side.
        /// SetCheckUeberlauf and SetPortPositionUeberlauf distinguish only Left and Right. It is
        /// stored and read through the portOrientUe1 slot of the layout data.
        /// </summary>
        protected PositionKind myOutPortUeberlaufPosition = PositionKind.Left;

        protected int numPorts;
        /// <summary>
        /// These are dashed variants of the base mode pens. ChangeViewPen returns one of them
        /// instead of the solid pen only when Rueckstau and the project's static setting are both
        /// true.
        /// </summary>
        protected Pen nachweisRueckstauPen;
        protected Pen bemessungRueckstauPen;
        protected Pen fzbRueckstauPen;
        protected Pen systemoptimierungRueckstauPen;

        protected bool horizontal = true;

        /// <summary>
        /// The backing field for Rueckstau. It is written only through the property, so every
        /// change also refreshes the view.
        /// </summary>
        private bool bRueckstau;

        /// <summary>
        /// Passes id 0, so Initialize skips the stored-layout branch and uses the resource string
        /// "RegenrueckhaltebeckenKurz" as the label text.
        /// </summary>
        public RegenrueckhaltebeckenNode()
        {
            Initialize(0, MainForm.Rm.GetString("RegenrueckhaltebeckenKurz"));
        }

        /// <summary>
        /// Takes the label text from the inventory for this id. The path, overflow side and
        /// orientation flag are reset here before Initialize runs.
        /// </summary>
        public RegenrueckhaltebeckenNode (int id)
        {
            myPath = new GraphicsPath();
            myOutPortUeberlaufPosition = PositionKind.Left;
            horizontal = true;
            Initialize(id, Regenrueckhaltebecken.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }

        /// <summary>
        /// Copies the row's three target ids into targetInfo after Initialize. This needs
        /// targetInfo to already hold three entries in the layout InitTargetInfo builds: 0 is
        /// Ablauf1, 1 is Ablauf2 and 2 is Ueberlauf.
        /// </summary>
        public RegenrueckhaltebeckenNode(KosimInventory.RegenrueckhaltebeckenRow row)
        {
            Initialize(row.id, row.Bezeichnung);
            targetInfo[0].id = row.IDZiel;
            targetInfo[1].id = row.IDZiel2;
            targetInfo[2].id = row.IDUeberlauf;
        }


        /// <summary>
        /// These factory methods do nothing beyond calling the matching constructor.
        /// </summary>
        public static RegenrueckhaltebeckenNode Create()
        {
            RegenrueckhaltebeckenNode n = new RegenrueckhaltebeckenNode();
            return n;
        }


        public static RegenrueckhaltebeckenNode Create(int id)
        {
            RegenrueckhaltebeckenNode n = new RegenrueckhaltebeckenNode(id);
            return n;
        }

        public static RegenrueckhaltebeckenNode Create(KosimInventory.RegenrueckhaltebeckenRow row)
        {
            RegenrueckhaltebeckenNode n = new RegenrueckhaltebeckenNode(row);
            return n;
        }

        /// <summary>
        /// Gives the node a wide, flat start size: faktorPlus times myStdSize wide and faktorMinus
        /// times myStdSize high.
        /// </summary>
        private SizeF RectangleSize()
        {
            return new SizeF(myStdSize * faktorPlus, myStdSize * faktorMinus);
        }

        /// <summary>
        /// Both inner-square sizes are the same myStdSize square. InnerGreaterSquare, not this
        /// size, gives the larger square its extra length.
        /// </summary>
        private SizeF InnerSmallerSquareSize()
        {
            return new SizeF(myStdSize, myStdSize);
        }

        private SizeF InnerGreaterSquareSize()
        {
            return new SizeF(myStdSize, myStdSize);
        }

        /// <summary>
        /// The setter calls ChangeView, which resets Selectable for the current mode as well as the
        /// pen. Initialize sets this before myRectangle exists, and ChangeView's null check covers
        /// that case.
        /// </summary>
        public bool Rueckstau
        {
            get
            {
                return bRueckstau;
            }

            set
            {
                bRueckstau = value;
                ChangeView();
            }
        }

        /// <summary>
        /// SetPortPosition reads this to choose between one visible outflow port and two. Changing
        /// it does not move the ports until SetPortPosition runs again.
        /// </summary>
        public bool DrosselEntkoppeln
        {
            get;
            set;
        }

        /// <summary>
        /// Copies the rectangle's bounds, shrinks them to myStdSize square, then re-centers,
        /// because changing Width and Height keeps the top-left corner. For example, a 36 by 20
        /// rectangle at (0,0) has center (18,10), so with myStdSize 20 the square ends up at
        /// (8,0,20,20).
        /// </summary>
        private GoRectangle InnerSmallerSquare()
        {
            PointF c = myRectangle.Center;
            GoRectangle ret = new GoRectangle();
            ret.Bounds = myRectangle.Bounds;
            ret.Width = myStdSize;
            ret.Height = myStdSize;
            ret.Center = c;
            return ret;
        }

        /// <summary>
        /// Only the dimension along the flow axis grows to 1.5 times myStdSize, and the other keeps
        /// the rectangle's size. For example, with myStdSize 20 and direction Left, a 36 by 20
        /// rectangle yields a 30 by 20 box on the same center.
        /// </summary>
        private GoRectangle InnerGreaterSquare()
        {
            PointF c = myRectangle.Center;
            GoRectangle ret = new GoRectangle();
            ret.Bounds = myRectangle.Bounds;
            if (nodeDirection == PositionKind.Left || nodeDirection == PositionKind.Right)
            {
                ret.Width = myStdSize + myStdSize / 2f; 
            }
            if (nodeDirection == PositionKind.Top || nodeDirection == PositionKind.Bottom)
            {
                ret.Height = myStdSize + myStdSize / 2f; 
            }
            ret.Center = c;
            return ret;
        }

        #region Initialization
        /// <summary>
        /// bInInitialize stops Changed from writing layout data while setup moves and resizes the
        /// node. It is cleared only at the very end.
        /// </summary>
        public void Initialize(int id, string bezeichnung)
        {
            bInInitialize = true;
            horizontal = true;
            numPorts = 1;
            if (numPorts <= 0)
                numPorts = 1;

            // The row flags are read only when an inventory manager exists and the row is found.
            // Otherwise Rueckstau and DrosselEntkoppeln keep their default false.
            if (KosimProject.inventoryManager != null)
            {
                KosimInventory.RegenrueckhaltebeckenRow row = Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager, id);
                if (row != null)
                {
                    Rueckstau = row.Rueckstaugefaehrdet;
                    DrosselEntkoppeln = row.DrosselEntkoppeln;
                }
            }

            // This starting pen is only provisional; ChangeView near the end replaces the
            // rectangle's pen according to the mode.
            pen = nachweisPen;

            systemoptimierungPen.Color = Color.Black;

            nachweisRueckstauPen = new Pen(Color.Black);
            nachweisRueckstauPen.DashStyle = DashStyle.Dash;

            bemessungRueckstauPen = new Pen(Color.LightGray);
            bemessungRueckstauPen.DashStyle = DashStyle.Dash;

            fzbRueckstauPen = new Pen(Color.LightGray);
            fzbRueckstauPen.DashStyle = DashStyle.Dash;

            systemoptimierungRueckstauPen = new Pen(Color.Black);
            systemoptimierungRueckstauPen.DashStyle = DashStyle.Dash;


            this.Selectable = true;
            this.Movable = true;
            this.Resizable = false;
            // The node size must be set before CreateRectangle, which copies this.Size and
            // this.Bounds into the outline rectangle.
            this.Size = RectangleSize();
            UserFlags = id;

            myRectangle = CreateRectangle();
            myInnerSmallerSquare = CreateInnerSmallerSquare();
            myInnerGreaterSquare = CreateInnerGreaterSquare();
            myLabel = CreateLabel(true, bezeichnung);
            myInPort = CreatePort(RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Zufluss);          //erstellen neuer InPort
            myOutPort1 = CreatePort(RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ablauf1);        //erstellen Ausgangsport 1 
            myOutPort2 = CreatePort(RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ablauf2);        //erstellen Ausgangsport 2 
            myOutPortUeberlauf = CreatePort(RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ueberlauf);//erstellen Ueberlaufausgangsport 3
            
            // The rectangle is added before the label and ports; SetNodeDirection and BoundingRect
            // read this[0] as a GoRectangle.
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

            // Only positive ids have stored layout. GetElevationData fills the base fields loc,
            // nodeOrient, labelOrient, portOrientUe1, portOrientUe2, fontSize and labelTypeA, and
            // the integer values are cast back to enums below.
            if (id > 0)
            {
                // DB-Zugriff für Koordinaten
                KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2, ref fontSize, ref labelTypeA);

                nodeDirection = (PositionKind)nodeOrient;
                labelPosition = (PositionKind)labelOrient;
                labelType = (LabelKind)labelTypeA;
                myOutPortUeberlaufPosition = (PositionKind)portOrientUe1;

                // SetLabel fills the text first, so positioning works with the final label size.
                // SetNodeDirection reshapes the rectangle around its center, and Location comes
                // last so the laid-out group moves as a whole to the stored point.
                SetLabel();
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
                Location = loc;
            }
            else
            {
                // New nodes keep the base class's default nodeDirection and labelPosition and stay
                // where the rectangle was created.
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
            }

            // The pen and selectability are applied only here, once myRectangle exists. This also
            // overrides the Selectable = true set above for modes that do not allow selection.
            ChangeView();

            ToolTipText = MainForm.Rm.GetString("RegenrueckhaltebeckenLang");

            bInInitialize = false;
        }
        #endregion

        #region "Create..."
        /// <summary>
        /// Takes the node's current size and bounds. The rectangle is neither selectable nor
        /// movable, so mouse actions go to the node itself.
        /// </summary>
        protected GoRectangle CreateRectangle()
        {
            GoRectangle rectangle = new GoRectangle();
            rectangle.Size = this.Size;
            rectangle.Bounds = this.Bounds;
            rectangle.Selectable = false;
            rectangle.Movable = false;
            rectangle.Pen = pen;
            return rectangle;
        }

        /// <summary>
        /// With a null pen the square has no outline of its own, and it is centered on the node's
        /// current center.
        /// </summary>
        protected GoRectangle CreateInnerSmallerSquare()
        {
            GoRectangle rectangle = new GoRectangle();
            rectangle.Size = InnerSmallerSquareSize();
            rectangle.Center = Center;
            rectangle.Selectable = false;
            rectangle.Movable = false;
            rectangle.Pen = null;
            return rectangle;
        }

        /// <summary>
        /// Built the same way as the smaller square. Its elongated shape comes only later, from
        /// InnerGreaterSquare.
        /// </summary>
        protected GoRectangle CreateInnerGreaterSquare()
        {
            GoRectangle rectangle = new GoRectangle();
            rectangle.Size = InnerGreaterSquareSize();
            rectangle.Center = Center;
            rectangle.Selectable = false;
            rectangle.Movable = false;
            rectangle.Pen = null;
            return rectangle;
        }



        /// <summary>
        /// Returns null when name is null, and Initialize then skips adding a label. The label is
        /// not selectable or editable, wraps across several lines and uses font size 9.
        /// </summary>
        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            KosimNodeLabel label = null;
            if (name != null)
            {
                label = new KosimNodeLabel();
                label.Text = name;
                label.Selectable = false;
                if (top)
                {
                    label.Alignment = GoObject.BottomCenter;
                }
                else
                {
                    label.Alignment = GoObject.TopCenter;
                }
                label.Alignment = GoObject.LeftCenter;
                label.Editable = false;
                label.Wrapping = true;
                label.Multiline = true;
                label.FontSize = 9;
            }
            return label;
        }

        /// <summary>
        /// The selection handle covers BoundingRect, meaning the first child rectangle only, so the
        /// label and the ports fall outside it.
        /// </summary>
        public override IGoHandle CreateBoundingHandle()
        {
            GoHandle handle = new GoHandle();
            handle.Bounds = BoundingRect;
            return handle;
        }

        /// <summary>
        /// The Zufluss port accepts only incoming links (IsValidTo). Every other kind accepts only
        /// outgoing links (IsValidFrom). CopyObject relies on Input to tell the inflow port from
        /// the outflow ports.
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
        /// Builds an input-only port configured like CreatePort's Zufluss branch, but leaves
        /// PortType at its default.
        /// </summary>
        protected RegenrueckhaltebeckenNodePort InPort(bool input)
        {
            RegenrueckhaltebeckenNodePort port = new RegenrueckhaltebeckenNodePort();
            port.IsValidFrom = false;
            port.IsValidTo = true;
            port.Input = true;
            return port;
        }
        #endregion

        #region Connect

        /// <summary>
        /// Finds FromPort among this node's ports and records target id on the node's inventory row
        /// by port kind. Ablauf1 sets IDZiel and targetInfo[0] and calls AbflussSystem.Connect.
        /// Ablauf2 sets IDZiel2 and targetInfo[1] and calls Connect2. Ueberlauf updates only
        /// IDUeberlauf and targetInfo[2]. A Zufluss port records nothing.
        /// </summary>
        public override void Connect(int id, IGoPort FromPort)
        {
            foreach (GoPort myPort in Ports)
            {
                RegenrueckhaltebeckenNodePort port = myPort as RegenrueckhaltebeckenNodePort;
                if (port.Equals(FromPort))
                {
                    KosimInventory.RegenrueckhaltebeckenRow row = Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager, UserFlags);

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
        /// Maps a PortKind to this node's port object. Kinds not listed leave the caller's port
        /// reference unchanged.
        /// </summary>
        public override void Connect(PortKind typePort, ref IGoPort port)
        {
            switch (typePort)
            {
                case PortKind.Zulauf:
                    port = myInPort;
                    break;
                case PortKind.Ablauf1:
                    port = myOutPort1;
                    break;
                case PortKind.Ablauf2:
                    port = myOutPort2;
                    break;
                case PortKind.Ueberlauf:
                    port = myOutPortUeberlauf;
                    break;
            }
        }

        /// <summary>
        /// Resets the matching row field to 0. Both Ablauf ports call AbflussSystem.Disconnect with
        /// the same node id, while the overflow port only clears its row field. The targetInfo
        /// entries are left as they are, and nothing happens when the row is not found.
        /// </summary>
        public override void ClearTargetInfo(ref IGoPort FromPort)
        {
            KosimInventory.RegenrueckhaltebeckenRow row = Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager,
                                                                                                              UserFlags);
            if (row != null)
            {
                RegenrueckhaltebeckenNodePort port = FromPort as RegenrueckhaltebeckenNodePort;
                if (port.PortType == RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ablauf1)
                {
                    row.IDZiel = 0;
                    AbflussSystem.Disconnect(UserFlags);
                }
                else if (port.PortType == RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ablauf2)
                {
                    row.IDZiel2 = 0;
                    AbflussSystem.Disconnect(UserFlags);
                }
                else if (port.PortType == RegenrueckhaltebeckenNodePort.RegenrueckhaltebeckenNodePortKind.Ueberlauf)
                {
                    row.IDUeberlauf = 0;
                }
            }
        }

        /// <summary>
        /// Fixes the three slots and their meaning, which the row constructor and Connect index
        /// directly: 0 is Ablauf1, 1 is Ablauf2 and 2 is Ueberlauf. Every id starts at 0.
        /// </summary>
        public override void InitTargetInfo()
        {
            sizeTargetInfo = 3;
            targetInfo = new TargetInfo[sizeTargetInfo];
            targetInfo[0] = new TargetInfo();
            targetInfo[0].id = 0;
            targetInfo[0].portType = PortKind.Ablauf1;
            targetInfo[1] = new TargetInfo();
            targetInfo[1].id = 0;
            targetInfo[1].portType = PortKind.Ablauf2;
            targetInfo[2] = new TargetInfo();
            targetInfo[2].id = 0;
            targetInfo[2].portType = PortKind.Ueberlauf;
        }

        /// <summary>
        /// Fills the caller's array, which shadows the field of the same name and must have at
        /// least three non-null entries. The values come fresh from the inventory row, not from the
        /// cached field.
        /// </summary>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            KosimInventory.RegenrueckhaltebeckenRow row = Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager,
                                                                                                              UserFlags);

            targetInfo[0].id = row.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf1;
            targetInfo[1].id = row.IDZiel2;
            targetInfo[1].portType = PortKind.Ablauf2;
            targetInfo[2].id = row.IDUeberlauf;
            targetInfo[2].portType = PortKind.Ueberlauf;
        }

        #endregion

        #region Ueberlaufzipfel im Knoten einsetzen
        /// <summary>
        /// Any position other than Left checks the Right menu item, matching how the two overflow
        /// options are offered.
        /// </summary>
        protected override void SetCheckUeberlauf()
        {
            menuUeberlaufLeft.Checked = false;
            menuUeberlaufRight.Checked = false;
            switch (myOutPortUeberlaufPosition)
            {
                case PositionKind.Left:
                    menuUeberlaufLeft.Checked = true;
                    break;
                default:					//Right
                    menuUeberlaufRight.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Moves the overflow port, then saves the whole layout with 0 in the second
        /// port-orientation slot. Views are refreshed only when the menu item leads back to a view.
        /// </summary>
        protected override void SetUeberlaufLeftMenuItem_Click(object sender, EventArgs e)
        {
            myOutPortUeberlaufPosition = PositionKind.Left;
            SetPortPosition();
            GoView view = GoContextMenu.FindView(sender as MenuItem);
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, 
                                                UserFlags, 
                                                Location, 
                                                (int)nodeDirection, 
                                                (int)labelPosition, 
                                                (int)myOutPortUeberlaufPosition, 
                                                0,
                                                myLabel.FontSize,
                                                (int)labelType);

            if (view != null)
            {
                view.Document.UpdateViews();
            }
        }

        /// <summary>
        /// Mirrors the left handler. Here the view is looked up after saving, which changes nothing
        /// in the result.
        /// </summary>
        protected override void SetUeberlaufRightMenuItem_Click(object sender, EventArgs e)
        {
            myOutPortUeberlaufPosition = PositionKind.Right;
            SetPortPosition();
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, 
                                                UserFlags, 
                                                Location, 
                                                (int)nodeDirection, 
                                                (int)labelPosition, 
                                                (int)myOutPortUeberlaufPosition, 
                                                0,
                                                myLabel.FontSize,
                                                (int)labelType);
            GoView view = GoContextMenu.FindView(sender as MenuItem);
            if (view != null)
            {
                view.Document.UpdateViews();
            }
        }

        #endregion


        #region Change
        /// <summary>
        /// Persists layout only for bounds changes outside Initialize, with an inventory manager
        /// present and a nonzero id. So dragging a saved node stores its new location, while a node
        /// built with id 0 saves nothing.
        /// </summary>
        public override void Changed(int subhint, int oldInt, object oldVal, RectangleF oldRect, int newInt, object newVal, RectangleF newRect)
        {
            base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
            if (subhint == GoObject.ChangedBounds && !bInInitialize)
            {
                if (KosimProject.inventoryManager != null && UserFlags != 0)
                {
                    KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, 
                                                        UserFlags, 
                                                        Location, 
                                                        (int)nodeDirection, 
                                                        (int)labelPosition, 
                                                        (int)myOutPortUeberlaufPosition, 
                                                        0, 
                                                        myLabel.FontSize,
                                                        (int)labelType);
                }
            }
        }
        #endregion

        #region Copying
        /// <summary>
        /// The base copy shares no inventory row, so a new row is created and its id goes into
        /// UserFlags. The field references still point at the original's children and are rebound
        /// by walking the copy. The first non-input port becomes out1, the second out2 and any
        /// later one the overflow port, which relies on children keeping the order Initialize added
        /// them in.
        /// </summary>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            RegenrueckhaltebeckenNode node = (RegenrueckhaltebeckenNode)base.CopyObject(env);
            int newId = Regenrueckhaltebecken.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
            node.UserFlags = newId;
            int ausgangscounter = 0;
            foreach (GoObject child in node)
            {
                if (child is KosimNodeLabel)
                {
                    KosimNodeLabel newLabel = (KosimNodeLabel)child;
                    node.myLabel = newLabel;
                }
                else if (child is RegenrueckhaltebeckenNodePort)
                {
                    RegenrueckhaltebeckenNodePort newPort = (RegenrueckhaltebeckenNodePort)child;
                    if (newPort.Input == true)
                    {
                        node.myInPort = newPort;
                        continue;
                    }
                    else if (ausgangscounter == 0)
                    {
                        node.myOutPort1 = newPort;
                        ausgangscounter++;
                    }
                    else if (ausgangscounter == 1)
                    {
                        node.myOutPort2 = newPort;
                        ausgangscounter++;
                    }
                    else
                        node.myOutPortUeberlauf = newPort;
                }
                else if (child is GoRectangle)
                {
                    GoRectangle rectangle = (GoRectangle)child;
                    node.myRectangle = rectangle;
                }
                
            }
            // neue Koordinaten aus der Zwischenablage in neuen Knoten schreiben
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, 
                                                newId, 
                                                ref loc, 
                                                ref nodeOrient, 
                                                ref labelOrient, 
                                                ref portOrientUe1,
                                                ref portOrientUe2,
                                                ref fontSize,
                                                ref labelTypeA);
            node.nodeDirection = (PositionKind)nodeOrient;
            node.labelPosition = (PositionKind)labelOrient;
            node.labelType = (LabelKind)labelTypeA;
            node.SetLabel();
            node.SetLabelPosition();
            return node;
        }

        #endregion

        /// <summary>
        /// Needs the inventory row for UserFlags to exist. FullLabel gives three lines: the name,
        /// the volume rounded to a whole number and the throttle rate with one or two decimals, for
        /// example 1234.6 and 12 become "1235" and "12.0". MinLabel shows only the name, and any
        /// other kind gives empty text.
        /// </summary>
        public override void SetLabel()
        {
            string labelText;

            KosimInventory.RegenrueckhaltebeckenRow row = Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager, UserFlags);
            if (labelType == LabelKind.FullLabel)
            {
                labelText = string.Format(" {0} \n {3} [m³]={1:0} \n {4} [{5}]={2:0.0#} \n", row.Bezeichnung, row.Volumen, row.DrosselleistungKonstantDrossel1, 
                                          MainForm.Rm.GetString("VolumenKurz"), MainForm.Rm.GetString("DrosselabflussKurz1"), MainForm.Rm.GetString("LiterProSekunde"));
            }
            else if (labelType == LabelKind.MinLabel)
            {
                labelText = string.Format(" {0} \n", row.Bezeichnung);
            }
            else
            {
                labelText = "";
            }
            myLabel.Text = labelText;
        }

        #region Revise Graphics
        /// <summary>
        /// Recreates the path when it is null, after deserialization or ResetPath, then clears it.
        /// It also rebuilds both inner squares from the rectangle's current bounds, so they follow
        /// moves and direction changes.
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

        /// <summary>
        /// Dashed pens require both the node's Rueckstau flag and the project-wide
        /// StatischerRueckstau setting, which is treated as false without an inventory manager.
        /// Bemessung, Systemoptimierung and NachweisFiktivesZentralbecken have their own pens, and
        /// every other mode uses the Nachweis pens. This runs on each Paint, so the inventory is
        /// queried on every repaint.
        /// </summary>
        protected override Pen ChangeViewPen()
        {
            bool statRueckstau = false;
            if (KosimProject.inventoryManager != null)
            {
                statRueckstau = Simulationsgrunddaten.StatischerRueckstau(ref KosimProject.inventoryManager);
            }
            switch (KosimProject.modus)
            {
                case ModusKind.Bemessung:
                    if (Rueckstau && statRueckstau)
                        return bemessungRueckstauPen;
                    else return bemessungPen;
                case ModusKind.Systemoptimierung:
                    if (Rueckstau && statRueckstau)
                        return systemoptimierungRueckstauPen;
                    else return systemoptimierungPen;
                case ModusKind.NachweisFiktivesZentralbecken:
                    if (Rueckstau && statRueckstau)
                        return fzbRueckstauPen;
                    else return fzbPen;
                default:
                    if (Rueckstau && statRueckstau)
                        return nachweisRueckstauPen;
                    else return nachweisPen;
            }
        }
        #endregion

        #region "Set..."

        #region Node Direction
        /// <summary>
        /// Keeps the center of the first child so the shape turns in place. Top and Bottom make it
        /// tall and Left and Right make it wide; with myStdSize 20 that is 20 by 36 or 36 by 20.
        /// Other values leave the rectangle unchanged, and ports and label are re-laid out in both
        /// cases.
        /// </summary>
        public override void SetNodeDirection()
        {
            GoRectangle rec1 = (GoRectangle) this[0];
            PointF c = rec1.Center;
            switch (nodeDirection)
            {
                case PositionKind.Top:
                case PositionKind.Bottom:
                    myRectangle.Width = myStdSize;
                    myRectangle.Height = myStdSize * faktorPlus; 
                    myRectangle.Center = c;
                    break;
                case PositionKind.Left:
                case PositionKind.Right:
                    myRectangle.Width = myStdSize * faktorPlus;
                    myRectangle.Height = myStdSize; 
                    myRectangle.Center = c;
                    break;
            }
            SetPortPosition();
            SetLabelPosition();
        }

        /// <summary>
        /// nodeDirection names the side the outflow leaves from, and the inflow sits on the
        /// opposite side. For example, Top puts the inflow at bottom center and Ablauf1 at top
        /// center. Without DrosselEntkoppeln the second outflow port is hidden and Ablauf1 sits
        /// centered. With it, the two outflows take the two corners of the outflow side.
        /// </summary>
        internal void SetPortPosition()
        {
            GoRectangle rec1 = new GoRectangle();
            rec1.Bounds = BoundingRect;

            if (!DrosselEntkoppeln)
            {
                this.myOutPort2.Visible = false;
                switch (nodeDirection)
	            {
		            case PositionKind.Top:
                        myInPort.SetSpotLocation(1, rec1, GoObject.BottomCenter);
                        myOutPort1.SetSpotLocation(1, rec1, GoObject.TopCenter);
                        break; 
                    case PositionKind.Left:
                        myInPort.SetSpotLocation(1, rec1, GoObject.RightCenter);
                        myOutPort1.SetSpotLocation(1, rec1, GoObject.LeftCenter);
                        break; 
                    case PositionKind.Right:
                        myInPort.SetSpotLocation(1, rec1, GoObject.LeftCenter);
                        myOutPort1.SetSpotLocation(1, rec1, GoObject.RightCenter);
                        break; 
                    case PositionKind.Bottom:
                        myInPort.SetSpotLocation(1, rec1, GoObject.TopCenter);
                        myOutPort1.SetSpotLocation(1, rec1, GoObject.BottomCenter);
                        break;
                }
                SetPortPositionUeberlauf();
                return;
            }

            this.myOutPort2.Visible = true;
            switch (nodeDirection)
            {
                case PositionKind.Top:
                    myInPort.SetSpotLocation(1, rec1, GoObject.BottomCenter);
                    myOutPort1.SetSpotLocation(1, rec1, GoObject.TopRight);
                    myOutPort2.SetSpotLocation(1, rec1, GoObject.TopLeft);
                    break;
                case PositionKind.Left:
                    myInPort.SetSpotLocation(1, rec1, GoObject.RightCenter);
                    myOutPort1.SetSpotLocation(1, rec1, GoObject.TopLeft);
                    myOutPort2.SetSpotLocation(1, rec1, GoObject.BottomLeft);
                    break;
                case PositionKind.Right:
                    myInPort.SetSpotLocation(1, rec1, GoObject.LeftCenter);
                    myOutPort1.SetSpotLocation(1, rec1, GoObject.BottomRight);
                    myOutPort2.SetSpotLocation(1, rec1, GoObject.TopRight);
                    break;
                case PositionKind.Bottom:
                    myInPort.SetSpotLocation(1, rec1, GoObject.TopCenter);
                    myOutPort1.SetSpotLocation(1, rec1, GoObject.BottomLeft);
                    myOutPort2.SetSpotLocation(1, rec1, GoObject.BottomRight);
                    break;
            }
            SetPortPositionUeberlauf();
        }

        /// <summary>
        /// Places the overflow port on the inner square, at a side across the flow axis, so it sits
        /// inside the rectangle rather than on its edge. Left and Right are relative to the flow;
        /// for example, with direction Top, Left gives the square's LeftCenter, while with
        /// direction Left it gives BottomCenter.
        /// </summary>
        private void SetPortPositionUeberlauf()
        {
            GoRectangle rec1 = new GoRectangle();
            rec1.Bounds = BoundingRect;

            // The square is rebuilt from the current rectangle first, because the node may have
            // been turned or moved since the last paint.
            myInnerSmallerSquare = InnerSmallerSquare();

            int i = 0;

            myOutPortUeberlauf.Visible = true;
            if (myOutPortUeberlaufPosition == PositionKind.Left)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        i = GoObject.LeftCenter;
                        break;
                    case PositionKind.Left:
                        i = GoObject.BottomCenter;
                        break;
                    case PositionKind.Right:
                        i = GoObject.TopCenter;
                        break;
                    case PositionKind.Bottom:
                        i = GoObject.RightCenter;
                        break;
                }
            }
            else if (myOutPortUeberlaufPosition == PositionKind.Right)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        i = GoObject.RightCenter;
                        break;
                    case PositionKind.Left:
                        i = GoObject.TopCenter;
                        break;
                    case PositionKind.Right:
                        i = GoObject.BottomCenter;
                        break;
                    case PositionKind.Bottom:
                        i = GoObject.LeftCenter;
                        break;
                }
            }

            myOutPortUeberlauf.SetSpotLocation(1, myInnerSmallerSquare, i);
        }

        /// <summary>
        /// Places the label just outside the rectangle on the chosen side by matching the label's
        /// opposite spot to the rectangle's spot. For example, Top puts the label's bottom-left at
        /// the rectangle's top-left, and Left puts its right-center at the rectangle's left-center.
        /// </summary>
        public override void SetLabelPosition()
        {
            GoRectangle rec1 = new GoRectangle();
            rec1.Bounds = BoundingRect;
            switch (labelPosition)
            {
                case PositionKind.Top:
                    myLabel.SetSpotLocation(GoObject.BottomLeft, rec1, GoObject.TopLeft);
                    break;
                case PositionKind.Left:
                    myLabel.SetSpotLocation(GoObject.RightCenter, rec1, GoObject.LeftCenter);
                    break;
                case PositionKind.Right:
                    myLabel.SetSpotLocation(GoObject.LeftCenter, rec1, GoObject.RightCenter);
                    break;
                case PositionKind.Bottom:
                    myLabel.SetSpotLocation(GoObject.TopLeft, rec1, GoObject.BottomLeft);
                    break;
            }
        }
        #endregion

        #endregion

        #region Change View - NORMALANSICHT
        /// <summary>
        /// The null check allows calls before Initialize has created the rectangle, as happens
        /// through the Rueckstau setter.
        /// </summary>
        public override void ChangeView()
        {
            ChangeViewSelectable();
            if (myRectangle != null)
            {
                myRectangle.Pen = ChangeViewPen();
            }
        }

        /// <summary>
        /// Only NachweisLangzeitsimulation and Systemoptimierung make the node selectable. In every
        /// other mode the user cannot select it.
        /// </summary>
        protected override void ChangeViewSelectable()
        {
            // für bestimmte Rechenvarianten sollen Knoten selectierbar sein (z.B. bei Systemoptimierung)
            switch (KosimProject.modus)
            {
                case ModusKind.NachweisLangzeitsimulation:
                    this.Selectable = true; //NodeBeschriftung aendern erlauben
                    break;
                case ModusKind.Systemoptimierung:
                    this.Selectable = true;
                    break;
                default:
                    this.Selectable = false;
                    break;
            }
        }
        #endregion

        #region Draw
        /// <summary>
        /// Refreshes the path and inner squares and recomputes the pen on every repaint, so a
        /// change of mode or static setting affects the pen used for myPath without calling
        /// ChangeView. The base then paints the children.
        /// </summary>
        public override void Paint(Graphics g, GoView view)
        {
            SetGraphicsPath();
            pen = ChangeViewPen();
            g.DrawPath(pen, myPath);
            base.Paint(g, view);
        }
        #endregion

        #region Path Creation
        /// <summary>
        /// Returns the node's own path object, not a copy, so a caller that changes it changes what
        /// Paint draws. The offset argument is not read.
        /// </summary>
        private GraphicsPath GetPath(SizeF offset)
        {
            GraphicsPath path = this.myPath;
            return path;
        }

        /// <summary>
        /// Disposes the path's native resources and leaves the field null, and SetGraphicsPath
        /// creates a new path on the next paint.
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

        #region Properties
        public RegenrueckhaltebeckenNodeInfo NodeInfo
        {
            get { return this.nodeInfo; }
        }

        public GoRectangle Rectangle
        {
            get { return this.myRectangle; }
        }

        /// <summary>
        /// The bounds of the first child only, so they exclude the label and ports. The cast throws
        /// if that child is not a GoRectangle. SetPortPosition, SetLabelPosition and
        /// CreateBoundingHandle all measure against it.
        /// </summary>
        public RectangleF BoundingRect
        {
            get{ GoRectangle r = (GoRectangle) this[0];
                RectangleF r2 = r.Bounds;
                return r2;
            }
        }
        #endregion
    }
}

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls;

using System.Text;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// Node representing a Mulde in the system plan.
    /// </summary>
    [Serializable]
	public class MuldeNode : KosimNode
	{
		#region constructors
        /// <summary>
        /// Constructs
        /// </summary>
		public MuldeNode()
		{
            // Id 0 marks an asset with no inventory record yet, so Initialize skips loading the
            // stored position and uses the defaults.
            Initialize(0, MainForm.Rm.GetString("Mulde"));
        }
        /// <summary>
        /// Constructs for existing inventory data.
        /// </summary>
        /// <param name="id">Indentifier of an existing inventory data</param>
        public MuldeNode(int id)
        {
            // The path is [NonSerialized], so each node builds its own here.
            this.myPath = new GraphicsPath();
            this.myOutPortUeberlaufPosition = PositionKind.Left;
            this.horizontal = true;

            // The label starts with the name stored in the inventory under this id.
            Initialize(id, Mulde.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }
        /// <summary>
        /// Constructs im Einleseassistent for existing inventory data (reading).
        /// </summary>
        /// <param name="row">Row containing all informations about the imported data</param>
        public MuldeNode(KosimInventory.MuldeRow row)
        {
            Initialize(row.id, row.Bezeichnung);
            // Slot 0 is the outflow target and slot 1 the overflow target, matching the layout set
            // in InitTargetInfo.
            targetInfo[0].id = row.IDZiel;  
            targetInfo[1].id = row.IDUeberlauf;      
        }
		#endregion

        #region static create methods
        /// <summary>
        /// Creates members for an empty inventory data with default values.
        /// </summary>
        public static MuldeNode Create()
        {
            MuldeNode newMulde = new MuldeNode();
            return newMulde;
        }
        /// <summary>
        /// Creates members for an existing inventory data with id.
        /// </summary>
        /// <param name="id">="Indentifier of an existing inventory data</param>
        /// <returns></returns>
        public static MuldeNode Create(int id)
        {
            MuldeNode newMulde = new MuldeNode(id);
            return newMulde;
        }
        /// <summary>
        /// Creates members for an existing inventory data with id.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static MuldeNode Create(KosimInventory.MuldeRow row)
        {
            MuldeNode newMulde = new MuldeNode(row);
            return newMulde;
        }
        #endregion

        #region member

        /// <summary>
        /// Container for all informations about the node.
        /// </summary>
        public MuldeNodeInfo nodeInfo;

        /// <summary>
        /// Graphics path used to draw the node.
        /// </summary>
        [NonSerialized]
        private GraphicsPath myPath = new GraphicsPath();

        /// <summary>
        /// Protected members.
        /// </summary>
        protected GoRectangle myRectangle;
        protected GoRectangle myInnerSmallerSquare;
        protected GoRectangle myInnerGreaterSquare;

        protected PointF Z;
        protected PointF B;
        protected PointF Q;
        protected PointF C;

        /// <summary> Der eingehende Port der Mulde</summary>
        protected MuldeNodePort myInPort;
        /// <summary> Der ausgehende Port der Mulde</summary>
        protected MuldeNodePort myOutPort;
        /// <summary> Der Überlaufport der Mulde</summary>
        protected MuldeNodePort myOutPortUeberlauf;

        /// <summary>
        /// Protectet globals
        /// </summary>
        protected PositionKind myOutPortUeberlaufPosition = PositionKind.Left;
        protected bool horizontal = true;

        protected int numPorts;

        #endregion

        #region private methods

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

        private GoRectangle InnerGreaterSquare()
        {
            PointF pt = myRectangle.Center;
            GoRectangle rectangle = new GoRectangle();
            rectangle.Bounds = myRectangle.Bounds;
            rectangle.Width = myStdSize;
            rectangle.Height = myStdSize;
            rectangle.Center = pt;
            return rectangle;
        }

        private GoRectangle InnerSmallerSquare()
        {
            PointF pt = myRectangle.Center;
            GoRectangle rectangle = new GoRectangle();
            rectangle.Bounds = myRectangle.Bounds;
            rectangle.Width = myStdSize / 2f;
            rectangle.Height = myStdSize / 2f;
            rectangle.Center = pt;
            return rectangle;
        }
        #endregion




		#region protected methods / virtual methods

        /// <summary>
        /// Basic method for node initializing.
        /// </summary>
        /// <param name="id">Indentifier of an existing inventory data</param>
        /// <param name="bezeichnung">Name of the object</param>
        public void Initialize(int id, string bezeichnung)
        {
            // While this is set, Changed does not write bounds changes back to the inventory. This
            // keeps the setup moves below from being saved.
            this.bInInitialize = true;

            this.horizontal = true;
            // Always 1 here, so the following guard never changes it.
            this.numPorts = 1;

            if (numPorts <= 0)
            {
                numPorts = 1;
            }

            this.pen = nachweisPen;
            this.Selectable = true;
            this.Movable = true;
            this.Resizable = false;
            // Set the size before creating the rectangle, because CreateRectangle copies this
            // node's Size and Bounds.
            this.Size = RectangleSize();

            // UserFlags holds the inventory id. Connect, SetLabel and the elevation calls all look
            // up the record with it, and 0 means no record.
            this.UserFlags = id;

            myRectangle = CreateRectangle();
            myInnerSmallerSquare = CreateInnerSmallerSquare();
            myInnerGreaterSquare = CreateInnerGreaterSquare();

            myLabel = CreateLabel(true, bezeichnung);
            myInPort = CreatePort(MuldeNodePort.MuldeNodePortKind.Zufluss);
            myOutPort = CreatePort(MuldeNodePort.MuldeNodePortKind.Abfluss);
            myOutPortUeberlauf = CreatePort(MuldeNodePort.MuldeNodePortKind.Ueberlauf);
            

            //----Background----
            this.Add(myRectangle);

            //----Label----
            if (myLabel != null)
            {
                this.Add(myLabel);
            }
            
            //----InPort----
            if (myInPort != null)
            {
                // The ports are added in the order inflow, outflow, overflow. CopyObject relies on
                // this order to tell the two output ports apart.
                this.Add(myInPort);
            }

            //----OutPut----
            if (myOutPort != null)
            {
                this.Add(myOutPort);
            }

            if (myOutPortUeberlauf != null)
            {
                this.Add(myOutPortUeberlauf);
            }

            //
            // check, if asset is new or alreay exists
            // only retrieve data if an indentifier was given
            // otherwise set the position to default
            //
            if (id > 0)
            {
                // Reads the stored location, orientations, font size and label type for this id
                // into the inherited fields.
                KosimSystemScreen.GetElevationData(ref  KosimProject.inventoryManager, id,
                                                    ref loc, ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2,
                                                    ref fontSize, ref labelTypeA);
                this.nodeDirection = (PositionKind)nodeOrient;
                this.labelPosition = (PositionKind)labelOrient;
                this.labelType = (LabelKind)labelTypeA;
                // Only the first overflow orientation is used. The second one is always written
                // back as 0.
                this.myOutPortUeberlaufPosition = (PositionKind)portOrientUe1;

                // The label text is built first, so its final size is known when SetLabelPosition
                // places it.
                SetLabel();
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
                // Location is applied last, after the children are arranged around the node's own
                // bounds.
                Location = loc;
            }
            else
            {
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
            }
            this.ToolTipText = MainForm.Rm.GetString("Mulde");
            // After this, bounds changes are written to the inventory again.
            this.bInInitialize = false;
        }

        /// <summary>
        /// Creates a GoRectangle to represent the
        /// body at the center of the node.
        /// </summary>
        /// <returns></returns>
        protected GoRectangle CreateRectangle()
        {
            GoRectangle rectangle = new GoRectangle();
            rectangle.Size = this.Size;
            rectangle.Bounds = this.Bounds;
            rectangle.Selectable = false;
            rectangle.Movable = false;
            rectangle.Pen = this.pen;
            return rectangle;
        }

        /// <summary>
        /// Creates a GoRectangle to represent the
        /// body at the center of the node.
        /// </summary>
        /// <returns></returns>
        protected GoRectangle CreateInnerSmallerSquare()
        {
            GoRectangle rectangle = new GoRectangle();
            rectangle.Size = InnerSmallerSquareSize();
            rectangle.Center = this.Center;
            rectangle.Selectable = false;
            rectangle.Movable = false;
            rectangle.Pen = null;
            return rectangle;
        }

        /// <summary>
        /// Creates a GoRectangle to represent the
        /// body at the center of the node.
        /// </summary>
        /// <returns></returns>
        protected GoRectangle CreateInnerGreaterSquare()
        {
            GoRectangle rectangle = new GoRectangle();
            rectangle.Size = InnerGreaterSquareSize();
            rectangle.Center = this.Center;
            rectangle.Selectable = false;
            rectangle.Movable = false;
            rectangle.Pen = null;
            return rectangle;
        }

        /// <summary>
        /// Creates a label for the Mulde and sets the label name.
        /// </summary>
        /// <param name="top">Indicator if label should be placed over the Mulde or below it</param>
        /// <param name="name">Text of the label</param>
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
                label.Alignment = GoObject.MiddleLeft;
                label.Editable = false;
                label.Wrapping = true;
                label.Multiline = true;
                label.FontSize = 9;
            }

            return label;
        }

        /// <summary>
        /// Creates a bounding handle for this link, which is
        /// a square handle that can be used for locating
        /// the node.
        /// </summary>
        /// <returns></returns>
        public override IGoHandle CreateBoundingHandle()
        {
            GoHandle boundHandle = new GoHandle();
            boundHandle.Bounds = this.BoundingRect;
            return boundHandle;
        }


        /// <summary>
        /// Creates a MuldeNodePort and 
        /// sets if this port receives input or dispenses output.
        /// </summary>
        /// <param name="type">MuldeNodePortKind</param>
        /// <returns>MuldeNodePort</returns>
        protected MuldeNodePort CreatePort(MuldeNodePort.MuldeNodePortKind type)
        {
            MuldeNodePort port = new MuldeNodePort();

            if (type == MuldeNodePort.MuldeNodePortKind.Zufluss)
            {
                port.Input = true;
                // An inflow port can only be the end of a link. Every other kind can only be its
                // start.
                port.IsValidFrom = false;
                port.IsValidTo = true;
            }
            else
            {
                port.Input = false;
                port.IsValidFrom = true;
                port.IsValidTo = false;
            }

            // Set after Input, so an overflow port ends up with the Diamond style.
            port.PortType = type;
            return port;
        }

        /// <summary>
        /// Creates a MuldeNodePort and 
        /// sets if this port receives input or dispenses output.
        /// </summary>
        /// <param name="input">Defines of this port receives input</param>
        /// <returns></returns>
        protected MuldeNodePort InPort(bool input)
        {

            MuldeNodePort port = new MuldeNodePort();
            port.IsValidFrom = false;
            port.IsValidTo = true;
            port.Input = true;
            return port;

        }

        /// <summary>
        /// Connects the machine nodes path with another node.
        /// </summary>
        /// <param name="id">Identfier of the other node</param>
        /// <param name="FromPort">Path of the Port, to connect</param>
        public override void Connect(int id, IGoPort FromPort)
        {
            GoPort outPortA;
            MuldeNodePort outPort;

            foreach (GoPort port in Ports)
            {
                outPortA = port;
                // The cast assumes every port of this node is a MuldeNodePort.
                outPort = (MuldeNodePort)outPortA;

                if (outPort.Equals(FromPort))
                {
                    KosimInventory.MuldeRow row = Mulde.Get(ref KosimProject.inventoryManager, UserFlags);
                    // An outflow link sets the row's target and also registers the connection in
                    // AbflussSystem. An overflow link only sets the row and slot 1.
                    if (outPort.PortType == MuldeNodePort.MuldeNodePortKind.Abfluss)
                    {
                        row.IDZiel = id;
                        targetInfo[0].id = id;
                        AbflussSystem.Connect(UserFlags, id);
                    }
                    //Falls es der Ueberlauf ist
                    else if (outPort.PortType == MuldeNodePort.MuldeNodePortKind.Ueberlauf)
                    {
                        row.IDUeberlauf = id;
                        targetInfo[1].id = id;
                    }
                }
            }

        }
        /// <summary>
        /// Get the active port of the specific type.
        /// </summary>
        /// <param name="typePort">Port type to get</param>
        /// <param name="port">The port</param>
        public override void Connect(PortKind typePort, ref IGoPort port)
        {
            switch (typePort)
            {
                case PortKind.Ablauf:
                    port = myOutPort;
                    break;
                case PortKind.Ueberlauf:
                    port = myOutPortUeberlauf;
                    break;
                case PortKind.Zulauf:
                    port = myInPort;
                    break;
            }
        }
        public override void ClearTargetInfo(ref IGoPort FromPort)
        {
            // find node in inventory
            KosimInventory.MuldeRow row = Mulde.Get(ref KosimProject.inventoryManager, UserFlags);
            // If no inventory row exists for UserFlags, nothing is cleared.
            if (row != null)
            {
                MuldeNodePort outPort = FromPort as MuldeNodePort;
                if (outPort.PortType == MuldeNodePort.MuldeNodePortKind.Abfluss)
                {
                    row.IDZiel = 0;
                    // Mirrors Connect: only the outflow link is also removed from AbflussSystem.
                    AbflussSystem.Disconnect(UserFlags);
                }
                //Falls es der Ueberlauf ist
                else if (outPort.PortType == MuldeNodePort.MuldeNodePortKind.Ueberlauf)
                {
                    row.IDUeberlauf = 0;
                }
            }
        }
        /// <summary>
        /// Initialize vector of target infos
        /// </summary>
        public override void InitTargetInfo()
        {
            // Two slots: 0 is the outflow (OUTPUT) and 1 is the overflow (UEBERLAUF). Both start
            // at 0, meaning unconnected.
            sizeTargetInfo = 2;
            targetInfo = new TargetInfo[sizeTargetInfo];
            targetInfo[0] = new TargetInfo();
            targetInfo[0].id = 0;
            targetInfo[0].portType = PortKind.Ablauf;

            targetInfo[1] = new TargetInfo();
            targetInfo[1].id = 0;
            targetInfo[1].portType = PortKind.Ueberlauf;
        }
        /// <summary>
        /// Gets target information
        /// </summary>
        /// <param name="targetInfo">Vector with all informations about this node.</param>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            KosimInventory.MuldeRow row = Mulde.Get(ref KosimProject.inventoryManager, UserFlags);

            targetInfo[0].id = row.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf;
            targetInfo[1].id = row.IDUeberlauf;
            targetInfo[1].portType = PortKind.Ueberlauf;
            targetInfo[2].id = 0;
            targetInfo[2].portType = PortKind.Zulauf;
            
        }

        /// <summary>
        /// Set the Checkstatus of the radiobuttons for the position of the overflow.
        /// </summary>
        protected override void SetCheckUeberlauf()
        {
            menuUeberlaufLeft.Checked = false;
            menuUeberlaufRight.Checked = false;

            // Any position other than LEFT_SIDE shows as right.
            switch (myOutPortUeberlaufPosition)
            {
                case PositionKind.Left:
                    menuUeberlaufLeft.Checked = true;
                    break;

                default:
                    menuUeberlaufRight.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Sets the position of the overflow left from the node.
        /// </summary>
        /// <param name="sender">Apparently not used, so often null</param>
        /// <param name="e">Apparently not used, so often null</param>
        protected override void SetUeberlaufLeftMenuItem_Click(object sender, EventArgs e)
        {
            this.myOutPortUeberlaufPosition = PositionKind.Left;
            SetPortPosition();
            GoView view = GoContextMenu.FindView(sender as MenuItem);
            // Saves the new overflow side together with the current location, orientations, font
            // size and label type, so nothing else stored is lost.
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location,
                                                (int)this.nodeDirection, (int)this.labelPosition, (int)myOutPortUeberlaufPosition, 0,
                                                myLabel.FontSize, (int)labelType);

            if (view != null)
                view.Document.UpdateViews();
        }
        /// <summary>
        /// Sets the position of the overflow right from the node.
        /// </summary>
        /// <param name="sender">Apparently not used, so often null</param>
        /// <param name="e">Apparently not used, so often null</param>
        protected override void SetUeberlaufRightMenuItem_Click(object sender, EventArgs e)
        {
            this.myOutPortUeberlaufPosition = PositionKind.Right;
            SetPortPosition();
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location,
                                                (int)this.nodeDirection, (int)this.labelPosition, (int)myOutPortUeberlaufPosition, 0,
                                                myLabel.FontSize, (int)labelType);
            GoView view = GoContextMenu.FindView(sender as MenuItem);

            if (view != null)
                view.Document.UpdateViews();
        }
        public override void Changed(int subhint, int oldInt, Object oldVal, RectangleF oldRect, int newInt, Object newVal, RectangleF newRect)
        {
            base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
            // Only bounds changes are saved. Other changes are ignored.
            if (subhint == GoObject.ChangedBounds)
            {
                if (this.bInInitialize)
                    return;
                
                if (KosimProject.inventoryManager == null)
                    return;

                // A node without an inventory record has nothing to save.
                if (UserFlags == 0)
                    return;

                KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location,
                                                    (int)this.nodeDirection, (int)this.labelPosition, (int)myOutPortUeberlaufPosition, 0,
                                                    myLabel.FontSize, (int)labelType);
            }
        }
        /// <summary>
        /// Overrides of common CopyObject-Method for implementing an own own copy behavior.
        /// The Mulde needs its own management and easier access.
        /// </summary>
        /// <param name="env">Actual copy dictionary</param>
        /// <returns>Copied GoObject</returns>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            MuldeNode newobj = (MuldeNode)base.CopyObject(env);
            // The copy gets a new inventory record of its own, so it never shares data with the
            // source node.
            int id = Mulde.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
            newobj.UserFlags = id;

            int UeberlaufCounter = 0;

            // The copied children are new objects, so the copy's member references are set again
            // from its own children. The first non-input port is taken as outflow and the second
            // as overflow, following the Add order in Initialize.
            foreach (GoObject obj in newobj)
            {
                if (obj is KosimNodeLabel)
                {
                    KosimNodeLabel label = (KosimNodeLabel)obj;
                    newobj.myLabel = label;
                }
                else if (obj is MuldeNodePort)
                {
                    MuldeNodePort port = (MuldeNodePort)obj;
                    if (port.Input)
                    {
                        newobj.myInPort = port;
                    }
                    else if (UeberlaufCounter == 0)
                    {
                        newobj.myOutPort = port;
                        UeberlaufCounter++;
                    }
                    else
                    {
                        newobj.myOutPortUeberlauf = port;
                        UeberlaufCounter++;
                    }
                }
                else if (obj is GoRectangle)
                {
                    GoRectangle rec = (GoRectangle)obj;
                    newobj.myRectangle = rec;
                }
            }

            // Reads the elevation data of the new record, not of the source.
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id,
                                                ref newobj.loc, ref newobj.nodeOrient, ref newobj.labelOrient, ref newobj.portOrientUe1, ref newobj.portOrientUe2,
                                                ref newobj.fontSize, ref newobj.labelTypeA);
            
            newobj.nodeDirection = (PositionKind)newobj.nodeOrient;
            newobj.labelType = (LabelKind)newobj.labelTypeA;
            newobj.labelPosition = (PositionKind)newobj.labelOrient;
                   
            // The label text is rebuilt from the new record, then placed.
            newobj.SetLabel();
            newobj.SetLabelPosition();

            return newobj;
        }
        
        /// <summary>
        /// Sets the Mulde label in dependency of the type of label.
        /// </summary>
        public override void SetLabel()
        {
            string type;
            KosimInventory.MuldeRow row = Mulde.Get(ref KosimProject.inventoryManager, UserFlags);
            if (labelType == LabelKind.FullLabel)
            {
                // Example: name "M1", volume 12.345 and kf 0.00025 give the lines "M1", "Vnutz
                // [m³]=12.3" and "KfWert [MeterProSekunde]=2.5E-4". Argument slots 3 to 5 hold the
                // resource texts.
                string format = " {0} \n {3} [m³]={1:0.0} \n {4} [{5}]={2:0.##E+0} \n";
                object[] aparameter = new object[6];
                aparameter[0] = row.Bezeichnung;
                aparameter[1] = row.NutzbaresMuldenvolumen;
                aparameter[2] = row.KfWert;

                aparameter[3] = MainForm.Rm.GetString("Vnutz");
                aparameter[4] = MainForm.Rm.GetString("KfWert");
                aparameter[5] = MainForm.Rm.GetString("MeterProSekunde");
                type = String.Format(format, aparameter);
            }
            else if (labelType == LabelKind.MinLabel)
            {
                type = String.Format(" {0} \n",
                    row.Bezeichnung);
            }
            else
            {
                // Any other label type shows an empty label.
                type = "";
            }
            this.myLabel.Text = type;
        }

        /// <summary>
        /// Sets the Graphics-Path.
        /// </summary>
        private void SetGraphicsPath()
        {
            // The path is rebuilt on every paint, so it always follows the node's current
            // position.
            if (myPath == null)
                myPath = new GraphicsPath();
            myPath.Reset();
            // With Alternate fill the small square and the four lines stay separate outlines.
            myPath.FillMode = FillMode.Alternate;
            myInnerSmallerSquare = InnerSmallerSquare();
            myInnerGreaterSquare = InnerGreaterSquare();

            // The inner square is half of myStdSize wide, centred on the body. Four lines join
            // each corner of the full-size square to the matching inner corner.
            myPath.AddRectangle(myInnerSmallerSquare.Bounds);
            //Streifen links
            myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Top,
                            myInnerSmallerSquare.Left, myInnerSmallerSquare.Top);
            // Each line is closed into its own figure so the next line does not join it.
            myPath.CloseFigure();
            
            myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom,
                            myInnerSmallerSquare.Left, myInnerSmallerSquare.Bottom);
            myPath.CloseFigure();
            
            //Streifen rechts
            myPath.AddLine(myInnerGreaterSquare.Right, myInnerGreaterSquare.Top,
                            myInnerSmallerSquare.Right, myInnerSmallerSquare.Top);
            myPath.CloseFigure();
            
            myPath.AddLine(myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom,
                            myInnerSmallerSquare.Right, myInnerSmallerSquare.Bottom);
            myPath.CloseFigure();
        }



        /// <summary>
        /// Sets the node direction.
        /// </summary>
        public override void SetNodeDirection()
        {
            SetPortPosition();
            SetLabelPosition();
        }

        /// <summary>
        /// Sets the position of the ports.
        /// </summary>
        private void SetPortPosition()
        {
            GoRectangle portRectangle = new GoRectangle();
            portRectangle.Bounds = this.BoundingRect;

            // The outflow sits on the side named by nodeDirection and the inflow on the opposite
            // side. For example, TOP_SIDE puts the outflow at the top centre and the inflow at the
            // bottom centre.
            switch (nodeDirection)
            {
                case PositionKind.Top:
                    myInPort.SetSpotLocation(GoObject.MiddleCenter, portRectangle, GoObject.BottomCenter);
                    myOutPort.SetSpotLocation(GoObject.MiddleCenter, portRectangle, GoObject.TopCenter);
                    break;
                case PositionKind.Left:
                    myInPort.SetSpotLocation(GoObject.MiddleCenter, portRectangle, GoObject.MiddleRight);
                    myOutPort.SetSpotLocation(GoObject.MiddleCenter, portRectangle, GoObject.MiddleLeft);
                    break;
                case PositionKind.Right:
                    myInPort.SetSpotLocation(GoObject.MiddleCenter, portRectangle, GoObject.MiddleLeft);
                    myOutPort.SetSpotLocation(GoObject.MiddleCenter, portRectangle, GoObject.MiddleRight);
                    break;
                case PositionKind.Bottom:
                    myInPort.SetSpotLocation(GoObject.MiddleCenter, portRectangle, GoObject.TopCenter);
                    myOutPort.SetSpotLocation(GoObject.MiddleCenter, portRectangle, GoObject.BottomCenter);
                    break;
            }

            SetPortPositionUeberlauf();
        }

        /// <summary>
        /// Sets the position of the overflow ports.
        /// </summary>
        private void SetPortPositionUeberlauf()
        {
            GoRectangle portRectangle = new GoRectangle();
            portRectangle.Bounds = this.BoundingRect;

            myInnerSmallerSquare = InnerSmallerSquare();

            // Stays 0 if the overflow position is neither LEFT_SIDE nor RIGHT_SIDE.
            int alignment = 0;
            if (myOutPortUeberlaufPosition == PositionKind.Left)
            {
                // Left and right are taken relative to the flow direction. With flow to the top,
                // the left overflow sits at the middle of the left side. With flow to the left, it
                // sits at the bottom.
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        alignment = GoObject.MiddleLeft;
                        break;
                    case PositionKind.Left:
                        alignment = GoObject.BottomCenter;
                        break;
                    case PositionKind.Right:
                        alignment = GoObject.TopCenter;
                        break;
                    case PositionKind.Bottom:
                        alignment = GoObject.MiddleRight;
                        break;
                }
            }
            else if (myOutPortUeberlaufPosition == PositionKind.Right)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        alignment = GoObject.MiddleRight;
                        break;
                    case PositionKind.Left:
                        alignment = GoObject.TopCenter;
                        break;
                    case PositionKind.Right:
                        alignment = GoObject.BottomCenter;
                        break;
                    case PositionKind.Bottom:
                        alignment = GoObject.MiddleLeft;
                        break;
                }
            }

            // Placed against myInnerGreaterSquare, which is the full-size square centred on the
            // body.
            myOutPortUeberlauf.SetSpotLocation(GoObject.MiddleCenter, myInnerGreaterSquare, alignment);
        }

        /// <summary>
        /// Sets the label position.
        /// </summary>
        public override void SetLabelPosition()
        {
            GoRectangle labelRectangle = new GoRectangle();
            labelRectangle.Bounds = this.BoundingRect;
            // The label lies outside the body on the chosen side, with its edge against that side.
            switch (labelPosition)
            {
                case PositionKind.Top:
                    myLabel.SetSpotLocation(GoObject.BottomLeft, labelRectangle, GoObject.TopLeft);
                    break;
                case PositionKind.Left:
                    myLabel.SetSpotLocation(GoObject.MiddleRight, labelRectangle, GoObject.MiddleLeft);
                    break;
                case PositionKind.Right:
                    myLabel.SetSpotLocation(GoObject.MiddleLeft, labelRectangle, GoObject.MiddleRight);
                    break;
                case PositionKind.Bottom:
                    myLabel.SetSpotLocation(GoObject.TopLeft, labelRectangle, GoObject.BottomLeft);
                    break;
            }
        }

        /// <summary>
        /// Change the view of the GoObject.
        /// </summary>
        public override void ChangeView()
        {
            ChangeViewSelectable();

            // The body rectangle and the painted path both take the new pen.
            this.myRectangle.Pen = this.ChangeViewPen();
            this.pen = ChangeViewPen();
        }

        /// <summary>
        /// Painta a node
        /// </summary>
        /// <param name="g">The graphis device to paint into</param>
        /// <param name="view">Parent view of this GoObject</param>
        public override void Paint(Graphics g, GoView view)
        {
            // The path is drawn before base.Paint, so the children are painted over it.
            SetGraphicsPath();
            g.DrawPath(pen, myPath);
            base.Paint(g, view);
        }

        private GraphicsPath GetPath(SizeF offset)
        {
            GraphicsPath newPath = this.myPath;

            return newPath;
        }

        private void ResetPath()
        {
            if (myPath != null)
            {
                myPath.Dispose();
                myPath = null;
            }
        }
        #endregion


        #region properties

        /// <summary>
        /// Get all nodeInfos
        /// </summary>
        public MuldeNodeInfo NodeInfo
        {
            get
            {
                return nodeInfo;
            }
        }

        /// <summary>
        /// Gets the Rectangle, which is the central square part of the node.
        /// </summary>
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
                // Relies on the body rectangle being the first child, as added in Initialize.
                GoRectangle rec = (GoRectangle)this[0];
                RectangleF recF = rec.Bounds;
                return recF;
            }
        }
        #endregion

	}
}

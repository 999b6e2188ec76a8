/*
 * Draws a Schacht element from the inventory as a GoDiagram group node and keeps its outflow link
 * in step with the inventory data. The node is built from a pen-less rectangle, a smaller ellipse,
 * an optional label and two ports, one for input and one for output, stacked at the centre.
 * UserFlags holds the inventory id, and every lookup through Schacht.Get uses it. Connect,
 * ClearTargetInfo and GetTargetInfo read or write the row's IDZiel and tell AbflussSystem about
 * the change. CopyObject makes a new inventory record for the copy and re-binds the copy's child
 * fields to its own children.
 */
using System;
using System.Data;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Simulation;

namespace Evdania.Kosim.View 
{
    [Serializable]
    public class SchachtNode : KosimNode
    {
        /// <summary>
        /// Not serialized; GetPath builds it lazily from BoundingRect and ResetPath disposes it, so
        /// after deserialization it is simply rebuilt on demand.
        /// </summary>
        [NonSerialized] 
        private System.Drawing.Drawing2D.GraphicsPath myPath;

        public SchachtNodeInfo nodeInfo;
        protected Northwoods.Go.GoRectangle myRectangle;
        protected Northwoods.Go.GoEllipse myEllipse;
        protected SchachtNodePort myInPort;
        protected SchachtNodePort myOutPort;
        protected int numPorts;
        protected bool horizontal = true;
        
        /// <summary>
        /// Id 0 skips the inventory lookups, so Initialize takes its else branch and the label
        /// shows the resource text.
        /// </summary>
        public SchachtNode() 
          : base() 
        {
            Initialize(0, MainForm.Rm.GetString("Schacht"));
        }

        /// <summary>
        /// The label text is the Bezeichnung read from the inventory for this id.
        /// </summary>
        public SchachtNode(int id)
            : base()
        {
            horizontal = true;
            Initialize(id, Schacht.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }

        /// <summary>
        /// Copies the row's target into the first targetInfo slot, so that array must have at least
        /// one entry.
        /// </summary>
        public SchachtNode(KosimInventory.SchachtRow row)
            : base()
        {
            Initialize(row.id, row.Bezeichnung);
            targetInfo[0].id = row.IDZiel;
        }

        public static SchachtNode Create() 
        {
          SchachtNode node = new SchachtNode();
          return node;
        }
        
        public static SchachtNode Create(int id) 
        {
          SchachtNode node = new SchachtNode(id);
          return node;
        }

        public static SchachtNode Create(KosimInventory.SchachtRow row)
        {
          SchachtNode node = new SchachtNode(row);
          return node;
        }


        /// <summary>
        /// bInInitialize stays true for the whole build. The order matters: pen and Size must be
        /// set before the shapes copy them, and the rectangle must be the first child because
        /// BoundingRect reads this[0].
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

            // Set before CreateEllipse, which copies pen onto the ellipse.
            pen = nachweisPen;
            this.Selectable = true;
            this.Movable = true;
            this.Resizable = false;
            // Set before CreateRectangle, which takes both Size and Bounds from the node.
            this.Size = new System.Drawing.SizeF(myStdSize, myStdSize);
            this.labelType = LabelKind.MinLabel;
            // The inventory id is kept here; SetLabel, Connect, ClearTargetInfo, GetTargetInfo and
            // CopyObject all key their Schacht lookups on it.
            this.UserFlags = id;

            this.myRectangle = CreateRectangle();
            this.myEllipse = CreateEllipse();
            this.myLabel = CreateLabel(true, bezeichnung);
            this.myInPort = CreatePort(true);
            this.myOutPort = CreatePort(false);

            // Added first so that it sits at index 0, which BoundingRect depends on.
            this.Add(this.myRectangle);
            this.Add(this.myEllipse);
            // CreateLabel returns null for a null name, so the label is only added when there is
            // text.
            if (this.myLabel != null) 
            {
                this.Add(this.myLabel);
            }

            if (this.myInPort != null) 
            {
                this.Add(this.myInPort);
            }
            if (this.myOutPort != null) 
            {
                this.Add(this.myOutPort);
            }

            // For a stored node, the saved elevation data overrides the default labelType and
            // decides direction and label side. Ports and label are placed before Location is set,
            // so the whole group moves together.
            if (id > 0)
            {
                KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref this.loc, ref this.nodeOrient, ref this.labelOrient, ref this.fontSize, ref this.labelTypeA);
                this.nodeDirection = (Evdania.Kosim.Data.Inventory.PositionKind)nodeOrient;
                this.labelPosition = (Evdania.Kosim.Data.Inventory.PositionKind)labelOrient;
                this.labelType = (LabelKind)labelTypeA;
                this.SetLabel();
                this.SetNodeDirection();
                this.SetPortPosition();
                this.SetLabelPosition();
                this.Location = this.loc;
            }
            else
            {                   
                this.SetNodeDirection();
                this.SetPortPosition();
                this.SetLabelPosition();
            }
            this.ToolTipText = MainForm.Rm.GetString("Schacht");
            bInInitialize = false;
        }


        /// <summary>
        /// With no pen the rectangle is invisible; it only gives the node its bounds and its hit
        /// area.
        /// </summary>
        protected Northwoods.Go.GoRectangle CreateRectangle()
        {
            Northwoods.Go.GoRectangle shape = new Northwoods.Go.GoRectangle();
            shape.Size = Size;
            shape.Bounds = Bounds;
            shape.Selectable = false;
            shape.Movable = false;
            shape.Pen = null;
            return shape;
        }

        /// <summary>
        /// Half the node's size, centred at StdSize/2 in local coordinates; a 20x20 node gives a
        /// 10x10 ellipse centred at (10, 10) when StdSize is also 20.
        /// </summary>
        protected Northwoods.Go.GoEllipse CreateEllipse()
        {
            float halfStdSize = KosimNode.StdSize / 2f;
            Northwoods.Go.GoEllipse ellipse = new Northwoods.Go.GoEllipse();
            ellipse.Size = new System.Drawing.SizeF(Size.Width / 2f, Size.Height / 2f);
            ellipse.Center = new System.Drawing.PointF(halfStdSize, halfStdSize);
            ellipse.Selectable = false;
            ellipse.Movable = false;
            ellipse.Pen = pen;
            return ellipse; 
        }


        /// <summary>
        /// Returns null when name is null. Otherwise the label is non-editable, wraps, allows
        /// several lines and uses font size 9.
        /// </summary>
        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            KosimNodeLabel label = null;
            if (name != null)
            {
                label = new KosimNodeLabel();
                label.Text = name;
                label.Selectable = false;
                // center horizontally in node
                if (top)
                {
                    label.Alignment = Northwoods.Go.GoObject.BottomCenter;
                }
                else
                {
                    label.Alignment = Northwoods.Go.GoObject.TopCenter; 
                }
                label.Alignment = Northwoods.Go.GoObject.MiddleLeft;
                label.Editable = false;
                label.Wrapping = true;
                label.Multiline = true;
                label.FontSize = 9;
            }
            return label;
        }

        /// <summary>
        /// The selection handle starts from the rectangle's bounds and is then sized to myStdSize
        /// on both sides.
        /// </summary>
        public override Northwoods.Go.IGoHandle CreateBoundingHandle()
        {
            Northwoods.Go.GoHandle handle = new Northwoods.Go.GoHandle();
            handle.Bounds = BoundingRect;
            handle.Size = new System.Drawing.Size(myStdSize, myStdSize);
            return handle;
        }

        /// <summary>
        /// An input port may only end links (IsValidTo) and an output port may only start them
        /// (IsValidFrom). Setting Input also picks the port's drawing style.
        /// </summary>
        protected SchachtNodePort CreatePort(bool input)
        {
            SchachtNodePort port = new SchachtNodePort();
            port.IsValidFrom = !input;
            port.IsValidTo = input;
            port.Input = input;
            return port;
        }

        protected SchachtNodePort InPort(bool input)
        {
            SchachtNodePort port = new SchachtNodePort();
            port.IsValidFrom = false;
            port.IsValidTo = true;
            port.Input = true;
            return port;
        }

        /// <summary>
        /// Only a match with FromPort has any effect. The target id is then written to the row's
        /// IDZiel, to targetInfo[0] and to AbflussSystem, so a node has one outflow target, and
        /// connecting again replaces the old one.
        /// </summary>
        public override void Connect(int id, Northwoods.Go.IGoPort FromPort)
        {
            Northwoods.Go.GoPort port;
            SchachtNodePort nodePort;
            KosimInventory.SchachtRow schachtRow;
            for (Northwoods.Go.GoNodePortEnumerator portenum = this.Ports.GetEnumerator(); portenum.MoveNext();)
            {
                port = portenum.Current as Northwoods.Go.GoPort;
                nodePort = port as SchachtNodePort;

                if (nodePort.Equals(FromPort))
                {
                    schachtRow = Schacht.Get(ref KosimProject.inventoryManager, UserFlags);
                    schachtRow.IDZiel = id;
                    targetInfo[0].id = id;
                    AbflussSystem.Connect(UserFlags, id);
                }
            }
        }

        /// <summary>
        /// Ablauf maps to the output port and Zulauf to the input port; any other kind leaves the
        /// port argument as it was.
        /// </summary>
        public override void Connect(Evdania.Kosim.Data.Inventory.PortKind typePort, ref Northwoods.Go.IGoPort port)
        {
            switch (typePort)
            {
                case Evdania.Kosim.Data.Inventory.PortKind.Ablauf:
                    port = myOutPort;
                    break;
                case Evdania.Kosim.Data.Inventory.PortKind.Zulauf:
                    port = myInPort;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the target no matter which port is passed. If no row exists for UserFlags,
        /// nothing changes.
        /// </summary>
        public override void ClearTargetInfo(ref Northwoods.Go.IGoPort FromPort)
        {
            KosimInventory.SchachtRow schachtRow = Schacht.Get(ref KosimProject.inventoryManager, UserFlags);
             if (schachtRow != null)
             {
                 schachtRow.IDZiel = 0;
                 AbflussSystem.Disconnect(UserFlags);
             }
        }

        /// <summary>
        /// Slot 0 gets the row's target with port kind Ablauf and every later slot is set to 0. The
        /// array must have at least one entry, and a row must exist for UserFlags.
        /// </summary>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            KosimInventory.SchachtRow schachtRow = Schacht.Get(ref KosimProject.inventoryManager, this.UserFlags);
            targetInfo[0].id = schachtRow.IDZiel;
            targetInfo[0].portType = Evdania.Kosim.Data.Inventory.PortKind.Ablauf;
            for (int i = 1; i < targetInfo.Length; i++)
            {
                targetInfo[i].id = 0;
            }
        }

        /// <summary>
        /// The copy gets a new inventory record and id instead of sharing this node's row. Its
        /// fields that point to child objects are then re-bound by type to the copied children.
        /// </summary>
        public override Northwoods.Go.GoObject CopyObject(Northwoods.Go.GoCopyDictionary env)
        {
            SchachtNode node = (SchachtNode)base.CopyObject(env);

            int id = Schacht.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
            node.UserFlags = id;

            Northwoods.Go.GoObject tmp = null;
            KosimNodeLabel labelTmp;
            SchachtNodePort nodeTmp;
            Northwoods.Go.GoRectangle rectTmp;
            Northwoods.Go.GoEllipse ellipseTmp;
            for (Northwoods.Go.GoGroupEnumerator portenum = node.GetEnumerator(); portenum.MoveNext(); )
            {
                tmp = portenum.Current;
                if (tmp is KosimNodeLabel)
                {
                    labelTmp = (KosimNodeLabel)tmp;
                    node.myLabel = labelTmp;
                }
                else if (tmp is SchachtNodePort)
                {
                    nodeTmp = (SchachtNodePort)tmp;
                    // Input and output ports share a type, so the Input flag tells them apart.
                    if (nodeTmp.Input)
                    {
                        node.myInPort = nodeTmp;
                    }
                    else
                    {
                        node.myOutPort = nodeTmp;
                    }
                }
                else if (tmp is Northwoods.Go.GoRectangle)
                {
                    rectTmp = (Northwoods.Go.GoRectangle)tmp;
                    node.myRectangle = rectTmp;
                }
                else if (tmp is Northwoods.Go.GoEllipse)
                {
                    ellipseTmp = (Northwoods.Go.GoEllipse)tmp;
                    node.myEllipse = ellipseTmp;
                }
            }

            // Elevation data is read for the new id into the copy's fields; the copy then takes
            // this node's orientation fields, and the source keeps its own.
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref node.loc,
                ref node.nodeOrient, ref node.labelOrient, ref node.portOrientUe1,
                ref node.portOrientUe2, ref node.fontSize, ref node.labelTypeA);

            node.nodeDirection = (Evdania.Kosim.Data.Inventory.PositionKind)node.nodeOrient;
            node.labelPosition = (Evdania.Kosim.Data.Inventory.PositionKind)node.labelOrient;
            node.labelType = (LabelKind)node.labelTypeA;

            node.nodeDirection = nodeDirection;
            node.labelType = labelType;
            node.labelPosition = labelPosition;

            // Reads the name from the new record's row, so the copy shows that row's Bezeichnung.
            node.SetLabel();
            node.SetLabelPosition();
            return node;
        }


        /// <summary>
        /// MinLabel gives the name with a leading space and a trailing newline; any other kind
        /// leaves the label empty. myLabel must be non-null here.
        /// </summary>
        public override void SetLabel()
        {
            string labelString;
            KosimInventory.SchachtRow schachtRow = Schacht.Get(ref KosimProject.inventoryManager, this.UserFlags);
            if (labelType == LabelKind.MinLabel)
            {
                labelString = String.Format(" {0} \n", schachtRow.Bezeichnung);
            }
            else
            {
                labelString = "";
            } 
            myLabel.Text = labelString;

        }

        /// <summary>
        /// Direction has no visual effect of its own here; it only re-places the ports.
        /// </summary>
        public override void SetNodeDirection()
        {
            this.SetPortPosition();
        }

        /// <summary>
        /// The throwaway rectangle only carries the node's bounds as a reference. Both ports are
        /// centred on it, so they overlap in the middle of the node.
        /// </summary>
        private void SetPortPosition()
        {
            Northwoods.Go.GoRectangle shape = new Northwoods.Go.GoRectangle();
            shape.Bounds = BoundingRect;
            myInPort.SetSpotLocation(Northwoods.Go.GoObject.Middle, shape, Northwoods.Go.GoObject.Middle);
            myOutPort.SetSpotLocation(Northwoods.Go.GoObject.Middle, shape, Northwoods.Go.GoObject.Middle);
        }

        /// <summary>
        /// Each case pins the label's opposite spot to the box. For example, Top puts the label's
        /// bottom-left corner on the box's top-left, so the text sits above it, left-aligned. Other
        /// values leave the label where it is.
        /// </summary>
        public override void SetLabelPosition()
        {
            Northwoods.Go.GoRectangle shape = new Northwoods.Go.GoRectangle();
            shape.Bounds = BoundingRect;

            switch (labelPosition)
            {
                case Evdania.Kosim.Data.Inventory.PositionKind.Top:
                    myLabel.SetSpotLocation(Northwoods.Go.GoObject.BottomLeft, shape, Northwoods.Go.GoObject.TopLeft);
                    break;
                case Evdania.Kosim.Data.Inventory.PositionKind.Left:
                    myLabel.SetSpotLocation(Northwoods.Go.GoObject.MiddleRight, shape, Northwoods.Go.GoObject.MiddleLeft);
                    break;
                case Evdania.Kosim.Data.Inventory.PositionKind.Right:
                    myLabel.SetSpotLocation(Northwoods.Go.GoObject.MiddleLeft, shape, Northwoods.Go.GoObject.MiddleRight);
                    break;
                case Evdania.Kosim.Data.Inventory.PositionKind.Bottom:
                    myLabel.SetSpotLocation(Northwoods.Go.GoObject.TopLeft, shape, Northwoods.Go.GoObject.BottomLeft);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The view pen goes on the ellipse only, since the rectangle stays without a pen.
        /// </summary>
        public override void ChangeView()
        {
            this.ChangeViewSelectable();
            this.myEllipse.Pen = this.ChangeViewPen();
        }

        public override void Paint(System.Drawing.Graphics  g, Northwoods.Go.GoView view)
        {
            base.Paint(g, view);
        }

        /// <summary>
        /// The path is built from the bounds at its first call and then reused until ResetPath
        /// clears it.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetPath(System.Drawing.SizeF offset)
        {
            if (this.myPath == null)
            {
                this.myPath = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
                System.Drawing.RectangleF bounds = this.BoundingRect;
                this.myPath.AddRectangle(bounds);
                this.myPath.CloseAllFigures();
            }
            return this.myPath;
        }

        private void ResetPath()
        {
            if (this.myPath != null)
            {
                this.myPath.Dispose();
                this.myPath = null;
            }
        }

        public SchachtNodeInfo NodeInfo
        {
            get { return nodeInfo; }
        }

        public Northwoods.Go.GoRectangle Rectangle
        {
          get { return myRectangle; }
        }

        // whole box
        public System.Drawing.RectangleF BoundingRect
        {
          get 
          { 
            Northwoods.Go.GoRectangle rect = (Northwoods.Go.GoRectangle)this[0];
            return rect.Bounds; 
          }
        }
    }
}

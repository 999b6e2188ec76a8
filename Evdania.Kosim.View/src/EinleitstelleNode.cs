/*
 * Shows one Einleitstelle inventory record as a diagram node: an unframed rectangle as the body, a
 * circle in its centre, a text label and two ports that both sit at the centre. The node's
 * UserFlags holds the inventory id. Each method that reads or writes data uses UserFlags to look
 * up the EinleitstelleRow through KosimProject.inventoryManager. Initialize builds and adds the
 * child objects in a fixed order, then loads the stored layout when the id is positive. Connect,
 * ClearTargetInfo and GetTargetInfo keep the row's IDZiel and the AbflussSystem link in step.
 * CopyObject gives each copy a new inventory record and points the copy's fields at its own cloned
 * children.
 */
using System;
using System.Drawing;
using System.Text;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Northwoods.Go;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// The EinleitstelleNode class is a custom GoNode class used to
    /// render a node that represents a simulation Einleitstelle.  
    /// </summary>
    [Serializable]
    public class EinleitstelleNode : KosimNode
    {
        /// <summary>
        /// Must be the first child added, because BoundingRect reads child index 0 as a
        /// GoRectangle.
        /// </summary>
        protected GoRectangle myRectangle;
        protected GoEllipse myEllipse;

        // Protected member variables
        protected EinleitstelleNodePort myInPort;
        protected EinleitstelleNodePort myOutPort;

        /// <summary>
        /// Initialize always sets this to 1.
        /// </summary>
        protected int numPorts;

        protected bool horizontal = true;

        /// <summary>
        /// Excluded from binary serialization; it is null after deserialization, and GetPath
        /// rebuilds it when next asked.
        /// </summary>
        [NonSerialized]
        private GraphicsPath myPath;    // transient graphics path

        /// <summary>
        /// Read through the NodeInfo property; this class never assigns it.
        /// </summary>
        public EinleitstelleNodeInfo nodeInfo;

        // Constructors -----------------------------------------------------------

        public EinleitstelleNode()
        {
            // With id 0, Initialize skips the stored-layout branch, and the label shows the
            // localized resource text.
            Initialize(0, MainForm.Rm.GetString("Einleitstelle"));
        }

        public EinleitstelleNode(int id)
        {
            horizontal = true;
            // The label text is the Bezeichnung looked up by id; a positive id also makes
            // Initialize load the stored position and orientation.
            Initialize(id, Evdania.Kosim.Data.Inventory.Einleitstelle.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }

        /// <summary>
        /// After Initialize, targetInfo[0] is seeded with the row's IDZiel, so the link target is
        /// known without a second lookup.
        /// </summary>
        public EinleitstelleNode(Evdania.Kosim.Data.Inventory.KosimInventory.EinleitstelleRow row)
        {
            //Store the entire row info into the node
            Initialize(row.id, row.Bezeichnung);
                       
            //Initilize targetinfo
            targetInfo[0].id = row.IDZiel;
        }

        /// <summary>
        /// Each factory only forwards to the matching constructor.
        /// </summary>
        public static EinleitstelleNode Create()
        {
            EinleitstelleNode b = new EinleitstelleNode();
            return b;
        }

        public static EinleitstelleNode Create(int id)
        {
            EinleitstelleNode b = new EinleitstelleNode(id);
            return b;
        }

        public static EinleitstelleNode Create(Evdania.Kosim.Data.Inventory.KosimInventory.EinleitstelleRow row)
        {
            EinleitstelleNode b = new EinleitstelleNode(row);
            return b;
        }

        /// <summary>
        /// Order matters: Size comes before the shapes that copy it, UserFlags comes before
        /// SetLabel, and the children are added before they are positioned.
        /// </summary>
        public void Initialize(int id, string bezeichnung)
        {
            bInInitialize = false;

            horizontal = true;

            // initialize the port info
            numPorts = 1;
            if (numPorts <= 0)
            {
                numPorts = 1;
            }

            // initialize the pen
            this.pen = nachweisPen;

            // Add the main shape
            this.Selectable = true;
            this.Movable = true;
            this.Resizable = false;
            // CreateRectangle and CreateEllipse take their dimensions from this Size, so it is set
            // before they run.
            this.Size = new SizeF(KosimNode.myStdSize, KosimNode.myStdSize);

            // SetLabel and every data method find the row through this id, so it must be set
            // before the branch below.
            UserFlags = id;

            //Create the node label and the port before adding them to the node container, as they are referenced in koViewDrawDlg
            myRectangle = CreateRectangle();
            myEllipse = CreateEllipse();
            // Returns null when bezeichnung is null; the null checks below then skip adding the
            // label.
            myLabel = CreateLabel(true, bezeichnung);
            myInPort = CreatePort(true);
            myOutPort = CreatePort(false);

            // The rectangle is added first so that it is this[0], which BoundingRect depends on.
            Add(myRectangle);
            Add(myEllipse);
            if ((object)myLabel != null)
            {
                Add(myLabel);
            }
            if ((object)myInPort != null)
            {
                Add(myInPort);
            }
            if ((object)myOutPort != null)
            {
                Add(myOutPort);
            }

            // GetElevationData fills loc, nodeOrient, labelOrient, fontSize and labelTypeA from
            // the screen data for this id. The next lines cast them to the enum fields that the
            // Set* methods use.
            if (id > 0)
            {
                // get the rendering info
                Evdania.Kosim.Data.Inventory.KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, ref fontSize, ref labelTypeA);

                // set the locally saved orientation info
                nodeDirection = (Evdania.Kosim.Data.Inventory.PositionKind)nodeOrient;
                labelPosition = (Evdania.Kosim.Data.Inventory.PositionKind)labelOrient;
                labelType = (Evdania.Kosim.Data.Inventory.LabelKind)labelTypeA;
            
                // update the node
                SetLabel();
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
                // Location is applied only after the ports and label have been placed relative to
                // the rectangle.
                Location = loc;
            }
            else
            {
                // A node without a stored record keeps its initial label text, because SetLabel is
                // not called here, and it is laid out with the current labelPosition.
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
            }

            // set tooltip text
            ToolTipText = MainForm.Rm.GetString("Einleitstelle");
            bInInitialize = false;
        }

        /// <summary>
        /// The body has no pen, so no frame is drawn. Its bounds still serve as the reference
        /// rectangle for the ports, the label and the handle.
        /// </summary>
        protected GoRectangle CreateRectangle()
        {
            // make the main node body, a rectangle
            GoRectangle r = new GoRectangle();
            r.Size = Size;
            r.Bounds = Bounds;
            r.Selectable = false;
            r.Movable = false;
            r.Pen = null; //den Rahmen nicht malen

            return r;
        }

        protected GoEllipse CreateEllipse()
        {
            //Kreis soll in die Mitte des Knotens gezeichnet werden
            float xyKreis = KosimNode.StdSize / 2.0f;
            GoEllipse e = new GoEllipse();
            // The circle is half the node's width and height. With a 40 by 40 node it is 20 by 20,
            // centred at StdSize/2 on both axes.
            e.Size = new SizeF(this.Size.Width / 2.0f, this.Size.Height / 2.0f);
            e.Center = new PointF(xyKreis, xyKreis);
            e.Selectable = false;
            e.Movable = false;
            e.Pen = pen;

            return e;
        }

        /// <summary>
        /// Alignment is assigned a second time after the top/bottom choice, so the label always
        /// ends up MiddleLeft-aligned. The label cannot be edited, wraps its text and uses font
        /// size 9.
        /// </summary>
        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            KosimNodeLabel textLabel = null;

            if (name != null)
            {
                textLabel = new KosimNodeLabel();
                textLabel.Text = name;
                textLabel.Selectable = false;
                if (top)
                {
                    textLabel.Alignment = GoObject.BottomCenter;
                }
                else
                {
                    textLabel.Alignment = GoObject.TopCenter;
                }
                textLabel.Alignment = GoObject.MiddleLeft;
                textLabel.Editable = false;
                textLabel.Wrapping = true;
                textLabel.Multiline = true;
                textLabel.FontSize = 9;
            }

            return textLabel;
        }

        /// <summary>
        /// The handle starts at BoundingRect. The later Size assignment then replaces its width and
        /// height with the standard node size.
        /// </summary>
        public override IGoHandle CreateBoundingHandle()
        {
            // Hotspot ist für einen Einlitstelle und ist nicht sichtbar
            GoHandle h = new GoHandle();
            h.Bounds = BoundingRect;
            h.Size = new SizeF(KosimNode.myStdSize, KosimNode.myStdSize);
            return h;
        }

        /// <summary>
        /// An input port only accepts links that end at it (IsValidTo). An output port only accepts
        /// links that start at it (IsValidFrom).
        /// </summary>
        protected EinleitstelleNodePort CreatePort(bool input)
        {
            EinleitstelleNodePort port = new EinleitstelleNodePort();
            port.IsValidFrom = !input;
            port.IsValidTo = input;
            port.Input = input;
            return port;
        }

        /// <summary>
        /// Ignores its argument and always builds an input port, the same as CreatePort(true).
        /// </summary>
        protected EinleitstelleNodePort InPort(bool input)
        {
            EinleitstelleNodePort port = new EinleitstelleNodePort();
            port.IsValidFrom = false;
            port.IsValidTo = true;
            port.Input = true;
            return port;
        }

        //
        // Methods needed to connect/disconnect this node to other nodes:
        // (this is in addition to virtual methods for Link support)

        public override void Connect(int id, IGoPort FromPort)
        {
            // Only the port equal to FromPort triggers the update. If none matches, the row,
            // targetInfo and AbflussSystem stay unchanged.
            foreach (GoPort p in Ports)
            {
                EinleitstelleNodePort port = (EinleitstelleNodePort)p;
                if (port.Equals(FromPort))
                {
                    Evdania.Kosim.Data.Inventory.KosimInventory.EinleitstelleRow eirow = Evdania.Kosim.Data.Inventory.Einleitstelle.Get(ref KosimProject.inventoryManager, UserFlags);
                    //Store the Zufluss Node id into the datatable
                    eirow.IDZiel = id;

                    //Update targetinfo
                    targetInfo[0].id = id;

                    //Connect to abfluss struktur
                    Evdania.Kosim.Data.Inventory.AbflussSystem.Connect(UserFlags, id);
                }
            }
        }

        /// <summary>
        /// Maps Zulauf to the input port and Ablauf to the output port. Any other kind leaves port
        /// as it was passed in.
        /// </summary>
        public override void Connect(Evdania.Kosim.Data.Inventory.PortKind typePort, ref IGoPort port)
        {
            switch (typePort)
            {
                case Evdania.Kosim.Data.Inventory.PortKind.Zulauf:
                    port = myInPort;
                    break;
                case Evdania.Kosim.Data.Inventory.PortKind.Ablauf:
                    port = myOutPort;
                    break;
            }
        }

        //
        // Methods needed to connect/disconnect this node to other nodes:
        // (this is in addition to virtual methods for Link support)

        public override void ClearTargetInfo(ref IGoPort FromPort)
        {
            // FromPort is not used. The row is found by this node's id, and if no row exists
            // nothing is changed.
            Evdania.Kosim.Data.Inventory.KosimInventory.EinleitstelleRow eirow = Evdania.Kosim.Data.Inventory.Einleitstelle.Get(ref KosimProject.inventoryManager, UserFlags);

            if (eirow != null)
            {
                //Store the Zufluss Node id into the datatable
                eirow.IDZiel = 0;

                //Trient von Abflussstruktur
                Evdania.Kosim.Data.Inventory.AbflussSystem.Disconnect(UserFlags);
            }

            return;
        }

        /// <summary>
        /// Slot 0 gets the row's IDZiel with port type Ablauf, and every later slot gets id 0. For
        /// an array of length 3 the ids become [IDZiel, 0, 0]. The array needs at least one
        /// element.
        /// </summary>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            Evdania.Kosim.Data.Inventory.KosimInventory.EinleitstelleRow eirow = Evdania.Kosim.Data.Inventory.Einleitstelle.Get(ref KosimProject.inventoryManager, UserFlags);
            targetInfo[0].id = eirow.IDZiel;
            targetInfo[0].portType = Evdania.Kosim.Data.Inventory.PortKind.Ablauf;

            //Clear all the port numbers
            for (int i = 1; i < targetInfo.Length; i++)
            {
                targetInfo[i].id = 0;
            }

            return;
        }

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            // The base copy clones the children. The cloned children are then found by type below,
            // because newNode's fields would otherwise still refer to this node's objects.
            EinleitstelleNode newNode = (EinleitstelleNode)base.CopyObject(env);

            // Datenbankeintrag erstellen

            int id = Evdania.Kosim.Data.Inventory.Einleitstelle.Create(ref KosimProject.inventoryManager, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
            newNode.UserFlags = id;

            //Nachfolgend wird verhindert dass die neuen Koppien all die Objekte des ursprüngliechen knotens darstellen
            foreach (GoObject o in newNode)
            {
                if (o is KosimNodeLabel)
                {
                    KosimNodeLabel label = (KosimNodeLabel)o;
                    newNode.myLabel = label;
                }
                else if (o is EinleitstelleNodePort)
                {
                    EinleitstelleNodePort port = (EinleitstelleNodePort)o;
                    // Input tells the two cloned ports apart, since both have the same type.
                    if (port.Input)
                    {
                        newNode.myInPort = port;
                    }
                    else
                    {
                        newNode.myOutPort = port;
                    }
                }
                else if (o is GoRectangle)
                {
                    GoRectangle r = (GoRectangle)o;
                    newNode.myRectangle = r;
                }
                else if (o is GoEllipse)
                {
                    GoEllipse e = (GoEllipse)o;
                    newNode.myEllipse = e;
                }
            }

            //Kreieren des Copieten Objektes über DB
            Evdania.Kosim.Data.Inventory.KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref newNode.loc, ref newNode.nodeOrient, ref newNode.labelOrient, ref newNode.portOrientUe1, ref newNode.portOrientUe2, ref newNode.fontSize, ref newNode.labelTypeA);

            // These three are set on newNode from the copy's row, then replaced by this node's
            // values in the lines below.
            newNode.nodeDirection = (Evdania.Kosim.Data.Inventory.PositionKind)(newNode.nodeOrient);
            newNode.labelPosition = (Evdania.Kosim.Data.Inventory.PositionKind)(newNode.labelOrient);
            newNode.labelType = (Evdania.Kosim.Data.Inventory.LabelKind)(newNode.labelTypeA);

            // The copy keeps the source node's direction, label type and label position. From the
            // new record it keeps loc and the other values filled in above.
            newNode.nodeDirection = nodeDirection;
            newNode.labelType = labelType;
            newNode.labelPosition = labelPosition;

            // SetLabel reads the row of the copy's new id, so the label text comes from the new
            // record, not from the source's Bezeichnung.
            newNode.SetLabel();
            newNode.SetLabelPosition();

            return newNode;
        }

        /// <summary>
        /// FullLabel gives the name plus the bed-height line, with the height formatted with no
        /// decimals; for a height of 12.6 the text is " name \n Sohlhoehe=13 \n", with the
        /// localized text of the Sohlhoehe resource in place of that key. MinLabel gives only the
        /// name line. Any other label type gives an empty label.
        /// </summary>
        public override void SetLabel()
        {
            string s = "";
            Evdania.Kosim.Data.Inventory.KosimInventory.EinleitstelleRow eiRow = Evdania.Kosim.Data.Inventory.Einleitstelle.Get(ref KosimProject.inventoryManager, UserFlags);

            if (labelType == Evdania.Kosim.Data.Inventory.LabelKind.FullLabel)
            {
                s = String.Format(" {0} \n {1}={2:0} \n", eiRow.Bezeichnung, MainForm.Rm.GetString("Sohlhoehe"), eiRow.SohlhoeheTiefpunkt);
            }
            else if (labelType == Evdania.Kosim.Data.Inventory.LabelKind.MinLabel)
            {
                s = String.Format(" {0} \n", eiRow.Bezeichnung);
            }

            myLabel.Text = s;
        }

        /// <summary>
        /// For this node the direction only affects where the ports sit; the shapes are not
        /// rotated.
        /// </summary>
        public override void SetNodeDirection()
        {
            SetPortPosition();
        }

        /// <summary>
        /// A temporary rectangle with the body's bounds serves as the reference object. Both ports
        /// are placed on its centre, so links meet in the middle of the circle.
        /// </summary>
        private void SetPortPosition()
        {
            GoRectangle hilfsRechteck = new GoRectangle();
            hilfsRechteck.Bounds = BoundingRect;
            myInPort.SetSpotLocation(GoObject.MiddleCenter, hilfsRechteck, 1);
            myOutPort.SetSpotLocation(GoObject.MiddleCenter, hilfsRechteck, 1);
        }

        /// <summary>
        /// Each case puts the label outside the matching side, leaving a label that is already
        /// there unchanged for Top and Bottom. For Top, the label's bottom-left corner goes to the
        /// body's top-left corner. Values not listed leave the label where it is.
        /// </summary>
        public override void SetLabelPosition()
        {
            GoRectangle hilfsRechteck = new GoRectangle();
            hilfsRechteck.Bounds = BoundingRect;
            switch (labelPosition)
            {
                case Evdania.Kosim.Data.Inventory.PositionKind.Top:
                    myLabel.SetSpotLocation(GoObject.BottomLeft, hilfsRechteck, GoObject.TopLeft);
                    break;
                case Evdania.Kosim.Data.Inventory.PositionKind.Left:
                    myLabel.SetSpotLocation(GoObject.MiddleRight, hilfsRechteck, GoObject.MiddleLeft);
                    break;
                case Evdania.Kosim.Data.Inventory.PositionKind.Right:
                    myLabel.SetSpotLocation(GoObject.MiddleLeft, hilfsRechteck, GoObject.MiddleRight);
                    break;
                case Evdania.Kosim.Data.Inventory.PositionKind.Bottom:
                    myLabel.SetSpotLocation(GoObject.TopLeft, hilfsRechteck, GoObject.BottomLeft);
                    break;
            }
        }

        /// <summary>
        /// Only the circle's pen follows the view change; the body rectangle stays without a frame.
        /// </summary>
        public override void ChangeView()
        {
            //change selectable
            ChangeViewSelectable();
            myEllipse.Pen = ChangeViewPen();
        }

        //
        // Called as part of Painting process
        //
        public override void Paint(Graphics g, GoView view)
        {
            // Adds no drawing of its own; the base paints all the children.
            base.Paint(g, view);
        }

        // Helper methods:

        private GraphicsPath GetPath(SizeF offset)
        {
            // The path is built from BoundingRect once and then cached. offset is not used, and a
            // change of bounds only shows after ResetPath disposes the cached path.
            if (myPath == null)
            {
                myPath = new GraphicsPath(FillMode.Winding);
                RectangleF r = BoundingRect;
                myPath.AddRectangle(r);
                myPath.CloseAllFigures();
            }
            return myPath;
        }

        private void ResetPath()
        {
            if (myPath != null)
            {
                myPath.Dispose();
                myPath = null;
            }
        }

        //FUNKTION für externe Veränderung
        public EinleitstelleNodeInfo NodeInfo
        {
            get { return nodeInfo; }
        }

        public GoRectangle Rectangle
        {
            get { return myRectangle; }
        }

        public RectangleF BoundingRect
        {
            get
            {
                // The cast throws InvalidCastException if the first child is not a GoRectangle,
                // which is why Initialize adds the rectangle first.
                GoRectangle rect = (GoRectangle)this[0];
                RectangleF bRect = rect.Bounds;
                return bRect;
            }
        }

    }

    /// <summary>
    /// A port whose Input flag sets its drawing style: rectangle for input, ellipse for output.
    /// </summary>
    [Serializable]
    public class EinleitstelleNodePort : KosimNodePort
    {
        public EinleitstelleNodePort()
        {
            // Runs the Input setter with the current value of p, so Style matches the flag from
            // construction on.
            Input = p;
        }

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            EinleitstelleNodePort port = (EinleitstelleNodePort)base.CopyObject(env);
            if (port != null)
            {
                // initialize the brush
                port.Brush = KosimNodePort.FreeBrush;
            }
            return port;
        }

        //
        // Provide a more specifically-typed Parent property:
        //
        public EinleitstelleNode EinleitstelleNode
        {
            get
            {
                // Null when the port has no parent or its parent is not an EinleitstelleNode.
                return Parent as EinleitstelleNode;
            }
        }

        public bool Input
        {
            get
            {
                return p;
            }
            set
            {
                p = value;
                // An output port (false) is drawn as an ellipse, and an input port as a rectangle.
                if (!p)
                {
                    this.Style = GoPortStyle.Ellipse;
                }
                else
                {
                    this.Style = GoPortStyle.Rectangle;
                }
            }
        }

    }

}

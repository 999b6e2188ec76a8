/*
 * Represents one combined-sewer structure as a diagram node in the Northwoods Go library, tied to
 * an inventory row whose id is held in UserFlags. Initialize reads the row for the type, the
 * overflow-decoupling flag and the backflow flag, then builds the children in a fixed order: the
 * body rectangle first, then the label, then one inflow port and three outflow ports (outflow,
 * basin overflow, clarifier overflow). Direction, port and label placement are recomputed from the
 * body rectangle's bounds, and screen placement is read from and written back to the screen data
 * under the same id. Connect and ClearTargetInfo write target ids into the row and the three-slot
 * targetInfo array, CheckPorts removes overflow links the current type does not allow, and Paint
 * rebuilds the type-specific inner lines on every repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Northwoods.Go;

using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using System.IO;


namespace Evdania.Kosim.View
{
    /// <summary>
    ///
    /// </summary>
    [Serializable]
    public class MischwasserbauwerkNode : KosimNode
    {
        #region fields

        /// <summary>
        /// Speicher für die Attribute des Knotens
        /// </summary>
        public MischwasserbauwerkNodeInfo nodeInfo;

        /// <summary>
        ///
        /// </summary>
        protected GoRectangle myRectangle;

        /// <summary>
        ///
        /// </summary>
        protected GoRectangle myInnerSmallerSquare;

        /// <summary>
        ///
        /// </summary>
        protected GoRectangle myInnerGreaterSquare;

        /// <summary>
        ///
        /// </summary>
        protected PointF Z;

        /// <summary>
        ///
        /// </summary>
        protected PointF B;

        /// <summary>
        ///
        /// </summary>
        protected PointF K;

        /// <summary>
        ///
        /// </summary>
        protected PointF Q;

        /// <summary>
        ///
        /// </summary>
        protected PointF C;

        /// <summary>
        ///
        /// </summary>
        protected MischwasserbauwerkNodePort myInPort;

        /// <summary>
        ///
        /// </summary>
        protected MischwasserbauwerkNodePort myOutPort;

        /// <summary>
        ///
        /// </summary>
        protected MischwasserbauwerkNodePort myOutPortBecken;

        /// <summary>
        ///
        /// </summary>
        protected MischwasserbauwerkNodePort myOutPortKlaer;

        /// <summary>
        /// Anzahl der Ports des Knotens
        /// </summary>
        protected int numPorts;

        /// <summary>
        ///
        /// </summary>
        protected bool ueberlaufEntkoppeln;

        /// <summary>
        ///
        /// </summary>
        [NonSerialized]
        GraphicsPath myPath = new GraphicsPath();

        /// <summary>
        ///
        /// </summary>
        [NonSerialized]
        GraphicsPath myPath2 = new GraphicsPath();

        /// <summary>
        ///
        /// </summary>
        protected MischwasserbauwerktypKind myTyp = MischwasserbauwerktypKind.DBN;

        /// <summary>
        ///
        /// </summary>
        protected PositionKind myOutPortBeckenPosition = PositionKind.Left;

        /// <summary>
        ///
        /// </summary>
        protected PositionKind myOutPortKlaerPosition = PositionKind.Left;

        /// <summary>
        /// true, Richtung horizontal
        /// </summary>
        protected bool horizontal = true;

        /// <summary>
        /// Drawing Pens
        /// </summary>
        protected Pen nachweisRueckstauPen, bemessungRueckstauPen, systemoptimierungRueckstauPen, fzbRueckstauPen;

        /// <summary>
        /// Backing field for Rueckstau, loaded from the row's RueckstauBerechnen in Initialize. It
        /// selects the dashed pens in ChangeViewPen only when the project-wide static backflow
        /// setting is also on.
        /// </summary>
        private bool bRueckstau;

        /// <summary>
        /// Shared by every instance. RectangleSize uses 1.8 × myStdSize by 0.9 × myStdSize, so
        /// myStdSize 20 gives an initial 36 × 18 body. SetNodeDirection later reshapes the body to
        /// 36 × 20, or 20 × 36 when vertical.
        /// </summary>
        static float faktorPlus = 1.8f;
        static float faktorMinus = 0.9f;

        /// <summary>
        /// Text that SetToolTipText appends after the localized long name; it has no effect until
        /// SetToolTipText is called.
        /// </summary>
        string additionalToolTipText;
        public string AdditionalToolTipText
        {
            get { return additionalToolTipText; }
            set { additionalToolTipText = value; }
        }

        #endregion

        #region constructors

        /// <summary>
        ///
        /// </summary>
        public MischwasserbauwerkNode()
        {
            // Default Konstruktor bei Erzeugen von neuem Knoten im Schema bzw. beim Einlesen eines Lageplanes
            Initialize(0, MainForm.Rm.GetString("MischwasserbauwerkKurz"));
        }

        /// <summary>
        ///
        /// </summary>
        public MischwasserbauwerkNode(int id)
        {
            // Konstruktor bei Einlesen des Schemas bzw. eines Lageplanes
            Initialize(id, Mischwasserbauwerk.GetBezeichnung(ref KosimProject.inventoryManager, id));
        }

        /// <summary>
        ///
        /// </summary>
        public MischwasserbauwerkNode(KosimInventory.MischwasserbauwerkRow row)
        {
            // Konstruktor bei Einlesen der Datenbank
            Initialize(row.id, row.Bezeichnung);

            // These slot indices match InitTargetInfo: 0 is the outflow, 1 the basin overflow and
            // 2 the clarifier overflow. targetInfo must already hold three entries when this runs.
            targetInfo[0].id = row.IDZiel;
            targetInfo[1].id = row.IDBeckenueberlauf;
            targetInfo[2].id = row.IDKlaerueberlauf;
        }

        #endregion

        #region create
        /// <summary>
        ///
        /// </summary>
        public static MischwasserbauwerkNode Create()
        {
            // The factory methods only forward to the matching constructor, so every path into the
            // class ends in Initialize.
            MischwasserbauwerkNode node = new MischwasserbauwerkNode();

            return node;
        }

        /// <summary>
        ///
        /// </summary>
        public static MischwasserbauwerkNode Create(int id)
        {
            MischwasserbauwerkNode node = new MischwasserbauwerkNode(id);

            return node;
        }

        /// <summary>
        ///
        /// </summary>
        public static MischwasserbauwerkNode Create(KosimInventory.MischwasserbauwerkRow row)
        {
            MischwasserbauwerkNode node = new MischwasserbauwerkNode(row);

            return node;
        }

        #endregion

        #region initialization

        /// <summary>
        /// 
        /// </summary>
        public bool Rueckstau
        {
            get { return bRueckstau; }
            // The setter repaints the pen at once through ChangeView, which dereferences
            // myRectangle. For that reason Initialize assigns the field bRueckstau directly: it
            // runs before the body rectangle exists.
            set { bRueckstau = value; ChangeView(); }
        }

        /// <summary>
        /// Größe des rechteckigen Hauptteiles
        /// </summary>
        SizeF RectangleSize()
        {
            // Width is the long side and height the short side, which is the horizontal shape used
            // before SetNodeDirection applies the real direction.
            return new SizeF(myStdSize * faktorPlus, myStdSize * faktorMinus);
        }

        /// <summary>
        /// Größe des inneren kleineren Quadrats
        /// </summary>
        SizeF InnerSmallerSquareSize()
        {
            // Both inner squares start as myStdSize × myStdSize. Only InnerGreaterSquare later
            // widens one side.
            return new SizeF((float)myStdSize, (float)myStdSize);
        }

        /// <summary>
        /// Größe des inneren größeren Quadrats
        /// </summary>
        SizeF InnerGreaterSquareSize()
        {
            return new SizeF((float)myStdSize, (float)myStdSize);
        }

        /// <summary>
        /// Zeichnet das kleinere innere Quadrat
        /// </summary>
        GoRectangle InnerSmallerSquare()
        {
            // The body's center is captured before the resize and restored afterward, so the
            // myStdSize square stays centered in the body.
            PointF localCenter = myRectangle.Center;
            GoRectangle localRectangle = new GoRectangle();

            localRectangle.Bounds = myRectangle.Bounds;
            localRectangle.Width = myStdSize;
            localRectangle.Height = myStdSize;
            localRectangle.Center = localCenter;

            return localRectangle;
        }

        /// <summary>
        /// Zeichnet das größere innere Quadrat
        /// </summary>
        GoRectangle InnerGreaterSquare()
        {
            // Starts from the full body bounds and shrinks only the side along the flow direction
            // to 1.5 × myStdSize. With myStdSize 20, a horizontal 36 × 20 body gives a 30 × 20
            // greater square, while the smaller square is 20 × 20.
            PointF localCenter = myRectangle.Center;
            GoRectangle localRectangle = new GoRectangle();

            localRectangle.Bounds = myRectangle.Bounds;

            if (nodeDirection == PositionKind.Left || nodeDirection == PositionKind.Right)
            {
                localRectangle.Width = myStdSize + (myStdSize / 2f);
            }
            if (nodeDirection == PositionKind.Bottom || nodeDirection == PositionKind.Top)
            {
                localRectangle.Height = myStdSize + (myStdSize / 2f);
            }
            localRectangle.Center = localCenter;

            return localRectangle;
        }

        /// <summary>
        /// Initialize the node
        /// </summary>
        public void Initialize(int id, string bezeichnung)
        {
            // While this flag is set, Changed does not write screen data, so the moves and resizes
            // made during setup are not persisted.
            bInInitialize = true;

            // default orientation is horizontal
            horizontal = true;

            // default number of ports
            numPorts = 1;

            // test number of ports
            if (numPorts <= 0)
            {
                numPorts = 1;
            }

            // Without an inventory manager, or without a row for this id, the defaults stay in
            // place: type DBN, overflows coupled, backflow off.
            if (KosimProject.inventoryManager != null)
            {
                KosimInventory.MischwasserbauwerkRow row;

                row = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, id);

                if (row != null)
                {
                    // The stored integer is cast straight to the enum, so the numeric values in
                    // the row must match MischwasserbauwerktypKind.
                    myTyp = (MischwasserbauwerktypKind)row.mischwasserbauwerktyp;

                    ueberlaufEntkoppeln = row.UeberlaufEntkoppeln;

                    bRueckstau = row.RueckstauBerechnen;
                }
            }

            // initialize pens
            bemessungPen.Color = Color.Black;
            systemoptimierungPen.Color = Color.Black;

            // Each dashed pen is the backflow counterpart of one mode pen, chosen in
            // ChangeViewPen. The pen for the fictitious central basin mode is light grey instead
            // of black.
            nachweisRueckstauPen = new Pen(Color.Black);
            nachweisRueckstauPen.DashStyle = DashStyle.Dash;
            bemessungRueckstauPen = new Pen(Color.Black);
            bemessungRueckstauPen.DashStyle = DashStyle.Dash;
            fzbRueckstauPen = new Pen(Color.LightGray);
            fzbRueckstauPen.DashStyle = DashStyle.Dash;
            systemoptimierungRueckstauPen = new Pen(Color.Black);
            systemoptimierungRueckstauPen.DashStyle = DashStyle.Dash;

            // Only a starting value; Paint replaces pen with the current result of ChangeViewPen
            // before drawing.
            pen = nachweisPen;

            Selectable = true;
            Movable = true;
            Resizable = false;
            // The node is fixed in size; its shape changes only through SetNodeDirection.
            Size = RectangleSize();

            // UserFlags carries the inventory id from here on. Every row lookup, Connect and the
            // screen-data writes use it, and Changed skips persisting while it is 0.
            UserFlags = id;

            // create rectangle
            myRectangle = CreateRectangle();
            // These squares are never added as children. They only supply geometry for the paint
            // lines and the overflow port spots, and they are recomputed from the body before each
            // use.
            myInnerSmallerSquare = CreateInnerSmallerSquare();
            myInnerGreaterSquare = CreateInnerGreaterSquare();

            // Create label
            myLabel = CreateLabel(true, bezeichnung);

            // create node ports
            myInPort = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Zufluss);
            // Every port other than Zufluss is created as a link source only (see CreatePort).
            myOutPort = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Abfluss);
            myOutPortBecken = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf);
            myOutPortKlaer = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf);

            myOutPort = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Abfluss);
            myOutPortBecken = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf);
            myOutPortKlaer = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf);

            // The body must be child 0, because BoundingRect and SetNodeDirection read this[0] as
            // a GoRectangle.
            Add(myRectangle);

            if (myLabel != null)
            {
                Add(myLabel);
            }

            // Ports are added in the order inflow, outflow, basin overflow, clarifier overflow.
            // CopyObject relies on this order to tell the three output ports apart.
            if (myInPort != null)
            {
                Add(myInPort);
            }
            if (myOutPort != null)
            {
                Add(myOutPort);
            }
            if (myOutPortBecken != null)
            {
                Add(myOutPortBecken);
            }
            if (myOutPortKlaer != null)
            {
                Add(myOutPortKlaer);
            }

            // A positive id means a stored element. Its saved location, orientations, font size
            // and label type are read by reference into the inherited fields.
            if (id > 0)
            {
                // get screen element attributes
                KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager,
                    id,
                    ref loc,
                    ref nodeOrient,
                    ref labelOrient,
                    ref portOrientUe1,
                    ref portOrientUe2,
                    ref fontSize,
                    ref labelTypeA);

                // Port orientation 1 becomes the basin overflow side and orientation 2 the
                // clarifier overflow side, the same order SetElevationData writes them in.
                nodeDirection = (PositionKind)nodeOrient;
                labelPosition = (PositionKind)labelOrient;
                labelType = (LabelKind)labelTypeA;
                myOutPortBeckenPosition = (PositionKind)portOrientUe1;
                myOutPortKlaerPosition = (PositionKind)portOrientUe2;

                // Label- und Knotenbezeichnungen nachziehen ==> Umwidmung V7.4.2014.0
                SetLabel();

                // The body must be reshaped first, because port and label placement read
                // BoundingRect from the resized body.
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();

                // set the Position
                Location = loc;
            }
            else
            {
                // A new element keeps the inherited default direction and label position but still
                // needs its body, ports and label laid out.
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
            }

            // Applies the mode-dependent selectability and pen once the rectangle exists and
            // bRueckstau is loaded.
            ChangeView();

            ToolTipText = MainForm.Rm.GetString("MischwasserbauwerkLang");

            bInInitialize = false;
        }

        /// <summary>
        /// 
        /// </summary>
        public void SetToolTipText()
        {
            // For example, if AdditionalToolTipText is "X", the tooltip becomes the long name
            // followed by ": X". If it is empty or null, only the long name is used.
            string str = MainForm.Rm.GetString("MischwasserbauwerkLang");
            
            if (!string.IsNullOrEmpty(AdditionalToolTipText))
                  str += ": " + AdditionalToolTipText;
            
            ToolTipText = str;
        }

        /// <summary>
        ///
        /// </summary>
        protected GoRectangle CreateRectangle()
        {
            // Takes the node's current Size and Bounds. Selection and moving are turned off on the
            // child so that dragging acts on the whole node.
            GoRectangle rectangle = new GoRectangle();

            rectangle.Size = Size;
            rectangle.Bounds = Bounds;
            rectangle.Selectable = false;
            rectangle.Movable = false;

            rectangle.Pen = pen;

            return rectangle;
        }

        /// <summary>
        ///
        /// </summary>
        protected GoRectangle CreateInnerSmallerSquare()
        {
            // Pen is null, so this rectangle draws nothing even if it were painted; only its size
            // and center are used.
            GoRectangle innerSmallerSquare = new GoRectangle();

            innerSmallerSquare.Size = InnerSmallerSquareSize();
            innerSmallerSquare.Center = this.Center;
            innerSmallerSquare.Selectable = false;
            innerSmallerSquare.Movable = false;

            innerSmallerSquare.Pen = null;

            return innerSmallerSquare;
        }

        /// <summary>
        ///
        /// </summary>
        protected GoRectangle CreateInnerGreaterSquare()
        {
            // Same setup as the smaller square; at creation both have the same size, and only
            // InnerGreaterSquare widens one side later.
            GoRectangle innerSmallerSquare = new GoRectangle();

            innerSmallerSquare.Size = InnerGreaterSquareSize();
            innerSmallerSquare.Center = this.Center;
            innerSmallerSquare.Selectable = false;
            innerSmallerSquare.Movable = false;

            innerSmallerSquare.Pen = null;

            return innerSmallerSquare;
        }

        /// <summary>
        ///
        /// </summary>
        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            // Returns null when name is null, in which case Initialize does not add a label.
            KosimNodeLabel label = null;

            if (name != null)
            {
                label = new KosimNodeLabel();
                label.Text = name;
                label.Selectable = false;

                // align top oder bottom
                if (top)
                    label.Alignment = GoObject.MiddleBottom;
                else
                    label.Alignment = GoObject.MiddleTop;

                // Whatever the top argument selected above, this line sets the final alignment to
                // MiddleLeft.
                label.Alignment = GoObject.MiddleLeft;
                label.Editable = false;

                // Wrapping and multiline allow the multi-line texts built in SetLabel, which
                // separate fields with "\n".
                label.Wrapping = true;
                label.Multiline = true;
                label.FontSize = 9;
            }

            return label;
        }

        /// <summary>
        /// returns a bounding handle for the ToolBar
        /// </summary>
        public override IGoHandle CreateBoundingHandle()
        {
            // The handle covers only the body rectangle's bounds (BoundingRect), not the label or
            // ports.
            var gh = new GoHandle();

            gh.Bounds = this.BoundingRect;

            return gh;
        }

        /// <summary>
        /// Creates a Port according to PortType
        /// </summary>
        protected MischwasserbauwerkNodePort CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind type)
        {
            // A Zufluss port can only be the end of a link. Every other kind can only start one,
            // which is what lets the three overflow and outflow ports act as sources in Connect.
            MischwasserbauwerkNodePort port = new MischwasserbauwerkNodePort();

            if (type == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Zufluss)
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
        ///
        /// </summary>
        protected MischwasserbauwerkNodePort InPort(bool input)
        {
            // The input argument is not read; the result is always a port that accepts incoming
            // links only.
            MischwasserbauwerkNodePort myPort = new MischwasserbauwerkNodePort();

            myPort.IsValidFrom = false;
            myPort.IsValidTo = true;
            myPort.Input = true;

            return myPort;
        }

        #endregion

        #region methods

        /// <summary>
        /// called by TransportLink on connect to node set the following attributes in DB:
        /// target_id and source_id of transport link and element type and transport type of node
        /// </summary>
        public override void Connect(int id, IGoPort FromPort)
        {
            // in connect sollen die Verbindung in die Datenbank eingetragen werden
            // Verbindung auf dem Schema stellt TransportLink her
            // Links werden jetzt aus den anderen Tabellen abgeleitet

            KosimInventory.MischwasserbauwerkRow row;

            // Writes the new link's target id into the row and the matching targetInfo slot, but
            // only for the port that equals FromPort. The row must exist, since its fields are set
            // without a null check.
            row = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, UserFlags);

            foreach (GoPort port in this.Ports)
            {
                // The cast assumes every child port is a MischwasserbauwerkNodePort, which holds
                // for the ports Initialize creates.
                MischwasserbauwerkNodePort mwPort = (MischwasserbauwerkNodePort)port;

                // after the TransportLink.Connecting() method is executed
                // search for the port, where we have to set the id of the target node
                if (mwPort.Equals(FromPort))
                {
                    // in die Tabellen AbflussschemaElement, AbflussschemaVerbindung, UeberlaufschemaElement, UeberlaufschemaVerbindung,
                    // UeberlaufschemaEinzugsgebiet, UeberlaufschemaAuslass, UeberlaufschemaElementParameter
                    if (mwPort.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Abfluss)
                    {
                        row.IDZiel = id;
                        targetInfo[0].id = id;
                        // Only the outflow port is also registered with AbflussSystem; the
                        // overflow ports change only the row and targetInfo.
                        AbflussSystem.Connect(UserFlags, id);
                    }
                    else if (mwPort.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf)
                    {
                        // Connect eines Beckenüberlauf auch "bei entkoppelt" möglich
                        row.IDBeckenueberlauf = id;
                        targetInfo[1].id = id;
                        // With coupled overflows both overflow ids point to the same target. For
                        // example, connecting the basin overflow to node 42 sets IDBeckenueberlauf
                        // and IDKlaerueberlauf to 42, and targetInfo slots 1 and 2 to 42.
                        if (!ueberlaufEntkoppeln)
                        {
                            row.IDKlaerueberlauf = id;
                            targetInfo[2].id = id;
                        }
                    }
                    else if (mwPort.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
                    {
                        row.IDKlaerueberlauf = id;
                        targetInfo[2].id = id;
                    }
                }
            }
        }

        /// <summary>
        /// CheckPorts
        /// </summary>
        public void CheckPorts()
        {
            // Removes outgoing overflow links that the current type and decoupling setting do not
            // allow, and zeroes the matching row ids. The row must exist.
            KosimInventory.MischwasserbauwerkRow row;

            row = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, UserFlags);

            List<TransportLink> removeTransportLink = new List<TransportLink>();

            foreach (GoPort port in Ports)
            {
                MischwasserbauwerkNodePort mwPort = (MischwasserbauwerkNodePort)port;

                foreach (IGoLink link in mwPort.DestinationLinks)
                {
                    TransportLink transportLink = (TransportLink)link;

                    if (mwPort.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf ||
                        mwPort.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
                    {
                        // For DBH, DBN and the detention basin, the clarifier overflow link is
                        // kept only when the overflows are decoupled; the basin overflow link is
                        // always kept.
                        if (myTyp == MischwasserbauwerktypKind.DBH ||
                            myTyp == MischwasserbauwerktypKind.DBN ||
                            myTyp == MischwasserbauwerktypKind.RegenhaltebeckenDrosselung)
                        {
                            if (!ueberlaufEntkoppeln && mwPort.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
                            {
                                row.IDKlaerueberlauf = 0;

                                removeTransportLink.Add(transportLink);
                            }

                        }
                        else if (myTyp == MischwasserbauwerktypKind.FBH ||
                            myTyp == MischwasserbauwerktypKind.FBN ||
                            myTyp == MischwasserbauwerktypKind.ZentralbeckenNachweis)
                        {
                            if (mwPort.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
                            {
                                row.IDKlaerueberlauf = 0;

                                removeTransportLink.Add(transportLink);
                            }
                        }
                        else
                        {
                            // Every remaining type, Drosselabfluss included, keeps no overflow
                            // links: both are removed and both ids are zeroed.
                            if (mwPort.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf)
                            {
                                row.IDBeckenueberlauf = 0;

                                removeTransportLink.Add(transportLink);
                            }

                            if (mwPort.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
                            {
                                row.IDKlaerueberlauf = 0;

                                removeTransportLink.Add(transportLink);
                            }
                        }
                    }
                }
            }

            // Removal happens only after all ports have been enumerated, so the DestinationLinks
            // collections are not changed while they are being iterated.
            while (removeTransportLink.Count > 0)
            {
                TransportLink tl = removeTransportLink[0];
                KosimProject.KosimDoc.Remove(tl);
                removeTransportLink.Remove(tl);
            }
        }

        /// <summary>
        /// gets port (by reference) specified by the parameter
        /// port is an out parameter, since it is not allocated here
        /// typePort: PortKind
        /// port: IGoPort
        /// </summary>
        public override void Connect(PortKind typePort, ref IGoPort port)
        {
            // Maps a port kind to this node's port object. For any other kind, port keeps the
            // value the caller passed in.
            switch (typePort)
            {
                case PortKind.Ablauf:
                    port = myOutPort;
                    break;

                case PortKind.Beckenueberlauf:
                    port = myOutPortBecken;
                    break;

                case PortKind.Klaerueberlauf:
                    port = myOutPortKlaer;
                    break;

                case PortKind.Zulauf:
                    port = myInPort;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Chance View: change color on click event
        /// </summary>
        protected override Pen ChangeViewPen()
        {
            // A dashed pen is returned only when both this node's flag and the project's static
            // backflow setting are true. Without an inventory manager, statRueckstau stays false
            // and the solid pen is used.
            bool statRueckstau = false;

            if (KosimProject.inventoryManager != null)
            {
                statRueckstau = Simulationsgrunddaten.StatischerRueckstau(ref KosimProject.inventoryManager);
            }

            switch (KosimProject.modus)
            {
                case ModusKind.Bemessung:
                    if (bRueckstau)
                    {
                        if (statRueckstau)
                        {
                            return bemessungRueckstauPen;
                        }
                    }
                    return bemessungPen;

                case ModusKind.Systemoptimierung:
                    if (bRueckstau)
                    {
                        if (statRueckstau)
                        {
                            return systemoptimierungRueckstauPen;
                        }
                    }
                    return systemoptimierungPen;

                case ModusKind.NachweisFiktivesZentralbecken:
                    if (bRueckstau)
                    {
                        if (statRueckstau)
                        {
                            return fzbRueckstauPen;
                        }
                    }
                    return fzbPen;

                // Every mode not listed above, including NachweisLangzeitsimulation, uses the
                // Nachweis pens.
                default:
                    if (bRueckstau)
                    {
                        if (statRueckstau)
                        {
                            return nachweisRueckstauPen;
                        }
                    }
                    return nachweisPen;

            }
        }

        /// <summary>
        /// Chance View Selectable: change selctable flag on click event
        /// </summary>
        protected override void ChangeViewSelectable()
        {
            // Only the long-term simulation, design and system optimization modes allow selecting
            // the node. Every other mode, including the fictitious central basin mode, turns
            // selection off.
            switch (KosimProject.modus)
            {
                case ModusKind.NachweisLangzeitsimulation:
                    Selectable = true;
                    break;
                case ModusKind.Bemessung:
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
        ///
        /// </summary>
        public override void ClearTargetInfo(ref IGoPort FromPort)
        {
            // The counterpart of Connect: it zeroes the row id belonging to FromPort, and a
            // coupled basin overflow also clears the clarifier id. Only the row changes here;
            // targetInfo keeps its ids until GetTargetInfo reloads them.
            KosimInventory.MischwasserbauwerkRow row;

            row = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, UserFlags);

            if (row != null)
            {
                MischwasserbauwerkNodePort p = FromPort as MischwasserbauwerkNodePort;
                // A port of another class, or null, leaves the row unchanged.
                if (p != null)
                {
                    if (p.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Abfluss)
                    {
                        row.IDZiel = 0;

                        AbflussSystem.Disconnect(UserFlags);
                    }
                    else if (p.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf)
                    {
                        row.IDBeckenueberlauf = 0;
                        if (!ueberlaufEntkoppeln)
                        {
                            row.IDKlaerueberlauf = 0;
                        }
                    }
                    else if (p.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
                    {
                        row.IDKlaerueberlauf = 0;
                    }
                }
            }
        }

        /// <summary>
        /// InitTargetInfo
        /// </summary>
        public override void InitTargetInfo()
        {
            // Three slots, one per outgoing port, in the order outflow, basin overflow, clarifier
            // overflow. The constructor that reads a row and GetTargetInfo index them by that
            // order.
            sizeTargetInfo = 3;

            targetInfo = new TargetInfo[sizeTargetInfo];

            // abfluss port
            targetInfo[0] = new TargetInfo();
            targetInfo[0].id = 0;
            targetInfo[0].portType = PortKind.Ablauf;

            // becken ueberlauf
            targetInfo[1] = new TargetInfo();
            targetInfo[1].id = 0;
            targetInfo[1].portType = PortKind.Beckenueberlauf;

            // klaer ueberlauf
            targetInfo[2] = new TargetInfo();
            targetInfo[2].id = 0;
            targetInfo[2].portType = PortKind.Klaerueberlauf;
        }

        /// <summary>
        ///
        /// </summary>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            // Fills the caller's array from the current row. It needs a non-null row and an array
            // with at least three non-null entries.
            KosimInventory.MischwasserbauwerkRow row;

            row = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, UserFlags);

            targetInfo[0].id = row.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf;

            targetInfo[1].id = row.IDBeckenueberlauf;
            targetInfo[1].portType = PortKind.Beckenueberlauf;

            targetInfo[2].id = row.IDKlaerueberlauf;
            targetInfo[2].portType = PortKind.Klaerueberlauf;
        }

        /// <summary>
        /// setzt das CheckFeld des aktuellen ContextMenues
        /// </summary>
        protected override void SetCheckUeberlauf()
        {
            // Both items are cleared first so that exactly one ends up checked. Any Becken
            // position other than Left checks the Right item.
            this.menuUeberlaufLeft.Checked = false;
            this.menuUeberlaufRight.Checked = false;

            if (myOutPortBeckenPosition == PositionKind.Left)
            {
                menuUeberlaufLeft.Checked = true;
            }
            else
            {
                menuUeberlaufRight.Checked = true;
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetUeberlaufLeftMenuItem_Click(object sender, System.EventArgs e)
        {
            // Both overflow positions are always set together, so the two overflows sit on the
            // same side. The ports are moved before the new positions are written to the screen
            // data.
            myOutPortBeckenPosition = PositionKind.Left;
            myOutPortKlaerPosition = PositionKind.Left;

            SetPortPosition();

            // get view where context menu is open
            GoView view = GoContextMenu.FindView(sender as MenuItem);

            // Datenbankeintrag der Elementeverwaltung pro node
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager,
                UserFlags,
                Location,
                (int)nodeDirection,
                (int)labelPosition,
                (int)myOutPortBeckenPosition,
                (int)myOutPortKlaerPosition,
                myLabel.FontSize, (int)labelType);

            // repaint view if necessary
            if (view != null)
            {
                // UpdateViews repaints the views of that document so the moved ports show at once;
                // without a view, only the stored data changes.
                view.Document.UpdateViews();
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetUeberlaufRightMenuItem_Click(object sender, System.EventArgs e)
        {
            // Mirror of the Left handler. Here the view is looked up after saving, which does not
            // change the result.
            myOutPortBeckenPosition = PositionKind.Right;
            myOutPortKlaerPosition = PositionKind.Right;

            SetPortPosition();

            // Datenbankeintrag der Elementeverwaltung pro node
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager,
                UserFlags,
                Location,
                (int)nodeDirection,
                (int)labelPosition,
                (int)myOutPortBeckenPosition,
                (int)myOutPortKlaerPosition,
                myLabel.FontSize, (int)labelType);

            // get view where context menu is open
            GoView view = GoContextMenu.FindView(sender as MenuItem);

            // repaint view if necessary
            if (view != null)
            {
                view.Document.UpdateViews();
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="subhint"> Changed.Object == 1001 beim Runterschieben </param>
        /// <param name="oldInt"></param>
        /// <param name="oldVal"></param>
        /// <param name="oldRect"></param>
        /// <param name="newInt"></param>
        /// <param name="newVal"></param>
        /// <param name="newRect"></param>
        public override void Changed(int subhint, int oldInt, object oldVal, RectangleF oldRect, int newInt, object newVal, RectangleF newRect)
        {
            // The base handling runs first. The screen data is written only for subhint 1001,
            // outside Initialize, with an inventory manager and a non-zero id.
            base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
            if (subhint == 1001
                && !bInInitialize
                && KosimProject.inventoryManager != null
                && UserFlags != 0)
            {
                // Datenbankeintrag der Elementeverwaltung pro node
                KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager,
                    UserFlags,
                    Location,
                    (int)nodeDirection,
                    (int)labelPosition,
                    (int)myOutPortBeckenPosition,
                    (int)myOutPortKlaerPosition,
                    myLabel.FontSize,
                    (int)labelType);
            }
        }

        /// <summary>
        ///
        /// </summary>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            // The base copy brings the children along, but the copy's field references must be
            // pointed at the copy's own children, and the copy gets a new inventory row and id.
            MischwasserbauwerkNode copy = (MischwasserbauwerkNode)base.CopyObject(env);

            // create a new node in the Bauwerk table returning an id of the new node
            int id = Mischwasserbauwerk.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
            copy.UserFlags = id;

            // Counts non-input ports in child order. With the Add order from Initialize, the first
            // is the outflow, the second the basin overflow and any later one the clarifier
            // overflow.
            int nr = 0;

            foreach (GoObject item in copy)
            {
                if (item is KosimNodeLabel)
                {
                    KosimNodeLabel mycopy = (KosimNodeLabel)item;
                    copy.myLabel = mycopy;
                }
                else if (item is MischwasserbauwerkNodePort)
                {
                    MischwasserbauwerkNodePort port = (MischwasserbauwerkNodePort)item;
                    if (port.Input)
                    {
                        copy.myInPort = port;
                    }
                    else
                    {
                        if (nr == 0)
                        {
                            copy.myOutPort = port;
                            nr++;
                        }
                        else if (nr == 1)
                        {
                            copy.myOutPortBecken = port;
                            nr++;
                        }
                        else
                        {
                            copy.myOutPortKlaer = port;
                        }
                    }
                }
                else if (item is GoRectangle)
                {
                    GoRectangle myRect = (GoRectangle)item;
                    // This check comes after the label and port checks, so it applies only to
                    // rectangle children that are neither of those.
                    copy.myRectangle = myRect;
                }
            }

            // Datenbank "aktualisieren" unter der neuen id
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager,
                                            id,
                                            ref loc,
                                            ref nodeOrient,
                                            ref labelOrient,
                                            ref portOrientUe1,
                                            ref portOrientUe2,
                                            ref fontSize,
                                            ref labelTypeA);

            copy.nodeDirection = (PositionKind)nodeOrient;
            copy.labelType = (LabelKind)labelTypeA;
            copy.labelPosition = (PositionKind)labelOrient;

            // The label is set before the layout, and SetNodeDirection also places the ports and
            // the label on the copy.
            copy.SetLabel();
            copy.SetNodeDirection();
            copy.SetLabelPosition();

            return copy;
        }

        /// <summary>
        ///
        /// </summary>
        public override void SetLabel()
        {
            // The label text depends on labelType and the type. FullLabel adds volume and constant
            // throttle outflow where they apply, MinLabel shows only the name, and any other label
            // type clears the text. The row must exist.
            string labelText;

            KosimInventory.MischwasserbauwerkRow row = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, UserFlags);

            if (labelType == LabelKind.FullLabel)
            {
                if (myTyp == MischwasserbauwerktypKind.Drosselabfluss)
                {
                    // TypDrosselabfluss 0 is the only case that shows the constant throttle
                    // outflow; any other value shows the name only.
                    if (row.TypDrosselabfluss == 0)
                    {
                        // Format items skip index 1, so the volume is not shown for this type.
                        // "{2:0.0#}" prints one or two decimals: 12.5 stays 12.5 and 12.345
                        // becomes 12.35, with the current culture's separator.
                        labelText = string.Format(" {0} \n {3} [{4}]={2:0.0#} \n",
                            row.Bezeichnung,
                            row.Volumen,
                            row.DrosselleistungKonstant,
                            MainForm.Rm.GetString("DrosselabflussKurz"),
                            MainForm.Rm.GetString("LiterProSekunde"));
                    }
                    else
                    {
                        labelText = string.Format(" {0} \n", row.Bezeichnung);
                    }
                }
                else
                {
                    if (row.TypDrosselabfluss == 0)
                    {
                        // "{1:0}" rounds the volume to a whole number: 1234.6 is shown as 1235.
                        labelText = string.Format(" {0} \n {3} [m³]={1:0} \n {4} [{5}]={2:0.0#} \n",
                            row.Bezeichnung,
                            row.Volumen,
                            row.DrosselleistungKonstant,
                            MainForm.Rm.GetString("VolumenKurz"),
                            MainForm.Rm.GetString("DrosselabflussKurz"),
                            MainForm.Rm.GetString("LiterProSekunde"));
                    }
                    else
                    {
                        labelText = string.Format(" {0} \n {2} [m³]={1:0} \n",
                            row.Bezeichnung,
                            row.Volumen,
                            MainForm.Rm.GetString("VolumenKurz"));
                    }
                }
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
            // The text color follows the current pen, so the label matches the body's mode color
            // as of the last ChangeViewPen result.
            myLabel.TextColor = pen.Color;
        }

        /// <summary>
        /// create the Graphic Path for the MischwasserbauwerkNode
        /// small square inside, rectangle around smaller square
        /// </summary>
        void SetGraphicsPath()
        {
            // Both paths are marked NonSerialized, so they are null after binary deserialization
            // and are recreated here. Reset then clears the previous frame's lines.
            if (myPath == null)
            {
                myPath = new GraphicsPath();
            }
            myPath.Reset();
            myPath.FillMode = FillMode.Alternate;
            if (myPath2 == null)
            {
                myPath2 = new GraphicsPath();
            }
            myPath2.Reset();
            myPath2.FillMode = FillMode.Alternate;

            // create small squares
            myInnerSmallerSquare = InnerSmallerSquare();
            myInnerGreaterSquare = InnerGreaterSquare();

            // Fangbecken
            if (myTyp == MischwasserbauwerktypKind.FBH || myTyp == MischwasserbauwerktypKind.FBN
                || myTyp == MischwasserbauwerktypKind.ZentralbeckenNachweis)
            {
                // Collecting tanks get one line on the greater square's edge opposite the flow
                // direction. For example, for Right with the body at x 32 to 68 and y 40 to 60
                // (myStdSize 20), the line is at x 35 from y 60 to 40.
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom);
                        break;

                    case PositionKind.Bottom:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Top, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
                        break;

                    case PositionKind.Left:
                        myPath.AddLine(myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
                        break;

                    case PositionKind.Right:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Left, myInnerGreaterSquare.Top);
                        break;
                }
            }

            // Durchlaufbecken
            if (myTyp == MischwasserbauwerktypKind.DBH || myTyp == MischwasserbauwerktypKind.DBN)
            {
                // Flow-through tanks get the same line plus the smaller square's edge on the flow
                // side. For Right in the example above, the second line is at x 60.
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom);
                        myPath2.AddLine(myInnerSmallerSquare.Left, myInnerSmallerSquare.Top, myInnerSmallerSquare.Right, myInnerSmallerSquare.Top);
                        break;

                    case PositionKind.Bottom:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Top, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
                        myPath2.AddLine(myInnerSmallerSquare.Left, myInnerSmallerSquare.Bottom, myInnerSmallerSquare.Right, myInnerSmallerSquare.Bottom);
                        break;

                    case PositionKind.Left:
                        myPath.AddLine(myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
                        myPath2.AddLine(myInnerSmallerSquare.Left, myInnerSmallerSquare.Bottom, myInnerSmallerSquare.Left, myInnerSmallerSquare.Top);
                        break;

                    case PositionKind.Right:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Left, myInnerGreaterSquare.Top);
                        myPath2.AddLine(myInnerSmallerSquare.Right, myInnerSmallerSquare.Bottom, myInnerSmallerSquare.Right, myInnerSmallerSquare.Top);
                        break;
                }
            }

            // RHB
            if (myTyp == MischwasserbauwerktypKind.RegenhaltebeckenDrosselung)
            {
                // The detention basin gets one line on the greater square's edge on the flow side,
                // the opposite edge from the collecting tank.
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Top, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
                        break;

                    case PositionKind.Bottom:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom);
                        break;

                    case PositionKind.Left:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Left, myInnerGreaterSquare.Top);
                        break;

                    case PositionKind.Right:
                        myPath.AddLine(myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
                        break;
                }
            }

            // Drosselabfluss
            if (myTyp == MischwasserbauwerktypKind.Drosselabfluss)
            {
                // Throttle outflow draws a diagonal across the whole body instead of using the
                // squares. Types not handled in these four blocks get no inner lines.
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        myPath.AddLine(myRectangle.Left, myRectangle.Bottom, myRectangle.Right, myRectangle.Top);
                        break;

                    case PositionKind.Bottom:
                        myPath.AddLine(myRectangle.Left, myRectangle.Top, myRectangle.Right, myRectangle.Bottom);
                        break;

                    case PositionKind.Left:
                        myPath.AddLine(myRectangle.Right, myRectangle.Top, myRectangle.Left, myRectangle.Bottom);
                        break;

                    case PositionKind.Right:
                        myPath.AddLine(myRectangle.Left, myRectangle.Top, myRectangle.Right, myRectangle.Bottom);
                        break;
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        public override void SetNodeDirection()
        {
            // Reads child 0 as the body, which depends on Initialize adding the rectangle first.
            // Its center is kept so that swapping the sides turns the shape in place.
            GoRectangle body = (GoRectangle)this[0];
            PointF center = body.Center;

            switch (nodeDirection)
            {
                case PositionKind.Bottom:
                case PositionKind.Top:

                    // Vertical directions swap the sides: with myStdSize 20 the body becomes 20
                    // wide and 36 tall, compared with 36 × 20 for Left and Right.
                    myRectangle.Width = myStdSize;
                    myRectangle.Height = myStdSize * faktorPlus;
                    myRectangle.Center = center;

                    break;

                case PositionKind.Left:
                case PositionKind.Right:

                    myRectangle.Width = myStdSize * faktorPlus;
                    myRectangle.Height = myStdSize;
                    myRectangle.Center = center;

                    break;
            }

            // Ports and label are placed against the new body bounds, so they must follow the
            // resize.
            SetPortPosition();
            SetLabelPosition();
        }

        /// <summary>
        ///
        /// </summary>
        internal void SetPortPosition()
        {
            GoRectangle body = new GoRectangle();

            // must not set Center, get exception
            body.Bounds = BoundingRect;

            // The inflow sits on the side opposite the flow direction and the outflow on the flow
            // side. For example, Right puts the inflow at the left middle and the outflow at the
            // right middle.
            switch (nodeDirection)
            {
                case PositionKind.Bottom:

                    // set In und Out-Port
                    myInPort.SetSpotLocation(GoObject.Middle, body, GoObject.MiddleTop);
                    myOutPort.SetSpotLocation(GoObject.Middle, body, GoObject.MiddleBottom);

                    break;

                case PositionKind.Left:

                    // set In und Out-Port
                    myInPort.SetSpotLocation(GoObject.Middle, body, GoObject.MiddleRight);
                    myOutPort.SetSpotLocation(GoObject.Middle, body, GoObject.MiddleLeft);

                    break;

                case PositionKind.Right:

                    // set In und Out-Port
                    myInPort.SetSpotLocation(GoObject.Middle, body, GoObject.MiddleLeft);
                    myOutPort.SetSpotLocation(GoObject.Middle, body, GoObject.MiddleRight);

                    break;

                case PositionKind.Top:

                    // set In und Out-Port
                    myInPort.SetSpotLocation(GoObject.Middle, body, GoObject.MiddleBottom);
                    myOutPort.SetSpotLocation(GoObject.Middle, body, GoObject.MiddleTop);

                    break;
            }

            // se position of overflows
            if (myTyp == MischwasserbauwerktypKind.DBH || myTyp == MischwasserbauwerktypKind.DBN)
            {
                // Only decoupled flow-through tanks get two separate overflow ports; the method
                // returns here so the shared layout below is not applied as well.
                if (ueberlaufEntkoppeln)
                {
                    SetPortPositionDurchlaufbecken();
                    return;
                }
            }

            // Every type listed here gets a single visible basin overflow port, including coupled
            // flow-through tanks. Any other type hides both overflow ports.
            if (myTyp == MischwasserbauwerktypKind.FBH || myTyp == MischwasserbauwerktypKind.FBN
                || myTyp == MischwasserbauwerktypKind.ZentralbeckenNachweis
                || myTyp == MischwasserbauwerktypKind.Drosselabfluss
                || myTyp == MischwasserbauwerktypKind.DBH || myTyp == MischwasserbauwerktypKind.DBN
                || myTyp == MischwasserbauwerktypKind.RegenhaltebeckenDrosselung)
            {
                SetPortPositionFangbecken();
            }
            else
            {
                myOutPortBecken.Visible = false;
                myOutPortKlaer.Visible = false;
            }
        }

        /// <summary>
        ///
        /// </summary>
        void SetPortPositionFangbecken()
        {
            GoRectangle body = new GoRectangle();

            // must not set Center, get exception
            body.Bounds = BoundingRect;
            // The basin overflow port is placed on the smaller square, which is recomputed from
            // the current body first.
            myInnerSmallerSquare = InnerSmallerSquare();
            int outPortBeckenSpot = 0;

            // first remove all links connected to smaller Port
            myOutPortBecken.Visible = true;
            // In this layout the clarifier overflow is hidden, and its links are removed from the
            // document as well.
            myOutPortKlaer.Visible = false;
            // The port's Links are collected first and removed afterwards, so the collection is
            // not changed during enumeration.
            List<TransportLink> removeLinks = new List<TransportLink>();
            foreach (IGoLink linkMischwasserbauwerkSmallerSquare in myOutPortKlaer.Links)
            {
                TransportLink tlmw = linkMischwasserbauwerkSmallerSquare as TransportLink;

                if (tlmw != null)
                {
                    removeLinks.Add(tlmw);
                }
            }
            foreach (TransportLink tl in removeLinks)
            {
                KosimProject.KosimDoc.Remove(tl);
            }

            // The port goes to a side midpoint across the flow direction. For example, Top with
            // Left uses the square's left middle, and Right with Left uses its top middle. A
            // position other than Left or Right leaves the spot at 0.
            if (myOutPortBeckenPosition == PositionKind.Left)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        outPortBeckenSpot = GoObject.MiddleLeft;
                        break;

                    case PositionKind.Left:
                        outPortBeckenSpot = GoObject.MiddleBottom;
                        break;

                    case PositionKind.Right:
                        outPortBeckenSpot = GoObject.MiddleTop;
                        break;

                    case PositionKind.Bottom:
                        outPortBeckenSpot = GoObject.MiddleRight;
                        break;
                }
            }
            else if (myOutPortBeckenPosition == PositionKind.Right)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        outPortBeckenSpot = GoObject.MiddleRight;
                        break;

                    case PositionKind.Left:
                        outPortBeckenSpot = GoObject.MiddleTop;
                        break;

                    case PositionKind.Right:
                        outPortBeckenSpot = GoObject.MiddleBottom;
                        break;

                    case PositionKind.Bottom:
                        outPortBeckenSpot = GoObject.MiddleLeft;
                        break;
                }
            }

            myOutPortBecken.SetSpotLocation(1, myInnerSmallerSquare, outPortBeckenSpot);
        }

        /// <summary>
        ///
        /// </summary>
        void SetPortPositionDurchlaufbecken()
        {
            GoRectangle body = new GoRectangle();

            // must not set Center, get exception
            body.Bounds = BoundingRect;
            // Both squares are rebuilt first, because the basin overflow uses corners of the
            // greater square and the clarifier overflow uses corners of the smaller square.
            myInnerGreaterSquare = InnerGreaterSquare();
            myInnerSmallerSquare = InnerSmallerSquare();
            int outPortBeckenSpot = 0;
            int outPortKlaerSpot = 0;

            // Both overflow ports are shown, and no links are removed here.
            myOutPortBecken.Visible = true;
            myOutPortKlaer.Visible = true;


            // Example for direction Right with both positions Left: the basin port goes to the
            // greater square's top-left corner at (35, 40) and the clarifier port to the smaller
            // square's top-right corner at (60, 40). Both sit on the top edge, 25 apart.
            if (myOutPortBeckenPosition == PositionKind.Left)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        outPortBeckenSpot = GoObject.BottomLeft;
                        break;

                    case PositionKind.Left:
                        outPortBeckenSpot = GoObject.BottomRight;
                        break;

                    case PositionKind.Right:
                        outPortBeckenSpot = GoObject.TopLeft;
                        break;

                    case PositionKind.Bottom:
                        outPortBeckenSpot = GoObject.TopRight;
                        break;
                }
            }
            else if (myOutPortBeckenPosition == PositionKind.Right)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        outPortBeckenSpot = GoObject.BottomRight;
                        break;

                    case PositionKind.Left:
                        outPortBeckenSpot = GoObject.TopRight;
                        break;

                    case PositionKind.Right:
                        outPortBeckenSpot = GoObject.BottomLeft;
                        break;

                    case PositionKind.Bottom:
                        outPortBeckenSpot = GoObject.TopLeft;
                        break;
                }
            }


            if (myOutPortKlaerPosition == PositionKind.Left)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        outPortKlaerSpot = GoObject.TopLeft;
                        break;

                    case PositionKind.Left:
                        outPortKlaerSpot = GoObject.BottomLeft;
                        break;

                    case PositionKind.Right:
                        outPortKlaerSpot = GoObject.TopRight;
                        break;

                    case PositionKind.Bottom:
                        outPortKlaerSpot = GoObject.BottomRight;
                        break;
                }
            }
            else if (myOutPortKlaerPosition == PositionKind.Right)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        outPortKlaerSpot = GoObject.TopRight;
                        break;

                    case PositionKind.Left:
                        outPortKlaerSpot = GoObject.TopLeft;
                        break;

                    case PositionKind.Right:
                        outPortKlaerSpot = GoObject.BottomRight;
                        break;

                    case PositionKind.Bottom:
                        outPortKlaerSpot = GoObject.BottomLeft;
                        break;
                }
            }

            // The corners differ between the two squares, which keeps the two overflow ports from
            // landing on the same point.
            myOutPortBecken.SetSpotLocation(1, myInnerGreaterSquare, outPortBeckenSpot);
            myOutPortKlaer.SetSpotLocation(1, myInnerSmallerSquare, outPortKlaerSpot);
        }

        /// <summary>
        ///
        /// </summary>
        public override void SetLabelPosition()
        {
            GoRectangle labelBounds = new GoRectangle();

            // The label is placed against the body's bounds, not against the whole group.
            labelBounds.Bounds = BoundingRect;

            switch (labelPosition)
            {
                case PositionKind.Top:

                    // Each case puts the label just outside the body on the chosen side. For Top,
                    // the label's bottom-left touches the body's top-left; for Left, the label's
                    // right middle touches the body's left middle. Any other labelPosition leaves
                    // the label where it is.
                    myLabel.SetSpotLocation(GoObject.BottomLeft, labelBounds, GoObject.TopLeft);

                    break;

                case PositionKind.Left:

                    myLabel.SetSpotLocation(GoObject.MiddleRight, labelBounds, GoObject.MiddleLeft);

                    break;

                case PositionKind.Right:

                    myLabel.SetSpotLocation(GoObject.MiddleLeft, labelBounds, GoObject.MiddleRight);

                    break;

                case PositionKind.Bottom:

                    myLabel.SetSpotLocation(GoObject.TopLeft, labelBounds, GoObject.BottomLeft);

                    break;
            }
        }

        /// <summary>
        ///
        /// </summary>
        public override void ChangeView()
        {
            // Updates selectability and the body pen for the current mode and backflow state;
            // Rueckstau and Initialize call it after changes.
            ChangeViewSelectable();
            myRectangle.Pen = ChangeViewPen();
        }

        /// <summary>
        /// The nodes need to paint their background and its GoObject!
        /// </summary>
        public override void Paint(Graphics g, GoView view)
        {
            // The paths are rebuilt on every paint from the current body, type and direction.
            // There is no separate invalidation step when those change.
            SetGraphicsPath();

            pen = ChangeViewPen();

            // The base paints the children first, so the type lines are drawn on top of the body.
            base.Paint(g, view);

            g.DrawPath(pen, myPath);
            g.DrawPath(pen, myPath2);

        }

        /// <summary>
        /// gibt den Path in Abhänigkeit der Richtung (node_direction) des MischwasserbauwerkNode und einem Offset als SizeF zurück
        /// </summary>
        private GraphicsPath GetPath(SizeF offset)
        {
            // The offset argument is not read; the result is the path last built by
            // SetGraphicsPath.
            return myPath;
        }

        /// <summary>
        /// gibt den Path in Abhänigkeit der Richtung (node_direction) des MischwasserbauwerkNode zurück
        /// </summary>
        private void ResetPath()
        {
            // After disposal, the field is null, and SetGraphicsPath creates a new path on the
            // next paint.
            if (myPath != null)
            {
                myPath.Dispose();
                myPath = null;
            }
        }


        #endregion

        #region properties

        /// <summary>
        ///
        /// </summary>
        public MischwasserbauwerkNodeInfo NodeInfo
        {
            get { return nodeInfo; }
        }

        /// <summary>
        ///
        /// </summary>
        public GoRectangle Rectangle
        {
            get { return myRectangle; }
        }

        /// <summary>
        ///
        /// </summary>
        public RectangleF BoundingRect
        {
            get
            {
                // These are the bounds of child 0, the body rectangle. Port, label and handle
                // placement therefore ignore the label's extent.
                GoRectangle myRect = (GoRectangle)this[0];
                RectangleF mybounds = myRect.Bounds;

                return mybounds;
            }
        }

        /// <summary>
        ///
        /// </summary>
        public MischwasserbauwerktypKind Mischwasserbauwerktyp
        {
            get { return myTyp; }
            // Setting the type only stores it. The paint lines pick it up on the next Paint, but
            // port layout changes only after SetPortPosition runs.
            set { myTyp = value; }
        }

        /// <summary>
        ///
        /// </summary>
        public bool UeberlaufEntkoppeln
        {
            // Write-only. As with the type, the port layout and the Connect and CheckPorts rules
            // use the new value only on their next call.
            set { ueberlaufEntkoppeln = value; }
        }

        #endregion
    }
}

/*
 * Builds the diagram node for one Mischwasserbauwerk inventory row, and keeps that row's links,
 * target ids and stored screen layout in step with the diagram. The node's children are an outer
 * rectangle, a label and four ports: a Zufluss input plus Abfluss, Beckenueberlauf and
 * Klaerueberlauf outputs. Two inner squares are computed but never added as children; they only
 * serve as reference geometry. Initialize reads the row's type, the UeberlaufEntkoppeln and
 * RueckstauBerechnen flags and the stored location and orientation, then lays out the rectangle,
 * the ports and the label in that order. The Connect, ClearTargetInfo and CheckPorts methods write
 * the connected target ids back to the row, and Changed saves moves through SetElevationData.
 * Paint rebuilds the type-specific marker lines on every call and picks its pen from
 * KosimProject.modus and the backwater flags.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View.Node
{
	/// <summary>
	/// Zusammenfassung für MischwasserbauwerkNode.
	/// </summary>
	[Serializable]
	public class MischwasserbauwerkNode : KosimNode
	{
		#region Member variables 

			/// <summary>
			/// Outer shape of the node and its MainObjekt. Initialize adds it before any other
			/// child, and BoundingRect reads the first child as a GoRectangle, so every port and
			/// label position is measured from this rectangle.
			/// </summary>
			protected GoRectangle myRectangle;
			/// <summary>
			/// Reference rectangles only, never added to the group. They are rebuilt from
			/// myRectangle whenever lines or overflow ports are placed, so they always follow the
			/// rectangle's current size and centre.
			/// </summary>
			protected GoRectangle myInnerSmallerSquare;
			protected GoRectangle myInnerGreaterSquare;

			protected PointF Z;
			protected PointF B;
			protected PointF K;
			protected PointF Q;
			protected PointF C;

			/// <summary>
			/// Not serialized, so after deserialization the field is null; SetGraphicsPath creates
			/// a new path when it finds null.
			/// </summary>
			[NonSerialized]
			private GraphicsPath myPath = new GraphicsPath();
			[NonSerialized]
			private GraphicsPath myPath2 = new GraphicsPath();

			/// <summary>
			/// Initialize and CopyObject both assign these four fields, and Connect(PortKind, ref
			/// IGoPort) hands them out by port kind.
			/// </summary>
			protected MischwasserbauwerkNodePort myInPort;
			protected MischwasserbauwerkNodePort myOutPort;
			protected MischwasserbauwerkNodePort myOutPortBecken;
			protected MischwasserbauwerkNodePort myOutPortKlaer;

			protected int numPorts;

			/// <summary>
			/// When false, a link at the Beckenueberlauf port also sets the Klaerueberlauf target,
			/// so both overflows share one target. When true for DBN or DBH, both overflow ports
			/// are shown separately.
			/// </summary>
			protected bool ueberlaufEntkoppeln;
			/// <summary>
			/// Aspect factors for the rectangle. With myStdSize 20, RectangleSize gives 36 x 18,
			/// and SetNodeDirection then makes it 36 x 20 along the flow axis.
			/// </summary>
			private static float faktorPlus = 1.8f;
			private static float faktorMinus = 0.9f;

			/// <summary>
			/// Dashed pens, returned by ChangeViewPen only when the node's Rueckstau flag and the
			/// project's static backwater setting are both true.
			/// </summary>
			protected Pen nachweisRueckstauPen;
			protected Pen bemessungRueckstauPen;
			protected Pen systemoptimierungRueckstauPen;
			protected Pen fzbRueckstauPen;

			/// <summary>
			/// Stays DBN when Initialize finds no inventory row. Port layout, drawn lines, label
			/// format and CheckPorts all branch on this value.
			/// </summary>
			protected MischwasserbauwerktypKind myTyp = MischwasserbauwerktypKind.DBN;

			/// <summary>
			/// Side of the flow axis on which each overflow port sits. These are saved through
			/// SetElevationData and read back as portOrientUe1 and portOrientUe2.
			/// </summary>
			protected PositionKind myOutPortBeckenPosition = PositionKind.Left;
			protected PositionKind myOutPortKlaerPosition = PositionKind.Left;

			// Rückstaumarkierung
			private bool bRueckstau = false;

			protected bool horizontal = true;

		#endregion

		#region Property

		/// <summary>
		/// Rückstaukennzeichnung
		/// </summary>
		public bool Rueckstau
		{
			// The setter reapplies the pen at once through ChangeView, so the dashed outline shows
			// without waiting for a repaint.
			get{return bRueckstau;}
			set 
			{
				bRueckstau = value;
				ChangeView(); 
			}
		}

		/// <summary>
		/// Backing field that SetToolTipText appends after the base tool tip text; nothing here
		/// computes it.
		/// </summary>
		private string additionalToolTipText;
		/// <summary>
		/// The text that was calculated to be shown in the tool tip
		/// </summary>
		public String AdditionalToolTipText
		{
			get { return additionalToolTipText; }
			set { additionalToolTipText = value; }
		}

		#endregion

		#region Create/Destroy/Set

		/// <summary>
		/// With id 0, the branch that loads the stored layout is skipped and the label shows the
		/// short resource text, so the node keeps its default orientation until it is tied to a
		/// row.
		/// </summary>
		public MischwasserbauwerkNode() : base()
		{
            Initialize(0, MainForm.Rm.GetString("MischwasserbauwerkKurz"));
		}

		/// <summary>
		/// Looks up the row's Bezeichnung for the label and then builds the node like the row
		/// constructor, but does not copy target ids.
		/// </summary>
		public MischwasserbauwerkNode(int id) : base()
		{
			Initialize(id, Mischwasserbauwerk.GetBezeichnung(ref KosimProject.inventoryManager.dsKosimInventory, id));
		}
		
		/// <summary>
		/// After Initialize, the three target ids are copied into targetInfo by index. This relies
		/// on the InitTargetInfo layout (0 Ablauf, 1 Beckenueberlauf, 2 Klaerueberlauf) already
		/// being in place.
		/// </summary>
		public MischwasserbauwerkNode(KosimInventory.MischwasserbauwerkRow row) : base()
		{
			Initialize(row.id, row.Bezeichnung);
			targetInfo[0].id = row.IDZiel;
			targetInfo[1].id = row.IDBeckenueberlauf;
			targetInfo[2].id = row.IDKlaerueberlauf;
		}

		/// <summary>
		/// Static factories that each forward to the matching constructor.
		/// </summary>
		public static MischwasserbauwerkNode Create() 
		{
			return new MischwasserbauwerkNode();
		}

		public static MischwasserbauwerkNode Create(int id) 
		{
			return new MischwasserbauwerkNode(id);
		}

		public static MischwasserbauwerkNode Create(KosimInventory.MischwasserbauwerkRow row)
		{
			return new MischwasserbauwerkNode(row);
		}
		#endregion

		#region Position/Size

		/// <summary>
		/// Position und Dimension des Mischwasserbauwerk-Rechteck
		/// </summary>
		/// <returns></returns>
		private SizeF RectangleSize()
		{
			// Initial size before orientation. For myStdSize 20 it is 36 x 18, which
			// SetNodeDirection replaces by 36 x 20 or 20 x 36.
			return new SizeF(myStdSize * faktorPlus, myStdSize * faktorMinus);
		}

		/// <summary>
		/// Position und Dimension des Mischwasserbauwerk-Inner-SmallerSquare
		/// </summary>
		/// <returns></returns>
		private SizeF InnerSmallerSquareSize()
		{
			// Both inner sizes are a plain myStdSize square; only InnerGreaterSquare widens its
			// square along the flow axis.
			return new SizeF(myStdSize, myStdSize);
		}

		/// <summary>
		/// Position und Dimension des Mischwasserbauwerk-Inner-GreaterSquare
		/// </summary>
		/// <returns></returns>
		private SizeF InnerGreaterSquareSize()
		{
			return new SizeF(myStdSize, myStdSize);
		}

		/// <summary>
		/// Position und Dimension des Mischwasserbauwerk-Inner-SmallerSquare
		/// </summary>
		/// <returns></returns>
		private GoRectangle InnerSmallerSquare()
		{
			// Position am Rechteck ausrichten (Center)
			PointF p = myRectangle.Center;

			// Inner Square erzeugen ...
			GoRectangle q = new GoRectangle();
			// Bounds are copied first so that the edge not overwritten keeps the rectangle's
			// extent; re-centring then puts the square on the rectangle's middle. Example: a
			// rectangle 36 x 20 at (0,0) gives a 20 x 20 square from x 8 to 28.
			q.Bounds = myRectangle.Bounds;
			q.Width = myStdSize;
			q.Height= myStdSize;
			q.Center = p;

			// Rückgabewert bilden
			return q;
		}

		/// <summary>
		/// Position und Dimension des Mischwasserbauwerk-Inner-GreaterSquare
		/// </summary>
		/// <returns></returns>
		private GoRectangle InnerGreaterSquare()
		{
			// Position am Rechteck ausrichten (Center)
			PointF p = myRectangle.Center;

			// Inner Square erzeugen ...
			GoRectangle q = new GoRectangle();
			// Only the dimension along the flow axis becomes 1.5 x myStdSize; the other keeps the
			// rectangle's extent. Example: direction Left on a 36 x 20 rectangle at (0,0) gives a
			// 30 x 20 box from x 3 to 33. With any other direction value the box equals the
			// rectangle.
			q.Bounds = myRectangle.Bounds;
			if (nodeDirection == PositionKind.Left || nodeDirection == PositionKind.Right){q.Width = myStdSize + (myStdSize/2f);}
			if (nodeDirection == PositionKind.Top || nodeDirection == PositionKind.Bottom){q.Height= myStdSize + (myStdSize/2f);}
			q.Center = p;

			// Rückgabewert bilden
			return q;
		}

		#endregion

		#region Object auf dem Bildschirm

		/// <summary>
		/// Initialisiert alle Objekte und fügt sie in den Bildschirm ein
		/// </summary>
		public void Initialize(int id, string bezeichnung)
		{
			#region Pens
                
				// While set, Changed writes nothing back to the database, so the layout steps
				// below do not save intermediate positions; it is cleared at the end of
				// Initialize.
				bInInitialize = true;

                horizontal = true;
                numPorts = 1;
                if (numPorts <= 0) numPorts = 1;

				// Without an inventory manager or a matching row, the type stays DBN and both
				// flags keep their current values.
				if (KosimProject.inventoryManager != null)
				{
                    KosimInventory.MischwasserbauwerkRow mischwasserbauwerkRow = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, id);
					if (mischwasserbauwerkRow != null)
					{
						myTyp = (MischwasserbauwerktypKind)mischwasserbauwerkRow.mischwasserbauwerktyp;
						ueberlaufEntkoppeln = mischwasserbauwerkRow.UeberlaufEntkoppeln;
						// Assigned to the field, not through the Rueckstau property, because the
						// property calls ChangeView, which needs myRectangle, and myRectangle is
						// only created further down.
						bRueckstau = mischwasserbauwerkRow.RueckstauBerechnen;
					}
				}
					// The mode pens come from the base class. pen starts as the nachweis pen, so
					// CreateRectangle gives the outline that pen until ChangeView picks the one
					// for the current mode.
					bemessungPen.Color = Color.Black;
					systemoptimierungPen.Color = Color.Black;
					nachweisRueckstauPen = new Pen(Color.Black);
					nachweisRueckstauPen.DashStyle = DashStyle.Dash;
					bemessungRueckstauPen = new Pen(Color.Black);
					bemessungRueckstauPen.DashStyle = DashStyle.Dash;

					fzbRueckstauPen = new Pen(Color.LightGray);
					fzbRueckstauPen.DashStyle = DashStyle.Dash;

					systemoptimierungRueckstauPen = new Pen(Color.Black);
					systemoptimierungRueckstauPen.DashStyle = DashStyle.Dash;

					pen = nachweisPen;

            #endregion

			// Objekt anlegen
			Selectable = true;
			Movable = true;
			Resizable = false;
			// Size must be set before CreateRectangle, which copies Size and Bounds into the outer
			// rectangle.
			Size = RectangleSize();

			// UserFlags carries the inventory id; every row lookup, link write and layout save in
			// this class uses it, and 0 means no row.
			UserFlags = id;

			// Objekt füllen
			myRectangle = CreateRectangle();
			MainObjekt = myRectangle;
			myInnerSmallerSquare = CreateInnerSmallerSquare();
			myInnerGreaterSquare = CreateInnerGreaterSquare();
            myLabel = CreateLabel(true, bezeichnung);
			// Zufluss is created as an input port that can only end links; the three other kinds
			// can only start links.
			myInPort = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Zufluss);
			myOutPort = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Abfluss);
			myOutPortBecken = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf);
			myOutPortKlaer = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf);
			myOutPort = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Abfluss);
			myOutPortBecken = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf);
			myOutPortKlaer = CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf);

			// Added first so that it becomes child 0, which BoundingRect depends on; the later Add
			// calls skip null members, such as a label built from a null name.
			Add(myRectangle);
            if (myLabel != null) Add(myLabel);
			if (myInPort != null) Add(myInPort);
			if (myOutPort != null) Add(myOutPort);
			if (myOutPortBecken != null) Add(myOutPortBecken);
			if (myOutPortKlaer != null) Add(myOutPortKlaer);

			// Objektposition von Datenbank holen
			if (id > 0)
			{
				// These ref targets are fields declared outside this file; GetElevationData fills
				// them and the casts below turn them into the enum-typed layout fields.
				KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, 
				                                   ref loc, 
				                                   ref nodeOrient, ref labelOrient, 
                                                   ref portOrientUe1, ref portOrientUe2,
				                                   ref fontSize, ref labelTypeA);

                nodeDirection = (PositionKind)nodeOrient;
                labelPosition = (PositionKind)labelOrient;
                labelType = (LabelKind)labelTypeA;
                myOutPortBeckenPosition = (PositionKind)portOrientUe1;
                myOutPortKlaerPosition = (PositionKind)portOrientUe2;

				// SetLabel reads the row for UserFlags and formats its text by labelType, so it
				// runs only in this branch; with id 0 the label keeps the text given to
				// CreateLabel.
				SetLabel();

				// Direction comes first because it resizes the rectangle, and the port and label
				// placement measure from BoundingRect.
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();

				// Location is set last, so the group moves as one unit after its internal layout
				// is done; bInInitialize keeps Changed from saving this move.
				Location = loc;
			}
			else
			{
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();
			}
			// Applies the current mode's selectability and outline pen now that the rectangle
			// exists.
			ChangeView();

            // Base tool tip only; SetToolTipText adds AdditionalToolTipText when a caller asks for
            // it.
            ToolTipText = MainForm.Rm.GetString("MischwasserbauwerkLang");

			bInInitialize = false;
		}


        public void SetToolTipText()
        {
            // Example: with AdditionalToolTipText "xyz" the tool tip becomes the long resource
            // name followed by ": xyz"; a null or empty value leaves the base text alone.
            string toolTipText = MainForm.Rm.GetString("MischwasserbauwerkLang");
            if (!String.IsNullOrEmpty(AdditionalToolTipText))
            {
                toolTipText += ": " + AdditionalToolTipText;
            }
            ToolTipText = toolTipText;
        }

		/// <summary>
		/// Erzeuge Rectangle für den KosimNode
		/// </summary>
		/// <returns></returns>
		protected GoRectangle CreateRectangle()
		{
			GoRectangle myRectangle = new GoRectangle();

			myRectangle.Size = Size;
			myRectangle.Bounds = Bounds;
			myRectangle.Pen = pen;
			// Child rectangle is neither selectable nor movable, so clicks and drags act on the
			// node as a whole.
			myRectangle.Selectable = false;
			myRectangle.Movable = false;

			return myRectangle;
		}

		/// <summary>
		/// Erzeuge Rectangle für den KosimNode
		/// </summary>
		/// <returns></returns>
		protected GoRectangle CreateInnerSmallerSquare()
		{
			GoRectangle myRectangle = new GoRectangle();

			myRectangle.Size = InnerSmallerSquareSize();
			myRectangle.Center = Center;
			// A null pen draws no outline; these squares are geometry helpers only.
			myRectangle.Pen = null;
			myRectangle.Selectable = false;
			myRectangle.Movable = false;

			return myRectangle;
		}

		/// <summary>
		/// Erzeuge Rectangle für den KosimNode
		/// </summary>
		/// <returns></returns>
        protected GoRectangle CreateInnerGreaterSquare()
		{
			GoRectangle myRectangle = new GoRectangle();

			myRectangle.Size = InnerGreaterSquareSize();
			myRectangle.Center = Center;
			myRectangle.Pen = null;
			myRectangle.Selectable = false;
			myRectangle.Movable = false;

			return myRectangle;
		}

		/// <summary>
		/// Creates a KosimNodeLabel for this MischwasserbauwerkNode
		/// </summary>
		/// <returns></returns>
		protected KosimNodeLabel CreateLabel(bool top, string name)
		{
            KosimNodeLabel label = null;

            // A null name yields a null label, which Initialize then does not add as a child.
            if (name != null)
            {
			    label = new KosimNodeLabel();
				label.Text = name;
                label.Name = name;
			    label.Selectable =false;
			    if(top) label.Alignment = GoObject.MiddleBottom;
                else label.Alignment = GoObject.MiddleTop;
                label.Alignment = GoObject.MiddleLeft;
			    label.Editable =false;
			    label.Wrapping = true;
			    label.Multiline = true;
			    label.FontSize = 9;
            }

			return label;
		}

		/// <summary>
		/// Creates a handle for this object.
		/// </summary>
		public override IGoHandle CreateBoundingHandle()
		{
			// Selection handle covering the outer rectangle's bounds rather than the whole group
			// with its label.
			return new GoHandle() { Bounds = BoundingRect };
		}

		#endregion

		#region Port

		/// <summary>
		/// Erzeuge Ports
		/// </summary>
		/// <returns></returns>
		protected MischwasserbauwerkNodePort CreatePort(MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind type)
		{
			MischwasserbauwerkNodePort port = new MischwasserbauwerkNodePort();

			// Zufluss can only receive links (IsValidTo); every other kind can only start them
			// (IsValidFrom), which keeps flow one-way through the node.
			if(type == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Zufluss)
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
		/// Erzeuge Ports
		/// </summary>
		/// <returns></returns>
        protected MischwasserbauwerkNodePort InPort(bool input)
		{
            MischwasserbauwerkNodePort port = new MischwasserbauwerkNodePort();
			port.IsValidFrom = false;
			port.IsValidTo = true;
            port.Input = true;

			return port;
		}

        /// <summary>
        /// Connect the ports to targets..
        /// </summary>
        public override void Connect(int id, IGoPort FromPort)
        {
            // The row is fetched once, then the matching port's kind decides which target fields
            // take the new id. Example: id 42 at Beckenueberlauf with ueberlaufEntkoppeln false
            // sets IDBeckenueberlauf, IDKlaerueberlauf, targetInfo[1] and targetInfo[2] all to 42.
            KosimInventory.MischwasserbauwerkRow MischwasserbauwerkRow = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, UserFlags);
            foreach (MischwasserbauwerkNodePort port in this.Ports)
            {
                if (port.Equals(FromPort))
                {
                    if (port.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Abfluss)
                    {
                        MischwasserbauwerkRow.IDZiel = id;
                        targetInfo[0].id = id;

                        // Only the Abfluss connection is passed to AbflussSystem; overflow targets
                        // are kept only in the row and in targetInfo.
                        AbflussSystem.Connect(UserFlags, id);
                    }
                    else if (port.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf)
                    {
                        if (MischwasserbauwerkRow.IDBeckenueberlauf != id) MischwasserbauwerkRow.IDBeckenueberlauf = id;
                        if (targetInfo[1].id != id) targetInfo[1].id = id;

                        // Coupled overflows share one target, so the Klaerueberlauf fields follow
                        // the basin overflow.
                        if (!ueberlaufEntkoppeln)
                        {
                            if (MischwasserbauwerkRow.IDKlaerueberlauf != id) MischwasserbauwerkRow.IDKlaerueberlauf = id;
                            if (targetInfo[2].id != id) targetInfo[2].id = id;
                        }
                    }
                    else if (port.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
                    {
                        if (MischwasserbauwerkRow.IDKlaerueberlauf != id) MischwasserbauwerkRow.IDKlaerueberlauf = id;
                        if (targetInfo[2].id != id) targetInfo[2].id = id;
                    }
                }
            }
        }

		/// <summary>
		/// Collects the outgoing overflow links that the current type and flag do not allow, sets
		/// the matching row id to 0, and removes those links afterwards. DBN, DBH and SKUE drop
		/// Klaerueberlauf links only when not decoupled; FBH, FBN and SKOE always drop them; every
		/// other type drops both overflow kinds.
		/// </summary>
		public void CheckPorts()
		{
			KosimInventory.MischwasserbauwerkRow MischwasserbauwerkRow = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, UserFlags);
			System.Collections.Generic.List<TransportLink> links = new System.Collections.Generic.List<TransportLink>();
			foreach (MischwasserbauwerkNodePort port in this.Ports)
			{
				foreach(TransportLink tl in port.DestinationLinks)
				{
					if (port.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf ||
						port.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
					{
						if (myTyp == MischwasserbauwerktypKind.DBN || myTyp == MischwasserbauwerktypKind.DBH || myTyp == MischwasserbauwerktypKind.SKUE)
						{
							if (!ueberlaufEntkoppeln && port.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
							{
								MischwasserbauwerkRow.IDKlaerueberlauf = 0;
								links.Add(tl);
							}
						}
						else if (myTyp == MischwasserbauwerktypKind.FBH || myTyp == MischwasserbauwerktypKind.FBN || myTyp == MischwasserbauwerktypKind.SKOE)
						{
							if (port.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
							{
								MischwasserbauwerkRow.IDKlaerueberlauf = 0;
								links.Add(tl);
							}
						}
						else
						{
							if (port.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf)
							{
								MischwasserbauwerkRow.IDBeckenueberlauf = 0;
								links.Add(tl);
							}
							if (port.PortType ==MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
							{
								MischwasserbauwerkRow.IDKlaerueberlauf = 0;
								links.Add(tl);
							}
						}
					}
				}
			}
			// Removal happens after both loops, so the DestinationLinks collections are not
			// changed while they are being enumerated.
			while(links.Count > 0)
			{
				TransportLink tl = links[0];
				KosimProject.KosimDoc.Remove(tl);
				links.Remove(tl);
			}
		}

        /// <summary>
        /// Connect the ports to targets..
        /// </summary>
        public override void Connect(PortKind typePort, ref IGoPort port)
        {
            // Maps a port kind to this node's port. Zufluss1 to Zufluss3 and any kind not listed
            // leave the caller's port unchanged.
            switch (typePort)
            {
                case PortKind.Ablauf:
                    port = myOutPort;
                    break;
                case PortKind.Zulauf:
                    port = myInPort;
                    break;
                case PortKind.Zufluss1:
                case PortKind.Zufluss2:
                case PortKind.Zufluss3:
                    break;
				case PortKind.Beckenueberlauf:
					port = myOutPortBecken;
					break;
				case PortKind.Klaerueberlauf:
					port = myOutPortKlaer;
					break;
            }
        }

        /// <summary>
        /// Change the view of the node (f.i. line pen / fill color)
        /// </summary>
        protected override Pen ChangeViewPen()
        {
			// Modus festlegen
			ModusKind modus = KosimProject.modus;

			// Statischen Rückstau laden (wenn gewünscht)
			bool opRueckstau = false;
			// Without an inventory manager the static backwater setting counts as off, so no
			// dashed pen is ever chosen.
			if (KosimProject.inventoryManager != null)
			{
				opRueckstau = Simulationsgrunddaten.StatischerRueckstau(ref KosimProject.inventoryManager);
			}

			// Modus bestimmen
            switch (modus)
            {
				case ModusKind.Bemessung:
					if (bRueckstau == true)
					{
						if (opRueckstau == true)
						{
							return bemessungRueckstauPen;
						}
					}
					else
					{
						return bemessungPen;
					}
					return bemessungPen;
				case ModusKind.Systemoptimierung:
					if (bRueckstau == true)
					{
						if (opRueckstau == true)
						{
							return systemoptimierungRueckstauPen;
						}
					}
					else
					{
						return systemoptimierungPen;
					}
					return systemoptimierungPen;
				case ModusKind.NachweisFiktivesZentralbecken:
					if (bRueckstau == true)
					{
						if (opRueckstau == true)
						{
							return fzbRueckstauPen;
						}
					}
					else
					{
						return fzbPen;
					}
					return fzbPen;
				case ModusKind.NachweisLangzeitsimulation:
                default:
					if (bRueckstau == true)
					{
						if (opRueckstau == true)
						{
							return nachweisRueckstauPen;
						}
					}
					else
					{
						return nachweisPen;
					}
					return nachweisPen;
            }
        }

		/// <summary>
		/// Change the view of the node (f.i. line pen / fill color)
		/// </summary>
		protected override void ChangeViewSelectable()
		{
			// Only the three listed modes make the node selectable; NachweisFiktivesZentralbecken
			// and any unknown mode lock it.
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
				case ModusKind.NachweisFiktivesZentralbecken:
				default:
					Selectable = false;
					break;
			}
		}

		/// <summary>
		/// Clear the information about the connection to the target
		/// </summary>
		public override void ClearTargetInfo(ref IGoPort FromPort)
		{
			// Mirrors Connect by zeroing the row ids for the given port, including the coupled
			// Klaerueberlauf when not decoupled; it leaves targetInfo untouched. A missing row or
			// a foreign port type does nothing.
			KosimInventory.MischwasserbauwerkRow MischwasserbauwerkRow = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, UserFlags);
			if (MischwasserbauwerkRow != null)
			{
				MischwasserbauwerkNodePort port = FromPort as MischwasserbauwerkNodePort;
				if (port != null)
				{
					if (port.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Abfluss)
					{
						MischwasserbauwerkRow.IDZiel = 0;
						AbflussSystem.Disconnect(UserFlags);
					}
					else if (port.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Beckenueberlauf)
					{
						MischwasserbauwerkRow.IDBeckenueberlauf = 0;
						if (!ueberlaufEntkoppeln) MischwasserbauwerkRow.IDKlaerueberlauf = 0;
					}
					else if (port.PortType == MischwasserbauwerkNodePort.MischwasserbauwerkNodePortKind.Klaerueberlauf)
					{
						MischwasserbauwerkRow.IDKlaerueberlauf = 0;
					}
				}
			}
		}

		/// <summary>
		/// Init the TargetInfo-Members
		/// </summary>
		public override void InitTargetInfo()
		{
            // The fixed index layout here (0 Ablauf, 1 Beckenueberlauf, 2 Klaerueberlauf) is what
            // the row constructor and Connect write into by index.
            sizeTargetInfo = 3;
            targetInfo = new TargetInfo[sizeTargetInfo];
			targetInfo[0] = new TargetInfo();
			targetInfo[0].id = 0;
            targetInfo[0].portType = PortKind.Ablauf;
			targetInfo[1] = new TargetInfo();
			targetInfo[1].id = 0;
			targetInfo[1].portType = PortKind.Beckenueberlauf;
			targetInfo[2] = new TargetInfo();
			targetInfo[2].id = 0;
			targetInfo[2].portType = PortKind.Klaerueberlauf;
		}

        /// <summary>
        /// Retrieves the target info for this link
        /// </summary>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            // The parameter hides the field of the same name, so this fills the caller's array,
            // which needs three non-null entries, with the row's current ids.
            KosimInventory.MischwasserbauwerkRow MischwasserbauwerkRow = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, UserFlags);
            targetInfo[0].id = MischwasserbauwerkRow.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf;
            targetInfo[1].id = MischwasserbauwerkRow.IDBeckenueberlauf;
            targetInfo[1].portType = PortKind.Beckenueberlauf;
            targetInfo[2].id = MischwasserbauwerkRow.IDKlaerueberlauf;
            targetInfo[2].portType = PortKind.Klaerueberlauf;
        }

        /// <summary>
        /// Enable the correct item in the context menu
        /// </summary>
        protected override void SetCheckUeberlauf()
        {
            // Any position other than Left checks the Right item, so exactly one of the two items
            // is checked.
            menuUeberlaufLeft.Checked = false;
            menuUeberlaufRight.Checked = false;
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
        /// Set the overflow ports in the context menu to the left
        /// </summary>
        protected override void SetUeberlaufLeftMenuItem_Click(object sender, EventArgs e)
        {
            // Both overflow ports move together, since the menu has a single Left/Right choice;
            // the new sides are then saved with the rest of the stored layout.
            myOutPortBeckenPosition = PositionKind.Left;
            myOutPortKlaerPosition = PositionKind.Left;
            SetPortPosition();

		    GoView view = GoContextMenu.FindView(sender as System.Windows.Forms.MenuItem);

            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location, (int)nodeDirection,
                                               (int)labelPosition, (int)myOutPortBeckenPosition, (int)myOutPortKlaerPosition, (double)myLabel.FontSize,
                                               (int)labelType);

		    // The view is found from the menu item; without one the saved state is still updated
		    // but the views are not refreshed.
		    if (view != null) view.Document.UpdateViews();
        }

        /// <summary>
        /// Set the overflow ports in the context menu to the right
        /// </summary>
        protected override void SetUeberlaufRightMenuItem_Click(object sender, EventArgs e)
        {
            myOutPortBeckenPosition = PositionKind.Right;
            myOutPortKlaerPosition = PositionKind.Right;
            SetPortPosition();

            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location, (int)nodeDirection,
                                               (int)labelPosition, (int)myOutPortBeckenPosition, (int)myOutPortKlaerPosition, (double)myLabel.FontSize,
                                               (int)labelType);

		    GoView view = GoContextMenu.FindView(sender as System.Windows.Forms.MenuItem);
		    if (view != null) view.Document.UpdateViews();
        }

        /// <summary>
        /// Save changes of this object in the database
        /// </summary>
		public override void Changed(int subhint, int oldInt, object oldVal, RectangleF oldRect,
			int newInt, object newVal, RectangleF newRect)
		{
			// Only bounds changes are saved, and none while Initialize runs or for a node with
			// UserFlags 0 that has no row.
			base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
			if (subhint != GoObject.ChangedBounds) return;
			if (bInInitialize) return;

			if (KosimProject.inventoryManager != null)
			{
				if (UserFlags != 0)
				{
                    KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location, (int)nodeDirection,
                                                       (int)labelPosition, (int)myOutPortBeckenPosition, (int)myOutPortKlaerPosition, (double)myLabel.FontSize,
                                                       (int)labelType);
				}
			}
		}

		/// <summary>
		/// Create a new copy of this node
		/// </summary>
		public override GoObject CopyObject(GoCopyDictionary env)
		{
			// The base copy duplicates the children, but this node's member fields still need to
			// point at the copies; a new inventory row is created and its id stored in UserFlags.
			MischwasserbauwerkNode newMischwasserbauwerkNode = (MischwasserbauwerkNode) base.CopyObject(env);
			int Mwbid = Mischwasserbauwerk.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
			newMischwasserbauwerkNode.UserFlags = Mwbid;

			int count = 0;

			foreach(GoObject o in newMischwasserbauwerkNode)
			{
				if (o is KosimNodeLabel)
				{
					KosimNodeLabel label = (KosimNodeLabel) o;
					newMischwasserbauwerkNode.myLabel = label;
				}
				else if (o is MischwasserbauwerkNodePort)
				{
					MischwasserbauwerkNodePort port = (MischwasserbauwerkNodePort) o;
					if (port.Input) newMischwasserbauwerkNode.myInPort = port;
					else
					{
						// Non-input ports are assigned by encounter order: first Abfluss, then
						// Beckenueberlauf, then the rest to Klaerueberlauf. This matches the order
						// in which Initialize adds them.
						if (count == 0)
						{
							newMischwasserbauwerkNode.myOutPort = port;
							count++;
						}
						else if (count == 1)
						{
							newMischwasserbauwerkNode.myOutPortBecken = port;
							count++;
						}
						else
						{
							newMischwasserbauwerkNode.myOutPortKlaer = port;
						}
					}
				}
				else if (o is GoRectangle)
				{
					GoRectangle myGoRect = (GoRectangle) o;
					newMischwasserbauwerkNode.myRectangle = myGoRect;
				}
			}

            // The ref targets are this source node's layout fields, filled with the stored data
            // for the new id, and then copied into the copy's direction and label settings.
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, Mwbid, ref loc,
                                               ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2,
                                               ref fontSize, ref labelTypeA);

            newMischwasserbauwerkNode.nodeDirection = (PositionKind)nodeOrient;
            newMischwasserbauwerkNode.labelType = (LabelKind)labelTypeA;
            newMischwasserbauwerkNode.labelPosition = (PositionKind)labelOrient;

   			// Runs on the copy, so the label text comes from the newly created row.
   			newMischwasserbauwerkNode.SetLabel();
			newMischwasserbauwerkNode.SetLabelPosition();

			return newMischwasserbauwerkNode;
		}

		/// <summary>
		/// Korrigiert die Position der Unter-Objekte: Rechteck, Labels, Linien & Ports
		/// </summary>
		public override void CorrectPositions()
		{
			// Only restores MainObjekt; the child positions themselves are not recalculated here.
			if (MainObjekt != myRectangle) MainObjekt = myRectangle;
		}

        /// <summary>
        /// Set the name of this node
        /// </summary>
        public override void SetLabel()
        {
            string labelText;
			KosimInventory.MischwasserbauwerkRow MischwasserbauwerkRow = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, UserFlags);
            // Volume uses "#####0" and throttle flow uses "#####0.0#". Example: Volumen 1234.6
            // shows as 1235, and a throttle of 12 shows as 12.0. MinLabel shows just the name, and
            // any other label type shows empty text.
            if (labelType == LabelKind.FullLabel)
            {
				// A RUE shows no volume; only with TypDrosselabfluss 0 is the constant throttle
				// flow added, formatted with up to two decimals, e.g. 12.5.
				if (myTyp == MischwasserbauwerktypKind.RUE)
				{
					if (MischwasserbauwerkRow.TypDrosselabfluss == (int)TypDrosselabflussMischwasserbauwerkKind.konstant) labelText = String.Format(" {0} \n {3} [{4}]={2:#####0.0#} \n",   MischwasserbauwerkRow.Bezeichnung, MischwasserbauwerkRow.Volumen, MischwasserbauwerkRow.DrosselleistungKonstant, MainForm.Rm.GetString("DrosselabflussKurz"), MainForm.Rm.GetString("LiterProSekunde"));
					else                                                labelText = String.Format(" {0} \n",                                      MischwasserbauwerkRow.Bezeichnung, MischwasserbauwerkRow.Volumen, MischwasserbauwerkRow.DrosselleistungKonstant, MainForm.Rm.GetString("DrosselabflussKurz"), MainForm.Rm.GetString("LiterProSekunde"));
				}
				else
				{
					if (MischwasserbauwerkRow.TypDrosselabfluss == (int)TypDrosselabflussMischwasserbauwerkKind.konstant) labelText = String.Format(" {0} \n {3} [m³]={1:#####0} \n {4} [{5}]={2:#####0.0#} \n", MischwasserbauwerkRow.Bezeichnung, MischwasserbauwerkRow.Volumen, MischwasserbauwerkRow.DrosselleistungKonstant, MainForm.Rm.GetString("VolumenKurz"), MainForm.Rm.GetString("DrosselabflussKurz"), MainForm.Rm.GetString("LiterProSekunde"));
					else                                                labelText = String.Format(" {0} \n {2} [m³]={1:#####0} \n",                 MischwasserbauwerkRow.Bezeichnung, MischwasserbauwerkRow.Volumen, MainForm.Rm.GetString("VolumenKurz"));
				}
            }
            else if (labelType == LabelKind.MinLabel)
            {
                labelText = String.Format(" {0} \n", MischwasserbauwerkRow.Bezeichnung);
            }
            else labelText = "";

            // The text colour follows the pen of the last Paint or Initialize, so the label
            // matches the outline's mode colour.
            myLabel.Name = MischwasserbauwerkRow.Bezeichnung;
            myLabel.Text = labelText;
            myLabel.TextColor = pen.Color;
        }
		#endregion

		#region Position der Objekte

		private void SetGraphicsPath()
		{
			// Both paths are recreated when null (after deserialization or ResetPath) and cleared
			// on every call, so each Paint draws only the current geometry.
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
            // The inner squares are rebuilt from the current rectangle, so lines follow moves and
            // direction changes.
            myInnerSmallerSquare = InnerSmallerSquare();
            myInnerGreaterSquare = InnerGreaterSquare();

			// The direction names the outlet side. FBH, FBN and SKOE draw one line on the inlet
			// edge of the greater box. Example: direction Left on a 36 x 20 rectangle at (0,0)
			// draws x = 33 from y 20 to 0.
			if (myTyp == MischwasserbauwerktypKind.FBH || myTyp == MischwasserbauwerktypKind.FBN || myTyp == MischwasserbauwerktypKind.SKOE)
			{
				switch (nodeDirection)
				{
					case PositionKind.Bottom:
						myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Top, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
						break;
					case PositionKind.Top:
						myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom);
						break;
					case PositionKind.Right:
						myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Left, myInnerGreaterSquare.Top);
						break;
					case PositionKind.Left:
						myPath.AddLine(myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
						break;
				}
			}
			else if (myTyp == MischwasserbauwerktypKind.DBN || myTyp == MischwasserbauwerktypKind.DBH)
			{
				switch (nodeDirection)
				{
					case PositionKind.Bottom:
						myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Top, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
                        myPath2.AddLine(myInnerSmallerSquare.Left, myInnerSmallerSquare.Bottom, myInnerSmallerSquare.Right, myInnerSmallerSquare.Bottom);
						break;
					case PositionKind.Top:
						myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom);
                        myPath2.AddLine(myInnerSmallerSquare.Left, myInnerSmallerSquare.Top, myInnerSmallerSquare.Right, myInnerSmallerSquare.Top);
						break;
					case PositionKind.Right:
						myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Left, myInnerGreaterSquare.Top);
                        myPath2.AddLine(myInnerSmallerSquare.Right, myInnerSmallerSquare.Bottom, myInnerSmallerSquare.Right, myInnerSmallerSquare.Top);
						break;
					case PositionKind.Left:
						myPath.AddLine(myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
                        myPath2.AddLine(myInnerSmallerSquare.Left, myInnerSmallerSquare.Bottom, myInnerSmallerSquare.Left, myInnerSmallerSquare.Top);
						break;
				}
			}
			else if (myTyp == MischwasserbauwerktypKind.SKUE)
			{
				switch (nodeDirection)
				{
					case PositionKind.Bottom:
						myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom);
						break;
					case PositionKind.Top:
						myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Top, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
						break;
					case PositionKind.Right:
						myPath.AddLine(myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
						break;
					case PositionKind.Left:
						myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Left, myInnerGreaterSquare.Top);
						break;
				}
			}
			else if (myTyp == MischwasserbauwerktypKind.RUE)
			{
				switch (nodeDirection)
				{
					case PositionKind.Bottom:
						myPath.AddLine(myRectangle.Left, myRectangle.Top, myRectangle.Right, myRectangle.Bottom);
						break;
					case PositionKind.Top:
						myPath.AddLine(myRectangle.Left, myRectangle.Bottom, myRectangle.Right, myRectangle.Top);
						break;
					case PositionKind.Right:
						myPath.AddLine(myRectangle.Left, myRectangle.Top, myRectangle.Right, myRectangle.Bottom);
						break;
					case PositionKind.Left:
						myPath.AddLine(myRectangle.Right, myRectangle.Top, myRectangle.Left, myRectangle.Bottom);
						break;
				}
			}
		}

		/// <summary>
		/// Richtet Rechteck des Mischwasserbauwerk aus
		/// </summary>
		public override void SetNodeDirection()
		{
			// Neue Orientierung des Mischwasserbauwerk-Rechtecks bilden
            float mitteX = (myRectangle.Center).X;
            float mitteY = (myRectangle.Center).Y;

            switch (nodeDirection)
            {
                case PositionKind.Bottom:
                case PositionKind.Top:
					myRectangle.Width = myStdSize;
					myRectangle.Height = myStdSize * faktorPlus;
					myRectangle.Center = new PointF(mitteX, mitteY);
                    break;
                case PositionKind.Left:
                case PositionKind.Right:
					myRectangle.Width = myStdSize * faktorPlus;
					myRectangle.Height = myStdSize;
					myRectangle.Center = new PointF(mitteX, mitteY);
                    break;
            }

			// Ports and label are positioned from BoundingRect, so they are recomputed after the
			// resize.
			SetPortPosition();
			SetLabelPosition();
		}
	
		/// <summary>
		/// Port-Anordnung für Mischwasserbauwerk
		/// </summary>
		internal void SetPortPosition()
		{
			// The outlet sits in the middle of the side named by nodeDirection and the inlet in
			// the middle of the opposite side. Example: Right puts the inlet at the left middle
			// and the outlet at the right middle.
			GoRectangle rectDummy = new GoRectangle();

			rectDummy.Bounds = BoundingRect;
			switch (nodeDirection)
			{
				case PositionKind.Bottom:
					myInPort.SetSpotLocation(GoObject.Middle, rectDummy, GoObject.MiddleTop);
					myOutPort.SetSpotLocation(GoObject.Middle, rectDummy, GoObject.MiddleBottom);
					break;
				case PositionKind.Right:
					myInPort.SetSpotLocation(GoObject.Middle, rectDummy, GoObject.MiddleLeft);
					myOutPort.SetSpotLocation(GoObject.Middle, rectDummy, GoObject.MiddleRight);
					break;
				case PositionKind.Top:
					myInPort.SetSpotLocation(GoObject.Middle, rectDummy, GoObject.MiddleBottom);
					myOutPort.SetSpotLocation(GoObject.Middle, rectDummy, GoObject.MiddleTop);
					break;
				case PositionKind.Left:
					myInPort.SetSpotLocation(GoObject.Middle, rectDummy, GoObject.MiddleRight);
					myOutPort.SetSpotLocation(GoObject.Middle, rectDummy, GoObject.MiddleLeft);
					break;
			}

			if (myTyp == MischwasserbauwerktypKind.DBN || myTyp == MischwasserbauwerktypKind.DBH)
			{
				// Decoupled DBN or DBH returns early with two separate overflow ports.
				if (ueberlaufEntkoppeln == true)
				{
					SetPortPositionDurchlaufbecken();
					return;
				}
			}
			// DBN and DBH reach this list only when the overflows are not
			// decoupled (the decoupled case has already returned), so for them a single basin
			// overflow port is shown and the clarifier overflow port is hidden.
			if (myTyp == MischwasserbauwerktypKind.FBH
					|| myTyp == MischwasserbauwerktypKind.FBN
					|| myTyp == MischwasserbauwerktypKind.SKOE
                    || myTyp == MischwasserbauwerktypKind.RUE
					|| myTyp == MischwasserbauwerktypKind.DBN
					|| myTyp == MischwasserbauwerktypKind.DBH
					|| myTyp == MischwasserbauwerktypKind.SKUE)
			{
                SetPortPositionFangbecken();
			}
            else
            {
                // Types not listed hide both overflow ports.
                myOutPortBecken.Visible = false;
                myOutPortKlaer.Visible = false;
            }
		}

        /// <summary>
        /// Port-Anordnung für Fangbecken
        /// </summary>
        private void SetPortPositionFangbecken()
        {
            GoRectangle boundRect = new GoRectangle();
            boundRect.Bounds = BoundingRect;
            myInnerSmallerSquare = InnerSmallerSquare();
            int point = 0;

            // Only the basin overflow is shown here. Any transport links still attached to the
            // hidden Klaerueberlauf port are removed from the document, so no link stays on an
            // invisible port.
            myOutPortBecken.Visible = true;
            myOutPortKlaer.Visible = false;
            System.Collections.Generic.List<TransportLink> klaerLinks = new System.Collections.Generic.List<TransportLink>();
            foreach (IGoLink link in myOutPortKlaer.Links)
            {
                TransportLink tl = link as TransportLink;
                if (tl != null)
                {
                    klaerLinks.Add(tl);
                }
            }
            foreach (TransportLink tl in klaerLinks)
            {
                KosimProject.KosimDoc.Remove(tl);
            }

            // The basin port sits at the middle of one long side of the smaller square, across the
            // flow axis. Example: direction Left with setting Left uses the bottom middle; setting
            // Right uses the top middle.
            if (myOutPortBeckenPosition == PositionKind.Left)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Left:
                        point = MiddleBottom;
                        break;
                    case PositionKind.Right:
                        point = MiddleTop;
                        break;
                    case PositionKind.Top:
                        point = MiddleLeft;
                        break;
                    case PositionKind.Bottom:
                        point = MiddleRight;
                        break;
                }
            }
            else if (myOutPortBeckenPosition == PositionKind.Right)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Left:
                        point = MiddleTop;
                        break;
                    case PositionKind.Right:
                        point = MiddleBottom;
                        break;
                    case PositionKind.Top:
                        point = MiddleRight;
                        break;
                    case PositionKind.Bottom:
                        point = MiddleLeft;
                        break;
                }
            }

            myOutPortBecken.SetSpotLocation(GoObject.Middle, myInnerSmallerSquare, point);
        }

        /// <summary>
        /// Port-Anordnung für Durchlaufbecken
        /// </summary>
        private void SetPortPositionDurchlaufbecken()
        {
            GoRectangle boundRect = new GoRectangle();
            boundRect.Bounds = BoundingRect;
            myInnerGreaterSquare = InnerGreaterSquare();
            myInnerSmallerSquare = InnerSmallerSquare();
            int point = 0;
            int point2 = 0;

            myOutPortBecken.Visible = true;
            myOutPortKlaer.Visible = true;

            // For the decoupled layout, the basin port takes the inlet-side corner of the greater
            // box on the chosen side. Example: direction Left, setting Left, rectangle 36 x 20 at
            // (0,0) gives BottomRight at (33,20).
            if (myOutPortBeckenPosition == PositionKind.Left)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Left:
                        point = GoObject.BottomRight;
                        break;
                    case PositionKind.Right:
                        point = GoObject.TopLeft;
                        break;
                    case PositionKind.Top:
                        point = GoObject.BottomLeft;
                        break;
                    case PositionKind.Bottom:
                        point = GoObject.TopRight;
                        break;
                }
            }
            else if (myOutPortBeckenPosition == PositionKind.Right)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Left:
                        point = GoObject.TopRight;
                        break;
                    case PositionKind.Right:
                        point = GoObject.BottomLeft;
                        break;
                    case PositionKind.Top:
                        point = GoObject.BottomRight;
                        break;
                    case PositionKind.Bottom:
                        point = GoObject.TopLeft;
                        break;
                }
            }

			// The Klaerueberlauf port takes the outlet-side corner of the smaller square on the
			// same side; in the same example BottomLeft gives (8,20), so the two ports sit on one
			// edge.
			if (myOutPortKlaerPosition == PositionKind.Left)
			{
				switch (nodeDirection)
				{
					case PositionKind.Left:
						point2 = GoObject.BottomLeft;
						break;
					case PositionKind.Right:
						point2 = GoObject.TopRight;
						break;
					case PositionKind.Top:
						point2 = GoObject.TopLeft;
						break;
					case PositionKind.Bottom:
						point2 = GoObject.BottomRight;
						break;
				}
			}
			else if (myOutPortKlaerPosition == PositionKind.Right)
			{
				switch (nodeDirection)
				{
					case PositionKind.Left:
						point2 = GoObject.TopLeft;
						break;
					case PositionKind.Right:
						point2 = GoObject.BottomRight;
						break;
					case PositionKind.Top:
						point2 = GoObject.TopRight;
						break;
					case PositionKind.Bottom:
						point2 = GoObject.BottomLeft;
						break;
				}
			}

			myOutPortBecken.SetSpotLocation(GoObject.Middle, myInnerGreaterSquare, point);
			myOutPortKlaer.SetSpotLocation(GoObject.Middle, myInnerSmallerSquare, point2);
        }

		/// <summary>
		/// Richtet Label des Mischwasserbauwerk aus
		/// </summary>
		public override void SetLabelPosition()
		{
			GoRectangle rectDummy = new GoRectangle();

			// The label is placed just outside the outer rectangle on the labelPosition side:
			// middles align for Left and Right, left edges align for Top and Bottom. Any other
			// value leaves the label where it is.
			rectDummy.Bounds = BoundingRect;
			switch (labelPosition)
			{
				case PositionKind.Left:
					myLabel.SetSpotLocation(GoObject.MiddleRight, rectDummy, GoObject.MiddleLeft);
					break;
				case PositionKind.Right:
					myLabel.SetSpotLocation(GoObject.MiddleLeft, rectDummy, GoObject.MiddleRight);
					break;
				case PositionKind.Top:
					myLabel.SetSpotLocation(GoObject.BottomLeft, rectDummy, GoObject.TopLeft);
					break;
				case PositionKind.Bottom:
					myLabel.SetSpotLocation(GoObject.TopLeft, rectDummy, GoObject.BottomLeft);
					break;
			}
		}

		/// <summary>
		/// Ändert Ansicht des Mischwasserbauwerk
		/// </summary>
		public override void ChangeView()
		{
			// ChangeView only sets the rectangle's outline; the marker lines get their pen in
			// Paint.
			ChangeViewSelectable();
			myRectangle.Pen = ChangeViewPen();
		}

		#region Paint einer Node

		/// <summary>
		/// Zeichnen der Node
		/// </summary>
		/// <param name="g">Graphics-Objekt</param>
		/// <param name="view">GoView</param>
		public override void Paint(Graphics g, GoView view)
		{
			// Geometry and pen are recomputed on every paint. base.Paint draws the children first,
			// and the type-specific lines are then overlaid with the same mode pen; the stored pen
			// is also what SetLabel uses for the text colour.
			SetGraphicsPath();
			pen = ChangeViewPen();

			base.Paint(g, view);
			g.DrawPath(pen, myPath);
			g.DrawPath(pen, myPath2);
		}
		#endregion

		#endregion

		private GraphicsPath GetPath(SizeF offset)
		{
			return myPath;
		}

		private void ResetPath()
		{	
				// Disposes the path and sets it to null; the next SetGraphicsPath builds a fresh
				// one.
				if (myPath != null)
				{
					myPath.Dispose();
					myPath = null;
				}
		}

		#region Zugriffsmethoden

		/// <summary>
		/// Zugriffsmethode für das Rechteck-Objekt
		/// </summary>
		public GoRectangle Rectangle
		{
			get {return myRectangle;}
		}

		/// <summary>
		/// Accessor-Verfahren für BoundingRect (Rechteck-Objekt)
		/// </summary>
		public RectangleF BoundingRect
		{
			// Reads child 0, which Initialize makes the outer rectangle; all port and label
			// placement is measured from these bounds.
			get { return((GoRectangle) this[0]).Bounds; }
		}

		/// <summary>
		/// Accessor-Verfahren für Mischwasserbauwerk
		/// </summary>
		public MischwasserbauwerktypKind Mischwasserbauwerktyp
		{
			get {return myTyp;}
			// Setting the type changes no layout by itself; port placement follows from
			// SetPortPosition, and the lines follow from the next Paint.
			set {myTyp = value;}
		}

		/// <summary>
		/// Accessor-Verfahren für ueberlaufEntkoppeln
		/// </summary>
		public bool UeberlaufEntkoppeln
		{
			// Write-only; it changes linking and port layout only on the next Connect, CheckPorts
			// or SetPortPosition call.
			set {ueberlaufEntkoppeln = value;}
		}

		#endregion
	}
}

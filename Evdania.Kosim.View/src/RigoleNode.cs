/*
 * Draws a Rigole record from the inventory as a GoDiagram node: a dashed rectangle, half as thick
 * along one axis, with two parallel lines inside, a text label and three ports for inflow, outflow
 * and overflow. Initialize builds the parts and, for a stored record (id above zero), reads
 * location and orientation through KosimSystemScreen.GetElevationData. SetNodeDirection then
 * reshapes the rectangle and moves ports and label to match. UserFlags carries the record id and
 * is the key for the record reads and writes. Connecting or clearing an outflow or overflow link
 * writes the target id into the RigoleRow, while moves and overflow menu choices write the layout
 * back. RigoleNodePort derives its drawn shape from its port kind.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Northwoods.Go;

using Evdania.Kosim.Data.Inventory;


namespace Evdania.Kosim.View
{
	/// <summary>
	///	vom Typ Rigole
	/// </summary>
	[Serializable]
	public class RigoleNode : KosimNode
	{
        
		public RigoleNodeInfo nodeInfo;

		// used for creating the graph
		protected GoRectangle myRectangle;   //  ViewObj[0]
		protected GoRectangle myInnerSmallerSquare;
		protected GoRectangle myInnerGreaterSquare;
		protected PointF Z, B, Q, C;


		protected RigoleNodePort myInPort;          //  Port[0]
		protected RigoleNodePort myOutPort;          //  Port[1]
		protected RigoleNodePort myOutPortUeberlauf; //  Port[2]
		protected int numPorts;

		[NonSerialized]			
		private GraphicsPath myPath = new GraphicsPath();

		/// <summary>
		/// Dash pattern for both pens: a dash of 4 then a gap of 2, measured in multiples of the
		/// pen width as GDI+ does.
		/// </summary>
		protected float[] dashValues = new float[2]{ 4, 2 };
		/// <summary>
		/// Side of the overflow port as seen along the flow; only Left and Right are acted on, and
		/// it is stored as the first overflow orientation value.
		/// </summary>
		protected PositionKind myOutPortUeberlaufPosition = PositionKind.Left; //   right, left
		protected bool horizontal = true;


		/// <summary>
		/// Divisor for the thin side of the rectangle: with myStdSize 40 the node becomes 40 by 20
		/// or 20 by 40.
		/// </summary>
		private static float faktorPlus = 2;


		/// <summary>
		/// Node for a new, unsaved Rigole: id 0 means Initialize loads no stored layout, and the
		/// name is the localized default.
		/// </summary>
		public RigoleNode() : base()
		{
			this.Initialize(0, MainForm.Rm.GetString("Rigole"));
		}

		/// <summary>
		/// Takes the display name from the inventory record with this id; Initialize then loads
		/// that record's stored layout.
		/// </summary>
		public RigoleNode(int id) : base()
		{
			this.Initialize(id, Rigole.GetBezeichnung(ref KosimProject.inventoryManager, id));
		}

		/// <summary>
		/// Copies the row's outflow and overflow target ids into targetInfo slots 0 and 1, the
		/// order InitTargetInfo sets up.
		/// </summary>
		public RigoleNode(KosimInventory.RigoleRow row) : base()
		{
            this.Initialize(row.id, row.Bezeichnung);
			targetInfo[0].id = row.IDZiel;
			targetInfo[1].id = row.IDUeberlauf;
		}

		public static RigoleNode Create()
		{
			RigoleNode node = new RigoleNode();
			return node;
		}

		public static RigoleNode Create(int id)
		{
			RigoleNode node = new RigoleNode(id);
			return node;
		}

		public static RigoleNode Create(KosimInventory.RigoleRow row)
		{
			RigoleNode node = new RigoleNode(row);
			return node;
		}

		private SizeF RectangleSize()
		{
			float width = (float)myStdSize ;
			float height = (float)myStdSize ;
			return new SizeF(width, height);
		}

		private SizeF InnerSmallerSquareSize()
		{
			float width = (float)myStdSize;
            float height = (float)myStdSize;
            return new SizeF(width, height);
		}
		private SizeF InnerGreaterSquareSize()
		{
			float width = (float)myStdSize;
            float height = (float)myStdSize;
            return new SizeF(width, height);
		}

				/// <summary>
				/// Square of side myStdSize centred on the current rectangle; Paint recomputes it
				/// each time so it follows moves and reshapes.
				/// </summary>
				private GoRectangle InnerGreaterSquare()
				{
					PointF center = myRectangle.Center;
							GoRectangle rect = new GoRectangle();
					rect.Bounds = myRectangle.Bounds;
					rect.Width = (float)myStdSize;
					rect.Height = (float)myStdSize;
					rect.Center = center;
					return rect;
				}
				/// <summary>
				/// One fifth of myStdSize, centred the same way; its edges set the spacing of the
				/// two inner lines, e.g. 8 units apart for myStdSize 40.
				/// </summary>
				private GoRectangle InnerSmallerSquare()
				{
					PointF center = myRectangle.Center;
							GoRectangle rect = new GoRectangle();
					rect.Bounds = myRectangle.Bounds;
					rect.Width = (float)myStdSize / 5;
					rect.Height = (float)myStdSize / 5;
					rect.Center = center;
					return rect;
				}


		/// <summary>
		/// Builds and places all child objects. bInInitialize stays true throughout, so Changed
		/// does not write the layout back while Location and bounds are being set.
		/// </summary>
		public void Initialize(int id, String bezeichnung)
		{
			bInInitialize = true;

			horizontal = true;
			numPorts = 1;
			if (numPorts <= 0)
				numPorts = 1;

			// Both pens get the dash pattern; the node starts with the Nachweis pen, which
			// ChangeView may later replace.
			nachweisPen.DashStyle = DashStyle.Custom;
			nachweisPen.DashPattern = dashValues;
			bemessungPen.DashStyle = DashStyle.Custom;
			bemessungPen.DashPattern = dashValues;
			pen = nachweisPen;


			this.Selectable = true;
			this.Movable = true;  // custom
			this.Resizable = false;      // custom
			
			// Size must be set before CreateRectangle, which copies this node's Size and Bounds.
			this.Size = this.RectangleSize();
			// UserFlags holds the inventory record id; the later Rigole and KosimSystemScreen
			// calls use it as the key.
			this.UserFlags = id;

			myRectangle = CreateRectangle();
			// The inner squares are geometry helpers only and are not added as children.
			myInnerSmallerSquare = CreateInnerSmallerSquare();
			myInnerGreaterSquare = CreateInnerGreaterSquare();
			myLabel = CreateLabel(true, bezeichnung);
			myInPort = CreatePort(RigoleNodePort.RigoleNodePortKind.Zufluss);
			myOutPort = CreatePort(RigoleNodePort.RigoleNodePortKind.Abfluss);
			myOutPortUeberlauf = CreatePort(RigoleNodePort.RigoleNodePortKind.Ueberlauf);

			// The rectangle is added ahead of the other parts here; SetNodeDirection,
			// SetPortPosition and BoundingRect read child 0 as the rectangle.
			Add(myRectangle);    
						// CreateLabel returns null for a null name, so the label is checked before
						// adding.
						if (myLabel != null) Add(myLabel);               
			if (myInPort != null) Add(myInPort);
			if (myOutPort != null) Add(myOutPort);
			if (myOutPortUeberlauf != null) Add(myOutPortUeberlauf);


			// Stored records get their layout and label text from the inventory; new nodes keep
			// the default orientation.
			if (id>0)
			{
				// Fills the inherited layout fields from the stored record as integers, which are
				// then cast back to their enums.
				KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2, ref fontSize, ref labelTypeA);

				nodeDirection = (PositionKind)nodeOrient;
				labelPosition = (PositionKind)labelOrient;
				labelType = (LabelKind)labelTypeA;
				myOutPortUeberlaufPosition = (PositionKind)portOrientUe1;

				// Label
				this.SetLabel();

				// Richtung: hinzufügen
				this.SetNodeDirection();
				this.SetPortPosition();
				this.SetLabelPosition();

				// Position
				this.Location = loc;				
			}
			else
			{
				this.SetNodeDirection();
				this.SetPortPosition();
				this.SetLabelPosition();
			}

			this.ToolTipText = MainForm.Rm.GetString("Rigole");

			bInInitialize = false;
		}

		/// <summary>
		/// Outline shape covering the node's bounds; it is neither selectable nor movable itself,
		/// so clicks and drags act on the whole node.
		/// </summary>
		protected GoRectangle CreateRectangle()
		{
			GoRectangle rect = new GoRectangle();
			rect.Size = this.Size;
			rect.Bounds = this.Bounds;
			rect.Selectable = false;
			rect.Movable = false;
			rect.Pen = pen;
			return rect;
		}


		protected GoRectangle CreateInnerSmallerSquare()
		{
			GoRectangle rect = new GoRectangle();
			rect.Size = this.InnerSmallerSquareSize();
			rect.Center = this.Center;
			rect.Selectable = false;
			rect.Movable = false;
			rect.Pen = null;
			return rect;
		}
		protected GoRectangle CreateInnerGreaterSquare()
		{
			GoRectangle rect = new GoRectangle();
			rect.Size = this.InnerGreaterSquareSize();
			rect.Center = this.Center;
			rect.Selectable = false;
			rect.Movable = false;
			rect.Pen = null;
			return rect;
		}

		/// <summary>
		/// Returns null when name is null. Wrapping and Multiline let the full label from SetLabel
		/// span several lines.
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
					label.Alignment = GoObject.MiddleBottom;
				else
					label.Alignment = GoObject.MiddleTop;
                label.Alignment = GoObject.MiddleLeft;
                label.Editable = false;    // in der Standard-View kann der Name nicht geändert werden
				label.Wrapping = true;
				label.Multiline = true;
			    label.FontSize = 9;
			}
			return label;
		}


		/// <summary>
		/// The selection handle covers only the rectangle, not the label.
		/// </summary>
		public override IGoHandle CreateBoundingHandle()
		{
			GoHandle h = new GoHandle();
			h.Bounds = this.BoundingRect;
			return h;
		}

		/// <summary>
		/// Inflow ports accept only incoming links, outflow and overflow ports only outgoing ones.
		/// PortType is set last, so its style replaces the one the Input setter chose, giving a
		/// diamond for overflow.
		/// </summary>
		protected RigoleNodePort CreatePort(RigoleNodePort.RigoleNodePortKind type)
		{
			RigoleNodePort port = new RigoleNodePort();

            if ( type == RigoleNodePort.RigoleNodePortKind.Zufluss)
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

		protected RigoleNodePort InPort(bool input)
		{
			RigoleNodePort port = new RigoleNodePort();
			port.IsValidFrom = false;
			port.IsValidTo = true;
			port.Input = true;
			return port;
		}

		/// <summary>
		/// Methode verbindet diese Rigole mit einer Senke und speichert die ID der
		/// Senke
		/// </summary>
		/// <param name="id">ID der Senke</param>
		/// <param name="FromPort">Abfluß- bzw. Überlauf-Port der Rigole</param>
		public override void Connect(int id, IGoPort FromPort)
		{
			// Finds the port the link starts from. Only outflow and overflow ports change the
			// record; of the two, only the outflow is also registered with AbflussSystem.
			foreach (RigoleNodePort port in this.Ports)
			{
				if (port.Equals(FromPort as RigoleNodePort)) 
				{
                    KosimInventory.RigoleRow row = Rigole.Get(ref KosimProject.inventoryManager, this.UserFlags);
					if (port.PortType == RigoleNodePort.RigoleNodePortKind.Abfluss)
					{
						row.IDZiel = id;
						targetInfo[0].id = id;
                        AbflussSystem.Connect(this.UserFlags, id);
					}

					else if (port.PortType == RigoleNodePort.RigoleNodePortKind.Ueberlauf)
					{
						row.IDUeberlauf = id;
						targetInfo[1].id = id;
					}	
				}				
			}
		}

		/// <summary>
		/// Hands back the port for the requested kind; any other kind leaves port unchanged.
		/// </summary>
		public override void Connect(PortKind typePort, ref IGoPort port)
		{
			switch (typePort)
			{
				case PortKind.Zulauf:
					port = myInPort;
					break;

				case PortKind.Ablauf:
					port = myOutPort;
					break;

				case PortKind.Ueberlauf:
					port = myOutPortUeberlauf;
					break;				
			}
		}

		/// <summary>
		/// Methode löscht im entsprechenden Feld der DataRow des zugrunde liegenden Datensatzes
		/// die ID des Targets.
		/// </summary>
        public override void ClearTargetInfo(ref IGoPort FromPort)
		{
			// Nothing changes when no row exists for UserFlags. Otherwise the matching id field is
			// reset to 0, the value InitTargetInfo uses for no target, and only the outflow is
			// also removed from AbflussSystem.
			KosimInventory.RigoleRow row = Rigole.Get(ref KosimProject.inventoryManager, this.UserFlags);

			if (row != null)
			{
				RigoleNodePort port = FromPort as RigoleNodePort;
				if (port.PortType == RigoleNodePort.RigoleNodePortKind.Abfluss)
				{
					if (row != null)
					{
						row.IDZiel = 0;
                        AbflussSystem.Disconnect(this.UserFlags);
					}
				}
				else if (port.PortType == RigoleNodePort.RigoleNodePortKind.Ueberlauf)
					row.IDUeberlauf = 0;
			}
		}

		/// <summary>
		/// Two slots: index 0 outflow, index 1 overflow, both starting at id 0; Connect and the row
		/// constructor rely on this order.
		/// </summary>
		public override void InitTargetInfo()
		{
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
		/// Fills the caller's array from the stored row, so it needs at least three slots; slot 2
		/// is the inflow, which holds no target and is set to 0. Expects a row for UserFlags.
		/// </summary>
		public override void GetTargetInfo(ref TargetInfo[] targetInfo)
		{
            KosimInventory.RigoleRow row = Rigole.Get(ref KosimProject.inventoryManager, this.UserFlags);
                        
			targetInfo[0].id = row.IDZiel;
			targetInfo[0].portType = PortKind.Ablauf;
			
			targetInfo[1].id = row.IDUeberlauf;
			targetInfo[1].portType = PortKind.Ueberlauf;

			targetInfo[2].id = 0;                       
			targetInfo[2].portType = PortKind.Zulauf;
		}
		
		/// <summary>
		/// Any position other than Left checks the Right item.
		/// </summary>
		protected override void SetCheckUeberlauf()
		{
			menuUeberlaufLeft.Checked = false;
			menuUeberlaufRight.Checked = false;
			switch (this.myOutPortUeberlaufPosition)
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
		/// Moves the overflow port, stores the layout with the second overflow orientation as 0,
		/// and repaints the views of the document that owns the menu.
		/// </summary>
		protected override void SetUeberlaufLeftMenuItem_Click(object sender, EventArgs e)
		{
			myOutPortUeberlaufPosition = PositionKind.Left;
			this.SetPortPosition();
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)this.nodeDirection, (int)this.labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)this.labelType);

			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.Document.UpdateViews();
		}

		protected override void SetUeberlaufRightMenuItem_Click(object sender, EventArgs e)
		{
			myOutPortUeberlaufPosition = PositionKind.Right;
			this.SetPortPosition();
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)this.nodeDirection, (int)this.labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)this.labelType);

			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.Document.UpdateViews();
		}

		/// <summary>
		/// Persists the layout after a bounds change such as a move. Skipped during Initialize,
		/// when no inventory is loaded, and for nodes with id 0, which have no record.
		/// </summary>
		public override void Changed(int subhint, int oldInt, object oldVal, RectangleF oldRect, int newInt, object newVal, RectangleF newRect)
		{
			base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
			if (subhint == GoObject.ChangedBounds && !bInInitialize && KosimProject.inventoryManager != null) 
				if (this.UserFlags != 0) 
                    KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)this.nodeDirection, (int)this.labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)this.labelType);
		}
		
		/// <summary>
		/// Gives the copy its own new inventory record, then points the copy's part fields at its
		/// own children.
		/// </summary>
		public override GoObject CopyObject(GoCopyDictionary env)
		{
			RigoleNode newNode = (RigoleNode)base.CopyObject(env);
			
            int id = Rigole.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
			
			newNode.UserFlags = id;

			// Ports are taken in child order: the first non-input port becomes the outflow and any
			// later one the overflow, matching the order Initialize adds them.
			int port = 0;								
			GoGroupEnumerator e = newNode.GetEnumerator();
			while (e.MoveNext())
			{
				GoObject node = e.Current;

				if (node is KosimNodeLabel)
				{
					KosimNodeLabel gLabel = (KosimNodeLabel) node;
					newNode.myLabel = gLabel;
				}
				else if (node is RigoleNodePort)
				{
					RigoleNodePort o = (RigoleNodePort) node;
					// Input is true only when the port's kind is Zufluss.
					if (o.Input)
						newNode.myInPort = o;
					else if (port == 0)
					{
						newNode.myOutPort = o;
						port++;
					}
					else
					{
						newNode.myOutPortUeberlauf = o;
						port++;
					}
				}
				else if (node is GoRectangle)
				{
					GoRectangle gRectangle = (GoRectangle) node;
					newNode.myRectangle = gRectangle;
				}
			}

			// This reads the stored data of the new record into the copy's fields. The direction
			// and label settings are then copied to the copy from this node.
			KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref newNode.loc, ref newNode.nodeOrient, ref newNode.labelOrient, ref newNode.portOrientUe1, ref newNode.portOrientUe2, ref newNode.fontSize, ref newNode.labelTypeA);
			newNode.nodeDirection = (PositionKind)newNode.nodeOrient;
			newNode.labelPosition = (PositionKind)newNode.labelOrient;
			newNode.labelType = (LabelKind)newNode.labelTypeA;

			// Replaces the values just read with this node's direction and label settings.
			newNode.nodeDirection = this.nodeDirection;
			newNode.labelType = this.labelType;
			newNode.labelPosition = this.labelPosition;
			// Label
			newNode.SetLabel();
			newNode.SetLabelPosition();
			
			return newNode;
		}

		/// <summary>
		/// Builds the label text from the record according to labelType. For a full label, a volume
		/// of 12.345 shows as 12.3 and a Kf value of 0.00012 as 1.2E-4; MinLabel shows only the
		/// name, and any other kind gives empty text.
		/// </summary>
		public override void SetLabel()
		{
			string label;

            KosimInventory.RigoleRow row = Rigole.Get(ref KosimProject.inventoryManager, this.UserFlags);

			if (labelType == LabelKind.FullLabel)
				label = String.Format(" {0} \n {3} [m³]={1:0.0} \n {4} [{5}]={2:0.##E+0} \n",
					row.Bezeichnung,
					row.NutzbaresMuldenvolumen,
					row.KfWert,
					MainForm.Rm.GetString("Vnutz"),
					MainForm.Rm.GetString("KfWert"),
					MainForm.Rm.GetString("MeterProSekunde"));
			else if (labelType == LabelKind.MinLabel)
				label = String.Format(" {0} \n", row.Bezeichnung);
			else label = "";

			this.myLabel.Text = label;
		}

		/// <summary>
		/// Builds the same two lines that Paint draws into myPath, closing each as its own figure.
		/// </summary>
		private void SetGraphicsPath()
		{
			// myPath is not serialized, so it is null after deserialization and is recreated here.
			if (myPath == null)
			{
				myPath = new GraphicsPath();
			}
			myPath.Reset();
			myPath.FillMode = FillMode.Winding;
			myInnerSmallerSquare = InnerSmallerSquare();
            myInnerGreaterSquare = InnerGreaterSquare();
			switch (nodeDirection)
			{
				case PositionKind.lateral:
				case PositionKind.lateral2:
					myPath.AddLine(myInnerSmallerSquare.Right, myInnerGreaterSquare.Top, myInnerSmallerSquare.Right, myInnerGreaterSquare.Bottom);
					myPath.CloseFigure();
					myPath.AddLine(myInnerSmallerSquare.Left, myInnerGreaterSquare.Top, myInnerSmallerSquare.Left, myInnerGreaterSquare.Bottom);
					break;
				case PositionKind.vertical:
				case PositionKind.vertical2:
					myPath.AddLine(myInnerGreaterSquare.Right, myInnerSmallerSquare.Top, myInnerGreaterSquare.Left, myInnerSmallerSquare.Top);
					myPath.CloseFigure();
					myPath.AddLine(myInnerGreaterSquare.Right, myInnerSmallerSquare.Bottom, myInnerGreaterSquare.Left, myInnerSmallerSquare.Bottom);
					break;
				default:
					break;
			}
			myPath.CloseFigure();
		}
		
		/// <summary>
		/// Reshapes the rectangle about its centre: vertical makes it myStdSize wide and half that
		/// high, lateral the reverse, e.g. 40 by 20 or 20 by 40 for myStdSize 40. Other directions
		/// keep the size; ports and label then move to the new edges.
		/// </summary>
		public override void SetNodeDirection()
		{
			GoRectangle rect = (GoRectangle) this[0];
			// The centre is taken before resizing so the node stays in place.
			PointF center = rect.Center;

			switch ( nodeDirection )
			{
				case PositionKind.vertical:
				case PositionKind.vertical2:
					myRectangle.Width = (float)myStdSize;
					myRectangle.Height = myStdSize/faktorPlus;
					myRectangle.Center = center;
					break;
				case PositionKind.lateral:
				case PositionKind.lateral2:
					myRectangle.Width = myStdSize/faktorPlus;
					myRectangle.Height = (float)myStdSize;
					myRectangle.Center = center;
					break;

				default:
					break;
			} 
			this.SetPortPosition();
			this.SetLabelPosition();
		}

		/// <summary>
		/// Inflow and outflow sit at the centres of opposite edges: lateral flows bottom to top,
		/// lateral2 top to bottom, vertical right to left and vertical2 left to right.
		/// </summary>
		private void SetPortPosition()
		{
			GoRectangle rect = (GoRectangle) this[0];

			switch ( nodeDirection )
			{
				case PositionKind.lateral:
					myInPort.SetSpotLocation(GoObject.MiddleCenter, rect, GoObject.MiddleBottom);
					myOutPort.SetSpotLocation(GoObject.MiddleCenter, rect, GoObject.MiddleTop);
					break;
				case PositionKind.vertical:
					myInPort.SetSpotLocation(GoObject.MiddleCenter, rect, GoObject.MiddleRight);
					myOutPort.SetSpotLocation(GoObject.MiddleCenter, rect, GoObject.MiddleLeft);
					break;
				case PositionKind.lateral2:
					myInPort.SetSpotLocation(GoObject.MiddleCenter, rect, GoObject.MiddleTop);
					myOutPort.SetSpotLocation(GoObject.MiddleCenter, rect, GoObject.MiddleBottom);
					break;
				case PositionKind.vertical2:
					myInPort.SetSpotLocation(GoObject.MiddleCenter, rect, GoObject.MiddleLeft);
					myOutPort.SetSpotLocation(GoObject.MiddleCenter, rect, GoObject.MiddleRight);
					break;
				default:
					break;
			} 
			SetPortPositionUeberlauf();
		}

		/// <summary>
		/// Puts the overflow port on an edge across the flow, left or right as seen along it; e.g.
		/// with Left, lateral (flowing up) uses the left edge and lateral2 (flowing down) the right
		/// edge. For any other position or direction the spot stays 0.
		/// </summary>
		private void SetPortPositionUeberlauf()
		{
			GoRectangle rect = new GoRectangle();
			rect.Bounds = this.Rectangle.Bounds;

			int spot = 0;

			if (myOutPortUeberlaufPosition == PositionKind.Left)
			{
				switch (nodeDirection)
				{
					case PositionKind.lateral:
						spot = GoObject.MiddleLeft;
						break;
					case PositionKind.vertical:
						spot = GoObject.BottomCenter;
						break;
					case PositionKind.lateral2:
						spot = GoObject.MiddleRight;
						break;
					case PositionKind.vertical2:
						spot = GoObject.TopCenter;
						break;
					default:
						break;
				}
			}
			else if (myOutPortUeberlaufPosition == PositionKind.Right)
			{
				switch (nodeDirection)
				{
					case PositionKind.lateral:
						spot = GoObject.MiddleRight;
						break;
					case PositionKind.vertical:
						spot = GoObject.TopCenter;
						break;
					case PositionKind.lateral2:
						spot = GoObject.MiddleLeft;
						break;
					case PositionKind.vertical2:
						spot = GoObject.BottomCenter;
						break;
					default:
						break;
				}
			}

			myOutPortUeberlauf.SetSpotLocation(GoObject.MiddleCenter, rect, spot);
		}

		/// <summary>
		/// Places the label outside the rectangle: lateral above it and lateral2 below it, both
		/// aligned to its left edge, vertical to its left and vertical2 to its right. Other values
		/// leave the label where it is.
		/// </summary>
		public override void SetLabelPosition()
		{
			GoRectangle rect = new GoRectangle();
			rect.Bounds = this.BoundingRect;
	
			switch (this.labelPosition)
			{
				case PositionKind.lateral:
					myLabel.SetSpotLocation(GoObject.BottomLeft, rect, GoObject.TopLeft);
					break;
				case PositionKind.vertical:
					myLabel.SetSpotLocation(GoObject.MiddleRight, rect, GoObject.MiddleLeft);
					break;
				case PositionKind.lateral2:
					myLabel.SetSpotLocation(GoObject.TopLeft, rect, GoObject.BottomLeft);
					break;
				case PositionKind.vertical2:
					myLabel.SetSpotLocation(GoObject.MiddleLeft, rect, GoObject.MiddleRight);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Applies the pen chosen by the base class to the outline; Paint uses the same pen field
		/// for the inner lines.
		/// </summary>
		public override void ChangeView()
		{
			this.ChangeViewSelectable();
			this.pen = this.ChangeViewPen();

			myRectangle.Pen = this.pen;
		}

		/// <summary>
		/// Paint the object. Subclasses should override this method to do custorm
		/// painting.
		/// </summary>
		public override void Paint(Graphics g, GoView view)
		{
			// Draws the children first, then the two inner lines over them: parallel to the long
			// axis, myStdSize long and myStdSize/5 apart.
			base.Paint(g, view);

			myInnerSmallerSquare = InnerSmallerSquare();
			myInnerGreaterSquare = InnerGreaterSquare();

			switch (nodeDirection)
			{
				case PositionKind.lateral:
				case PositionKind.lateral2:
					g.DrawLine(pen, myInnerSmallerSquare.Right, myInnerGreaterSquare.Top, myInnerSmallerSquare.Right, myInnerGreaterSquare.Bottom); // rechte
					g.DrawLine(pen, myInnerSmallerSquare.Left, myInnerGreaterSquare.Top, myInnerSmallerSquare.Left, myInnerGreaterSquare.Bottom); // linke
					break;
				case PositionKind.vertical:
				case PositionKind.vertical2:
					g.DrawLine(pen, myInnerGreaterSquare.Right, myInnerSmallerSquare.Top, myInnerGreaterSquare.Left, myInnerSmallerSquare.Top); // obere
					g.DrawLine(pen, myInnerGreaterSquare.Right, myInnerSmallerSquare.Bottom, myInnerGreaterSquare.Left, myInnerSmallerSquare.Bottom); // untere
					break;
				default:
					break;
			}
		}

		private GraphicsPath GetPath(SizeF offset)
		{
			GraphicsPath path = myPath;
			return path;
		}
	
		// call this if the ports/connections change....
		private void ResetPath()
		{
			if (myPath!=null)
			{
				myPath.Dispose();
				myPath = null;
			}
		}

		public RigoleNodeInfo NodeInfo
		{
			get {return nodeInfo;}
		}

		public GoRectangle Rectangle
		{
			get {return myRectangle;}
		}

		/// <summary>
		/// Bounds of child 0, the rectangle; the selection handle and label placement use it.
		/// </summary>
		public RectangleF BoundingRect
		{
			get
			{
				GoRectangle rect = (GoRectangle) this[0];
				RectangleF bounds = rect.Bounds;
				return bounds;
			}
		}		
	}

	/// <summary>
	/// Rigole Ports
	/// </summary>
	[Serializable]
	public class RigoleNodePort : KosimNodePort
	{
		/// <summary>
		/// Kinds map to shapes: Zufluss rectangle, Abfluss ellipse, Ueberlauf diamond.
		/// </summary>
		public enum RigoleNodePortKind {Zufluss, Abfluss, Ueberlauf};

		/// <summary>
		/// Until PortType is set the kind is Zufluss, the enum's first value, so a fresh port reads
		/// as input.
		/// </summary>
		public RigoleNodePort() : base() 
		{
			Input = p;
		}

		private RigoleNodePortKind myPortType;

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			RigoleNodePort newNode = (RigoleNodePort)base.CopyObject(env);
			
			if (newNode != null)
			{
				// CopyObject setzt nicht die Pinsel der Ports -> explizit zuweisen
				newNode.Brush = KosimNodePort.FreeBrush;
			}
			
			return newNode;
		}

		/// <summary>
		/// Null when the port is not inside a RigoleNode.
		/// </summary>
		public RigoleNode RigoleNode
		{
			get { return Parent as RigoleNode; }
		}
		
		/// <summary>
		/// Reading derives the flag from the kind; writing stores p and sets only the style, not
		/// the kind.
		/// </summary>
		public bool Input
		{
			get
			{
				if (myPortType == RigoleNodePortKind.Zufluss) return true;
				else return false;
			}
			set
			{
				
				p = value;
				if (!value)
					this.Style = GoPortStyle.Ellipse;
				else
					this.Style = GoPortStyle.Rectangle;
			}
		}

		public RigoleNodePortKind PortType 
		{
			get { return myPortType; }
			set
			{
				myPortType = value;
				if(myPortType == RigoleNodePortKind.Zufluss)
					this.Style = GoPortStyle.Rectangle;
				else if (myPortType == RigoleNodePortKind.Abfluss)
					this.Style = GoPortStyle.Ellipse;
				else 
					this.Style = GoPortStyle.Diamond;
			}
		}
	}
}

/*
 * Draws a Rigole element on the system screen and ties it to its inventory row, whose id is held
 * in UserFlags. Initialize builds a rectangle child, a label and three ports for inflow, outflow
 * and overflow. For a positive id it reads the stored layout, then places the rectangle, ports and
 * label through SetNodeDirection, SetPortPosition and SetLabelPosition. Connect, ClearTargetInfo
 * and GetTargetInfo keep the row's IDZiel and IDUeberlauf in step with the drawn links. Bounds
 * changes and overflow-side menu choices are written back with SetElevationData, and CopyObject
 * gives each copy a new inventory row.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Northwoods.Go;

using Evdania.Kosim.Data.Inventory;


namespace Evdania.Kosim.View.Node
{
	#region Knotenelement Rigolenelement
	/// <summary>
	/// Darstellungselement des Rigolenelementes (Objekt des Elementschirms)
	/// </summary>
	[Serializable]
	public class RigoleNode : KosimNode
	{
		protected GoRectangle myRectangle;
		protected GoRectangle myInnerSmallerSquare;
		protected GoRectangle myInnerGreaterSquare;
		protected PointF Z, B, Q, C;
		protected RigoleNodePort myInPort;
		protected RigoleNodePort myOutPort;
		protected RigoleNodePort myOutPortUeberlauf;

		/// <summary>
		/// Dash pattern for both pens: GDI+ reads these as multiples of the pen width, so a 4-unit
		/// dash follows a 2-unit gap.
		/// </summary>
		protected float[] dashValues = new float[] {4,2};
		protected int numPorts;

		[NonSerialized()]
		private GraphicsPath myPath = new GraphicsPath();

		/// <summary>
		/// Divisor for the rectangle's short side in SetNodeDirection; with 2 a node is twice as
		/// long as it is wide.
		/// </summary>
		private static float faktorPlus = 2.00f;


		/// <summary>
		/// Which side of the flow direction carries the overflow port; stored in the layout's first
		/// port-orientation slot.
		/// </summary>
		protected PositionKind myOutPortUeberlaufPosition = PositionKind.Left;

		protected bool horizontal = true;
		public RigoleNode()
		{
			Initialize( 0, MainForm.Rm.GetString ("Rigole"));
		}
		public RigoleNode( int id )
		{
			// The label text comes from the inventory row with this id.
			Initialize( id, Rigole.GetBezeichnung(ref KosimProject.inventoryManager, id));
		}
		public RigoleNode( KosimInventory.RigoleRow row )
		{
			Initialize( row.id, row.Bezeichnung );
			// Slot 0 holds the outflow target and slot 1 the overflow target, the same order that
			// InitTargetInfo sets up.
			targetInfo[0].id = row.IDZiel;
			targetInfo[1].id = row.IDUeberlauf;
		}

		public static RigoleNode Create()
		{
			return new RigoleNode();
		}
		public static RigoleNode Create( int id )
		{
			return new RigoleNode( id );
		}
		public static RigoleNode Create( KosimInventory.RigoleRow row )
		{
			return new RigoleNode( row );
		}
		private SizeF RectangleSize()
		{
			return new SizeF( myStdSize, myStdSize );
		}

		/// <summary>
		/// This full-size square only seeds the field; Paint and SetGraphicsPath replace it with
		/// InnerSmallerSquare before drawing.
		/// </summary>
		private SizeF InnerSmallerSquareSize()
		{
			return new SizeF( myStdSize, myStdSize );
		}		
		private SizeF InnerGreaterSquareSize()
		{
			return new SizeF( myStdSize, myStdSize );
		}

		/// <summary>
		/// Builds a myStdSize square centred on the rectangle; its Top/Bottom or Left/Right give
		/// the ends of the inner lines.
		/// </summary>
		private GoRectangle InnerGreaterSquare()
		{
			PointF center = myRectangle.Center;

			GoRectangle innerSquare = new GoRectangle();
			innerSquare.Bounds = myRectangle.Bounds;
			innerSquare.Width = myStdSize;
			innerSquare.Height = myStdSize;
			innerSquare.Center = center;
			return innerSquare;
		}
		/// <summary>
		/// Builds a square one fifth of myStdSize centred on the rectangle; its edges give the
		/// offset of the two inner lines from the centre. With myStdSize 50 the side is 10, so the
		/// lines run at centre ±5.
		/// </summary>
		private GoRectangle InnerSmallerSquare()
		{
			PointF center = myRectangle.Center;

			GoRectangle innerSquare = new GoRectangle();
			innerSquare.Bounds = myRectangle.Bounds;
			innerSquare.Width = myStdSize / 5;
			innerSquare.Height = myStdSize / 5;
			innerSquare.Center = center;
			return innerSquare;
		}
		
		//INITIALIZE
		public void Initialize(int id, string bezeichnung)
		{
			// While this flag is set, Changed does not write the layout back, so the size and
			// position changes made here are not persisted.
			this.bInInitialize = true;
			horizontal = true;
			// initialize all of the variables and bind all the objects to their partners
			

			numPorts = 1;
			if(numPorts <= 0) numPorts = 1;

			nachweisPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
			nachweisPen.DashPattern = dashValues;

			bemessungPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
			bemessungPen.DashPattern = dashValues;

			// The node starts with the dashed Nachweis pen; ChangeView can swap it later.
			pen = nachweisPen;
			Selectable = true;
			this.Movable = true;
			this.Resizable = false;
			this.Size = RectangleSize();

			// UserFlags is the inventory id that every Rigole.Get and SetElevationData call in
			// this class uses.
			UserFlags = id;

			myRectangle = CreateRectangle();

			this.MainObjekt = myRectangle;

			myInnerSmallerSquare = CreateInnerSmallerSquare();
			myInnerGreaterSquare = CreateInnerGreaterSquare();			
			myLabel = CreateLabel(true, bezeichnung);

			myInPort = CreatePort (RigoleNodePort.RigoleNodePortKind.Zufluss);
			myOutPort = CreatePort (RigoleNodePort.RigoleNodePortKind.Abfluss);
			myOutPortUeberlauf = CreatePort( RigoleNodePort.RigoleNodePortKind.Ueberlauf );

			// The rectangle is added as the first child because SetNodeDirection, SetPortPosition
			// and BoundingRect read this[0] as a GoRectangle.
			Add(myRectangle);

			if (myLabel != null) Add(myLabel);
			if (myInPort != null) Add(myInPort);
			if (myOutPort != null) Add(myOutPort);			
			if (myOutPortUeberlauf != null) Add(myOutPortUeberlauf);

			// Only a node with a stored row gets its saved layout and its generated label;
			// otherwise the label keeps the given name and the default directions are used.
			if(id > 0)
			{
				// Knotenlage aus der DB lesen.

				KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, 
						ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2, ref fontSize, ref labelTypeA);

				nodeDirection = (PositionKind) (nodeOrient);
				labelPosition = (PositionKind) (labelOrient);
				labelType = (LabelKind) (labelTypeA);

                myOutPortUeberlaufPosition = (PositionKind) (portOrientUe1);

				// The label text is built before positioning because SetLabelPosition places the
				// label by its current size.
				SetLabel();
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();

				// Location is set last, after ports and label are placed relative to the
				// rectangle, so the whole group moves to the stored spot.
				this.Location = loc;
			}
			else
			{
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();
			}

			this.ToolTipText = MainForm.Rm.GetString ("Rigole");

			this.bInInitialize = false;
		}

		/// <summary>
		/// The rectangle takes the node's current size and bounds, which Initialize has just set to
		/// myStdSize square.
		/// </summary>
		protected GoRectangle CreateRectangle()
		{
			GoRectangle r = new GoRectangle();
			r.Size = this.Size;
			r.Bounds = this.Bounds;
			r.Selectable = false;
			r.Movable = false;
			r.Pen = pen;
			return r;
		}		

		protected GoRectangle CreateInnerSmallerSquare()
		{
			GoRectangle r = new GoRectangle();
			r.Size = InnerSmallerSquareSize();
			r.Center = this.Center;
			r.Selectable = false;
			r.Movable = false;
			r.Pen = null;
			return r;
		}		
		protected GoRectangle CreateInnerGreaterSquare()
		{
			GoRectangle r = new GoRectangle();
			r.Size = InnerGreaterSquareSize();
			r.Center = this.Center;
			r.Selectable = false;
			r.Movable = false;
			r.Pen = null;
			return r;
		}		
		/// <summary>
		/// Returns null when name is null. The top flag sets an alignment that the later MiddleLeft
		/// assignment overrides.
		/// </summary>
		protected KosimNodeLabel CreateLabel(bool top, string name)
		{
			KosimNodeLabel t = null;
			// create the text label that shows the name of the node
			if (name != null)
			{
				t = new KosimNodeLabel();
				t.Text = name; t.Name = name;
				t.Selectable = false;
				if (top)
				{
					// text above node, aligned vertically on bottom, horizontally centered
					t.Alignment = GoObject.MiddleBottom;
				}
				else
				{
					// text below node, aligned vertically on top, horizontally centered
					t.Alignment = GoObject.MiddleTop;
				}
				
				t.Alignment = GoObject.MiddleLeft;
				t.Editable = false;
				t.Wrapping = true;
				t.Multiline = true;
				t.FontSize = 9;
			}
			return t;
		}

		/// <summary>
		/// The selection handle frames only the rectangle, not the label or ports.
		/// </summary>
		public override IGoHandle CreateBoundingHandle()
		{
			GoHandle handle = new GoHandle();
			handle.Bounds = BoundingRect;
			return handle;
		}

		#region Ports
		/// <summary>
		/// Only the inflow port accepts links ending at it; outflow and overflow ports only start
		/// links. PortType is set after Input, so its style (rectangle, ellipse or diamond) is the
		/// one that remains.
		/// </summary>
		protected RigoleNodePort CreatePort(RigoleNodePort.RigoleNodePortKind type)
		{
			RigoleNodePort p = new RigoleNodePort();

			switch (type)
			{
				case RigoleNodePort.RigoleNodePortKind.Zufluss :
					p.Input = true;
					p.IsValidFrom = false;
					p.IsValidTo = true;					
					break;
				default:
					p.Input = false;
					p.IsValidFrom = true;
					p.IsValidTo = false;
					break;
			}
			p.PortType = type;

			return p;
		}
		/// <summary>
		/// Builds an inflow-style port without setting PortType; the new port's myPortType stays at
		/// the enum default Zufluss.
		/// </summary>
		protected RigoleNodePort InPort(bool input)
		{
			RigoleNodePort p = new RigoleNodePort();
			p.IsValidFrom = false;
			p.IsValidTo = true;
			p.Input = true;
			return p;
		}
		#endregion ports
		#region Connect
		/// <summary>
		/// Records a link from one of this node's ports to element id. Every port is cast to
		/// RigoleNodePort, so all children in Ports must be of that type. An outflow link updates
		/// IDZiel, targetInfo[0] and AbflussSystem; an overflow link updates IDUeberlauf and
		/// targetInfo[1]; a matching inflow port changes nothing.
		/// </summary>
		public override void Connect(int id, IGoPort FromPort)
		{
			foreach(IGoPort p in this.Ports)
			{
				RigoleNodePort rigoleNodePort = (RigoleNodePort) p;

				if (rigoleNodePort.Equals(FromPort))
				{
					KosimInventory.RigoleRow row = Rigole.Get(ref KosimProject.inventoryManager, this.UserFlags);
					
					if (rigoleNodePort.PortType == RigoleNodePort.RigoleNodePortKind.Abfluss)
					{
						row.IDZiel = id;
						this.targetInfo[0].id = id;
						AbflussSystem.Connect(this.UserFlags, id);
					}
					else if (rigoleNodePort.PortType == RigoleNodePort.RigoleNodePortKind.Ueberlauf)
					{
						row.IDUeberlauf = id;
						this.targetInfo[1].id = id;
					}
				}
			}
		}
		/// <summary>
		/// Maps a generic port kind to this node's port; any other kind leaves the caller's port
		/// untouched.
		/// </summary>
		public override void Connect(PortKind typePort, ref IGoPort port)
		{
			switch (typePort)
			{
				case PortKind.Zulauf :
				{ 
					port = myInPort; 
				} 
					break;
				case PortKind.AbflussUnten : 
				{ 
					port = myOutPort; 
				} 
					break;
				case PortKind.UeberlaufOben : 
				{ 
					port = myOutPortUeberlauf; 
				} 
					break;
				default:
					break;

			}
		}
		#endregion Connect

		#region Inventory, Targetinfo

		/// <summary>
		/// Resets the row's target id to 0 for the port the link leaves from; only the outflow port
		/// also disconnects the node in AbflussSystem.
		/// </summary>
		public override void ClearTargetInfo(ref IGoPort FromPort)
		{
			KosimInventory.RigoleRow row = Rigole.Get(ref KosimProject.inventoryManager, this.UserFlags);

			if (row is KosimInventory.RigoleRow)
			{
				RigoleNodePort port = FromPort as RigoleNodePort;

				if (port.PortType == RigoleNodePort.RigoleNodePortKind.Abfluss)
				{
					if (row is KosimInventory.RigoleRow)
					{
						row.IDZiel = 0;
						AbflussSystem.Disconnect(this.UserFlags);
					}
				}
				else if (port.PortType == RigoleNodePort.RigoleNodePortKind.Ueberlauf)
				{
					row.IDUeberlauf = 0;
				}
			}
		}

		/// <summary>
		/// Allocates the two target slots in the same order as the row constructor and Connect: 0
		/// for outflow, 1 for overflow.
		/// </summary>
		public override void InitTargetInfo()
		{
			sizeTargetInfo = 2;

			targetInfo = new TargetInfo[sizeTargetInfo];
			targetInfo[0] = new TargetInfo();
			targetInfo[0].id = 0;
			targetInfo[0].portType = PortKind.AbflussUnten;
			targetInfo[1] = new TargetInfo();
			targetInfo[1].id = 0;
			targetInfo[1].portType = PortKind.UeberlaufOben;
		}

		/// <summary>
		/// Writes three entries, so the caller's array needs at least three elements; slot 2
		/// describes the inflow side with id 0.
		/// </summary>
		public override void GetTargetInfo(ref TargetInfo[] targetInfo)
		{
			KosimInventory.RigoleRow row = Rigole.Get(ref KosimProject.inventoryManager, this.UserFlags);

			targetInfo[0].id = row.IDZiel;
			targetInfo[0].portType = PortKind.AbflussUnten;

			targetInfo[1].id = row.IDUeberlauf;
			targetInfo[1].portType = PortKind.UeberlaufOben;

			targetInfo[2].id = 0;
			targetInfo[2].portType = PortKind.Zulauf;
		}
		#endregion
		/// <summary>
		/// Setzt die Menühäkchen entsprechend der Überlaufsposition
		/// </summary>
		protected override void SetCheckUeberlauf()
		{
			// Both items are cleared first so exactly one ends up checked; any position other than
			// Left checks the Right item.
			menuUeberlaufLeft.Checked = false;
			menuUeberlaufRight.Checked = false;

			if (myOutPortUeberlaufPosition == PositionKind.Left)
			{
				menuUeberlaufLeft.Checked = true;
			}
			else
			{
				menuUeberlaufRight.Checked = true;
			}
		}

		protected override void SetUeberlaufLeftMenuItem_Click(object sender, System.EventArgs e)
		{			
			// The new side is applied to the port and saved in the same step; the second
			// port-orientation slot is written as 0.
			myOutPortUeberlaufPosition = PositionKind.Left;
			SetPortPosition();
			GoView v = GoContextMenu.FindView(sender as MenuItem);
			KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags,
				this.Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int) labelType);

			if (v != null)
				v.Document.UpdateViews();
		}

		protected override void SetUeberlaufRightMenuItem_Click(object sender, System.EventArgs e)
		{			
			myOutPortUeberlaufPosition = PositionKind.Right;
			SetPortPosition();
			// Same as the left handler with the overflow side set to Right.
			KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags,
				this.Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int) labelType);

			GoView v = GoContextMenu.FindView(sender as MenuItem);
			if (v != null)
				v.Document.UpdateViews();
		}

		#region Event-handling
		public override void Changed(int subhint, int oldInt, object oldVal, RectangleF oldRect,
			int newInt, object newVal, RectangleF newRect)
		{
			base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
			// Only bounds changes after Initialize are saved, and only when an inventory manager
			// exists and the node has a non-zero id, so moving a placed node stores its new
			// Location.
			if (subhint == GoObject.ChangedBounds && !bInInitialize)
				if (KosimProject.inventoryManager != null && UserFlags != 0)
					KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags,
						this.Location, (int)nodeDirection, (int)labelPosition,  (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int) labelType);
		}
		#endregion


		#region Copy, XML

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			RigoleNode copy = (RigoleNode)(base.CopyObject(env));

			// Each copy gets its own new inventory row, so editing the copy does not touch the
			// source's data.
			int dbId = Rigole.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);

			copy.UserFlags = dbId;
			// Counts non-input ports so the first one found binds to myOutPort and the second to
			// myOutPortUeberlauf; this follows the order in which Initialize added them.
			int i = 0;
			// find references to the child GoObjects that we need to kept correct
			foreach (GoObject child in copy)
			{
				if (child is KosimNodeLabel)
				{
					KosimNodeLabel t = (KosimNodeLabel)child;
					copy.myLabel = t;
				}
				else if (child is RigoleNodePort)
				{
					RigoleNodePort p = (RigoleNodePort)child;
					if (p.Input == true) copy.myInPort = p;
					else
					{
						if(i == 0)
						{
							copy.myOutPort = p;
							i++;
						}
						else
						{
							copy.myOutPortUeberlauf = p;
							i++;
						}
					}
				}
				else if (child is GoRectangle)
				{
					// Among the children added in Initialize the rectangle is the only
					// GoRectangle.
					GoRectangle r = (GoRectangle) child;
					copy.myRectangle = r;
				}
			}
			// The layout is read for the new row into the copy's fields; the copy then takes this
			// node's nodeDirection, labelPosition and labelType, and the source keeps its own.
			KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, dbId, ref copy.loc, 
						ref copy.nodeOrient, ref copy.labelOrient, ref copy.portOrientUe1, ref copy.portOrientUe2, ref copy.fontSize, ref copy.labelTypeA);
			copy.nodeDirection = (PositionKind) (copy.nodeOrient);
			copy.labelPosition = (PositionKind) (copy.labelOrient);
			copy.labelType = (LabelKind) (copy.labelTypeA);

			copy.nodeDirection = nodeDirection;
			copy.labelType = labelType;

            copy.labelPosition = labelPosition;

			copy.SetLabel();
			copy.SetLabelPosition();

			return copy;
		}
		#endregion


		#region Location and Size

		public override void CorrectPositions()
		{
			// Puts the rectangle back as the main object if something else took that role.
			if (this.MainObjekt != myRectangle)
			{
				this.MainObjekt = myRectangle;
			}

		}

		/// <summary>
		///		Labeltext ist abhängig von der Beschriftungsart
		/// </summary>
		public override void SetLabel()
		{
			string szLabel;
			KosimInventory.RigoleRow rigole = Rigole.Get(ref KosimProject.inventoryManager, this.UserFlags);

			// With FullLabel the text shows name, usable volume and kf value. For example, volume
			// 12.345 prints as 12.3, and kf 0.00012 with format 0.##E+0 prints as 1.2E-4. MinLabel
			// shows only the name, and any other kind leaves the text empty.
			if (labelType == LabelKind.FullLabel)
			{
				szLabel = string.Format (" {0} \n {3} [m³]={1:0.0} \n {4} [{5}]={2:0.##E+0} \n", rigole.Bezeichnung,
					rigole.NutzbaresMuldenvolumen, rigole.KfWert,
					MainForm.Rm.GetString("Vnutz"),
					MainForm.Rm.GetString("KfWert"),
					MainForm.Rm.GetString("MeterProSekunde"));
			}
			else
			{
				if (labelType == LabelKind.MinLabel)
				{
					szLabel = string.Format (" {0} \n", rigole.Bezeichnung);
				}
				else
				{
					szLabel = "";
				}
			}
			
			// Name is set to the row's designation whatever the label kind, so it stays available
			// when the text is empty.
			this.myLabel.Name = rigole.Bezeichnung;
			myLabel.Text = szLabel;
		}

		#region Path

		/// <summary>
		/// Builds the same two inner lines that Paint draws, each as its own figure. myPath is not
		/// serialized, so after deserialization it is null and is recreated here.
		/// </summary>
		private void SetGraphicsPath()
		{
			if (myPath == null)
			{
				myPath = new GraphicsPath();
			}
			myPath.Reset();
			myPath.FillMode = FillMode.Winding;
			myInnerSmallerSquare = InnerSmallerSquare();
			myInnerGreaterSquare = InnerGreaterSquare();
			// Top/Bottom give vertical lines across the node's long axis; Left/Right give
			// horizontal ones.
			switch (nodeDirection)
			{
				case PositionKind.Top:
				case PositionKind.Bottom:					
				{
					myPath.AddLine(myInnerSmallerSquare.Right, myInnerGreaterSquare.Top,
									myInnerSmallerSquare.Right, myInnerGreaterSquare.Bottom);
					myPath.CloseFigure();					
					
					myPath.AddLine(myInnerSmallerSquare.Left, myInnerGreaterSquare.Top,
									myInnerSmallerSquare.Left, myInnerGreaterSquare.Bottom);					
					break;
				}
				case PositionKind.Right:
				case PositionKind.Left:					
				{
					myPath.AddLine(myInnerGreaterSquare.Right, myInnerSmallerSquare.Top,
									myInnerGreaterSquare.Left, myInnerSmallerSquare.Top);
					myPath.CloseFigure();					
					
					myPath.AddLine(myInnerGreaterSquare.Right, myInnerSmallerSquare.Bottom,
									myInnerGreaterSquare.Left, myInnerSmallerSquare.Bottom);
					break;
				}
			}
			myPath.CloseFigure();	
		}
		#endregion

		public override void  SetNodeDirection()
		{
			// The centre is taken before resizing so the node turns about its own centre.
			PointF oldCenter = ((GoRectangle)(this[0])).Center;

			switch (nodeDirection)
			{
				case PositionKind.Right:
				case PositionKind.Left:		
				{
					// With myStdSize 50 a Left/Right node becomes 50 wide and 25 high; Top/Bottom
					// swaps these to 25 by 50.
					myRectangle.Width = (float)myStdSize;
					myRectangle.Height = myStdSize/faktorPlus;
					myRectangle.Center = oldCenter;
					break;
				}				
				case PositionKind.Top:
				case PositionKind.Bottom:
				{
					myRectangle.Width = myStdSize/faktorPlus;
					myRectangle.Height = (float)myStdSize;
					myRectangle.Center = oldCenter;
					break;
				}
			}
			// Ports and label hang on the rectangle's edges, so they are moved after every resize.
			SetPortPosition();
			SetLabelPosition();
		}

		/// <summary>
		/// Inflow and outflow sit on opposite short sides, the outflow on the side named by
		/// nodeDirection. For Top the inflow is at the bottom middle and the outflow at the top
		/// middle.
		/// </summary>
		private void SetPortPosition()
		{			
			GoRectangle portArea = (GoRectangle)(this[0]);
			switch (nodeDirection)
			{
				case PositionKind.Top:	
				{
					myInPort.SetSpotLocation(GoObject.Middle, portArea, GoObject.MiddleBottom);
					myOutPort.SetSpotLocation(GoObject.Middle, portArea, GoObject.MiddleTop);
				}
					break;
				case PositionKind.Right :
				{
					myInPort.SetSpotLocation(GoObject.Middle, portArea, GoObject.MiddleLeft);
					myOutPort.SetSpotLocation(GoObject.Middle, portArea, GoObject.MiddleRight);
				}
					break;
				case PositionKind.Left :
				{
					myInPort.SetSpotLocation(GoObject.Middle, portArea, GoObject.MiddleRight);
					myOutPort.SetSpotLocation(GoObject.Middle, portArea, GoObject.MiddleLeft);
				}
					break;
				case PositionKind.Bottom :
				{
					myInPort.SetSpotLocation(GoObject.Middle, portArea, GoObject.MiddleTop);
					myOutPort.SetSpotLocation(GoObject.Middle, portArea, GoObject.MiddleBottom);
				}
					break;
			}

			SetPortPositionUeberlauf();
		}
		/// <summary>
		/// Puts the overflow port on the chosen side as seen looking along the flow. With flow to
		/// the Right, Left means the top edge and Right means the bottom edge. If nodeDirection
		/// matches none of the cases, spot stays 0.
		/// </summary>
		private void SetPortPositionUeberlauf()
		{			
			GoRectangle portArea = new GoRectangle();
			portArea.Bounds = this.Rectangle.Bounds;

			int spot = 0;

			if(myOutPortUeberlaufPosition == PositionKind.Left)
			{
				switch (nodeDirection)
				{
					case PositionKind.Top :
					{
						spot = GoObject.MiddleLeft;
					}
						break;
					case PositionKind.Right :
					{
						spot = GoObject.MiddleTop;
					}
						break;
					case PositionKind.Left :
					{
						spot = GoObject.MiddleBottom;
					}
						break;
					case PositionKind.Bottom :
					{
						spot = GoObject.MiddleRight;
					}
						break;
				}
			}
			if(myOutPortUeberlaufPosition == PositionKind.Right)
			{
				switch (nodeDirection)
				{
					case PositionKind.Top :
					{
						spot = GoObject.MiddleRight;
					}
						break;
					case PositionKind.Right :
					{
						spot = GoObject.MiddleBottom;
					}
						break;
					case PositionKind.Left :
					{
						spot = GoObject.MiddleTop;
					}
						break;
					case PositionKind.Bottom :
					{
						spot = GoObject.MiddleLeft;
					}
						break;
					default:
						break;
				}
			}

			myOutPortUeberlauf.SetSpotLocation(GoObject.Middle, portArea, spot);
		}
		/// <summary>
		/// The label is placed outside the rectangle on the labelPosition side. Top and Bottom keep
		/// its left edge flush with the rectangle; Left and Right centre it vertically.
		/// </summary>
		public override void SetLabelPosition()
		{
			GoRectangle provisory = new GoRectangle();
			provisory.Bounds = this.BoundingRect;

			switch (labelPosition)
			{
				case PositionKind.Top :
				{
					myLabel.SetSpotLocation(GoObject.BottomLeft, provisory, GoObject.TopLeft);
					break;
				}	
				case PositionKind.Bottom :
				{
					myLabel.SetSpotLocation(GoObject.TopLeft, provisory, GoObject.BottomLeft);
					break;
				}	
				case PositionKind.Left :
				{
					myLabel.SetSpotLocation(GoObject.MiddleRight, provisory, GoObject.MiddleLeft);
					break;
				}	
				case PositionKind.Right :
				{
					myLabel.SetSpotLocation(GoObject.MiddleLeft, provisory, GoObject.MiddleRight);
					break;
				}					
			}
		}
		#endregion Location and Size

		#region View
	
		public override void ChangeView()
		{
			// Paint uses this.pen for the inner lines as well, so updating the field here restyles
			// both the outline and the lines.
			this.ChangeViewSelectable();

			this.pen = this.ChangeViewPen();
			myRectangle.Pen = pen;
		}
		#endregion


		#region Paint

		public override void Paint(System.Drawing.Graphics g, GoView view)
		{			
			// paint the node and the inner lines
			base.Paint(g, view);

			// The squares are rebuilt on every paint so the lines follow the node's current
			// centre.
			myInnerSmallerSquare = InnerSmallerSquare();
			myInnerGreaterSquare = InnerGreaterSquare();

			switch (nodeDirection)
			{
				case PositionKind.Top:
				case PositionKind.Bottom:					
				{
					// In a vertical node the lines run at the small square's left and right x
					// across the full node height, e.g. centre ±5 over 50 for myStdSize 50.
					g.DrawLine (pen, myInnerSmallerSquare.Right, myInnerGreaterSquare.Top, 
									myInnerSmallerSquare.Right, myInnerGreaterSquare.Bottom);	
					g.DrawLine (pen, myInnerSmallerSquare.Left, myInnerGreaterSquare.Top,
									myInnerSmallerSquare.Left, myInnerGreaterSquare.Bottom);		
					break;
				}
				case PositionKind.Right:
				case PositionKind.Left:					
				{
					g.DrawLine (pen, myInnerGreaterSquare.Right, myInnerSmallerSquare.Top, 
						myInnerGreaterSquare.Left, myInnerSmallerSquare.Top);	
					g.DrawLine (pen, myInnerGreaterSquare.Right, myInnerSmallerSquare.Bottom,
						myInnerGreaterSquare.Left, myInnerSmallerSquare.Bottom);		
					break;
				}
			}
		}
		#endregion Paint

		#region GraphicsPath		
		
		/// <summary>
		/// Liefert den aktuellen Path
		/// </summary>
		/// <param name="offset"></param>
		/// <returns>GraphicsPath für das Mauszeigersystem</returns>	
		private GraphicsPath GetPath(SizeF offset)
		{
			// Returns the field itself rather than a copy, so callers see later rebuilds; the
			// offset argument is not read.
			GraphicsPath path = myPath;

			return path;
		}
		/// <summary>
		/// GraphicsPath wird freigegeben.
		/// </summary>
		private void ResetPath()
		{
			// After disposal the field is null, and SetGraphicsPath creates a new path on its next
			// call.
			if (myPath != null)
			{
				myPath.Dispose();
				myPath = null;
			}
		}
		#endregion GaphicsPath

		#region Properties
		public GoRectangle Rectangle
		{
			get { return myRectangle; }
		}

		/// <summary>
		/// Reads the bounds of child 0, which is the same as Rectangle.Bounds while the rectangle
		/// is the first child.
		/// </summary>
		public System.Drawing.RectangleF BoundingRect
		{
			get { return ((GoRectangle)(this[0])).Bounds;  }
		}
		#endregion
	}
	#endregion

	#region RigolenPort
	[Serializable]
	public class RigoleNodePort : KosimNodePort
	{
		#region RigoleNodePortEnum
		public enum RigoleNodePortKind
		{
			Zufluss,
			Abfluss,
			Ueberlauf
		}
		#endregion

		/// <summary>
		/// Defaults to Zufluss, the enum's first value, so Input reads true until PortType is set.
		/// </summary>
		private RigoleNodePortKind myPortType;

		public RigoleNodePort(): base()
		{
			// The base field ap is fed back through the setter so the port style matches it at
			// construction.
			this.Input = ap;
		}

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			RigoleNodePort copy = (RigoleNodePort) (base.CopyObject(env));

			if (copy != null)
				copy.Brush = KosimNodePort.FreeBrush;
			return copy;
		}

		#region Properties
		public RigoleNode RigoleNode
		{
			get
			{
				// Null when the port's parent is not a RigoleNode.
				return this.Parent as RigoleNode;
			}
		}

		public bool Input
		{
			// The getter is derived from PortType alone; the value given to the setter goes to ap
			// and the style, not to myPortType.
			get
			{
				if (myPortType == RigoleNodePortKind.Zufluss)
					return true;
				else
					return false;
			}
			set 
			{ 
				ap = value;
				if (value == false) this.Style = GoPortStyle.Ellipse;
				else  this.Style = GoPortStyle.Rectangle;
			}
		}

		public RigoleNodePortKind PortType
		{
			get
			{
				return myPortType;
			}
			set
			{
				// Each kind gets its own shape: rectangle for inflow, ellipse for outflow, diamond
				// for overflow.
				myPortType = value;
				if (myPortType ==  RigoleNodePortKind.Zufluss)
					this.Style = GoPortStyle.Rectangle;
				else if (myPortType == RigoleNodePortKind.Abfluss)
					this.Style = GoPortStyle.Ellipse;
				else
					this.Style = GoPortStyle.Diamond;
			}
		}

		#endregion Properties
	}
	#endregion RigolenPortEnum

}

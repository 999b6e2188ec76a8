/*
 * Draws a network node as a triangle over an invisible rectangle, with a caption and one outgoing
 * port, backed by an inventory record whose id is kept in UserFlags. Initialize builds the
 * children first and then places them. It uses the stored layout for that id when the id is
 * positive, and default directions otherwise. Connecting the port writes the target id into the
 * record's IDZiel and into targetInfo[0], and registers the pair with AbflussSystem; clearing
 * resets IDZiel to 0. Paint fills the triangle with one of two hatch patterns, chosen by the
 * Trenngebiet flag, before the base drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	[Serializable()]
	public class GebietNode : KosimNode
	{
		/// <summary>
		/// Cached outline built lazily by GetPath and released by ResetPath; it is excluded from
		/// serialization, so it is rebuilt after loading.
		/// </summary>
		[NonSerialized()]
		private GraphicsPath myPath;

		//----- member variables -----
		public GebietNodeInfo nodeInfo;

		protected GoRectangle myRectangle;
		protected GoTriangle myTriangle;

		protected GebietNodePort myInPort;
		protected GebietNodePort myOutPort;

		protected int numPorts;

		/// <summary>
		/// Loaded from the record's NiederschlagsbedingtesFW in Initialize; Paint uses it to choose
		/// the hatch pattern.
		/// </summary>
		private bool bTrenngebiet = false;

		public bool Trenngebiet
		{
			get { return bTrenngebiet; }
			// Initialize writes the field directly, so ChangeView runs only when the property is
			// set after construction.
			set 
			{ 
				bTrenngebiet = value;
				ChangeView();
			}
		}

		protected bool horizontal = true;


		/// <summary>
		/// With id 0, Initialize skips both the inventory lookup and the stored layout, so the
		/// parts are placed by the default directions.
		/// </summary>
		public GebietNode() : base()
		{
			this.Initialize(0, MainForm.Rm.GetString("Gebiet"));
		}

		public GebietNode(int id) :  base()
		{
			horizontal = true;
			this.Initialize(id, Gebiet.GetBezeichnung(ref KosimProject.inventoryManager, id));
			

		}

		/// <summary>
		/// Also seeds the first target slot from the row, so the link target is known before any
		/// Connect call.
		/// </summary>
		public GebietNode(KosimInventory.GebietRow row) : base()
		{
			this.Initialize(row.id, row.Bezeichnung);
			targetInfo[0].id = row.IDZiel;
		}

		public static GebietNode Create()
		{
			GebietNode node = new GebietNode();

			return node;
		}

		public static GebietNode Create(Int32 id)
		{
			GebietNode node = new GebietNode(id);

			return node;
		}

		public static GebietNode Create(KosimInventory.GebietRow row)
		{
			GebietNode node = new GebietNode(row);

			return node;
		}



		/// <summary>
		/// bInInitialize is true for the whole setup. The children must exist before
		/// SetNodeDirection, SetPortPosition and SetLabelPosition run, because those methods move
		/// myTriangle, myOutPort and myLabel.
		/// </summary>
		public void Initialize(Int32 id, string bezeichnung)
		{
			bInInitialize = true;
			horizontal = true;
			numPorts = 1;
			if (numPorts <= 0) numPorts = 1;


			if(KosimProject.inventoryManager != null)
			{
				KosimInventory.GebietRow drGebiet = Gebiet.Get(ref KosimProject.inventoryManager, id);
				if(drGebiet != null)
				{
					bTrenngebiet = drGebiet.NiederschlagsbedingtesFW; 
				}
			}

			pen = KosimNode.nachweisPen;
			
			this.Selectable = true;
			this.Movable = true;
			this.Resizable = false;

			faktorSize = 1.5f;
			// The node is square with side myStdSize*1.5; for example, a standard size of 20 gives
			// a 30 by 30 node.
			this.Size = new SizeF(KosimNode.myStdSize*faktorSize, KosimNode.myStdSize*faktorSize);

			// Every later inventory lookup in this class reads the record id back from UserFlags.
			this.UserFlags = id;

			//create all of the child objects
			myRectangle = CreateRectangle();
			myTriangle = CreateTriangle();
			myLabel = CreateLabel(true, bezeichnung);

			myOutPort = CreatePort(false);


			// add child objects to the group
			this.Add(myRectangle);
			// The rectangle is added first, because BoundingRect reads child 0 as a GoRectangle.
			this.Add(myTriangle);
			if(this.myLabel != null)
				this.Add(myLabel);
			if(this.myOutPort != null)
				this.Add(myOutPort);

			// A positive id reads the stored location, orientations, font size and caption type,
			// and applies them before the location is set.
			if (id > 0)
			{
				KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager,id, ref loc, ref nodeOrient,
					ref labelOrient, ref fontSize, ref labelTypeA);
				nodeDirection = (PositionKind) nodeOrient;
				labelPosition = (PositionKind) labelOrient;
				labelType = (LabelKind) labelTypeA;
		
				SetLabel();
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();
				this.Location = loc;
			}
			else
			{
				// Without a stored record, the caption keeps the name passed in, because SetLabel
				// is not called here.
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();
			}

			ToolTipText = MainForm.Rm.GetString("Gebiet");

			bInInitialize = false;
		}

		/// <summary>
		/// Has no pen, so it is not drawn; it only supplies the node bounds that the triangle, the
		/// port and the caption are placed against.
		/// </summary>
		protected GoRectangle CreateRectangle()
		{
			GoRectangle rectangle = new GoRectangle();

			rectangle.Size = this.Size;
			rectangle.Bounds = this.Bounds;

			rectangle.Selectable = false;
			rectangle.Movable = false;

			rectangle.Pen = null;

			return rectangle;
		}

		protected GoTriangle CreateTriangle()
		{
			GoTriangle triangle = new GoTriangle();

			triangle.Size = this.Size;

			triangle.Selectable = false;
			triangle.Movable = false;

			triangle.Pen = new Pen(Color.Black);

			return triangle;
		}

		protected KosimNodeLabel CreateLabel(bool top, string name)
		{
			KosimNodeLabel label = null;
			// A null name yields no caption, and Initialize then skips adding it.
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

				label.Editable = false;
				label.Wrapping = true;
				label.Multiline = true;
				label.FontSize = 9;
			}
			return label;
		}

		/// <summary>
		/// This implementation returns the 'upper left corner' handle.
		/// </summary>
		public override IGoHandle CreateBoundingHandle()
		{
			GoHandle handle = new GoHandle();
			handle.Bounds = BoundingRect;
			handle.Size = new System.Drawing.Size((int)(KosimNode.myStdSize*faktorSize),(int)(KosimNode.myStdSize*faktorSize));
			return handle;
		}

		/// <summary>
		/// Passing false gives an outgoing port: links may start at it but may not end at it.
		/// </summary>
		protected GebietNodePort CreatePort(bool input)
		{
			GebietNodePort port;
			port = new GebietNodePort();    // only valid to/from specified nodes
			port.IsValidFrom = !input;
			port.IsValidTo = input;

			port.Input = input;
			return port;
		}

		protected GebietNodePort InPort(bool input)
		{
			GebietNodePort port = new GebietNodePort();    // only valid to/from specified nodes
			port.IsValidFrom = false;
			port.IsValidTo = true;

			port.Input = true;
			return port;
		}

		/// <summary>
		/// Scans this node's ports for the one the link starts from. On a match, the target id goes
		/// into the record's IDZiel, into targetInfo[0] and into AbflussSystem.
		/// </summary>
		public override void Connect(int id, IGoPort FromPort)
		{
			GoPort port;
			GebietNodePort p;

			GoNodePortEnumerator em = this.Ports;
			GoNodePortEnumerator em2 = em.GetEnumerator();

			while(em2.MoveNext())
			{
				port = em2.Current;
				p = (GebietNodePort)port;
				if (p.Equals(FromPort))
				{
					(Gebiet.Get(ref KosimProject.inventoryManager, (int)this.UserFlags)).IDZiel = id;
					this.targetInfo[0].id = id;

					//als AbflussSystem merken (UserFlags sind sowohl für Node als auch für das DB_Objekt an diesem Netzelement vergeben)
					AbflussSystem.Connect(this.UserFlags, id);
				}
			}

		}

		/// <summary>
		/// Hands back myOutPort for the Ablauf kind; any other kind leaves the caller's port
		/// unchanged.
		/// </summary>
		public override void Connect(PortKind typePort, ref IGoPort port)
		{
			switch(typePort)
			{
				case PortKind.Ablauf:
					port = myOutPort;
					break;

			}



		}

		/// <summary>
		/// FromPort is ignored; the single target is reset to 0 and unregistered. Nothing happens
		/// when no record exists for the id.
		/// </summary>
		public override void ClearTargetInfo( ref IGoPort FromPort)
		{
			KosimInventory.GebietRow dr =  Gebiet.Get(ref KosimProject.inventoryManager, (int)this.UserFlags);

			if(dr != null)
			{
				dr.IDZiel = 0;
				//das AbflussSystem löschen
				AbflussSystem.Disconnect(this.UserFlags);
			}

		}

		/// <summary>
		/// Only slot 0 carries a target. For a three-slot array whose record has IDZiel 7, the
		/// result is ids [7, 0, 0], with slot 0 marked Ablauf.
		/// </summary>
		public override void GetTargetInfo(ref TargetInfo[] targetInfo)
		{
			KosimInventory.GebietRow dr = Gebiet.Get(ref KosimProject.inventoryManager, (int)this.UserFlags);

			targetInfo[0].id = dr.IDZiel;
			targetInfo[0].portType = PortKind.Ablauf;

			for(int i = 1; i < targetInfo.Length; i++)
			{
				targetInfo[i].id = 0;
			}
		}



		/// <summary>
		/// The copy gets a freshly created inventory record, so it never shares an id with the
		/// source.
		/// </summary>
		public override GoObject CopyObject(GoCopyDictionary env)
		{
			GebietNode newNode = (GebietNode)base.CopyObject(env);

			Int32 id = Gebiet.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);

			newNode.UserFlags = id;

			// Points the copy's fields at the copy's own child objects, matched by type.
			foreach (GoObject part in newNode)
			{
				if (part is KosimNodeLabel)
				{
					KosimNodeLabel label = (KosimNodeLabel)part;
					newNode.myLabel = label;
				}
				else if (part is GebietNodePort)
				{
					GebietNodePort port = (GebietNodePort)part;
					newNode.myOutPort = port;

				}
				else if (part is GoRectangle)
				{
					GoRectangle rectangle = (GoRectangle)part;
					newNode.myRectangle = rectangle;
				}
				else if (part is GoTriangle)
				{
					GoTriangle triangle = (GoTriangle)part;
					newNode.myTriangle = triangle;
				}
			}

			// Reads the stored layout for the freshly created record id into the copy's own
			// fields; the copy then takes the source node's direction, caption type and caption
			// position.
			KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref newNode.loc, ref newNode.nodeOrient, 
				ref newNode.labelOrient, ref newNode.portOrientUe1, ref newNode.portOrientUe2, ref newNode.fontSize, ref newNode.labelTypeA);
			newNode.nodeDirection = (PositionKind) newNode.nodeOrient;
			newNode.labelPosition = (PositionKind) newNode.labelOrient;
			newNode.labelType = (LabelKind) newNode.labelTypeA;


			// These assignments replace the orientations just read, so the copy matches the
			// source. Only the caption is refreshed here, not the triangle or the port.
			newNode.nodeDirection = this.nodeDirection;
			newNode.labelType = this.labelType;
			newNode.labelPosition = labelPosition;

			newNode.SetLabel();
			newNode.SetLabelPosition();

			return newNode;
		}

		/// <summary>
		/// This assigns the case-specific text to the myLabel according to the labelType:
		/// </summary>
		public override void SetLabel()
		{
			// FullLabel shows the name and the Einwohnerwerte value with no decimals. For example,
			// a name of A1 with a value of 1234.6 gives " A1 \n [short text]=1235 \n". MinLabel
			// shows only the name, and any other type shows an empty caption.
			KosimInventory.GebietRow dr =  Gebiet.Get(ref KosimProject.inventoryManager, (int)this.UserFlags);


			string h;
			if( labelType == LabelKind.FullLabel )
				h= string.Format(" {0} \n [{1}]={2:0} \n", dr.Bezeichnung, MainForm.Rm.GetString("EinwohnerwerteKurz"), dr.Einwohnerwerte);				//einwohnerwerte
			else if ( labelType == LabelKind.MinLabel )
				h =	string.Format(" {0} \n", dr.Bezeichnung );

			else
				h = "";

			myLabel.Text = h;


		}

		public override void SetNodeDirection()
		{
			// p is the top-left corner of the invisible rectangle. Each case puts two corners on
			// one edge and the apex at the middle of the opposite edge.
			RectangleF r = this.BoundingRect;
			PointF p = r.Location;

			switch(this.nodeDirection)
			{
				// With p = (0,0) and side 30, the corners are (0,30), (30,30) and (15,0): the base
				// is at the bottom and the apex is at the top.
				case PositionKind.Bottom:
					this.myTriangle.A = new PointF(p.X, p.Y + KosimNode.myStdSize*faktorSize);
					this.myTriangle.B = new PointF(p.X + KosimNode.myStdSize*faktorSize, p.Y + KosimNode.myStdSize*faktorSize);
					this.myTriangle.C = new PointF(p.X + (KosimNode.myStdSize*faktorSize)/2, p.Y);
					break;
					
				case PositionKind.Right:
					this.myTriangle.A = new PointF(p.X, p.Y + (KosimNode.myStdSize*faktorSize)/2);
					this.myTriangle.B = new PointF(p.X + KosimNode.myStdSize*faktorSize, p.Y + KosimNode.myStdSize*faktorSize);
					this.myTriangle.C = new PointF(p.X + KosimNode.myStdSize*faktorSize, p.Y);

					break;
					
				case PositionKind.Left:
					this.myTriangle.A = new PointF(p.X, p.Y );
					this.myTriangle.B = new PointF(p.X + KosimNode.myStdSize*faktorSize, p.Y + (KosimNode.myStdSize*faktorSize)/2);
					this.myTriangle.C = new PointF(p.X, p.Y + KosimNode.myStdSize*faktorSize);
					break;
					
				case PositionKind.Top:
					this.myTriangle.A = new PointF(p.X, p.Y);
					this.myTriangle.B = new PointF(p.X + KosimNode.myStdSize*faktorSize, p.Y);
					this.myTriangle.C = new PointF(p.X + (KosimNode.myStdSize*faktorSize)/2, p.Y + KosimNode.myStdSize*faktorSize);
					break;
			}

			// Keeps the port on the apex side whenever the direction changes.
			SetPortPosition();

		}

		private void SetPortPosition()
		{
			// A temporary rectangle that only supplies the node bounds to SetSpotLocation.
			GoRectangle selRect = new GoRectangle();
			selRect.Bounds = this.BoundingRect;

			switch(this.nodeDirection)
			{
				// The port's centre goes to the middle of the edge where that direction puts the
				// triangle's apex; Bottom, for example, puts the apex at the top.
				case PositionKind.Bottom:
					myOutPort.SetSpotLocation(GoObject.Middle, selRect, GoObject.MiddleTop);
					break;
					
				case PositionKind.Right:
					myOutPort.SetSpotLocation(GoObject.Middle, selRect, GoObject.MiddleLeft);
					break;
					
				case PositionKind.Left:
					myOutPort.SetSpotLocation(GoObject.Middle, selRect, GoObject.MiddleRight);
					break;
					
				case PositionKind.Top:
					myOutPort.SetSpotLocation(GoObject.Middle, selRect, GoObject.MiddleBottom);
					break;
			}
		}
		
		public override void SetLabelPosition()
		{
			GoRectangle selRect = new GoRectangle();
			selRect.Bounds = this.BoundingRect;

			// Each case joins the caption's near side to the matching side of the node. Top, for
			// example, puts the caption's bottom-left on the node's top-left, so the caption sits
			// above with its left edge aligned.
			switch(this.labelPosition)
			{
				case PositionKind.Top:
					this.myLabel.SetSpotLocation(GoObject.BottomLeft, selRect, GoObject.TopLeft);
					break;
					
				case PositionKind.Left:
					this.myLabel.SetSpotLocation(GoObject.Right, selRect, GoObject.Left);
					break;
					
				case PositionKind.Right:
					this.myLabel.SetSpotLocation(GoObject.Left, selRect, GoObject.Right);
					break;
					
				case PositionKind.Bottom:
					this.myLabel.SetSpotLocation(GoObject.TopLeft, selRect, GoObject.BottomLeft);
					break;
			}

		}

		/// <summary>
		/// Refreshes the selectable state and gives the triangle outline the pen chosen by the base
		/// class.
		/// </summary>
		public override void ChangeView()
		{
			ChangeViewSelectable();
			myTriangle.Pen = ChangeViewPen();
		}


		public override void Paint(Graphics g, GoView view)
		{
			// Percent75 dots for a normal node and vertical lines when Trenngebiet is set, both in
			// the node pen's colour.
			HatchBrush brush = null;

			if( bTrenngebiet == false)
				brush = new HatchBrush(HatchStyle.Percent75, Color.Empty, pen.Color);
			else
				brush = new HatchBrush(HatchStyle.Vertical, pen.Color, Color.Empty);

			
			PointF p1 = new PointF(myTriangle.A.X, myTriangle.A.Y); 
			PointF p2 = new PointF(myTriangle.B.X, myTriangle.B.Y); 
			PointF p3 = new PointF(myTriangle.C.X, myTriangle.C.Y);
			PointF[] curvePoints = 
				{	
					p1, p2, p3 
				};

			// Filling comes before base.Paint so the children, including the triangle outline, are
			// drawn on top; the brush is created anew for each paint, so it is disposed right
			// away.
			g.FillPolygon(brush, curvePoints);
			brush.Dispose();

			base.Paint(g,view);
		}
        GraphicsPath GetPath( SizeF offset)
        {

			// Built once from the bounds at first use; it stays stale after a move until ResetPath
			// clears it.
			if( myPath == null)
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
			if( myPath != null)
			{
				myPath.Dispose();	
				myPath = null;
			}
		}

		#region __properties__
        public GebietNodeInfo NodeInfo
        {
            get { return nodeInfo; }
        }

		public GoRectangle Rectangle
		{
			get { return myRectangle; }
		}

		/// <summary>
		/// Depends on child 0 being the rectangle, as Initialize adds it first.
		/// </summary>
		public RectangleF BoundingRect
		{
			get 
			{
				GoRectangle gr = (GoRectangle)this[0];
				RectangleF r = gr.Bounds;
				return r;
			}
		}
		#endregion	
	}
	[Serializable()]
	public class GebietNodePort : KosimNodePort
	{
		/// <summary>
		/// Runs the Input setter on the current value of p, so the port style matches it from the
		/// start.
		/// </summary>
		public GebietNodePort()
		{
			this.Input = p;
		}

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			// The copied port starts with the base class's FreeBrush.
			GebietNodePort copy = (GebietNodePort)base.CopyObject(env);

			if (copy != null)
			{ copy.Brush = KosimNodePort.FreeBrush; }

			return copy;
		}

		public GebietNode GebietNode
		{
			get { return this.Parent as GebietNode; }
		}

		/// <summary>
		/// Stored in p; an outgoing port (false) is drawn as an ellipse and an incoming one as a
		/// rectangle.
		/// </summary>
		public bool Input
		{
			get { return p; }
			set
			{
				p = value;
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

/*
 * Defines a diagram node for a Gebiet record and its single output port, built on the Northwoods
 * Go object model. Initialize assembles the children in a fixed order: an invisible rectangle that
 * supplies BoundingRect, the filled triangle, the label and the outgoing port. When the id is
 * positive, it then reads the stored position, orientation and label settings from the inventory.
 * The Gebiet id lives in UserFlags, and Connect, ClearTargetInfo, GetTargetInfo and SetLabel use
 * it to read or update the inventory row, where the link target is stored as IDZiel.
 * SetNodeDirection turns the triangle and moves the port to its tip, while Paint fills the
 * triangle with a hatch chosen by the Trenngebiet flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.XPath;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Data.Tools;


namespace Evdania.Kosim.View.Node
{
	[Serializable]	
	public class GebietNode :  KosimNode
	{
		/// <summary>
		/// The cached outline path is not serialized, so it is null after deserialization and
		/// GetPath rebuilds it on first use.
		/// </summary>
		[NonSerialized]
		private GraphicsPath myPath;
		protected GoRectangle myRectangle;
		protected GoTriangle myTriangle;
		protected bool horizontal = true;
		protected GebietNodePort myInPort;
		protected GebietNodePort myOutPort;
		protected int numPorts;
		/// <summary>
		/// Selects the hatch style in Paint; Initialize loads it from the row's
		/// NiederschlagsbedingtesFW field.
		/// </summary>
		private bool bTrenngebiet;

		public bool Trenngebiet
		{
			get { return bTrenngebiet; }
			// Setting the property also refreshes the selection state and the triangle pen at once
			// through ChangeView.
			set
			{
				bTrenngebiet = value;

				ChangeView();
			}
		}

		/// <summary>
		/// Uses id 0, so Initialize skips the stored layout and applies the default direction and
		/// label placement; the label text is the localized "Gebiet" resource.
		/// </summary>
		public GebietNode()
		{
			Initialize(0, MainForm.Rm.GetString("Gebiet"));
		}

		public GebietNode(int id)
		{
			horizontal = true;
			Initialize(id, Gebiet.GetBezeichnung(ref KosimProject.inventoryManager,id));
		}

		/// <summary>
		/// After Initialize, the row's IDZiel is copied into target slot 0, so an existing link is
		/// known from the start.
		/// </summary>
		public GebietNode(KosimInventory.GebietRow row)
		{
			Initialize(row.id, row.Bezeichnung);
			targetInfo[0].id = row.IDZiel;
		}

		public static GebietNode Create()
		{
			return new GebietNode();
		}

		public static GebietNode Create(int id)
		{
			return new GebietNode(id);
		}

		public static GebietNode Create(KosimInventory.GebietRow row)
		{
			return new GebietNode(row);
		}


		public void Initialize(int id,string bezeichnung)
		{	
			bInInitialize = true;

			horizontal = true;
			numPorts = 1;
			if(numPorts <= 0)
			{
				numPorts = 1;
			}

			if (KosimProject.inventoryManager != null)
			{
				KosimInventory.GebietRow row = Gebiet.Get(ref KosimProject.inventoryManager, id);
				if (row != null)
				{
					// Assigned to the field rather than the property because ChangeView would use
					// myTriangle, which is only created further down.
					bTrenngebiet = row.NiederschlagsbedingtesFW;
				}
			}

			pen = nachweisPen;

			Selectable = true;
			Movable = true;
			Resizable = false;
			faktorSize = 1.5f;
			// With faktorSize 1.5 the node is a square of side 1.5 times myStdSize, e.g. 30 for a
			// standard size of 20.
			Size = new SizeF(myStdSize * faktorSize,myStdSize * faktorSize);
		
			// UserFlags carries the Gebiet id for every later inventory lookup on this node.
			UserFlags = id;

			// The rectangle must be added first, because BoundingRect reads child index 0 as a
			// GoRectangle.
			myRectangle = CreateRectangle();
			myTriangle = CreateTriangle();
			myLabel = CreateLabel(true,bezeichnung);
			myOutPort = CreatePort(false);

			Add(myRectangle);
			Add(myTriangle);
			MainObjekt = myTriangle;

			if(myLabel != null)
			{
				Add(myLabel);
			}

			if(myOutPort != null)
			{
				Add(myOutPort);
			}

			if (id > 0)
			{
				// The ref arguments receive the stored location, orientation codes, font size and
				// label kind, which are cast to their enums before being applied; Location is set
				// last.
				KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, ref fontSize, ref labelTypeA);

				nodeDirection = (PositionKind) (nodeOrient);
				labelPosition = (PositionKind) labelOrient;
				labelType = (LabelKind) labelTypeA;

				SetLabel();
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();
				Location = loc;
			}
			else
			{
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();
			}
			ToolTipText = MainForm.Rm.GetString("GebietLang");

			bInInitialize = false;
		}


		public override void CorrectPositions()
		{
			if(MainObjekt != myTriangle)
			{
				MainObjekt = myTriangle;
			}
		}
	
		/// <summary>
		/// The rectangle has no pen, so it stays invisible and serves only as the fixed bounds for
		/// the triangle, port and label.
		/// </summary>
		protected GoRectangle CreateRectangle()
		{
			GoRectangle rectangle = new GoRectangle();
			rectangle.Size		= Size;
			rectangle.Bounds	= Bounds;
			rectangle.Selectable = false;
			rectangle.Movable	= false;
			rectangle.Pen		= null;
	
			return rectangle;
		}

		protected GoTriangle CreateTriangle()
		{
			GoTriangle Triangle = new GoTriangle();
			Triangle.Size		= Size;
			Triangle.Selectable = false;
			Triangle.Movable	= false;
			Triangle.Pen		= new Pen(Color.Black);
	
			return Triangle;
		}

		/// <summary>
		/// Returns null when name is null; Initialize then adds no label.
		/// </summary>
		protected KosimNodeLabel CreateLabel(bool top,string name)
		{
			KosimNodeLabel label = null;

			if(name != null)
			{
				label = new KosimNodeLabel();
				label.Text			= name;
				label.Name			= name;
				label.Selectable	= false;
				if(top) 
				{
					label.Alignment	= GoObject.MiddleBottom;
				}
				else 
				{
					label.Alignment	= GoObject.MiddleTop;
				}
				label.Alignment		= GoObject.MiddleLeft;
				label.Editable		= false;
				label.Wrapping		= true;
				label.Multiline		= true;
				label.FontSize		= 9;
			}

			return label;
		}		

		/// <summary>
		/// The handle covers the rectangle's bounds, and its square size is truncated to whole
		/// pixels, e.g. 1.5 * 25 = 37.5 gives 37.
		/// </summary>
		public override IGoHandle CreateBoundingHandle()
		{
			return new GoHandle
			{
				Bounds = BoundingRect,
				Size = new Size(
					(int) (myStdSize * faktorSize), 
					(int) (myStdSize * faktorSize))
			};
		}

		

		/// <summary>
		/// For input false, links may start at the port but not end there, and the Input setter
		/// gives it the triangle style.
		/// </summary>
		protected GebietNodePort CreatePort(bool input)
		{
			return new GebietNodePort
			{
				IsValidFrom = !input,
				IsValidTo = input,
				Input = input
			};
		}

		protected GebietNodePort InPort(bool input)
		{
			return new GebietNodePort
			{
				IsValidFrom = false,
				IsValidTo = true,
				Input = true
			};
		}


		/// <summary>
		/// Only the port equal to FromPort triggers the update, which writes the target id to the
		/// row's IDZiel, to target slot 0 and to AbflussSystem. Every port is cast to
		/// GebietNodePort, so any other port type raises InvalidCastException.
		/// </summary>
		public override void Connect(int id, IGoPort FromPort)
		{
			foreach(IGoPort p in Ports)
			{
				if(((GebietNodePort) p).Equals(FromPort))
				{
					Gebiet.Get(ref KosimProject.inventoryManager, UserFlags).IDZiel = id;
					targetInfo[0].id = id;
					AbflussSystem.Connect(UserFlags, id);
				}
			}
		}

		/// <summary>
		/// Only PortKind.Ablauf maps to a port, the outgoing one; any other kind leaves port
		/// unchanged.
		/// </summary>
		public override void Connect(PortKind typePort, ref IGoPort port)
		{
			switch(typePort)
			{
				case PortKind.Ablauf:	
				{
					port = (IGoPort) myOutPort;
				}
					break;
			}
		}

		/// <summary>
		/// FromPort is not used. When the row exists, its IDZiel becomes 0 and AbflussSystem drops
		/// the link, while targetInfo keeps its values.
		/// </summary>
		public override void ClearTargetInfo(ref IGoPort FromPort)
		{
			KosimInventory.GebietRow row = Gebiet.Get(ref KosimProject.inventoryManager,UserFlags);

			if(row != null)
			{
				row.IDZiel = 0;
				AbflussSystem.Disconnect(UserFlags);
			}
		}

		public override void GetTargetInfo(ref TargetInfo[] targetInfo)
		{
			KosimInventory.GebietRow row = Gebiet.Get(ref KosimProject.inventoryManager, UserFlags);

			// Only slot 0 holds a target, and it is always of kind Ablauf. The other slots are
			// reset to 0, so an array longer than one never carries old ids.
			targetInfo[0].id = row.IDZiel;
			targetInfo[0].portType = PortKind.Ablauf;

			for(int i=1;i<targetInfo.Length;i++)
			{
				targetInfo[i].id = 0;
			}
		}

		public override GoObject CopyObject(GoCopyDictionary env)
		{	
			GebietNode other = (GebietNode) base.CopyObject(env);
			// The copy gets a fresh Gebiet record, so it never shares an id with the source node.
			int id = Gebiet.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
			other.UserFlags = id;

			// The typed fields are reset from the copy's own children, so the SetLabel and
			// SetLabelPosition calls below act on the copy's label.
			foreach(GoObject  o in other)
			{
				if(o is KosimNodeLabel)
				{
					KosimNodeLabel l = (KosimNodeLabel) o;
					other.myLabel = l;
				}
				else
				{
					if(o is GebietNodePort)
					{
						GebietNodePort p = (GebietNodePort) o;
						other.myOutPort = p;
					}
					else
					{
						if(o is GoRectangle)
						{
							GoRectangle r = (GoRectangle) o;
							other.myRectangle = r;
						}
						else
						{
							if(o is GoTriangle)
							{
								GoTriangle t = (GoTriangle) o;
								other.myTriangle = t;
							}
						}
					}
				}
			}

			// These values are read for the new id and written into the copy's fields. The
			// source node keeps its own values.
			KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref other.loc, ref other.nodeOrient, ref other.labelOrient, ref other.portOrientUe1, ref other.portOrientUe2, ref other.fontSize, ref other.labelTypeA);


			other.nodeDirection = (PositionKind) (other.nodeOrient);
			other.labelType = (LabelKind) other.labelTypeA;
			other.labelPosition = (PositionKind) other.labelOrient;
		
			// Only the label text and position are refreshed; the triangle keeps the corners
			// copied from the source.
			other.SetLabel();
			other.SetLabelPosition();

			return other;
		}	

		public override void SetLabel()
		{
			string label;

			KosimInventory.GebietRow row=Gebiet.Get(ref KosimProject.inventoryManager, UserFlags);

			// With LabelKind.FullLabel the label shows the name and the population equivalents, rounded
			// to a whole number. With Nummer it shows only the name, and any other kind gives an
			// empty text. Name is always set to the name.
			if(labelType == LabelKind.FullLabel)
			{
				label = string.Format( " {0} \n [{1}]={2:0} \n", 
					row.Bezeichnung,
					MainForm.Rm.GetString("EinwohnerwerteKurz"),
					row.Einwohnerwerte
					);
			}
			else if(labelType == LabelKind.MinLabel)
			{
				label = string.Format( " {0} \n",row.Bezeichnung);
			}
			else
			{
				label = "";
			}
			myLabel.Name = row.Bezeichnung;
			myLabel.Text = label;
		}

		/// <summary>
		/// Places the corners in the square of side s = myStdSize * faktorSize at the rectangle's
		/// top-left corner. With the corner at (10,10) and s = 30, Top gives A (10,40), B (40,40)
		/// and C (25,10), a triangle with its tip up. Right puts tip A on the left edge, and Left
		/// puts tip B on the right edge. Any other direction leaves the corners unchanged.
		/// </summary>
		public override void SetNodeDirection()
		{	
			RectangleF bounds = BoundingRect;
			PointF location = bounds.Location;
			
			switch(nodeDirection)
			{
				case PositionKind.Top:
				{
					myTriangle.A = new PointF(location.X , location.Y + myStdSize * faktorSize);
					myTriangle.B = new PointF(location.X + myStdSize  * faktorSize, location.Y + myStdSize  * faktorSize);
					myTriangle.C = new PointF(location.X + ((myStdSize  * faktorSize)/2), location.Y);
				}
					break;

				case PositionKind.Right:
				{
					myTriangle.A = new PointF(location.X , location.Y + (myStdSize * faktorSize)/2);
					myTriangle.B = new PointF(location.X + myStdSize  * faktorSize, location.Y + myStdSize  * faktorSize);
					myTriangle.C = new PointF(location.X + myStdSize  * faktorSize, location.Y);
				}
					break;

				case PositionKind.Left:
				{
					myTriangle.A = new PointF(location.X , location.Y);
					myTriangle.B = new PointF(location.X + myStdSize * faktorSize, location.Y + (myStdSize * faktorSize)/2);
					myTriangle.C = new PointF(location.X , location.Y + myStdSize  * faktorSize);
				}
					break;

				case PositionKind.Bottom:
				{
					myTriangle.A = new PointF(location.X , location.Y);
					myTriangle.B = new PointF(location.X + myStdSize * faktorSize, location.Y);
					myTriangle.C = new PointF(location.X + (myStdSize * faktorSize)/2, location.Y + myStdSize  * faktorSize);
				}
					break;
			}
			SetPortPosition();
		}
		/// <summary>
		/// Centers the port on the middle of the side where the triangle's tip lies, so Right uses
		/// MiddleLeft and Left uses MiddleRight.
		/// </summary>
		private void SetPortPosition()
		{
			GoRectangle r = new GoRectangle();
			r.Bounds = BoundingRect;

			switch(nodeDirection)
			{
				case PositionKind.Top:
				{
					myOutPort.SetSpotLocation(GoObject.Middle, r,  GoObject.MiddleTop);
				}
					break;
				case PositionKind.Right:
				{
					myOutPort.SetSpotLocation(GoObject.Middle, r,  GoObject.MiddleLeft);
				}
					break;
				case PositionKind.Left:
				{
					myOutPort.SetSpotLocation(GoObject.Middle, r,  GoObject.MiddleRight);
				}
					break;
				case PositionKind.Bottom:
				{
					myOutPort.SetSpotLocation(GoObject.Middle, r,  GoObject.MiddleBottom);
				}
					break;
			}
		}

		/// <summary>
		/// Top and Bottom align the label's left edge with the node's left edge, above or below it;
		/// Left and Right center the label vertically beside the node.
		/// </summary>
		public override void SetLabelPosition()
		{
			GoRectangle r = new GoRectangle();
			r.Bounds = BoundingRect;

			switch(labelPosition)
			{
				case PositionKind.Top:
				{
					myLabel.SetSpotLocation(GoObject.BottomLeft, r,  GoObject.TopLeft);
				}
					break;
				case PositionKind.Left:
				{
					myLabel.SetSpotLocation(GoObject.MiddleRight, r,  GoObject.MiddleLeft);
				}
					break;
				case PositionKind.Right:
				{
					myLabel.SetSpotLocation(GoObject.MiddleLeft, r,  GoObject.MiddleRight);
				}
					break;
				case PositionKind.Bottom:
				{
					myLabel.SetSpotLocation(GoObject.TopLeft, r,  GoObject.BottomLeft);
				}
					break;
			}
		}

		public override void ChangeView()
		{
			ChangeViewSelectable();
			// The pen goes only to the triangle; the rectangle stays without a pen.
			myTriangle.Pen = ChangeViewPen();
		}

		/// <summary>
		/// A hatch brush is built on each paint from the current pen color. A node that is not a
		/// Trenngebiet gets Percent75 with the pen color as background, and a Trenngebiet gets
		/// vertical lines in the pen color. The fill is drawn before base.Paint, so the children,
		/// such as the triangle outline, lie on top of it.
		/// </summary>
		public override void Paint(Graphics g,GoView view)
		{
			HatchBrush brush = null;

			if (!bTrenngebiet)
			{
				brush = new HatchBrush(HatchStyle.Percent75, Color.Empty, pen.Color);
			}
			else
			{
				brush = new HatchBrush(HatchStyle.Vertical, pen.Color, Color.Empty);
			}

			PointF p1 = new PointF(myTriangle.A.X, myTriangle.A.Y);
			PointF p2 = new PointF(myTriangle.B.X, myTriangle.B.Y);
			PointF p3 = new PointF(myTriangle.C.X, myTriangle.C.Y);
			PointF[] points = {p1, p2, p3};

			g.FillPolygon(brush, points);

			base.Paint(g, view);
		}

		/// <summary>
		/// Builds the rectangle path once from the current bounds and caches it; after ResetPath
		/// disposes it, the next call rebuilds it.
		/// </summary>
		private GraphicsPath GetPath(SizeF offset)
		{
			if (myPath == null)
			{
				myPath = new GraphicsPath(FillMode.Winding);
				RectangleF bounds = BoundingRect;
				myPath.AddRectangle(bounds);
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

		public GoRectangle Rectangle
		{
			get{return myRectangle;}
		}

		public RectangleF BoundingRect
		{
			// Casts child 0, so this depends on Initialize adding the rectangle first.
			get{return ((GoRectangle) this[0]).Bounds;}
		}
	}

	[Serializable]	
	public class GebietNodePort : KosimNodePort
	{
		public GebietNodePort() : base()
		{
			// Passes the inherited ap value through the Input setter so the port style matches it
			// from the start.
			Input = ap;
		}

		public override GoObject CopyObject(GoCopyDictionary env)
		{	
			GebietNodePort other = (GebietNodePort) base.CopyObject(env);
			if(other != null)
			{
				// The copy always gets FreeBrush, whatever brush the source port had.
				other.Brush = FreeBrush;
			}

			return other;
		}	

		public GebietNode GebietNode
		{
			// Null when the port has no parent or the parent is another kind of object.
			get{return this.Parent as GebietNode;}
		}

		public bool Input
		{
			get{return ap;}
			// Output ports are drawn as triangles and input ports as ellipses.
			set
			{
				ap = value;
				if(!ap)
				{
					this.Style	= GoPortStyle.Triangle;
				}
				else
					this.Style = GoPortStyle.Ellipse;
			
			}
		}
	}
}

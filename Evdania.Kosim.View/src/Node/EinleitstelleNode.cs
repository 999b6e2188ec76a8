/*
 * Shows an Einleitstelle from the inventory as a diagram node built from a pen-less rectangle, a
 * circle half its size, a label and two ports, an inlet and an outlet, both centred on the node.
 * Initialize adds the children with the rectangle first and places ports and label against it. For
 * a positive id it first loads the stored location, orientations, font size and label kind through
 * KosimSystemScreen. Linking writes the target id to the inventory row's IDZiel, to targetInfo and
 * to AbflussSystem, and GetTargetInfo reads it back. Copying gives the copy a new inventory record
 * and re-binds its child fields.
 */
using System;
using System.Drawing;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;
using IKDKMINV=Evdania.Kosim.Data.Inventory.KosimInventory;

namespace Evdania.Kosim.View.Node
{
	/// <summary>
	/// Summary description for EinleitstelleNode.
	/// </summary>
	[Serializable]
	public class EinleitstelleNode : KosimNode
	{
		/// <summary>
		/// Outline built lazily by GetPath and released by ResetPath; it is not serialized, so it
		/// is null after deserialization until GetPath rebuilds it.
		/// </summary>
		[NonSerialized]
		private System.Drawing.Drawing2D.GraphicsPath myPath;
		/// <summary>
		/// Must stay the first child: BoundingRect reads child 0 as this rectangle.
		/// </summary>
		protected GoRectangle myRectangle;
		protected GoEllipse myEllipse;
		protected EinleitstelleNodePort myInPort;
		protected EinleitstelleNodePort myOutPort;
		protected int numPorts;
		protected bool horizontal = true;

		public EinleitstelleNode()
		{
			// Id 0 means no inventory record, so Initialize loads no stored layout and the label
			// shows the localized default name.
			Initialize(0, MainForm.Rm.GetString("Einleitstelle"));
		}

		public EinleitstelleNode(int id)
		{
			horizontal = true;
			Initialize(id,Einleitstelle.GetBezeichnung(ref KosimProject.inventoryManager,id));
		}

		public EinleitstelleNode(KosimInventory.EinleitstelleRow row)
		{
			Initialize(row.id,row.Bezeichnung);
			// Runs after Initialize, so the cached first target slot ends up holding the row's
			// IDZiel.
			targetInfo[0].id = row.IDZiel;
		}

		public static EinleitstelleNode Create()
		{
			return new EinleitstelleNode();
		}

		public static EinleitstelleNode Create(int id)
		{
			return new EinleitstelleNode(id);
		}

		public static EinleitstelleNode Create(KosimInventory.EinleitstelleRow row)
		{
			return new EinleitstelleNode(row);
		}

		/// <summary>
		/// Children are added in a fixed order with the rectangle first; with a positive id the
		/// label text is refreshed from the inventory, and Location is set only after ports and
		/// label are placed against the rectangle.
		/// </summary>
		public void Initialize(int id, string bezeichnung)
		{
			bInInitialize = false;
			horizontal = true;
			numPorts = 1;
			if (numPorts <= 0) numPorts = 1;
			pen = nachweisPen;
			Selectable = true;
			Movable = true;
			Resizable = false;
			Size = new SizeF(myStdSize, myStdSize);
			UserFlags = id;

			myRectangle = CreateRectangle();
			myEllipse = CreateEllipse();
			myLabel = CreateLabel(true, bezeichnung);
			myInPort  = CreatePort(true);
			myOutPort = CreatePort(false);

			Add(myRectangle);
			Add(myEllipse);

			if (myLabel != null) Add(myLabel);
			if (myInPort  != null) Add(myInPort);
			if (myOutPort != null) Add(myOutPort);

			if(id > 0)
			{
				// Fills loc, the orientation codes, fontSize and labelTypeA by reference; the
				// codes are then cast to the enums the placement methods read.
				KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, ref fontSize, ref labelTypeA);
				nodeDirection = (PositionKind)nodeOrient;
				labelPosition = (PositionKind)labelOrient;
				labelType = (LabelKind)labelTypeA;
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
			base.ToolTipText = MainForm.Rm.GetString("Einleitstelle");;
			bInInitialize = false;
		}

		protected GoRectangle CreateRectangle()
		{
			GoRectangle rect = new GoRectangle();
			rect.Size = Size;
			rect.Bounds = Bounds;
			rect.Selectable = false;
			rect.Movable = false;
			rect.Pen = null;
			return rect;
		}

		protected GoEllipse CreateEllipse()
		{
			// The circle is half the node's width and height, e.g. a 20 by 20 node gives a 10 by
			// 10 circle, centred at (r, r) with r half of StdSize.
			float r = KosimNode.StdSize / 2;
			GoEllipse e = new GoEllipse();
			e.Size = new SizeF(Size.Width /2, Size.Height / 2);
			e.Center = new System.Drawing.PointF(r,r); 
			e.Selectable = false;
			e.Movable = false;
			e.Pen = pen;
			return e;
		}

		protected KosimNodeLabel CreateLabel(bool top, String name)
		{
			KosimNodeLabel label = null;
			if(name != null)
			{
				label = new KosimNodeLabel();
				label.Name = name;
				label.Text = name;
				label.Selectable = false;
				if(top)
					label.Alignment = GoObject.MiddleBottom;
				else
					label.Alignment = GoObject.MiddleTop;
				label.Alignment = GoObject.MiddleLeft;
				label.Editable = false;
				label.Wrapping = true;
				label.Multiline = true;
				label.FontSize = 9.0F;
			}
			return label;
		}

		public override IGoHandle CreateBoundingHandle()
		{
			GoHandle h = new GoHandle();
			h.Bounds = BoundingRect;
			h.Size = new Size(myStdSize, myStdSize);
			return h;
		}

		protected EinleitstelleNodePort CreatePort(bool input)
		{
			// An inlet only accepts link ends and an outlet only starts links; Input also picks
			// the port shape.
			EinleitstelleNodePort p = new EinleitstelleNodePort();
			p.IsValidFrom = !input;
			p.IsValidTo = input;
			p.Input = input;
			return p;
		}

		protected EinleitstelleNodePort InPort(bool input)
		{
			EinleitstelleNodePort p = new EinleitstelleNodePort();
			p.IsValidFrom = false;
			p.IsValidTo = true;
			p.Input = true;
			return p;
		}

		//		// Connect
		public override void Connect(int id, IGoPort FromPort)
		{
			// Each port is cast to EinleitstelleNodePort, so another port type would throw; the
			// matching port's link updates the inventory row, the cached first target slot and
			// AbflussSystem.
			foreach(IGoPort curPort in Ports)
			{
				if(((EinleitstelleNodePort)curPort).Equals(FromPort))
				{
					IKDKMINV.EinleitstelleRow rowE = Einleitstelle.Get(ref KosimProject.inventoryManager, UserFlags); 
					rowE.IDZiel = id;
					targetInfo[0].id = id;
					AbflussSystem.Connect(UserFlags, id);
				}
			}
		}

		// Connect
		public override void Connect(PortKind typePort, ref IGoPort port)
		{
			// Zulauf gives the inlet and Ablauf the outlet; any other kind leaves port unchanged.
			switch(typePort)
			{
				case PortKind.Zulauf:
					port = myInPort;
					return;
				case PortKind.Ablauf:
					port = myOutPort;
					return;
			}
		}

		// Clear Target
		public override void ClearTargetInfo(ref IGoPort FromPort)
		{
			//abklemmen
			IKDKMINV.EinleitstelleRow rowE = Einleitstelle.Get(ref KosimProject.inventoryManager, UserFlags); 
			// FromPort is not consulted since the node has one target; without an inventory row
			// nothing changes.
			if(rowE!=null)
			{
				rowE.IDZiel = 0;
				AbflussSystem.Disconnect(UserFlags);
			}
		}

		// Get Target
		public override void GetTargetInfo(ref TargetInfo[] targetInfo)
		{
			IKDKMINV.EinleitstelleRow rowE = Einleitstelle.Get(ref KosimProject.inventoryManager, UserFlags); 
			// Slot 0 gets the row's target and the Ablauf kind, and later slots get id 0, e.g.
			// three slots with target 42 end as 42, 0, 0; the row must exist.
			targetInfo[0].id = rowE.IDZiel;
			targetInfo[0].portType = PortKind.Ablauf;
			//nur ein Anschluss 
			for (int i = 1; i < targetInfo.Length; i++)
			{
				targetInfo[i].id = 0;
			}
		}

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			// A fresh inventory record gives the copy its own id instead of sharing this node's
			// row.
			EinleitstelleNode knoten = (EinleitstelleNode)base.CopyObject(env);
			int id = Einleitstelle.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
			knoten.UserFlags = id;
			// Points the copy's fields at its own children by type; the two ports are told apart
			// by Input.
			foreach(GoObject obj in knoten)
			{
				if(obj is KosimNodeLabel)
				{
					KosimNodeLabel label = (KosimNodeLabel)obj;
					knoten.myLabel = label;
				}
				else if (obj is EinleitstelleNodePort)
				{
					EinleitstelleNodePort port = (EinleitstelleNodePort)obj;
					if (port.Input) knoten.myInPort = port;
				  	else knoten.myOutPort = port;			
				}
				else if (obj is GoRectangle)
				{
					GoRectangle rect = (GoRectangle)obj;
					knoten.myRectangle = rect;			
				}
				else if (obj is GoEllipse)
				{
					GoEllipse ell = (GoEllipse)obj;
					knoten.myEllipse = ell;			
				}
			}
			// The layout is read for the new id into the copy's fields; the copy then takes this
			// node's direction and label settings before its label is refreshed.
			KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref knoten.loc, ref knoten.nodeOrient, ref knoten.labelOrient, ref knoten.portOrientUe1, ref knoten.portOrientUe2, ref knoten.fontSize, ref knoten.labelTypeA);
			knoten.nodeDirection = (PositionKind)knoten.nodeOrient;
			knoten.labelPosition = (PositionKind)knoten.labelOrient;
			knoten.labelType = (LabelKind)knoten.labelTypeA;
			knoten.nodeDirection = nodeDirection;
			knoten.labelType = labelType;
			knoten.labelPosition = labelPosition;
			knoten.SetLabel();
			knoten.SetLabelPosition();
			return knoten;
		}

		public override void SetLabel() //Beschriftung
		{
			string labelText;
			IKDKMINV.EinleitstelleRow drRow = Einleitstelle.Get(ref KosimProject.inventoryManager, UserFlags);
			// FullLabel adds the localized Sohlhoehe with SohlhoeheTiefpunkt rounded by format 0,
			// e.g. 12.7 shows as 13; MinLabel shows only the name and other kinds give empty text,
			// while Name always takes the record's name.
			if (labelType == LabelKind.FullLabel) labelText = string.Format(" {0} \n {1}={2:0} \n", drRow.Bezeichnung, MainForm.Rm.GetString("Sohlhoehe"), drRow.SohlhoeheTiefpunkt);
			else if (labelType == LabelKind.MinLabel) labelText = string.Format(" {0} \n", drRow.Bezeichnung);
			else labelText = "";
			myLabel.Name = drRow.Bezeichnung;
			myLabel.Text = labelText;
		}

		public override void SetNodeDirection()
		{
			SetPortPosition();
		}

		private void SetPortPosition()
		{
			GoRectangle r = new GoRectangle();
			r.Bounds = BoundingRect;
			// Both ports sit on the rectangle's centre, so nodeDirection does not move them.
			myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.Middle);
			myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.Middle);
		}

		public override void SetLabelPosition()
		{
			GoRectangle r = new GoRectangle();
			r.Bounds = BoundingRect;
			// Places the label on one side of the node for each direction. Any other value
			// leaves the label where it is.
			switch(labelPosition)
			{
				case PositionKind.Top:
					myLabel.SetSpotLocation(GoObject.BottomLeft, r, GoObject.TopLeft);
					break;
				case PositionKind.Left:
					myLabel.SetSpotLocation(GoObject.MiddleRight, r, GoObject.MiddleLeft);
					break;
				case PositionKind.Right:
					myLabel.SetSpotLocation(GoObject.MiddleLeft, r, GoObject.MiddleRight);
					break;
				case PositionKind.Bottom:
					myLabel.SetSpotLocation(GoObject.TopLeft, r, GoObject.BottomLeft);
					break;
			}
		}

		public override void ChangeView()
		{
			ChangeViewSelectable();
			// Only the circle's pen follows the view; the rectangle has no pen.
			myEllipse.Pen = ChangeViewPen();
		}

		public override void Paint(System.Drawing.Graphics g, GoView view)
		{			
			base.Paint(g, view);
		}

		private System.Drawing.Drawing2D.GraphicsPath GetPath(System.Drawing.SizeF offset)
		{
            if (myPath == null)
            {
                myPath =
                    new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);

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

		public GoRectangle Rectangle
		{
			get{return myRectangle;}
		}

		public System.Drawing.RectangleF BoundingRect
		{
			get
			{
				// The cast throws if any object other than the rectangle takes index 0.
				GoRectangle r = (GoRectangle)this[0];
				return r.Bounds;
			}
		}
	}

	/// <summary>
	/// Summary description for EinleitstelleNode Port.
	/// </summary>
	[Serializable]
	public class EinleitstelleNodePort : KosimNodePort
	{
		public EinleitstelleNodePort()
		{
			// Assigning through the property applies the style for the inherited ap value.
			Input = ap;
		}

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			EinleitstelleNodePort port = (EinleitstelleNodePort)base.CopyObject(env);
            if (port != null)
            {
                port.Brush = KosimNodePort.FreeBrush;
            }
            return port;
		}

		public EinleitstelleNode EinleitstelleNode
		{
			get { return this.Parent as EinleitstelleNode; }
		}

		/// <summary>
		/// False gives an ellipse port and true a rectangle port; the node's CopyObject sorts
		/// copied ports by this flag.
		/// </summary>
		public bool Input
		{
			get { return ap;}
			set
			{
				ap = value;
				if (ap == false)
				{
                    Style = GoPortStyle.Ellipse;
				}
				else
				{
                    Style = GoPortStyle.Rectangle;
				}
			}
		}
	}
}

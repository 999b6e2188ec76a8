/*
 * Draws a diagram node with one input port and two output ports and keeps its links in step with
 * an inventory Verzweigung row whose id is held in UserFlags. Initialize adds the children in a
 * fixed order (invisible rectangle, label, input port, two output ports), and BoundingRect and
 * CopyObject rely on that order. SetNodeDirection computes three line ends around a centre point
 * for the chosen orientation and places the ports, and Paint draws those lines at the node's
 * position. Connect and ClearTargetInfo write target ids into the row's IDZiel1/IDZiel2 and notify
 * AbflussSystem, and GetTargetInfo reads them back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.View.Node;

namespace Evdania.Kosim.View.Node
{
	[Serializable()]
	public class VerzweigungNode : KosimNode
	{
		/// <summary>
		/// GraphicsPath is not serializable; Paint rebuilds it every time anyway.
		/// </summary>
		[NonSerialized]
		private GraphicsPath myPath;

		protected GoRectangle myRectangle;
		/// <summary>
		/// Line ends in node-local coordinates: Z1, Z2 and Q each sit at one port's spot, and C is
		/// the centre where all three lines meet.
		/// </summary>
		protected PointF Z1, Z2, Q, C;
		protected VerzweigungNodePort myInPort;
		protected VerzweigungNodePort myOutPort1;
		protected VerzweigungNodePort myOutPort2;
		protected int numPorts;
		protected bool horizontal = true;
		protected int myStdSizeLocal = 30;
		public VerzweigungNode() : base()
		{
			Initialize(0, MainForm.Rm.GetString("Verzweigung"));
		}

		public VerzweigungNode(int id) : base()
		{
			Initialize(id, Evdania.Kosim.Data.Inventory.Verzweigung.GetBezeichnung(ref KosimProject.inventoryManager, id));
		}

		public VerzweigungNode(KosimInventory.VerzweigungRow row) : base()
		{
			Initialize(row.id, row.Bezeichnung);
			// Seeds both target slots from the row, so targetInfo must already hold the two
			// entries that InitTargetInfo lays out.
			targetInfo[0].id = row.IDZiel1;
			targetInfo[1].id = row.IDZiel2;
		}

		public static VerzweigungNode Create()
		{
			return new VerzweigungNode();
		}
		public static VerzweigungNode Create(int id)
		{
			return new VerzweigungNode(id);
		}

		public static VerzweigungNode Create(KosimInventory.VerzweigungRow row)
		{
			return new VerzweigungNode(row);
		}


		public void Initialize(int id, string bezeichnung)
		{
			bInInitialize = true;
			horizontal = true;
			numPorts = 1;
			if (numPorts <= 0)
				numPorts = 1;
			nachweisPen.Width = 2;
			bemessungPen.Width = 2;
			pen = nachweisPen;

			Selectable = true;
			Movable = true;
			Resizable = false;
			// Integer division truncates first: a myStdSize of 45 gives 15 * 2 = 30, and 50 gives
			// 16 * 2 = 32.
			myStdSizeLocal = myStdSize / 3 * 2;
			Size = new SizeF(myStdSizeLocal, myStdSizeLocal);
			UserFlags = id;


			myRectangle = CreateRectangle();
			MainObjekt = myRectangle;
			myLabel = CreateLabel(true, bezeichnung);
			myInPort = CreatePort(VerzweigungNodePort.VerzweigungNodePortKind.Zufluss);
			myOutPort1 = CreatePort(VerzweigungNodePort.VerzweigungNodePortKind.Abfluss1);
			myOutPort2 = CreatePort(VerzweigungNodePort.VerzweigungNodePortKind.Abfluss2);

			// The rectangle must be the first child because BoundingRect reads this[0] as a
			// GoRectangle; CopyObject also expects the output ports in this order.
			Add(myRectangle);
			// CreateLabel returns null for a null name, hence the guards.
			if (myLabel != null) Add(myLabel);
			if (myInPort != null) Add(myInPort);
			if (myOutPort1 != null) Add(myOutPort1);
			if (myOutPort2 != null) Add(myOutPort2);
			// A stored node (id > 0) takes its location, orientations, font size and label type
			// from the elevation data and rebuilds its label from the row; a new node keeps the
			// given label text.
			if (id > 0)
			{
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
			ToolTipText = MainForm.Rm.GetString("Verzweigung");
			bInInitialize = false;
		}
		protected GoRectangle CreateRectangle()
		{
			// It has no pen and can't be selected or moved; it serves as MainObjekt and as the
			// frame for placing ports and the label.
			GoRectangle rect = new GoRectangle();
			rect.Size = Size;
			rect.Bounds = Bounds;
			rect.Selectable = false;
			rect.Movable = false;
			rect.Pen = null;
			return rect;
		}

		protected KosimNodeLabel CreateLabel(bool top, string name)
		{
			KosimNodeLabel label = null;
			if (name != null)
			{
				label = new KosimNodeLabel();
				label.Text = name;
				label.Name = name;
				label.Selectable = false;
				if (top)
					label.Alignment = GoObject.BottomCenter;
				else
					label.Alignment = GoObject.TopCenter;
				label.Alignment = GoObject.MiddleLeft;
				label.Editable = false;
				label.Wrapping = true;
				label.Multiline = true;
				label.FontSize = 9.0f;
			}
			return label;
		}

		public override IGoHandle CreateBoundingHandle()
		{
            // Size is assigned after Bounds, so the handle ends up with the square myStdSizeLocal
            // extent.
            GoHandle handle = new GoHandle
            {
                Bounds = this.BoundingRect,
				Size = new Size(myStdSizeLocal, myStdSizeLocal),
			};

			return handle;
		}

		protected VerzweigungNodePort CreatePort(VerzweigungNodePort.VerzweigungNodePortKind type)
		{
			VerzweigungNodePort port = new VerzweigungNodePort();

			// The Zufluss port only accepts incoming links (IsValidTo), and output ports only
			// start links (IsValidFrom). PortType is set last, so its Style choice is the one that
			// stays.
			if (type == VerzweigungNodePort.VerzweigungNodePortKind.Zufluss)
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

		protected VerzweigungNodePort InPort(bool input)
		{
			return new VerzweigungNodePort
			{
				IsValidFrom = false,
				IsValidTo = true,
				Input = true
			};
		}



		public override void Connect(int id, IGoPort FromPort)
		{
			// Finds which of this node's ports FromPort is; only an output port records the
			// target, and the Zufluss port is ignored.
			foreach (IGoPort port in Ports)
			{
				VerzweigungNodePort divPort = (VerzweigungNodePort)port;
				if (divPort.Equals(FromPort))
				{
					KosimInventory.VerzweigungRow verzweigung = Verzweigung.Get(ref KosimProject.inventoryManager, UserFlags);
					if (divPort.PortType == VerzweigungNodePort.VerzweigungNodePortKind.Abfluss1)
					{
						verzweigung.IDZiel1 = id;
						targetInfo[0].id = id;
						AbflussSystem.Connect(UserFlags, id);
					}
					else if (divPort.PortType == VerzweigungNodePort.VerzweigungNodePortKind.Abfluss2)
					{
						verzweigung.IDZiel2 = id;
						targetInfo[1].id = id;
						AbflussSystem.Connect2(UserFlags, id);
					}
				}
			}
		}
		public override void Connect(PortKind typePort, ref IGoPort port)
		{
			// PortKind values other than the three listed leave port as it was passed.
			switch (typePort)
			{
				case PortKind.Zulauf:
					port = myInPort;
					break;
				case PortKind.Ablauf1:
					port = myOutPort1;
					break;

				case PortKind.Ablauf2:
					port = myOutPort2;
					break;
			}

		}
		public override void ClearTargetInfo(ref IGoPort FromPort)
		{
			// Does nothing if the row is gone; otherwise the matching output's target id is reset
			// to 0, and for Abfluss1 AbflussSystem.Disconnect is also called.
			KosimInventory.VerzweigungRow verzweigung = Verzweigung.Get(ref KosimProject.inventoryManager, UserFlags);
			if (verzweigung != null)
			{
				VerzweigungNodePort divPort = FromPort as VerzweigungNodePort;
				if (divPort.PortType == VerzweigungNodePort.VerzweigungNodePortKind.Abfluss1)
				{
					verzweigung.IDZiel1 = 0;
					AbflussSystem.Disconnect(UserFlags);
				}
				else if (divPort.PortType == VerzweigungNodePort.VerzweigungNodePortKind.Abfluss2)
				{
					verzweigung.IDZiel2 = 0;
				}
			}
		}

		public override void InitTargetInfo()
		{
			// One slot per output port, with id 0 meaning no target yet.
			sizeTargetInfo = 2;
			targetInfo = new TargetInfo[sizeTargetInfo];
			targetInfo[0] = new TargetInfo();
			targetInfo[0].id = 0;
			targetInfo[0].portType = PortKind.Ablauf1;
			targetInfo[1] = new TargetInfo();
			targetInfo[1].id = 0;
			targetInfo[1].portType = PortKind.Ablauf2;
		}

		public override void GetTargetInfo(ref TargetInfo[] targetInfo)
		{
			// The caller's array needs at least two entries, and any slots past those are zeroed:
			// a length-4 array gets id 0 at [2] and [3].
			KosimInventory.VerzweigungRow verzweigung = Verzweigung.Get(ref KosimProject.inventoryManager, UserFlags);
			targetInfo[0].id = verzweigung.IDZiel1;
			targetInfo[0].portType = PortKind.Ablauf1;
			targetInfo[1].id = verzweigung.IDZiel2;
			targetInfo[1].portType = PortKind.Ablauf2;
			for (int i = 2; i < targetInfo.Length; i++) targetInfo[i].id = 0;
		}
		public override GoObject CopyObject(GoCopyDictionary env)
		{
			VerzweigungNode copy = (VerzweigungNode)base.CopyObject(env);
			// The copy gets its own new inventory record instead of sharing this node's id.
			int id = Verzweigung.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
			copy.UserFlags = id;
			int port = 0;
			// The copy's field references are re-bound by scanning its own children by type; the
			// first non-input port becomes myOutPort1 and the next becomes myOutPort2, matching
			// the Add order.
			foreach (GoObject obj in copy)
			{
				if (obj is KosimNodeLabel)
				{
					KosimNodeLabel nodeLabel = (KosimNodeLabel)obj;
					copy.myLabel = nodeLabel;
				}
				else if (obj is VerzweigungNodePort)
				{
					VerzweigungNodePort nodePort = (VerzweigungNodePort)obj;
					if (nodePort.Input)
						copy.myInPort = nodePort;
					else if(port == 0)
					{
						copy.myOutPort1 = nodePort;
						port++;
					}
					else
                    {
						copy.myOutPort2 = nodePort;
					}
				}
				else if (obj is GoRectangle)
				{
					GoRectangle rect = (GoRectangle)obj;
					copy.myRectangle = rect;
				}

			}
			// The elevation data of the new id is written to the copy's fields.
			KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref copy.loc, ref copy.nodeOrient, ref copy.labelOrient, ref copy.portOrientUe1, ref copy.portOrientUe2, ref copy.fontSize, ref copy.labelTypeA);
			copy.nodeDirection = (PositionKind)copy.nodeOrient;
			copy.labelPosition = (PositionKind)copy.labelOrient;
			copy.labelType = (LabelKind)copy.labelTypeA;
			copy.SetLabel();
			copy.SetLabelPosition();
			return copy;
		}

		public override void CorrectPositions()
		{
			if (MainObjekt != myRectangle)
			{
				MainObjekt = myRectangle;
			}
		}

		public override void SetLabel()
		{
			string label;
			KosimInventory.VerzweigungRow verzweigung = Verzweigung.Get(ref KosimProject.inventoryManager, UserFlags);
			// With Bezeichnung "V1", Ablauf1 40, Ablauf2 60 and resource text R for "Ablauf",
			// FullLabel gives " V1 \n R1=40% \n R2=60% \n". MinLabel gives " V1 \n", and any other
			// kind gives empty text.
			if (labelType == LabelKind.FullLabel)
			{
				label = String.Format(" {0} \n {3}1={1:0}% \n {3}2={2:0}% \n", verzweigung.Bezeichnung, verzweigung.Ablauf1, verzweigung.Ablauf2, MainForm.Rm.GetString("Ablauf"));
			}
			else if (labelType == LabelKind.MinLabel)
			{
				label = String.Format(" {0} \n", verzweigung.Bezeichnung);
			}
			else
			{
				label = "";
			}
			// Name always takes the row's Bezeichnung, even when the shown text is empty.
			myLabel.Name = verzweigung.Bezeichnung;
			myLabel.Text = label;
		}

		public override void SetNodeDirection()
		{
			PointF p1 = new PointF(0, 0);
			// Integer halving: a myStdSizeLocal of 30 puts C at (15, 15).
			C = new PointF(p1.X + myStdSizeLocal / 2, p1.X + myStdSizeLocal / 2);
			int linienAbstund = 0;
			switch (nodeDirection)
			{
				case PositionKind.Bottom:
					// Bottom with side 30: Z1 (0,30) and Z2 (30,30) lie at the lower corners and Q
					// (15,0) at top centre, matching the input at TopCenter and the outputs below.
					Z1 = new PointF(p1.X + linienAbstund, p1.Y + myStdSizeLocal - linienAbstund);
					Z2 = new PointF(p1.X + myStdSizeLocal - linienAbstund, p1.Y + myStdSizeLocal - linienAbstund);
					Q = new PointF(p1.X + myStdSizeLocal / 2, p1.Y + linienAbstund);
					break;
				case PositionKind.Top:
					Z1 = new PointF(p1.X + linienAbstund, p1.Y + linienAbstund);
					Z2 = new PointF(p1.X + myStdSizeLocal - linienAbstund, p1.Y + linienAbstund);
					Q = new PointF(p1.X + myStdSizeLocal / 2, p1.Y + myStdSizeLocal - linienAbstund);
					break;
				case PositionKind.Right:
					// Right: Z1 (0,15) is the input end at MiddleLeft, and Z2 (30,30) and Q (30,0)
					// are the output ends, so which letter marks the input depends on the
					// direction.
					Z1 = new PointF(p1.X - linienAbstund, p1.Y + myStdSizeLocal / 2 + linienAbstund);
					Z2 = new PointF(p1.X + myStdSizeLocal - linienAbstund, p1.Y + myStdSizeLocal - linienAbstund);
					Q = new PointF(p1.X + myStdSizeLocal + linienAbstund, p1.Y);
					break;
				case PositionKind.Left:
					Z1 = new PointF(p1.X + linienAbstund, p1.Y + linienAbstund);
					Z2 = new PointF(p1.X + myStdSizeLocal + linienAbstund, p1.Y + myStdSizeLocal / 2 - linienAbstund);
					Q = new PointF(p1.X, p1.Y + myStdSizeLocal + linienAbstund);
					break;
			}
			SetPortPosition();
		}

		private void SetPortPosition()
		{
			// A scratch rectangle with the node's bounds is the reference for SetSpotLocation, and
			// each port's centre is put on the named spot.
			GoRectangle r = new GoRectangle();
			r.Bounds = BoundingRect;
			switch (nodeDirection)
			{
				case PositionKind.Bottom:
					myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.TopCenter);
					myOutPort1.SetSpotLocation(GoObject.Middle, r, GoObject.BottomLeft);
					myOutPort2.SetSpotLocation(GoObject.Middle, r, GoObject.BottomRight);
					break;
				case PositionKind.Top:
					myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.BottomCenter);
					myOutPort1.SetSpotLocation(GoObject.Middle, r, GoObject.TopRight);
					myOutPort2.SetSpotLocation(GoObject.Middle, r, GoObject.TopLeft);
					break;
				case PositionKind.Right:
					myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleLeft);
					myOutPort1.SetSpotLocation(GoObject.Middle, r, GoObject.BottomRight);
					myOutPort2.SetSpotLocation(GoObject.Middle, r, GoObject.TopRight);
					break;
				case PositionKind.Left:
					myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleRight);
					myOutPort1.SetSpotLocation(GoObject.Middle, r, GoObject.TopLeft);
					myOutPort2.SetSpotLocation(GoObject.Middle, r, GoObject.BottomLeft);
					break;
			}
		}

		public override void SetLabelPosition()
		{
			GoRectangle r = new GoRectangle();
			r.Bounds = BoundingRect;
			switch (labelPosition)
			{
				case PositionKind.Bottom:
					// The label's near edge is pinned to the matching side of the bounds; for
					// example, Bottom puts the label's top-left at the bounds' bottom-left.
					myLabel.SetSpotLocation(GoObject.TopLeft, r, GoObject.BottomLeft);
					break;
				case PositionKind.Top:
					myLabel.SetSpotLocation(GoObject.BottomLeft, r, GoObject.TopLeft);
					break;
				case PositionKind.Right:
					myLabel.SetSpotLocation(GoObject.MiddleLeft, r, GoObject.MiddleRight);
					break;
				case PositionKind.Left:
					myLabel.SetSpotLocation(GoObject.MiddleRight, r, GoObject.MiddleLeft);
					break;
			}
		}

		public override void ChangeView()
		{
			ChangeViewSelectable();
			pen = ChangeViewPen();
		}

		public override void Paint(Graphics g, GoView view)
		{
			// Path points are local, so the bounds' top-left is added to draw the lines where the
			// node currently is.
			SizeF CurrentOrigin = new SizeF(BoundingRect.Left, BoundingRect.Top);
			GraphicsPath gp = GetPath(CurrentOrigin);
			g.DrawPath(pen, gp);
			// Disposing right after drawing makes GetPath build a fresh path on the next Paint, so
			// a moved or turned node is never drawn from stale points.
			ResetPath();

			base.Paint(g, view);
		}

		private GraphicsPath GetPath(SizeF offset)
		{
			if (myPath == null)
			{
				myPath = new GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
				myPath.AddLine(Z1.X + offset.Width, Z1.Y + offset.Height, C.X + offset.Width, C.Y + offset.Height);
				myPath.AddLine(Z2.X + offset.Width, Z2.Y + offset.Height, C.X + offset.Width, C.Y + offset.Height);
				myPath.AddLine(Q.X + offset.Width, Q.Y + offset.Height, C.X + offset.Width, C.Y + offset.Height);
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
			get
			{
				return this.myRectangle;
			}
		}

		public System.Drawing.RectangleF BoundingRect
		{
			get
			{
				// Relies on the rectangle being child 0, as Initialize adds it first.
				return ((GoRectangle)this[0]).Bounds;
			}
		}
	}
	/// <summary>
	/// A port whose PortType decides its role: Zufluss reads as Input and is drawn as a rectangle,
	/// and both output kinds are drawn as ellipses.
	/// </summary>
	[Serializable()]
	public class VerzweigungNodePort : KosimNodePort
	{
		public enum VerzweigungNodePortKind
		{
			Zufluss,
			Abfluss1,
			Abfluss2
		}

		private VerzweigungNodePortKind myPortType;

		public VerzweigungNodePort() : base()
		{
			// Passes ap through the Input setter so Style matches it; Input itself reads PortType,
			// which defaults to Zufluss.
			Input = ap;
		}
		public override GoObject CopyObject(GoCopyDictionary env)
		{
			VerzweigungNodePort copy;
			copy = (VerzweigungNodePort)base.CopyObject(env);
			if (copy != null)
			{
				// The copy gets FreeBrush whatever brush this port had.
				copy.Brush = FreeBrush;
			}
			return copy;
		}
		public VerzweigungNode VerzweigungNode
		{
			get
			{
				return this.Parent as VerzweigungNode;
			}
		}
		public bool Input
		{
			get
			{
				// The getter ignores ap and follows PortType only, so Input and PortType must be
				// set consistently, as CreatePort does.
				if (myPortType == VerzweigungNodePortKind.Zufluss)
					return true;
				return false;
			}
			set
			{
				ap = value;
				if (value == false)
				{
					Style = GoPortStyle.Ellipse;
				}
				else
				{
					Style = GoPortStyle.Rectangle;
				}
			}
		}
		public VerzweigungNodePortKind PortType
		{
			get
			{
				return this.myPortType;
			}
			set
			{
				myPortType = value;
				if (myPortType == VerzweigungNodePortKind.Zufluss)
				{
					Style = GoPortStyle.Rectangle;
				}
				else
				{
					Style = GoPortStyle.Ellipse;
				}
			}
		}
	}
}

/*
 * Shows an Einzeleinleiter as a diagram node whose visible part is a thick hatched arrow. Paint
 * draws that arrow across a pen-less rectangle in the node direction, with a label and one outlet
 * port at the arrow tip. Initialize creates four hatched arrow pens, adds the rectangle first and
 * makes it MainObjekt, then places port and label; a positive id also loads the stored layout
 * through KosimSystemScreen. ChangeView swaps the pen that Paint uses. Linking stores the target
 * id in the inventory row's IDZiel and AbflussSystem, and copying gives the copy a new record.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;
using IKDKMINV=Evdania.Kosim.Data.Inventory.KosimInventory;

namespace Evdania.Kosim.View.Node
{
	/// <summary>
	/// Summary description for EinzeleinleiterNode.
	/// </summary>
	[Serializable]
	public class EinzeleinleiterNode : KosimNode
	{
		/// <summary>
		/// Starts as an empty path; SetGraphicsPath clears and refills it, GetPath builds it only
		/// when null, and ResetPath disposes it.
		/// </summary>
		[NonSerialized]
		private GraphicsPath myPath = new GraphicsPath();
		protected GoRectangle myRectangle;
		/// <summary>
		/// The last three end up as one shared gray hatch brush.
		/// </summary>
		private HatchBrush nachweisHatchBrush, bemessungHatchBrush, systemoptimierungHatchBrush, fzbHatchBrush;
		protected EinzeleinleiterNodePort myOutPort;
		protected int numPorts;
		protected bool horizontal = true;

		public EinzeleinleiterNode()
		{
			// Id 0 loads no stored layout and labels the node with the localized short name.
			Initialize(0, MainForm.Rm.GetString("EinzeleinleiterKurz"));
		}

		public EinzeleinleiterNode(int id)
		{
			Initialize(id,Evdania.Kosim.Data.Inventory.Einzeleinleiter.GetBezeichnung(ref KosimProject.inventoryManager,id));
		}

		public EinzeleinleiterNode(KosimInventory.EinzeleinleiterRow row)
		{
			Initialize(row.id,row.Bezeichnung);
			// Runs after Initialize, so the cached first target slot holds the row's IDZiel.
			targetInfo[0].id = row.IDZiel;
		}

		public static EinzeleinleiterNode Create()
		{
			return new EinzeleinleiterNode();
		}

		public static EinzeleinleiterNode Create(int id)
		{
			return new EinzeleinleiterNode(id);
		}

		public static EinzeleinleiterNode Create(KosimInventory.EinzeleinleiterRow row)
		{
			return new EinzeleinleiterNode(row);
		}

		public void Initialize(int id, string bezeichnung)
		{
			// bInInitialize stays true until the node is fully built and placed.
			bInInitialize = true;
			horizontal = true;
			numPorts = 1;
			if (numPorts <= 0) numPorts = 1;
			HatchStyle hatchStyle = HatchStyle.Percent40;
			Color backColor = Color.White;
			Color foreColor = Color.Black;
			// Percent40 hatch on white: black for the nachweis brush, gray for the shared one.
			nachweisHatchBrush = new HatchBrush(hatchStyle, backColor, foreColor);
			bemessungHatchBrush = new HatchBrush(hatchStyle, backColor, Color.Gray);
			systemoptimierungHatchBrush = bemessungHatchBrush;
			fzbHatchBrush = bemessungHatchBrush;
			// Each pen is 13 wide with an ArrowAnchor end cap, so a single line drawn by Paint
			// appears as a thick arrow whose tip is the line's end point; the hatch brush replaces
			// the pen colour.
			nachweisPen = new Pen(Color.Black,13f);
			nachweisPen.EndCap = LineCap.ArrowAnchor;
			nachweisPen.Brush = nachweisHatchBrush;
			bemessungPen = new Pen(Color.LightGray,13f);
			bemessungPen.EndCap = LineCap.ArrowAnchor;
			bemessungPen.Brush = bemessungHatchBrush;
			systemoptimierungPen = new Pen(Color.LightGray,13f);
			systemoptimierungPen.EndCap = LineCap.ArrowAnchor;
			systemoptimierungPen.Brush = systemoptimierungHatchBrush;
			fzbPen = new Pen(Color.LightGray,13f);
			fzbPen.EndCap = LineCap.ArrowAnchor;
			fzbPen.Brush = fzbHatchBrush;
			// Paint starts with the nachweis pen until ChangeView replaces it.
			pen = nachweisPen;
			Selectable = true;
			Movable = true;
			Resizable = false;
			Size = new SizeF(myStdSize,myStdSize);
			// Overwritten from labelTypeA for a positive id, so only a node with id 0 keeps
			// FullLabel.
			labelType = LabelKind.FullLabel;
			UserFlags = id;

			myRectangle = CreateRectangle();
			// CorrectPositions restores this if MainObjekt is changed.
			MainObjekt = myRectangle;
			myLabel = CreateLabel(true, bezeichnung);
			myOutPort = CreatePort(false);

			Add(myRectangle);

			if (myLabel != null) Add(myLabel);
			if (myOutPort != null) Add(myOutPort);

			if(id > 0)
			{
				// Fills location and orientation codes by reference; the casts feed the placement
				// methods, and Location is set only after port and label are placed against the
				// rectangle.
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
			base.ToolTipText = MainForm.Rm.GetString("EinzeleinleiterLang");
			bInInitialize = false;
		}

		protected GoRectangle CreateRectangle()
		{
			// No pen: the rectangle only gives bounds for arrow, port, label and handle.
			GoRectangle rect = new GoRectangle();
			rect.Size = Size;
			rect.Bounds = Bounds;
			rect.Selectable = false;
			rect.Movable = false;
			rect.Pen = null;
			return rect;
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
			// The handle takes BoundingRect and is then resized to the standard square.
			GoHandle h = new GoHandle();
			h.Bounds = BoundingRect;
			h.Size = new Size(myStdSize,myStdSize);
			return h;
		}

		protected EinzeleinleiterNodePort CreatePort(bool input)
		{
			// Initialize only asks for an outlet, which may start links but not end them.
			EinzeleinleiterNodePort p = new EinzeleinleiterNodePort();
			p.IsValidFrom = !input;
			p.IsValidTo = input;
			p.Input = input;
			return p;
		}

		protected EinzeleinleiterNodePort InPort(bool input)
		{
			EinzeleinleiterNodePort p = new EinzeleinleiterNodePort();
			p.IsValidFrom = false;
			p.IsValidTo = true;
			p.Input = true;
			return p;
		}

		//		// Connect
		public override void Connect(int id, IGoPort FromPort)
		{
			// Each port is cast to EinzeleinleiterNodePort; on a match the target id goes to the
			// inventory row, the cached first target slot and AbflussSystem.
			foreach(IGoPort curPort in Ports)
			{
				if(((EinzeleinleiterNodePort)curPort).Equals(FromPort))
				{
					IKDKMINV.EinzeleinleiterRow rowE = Einzeleinleiter.Get(ref KosimProject.inventoryManager, UserFlags); 
					rowE.IDZiel = id;
					targetInfo[0].id = id;
					AbflussSystem.Connect(UserFlags, id);
				}
			}
		}

		// Connect
		public override void Connect(PortKind typePort, ref IGoPort port)
		{
			// Only the outlet port exists. Any other port kind leaves the port argument unchanged.
			switch(typePort)
			{
				case PortKind.Ablauf:
					port = myOutPort;
					return;
			}
		}


		// Clear Target
		public override void ClearTargetInfo(ref IGoPort FromPort)
		{
			// FromPort is ignored since there is a single target; with no inventory row nothing
			// changes.
			IKDKMINV.EinzeleinleiterRow rowE = Einzeleinleiter.Get(ref KosimProject.inventoryManager, UserFlags); 
			if(rowE!=null)
			{
				rowE.IDZiel = 0;
				AbflussSystem.Disconnect(UserFlags);
			}
		}

		// Get Target
		public override void GetTargetInfo(ref TargetInfo[] targetInfo)
		{
			IKDKMINV.EinzeleinleiterRow rowE = Einzeleinleiter.Get(ref KosimProject.inventoryManager, UserFlags); 
			// Slot 0 gets the row's IDZiel and the Ablauf kind, and all later slots get id 0, e.g.
			// two slots with target 7 end as 7, 0; the row must exist.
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
			EinzeleinleiterNode knoten = (EinzeleinleiterNode)base.CopyObject(env);
			// A fresh inventory record gives the copy its own id.
			int id = Einzeleinleiter.Create(ref KosimProject.inventoryManager,DatenKind.Kosimdaten);
			knoten.UserFlags = id;
			// Re-binds the copy's fields to its own children by type; the single port type maps
			// directly to the outlet field.
			foreach(GoObject obj in knoten)
			{
				if(obj is KosimNodeLabel)
				{
					KosimNodeLabel label = (KosimNodeLabel)obj;
					knoten.myLabel = label;
				}
				else if (obj is EinzeleinleiterNodePort)
				{
					EinzeleinleiterNodePort port = (EinzeleinleiterNodePort)obj;
					knoten.myOutPort = port;			
				}
				else if (obj is GoRectangle)
				{
					GoRectangle rect = (GoRectangle)obj;
					knoten.myRectangle = rect;			
				}
			}
			// The layout is read for the new id into the copy, which then takes this node's
			// direction and label settings.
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

		public override void CorrectPositions()
		{
			// Keeps the rectangle as MainObjekt, as set in Initialize.
			if(MainObjekt != myRectangle) MainObjekt = myRectangle;
		}

		public override void SetLabel() //Beschriftung
		{
			string labelText;
			IKDKMINV.EinzeleinleiterRow drRow = Einzeleinleiter.Get(ref KosimProject.inventoryManager, UserFlags);
			// FullLabel shows the record's name framed by spaces and a line break; any other kind
			// shows empty text, while Name always takes the record's name.
			if (labelType == LabelKind.FullLabel)
			{
				labelText = string.Format(" {0} \n", drRow.Bezeichnung);
			}
			else
			{
				labelText = "";
			}
			myLabel.Name = drRow.Bezeichnung;
			myLabel.Text = labelText;
		}

		private void SetGraphicsPath()
		{
			// Clears the path and adds one line through the rectangle at offset r from its left or
			// top edge for the current direction; other directions leave it empty.
			myPath.Reset();
			myPath.FillMode = FillMode.Alternate;
			float r = KosimNode.StdSize / 2;
			switch(nodeDirection)
			{
				case PositionKind.Left:
					myPath.AddLine(myRectangle.Left + r, myRectangle.Bottom, myRectangle.Left + r, myRectangle.Top);
					break;
				case PositionKind.Top:
					myPath.AddLine(myRectangle.Left, myRectangle.Top + r, myRectangle.Right, myRectangle.Top + r);
					break;
				case PositionKind.Right:
					myPath.AddLine(myRectangle.Right, myRectangle.Top + r, myRectangle.Left, myRectangle.Top + r);
					break;
				case PositionKind.Bottom:
					myPath.AddLine(myRectangle.Left + r, myRectangle.Top, myRectangle.Left + r, myRectangle.Bottom);
					break;
			}
			myPath.CloseFigure();
		}

		public override void SetNodeDirection()
		{
			// Only the port moves here; the arrow follows nodeDirection on the next Paint.
			SetPortPosition();
		}

		private void SetPortPosition()
		{
			GoRectangle r = new GoRectangle();
			r.Bounds = BoundingRect;
			// The port sits at the tip of the arrow drawn in Paint. For Left the arrow runs upward,
			// so the port goes to MiddleTop; for Top it runs leftward, so the port goes to
			// MiddleLeft. Any other direction leaves the port where it is.
			switch(nodeDirection)
			{
				case PositionKind.Left:
					myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleTop);
					break;
				case PositionKind.Top:
					myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleLeft);
					break;
				case PositionKind.Right:
					myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleRight);
					break;
				case PositionKind.Bottom:
					myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleBottom);
					break;
			}
		}

		public override void SetLabelPosition()
		{
			GoRectangle r = new GoRectangle();
			r.Bounds = BoundingRect;
			// Places the label beside the node for each direction. Any other value leaves the
			// label where it is.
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
			// Paint reads this pen field, so the new look shows on the next repaint.
			pen = ChangeViewPen();
		}

		public override void Paint(System.Drawing.Graphics g, GoView view)
		{			
			base.Paint(g, view);
			// After base painting, one line runs through the rectangle at offset r, half of
			// StdSize, from its left or top edge; the end cap puts the tip at the second point,
			// e.g. Right runs from left edge to right edge and Top from right edge to left. Other
			// directions draw no arrow.
			float r = KosimNode.StdSize / 2;
			switch(nodeDirection)
			{
				case PositionKind.Left:
					g.DrawLine(pen, 
						myRectangle.Left + r, myRectangle.Bottom, 
						myRectangle.Left + r, myRectangle.Top);
					break;
				case PositionKind.Top:
					g.DrawLine(pen, 
						myRectangle.Right, myRectangle.Top  + r, 
						myRectangle.Left, myRectangle.Top  + r);
					break;
				case PositionKind.Right:
					g.DrawLine(pen, 
						myRectangle.Left, myRectangle.Top  + r, 
						myRectangle.Right, myRectangle.Top + r);
					break;
				case PositionKind.Bottom:
					g.DrawLine(pen, 
						myRectangle.Left + r, myRectangle.Top, 
						myRectangle.Left + r, myRectangle.Bottom);
					break;
			}
		}

		private System.Drawing.Drawing2D.GraphicsPath GetPath(System.Drawing.SizeF offset)
		{
            // Built from BoundingRect only when the path is null; otherwise the existing path is
            // returned unchanged.
            if (myPath == null)
            {
                myPath = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);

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
				// Child 0 is the rectangle added first in Initialize; the cast throws if another
				// object takes that index.
				GoRectangle r = (GoRectangle)this[0];
				return r.Bounds;
			}
		}
	}
}

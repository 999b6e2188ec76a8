/*
 * Draws a shaft node as an ellipse over an invisible square, with a name label and two ports at
 * its center, and keeps the shaft's single downstream target in step with the inventory.
 * Initialize builds the children and adds them. For an existing inventory id it also reads stored
 * layout data before placing ports and label. Connect and ClearTargetInfo write the target id to
 * the Schacht row and AbflussSystem, and GetTargetInfo reads it back. CopyObject creates a new
 * inventory record for a copied node and rebinds its child fields to the copy's own children.
 */
namespace Evdania.Kosim.View.Node
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using Evdania.Kosim.Data.Inventory;

	using Northwoods.Go;

	// =======================================================================
	[Serializable()]
	public class SchachtNode : KosimNode
	{
		// =========================================================================
		#region zusätzliche Member

		[NonSerialized]
		private GraphicsPath	myPath;

		/// <summary>
		/// The rectangle has no pen and spans the node's bounds. BoundingRect reads the first
		/// child, and Initialize adds this rectangle before the ellipse, label and ports.
		/// </summary>
		protected GoRectangle	myRectangle;
		protected GoEllipse		myEllipse;

		/// <summary>
		/// Both ports are created in Initialize and placed at the node's middle. The in-port only
		/// accepts links ending at it, the out-port only links starting from it (see CreatePort).
		/// </summary>
		protected SchachtNodePort	myInPort;
		protected SchachtNodePort	myOutPort;

		protected int numPorts;
		protected bool horizontal = true;
		#endregion

		// =========================================================================
		#region Konstruktoren

		public SchachtNode()
		{
			// Id 0 skips the inventory lookup in Initialize, so the node keeps the resource-string
			// label and is laid out without stored layout data.
			Initialize(0, MainForm.Rm.GetString("Schacht"));
		}

		public SchachtNode(int id)
		{
			this.horizontal = true;
			// The label text comes from the inventory record's Bezeichnung for this id.
			this.Initialize(id, Schacht.GetBezeichnung(ref KosimProject.inventoryManager, id));
		}

		public SchachtNode(Evdania.Kosim.Data.Inventory.KosimInventory.SchachtRow row)
		{
			this.Initialize(row.id, row.Bezeichnung);
			// Seeds slot 0 of the cached target info with the stored downstream id, the same slot
			// that Connect and GetTargetInfo use.
			this.targetInfo[0].id = row.IDZiel;
		}

		public static SchachtNode Create()
		{
			return new SchachtNode();
		}

		public static SchachtNode Create(int id)
		{
			return new SchachtNode(id);
		}

		public static SchachtNode Create(Evdania.Kosim.Data.Inventory.KosimInventory.SchachtRow row)
		{
			return new SchachtNode(row);
		}
		#endregion

		// =========================================================================
		#region Initialisierung
		/////////////////////////////////////////////////////////////////////////////////////////////

		public void Initialize(int id, string bezeichnung)
		{
			// The flag is set for the whole setup and cleared only at its end.
			this.bInInitialize = true;
			this.horizontal = true;
			this.numPorts = 1;

			if (this.numPorts <= 0)
			{
				this.numPorts = 1;
			}            

			this.pen = nachweisPen;
			this.Selectable = true;
			this.Movable = true;
			this.Resizable = false;
			// Size must be set before the rectangle and ellipse are created, because both take
			// their dimensions from it.
			this.Size = new SizeF(myStdSize, myStdSize);
			this.labelType = LabelKind.MinLabel;
			this.UserFlags = id;

			this.myRectangle = this.CreateRectangle();
			this.myEllipse = this.CreateEllipse();

			// The ellipse, not the rectangle, is the main object, and CorrectPositions restores
			// this choice if it changes.
			this.MainObjekt = this.myEllipse;

			this.myLabel = this.CreateLabel(true, bezeichnung);

			this.myInPort = this.CreatePort(true);
			this.myOutPort = this.CreatePort(false);

			// Adding the rectangle first makes it child 0, which BoundingRect reads for all port
			// and label placement.
			Add(this.myRectangle);
			Add(this.myEllipse);

			if (this.myLabel != null)
			{
				Add(this.myLabel);
			}

			if (this.myInPort != null)
			{
				Add(this.myInPort);
			}

			if (this.myOutPort != null)
			{
				Add(this.myOutPort);
			}

			// A positive id means an existing inventory record. Its stored location, orientations,
			// font size and label type are loaded into the base fields and applied.
			if (id > 0)
			{
				KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, ref fontSize, ref labelTypeA);

				this.nodeDirection = (PositionKind)nodeOrient;
				this.labelPosition = (PositionKind)labelOrient;
				this.labelType     = (LabelKind)labelTypeA;

				// SetLabel runs after labelType is read, because it chooses the label text from
				// it.
				SetLabel();
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();

				// Location is assigned only after ports and label have been placed against the
				// node's bounds.
				this.Location = loc;
			}
			else
			{
				// New nodes are laid out with whatever nodeDirection and labelPosition the base
				// fields already hold.
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();
			}
			this.ToolTipText = MainForm.Rm.GetString("Schacht");
			bInInitialize = false;
		}

		protected GoRectangle CreateRectangle()
		{
			GoRectangle newRect = new GoRectangle();
			newRect.Size = this.Size;
			newRect.Bounds = this.Bounds;
			newRect.Selectable = false;
			newRect.Movable = false;
			newRect.Pen = null;

			return newRect;
		}

		protected GoEllipse CreateEllipse()
		{
			// Example: for a node 20 units square, the ellipse is 10 by 10. Its center is set to
			// half of StdSize on both axes, which is the square's middle when StdSize is 20 and
			// the node sits at the origin.
			float radius = StdSize/2f;

			GoEllipse newEllipse = new GoEllipse();
			newEllipse.Size = new SizeF(this.Size.Width/2, this.Size.Height/2);
			newEllipse.Center = new PointF(radius, radius);
			newEllipse.Selectable = false;
			newEllipse.Movable = false;
			newEllipse.Pen = this.pen;

			return newEllipse; 
		}

		protected KosimNodeLabel CreateLabel(bool top, string name)
		{
			KosimNodeLabel t = null;

			// A null name yields a null label, which Initialize then leaves out.
			if (name != null)
			{
				t = new KosimNodeLabel();
				t.Text = name;
				t.Name = name;
				t.Selectable = false;

				if (top)
					t.Alignment = GoObject.MiddleBottom;
				else
					t.Alignment = GoObject.MiddleTop;
				t.Alignment = GoObject.MiddleLeft;


				t.Editable = false;
				t.Wrapping = true;
				t.Multiline = true;
				t.FontSize = 9;
			}

			return t;
		}
		  
		public override IGoHandle CreateBoundingHandle()
		{
			// The handle covers the node's bounds and then takes the standard node size as its
			// size.
			GoHandle newHandle = new GoHandle();
			newHandle.Bounds = this.BoundingRect;
			newHandle.Size = new Size(KosimNode.myStdSize, KosimNode.myStdSize);

			return newHandle;
		}

		protected SchachtNodePort CreatePort(bool input)
		{
			SchachtNodePort NodePort = new SchachtNodePort();
			// A port is either a link end or a link start, never both. CopyObject later tells the
			// two apart by the Input flag.
			NodePort.IsValidFrom = !input;
			NodePort.IsValidTo = input;
			NodePort.Input = input;

			return NodePort;
		}

		protected SchachtNodePort InPort(bool input)
		{
			SchachtNodePort NodePort = new SchachtNodePort();
			NodePort.IsValidFrom = false;
			NodePort.IsValidTo = true;
			NodePort.Input = true;

			return NodePort;
		}
		#endregion
		
		// =========================================================================
		#region Methoden

		public override void Connect(int id, IGoPort FromPort)
		{
			// Only the port equal to FromPort triggers an update. A shaft stores a single target,
			// kept in slot 0.
			foreach (IGoPort port in Ports)
			{
				SchachtNodePort nodePort = (SchachtNodePort)(GoPort)port;

				if (nodePort.Equals (FromPort))
				{
					// The target id goes to the inventory row, the cached targetInfo slot and
					// AbflussSystem together, so all three agree.
					Schacht.Get(ref KosimProject.inventoryManager, UserFlags).IDZiel = id;
                    this.targetInfo[0].id = id;

					AbflussSystem.Connect(UserFlags, id);
				} 
			} 
		}
		
		// ---------------------------------------------------------------------
		public override void Connect(PortKind typePort, ref IGoPort port)
		{
			// Zulauf maps to the in-port and Ablauf to the out-port; any other PortKind leaves
			// the port unchanged.
			switch (typePort)
			{
				case PortKind.Zulauf: port = this.myInPort;  break;
				case PortKind.Ablauf:  port = this.myOutPort; break;
			}
		}

		// ---------------------------------------------------------------------
		public override void ClearTargetInfo(ref IGoPort FromPort)
		{
			// The port argument is not used. The row's IDZiel is reset to 0 and the shaft is
			// disconnected in AbflussSystem. Nothing happens when no row exists for UserFlags.
			KosimInventory.SchachtRow schachtRow = Schacht.Get(ref KosimProject.inventoryManager, UserFlags);
			if (schachtRow != null)
			{
				schachtRow.IDZiel = 0;
				AbflussSystem.Disconnect(UserFlags);
			}
		}

		// ---------------------------------------------------------------------
		public override void GetTargetInfo(ref TargetInfo[] targetInfo)
		{
			KosimInventory.SchachtRow schachtRow = Schacht.Get(ref KosimProject.inventoryManager, UserFlags);
			// Expects a row for UserFlags and an array with at least one element. Slot 0 gets the
			// stored target as an Ablauf port and every further slot is zeroed, so a 3-element
			// array ends as {IDZiel, 0, 0}.
			targetInfo[0].id       = schachtRow.IDZiel;
			targetInfo[0].portType = PortKind.Ablauf;

			for (int i=1; i<targetInfo.Length; i++)
			{
				targetInfo[i].id = 0;
			}
		}

		// ---------------------------------------------------------------------
		public override GoObject CopyObject(GoCopyDictionary env)
		{
			SchachtNode node = (SchachtNode)base.CopyObject (env);

			// Each copy gets its own new inventory record, so its UserFlags differ from the
			// original's.
			int newId  = Schacht.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
			node.UserFlags = newId;

			// The copy's child fields are rebound by type, and ports are told apart by their Input
			// flag.
			foreach (GoObject thisObject in node)
			{
				if (thisObject is KosimNodeLabel)
				{
					KosimNodeLabel nodeLabel = (KosimNodeLabel)thisObject;
					node.myLabel = nodeLabel;
				}
				else if (thisObject is SchachtNodePort)
				{
					SchachtNodePort nodePort = (SchachtNodePort)thisObject;

					if (nodePort.Input) node.myInPort  = nodePort;
					else                node.myOutPort = nodePort;
				}
				else if (thisObject is GoRectangle)
				{
					GoRectangle thisRectangle = (GoRectangle)thisObject;
					node.myRectangle = thisRectangle;
				}
				else if (thisObject is GoEllipse)
				{
					GoEllipse thisEllipse = (GoEllipse)thisObject;
					node.myEllipse = thisEllipse;
				}
			}

            // Stored layout data for the new id is read first, but direction, label type and label
            // position are then taken from the original node, so the copy looks like its source.
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, newId, ref node.loc, ref node.nodeOrient, ref node.labelOrient, ref node.portOrientUe1, ref node.portOrientUe2, ref node.fontSize, ref node.labelTypeA);

            node.nodeDirection = (PositionKind)node.nodeOrient;
            node.labelPosition = (PositionKind)node.labelOrient;
            node.labelType     = (LabelKind)node.labelTypeA;
            node.nodeDirection = this.nodeDirection;
            node.labelType     = this.labelType;
            node.labelPosition = this.labelPosition;
			
			node.SetLabel();
			node.SetLabelPosition();

			return node;
		}

		public override void CorrectPositions()
		{
			if (this.MainObjekt != this.myEllipse)
			{
				this.MainObjekt = this.myEllipse;
			}
		}

		// ---------------------------------------------------------------------
		public override void SetLabel()
		{
			string name;
			// Expects an inventory row for UserFlags. With MinLabel the name is padded by spaces
			// plus a newline, so "A1" becomes " A1 " and a line break. Other label kinds show no
			// text but keep the name.
			KosimInventory.SchachtRow schachtRow = Schacht.Get(ref KosimProject.inventoryManager, UserFlags);

			if (labelType == LabelKind.MinLabel)
			{
				name = String.Format(" {0} \n",
					schachtRow.Bezeichnung);
			}
			else
			{
				name = "";
			}

			this.myLabel.Name = schachtRow.Bezeichnung;
            this.myLabel.Text = name;
		}

		// ---------------------------------------------------------------------
		public override void SetNodeDirection()
		{
			SetPortPosition();
		}

		// ---------------------------------------------------------------------
		private void SetPortPosition()
		{
			// A temporary rectangle with the node's bounds serves as the reference for
			// SetSpotLocation. Both ports sit at its exact middle whatever nodeDirection holds.
			GoRectangle figure = new GoRectangle();
			figure.Bounds = this.BoundingRect;

			this.myInPort.SetSpotLocation(GoObject.Middle, figure, GoObject.Middle);
			this.myOutPort.SetSpotLocation(GoObject.Middle, figure, GoObject.Middle);
		}

		// ---------------------------------------------------------------------
		public override void SetLabelPosition()
		{
			GoRectangle figure = new GoRectangle();
			figure.Bounds = this.BoundingRect;

			// Each case puts the label's facing edge against the matching edge of the node. For
			// example, Right aligns the label's middle-left with the node's middle-right. Any
			// other PositionKind leaves the label where it is.
			switch (this.labelPosition)
			{
				case PositionKind.Top:
					this.myLabel.SetSpotLocation(GoObject.BottomLeft,   figure, GoObject.TopLeft);
					break;
				case PositionKind.Left:
					this.myLabel.SetSpotLocation(GoObject.MiddleRight,  figure, GoObject.MiddleLeft);
					break;
				case PositionKind.Right:
					this.myLabel.SetSpotLocation(GoObject.MiddleLeft,   figure, GoObject.MiddleRight);
					break;
				case PositionKind.Bottom:
					this.myLabel.SetSpotLocation(GoObject.TopLeft,      figure, GoObject.BottomLeft);
					break;
			}
		}

		// ---------------------------------------------------------------------
		public override void ChangeView()
		{
			this.ChangeViewSelectable();
			// Only the ellipse gets the view-dependent pen, since the rectangle has none.
			this.myEllipse.Pen = ChangeViewPen();
		}
		#endregion

		#region Darstellung
		// =========================================================================
		public override void Paint(Graphics g, GoView view)
		{ 
			base.Paint (g, view);
		}

		private System.Drawing.Drawing2D.GraphicsPath GetPath(SizeF offset)
		{
			// The path is built once from the current bounds and cached, and the offset argument
			// is not used. myPath is not serialized, so after deserialization the next call
			// rebuilds it. ResetPath disposes it so the next call reflects new bounds.
			if (myPath == null)
			{
				myPath = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
 				RectangleF rect = this.BoundingRect;
				myPath.AddRectangle(rect);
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
		#endregion

		// =========================================================================
		#region Eigenschaften

		public GoRectangle Rectangle
		{
			get
			{
				return this.myRectangle;
			}
		}

		public RectangleF BoundingRect
		{
			get
			{
				// Reads the first child, not myRectangle, and casts it to GoRectangle.
				return ((GoRectangle)this[0]).Bounds;
			}
		}
		#endregion
	}
}

/*
 * Shows a diagram node as a hatched rectangle with one Zufluss input port and three output ports
 * (Abfluss, Beckenueberlauf, Klaerueberlauf), and keeps each port's link target in the inventory
 * row whose id is held in UserFlags. Initialize builds and adds the child objects with the
 * rectangle first, so that this[0] is the rectangle that BoundingRect and SetNodeDirection read.
 * For a positive id it then loads the stored orientation, port sides, label kind and location. A
 * layout change goes through SetNodeDirection, SetPortPosition and SetLabelPosition in that order;
 * menu clicks and bounds changes write the layout back with SetElevationData. Paint rebuilds two
 * marker lines from the inventory row on every draw, so a change of overflow type shows on the
 * next repaint.
 */
namespace Evdania.Kosim.View.Node
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

    using Northwoods.Go;

	using Evdania.Kosim.Data.Inventory;


    /// <summary>
    /// The group's children are the outer rectangle, an optional label and the four ports. The two
    /// inner squares are never added as children; they only supply geometry for anchoring the ports
    /// and for the marker lines.
    /// </summary>
    [Serializable]
	public class RegenwasserbehandlungNode : KosimNode
	{
		/// <summary>
		/// The outer shape and MainObjekt. It is the first child, so this[0], BoundingRect and the
		/// center used for resizing all refer to it.
		/// </summary>
		protected GoRectangle myRectangle = null;
		/// <summary>
		/// Rebuilt from myRectangle's center whenever ports or paths are laid out. The
		/// Beckenueberlauf port is anchored on its edges.
		/// </summary>
		protected GoRectangle myInnerSmallerSquare = null;
		protected GoRectangle myInnerGreaterSquare = null;
		protected PointF Z;
		protected PointF B;
		protected PointF Q;
		protected PointF C;
		/// <summary>
		/// The Zufluss port. Only this port accepts incoming links; the three output ports only
		/// start links.
		/// </summary>
		protected RegenwasserbehandlungNodePort myInPort = null;
		protected RegenwasserbehandlungNodePort myOutPort = null;
        /// <summary>
        /// The Beckenueberlauf port. SetPortPositionBeckenueberlauf makes it visible and hides
        /// myOutPortKlaer each time it runs.
        /// </summary>
        protected RegenwasserbehandlungNodePort myOutPortBecken = null;
        protected RegenwasserbehandlungNodePort myOutPortKlaer = null;
		protected int numPorts;

		/// <summary>
		/// Backing field for TypRegenwasserbehandlung only. The drawing code reads the overflow
		/// type from the inventory row, not from this field.
		/// </summary>
		private TypUeberlaufRegenwasserbehandlungKind myTyp;

		/// <summary>
		/// The side of the flow on which the overflow ports sit. It is stored as portOrientUe1 and
		/// portOrientUe2 in the elevation data and changed only as a pair by the two menu handlers.
		/// </summary>
		protected PositionKind myOutPortBeckenPosition = PositionKind.Left;
        protected PositionKind myOutPortKlaerPosition = PositionKind.Left;

		protected bool horizontal = true;

		/// <summary>
		/// These paths are not serialized, so they are null after deserialization, and
		/// SetGraphicsPath recreates them before use.
		/// </summary>
		[NonSerialized]
		private GraphicsPath myPath = new GraphicsPath();

		[NonSerialized]
		private GraphicsPath myPath2 = new GraphicsPath();
		
        /// <summary>
        /// Proportions of the rectangle relative to myStdSize: with myStdSize 20, RectangleSize
        /// gives 36 by 18.
        /// </summary>
        private static float faktorPlus = 1.8f;
		private static float faktorMinus = 0.9f;

		/// <summary>
		/// With id 0, Initialize skips loading stored layout and uses the resource string as the
		/// label text.
		/// </summary>
		public RegenwasserbehandlungNode()
		{
			this.Initialize(0, MainForm.Rm.GetString("RegenwasserbehandlungKurz"));
		}
		
		/// <summary>
		/// The label text is looked up from the inventory by id, and Initialize loads the stored
		/// layout because the id is positive.
		/// </summary>
		public RegenwasserbehandlungNode(int id)
		{
            this.Initialize(id, Regenwasserbehandlung.GetBezeichnung(ref KosimProject.inventoryManager, id));
		}

        /// <summary>
        /// Initialize runs first; the three row targets then go into slots 0, 1 and 2, which match
        /// the KAB, RGB and RKB order laid out by InitTargetInfo.
        /// </summary>
        public RegenwasserbehandlungNode(KosimInventory.RegenwasserbehandlungRow row)
        {
            Initialize(row.id, row.Bezeichnung);
            targetInfo[0].id = row.IDZiel;
            targetInfo[1].id = row.IDBeckenueberlauf;
            targetInfo[2].id = row.IDKlaerueberlauf;
        }

        public static RegenwasserbehandlungNode Create()
        {
            return new RegenwasserbehandlungNode();
        }
        
        public static RegenwasserbehandlungNode Create(KosimInventory.RegenwasserbehandlungRow row)
        {
            return new RegenwasserbehandlungNode(row);
        }

        public static RegenwasserbehandlungNode Create(int id)
        {
            return new RegenwasserbehandlungNode(id);
        }

        public TypUeberlaufRegenwasserbehandlungKind TypRegenwasserbehandlung
        {
            get
            {
                return myTyp;
            }
            set
            {
                myTyp = value;
            }
        }

        /// <summary>
        /// Wide, flat size used at construction: length faktorPlus, height faktorMinus times
        /// myStdSize (20 gives 36 by 18).
        /// </summary>
        private SizeF RectangleSize()
        {
            return new SizeF(myStdSize * RegenwasserbehandlungNode.faktorPlus, myStdSize * RegenwasserbehandlungNode.faktorMinus);
        }

        /// <summary>
        /// Both inner squares start as myStdSize squares; InnerGreaterSquare only widens its copy
        /// along the flow axis.
        /// </summary>
        private SizeF InnerSmallerSquareSize()
        {
            return new SizeF(myStdSize, myStdSize);
        }
        
        private SizeF InnerGreaterSquareSize()
        {
            return new SizeF(myStdSize, myStdSize);
        }
        
        /// <summary>
        /// The center is read before resizing and assigned after it, so the myStdSize square ends
        /// up centered on the outer rectangle whatever its current size.
        /// </summary>
        private GoRectangle InnerSmallerSquare()
        {
			PointF center = myRectangle.Center;
        	return new GoRectangle
            { 
                Bounds = myRectangle.Bounds, 
                Width = myStdSize, 
                Height = myStdSize, 
                Center = center 
            };
        }
        
        /// <summary>
        /// Starts from the outer rectangle's bounds and sets only the flow-axis extent to 1.5 times
        /// myStdSize; the other axis keeps the rectangle's extent. With myStdSize 20 and direction
        /// Left, a 36 by 20 rectangle yields a 30 by 20 box around the same center; with Top or
        /// Bottom, a 20 by 36 rectangle yields 20 by 30.
        /// </summary>
        private GoRectangle InnerGreaterSquare()
        {
			PointF center = myRectangle.Center;
        	GoRectangle rect = new GoRectangle();
			rect.Bounds = myRectangle.Bounds;
        	if (nodeDirection == PositionKind.Left || nodeDirection == PositionKind.Right)
            {
				rect.Width = myStdSize + myStdSize/2f;
			}
        	if (nodeDirection == PositionKind.Top || nodeDirection == PositionKind.Bottom)
            {
				rect.Height = myStdSize + myStdSize/2f; 
			}
            rect.Center = center;
            return rect;
        }
		
		/// <summary>
		/// bInInitialize stays true while the node is built, so Changed does not write half-built
		/// bounds into the inventory.
		/// </summary>
		public void Initialize(int id, string bezeichnung)
		{
			bInInitialize = true;

			this.horizontal = true;
			this.numPorts = 1;
			if (this.numPorts <= 0)
			{
				this.numPorts = 1;
			}

			pen = nachweisPen;
			this.Selectable = true;
			this.Movable = true;
			this.Resizable = false;
			// The group size has to be set before CreateRectangle, which copies base.Size and
			// Bounds into the new rectangle.
			base.Size = RectangleSize();
            // UserFlags carries the inventory id; every row lookup, link update and elevation
            // write below uses it.
            UserFlags = id;
			myRectangle = CreateRectangle();
			MainObjekt = myRectangle;
            myInnerSmallerSquare = CreateInnerSmallerSquare();
            myInnerGreaterSquare = CreateInnerGreaterSquare();
			myLabel = CreateLabel(true, bezeichnung);

			myInPort = CreatePort(RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Zufluss);
			myOutPort = CreatePort(RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Abfluss);
            myOutPortBecken = CreatePort(RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Beckenueberlauf);
            myOutPortKlaer = CreatePort(RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Klaerueberlauf);
            // Only one overflow port is shown at a time; SetPortPositionBeckenueberlauf below also
            // sets these visibilities.
            myOutPortKlaer.Visible = false;

			// Adding the rectangle before anything else makes it child 0, which BoundingRect and
			// SetNodeDirection cast this[0] to.
			this.Add(myRectangle);
			if (myLabel != null)
			{
				this.Add(myLabel);
			}
			if (myInPort != null)
			{
				this.Add(myInPort);
			}
			if (myOutPort != null)
			{
				this.Add(myOutPort);
			}
			if (myOutPortBecken != null)
			{
				this.Add(myOutPortBecken);
			}
            if (myOutPortKlaer != null)
            {
                this.Add(myOutPortKlaer);
            }

			// Stored layout exists only for a persisted id. GetElevationData fills the inherited
			// fields by ref, and they are then cast to the enums. SetLabel runs only here because
			// it needs the inventory row. The location is applied last, after sizing and placing
			// the children.
			if (id > 0)
			{
                KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2, ref fontSize, ref labelTypeA);
                nodeDirection = (PositionKind)nodeOrient;
                labelPosition = (PositionKind)labelOrient;
                this.labelType = (LabelKind)labelTypeA;
                myOutPortBeckenPosition = (PositionKind)portOrientUe1;
                myOutPortKlaerPosition = (PositionKind)portOrientUe2;
                SetLabel();
				SetNodeDirection();
                SetPortPosition();
				SetLabelPosition();
				base.Location = loc;
			}
			else
			{
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();
			}
			ToolTipText = MainForm.Rm.GetString("RegenwasserbehandlungLang");
			// From here on, bounds changes are persisted by Changed.
			bInInitialize = false;
		}

		/// <summary>
		/// The rectangle is not selectable or movable itself, so clicks and drags act on the whole
		/// group.
		/// </summary>
		protected GoRectangle CreateRectangle()
		{
			GoRectangle newRect = new GoRectangle();
			newRect.Size = base.Size;
			newRect.Bounds = Bounds;
			newRect.Selectable = false;
			newRect.Movable = false;
			newRect.Pen = pen;
			return newRect;
		}

        /// <summary>
        /// No pen is set, because these squares are never drawn; Paint draws the lines derived from
        /// them instead.
        /// </summary>
        protected GoRectangle CreateInnerSmallerSquare()
        {
            GoRectangle newRect = new GoRectangle();
            newRect.Size = InnerSmallerSquareSize();
            newRect.Center = Center;
            newRect.Selectable = false;
            newRect.Movable = false;
            newRect.Pen = null;
            return newRect;
        }

        protected GoRectangle CreateInnerGreaterSquare()
        {
            GoRectangle newRect = new GoRectangle();
            newRect.Size = InnerGreaterSquareSize();
            newRect.Center = Center;
            newRect.Selectable = false;
            newRect.Movable = false;
            newRect.Pen = null;
            return newRect;
        }

		/// <summary>
		/// A null name yields a null label, which Initialize checks before adding it.
		/// </summary>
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
				{
					label.Alignment = Northwoods.Go.GoObject.MiddleBottom;
				}
				else 
				{
					label.Alignment = Northwoods.Go.GoObject.MiddleTop;
				}
				label.Alignment = Northwoods.Go.GoObject.MiddleLeft;
				label.Editable = false;
				label.Wrapping = true;
				label.Multiline = true;
				label.FontSize = 9;
			}
			return label;
		}
		
		/// <summary>
		/// The selection handle covers only the rectangle's bounds, not the label or the ports
		/// outside it.
		/// </summary>
		public override IGoHandle CreateBoundingHandle()
		{
            return new GoHandle { Bounds = this.BoundingRect };
		}

		/// <summary>
		/// Zufluss becomes the sole link destination; every other kind becomes a link source only.
		/// </summary>
		protected RegenwasserbehandlungNodePort CreatePort(RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind type)
		{
			RegenwasserbehandlungNodePort port = new RegenwasserbehandlungNodePort();
            if (type == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Zufluss)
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

		protected RegenwasserbehandlungNodePort InPort(bool input)
		{
            return new RegenwasserbehandlungNodePort { IsValidFrom = false, IsValidTo = true, Input = true };
		}

        /// <summary>
        /// Finds which of this node's ports is FromPort and records the target id both in the
        /// inventory row and in targetInfo. An Abfluss link is also registered with AbflussSystem.
        /// Either overflow port writes the same id into both overflow fields and into slots 1 and
        /// 2. If FromPort is none of these ports, nothing changes.
        /// </summary>
        public override void Connect(int id, IGoPort FromPort)
        {
            foreach (IGoPort anyPort in this.Ports)
            {
                RegenwasserbehandlungNodePort myPort = (RegenwasserbehandlungNodePort)anyPort as RegenwasserbehandlungNodePort;
                if (myPort.Equals(FromPort))
                {
                    KosimInventory.RegenwasserbehandlungRow rgbRow = Regenwasserbehandlung.Get(ref KosimProject.inventoryManager, UserFlags);
                    if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Abfluss)
                    {
                        rgbRow.IDZiel = id;
                        targetInfo[0].id = id;
                        AbflussSystem.Connect(UserFlags, id);
                    }
                    else if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Beckenueberlauf)
                    {
                        rgbRow.IDBeckenueberlauf = id;
                        rgbRow.IDKlaerueberlauf = id;
                        targetInfo[1].id = id;
                        targetInfo[2].id = id;
                    }
                    else if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Klaerueberlauf)
                    {
                        rgbRow.IDKlaerueberlauf = id;
                        rgbRow.IDBeckenueberlauf = id;
                        targetInfo[1].id = id;
                        targetInfo[2].id = id;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a target kind to the port that should carry that link: KAB to Abfluss, RGB to
        /// Beckenueberlauf, RKB to Klaerueberlauf. Only the enum's default value maps to the input
        /// port; any other kind leaves port unchanged.
        /// </summary>
        public override void Connect(PortKind typePort, ref IGoPort port)
        {
            switch (typePort)
            {
                case PortKind.KAB:
                    port = myOutPort;
                    break;
                case PortKind.RGB:
                    port = myOutPortBecken;
                    break;
                case PortKind.RKB:
                    port = myOutPortKlaer;
                    break;
                default:
                    if (typePort == default(PortKind))
                    {
                        port = myInPort;
                    }
                    break;
            }
        }

        /// <summary>
        /// Clears the inventory side of a removed link. Without a row nothing happens. Abfluss also
        /// disconnects the node from AbflussSystem. Beckenueberlauf clears both overflow ids, and
        /// Klaerueberlauf clears only IDKlaerueberlauf.
        /// </summary>
        public override void ClearTargetInfo(ref IGoPort FromPort)
		{
            KosimInventory.RegenwasserbehandlungRow rgbRow = Regenwasserbehandlung.Get(ref KosimProject.inventoryManager, UserFlags);

			if (rgbRow != null)
			{
                RegenwasserbehandlungNodePort myPort = FromPort as RegenwasserbehandlungNodePort; 
                if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Abfluss)
                {
                    rgbRow.IDZiel = 0;
                    AbflussSystem.Disconnect(UserFlags);
                }
                else if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Beckenueberlauf)
                {
                    rgbRow.IDBeckenueberlauf = 0;
                    rgbRow.IDKlaerueberlauf = 0;
                }
                else if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Klaerueberlauf)
                { 
                    rgbRow.IDKlaerueberlauf = 0;
                }
			}
		}

        /// <summary>
        /// The slot order is fixed as 0 KAB, 1 RGB, 2 RKB; the row constructor and GetTargetInfo
        /// depend on these indexes.
        /// </summary>
        public override void InitTargetInfo()
        {
            this.sizeTargetInfo = 3;
            this.targetInfo = new TargetInfo[this.sizeTargetInfo];

            this.targetInfo[0] = new TargetInfo();
            this.targetInfo[0].id = 0;
            this.targetInfo[0].portType = PortKind.KAB;

            this.targetInfo[1] = new TargetInfo();
            this.targetInfo[1].id = 0;
            this.targetInfo[1].portType = PortKind.RGB;

            this.targetInfo[2] = new TargetInfo();
            this.targetInfo[2].id = 0;
            this.targetInfo[2].portType = PortKind.RKB;
        }

        /// <summary>
        /// Fills the caller's array in place, so it must already hold three allocated entries. The
        /// values come straight from the inventory row rather than from this node's targetInfo.
        /// </summary>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            KosimInventory.RegenwasserbehandlungRow rgbRow = Regenwasserbehandlung.Get(ref KosimProject.inventoryManager, UserFlags);

            targetInfo[0].id = rgbRow.IDZiel;
            targetInfo[0].portType = PortKind.KAB;
            targetInfo[1].id = rgbRow.IDBeckenueberlauf;
            targetInfo[1].portType = PortKind.RGB;
            targetInfo[2].id = rgbRow.IDKlaerueberlauf;
            targetInfo[2].portType = PortKind.RKB;
        }
		
		/// <summary>
		/// Only the Beckenueberlauf side decides the check mark; any value other than Left checks
		/// the right entry.
		/// </summary>
		protected override void SetCheckUeberlauf()
		{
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
		/// Both overflow sides move together. The ports are repositioned, the full layout including
		/// the current location is saved, and the views refresh only when the menu's view can be
		/// found.
		/// </summary>
		protected override void SetUeberlaufLeftMenuItem_Click(object sender, System.EventArgs e)
		{
			myOutPortBeckenPosition = PositionKind.Left;
            myOutPortKlaerPosition = PositionKind.Left;
			SetPortPosition();
            GoView myView = GoContextMenu.FindView(sender as MenuItem);
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortBeckenPosition, (int)myOutPortKlaerPosition, myLabel.FontSize, (int)this.labelType);
            if (myView != null)
            {
                myView.Document.UpdateViews();
            }
        }

		protected override void SetUeberlaufRightMenuItem_Click(object sender, System.EventArgs e)
		{
			myOutPortBeckenPosition = PositionKind.Right;
            myOutPortKlaerPosition = PositionKind.Right;
			SetPortPosition();
            KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortBeckenPosition, (int)myOutPortKlaerPosition, myLabel.FontSize, (int)labelType);
            GoView myView = GoContextMenu.FindView(sender as MenuItem);

            if (myView != null)
            {
                myView.Document.UpdateViews();
            }
		}

        /// <summary>
        /// Persists the layout only for bounds changes made outside Initialize, with an inventory
        /// present and a nonzero id, so moving the node updates its stored location. The base
        /// handler runs in every case.
        /// </summary>
        public override void Changed(int subhint, int oldInt, object oldVal, RectangleF oldRect, int newInt, object newVal, RectangleF newRect)
        {
            if (subhint == GoObject.ChangedBounds
                && !bInInitialize 
                && KosimProject.inventoryManager != null 
                && UserFlags != 0)
            {
                KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortBeckenPosition, (int)myOutPortKlaerPosition, myLabel.FontSize, (int)labelType);
            }
            base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
        }

		/// <summary>
		/// The copy gets a fresh inventory record and id. Its field references are then re-pointed
		/// at the copy's own children by walking them.
		/// </summary>
		public override GoObject CopyObject(GoCopyDictionary env)
		{
            RegenwasserbehandlungNode newNode = (RegenwasserbehandlungNode) base.CopyObject(env);
            int newId = Regenwasserbehandlung.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
            newNode.UserFlags = newId;

			int outPortCount = 0;
			foreach (GoObject child in newNode)
			{
				if (child is KosimNodeLabel)
				{
					KosimNodeLabel newLabel = (KosimNodeLabel)child;
					newNode.myLabel = newLabel;
				}
					
				else if (child is RegenwasserbehandlungNodePort)
				{
					RegenwasserbehandlungNodePort newPort = (RegenwasserbehandlungNodePort)child;

					if (newPort.Input)
					{
						newNode.myInPort = newPort;
					}
					else
					{
						// Output ports are told apart only by child order, which follows the Add
						// order in Initialize: the first is Abfluss, the second Beckenueberlauf
						// and any later one Klaerueberlauf.
						if (outPortCount == 0)
						{
							newNode.myOutPort = newPort;
							outPortCount++;
						}
						else if (outPortCount == 1)
						{
                            newNode.myOutPortBecken = newPort;
							outPortCount++;
						}
						else
						{
                            newNode.myOutPortKlaer = newPort;
						}
					}
				}
					
				else if (child is GoRectangle)
				{
					GoRectangle newRect = (GoRectangle)child;
					newNode.myRectangle = newRect;
				}
			}
            
            // Layout is read for the new id, so the copy takes whatever orientation and label kind
            // the fresh record holds.
            KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, newId, ref loc, ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2, ref fontSize, ref labelTypeA);
            newNode.nodeDirection = (PositionKind)nodeOrient;
            newNode.labelPosition = (PositionKind)labelOrient;
            newNode.labelType = (LabelKind)labelTypeA;
			newNode.SetLabel();
            newNode.SetLabelPosition();

			return newNode;
		}
		
		/// <summary>
		/// Restores the rectangle as MainObjekt if something else was assigned.
		/// </summary>
		public override void CorrectPositions()
		{
			if (MainObjekt != myRectangle)
			{
				MainObjekt = myRectangle;
			}
		}

		/// <summary>
		/// FullLabel gives three lines: the name, the volume with no decimals, and the
		/// Drosselabfluss value with one or two decimals. For example, 12.345 shows as 12.35 and 12
		/// as 12.0, using the current culture's separator. MinLabel shows only the name, and any
		/// other kind shows empty text. The label's Name always gets the plain name.
		/// </summary>
		public override void SetLabel()
		{
			string label;
            KosimInventory.RegenwasserbehandlungRow rgbRow = Regenwasserbehandlung.Get(ref KosimProject.inventoryManager, UserFlags);
            if (this.labelType == LabelKind.FullLabel)
			{
                label = string.Format(" {0} \n {3} [m³]={1:0} \n {4} [{5}]={2:0.0#} \n", rgbRow.Bezeichnung, rgbRow.Volumen, rgbRow.Ablaufleistung, MainForm.Rm.GetString("VolumenKurz"), MainForm.Rm.GetString("DrosselabflussKurz"), MainForm.Rm.GetString("LiterProSekunde"));
			}
            else if (this.labelType == LabelKind.MinLabel)
			{
                label = string.Format(" {0} \n", rgbRow.Bezeichnung);
			}
            else
			{
                label = "";
			}
            myLabel.Name = rgbRow.Bezeichnung;
			myLabel.Text = label;
		}
		
		/// <summary>
		/// Both paths are reset on every call and the inner squares recomputed from the current
		/// rectangle. Lines are added only when the row exists and its overflow type passes IsRKB;
		/// otherwise the paths stay empty and Paint adds nothing. For direction Left, with
		/// myStdSize 20 and a 36 by 20 rectangle centered at x = 0, myPath gets a vertical line at
		/// x = 15 and myPath2 one at x = -10.
		/// </summary>
		private void SetGraphicsPath()
		{
			if (myPath == null)
			{
				myPath = new GraphicsPath();
			}
			myPath.Reset();
			myPath.FillMode = FillMode.Alternate;

            myInnerSmallerSquare = InnerSmallerSquare();
            myInnerGreaterSquare = InnerGreaterSquare();
            if (myPath2 == null)
            {
                myPath2 = new GraphicsPath();
            }
            myPath2.Reset();
            myPath2.FillMode = FillMode.Alternate;

            KosimInventory.RegenwasserbehandlungRow rgbRow = Regenwasserbehandlung.Get(ref KosimProject.inventoryManager, UserFlags);

            if (rgbRow != null &&
                Regenwasserbehandlung.IsRKB(rgbRow.TypUeberlauf))
            {
                switch (nodeDirection)
                {
                    case PositionKind.Left:
                        myPath.AddLine(myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
                        myPath2.AddLine(myInnerSmallerSquare.Left, myInnerSmallerSquare.Bottom, myInnerSmallerSquare.Left, myInnerSmallerSquare.Top);
                        break;
                    case PositionKind.Right:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Left, myInnerGreaterSquare.Top);
                        myPath2.AddLine(myInnerSmallerSquare.Right, myInnerSmallerSquare.Bottom, myInnerSmallerSquare.Right, myInnerSmallerSquare.Top);
                        break;
                    case PositionKind.Top:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Bottom, myInnerGreaterSquare.Right, myInnerGreaterSquare.Bottom);
                        myPath2.AddLine(myInnerSmallerSquare.Left, myInnerSmallerSquare.Top, myInnerSmallerSquare.Right, myInnerSmallerSquare.Top);
                        break;
                    case PositionKind.Bottom:
                        myPath.AddLine(myInnerGreaterSquare.Left, myInnerGreaterSquare.Top, myInnerGreaterSquare.Right, myInnerGreaterSquare.Top);
                        myPath2.AddLine(myInnerSmallerSquare.Left, myInnerSmallerSquare.Bottom, myInnerSmallerSquare.Right, myInnerSmallerSquare.Bottom);
                        break;
                }
            }
		}
		
		/// <summary>
		/// The center is read before resizing, so the rectangle keeps its position when it flips
		/// between 36 by 20 (Left or Right) and 20 by 36 (Top or Bottom) at myStdSize 20. Ports and
		/// label are then placed against the new bounds.
		/// </summary>
		public override void SetNodeDirection()
		{
			PointF center = ((GoRectangle)this[0]).Center;
			switch (nodeDirection)
			{
				case PositionKind.Top:
				case PositionKind.Bottom:
					myRectangle.Width = myStdSize;
                    myRectangle.Height = myStdSize * RegenwasserbehandlungNode.faktorPlus;
					myRectangle.Center = center;
					break;
				case PositionKind.Left:
				case PositionKind.Right:
                    myRectangle.Width = myStdSize * RegenwasserbehandlungNode.faktorPlus;
					myRectangle.Height = myStdSize;
					myRectangle.Center = center;
					break;
			}
			SetPortPosition();
			SetLabelPosition();
		}

		/// <summary>
		/// nodeDirection names the side of the Abfluss port; Zufluss sits on the opposite middle
		/// edge. With Left, for example, the input is on the right edge and the output on the left
		/// edge. The overflow port is placed afterwards.
		/// </summary>
		private void SetPortPosition()
		{
			GoRectangle rect = new GoRectangle();
			rect.Bounds = BoundingRect;

			switch (nodeDirection)
			{
                case PositionKind.Top:
                    myInPort.SetSpotLocation(Northwoods.Go.GoObject.Middle, rect, Northwoods.Go.GoObject.MiddleBottom);
                    myOutPort.SetSpotLocation(Northwoods.Go.GoObject.Middle, rect, Northwoods.Go.GoObject.MiddleTop);
                    break;
                case PositionKind.Left:
                    myInPort.SetSpotLocation(Northwoods.Go.GoObject.Middle, rect, Northwoods.Go.GoObject.MiddleRight);
                    myOutPort.SetSpotLocation(Northwoods.Go.GoObject.Middle, rect, Northwoods.Go.GoObject.MiddleLeft);
                    break;
                case PositionKind.Right:
                    myInPort.SetSpotLocation(Northwoods.Go.GoObject.Middle, rect, Northwoods.Go.GoObject.MiddleLeft);
                    myOutPort.SetSpotLocation(Northwoods.Go.GoObject.Middle, rect, Northwoods.Go.GoObject.MiddleRight);
                    break;
                case PositionKind.Bottom:
                    myInPort.SetSpotLocation(Northwoods.Go.GoObject.Middle, rect, Northwoods.Go.GoObject.MiddleTop);
                    myOutPort.SetSpotLocation(Northwoods.Go.GoObject.Middle, rect, Northwoods.Go.GoObject.MiddleBottom);
                    break;
			}
			
			SetPortPositionBeckenueberlauf();
		}

        /// <summary>
        /// The overflow port sits on an edge of the inner square that is perpendicular to the flow,
        /// and the Left and Right settings pick the two opposite edges. With direction Left, Left
        /// puts it at the top edge's middle and Right at the bottom edge's middle. portPosition
        /// stays 0 unless the side is Left or Right.
        /// </summary>
        private void SetPortPositionBeckenueberlauf()
        { 
            GoRectangle rect = new GoRectangle();
			rect.Bounds = BoundingRect;
            myInnerSmallerSquare = InnerSmallerSquare();
            int portPosition = 0;
			myOutPortBecken.Visible = true;
            myOutPortKlaer.Visible = false;
            if (myOutPortBeckenPosition == PositionKind.Left)
			{
				switch (nodeDirection)
				{
                    case PositionKind.Top:
                        portPosition = Northwoods.Go.GoObject.MiddleRight;
                        break;
                    case PositionKind.Left:
                        portPosition = Northwoods.Go.GoObject.MiddleTop;
                        break;
                    case PositionKind.Right:
                        portPosition = Northwoods.Go.GoObject.MiddleBottom;
                        break;
                    case PositionKind.Bottom:
                        portPosition = Northwoods.Go.GoObject.MiddleLeft;
                        break;
				}
			}
			if (myOutPortBeckenPosition == PositionKind.Right)
			{
				switch (nodeDirection)
				{
                    case PositionKind.Top:
                        portPosition = Northwoods.Go.GoObject.MiddleLeft;
                        break;
                    case PositionKind.Left:
                        portPosition = Northwoods.Go.GoObject.MiddleBottom;
                        break;
                    case PositionKind.Right:
                        portPosition = Northwoods.Go.GoObject.MiddleTop;
                        break;
                    case PositionKind.Bottom:
                        portPosition = Northwoods.Go.GoObject.MiddleRight;
                        break;
				}
			}
            myOutPortBecken.SetSpotLocation(Northwoods.Go.GoObject.Middle, myInnerSmallerSquare, portPosition);
        }

        private void SetPortPositionKlaerueberlauf()
        {
            GoRectangle rect = new GoRectangle();
            rect.Bounds = BoundingRect;
            myInnerGreaterSquare = InnerGreaterSquare();
            myInnerSmallerSquare = InnerSmallerSquare();
            int portPosition = 0;
            myOutPortBecken.Visible = false;
            myOutPortKlaer.Visible = true;
            if (myOutPortKlaerPosition == PositionKind.Left)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        portPosition = Northwoods.Go.GoObject.TopLeft;
                        break;
                    case PositionKind.Left:
                        portPosition = Northwoods.Go.GoObject.BottomLeft;
                        break;
                    case PositionKind.Right:
                        portPosition = Northwoods.Go.GoObject.TopRight;
                        break;
                    case PositionKind.Bottom:
                        portPosition = Northwoods.Go.GoObject.BottomRight;
                        break;
                }
            }
            if (myOutPortKlaerPosition == PositionKind.Right)
             {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        portPosition = Northwoods.Go.GoObject.TopRight;
                        break;
                    case PositionKind.Left:
                        portPosition = Northwoods.Go.GoObject.TopLeft;
                        break;
                    case PositionKind.Right:
                        portPosition = Northwoods.Go.GoObject.BottomRight;
                        break;
                    case PositionKind.Bottom:
                        portPosition = Northwoods.Go.GoObject.BottomLeft;
                        break;
                }
            }
            myOutPortKlaer.SetSpotLocation(Northwoods.Go.GoObject.Middle, myInnerSmallerSquare, portPosition);
        }

		/// <summary>
		/// The label sits outside the rectangle on the chosen side. For Top and Bottom its left
		/// edge lines up with the rectangle's left edge; for Left and Right it is vertically
		/// centered.
		/// </summary>
		public override void SetLabelPosition()
		{
			GoRectangle rect = new GoRectangle();
			rect.Bounds = BoundingRect;

			switch (labelPosition)
			{
                case PositionKind.Top:
                    myLabel.SetSpotLocation(Northwoods.Go.GoObject.BottomLeft, rect, Northwoods.Go.GoObject.TopLeft);
                    break;
                case PositionKind.Left:
                    myLabel.SetSpotLocation(Northwoods.Go.GoObject.MiddleRight, rect, Northwoods.Go.GoObject.MiddleLeft);
                    break;
                case PositionKind.Right:
                    myLabel.SetSpotLocation(Northwoods.Go.GoObject.MiddleLeft, rect, Northwoods.Go.GoObject.MiddleRight);
                    break;
                case PositionKind.Bottom:
                    myLabel.SetSpotLocation(Northwoods.Go.GoObject.TopLeft, rect, Northwoods.Go.GoObject.BottomLeft);
                    break;
			}
		}

		/// <summary>
		/// The new pen is also given to the rectangle, so its outline matches the marker lines and
		/// hatch that Paint draws with the same pen.
		/// </summary>
		public override void ChangeView()
		{
			ChangeViewSelectable();
			pen = ChangeViewPen();
			myRectangle.Pen = pen;
		}

		/// <summary>
		/// The paths are rebuilt before drawing so they follow the current size, direction and
		/// inventory overflow type. The hatch fills the rectangle in the pen's color over a
		/// transparent background, and base.Paint then draws the children on top.
		/// </summary>
		public override void Paint(Graphics g, Northwoods.Go.GoView view)
		{
			this.SetGraphicsPath();

			g.DrawPath(pen, myPath);
            g.DrawPath(pen, myPath2);

            HatchBrush brush = new HatchBrush(HatchStyle.Percent75, System.Drawing.Color.Empty, this.pen.Color);
            g.FillRectangle(brush, this.myRectangle.Bounds);
            base.Paint(g, view);
		}

		private GraphicsPath GetPath(SizeF offset)
		{
            if (myPath != null)
            {
                return myPath;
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
				return myRectangle;
			}
		}
		
		/// <summary>
		/// Relies on the rectangle being child 0, as Initialize adds it; changing that order would
		/// break this cast and every caller that positions against these bounds.
		/// </summary>
		public RectangleF BoundingRect
		{
			get
            {
                return ((GoRectangle)this[0]).Bounds;
            }
		}
	}
}

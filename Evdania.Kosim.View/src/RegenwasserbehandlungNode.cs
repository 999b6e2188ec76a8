/*
 * Draws a rain-water-treatment node on a Northwoods Go diagram as a hatched body rectangle with a
 * label and four ports, and mirrors its links and layout into the inventory database. Construction
 * runs through Initialize, which sizes the body, builds the child shapes and ports and, for an
 * existing inventory id, loads the stored location, orientations, overflow sides, font size and
 * label kind, then applies them through SetLabel, SetNodeDirection, SetPortPosition and
 * SetLabelPosition. Linking calls Connect with a target id, which writes it into the inventory row
 * and the targetInfo slots; ClearTargetInfo zeroes them again. Moves and overflow-side menu
 * choices write the layout back through KosimSystemScreen.SetElevationData, keyed by the inventory
 * id kept in UserFlags.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;

using Northwoods.Go;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// Marked serializable so the diagram can be stored; the fields below are saved with it, except
    /// myPath.
    /// </summary>
    [Serializable]
	public class RegenwasserbehandlungNode : KosimNode
	{
        public RegenwasserbehandlungNodeInfo nodeInfo;

        /// <summary>
        /// Scale factors for the body: with a myStdSize of 40, RectangleSize gives 72 × 36, while
        /// SetNodeDirection later uses faktorPlus for the long side and plain myStdSize for the
        /// short one, giving 72 × 40.
        /// </summary>
        private static float faktorPlus = 1.8f;
        private static float faktorMinus = 0.9f;

        protected GoRectangle myRectangle;
        protected GoRectangle myInnerSmallerSquare;
		protected GoRectangle myInnerGreaterSquare;

        protected PointF Z;
        protected PointF B;
        protected PointF Q;
        protected PointF C;
        /// <summary>
        /// Not serialized; SetGraphicsPath creates a new one when it is null, for example after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        private GraphicsPath myPath = new GraphicsPath();
		/// <summary>
		/// Inflow (Zufluss) and outflow (Abfluss) ports, placed on opposite edges of the body by
		/// SetPortPosition.
		/// </summary>
		protected RegenwasserbehandlungNodePort myInPort;
		protected RegenwasserbehandlungNodePort myOutPort;
        /// <summary>
        /// Overflow ports; SetPortPositionBeckenueberlauf shows Becken and hides Klaer,
        /// SetPortPositionKlaerueberlauf does the reverse.
        /// </summary>
        protected RegenwasserbehandlungNodePort myOutPortBecken;
        protected RegenwasserbehandlungNodePort myOutPortKlaer;
        /// <summary>
        /// Side of the overflow ports relative to the flow direction; stored as portOrientUe1 and
        /// portOrientUe2 in the elevation data and switched together by the context menu handlers.
        /// </summary>
        protected PositionKind myOutPortBeckenPosition = PositionKind.Left;
        protected PositionKind myOutPortKlaerPosition = PositionKind.Left;

        protected int numPorts;
        protected bool horizontal = true;

        /// <summary>
        /// With id 0 there is no inventory entry, so Initialize takes the default layout branch and
        /// the label shows the short resource text.
        /// </summary>
        public RegenwasserbehandlungNode()
		{
			Initialize(0, MainForm.Rm.GetString("RegenwasserbehandlungKurz"));
		}
		
		/// <summary>
		/// Looks up the name for an existing inventory id; since id is above 0, Initialize also
		/// loads the stored layout for it.
		/// </summary>
		public RegenwasserbehandlungNode(int id)
		{
            myPath = new GraphicsPath();
            myOutPortBeckenPosition = PositionKind.Left;
            myOutPortKlaerPosition = PositionKind.Left;
            horizontal = true;
			Initialize(id, Regenwasserbehandlung.GetBezeichnung(ref KosimProject.inventoryManager,id));
		}
		
		/// <summary>
		/// Copies the row's three target ids into targetInfo slots 0, 1 and 2, the same order
		/// InitTargetInfo gives them: outflow, basin overflow, clarifier overflow.
		/// </summary>
		public RegenwasserbehandlungNode(KosimInventory.RegenwasserbehandlungRow row)
		{
			Initialize(row.id, row.Bezeichnung);

			targetInfo[0].id = row.IDZiel;
			targetInfo[1].id = row.IDBeckenueberlauf;
		    targetInfo[2].id = row.IDKlaerueberlauf;
		}

		/// <summary>
		/// Factory wrappers over the three constructors.
		/// </summary>
		public static RegenwasserbehandlungNode Create()
		{
			RegenwasserbehandlungNode node = new RegenwasserbehandlungNode();
			return node;
		}

	
		public static RegenwasserbehandlungNode Create(KosimInventory.RegenwasserbehandlungRow row)
		{
			RegenwasserbehandlungNode node = new RegenwasserbehandlungNode(row);
			return node;
		}
	
		public static RegenwasserbehandlungNode Create(int id)
		{
			RegenwasserbehandlungNode node = new RegenwasserbehandlungNode(id);
			return node;
		}

        private SizeF RectangleSize()
        {
            return new SizeF((float)myStdSize * faktorPlus, (float)myStdSize * faktorMinus);
        }

        private SizeF InnerSmallerSquareSize()
        {
            return new SizeF((float)myStdSize, (float)myStdSize);
        }

        private SizeF InnerGreaterSquareSize()
        {
            return new SizeF((float)myStdSize, (float)myStdSize);
        }

        /// <summary>
        /// Builds a fresh myStdSize square centred on the body: Bounds is copied first, the size is
        /// shrunk from that origin, then Center is restored. The overflow port placement measures
        /// against this square, so those ports sit inside the body rather than on its outer edge.
        /// </summary>
        private GoRectangle InnerSmallerSquare()
        {
            PointF temp = myRectangle.Center;
            GoRectangle o = new GoRectangle();
            o.Bounds = myRectangle.Bounds;
            o.Width = (float)myStdSize;
            o.Height = (float)myStdSize;
            o.Center = temp;

            return o;
        }

        /// <summary>
        /// Starts from the body's bounds and lengthens only the side along the flow direction to
        /// 1.5 × myStdSize, e.g. 60 for myStdSize 40, keeping the other side as the body's; the
        /// result is centred on the body.
        /// </summary>
        private GoRectangle InnerGreaterSquare()
        {
            PointF temp = myRectangle.Center;
            GoRectangle o = new GoRectangle();
            o.Bounds = myRectangle.Bounds;
            if ((nodeDirection == PositionKind.Left) || (nodeDirection == PositionKind.Right))
            {
                o.Width = (float)myStdSize + (float)myStdSize / 2;
            }
            if ((nodeDirection == PositionKind.Top) || (nodeDirection == PositionKind.Bottom))
            {
                o.Height = (float)myStdSize + (float)myStdSize / 2;
            }
            o.Center = temp;

            return o;
        }

        public void Initialize(int id, string bezeichnung)
        {
            // While this flag is true, Changed skips its inventory write, so setting Size and
            // Location below does not store anything.
            bInInitialize = true;

            horizontal = true;
            numPorts = 1;
            if (numPorts <= 0)
            {
                numPorts = 1;
            }
                
            this.pen = nachweisPen;

            this.Selectable = true;
            this.Movable = true;
            this.Resizable = false;
            // Size must be set before CreateRectangle, which copies this.Size and this.Bounds.
            this.Size = RectangleSize();

            //Id des Objektes in der Inventardatenbank
            UserFlags = id;

            // myRectangle is added first of the children, which BoundingRect and SetNodeDirection
            // rely on when they read this[0] as a GoRectangle; the inner squares are never added
            // as children.
            myRectangle = CreateRectangle();
            myInnerSmallerSquare = CreateInnerSmallerSquare();
            myInnerGreaterSquare = CreateInnerGreaterSquare();
           
            // The label is only added when CreateLabel returned one, i.e. when bezeichnung is not
            // null.
            myLabel = CreateLabel(true,bezeichnung);
		
            myInPort = CreatePort(RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Zufluss);
            myOutPort = CreatePort(RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Abfluss);
            myOutPortBecken = CreatePort(RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Beckenueberlauf);
            myOutPortKlaer = CreatePort(RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Klaerueberlauf);
            // Klaerueberlauf starts hidden; the later SetPortPosition call runs
            // SetPortPositionBeckenueberlauf, which keeps Becken visible and Klaer hidden.
            myOutPortKlaer.Visible = false;

            this.Add(myRectangle);
			if(myLabel != null)
				this.Add(myLabel); 
		    if(myInPort != null)
                this.Add(myInPort); 
		    if(myOutPort != null)
                this.Add(myOutPort);
            if (myOutPortBecken != null)
                this.Add(myOutPortBecken);
            if (myOutPortKlaer != null)
                this.Add(myOutPortKlaer);

			// bei bereits vorhandenen Knoten deren gespeicherte Position einstellen
			if(id > 0)
			{
                // Fills the shared ref fields with the stored layout for this id; portOrientUe1
                // and portOrientUe2 become the Becken and Klaer overflow sides.
                Evdania.Kosim.Data.Inventory.KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, (int)id, ref loc, ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2, ref fontSize, ref labelTypeA);

                nodeDirection = (Evdania.Kosim.Data.Inventory.PositionKind)nodeOrient;
                labelPosition = (Evdania.Kosim.Data.Inventory.PositionKind)labelOrient;
                labelType = (LabelKind)labelTypeA;
                myOutPortBeckenPosition = (PositionKind)portOrientUe1;
                myOutPortKlaerPosition = (PositionKind)portOrientUe2;

                // SetLabel reads the inventory row, so UserFlags must already hold the id;
                // SetNodeDirection itself calls SetPortPosition and SetLabelPosition, which then
                // run a second time here.
                SetLabel();
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();

                // Location is set last, still inside bInInitialize, so the move is not written
                // back to the inventory.
                this.Location = loc;
			}
			else
			{
				// No stored layout exists for id 0, so the label keeps the given name and the
				// current direction values are applied.
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();
			}

			ToolTipText = MainForm.Rm.GetString("RegenwasserbehandlungLang");
			
            bInInitialize = false;
        }

        /// <summary>
        /// The body shape takes the node's size and bounds; it is not selectable or movable on its
        /// own, so clicks and drags act on the whole node.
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

        /// <summary>
        /// Drawn without an outline (pen null); it is centred at creation, but SetGraphicsPath and
        /// the overflow placement replace it with a fresh square from InnerSmallerSquare.
        /// </summary>
        protected GoRectangle CreateInnerSmallerSquare()
        {
            GoRectangle ovalleft = new GoRectangle();
            ovalleft.Size=InnerSmallerSquareSize();
            ovalleft.Center = this.Center;
            ovalleft.Selectable = false;
            ovalleft.Movable = false;
            ovalleft.Pen = null;

            return ovalleft;
        }

        /// <summary>
        /// Same setup as the smaller square; SetGraphicsPath and SetPortPositionKlaerueberlauf
        /// replace it with a fresh one from InnerGreaterSquare.
        /// </summary>
        protected GoRectangle CreateInnerGreaterSquare()
        {
            GoRectangle ovalleft = new GoRectangle();
            ovalleft.Size = InnerGreaterSquareSize();
            ovalleft.Center = this.Center;
            ovalleft.Selectable = false;
            ovalleft.Movable = false;
            ovalleft.Pen = null;

            return ovalleft;
        }

        /// <summary>
        /// Returns null for a null name, which Initialize checks before adding; otherwise a
        /// non-editable, wrapping, multi-line label at font size 9.
        /// </summary>
        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            KosimNodeLabel txt = null;

            if (name != null)
            {
                txt = new KosimNodeLabel();
                    txt.Text = name;
                txt.Selectable = false;
                if (top)
                {
                    txt.Alignment = GoObject.BottomCenter;
                }
                else
                {
                    txt.Alignment = GoObject.TopCenter;
                }
                txt.Alignment = GoObject.MiddleLeft;

                txt.Editable = false;
                txt.Wrapping = true;
                txt.Multiline = true;
                txt.FontSize = 9;
                
            }
            return txt;
        }

		/// <summary>
		/// The handle covers only BoundingRect, the body rectangle's bounds, not the label or
		/// ports.
		/// </summary>
		public override IGoHandle CreateBoundingHandle()
		{
			GoHandle resizehandle = new GoHandle();
            resizehandle.Bounds = this.BoundingRect;
			return resizehandle;
		}

		/// <summary>
		/// Zufluss becomes the input port that links may end at (IsValidTo); every other kind
		/// becomes an output port that links may start from. CopyObject uses the Input flag to tell
		/// them apart.
		/// </summary>
		protected RegenwasserbehandlungNodePort CreatePort(RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind type)
		{
			RegenwasserbehandlungNodePort p = new RegenwasserbehandlungNodePort();

            if (type == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Zufluss)
			{
				p.Input = true;
				p.IsValidFrom = false;
				p.IsValidTo = true;
			}
			else
			{
				p.Input = false;
				p.IsValidFrom = true;
				p.IsValidTo = false;
			}

            p.PortType = type;

			return p;
		}

        protected RegenwasserbehandlungNodePort InPort(bool input)
        {
            RegenwasserbehandlungNodePort p = new RegenwasserbehandlungNodePort();
            p.IsValidFrom = false;
            p.IsValidTo = true;
            p.Input = true;
            return p;
        }

		/// <summary>
		/// Looks for the child port equal to FromPort and stores id as its target in the inventory
		/// row and in targetInfo. For Abfluss it also calls AbflussSystem.Connect; for either
		/// overflow kind both overflow ids in the row and slots 1 and 2 get the same id, so the two
		/// overflows share one target. If FromPort is none of this node's ports, nothing changes.
		/// </summary>
		public override void Connect(int id, IGoPort FromPort)
		{
			GoNodePortEnumerator ports = this.Ports;
		    GoNodePortEnumerator portsEnumerator = ports.GetEnumerator();
			while (portsEnumerator.MoveNext())
			{
				GoPort port = (GoPort)portsEnumerator.Current;
				// The cast expects every child port to be a RegenwasserbehandlungNodePort.
				RegenwasserbehandlungNodePort myPort = (RegenwasserbehandlungNodePort)port;

                if (myPort.Equals(FromPort))
                {
                    // Datenbankeintrag für Knoten holen
                    KosimInventory.RegenwasserbehandlungRow row = Regenwasserbehandlung.Get(ref KosimProject.inventoryManager, UserFlags);

                    if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Abfluss)
                    {
                        row.IDZiel = id;

                        targetInfo[0].id = id;

                        AbflussSystem.Connect(UserFlags,id);
                    }
                    else if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Beckenueberlauf)
                    {
                        row.IDBeckenueberlauf = id;
                        row.IDKlaerueberlauf = id;

                        targetInfo[1].id = id;
                        targetInfo[2].id = id;
                    }
                    else if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Klaerueberlauf)
                    {
                        row.IDKlaerueberlauf = id;
                        row.IDBeckenueberlauf = id;

                        targetInfo[1].id = id;
                        targetInfo[2].id = id;
                    }
                }
            }
		} //end Connect method

		/// <summary>
		/// Maps a port kind to this node's port so callers can attach links by kind; the two
		/// user-defined kinds match targetInfo slots 1 and 2. Any other kind leaves port unchanged.
		/// </summary>
		public override void Connect(PortKind typePort, ref IGoPort port)
		{
			switch (typePort)
			{
				case PortKind.kFrom:
					{
						port = myOutPort;
						break;
					}
				case PortKind.kTo:
                    {
                        port = myInPort;
                        break;
                    }
		        case PortKind.kFromUserDefinedResource1:
					{
                        port = myOutPortBecken;
						break;
					}
				case PortKind.kFromUserDefinedResource2:
					{
                        port = myOutPortKlaer;
						break;
					}
			}
		}

        /// <summary>
        /// Zeroes the stored target for the given port and does nothing when no row is found.
        /// Abfluss clears IDZiel and calls AbflussSystem.Disconnect; Beckenueberlauf clears both
        /// overflow ids and slots 1 and 2; Klaerueberlauf clears only IDKlaerueberlauf in the row.
        /// </summary>
        public override void ClearTargetInfo(ref IGoPort FromPort)
        {
            KosimInventory.RegenwasserbehandlungRow row = Regenwasserbehandlung.Get(ref KosimProject.inventoryManager, UserFlags);

            if (row != null)
            {
                // The as cast yields null for other port types, so FromPort has to be one of this
                // node's ports before PortType is read.
                RegenwasserbehandlungNodePort myPort = FromPort as RegenwasserbehandlungNodePort;
                if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Abfluss)
                {
                    row.IDZiel = 0;

                    AbflussSystem.Disconnect(UserFlags); 
                }
                else if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Beckenueberlauf)
                {
                    row.IDBeckenueberlauf = 0;
                    row.IDKlaerueberlauf = 0;

                    targetInfo[1].id = 0;
                    targetInfo[2].id = 0;
                }
                else if (myPort.PortType == RegenwasserbehandlungNodePort.RegenwasserbehandlungNodePortKind.Klaerueberlauf)
                {
                    row.IDKlaerueberlauf = 0;
                }
            }
        }

        /// <summary>
        /// Three slots, each starting at id 0 for no target; the row constructor, Connect,
        /// ClearTargetInfo and GetTargetInfo all depend on this index order.
        /// </summary>
        public override void InitTargetInfo()
        {
            sizeTargetInfo = 3;
            targetInfo = new TargetInfo[sizeTargetInfo];
            targetInfo[0] = new TargetInfo();
            targetInfo[0].id = 0;
            targetInfo[0].portType = PortKind.kFrom;    //Abfluss
            targetInfo[1] = new TargetInfo();
            targetInfo[1].id = 0;
            targetInfo[1].portType = PortKind.kFromUserDefinedResource1;    //Ueberlauf
            targetInfo[2] = new TargetInfo();
            targetInfo[2].id = 0;
            targetInfo[2].portType = PortKind.kFromUserDefinedResource2;    //Klaerueberlauf
        }

        /// <summary>
        /// The parameter shadows the field of the same name, so this fills only the caller's array,
        /// taking the ids from the inventory row; that array needs at least three already allocated
        /// entries.
        /// </summary>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
            KosimInventory.RegenwasserbehandlungRow row = Regenwasserbehandlung.Get(ref KosimProject.inventoryManager, UserFlags);

            targetInfo[0].id = row.IDZiel;
            targetInfo[0].portType = PortKind.kFrom;    //Abfluss
            targetInfo[1].id = row.IDBeckenueberlauf;
            targetInfo[1].portType = PortKind.kFromUserDefinedResource1;    //Ueberlauf
            targetInfo[2].id = row.IDKlaerueberlauf;
            targetInfo[2].portType = PortKind.kFromUserDefinedResource2;    //Klaerueberlauf
        }

        /// <summary>
        /// Only the Becken overflow side drives the check marks; any position other than Left
        /// checks the right item.
        /// </summary>
        protected override void SetCheckUeberlauf()
        {
            menuUeberlaufLeft.Checked = false;
            menuUeberlaufRight.Checked = false;
            switch (myOutPortBeckenPosition)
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
        /// Beckenueberlauf links, Klaerueberlauf links
        /// </summary>
        protected override void SetUeberlaufLeftMenuItem_Click(object sender, System.EventArgs e)
        {
            // Both overflow sides move together, then the whole layout is stored so it survives
            // reloading; the view is only refreshed when the menu item can be traced to a GoView.
            myOutPortBeckenPosition = PositionKind.Left;
            myOutPortKlaerPosition = PositionKind.Left;
            SetPortPosition();

            GoView view = GoContextMenu.FindView((MenuItem)(sender as MenuItem));

            Evdania.Kosim.Data.Inventory.KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortBeckenPosition, (int)myOutPortKlaerPosition, (double)myLabel.FontSize, (int)labelType);

            if (view != null)
            {
                view.Document.UpdateViews();
            }
        }

        /// <summary>
        /// Beckenueberlauf rechts, Klaerueberlauf rechts
        /// </summary>
        protected override void SetUeberlaufRightMenuItem_Click(object sender, System.EventArgs e)
        {
            // Same as the left handler, except the layout is stored before the view lookup; the
            // order does not change the result.
            myOutPortBeckenPosition = PositionKind.Right;
            myOutPortKlaerPosition = PositionKind.Right;
            SetPortPosition();

            Evdania.Kosim.Data.Inventory.KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortBeckenPosition, (int)myOutPortKlaerPosition, (double)myLabel.FontSize, (int)labelType);

            GoView view = GoContextMenu.FindView((MenuItem)(sender as MenuItem));

            if (view != null)
            {
                view.Document.UpdateViews();
            }
        }

        /// <summary>
        /// After the base handling, each bounds change, such as a move, writes the full layout to
        /// the inventory. The guards skip this during Initialize, before the inventory manager
        /// exists, and for nodes without an inventory id.
        /// </summary>
        public override void Changed(int subhint, int oldInt, object oldVal, RectangleF oldRect,
		                             int newInt, object newVal, RectangleF newRect)
		{
            base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
            if ((subhint == GoObject.ChangedBounds) && (!bInInitialize) && (KosimProject.inventoryManager != null) && (UserFlags != 0))
			{
                KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortBeckenPosition, (int)myOutPortKlaerPosition, (double)myLabel.FontSize, (int)labelType);
            }
		}

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			// The base copy is followed by a new inventory entry for the copy, so the copy never
			// shares the original's id.
			RegenwasserbehandlungNode newnode = (RegenwasserbehandlungNode)base.CopyObject(env);

			//Eintrag in der Inventardatenbank erstellen
			int id = Regenwasserbehandlung.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
			newnode.UserFlags = id;

            // n counts output ports in child order: the first is taken as Abfluss, the second as
            // Beckenueberlauf, any further one as Klaerueberlauf, matching the order Initialize
            // adds them.
            int n = 0;

            // Rebinds the copy's fields to its own children, so later calls on the copy move its
            // own label, ports and body.
            GoGroupEnumerator childs = newnode.GetEnumerator();
            while (childs.MoveNext())
            {
                GoObject child = childs.Current;

                if (child is KosimNodeLabel)
                {
                    KosimNodeLabel label = (KosimNodeLabel)child;
                    newnode.myLabel = label;
                }
                else if (child is RegenwasserbehandlungNodePort)
                {
                    RegenwasserbehandlungNodePort port = (RegenwasserbehandlungNodePort)child;
                    if (port.Input)
                    {
                        newnode.myInPort = port;
                    }
                    else
                    {
                        if (n == 0)
                        {
                            newnode.myOutPort = port;
                            n++;
                        }
                        else if (n == 1)
                        {
                            newnode.myOutPortBecken = port;
                            n++;
                        }
                        else
                        {
                            newnode.myOutPortKlaer = port;
                        }
                    }
                }
                else if (child is GoRectangle)
                {
                    GoRectangle rect = (GoRectangle)child;
                    newnode.myRectangle = rect;
                }
            }

            // Reads the stored layout for the new id into the shared ref fields; the locals below
            // then carry the orientations and label kind over to the copy.
            Evdania.Kosim.Data.Inventory.KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2, ref fontSize, ref labelTypeA);

            Evdania.Kosim.Data.Inventory.PositionKind nodeDirection = (Evdania.Kosim.Data.Inventory.PositionKind)nodeOrient;
            Evdania.Kosim.Data.Inventory.PositionKind labelPosition = (Evdania.Kosim.Data.Inventory.PositionKind)labelOrient;
            LabelKind labelType = (LabelKind)labelTypeA;

			newnode.nodeDirection = nodeDirection;
			newnode.labelType = labelType;
			newnode.labelPosition = labelPosition;

			// Only the label text and position are refreshed; the body shape and ports keep their
			// copied placement.
			newnode.SetLabel();
			newnode.SetLabelPosition();

			return newnode;
		}

        /// <summary>
        /// The row for UserFlags must exist, and myLabel must not be null.
        /// </summary>
        public override void SetLabel()
        {
            string labelText;

            KosimInventory.RegenwasserbehandlungRow knotenRow = Regenwasserbehandlung.Get(ref KosimProject.inventoryManager, UserFlags);

            if (this.labelType == LabelKind.FullLabel)
            {
                // Full label: the name, the volume rounded to a whole number and the throttle
                // outflow with one or two decimals, each on its own line; e.g. volume 1234.6
                // prints as 1235 and outflow 12.346 as 12.35, 12 as 12.0. Unit names come from
                // resources.
                labelText = String.Format(" {0} \n {3} [m³]={1:0} \n {4} [{5}]={2:0.0#} \n",
                    knotenRow.Bezeichnung, knotenRow.Volumen, knotenRow.Ablaufleistung,
                    MainForm.Rm.GetString("VolumenKurz"),
                    MainForm.Rm.GetString("DrosselabflussKurz"),
                    MainForm.Rm.GetString("LiterProSekunde"));
            }
            else if (labelType == LabelKind.MinLabel)
            {
                // Minimal label: name only; any other label kind gives empty text.
                labelText = String.Format(" {0} \n", knotenRow.Bezeichnung);
            }
            else
            {
                labelText = "";
            }

            myLabel.Text = labelText;
        }

        /// <summary>
        /// Called from Paint on every repaint, so both inner squares follow the body's current
        /// position; it also recreates myPath when it is null and empties it.
        /// </summary>
        private void SetGraphicsPath()
        {
            if (myPath == null)
                myPath = new GraphicsPath();
            myPath.Reset();

            myPath.FillMode = FillMode.Alternate;

            myInnerSmallerSquare = InnerSmallerSquare();
            myInnerGreaterSquare = InnerGreaterSquare();

        }

		/// <summary>
		/// Turns the body upright or lying: Top and Bottom give myStdSize wide and faktorPlus ×
		/// myStdSize tall, Left and Right the reverse, e.g. 40 × 72 versus 72 × 40, keeping the
		/// centre. Other values leave the shape unchanged. Ports and label are placed again because
		/// they are anchored to the body's new bounds.
		/// </summary>
		public override void SetNodeDirection()
		{
			// this[0] is the body rectangle, the same object as myRectangle.
			GoRectangle GoObject = (GoRectangle) this[0];
			PointF currentCenter = GoObject.Center;

			switch (nodeDirection)
			{
				case PositionKind.Top:
				case PositionKind.Bottom:
					myRectangle.Width = (float)myStdSize;
					myRectangle.Height = (float)myStdSize * faktorPlus;
					myRectangle.Center = currentCenter;
					break;
				case PositionKind.Left:
				case PositionKind.Right:
					myRectangle.Width = (float)myStdSize * faktorPlus;
					myRectangle.Height = (float)myStdSize;
					myRectangle.Center = currentCenter;
					break;
			}

            SetPortPosition();

            SetLabelPosition();

		}

		/// <summary>
		/// Inflow and outflow go to the midpoints of opposite body edges, with the outflow on the
		/// side the direction names; e.g. Left puts the inflow on the right edge and the outflow on
		/// the left. Ends by placing the Becken overflow.
		/// </summary>
		private void SetPortPosition()
		{
            GoRectangle temp = new GoRectangle();
            temp.Bounds = this.BoundingRect;
			switch (nodeDirection)
			{
				case PositionKind.Top:
                    myInPort.SetSpotLocation(GoObject.Middle, temp, GoObject.BottomCenter);
                    myOutPort.SetSpotLocation(GoObject.Middle, temp, GoObject.TopCenter);
					break;
				case PositionKind.Left:
                    myInPort.SetSpotLocation(GoObject.Middle, temp, GoObject.MiddleRight);
                    myOutPort.SetSpotLocation(GoObject.Middle, temp, GoObject.MiddleLeft);
					break;
				case PositionKind.Right:
                    myInPort.SetSpotLocation(GoObject.Middle, temp, GoObject.MiddleLeft);
                    myOutPort.SetSpotLocation(GoObject.Middle, temp, GoObject.MiddleRight);
					break;
				case PositionKind.Bottom:
                    myInPort.SetSpotLocation(GoObject.Middle, temp, GoObject.TopCenter);
                    myOutPort.SetSpotLocation(GoObject.Middle, temp, GoObject.BottomCenter);
					break;
			}

            SetPortPositionBeckenueberlauf();
        }

        /// <summary>
        /// Places the Becken overflow on an edge midpoint of the inner square, across the flow; the
        /// chosen side picks between the two, e.g. flow Left with side Left gives TopCenter, side
        /// Right gives BottomCenter. It also makes Becken visible and Klaer hidden.
        /// </summary>
        private void SetPortPositionBeckenueberlauf()
        {
            GoRectangle temp = new GoRectangle();
            temp.Bounds = this.BoundingRect;

            myInnerSmallerSquare = InnerSmallerSquare();

            int p = 0;

            myOutPortBecken.Visible = true;
            myOutPortKlaer.Visible = false;

            if (myOutPortBeckenPosition == PositionKind.Left)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        p = (int)GoObject.MiddleRight;
                        break;
                    
                    case PositionKind.Left:
                        p = (int)GoObject.TopCenter;
                        break;
                    case PositionKind.Right:
                        p = (int)GoObject.BottomCenter;
                        break;
                    
                    case PositionKind.Bottom:
                        p = (int)GoObject.MiddleLeft;
                        break;
                    
                }
                
            }
            else if (myOutPortBeckenPosition == PositionKind.Right)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        p = (int)GoObject.MiddleLeft;
                        break;

                    case PositionKind.Left:
                        p = (int)GoObject.BottomCenter;
                        break;
                    
                    case PositionKind.Right:
                        p = (int)GoObject.TopCenter;
                        break;

                    case PositionKind.Bottom:
                        p = (int)GoObject.MiddleRight;
                        break;

                }
            }

            myOutPortBecken.SetSpotLocation(GoObject.Middle, myInnerSmallerSquare, p);
        }

        /// <summary>
        /// Counterpart that shows Klaer, hides Becken and puts the port on a corner of the inner
        /// square; e.g. flow Left with side Left gives BottomLeft, side Right gives TopLeft.
        /// </summary>
        private void SetPortPositionKlaerueberlauf()
        {
            GoRectangle temp = new GoRectangle();
            temp.Bounds = this.BoundingRect;

            myInnerGreaterSquare = InnerGreaterSquare();

            myInnerSmallerSquare = InnerSmallerSquare();

            int p = 0;

            myOutPortBecken.Visible = false;
            myOutPortKlaer.Visible = true;

            if (myOutPortKlaerPosition == PositionKind.Left)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        p = (int)GoObject.TopLeft;
                        break;

                    case PositionKind.Left:
                        p = (int)GoObject.BottomLeft;
                        break;
                    case PositionKind.Right:
                        p = (int)GoObject.TopRight;
                        break;

                    case PositionKind.Bottom:
                        p = (int)GoObject.BottomRight;
                        break;

                }

            }
            else if (myOutPortKlaerPosition == PositionKind.Right)
            {
                switch (nodeDirection)
                {
                    case PositionKind.Top:
                        p = (int)GoObject.TopRight;
                        break;

                    case PositionKind.Left:
                        p = (int)GoObject.TopLeft;
                        break;

                    case PositionKind.Right:
                        p = (int)GoObject.BottomRight;
                        break;

                    case PositionKind.Bottom:
                        p = (int)GoObject.BottomLeft;
                        break;

                }
            }

            myOutPortKlaer.SetSpotLocation(GoObject.Middle, myInnerSmallerSquare, p);
        }

        /// <summary>
        /// Puts the label outside the body next to the chosen edge; e.g. Top anchors the label's
        /// bottom-left corner at the body's top-left corner, so it sits above and left-aligned.
        /// Other values leave it in place.
        /// </summary>
        public override void SetLabelPosition()
        {
            GoRectangle temp = new GoRectangle();
            temp.Bounds = this.BoundingRect;
            switch (labelPosition)
            {
                case PositionKind.Top:
                    myLabel.SetSpotLocation(GoObject.BottomLeft, temp, GoObject.TopLeft);
                    break;

                case PositionKind.Left:
                    myLabel.SetSpotLocation(GoObject.MiddleRight, temp, GoObject.MiddleLeft);
                    break;

                case PositionKind.Right:
                    myLabel.SetSpotLocation(GoObject.MiddleLeft, temp, GoObject.MiddleRight);
                    break;

                case PositionKind.Bottom:
                    myLabel.SetSpotLocation(GoObject.TopLeft, temp, GoObject.BottomLeft);
                    break;
            }
        }

        /// <summary>
        /// The pen from ChangeViewPen goes to the body rectangle too, so the outline and the hatch
        /// colour in Paint follow it.
        /// </summary>
        public override void ChangeView()
        {
            ChangeViewSelectable();
            this.pen = ChangeViewPen();
            myRectangle.Pen = pen;
        }

        /// <summary>
        /// The hatch fill is drawn before base.Paint, so the children, including the body
        /// rectangle's outline, the label and the ports, are painted over it.
        /// </summary>
        public override void Paint(Graphics g, GoView view)
        {
            SetGraphicsPath();
            g.DrawPath(this.pen, myPath);

            // HatchBrush takes foreground then background, so the pattern lines use Color.Empty
            // and the background uses the pen colour.
            HatchBrush brush = new HatchBrush(HatchStyle.Percent75, Color.Empty, pen.Color);
            g.FillRectangle(brush, myRectangle.Bounds);

            base.Paint(g, view);
        }

        private GraphicsPath GetPath(SizeF offset)
        {
            GraphicsPath path = myPath;

            return path;
        }

        /// <summary>
        /// Disposes the path and sets it to null; the next SetGraphicsPath call creates a new one.
        /// </summary>
        private void ResetPath()
        {
            if (myPath != null)
            {
                myPath.Dispose();
                myPath = null;
            }
        }

        public RegenwasserbehandlungNodeInfo NodeInfo
        {
            get { return this.nodeInfo; }
        }

        public GoRectangle Rectangle
        {
            get { return this.myRectangle; }
        }

        /// <summary>
        /// Bounds of the first child, the body rectangle, without label and ports; ports, label and
        /// the bounding handle measure against this instead of the group's full Bounds, which also
        /// spans the label.
        /// </summary>
        public RectangleF BoundingRect
        {
            get
            {
                GoRectangle go = (GoRectangle)(this[0]);
                RectangleF rect = go.Bounds;
                return rect;
            }
        }

    }
}

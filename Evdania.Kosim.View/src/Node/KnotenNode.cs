/*
 * Draws a diagram node as a GoDiagram group made of an unoutlined rectangle, a small centred
 * ellipse, a name label and two ports, and keeps it in step with its row in the inventory.
 * Initialize builds the children in a fixed order. For a stored node it reads the saved location,
 * orientation and label settings before placing ports and label. The inventory id lives in
 * UserFlags, and Connect, ClearTargetInfo, GetTargetInfo and SetLabel look the row up through it;
 * CopyObject gives a copy a fresh id. KnotenNodePort supplies the input and output ports, with a
 * link limit that takes part in undo and redo.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Printing;
using Northwoods.Go;
using Evdania.Kosim;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View.Node
{
    #region Class KnotenNode

    /// <summary>
    /// Group whose child order matters: the rectangle is added first, and BoundingRect reads it
    /// back as this[0].
    /// </summary>
    [Serializable()]
    public class KnotenNode : KosimNode
	{
        #region Constructor (#1)

        public KnotenNode()
        {
            // Id 0 means no inventory row, so Initialize loads no saved settings and the label
            // shows the localized resource text.
            Initialize(0,MainForm.Rm.GetString("Knoten")); 
        }// end of Constructor (#1)


        #endregion
        #region Constructor (#2)

        public KnotenNode(int id)
        {
            horizontal = true;

            // The label text is the designation stored for this id; for a positive id Initialize
            // also loads the saved location and orientation.
            Initialize(id, Knoten.GetBezeichnung( ref KosimProject.inventoryManager, id ));
        }// end of Constructor (#2)

        #endregion
        #region Constructor (#3)

        public KnotenNode(KosimInventory.KnotenRow row)
        {
            Initialize(row.id, row.Bezeichnung);

            // Caches the row's stored target in the first target slot so it matches the inventory.
            targetInfo[0].id = row.IDZiel;
        }// end of Constructor (#3)
        #endregion

        #region Factory Methods
        public static KnotenNode Create()
        {
            return new KnotenNode();
        }

        public static KnotenNode Create(int id)
        {
            return new KnotenNode(id);
        }
        public static KnotenNode Create(KosimInventory.KnotenRow row)
        {
            return new KnotenNode(row); 
        }
        #endregion

        #region Public Methods
        public void Initialize(int id, string bezeichnung)
        {
            bInInitialize = true;
            horizontal = true;
            numPorts = 1;

            if( numPorts <= 0 )
                numPorts = 1;

            pen = nachweisPen;
            Selectable = true;
            Movable = true;
            Resizable = false;
            // Size must be set before the children are created, because CreateRectangle copies the
            // node's Size and Bounds and CreateEllipse scales from Size.
            Size = new SizeF(myStdSize,myStdSize);
            labelType = LabelKind.MinLabel;

            // UserFlags carries the inventory id; every later row lookup in this class uses it.
            UserFlags = id;

            myRectangle = CreateRectangle();
            myEllipse = CreateEllipse();
            MainObjekt = myEllipse;
            myLabel = CreateLabel(true,bezeichnung);


            myInPort = CreatePort(true);
            myOutPort = CreatePort(false);

            // The adding order fixes the child indices: the rectangle must come first, since
            // BoundingRect casts this[0] to GoRectangle.
            Add( myRectangle );
            Add( myEllipse );

            if( myLabel != null )
                Add( myLabel );

            if( myInPort != null )
                Add( myInPort );
            if( myOutPort != null )
                Add( myOutPort );

            // A positive id has stored settings: the saved integer orientations and label type are
            // cast to their enums, then the label, ports and label position are laid out before
            // Location is applied.
            if( id > 0 )
            {
                KosimSystemScreen.GetElevationData(  ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, 
                    ref fontSize, ref labelTypeA ); 
                nodeDirection = (PositionKind)nodeOrient;
                labelPosition = (PositionKind)labelOrient;
                labelType = (LabelKind)labelTypeA;

                SetLabel();
                SetNodeDirection(); 
                SetPortPosition();
                SetLabelPosition();

                // Moving the group last shifts the already arranged children together with it.
                Location = loc;
            }
            else
            {
                // Without stored data the defaults set above are used; SetLabel is not called,
                // since it reads the inventory row for UserFlags.
                SetNodeDirection();
                SetPortPosition();
                SetLabelPosition();
            }

            ToolTipText = MainForm.Rm.GetString("Knoten");
            bInInitialize = false;
        }

        /// <summary>
        /// Invisible frame: it has no pen and cannot be selected or moved, and its bounds serve as
        /// the reference box for the ports, the label and the selection handle.
        /// </summary>
        protected GoRectangle CreateRectangle()
        {
            GoRectangle rect = new GoRectangle
                                   {
                                       Size = Size,
                                       Bounds = Bounds,
                                       Selectable = false,
                                       Movable = false
                                   };
            rect.Pen = null;

            return rect;
        }

        protected GoEllipse CreateEllipse()
        {
            // The ellipse is Size divided by 3.5 in each direction, so a 35 by 35 node gets a 10
            // by 10 ellipse; its centre is (StdSize/2, StdSize/2) in the node's starting
            // coordinates.
            float myCross = StdSize/2f;
            GoEllipse ell = new GoEllipse();

            ell.Size = new SizeF(Size.Width/3.5f, Size.Height/3.5f);
            ell.Center = new PointF(myCross, myCross);
            ell.Selectable = false;
            ell.Movable = false;
            ell.Pen = pen;

            return ell;
        }

        /// <summary>
        /// Returns null when name is null, and Initialize then adds no label. Text and Name both
        /// start as the given name, with multiline wrapping at font size 9.
        /// </summary>
        protected KosimNodeLabel CreateLabel(bool top, string name)
        {
            KosimNodeLabel lab = null;

            if (name != null)
            {
                lab = new KosimNodeLabel {Text = name, Name = name, Selectable = false};

                if( top )
                    lab.Alignment = GoObject.BottomCenter;
                else
                    lab.Alignment = GoObject.TopCenter;

                lab.Alignment = GoObject.MiddleLeft;
                lab.Editable = false;
                lab.Wrapping = true;
                lab.Multiline = true;
                lab.FontSize = 9;
            }

            return lab;
        }

        /// <summary>
        /// The selection handle covers the rectangle's bounds and is sized to the standard square.
        /// </summary>
        public override IGoHandle CreateBoundingHandle()
        {
            return new GoHandle
                       {
                           Bounds = BoundingRect,
                           Size = new Size(myStdSize, myStdSize)
                       };
        }

        /// <summary>
        /// An input port only accepts links ending on it, and an output port only accepts links
        /// starting from it; setting Input also picks the port's shape.
        /// </summary>
        protected KnotenNodePort CreatePort(bool input)
        {
            return new KnotenNodePort {IsValidFrom = !input, IsValidTo = input, Input = input};
        }

        protected KnotenNodePort InPort(bool input)
        {
            return new KnotenNodePort { IsValidFrom = false,IsValidTo = true, Input = true };
        }// end of InPort()
        #region Override

        /// <summary>
        /// Finds the port the link starts from. When it is one of this node's ports, the target id
        /// is written to the row's IDZiel, cached in the first target slot and passed to
        /// AbflussSystem together with this node's id.
        /// </summary>
        public override void Connect( int id, IGoPort FromPort )
        {
            foreach( var port in this.Ports )
            {
                if( ((KnotenNodePort)(GoPort)port).Equals( FromPort ) )
                {
                    var knoten = Knoten.Get( ref KosimProject.inventoryManager, UserFlags );
                    knoten.IDZiel = id;
                    targetInfo[0].id = id;
                    AbflussSystem.Connect( UserFlags, id );
                }
            }
        }// end of Connect()

        /// <summary>
        /// Hands back the input port for Zulauf and the output port for Ablauf; any other kind
        /// leaves port unchanged.
        /// </summary>
        public override void Connect( PortKind typePort, ref IGoPort port )
        {
            switch( typePort )
            {
                case PortKind.Zulauf:
                    port = myInPort;
                    break;
                case PortKind.Ablauf:
                    port = myOutPort;
                    break;
            }
        }// end of Connect()

        /// <summary>
        /// FromPort is not used, because the node has a single target: clearing sets IDZiel to 0
        /// and disconnects this node in AbflussSystem. Nothing changes if the row is missing.
        /// </summary>
        public override void ClearTargetInfo( ref IGoPort FromPort )
        {
            KosimInventory.KnotenRow knotenRow = Knoten.Get(ref KosimProject.inventoryManager, UserFlags );
            if( knotenRow != null )
            {
                knotenRow.IDZiel = 0;
                AbflussSystem.Disconnect( UserFlags );
            }
        }

        /// <summary>
        /// Expects at least one slot. Only the first slot is filled, with the stored target and the
        /// Ablauf port kind; every other slot gets id 0, so a three-slot array becomes {IDZiel, 0,
        /// 0}.
        /// </summary>
        public override void GetTargetInfo( ref TargetInfo[] targetInfo )
        {
            KosimInventory.KnotenRow knRow = Knoten.Get( ref KosimProject.inventoryManager, UserFlags );
            targetInfo[0].id = knRow.IDZiel;
            targetInfo[0].portType = PortKind.Ablauf;
            for( int i = 1; i < targetInfo.Length; i++ )
            {
                targetInfo[i].id = 0;
            }
        }

        /// <summary>
        /// Handled only in NachweisLangzeitsimulation mode. Delete is offered only when the view
        /// allows deletion, and the method returns true only when a menu was actually shown.
        /// </summary>
        public override bool OnContextClick(GoInputEventArgs evt, GoView view)
        {
            if (KosimProject.modus != ModusKind.NachweisLangzeitsimulation)
                return false;

			GoContextMenu menu = new GoContextMenu(view); 
			if (view.CanEditDelete())
				menu.MenuItems.Add(new MenuItem(MainForm.Rm.GetString("Loeschen"),  new EventHandler(DeleteMenuItem_Click), Shortcut.Del));

			if (menu.MenuItems.Count > 0)
			{
				menu.Show(view, evt.ViewPoint);
				return true;
			}
            return false; 
		}

        /// <summary>
        /// The copy gets a new inventory record from Knoten.Create and its id in UserFlags, so the
        /// original and the copy refer to separate rows.
        /// </summary>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            KnotenNode knoten = (KnotenNode)base.CopyObject(env);
            int id = Knoten.Create( ref KosimProject.inventoryManager, DatenKind.Kosimdaten );
            knoten.UserFlags = id;
            // Points the copy's fields at its own children by their type, so the later label calls
            // act on the copy. A port's Input flag decides whether it becomes the in port or the
            // out port.
            foreach ( GoObject child in knoten )
            {
                if( child is KosimNodeLabel )
                {
                    var lab = (KosimNodeLabel)child;
                    knoten.myLabel = lab;
                }
                else if( child is KnotenNodePort )
                {
                    var po = (KnotenNodePort)child;
                    if (po.Input)
                        knoten.myInPort = po;
                    else
                        knoten.myOutPort = po;
                }
                else if( child is GoRectangle )
                {
                    var rect = (GoRectangle)child;
                    knoten.myRectangle = rect;

                }
                else if( child is GoEllipse )
                {
                    var ellip = (GoEllipse)child;
                    knoten.myEllipse = ellip;
                }
            }

            // Reads the stored settings for the new id into the copy; the copy then takes this
            // node's direction and label settings before its label is laid out.
            KosimSystemScreen.GetElevationData( ref KosimProject.inventoryManager, id , ref knoten.loc, ref knoten.nodeOrient, ref knoten.labelOrient, ref knoten.portOrientUe1, ref knoten.portOrientUe2,ref knoten.fontSize, ref knoten.labelTypeA ); 
            knoten.nodeDirection = (PositionKind)knoten.nodeOrient;
            knoten.labelPosition = (PositionKind)knoten.labelOrient;
            knoten.labelType = (LabelKind)knoten.labelTypeA;

            knoten.nodeDirection = nodeDirection;
            knoten.labelType = labelType;
            knoten.labelPosition = labelPosition;
            knoten.SetLabel();
            knoten.SetLabelPosition();
            
            return knoten;
        }// end of CopyObject()
        #endregion

        #endregion

        #region Properties
        public GoRectangle Rectangle
        {
			get
			{
                return myRectangle;
            } 
        }// end of Rectangle

        public RectangleF BoundingRect
        {
            // Depends on the rectangle being child 0, as added in Initialize.
            get{ return ((GoRectangle)this[0]).Bounds; }
        }// end of BoundingRect
        #endregion

        #region Methods

        /// <summary>
        /// Restores the ellipse as MainObjekt if something else was set.
        /// </summary>
        public override void CorrectPositions()
        {
            if( MainObjekt != myEllipse )
            {
                MainObjekt = myEllipse;
            }
        }

        /// <summary>
        /// Needs a row for UserFlags. Name takes the designation from the inventory, while the
        /// shown text is set to an empty string.
        /// </summary>
        public override void SetLabel()
        {
            string text;
            KosimInventory.KnotenRow knRow;
            knRow = Knoten.Get(ref KosimProject.inventoryManager, UserFlags );
            text = "";
            myLabel.Name = knRow.Bezeichnung;
            myLabel.Text = text; 
        }// end of SetLabel()

        /// <summary>
        /// There is no direction-dependent layout: changing the direction only recentres the ports.
        /// </summary>
        public override void SetNodeDirection()
        {
            SetPortPosition();
        }// end of SetNodeDirection()

        /// <summary>
        /// Both ports are placed with their centres on the centre of the rectangle's bounds, using
        /// a temporary rectangle with those bounds as the reference object. Links therefore meet at
        /// the middle of the node.
        /// </summary>
        private void SetPortPosition()
        {
            GoRectangle fakeRect = new GoRectangle {Bounds = BoundingRect};
            myInPort.SetSpotLocation(GoObject.Middle, fakeRect, GoObject.Middle);
            myOutPort.SetSpotLocation(GoObject.Middle, fakeRect, GoObject.Middle); 
        }// end of SetPortPosition()

        /// <summary>
        /// Each case sets a label spot against the opposite side of the rectangle. Top puts the
        /// label's bottom-left on the rectangle's top-left, so the label sits above with its left
        /// edge flush. Left and Right centre it vertically beside the rectangle. Any other value
        /// leaves the label where it is.
        /// </summary>
        public override void SetLabelPosition()
        {
            GoRectangle fakeRect = new GoRectangle { Bounds = BoundingRect };

            switch (labelPosition)
            {
				case PositionKind.Top: 
                    myLabel.SetSpotLocation(GoObject.BottomLeft, fakeRect, GoObject.TopLeft);
					break;
				case PositionKind.Left: 
                    myLabel.SetSpotLocation(GoObject.RightCenter, fakeRect, GoObject.LeftCenter); 
					break;
				case PositionKind.Right: 
                    myLabel.SetSpotLocation(GoObject.LeftCenter, fakeRect, GoObject.RightCenter); 
					break;
				case PositionKind.Bottom: 
                    myLabel.SetSpotLocation(GoObject.TopLeft, fakeRect, GoObject.BottomLeft); 
					break;
            }
        }// end of SetLabelPosition()

        /// <summary>
        /// Updates selectability and gives the ellipse the pen for the current view; the rectangle
        /// stays without a pen.
        /// </summary>
        public override void ChangeView()
        {
            ChangeViewSelectable();

            myEllipse.Pen = ChangeViewPen();
        }// end of ChangeView()

        public override void Paint(Graphics g, GoView view)
        {
            base.Paint( g, view );
        }// end of Paint()

        /// <summary>
        /// Builds the path once from the bounding rectangle and reuses it until ResetPath is
        /// called; offset is not used.
        /// </summary>
        GraphicsPath GetPath(SizeF offset)
		{
			if (myPath == null)
			{
				myPath = new GraphicsPath(FillMode.Winding);

                RectangleF b = BoundingRect;

				myPath.AddRectangle(b);
				myPath.CloseAllFigures();
			}
			return myPath;
		}// end of GetPath()

		/// <summary>
		/// Disposes the cached path so that the next GetPath rebuilds it from the current bounds.
		/// </summary>
		private void ResetPath()
		{
			if (myPath != null)
			{
				myPath.Dispose();
				myPath = null;
			}
		}// end of ResetPath()
        #endregion

        #region Data Members
        /// <summary>
        /// Not serialized, so after deserialization it is null and is rebuilt on demand.
        /// </summary>
        [NonSerialized]
		private GraphicsPath myPath;
        protected GoRectangle myRectangle;

        protected GoEllipse myEllipse;
        protected KnotenNodePort myInPort;
        protected KnotenNodePort myOutPort;

        protected int numPorts;
        protected bool horizontal = true;

		#endregion
    }// end of Class KnotenNode

    #endregion

    #region Class KnotenNodePort

    /// <summary>
    /// Port for KnotenNode: input ports are drawn as ellipses and output ports as triangles, and
    /// outgoing links are limited by MaxLinks.
    /// </summary>
    [Serializable()]
    public class KnotenNodePort : KosimNodePort
    {
        #region Constructor (#1)

        public KnotenNodePort()
        {
            // myInput is still false here, so the setter gives a new port the output triangle
            // style until Input is set again.
            Input = myInput;
        }// end of Constructor (#1)


        #endregion

        #region Override Methods

        /// <summary>
        /// The copy's brush is reset to FreeBrush instead of keeping the original port's brush.
        /// </summary>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            var port = (KnotenNodePort)base.CopyObject(env);
            if( port != null )
            {
                port.Brush = FreeBrush;
            }
            return port;
        }// end of CopyObject()

        #endregion

        #region Properties

        public KnotenNode KnotenNode
        {
            // Null when the port's parent is not a KnotenNode.
            get { return Parent as KnotenNode; }
        }// end of KnotenNode()

        public int MaxLinks
        {
            get { return myMaxLinks; }
            // Negative and unchanged values are ignored. Otherwise Changed records the old and new
            // value under ChangedMaxLinks so that ChangeValue can restore them on undo or redo.
            set
            {
                int oldVal = myMaxLinks;
                if (oldVal != value && value >= 0)
                {
                    myMaxLinks = value;
                    Changed(ChangedMaxLinks, oldVal, null, NullRect, value, null, NullRect);
                }
            }
        }// end of MaxLinks

        public bool Input
        {
            get { return myInput; }
            set
            {
                myInput = value;
                if( !myInput )
                    Style = GoPortStyle.Triangle;
                else
                    Style = GoPortStyle.Ellipse;
            }
        }// end of Input
        #endregion

        #region Methods
        /// <summary>
        /// New outgoing links are refused once LinksCount reaches MaxLinks: with MaxLinks 1 and one
        /// existing link, this returns false.
        /// </summary>
        public override bool CanLinkFrom()
        {
            return base.CanLinkFrom() && LinksCount < MaxLinks;
        }// end of CanLinkFrom()

        public override bool CanLinkTo()
        {
            return base.CanLinkTo();
        }// end of CanLinkTo()

        /// <summary>
        /// Undo and redo of MaxLinks go through the property setter with the event's old or new
        /// value; every other hint goes to the base class.
        /// </summary>
        public override void ChangeValue(GoChangedEventArgs e, bool undo)
        {
            if (e.SubHint == ChangedMaxLinks)
            {
                MaxLinks = e.GetInt(undo);
            }
            else
                base.ChangeValue(e, undo);
        }// end of ChangeValue()
        #endregion

        #region Data Members
        private bool myInput;
        #endregion
    }// end of Class KnotenNodePort

    #endregion
}

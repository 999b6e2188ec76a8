using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim;

namespace Evdania.Kosim.View {
	[Serializable]
	public class EinzeleinleiterNode : KosimNode {

    HatchBrush nachweisHatchBrush;
    HatchBrush bemessungHatchBrush;
    HatchBrush systemoptimierungHatchBrush;
    HatchBrush fzbHatchBrush;

    public EinzeleinleiterNodeInfo nodeInfo;

    [NonSerialized]
    private GraphicsPath myPath = new GraphicsPath();

    protected GoRectangle myRectangle;
    protected EinzeleinleiterNodePort myOutPort;

    protected int numPorts;
    protected bool horizontal = true;

    #region Konstruktoren

    /// <summary>
    /// Standardkonstruktor.
    /// Ein Objekt der Klasse <see cref="EinzeleinleiterNode"/> wird erzeugt.
    /// </summary>
    public EinzeleinleiterNode() : base() {
      Initialize( 0, MainForm.Rm.GetString( "EinzeleinleiterKurz" ) );
    }

    /// <summary>
    /// Konstruktor mit Knoten-Id.
    /// Ein Objekt der Klasse <see cref="EinzeleinleiterNode"/> wird anhand einer Knoten-Id erzeugt.
    /// </summary>
    /// <param name="id">Knoten-Id, anhand der das neue Objekt erzeugt wird.</param>
    public EinzeleinleiterNode( int id ) : base() {
      myPath = new GraphicsPath();
      horizontal = true;
      Initialize( id, Einzeleinleiter.GetBezeichnung( ref KosimProject.inventoryManager, id ) );
    }

    /// <summary>
    /// Konstruktor mit einleiteradaten des Inventars.
    /// Ein Objekt der Klasse <see cref="EinzeleinleiterNode"/> wird anhand von Einleiterdaten des Inventars erzeugt.
    /// </summary>
    /// <param name="row">Einleiterdaten des Inventars anhand dessen das neue Objekt erzeugt wird.</param>
    public EinzeleinleiterNode( KosimInventory.EinzeleinleiterRow row ) : base() {
      Initialize( row.id, row.Bezeichnung );
      // The target id is taken from the inventory row, so a node rebuilt from stored data knows
      // its downstream node before any link is drawn.
      targetInfo[0].id = row.IDZiel;
    }

    /// <summary>
    /// Methode zum Erzeugen eines neuen <see cref="EinzeleinleiterNode"/>-Objektes.
    /// </summary>
    /// <returns>Ein neues Objekt des Typs <see cref="EinzeleinleiterNode"/>.</returns>
    public static EinzeleinleiterNode Create() {
      EinzeleinleiterNode einzeleinleiter = new EinzeleinleiterNode();
      return einzeleinleiter;
    }

    /// <summary>
    /// Methode zum Erzeugen eines neuen <see cref="EinzeleinleiterNode"/>-Objektes mit einer gegebenen Knoten-Id.
    /// </summary>
    /// <param name="id">Knoten-Id, anhand der das neue Objekt erzeugt wird.</param>
    /// <returns>Ein neues Objekt des Typs <see cref="EinzeleinleiterNode"/>, zu dem die übergebene Id gehört.</returns>
    public static EinzeleinleiterNode Create( int id ) {
      EinzeleinleiterNode einzeleinleiter = new EinzeleinleiterNode( id );
      return einzeleinleiter;
    }

    /// <summary>
    /// Methode zum Erzeugen eines neuen <see cref="EinzeleinleiterNode"/>-Objektes mit einleiteradaten des Inventars.
    /// </summary>
    /// <param name="row">Einleiterdaten des Inventars anhand der das neue Objekt erzeugt wird.</param>
    /// <returns>Ein neues Objekt des Typs <see cref="EinzeleinleiterNode"/>, zu dem die übergebenen Einleiterdaten gehören.</returns>
    public static EinzeleinleiterNode Create( KosimInventory.EinzeleinleiterRow row ) {
      EinzeleinleiterNode einzeleinleiter = new EinzeleinleiterNode( row );
      return einzeleinleiter;
    }

    #endregion Konstruktoren

    //
    // Initialization:
    //

    public void Initialize( int id, string bezeichnung ) {

      bInInitialize = true;

			horizontal = true;
      // number of ports along this Node's left or top edge
      numPorts = 1;
      // Port placement and creation assume at least one port, so a count of zero or below is
      // raised to one.
      if ( numPorts <= 0 ) numPorts = 1;

      nachweisHatchBrush = new HatchBrush( HatchStyle.Percent40, Color.White, Color.Black );
      bemessungHatchBrush = new HatchBrush( HatchStyle.Percent40, Color.White, Color.Gray );
      // Simulation-type and fzb views share the gray hatch brush of the bemessung view, so all
      // three draw the same pattern.
      systemoptimierungHatchBrush = bemessungHatchBrush;
      fzbHatchBrush = bemessungHatchBrush;

      // The 13-pixel pen with an arrow-anchor end cap draws the whole inflow symbol in Paint; the
      // hatch brush replaces the solid pen color.
      nachweisPen = new Pen( Color.Black, 13.0f );
      nachweisPen.EndCap = LineCap.ArrowAnchor;
      nachweisPen.Brush = nachweisHatchBrush;

      bemessungPen = new Pen( Color.LightGray, 13.0f );
      bemessungPen.EndCap = LineCap.ArrowAnchor;
      bemessungPen.Brush = bemessungHatchBrush;

      systemoptimierungPen = new Pen( Color.LightGray, 13.0f );
      systemoptimierungPen.EndCap = LineCap.ArrowAnchor;
      systemoptimierungPen.Brush = systemoptimierungHatchBrush;

      fzbPen = new Pen( Color.LightGray, 13.0f );
      fzbPen.EndCap = LineCap.ArrowAnchor;
      fzbPen.Brush = fzbHatchBrush;

      // The Nachweis pen is the starting pen; ChangeView later picks the pen for the current view.
      pen = nachweisPen;

      // change some inherited properties
      Selectable = true;
      Movable = true;
      Resizable = false;

			Size = new SizeF( myStdSize, myStdSize );

      labelType = LabelKind.MinLabel;

      // UserFlags holds the inventory id and is the key for every inventory lookup on this node,
      // in Connect, GetTargetInfo, SetLabel and CopyObject.
      UserFlags = id;         // keep track of associated helper index

      myRectangle = CreateRectangle();
      myLabel = CreateLabel( true, bezeichnung );
      myOutPort = CreatePort( false );

      this.Add( myRectangle );
      if ( myLabel != null ) this.Add( myLabel );
      if ( myOutPort != null ) this.Add( myOutPort );

      // An id above zero means the node already has a stored record; otherwise it keeps default
      // placement until a record is created.
      if ( id > 0 ) {

        // Knoten ist schon in der Datenbank vorhanden
        KosimSystemScreen.GetElevationData( ref KosimProject.inventoryManager, id, 
          ref loc, ref nodeOrient, ref labelOrient, ref fontSize, ref labelTypeA );
        nodeDirection = (PositionKind)nodeOrient;
        labelPosition = (PositionKind)labelOrient;
        labelType = (LabelKind)labelTypeA;
        SetLabel();
        // Wichtig: *erst* die Bezeichnung ausprgen und *dann* die Richtung des Knotens setzen, weil
        // bei der Positionierung von Port und Label die Gre der Objekte bercksichtigt werden mu!
        SetNodeDirection();
        SetPortPosition();
        SetLabelPosition();
				// Location is applied after the parts have been arranged around the rectangle, so
				// the whole group moves to the stored position with its parts already in place.
				Location = loc;
      }
      else {

        // Knoten ist neu und mu auch noch in der Datenbank angelegt werden 
        SetNodeDirection();
        SetPortPosition();
        SetLabelPosition();

      }

			ToolTipText = MainForm.Rm.GetString( "EinzeleinleiterLang" );

      bInInitialize = false;

    }

		// create and add the rectangle

    protected GoRectangle CreateRectangle() {
      GoRectangle rect = new GoRectangle();
			rect.Size = Size;
			rect.Bounds = Bounds;
      rect.Selectable = false;
      rect.Movable = false;
      rect.Pen = null;
      return rect;
    }

		// create and add the label
		
    protected KosimNodeLabel CreateLabel( bool top, string name ) {

      KosimNodeLabel textLabel = null;

      if ( name != null ) {
        textLabel = new KosimNodeLabel();
        textLabel.Text = name;
				textLabel.Selectable = false;
        if ( top ) textLabel.Alignment = GoObject.BottomCenter;
        else textLabel.Alignment = GoObject.TopCenter;

        // This Alignment always overrides the top/bottom choice made just above it, so the label
        // ends up left-centered whatever top says.
        textLabel.Alignment = GoObject.LeftCenter;
        textLabel.Editable = false;
        textLabel.Wrapping = true;
        textLabel.Multiline = true;
        textLabel.FontSize = 9;
      }

      return textLabel;
    }

    public override IGoHandle CreateBoundingHandle() {
      GoHandle bounding = new GoHandle();
      bounding.Bounds = BoundingRect;
      bounding.Size = new Size( myStdSize, myStdSize );
      return bounding;
    }

		// create the port of this node

    protected EinzeleinleiterNodePort CreatePort( bool input ) {
      
      EinzeleinleiterNodePort port = new EinzeleinleiterNodePort();
			// An output port may only start links and an input port may only end them.
			port.IsValidFrom = !input;
			port.IsValidTo = input;
			port.Input = input;

      return port;
    }

    protected EinzeleinleiterNodePort InPort( bool input ) {
      
      EinzeleinleiterNodePort port = new EinzeleinleiterNodePort();
			port.IsValidFrom = false;
			port.IsValidTo = true;
			port.Input = true;

      return port;
    }

    /// <summary>
    /// Fhrt eine Connect-Operation aus.
    /// Die Methode wird in <see cref="MainForm"/> aufgrufen wenn der Anwender eine neue Verbindung hergestellt hat.
    /// In dieser Methode wird lediglich noch die ID des Zielknotens gesetzt.
    /// </summary>
    /// <param name="id">ID des neuen Zielknotens.</param>
    /// <param name="FromPort">Port, von dem die neue Verbindung ausgeht.</param>
    public override void Connect( int id, IGoPort FromPort ) {

			GoPort port;
			EinzeleinleiterNodePort kosimnodeport;
      GoNodePortEnumerator enu = Ports;
      GoNodePortEnumerator ie = enu.GetEnumerator();

      while ( ie.MoveNext() ) {

				port = (GoPort)ie.Current;
				kosimnodeport = (EinzeleinleiterNodePort)port;

				// Only the port the new link starts from updates the target; on this node that is
				// the single out port.
				if ( kosimnodeport.Equals( FromPort ) ) {

          KosimInventory.EinzeleinleiterRow row = Einzeleinleiter.Get( ref KosimProject.inventoryManager, UserFlags );
          // The target is stored in the inventory row, in targetInfo and in the flow system, so
          // these three stay in step.
          row.IDZiel = id;

          targetInfo[0].id = id;

          AbflussSystem.Connect( UserFlags, id );
        }
      }
    }

    /// <summary>
    /// Gibt den gewnschten Port eines Knotens zurck.
    /// Hilfsmethode, um die / den von einem / einer bestimmten Knoten ausgehenden Link zu erhalten.
    /// </summary>
    /// <param name="typePort">Typ des gewnschten Ports (Ziel- oder Ausgangs-)</param>
    /// <param name="port">Port des gesuchten Knotens.</param>
    public override void Connect( PortKind typePort, ref IGoPort port ) {
      switch (typePort) {
        case PortKind.Ablauf: {
          port = myOutPort;
          break;
        }
      }
    }

    /// <summary>
    /// Nullt die aktuelle Targetinfo (Zielknoten) und knnte ggfs. werte zurckgeben.
    /// </summary>
    /// <param name="FromPort">Port, der das Ziel darstellt.</param>
    public override void ClearTargetInfo( ref IGoPort FromPort ) {
      // If no row exists for this id, nothing is cleared and the flow system stays unchanged.
      KosimInventory.EinzeleinleiterRow row = Einzeleinleiter.Get( ref KosimProject.inventoryManager, UserFlags );
      if ( row != null ) {
        row.IDZiel = 0;

        AbflussSystem.Disconnect(UserFlags);
      }
    }

    public override void GetTargetInfo( ref TargetInfo[] targetInfo ) {

      KosimInventory.EinzeleinleiterRow row = Einzeleinleiter.Get( ref KosimProject.inventoryManager, UserFlags );
      // Only slot 0 holds a target, since the node has a single outgoing connection; every other
      // slot is reset to 0.
      targetInfo[0].id = row.IDZiel;
			targetInfo[0].portType = PortKind.Ablauf;

			for( int i = 1; i < targetInfo.Length; i++ ) {
		    targetInfo[i].id = 0;
			}

    }

    /// <summary>
    /// Kopiert den Einleiterknoten.
    /// Neben den Basiswerten wird auch die Labeldefinition, Portdefinition und das Rechteck kopiert.
    /// </summary>
    /// <param name="env">Das CopyEnvironment.</param>
    /// <returns>Eine Kopie des Interfaces.</returns>
    public override GoObject CopyObject( GoCopyDictionary env ) {

      EinzeleinleiterNode newnode = ( EinzeleinleiterNode ) base.CopyObject( env );

      // A copy gets its own inventory record, so the copied node never shares its UserFlags id,
      // and thus its target and label, with the source node.
      int newEinzeleinleiterId = Einzeleinleiter.Create( ref KosimProject.inventoryManager, DatenKind.Kosimdaten );
      newnode.UserFlags = newEinzeleinleiterId;

      GoObject part;
      KosimNodeLabel label;
      EinzeleinleiterNodePort kosimnodeport;
      GoRectangle rect;
      // The parts are looked up again in the copied group, because after base.CopyObject the
      // fields myLabel, myOutPort and myRectangle can still point to the source node's parts.
      GoGroupEnumerator enu = newnode.GetEnumerator();

      while ( enu.MoveNext() ) {

        part = enu.Current;
        if ( part is KosimNodeLabel ) {              // the label object
          label = ( KosimNodeLabel ) part;
          newnode.myLabel = label;
        }
        else if ( part is EinzeleinleiterNodePort ) {     // the port object
          kosimnodeport = ( EinzeleinleiterNodePort ) part;
          newnode.myOutPort= kosimnodeport;
        }
        else if ( part is GoRectangle ) {
          rect = ( GoRectangle ) part;
          newnode.myRectangle = rect;
        }
      
      }

      // Position and orientation are read for the new id into the copy's fields, so the copy is
      // drawn with whatever the new inventory record holds.
      KosimSystemScreen.GetElevationData( ref KosimProject.inventoryManager, newEinzeleinleiterId, 
        ref newnode.loc, ref newnode.nodeOrient, ref newnode.labelOrient, ref newnode.portOrientUe1, ref newnode.portOrientUe2, ref newnode.fontSize, ref newnode.labelTypeA );

      newnode.nodeDirection = ( PositionKind ) newnode.nodeOrient;
      newnode.labelType = ( LabelKind ) newnode.labelTypeA;
      newnode.labelPosition = ( PositionKind ) newnode.labelOrient;

      // SetLabel reads the label text from the inventory row of the copy's new id, not from the
      // source node.
      newnode.SetLabel();
      newnode.SetLabelPosition();

      return newnode; 

    }

    #region Setzen von Position, Label und Daten 

    // recreate the displayed text
    public override void SetLabel() {

      string labelText;
      KosimInventory.EinzeleinleiterRow row = Einzeleinleiter.Get( ref KosimProject.inventoryManager, UserFlags );

      if ( labelType == LabelKind.MinLabel ) {
        // oberste Zeile ist die Bezeichnung
        labelText = String.Format( " {0} \n", row.Bezeichnung );
      }
      else labelText = "";

      // recreate the text string whenever something else changes...
      myLabel.Text = labelText;

    }

    /// <summary>
    /// Lt den Einleiterknoten inkl. der die Symbolendpunkte in der Graphik herstellen.
    /// </summary>
    private void SetGraphicsPath() {

      this.myPath.Reset();
      this.myPath.FillMode = FillMode.Alternate;

      // With StdSize 20 the offset is 10, so vertical strokes run through the middle of the node's
      // width and horizontal ones through the middle of its height.
      float offset = StdSize / 2f;

      switch ( nodeDirection ) {
        case PositionKind.Left :
          myPath.AddLine( 
            myRectangle.Left + offset, myRectangle.Bottom,
            myRectangle.Left + offset, myRectangle.Top
          );
          break;
        case PositionKind.Top:
          myPath.AddLine( 
            myRectangle.Left, myRectangle.Top + offset,
            myRectangle.Right, myRectangle.Top + offset
          );
          break;
        case PositionKind.Right:
          myPath.AddLine( 
            myRectangle.Right, myRectangle.Top + offset,
            myRectangle.Left, myRectangle.Top + offset
          );
          break;
        case PositionKind.Bottom:
          myPath.AddLine( 
            myRectangle.Left + offset, myRectangle.Top,
            myRectangle.Left + offset, myRectangle.Bottom
          );
          break;
      }

      myPath.CloseFigure();
    }

    // This is called when the direction (vertical versus horizontal) is changed

    public override void SetNodeDirection() {
      SetPortPosition();
    }

		// position the port object
		
    private void SetPortPosition() {

      GoRectangle rect = new GoRectangle();
      rect.Bounds = BoundingRect;

      switch ( nodeDirection ) {
        // Einleiter von links
        case PositionKind.Left : {
          myOutPort.SetSpotLocation( GoObject.Middle, rect, GoObject.TopCenter );
          break;
        }

        // Einleiter von oben
        case PositionKind.Top: {
          myOutPort.SetSpotLocation( GoObject.Middle, rect, GoObject.LeftCenter );
          break;
              }

        // Einleiter von rechts
        case PositionKind.Right: {
          myOutPort.SetSpotLocation( GoObject.Middle, rect, GoObject.RightCenter );
          break;
        }

        // Einleiter von unten
        case PositionKind.Bottom: {
          myOutPort.SetSpotLocation( GoObject.Middle, rect, GoObject.BottomCenter );
          break;
        }
      }
    }

    /// <summary>
    /// Setzt die Label-Position (Attribut) und Spot-Location relativ zum Knoten.
    /// </summary>
    public override void SetLabelPosition() {

      GoRectangle rect = new GoRectangle();
      rect.Bounds = BoundingRect;

      switch ( labelPosition ) {

        case PositionKind.Top: {
          myLabel.SetSpotLocation( GoObject.BottomLeft, rect, GoObject.TopLeft );
          break;
        }

        case PositionKind.Left: {
          myLabel.SetSpotLocation( GoObject.RightCenter, rect, GoObject.LeftCenter );
          break;
        }

        case PositionKind.Right: {
          myLabel.SetSpotLocation( GoObject.LeftCenter, rect, GoObject.RightCenter );
          break;
        }

        case PositionKind.Bottom: {
          myLabel.SetSpotLocation( GoObject.TopLeft, rect, GoObject.BottomLeft );
          break;
        }

      }

    }

    public override void ChangeView() {
      ChangeViewSelectable();
      pen = ChangeViewPen();
    }

    #endregion

		// Default drawing for a Node; may be overridden.
    public override void Paint( Graphics g, GoView view ) { 

      base.Paint( g, view );

      // The stroke direction sets where the arrowhead sits: for Top it is drawn from right to
      // left, so the arrowhead lands at the left end.
      float offset = StdSize / 2f;

      switch ( nodeDirection ) {

       // Einleitung von links
        case PositionKind.Left : {
          g.DrawLine( pen,
            myRectangle.Left + offset, myRectangle.Bottom, 
            myRectangle.Left + offset, myRectangle.Top
            );
          break;
        }

       // Einleitung von oben
        case PositionKind.Top: {
          g.DrawLine( pen, 
            myRectangle.Right, myRectangle.Top + offset,
            myRectangle.Left, myRectangle.Top + offset
            );
          break;
        }

			 // Einleitung von rechts
        case PositionKind.Right: {
          g.DrawLine( pen,
            myRectangle.Left, myRectangle.Top + offset, 
            myRectangle.Right, myRectangle.Top + offset
            );
          break;
        }

			 // Einleitung von unten
        case PositionKind.Bottom: {
          g.DrawLine( pen, 
            myRectangle.Left + offset, myRectangle.Top,
            myRectangle.Left + offset, myRectangle.Bottom
            );
          break;
        }
      }
    }

    // compute the shared GraphicsPath from the bounding rectangle

    private GraphicsPath GetPath( SizeF offset ) {
      // A path is built from the bounding rectangle only when myPath is null, which happens after
      // ResetPath or when deserialization skips this non-serialized field.
      if ( myPath == null ) {
				myPath = new GraphicsPath( FillMode.Winding );
	      RectangleF bounds = BoundingRect;
	      myPath.AddRectangle( bounds );
	      myPath.CloseAllFigures();
      }
      return myPath;
    }

    // discard the computed shared GraphicsPath
    private void ResetPath() {
      if (myPath != null) {
        // Disposing frees the GDI+ path handle; after this, GetPath builds the path again.
        myPath.Dispose();
        myPath = null;
      }
    }

    public EinzeleinleiterNodeInfo NodeInfo {
      get { return nodeInfo; }
    }

		public GoRectangle Rectangle {
			get { return myRectangle; }
		}

		public RectangleF BoundingRect {
			get {
				// BoundingRect relies on the rectangle being the first child of the group;
				// Initialize adds it before the label and port, and a copy keeps that order, so
				// changing the Add order breaks every placement that uses this property.
				GoRectangle rect = ( GoRectangle ) this[ 0 ];
				RectangleF r = rect.Bounds;
				return r;
			}
		}
  }

	[Serializable]
  public class EinzeleinleiterNodePort : KosimNodePort {

    public EinzeleinleiterNodePort() : base() {
      // The backing field p belongs to the base class; the setter runs here so Style matches its
      // value from the start.
      Input = p;
    }

    public override GoObject CopyObject( GoCopyDictionary env ) {

      EinzeleinleiterNodePort newport = ( EinzeleinleiterNodePort ) base.CopyObject( env ); // Deep Copy

      if ( newport != null ) {
         // A copied port starts with the free brush, since its link is not copied along with it.
         newport.Brush = KosimNodePort.FreeBrush;
      }

      return newport;
    }

    public EinzeleinleiterNode EinzeleinleiterNode {
      get { return Parent as EinzeleinleiterNode; }
    }

    public bool Input {
      set {
        p = value;
        // An output port is drawn as an ellipse and an input port as a rectangle.
        if ( p == false ) {
          Style = GoPortStyle.Ellipse;
        }
        else {
          Style = GoPortStyle.Rectangle;
        }
      }
      get { return p; }
    }

  }
  
}

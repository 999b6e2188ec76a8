/*
 * RegenwassernutzungNodePort has the same form as RegenwasserbehandlungNodePort but three kinds.
 * RegenwassernutzungNode draws a penless square with an ellipse on it, a label and three of those
 * ports. The node's UserFlags holds its inventory id, through which it reads and writes its
 * Regenwassernutzung row: Connect and ClearTargetInfo set or clear IDZiel and IDUeberlauf, and
 * SetLabel formats the row's values. Layout data (location, directions, overflow side, font size,
 * label type) is read and written through the KosimSystemScreen elevation data. Initialize adds
 * the children in a fixed order that BoundingRect and CopyObject depend on, and bInInitialize
 * stops Changed from saving while the node is built.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View.Node
{
  /// <summary>
  /// Description of RegenwassernutzungNodePort.
  /// </summary>
  [Serializable()]
  public class RegenwassernutzungNodePort : KosimNodePort
  {
    /// <summary>
    /// Zufluss is drawn as a triangle, Abfluss as a rectangle and Ueberlauf as a stop sign.
    /// </summary>
    public enum RegenwassernutzungNodePortKind
    {
      Zufluss,
      Abfluss,
      Ueberlauf
    }
    ;

    /// <summary>
    /// Starts as Zufluss until PortType is assigned, so a new port reads Input as true.
    /// </summary>
    private RegenwassernutzungNodePortKind myPortType;

    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    /// <summary>
    /// Konstruktor
    /// </summary>
    public RegenwassernutzungNodePort()
    {
      this.Input = ap;
    }

    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    /// <summary>
    /// GoObject Copy überschreiben
    /// </summary>
    /// <param name="env">GoCopyDictionary</param>
    ///  <returns>GoObject</returns>
    public override GoObject CopyObject(GoCopyDictionary env)

    {
      RegenwassernutzungNodePort copy = (RegenwassernutzungNodePort)base.CopyObject(env);

      if (copy != null)
      {
        // The brush is set on the copy, not on this, the copy source.
        copy.Brush = FreeBrush; // healthyBrush;
      }

      return copy;
    }

    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    /// <summary>
    /// Get RegenwassernutzungNode
    /// </summary>
    public RegenwassernutzungNode RegenwassernutzungNode
    {
      get { return this.Parent as RegenwassernutzungNode; }
    }

    // true if the port is the destination for a link
    public bool Input
    {
      get
      {
        // Only Zufluss gives true; the flag passed to the setter does not affect this result.
        if (myPortType == RegenwassernutzungNodePortKind.Zufluss)
          return true;
        else
          return false;
      }
      set
      {
        // Changes only the stored flag and the style, false giving a rectangle and true a
        // triangle.
        ap = value;
        if (!value)
        {
          this.Style = GoPortStyle.Rectangle;
        }
        else
        {
          this.Style = GoPortStyle.Triangle;
        }
      }
    }

    public RegenwassernutzungNodePortKind PortType
    {
      get
      {
        return myPortType;
      }
      set
      {
        // Assigning the kind replaces whatever style the Input setter chose.
        myPortType = value;
        if (myPortType == RegenwassernutzungNodePortKind.Zufluss)
          this.Style = GoPortStyle.Triangle;
        else if (myPortType == RegenwassernutzungNodePortKind.Abfluss)
          this.Style = GoPortStyle.Rectangle;
        else
          this.Style = GoPortStyle.StopSign;
      }
    }
  }

  /// <summary>
  /// Description of RegenwassernutzungNode.
  /// </summary>
  [Serializable()]
  public class RegenwassernutzungNode : KosimNode
  {
    /// <summary>
    /// myRectangle is the first child added, so BoundingRect reads its bounds; it has no pen, and
    /// only the ellipse outline is drawn.
    /// </summary>
    protected GoRectangle myRectangle;
    protected GoEllipse myEllipse;
    protected GoRectangle myInnerSmallerSquare;
    protected GoRectangle myInnerGreaterSquare;
    protected PointF Z;
    protected PointF B;
    protected PointF Q;
    protected PointF C;

    /// <summary>
    /// Initialize adds these ports in the order in, out, overflow, and CopyObject relies on the out
    /// port coming before the overflow port.
    /// </summary>
    protected RegenwassernutzungNodePort myInPort;
    protected RegenwassernutzungNodePort myOutPort;
    protected RegenwassernutzungNodePort myOutPortUeberlauf;

    protected int numPorts;

    [NonSerialized]
    private GraphicsPath myPath = new GraphicsPath();

    /// <summary>
    /// Side of the overflow port relative to the flow direction, Left by default; only Left and
    /// Right give it an alignment.
    /// </summary>
    protected PositionKind myOutPortUeberlaufPosition = PositionKind.Left;
    protected bool horizontal = true;

    /// <summary>
    /// The id is 0, so no layout data is read, and Changed never saves this node while UserFlags
    /// stays 0.
    /// </summary>
    public RegenwassernutzungNode()
    {
      this.Initialize(0, MainForm.Rm.GetString("RegenwassernutzungKurz"));
    }

    public RegenwassernutzungNode(int id)
    {
      // These fields are set again before Initialize runs, with the same values as their
      // initializers.
      myPath = new GraphicsPath();
      myOutPortUeberlaufPosition = PositionKind.Left;
      horizontal = true;

      // The label text is the Bezeichnung looked up in the inventory for this id.
      this.Initialize(id, Evdania.Kosim.Data.Inventory.Regenwassernutzung.GetBezeichnung(ref KosimProject.inventoryManager, id));
    }

    public RegenwassernutzungNode(KosimInventory.RegenwassernutzungRow row)
    {
      this.Initialize(row.id, row.Bezeichnung);
      // Slot 0 holds the outflow target and slot 1 the overflow target, the same layout that
      // InitTargetInfo builds.
      targetInfo[0].id = row.IDZiel;
      targetInfo[1].id = row.IDUeberlauf;
    }
    public static RegenwassernutzungNode Create()
    {
      return new RegenwassernutzungNode();
    }

    public static RegenwassernutzungNode Create(int id)
    {
      return new RegenwassernutzungNode(id);
    }

    public static RegenwassernutzungNode Create(KosimInventory.RegenwassernutzungRow row)
    {
      return new RegenwassernutzungNode(row);
    }

    private SizeF RectangleSize()
    {
      return new SizeF(myStdSize, myStdSize);
    }

    private SizeF InnerSmallerSquareSize()
    {
      return new SizeF(myStdSize, myStdSize);
    }

    private SizeF InnerGreaterSquareSize()
    {
      return new SizeF(myStdSize, myStdSize);
    }

    /// <summary>
    /// Center is assigned after Width and Height, so the resized square is centred on myRectangle
    /// instead of staying at its top-left corner.
    /// </summary>
    private GoRectangle InnerGreaterSquare()
    {
      PointF center = this.myRectangle.Center;
      GoRectangle innerSquare = new GoRectangle
      {
        Bounds = myRectangle.Bounds,
        Width = myStdSize,
        Height = myStdSize,
        Center = center
      };
      return innerSquare;
    }

    /// <summary>
    /// Half the standard size; with myStdSize 40 the square is 20 by 20 and sits 10 in from each
    /// side of the 40 by 40 rectangle.
    /// </summary>
    private GoRectangle InnerSmallerSquare()
    {
      PointF center = this.myRectangle.Center;
      GoRectangle innerSquare = new GoRectangle
      {
        Bounds = myRectangle.Bounds,
        Width = myStdSize / 2.0F,
        Height = myStdSize / 2.0F,
        Center = center
      };
      return innerSquare;
    }
    public void Initialize(int id, string bezeichnung)
    {
      // While this flag is true, Changed saves nothing, so the size and location changes made
      // during building are not written back.
      bInInitialize = true;

      horizontal = true;
      this.numPorts = 1;

      if (this.numPorts <= 0)
        this.numPorts = 1;

      this.pen = nachweisPen;


      this.Selectable = true;
      this.Movable = true;
      this.Resizable = false;

      // The node is square with myStdSize per side; CreateRectangle and CreateEllipse copy this
      // size, so it has to be set before they run.
      Size = RectangleSize();
      // UserFlags is the inventory id used by every row lookup and layout save in this class.
      UserFlags = id;

      myRectangle = CreateRectangle();
      myEllipse = CreateEllipse();

      // The ellipse is made the main object here; CorrectPositions later switches it to the
      // rectangle.
      MainObjekt = myEllipse;

      myLabel = CreateLabel(true, bezeichnung);

      myInPort = CreatePort(RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Zufluss);
      myOutPort = CreatePort(RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Abfluss);
      myOutPortUeberlauf = CreatePort(RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Ueberlauf);

      // Added first so that it becomes child 0, which BoundingRect reads by index.
      this.Add(myRectangle);

      this.Add(myEllipse);
      if (myLabel != null) this.Add(myLabel);
      if (myInPort != null) this.Add(myInPort);
      if (myOutPort != null) this.Add(myOutPort);
      if (myOutPortUeberlauf != null) this.Add(myOutPortUeberlauf);

      // Only a positive id has stored layout to read; otherwise the current field values are
      // applied without a lookup and without SetLabel.
      if (id > 0)
      {
        // Fills the inherited layout fields from the stored data; of the two port orientations,
        // only portOrientUe1 is used below, for the overflow side.
        KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc,
          ref nodeOrient, ref labelOrient, ref portOrientUe1, ref portOrientUe2, ref fontSize, ref labelTypeA);
        nodeDirection = (PositionKind)this.nodeOrient;
        labelPosition = (PositionKind)this.labelOrient;
        labelType = (LabelKind)this.labelTypeA;

        this.myOutPortUeberlaufPosition = (PositionKind)portOrientUe1;

        this.SetLabel();
        this.SetNodeDirection();
        this.SetPortPosition();
        this.SetLabelPosition();
        // The location is set last, after the children are placed relative to the bounds;
        // bInInitialize is still true, so the move is not saved.
        this.Location = loc;


      }
      else
      {
        this.SetNodeDirection();
        this.SetPortPosition();
        this.SetLabelPosition();
      }

      this.ToolTipText = MainForm.Rm.GetString("RegenwassernutzungLang");

      bInInitialize = false;
    }

    /// <summary>
    /// The rectangle is neither selectable nor movable, so clicks and drags act on the node as a
    /// whole.
    /// </summary>
    protected GoRectangle CreateRectangle()
    {
      GoRectangle rectangle = new GoRectangle
      {
        Size = this.Size,
        Bounds = this.Bounds,
        Selectable = false,   // only the node may be selected, not the button
        Movable = false
      };

      rectangle.Pen = null;
      return rectangle;
    }

    protected GoEllipse CreateEllipse()
    {
      // The ellipse centre is half of StdSize on both axes; for example, a StdSize of 40 puts the
      // centre at (20, 20).
      float center = StdSize / 2f;
      GoEllipse ellipse = new GoEllipse();
      ellipse.Size = new SizeF(this.Size.Width, this.Size.Height);
      ellipse.Center = new PointF(center, center);
      ellipse.Selectable = false;
      ellipse.Movable = false;
      ellipse.Pen = this.pen;

      return ellipse;
    }

    protected KosimNodeLabel CreateLabel(bool top, string name)
    {
      // Returns null when name is null, and Initialize then adds no label.
      KosimNodeLabel label = null;
      if (name != null)
      {
        label = new KosimNodeLabel();
        label.Text = name;
        label.Name = name;
        label.Selectable = false;
        if (top)
        {
          label.Alignment = GoObject.BottomCenter;
        }
        else
        {
          label.Alignment = GoObject.TopCenter;
        }
        label.Alignment = GoObject.MiddleLeft;
        label.Editable = false;
        label.Wrapping = true;
        label.Multiline = true;
        label.FontSize = 9;
      }

      return label;
    }

    /// <summary>
    /// The handle covers the full BoundingRect, the bounds of child 0.
    /// </summary>
    public override IGoHandle CreateBoundingHandle()
    {
      GoHandle handle = new GoHandle();
      handle.Bounds = this.BoundingRect;
      return handle;
    }

    /// <summary>
    /// Zufluss ports accept links only as a destination; Abfluss and Ueberlauf ports only as a
    /// source. PortType is set last, so its style wins over the one Input set.
    /// </summary>
    protected RegenwassernutzungNodePort CreatePort(RegenwassernutzungNodePort.RegenwassernutzungNodePortKind type)
    {
      RegenwassernutzungNodePort port = new RegenwassernutzungNodePort();
      if (type == RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Zufluss)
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

    protected RegenwassernutzungNodePort InPort(bool input)
    {
      RegenwassernutzungNodePort port = new RegenwassernutzungNodePort();
      port.IsValidFrom = false;
      port.IsValidTo = true;
      port.Input = true;
      return port;
    }

    /// <summary>
    /// Finds which of this node's ports FromPort is and records the new target id on the row. The
    /// Abfluss port sets IDZiel and targetInfo[0] and calls AbflussSystem.Connect. The Ueberlauf
    /// port sets IDUeberlauf and targetInfo[1]. A match on the Zufluss port changes nothing.
    /// </summary>
    public override void Connect(int id, IGoPort FromPort)
    {
      foreach (GoPort port in this.Ports)
      {
        // The cast expects every child port to be a RegenwassernutzungNodePort, as CreatePort
        // makes them.
        RegenwassernutzungNodePort myPort = (RegenwassernutzungNodePort)port;
        if (myPort.Equals(FromPort))
        {

          KosimInventory.RegenwassernutzungRow myRow = Evdania.Kosim.Data.Inventory.Regenwassernutzung.Get(
            ref KosimProject.inventoryManager, this.UserFlags);
          if (myPort.PortType == RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Abfluss)
          {
            myRow.IDZiel = id;
            targetInfo[0].id = id;
            Evdania.Kosim.Data.Inventory.AbflussSystem.Connect(this.UserFlags, id);
          }
          else if (myPort.PortType == RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Ueberlauf)
          {
            myRow.IDUeberlauf = id;
            targetInfo[1].id = id;
          }



        }
      }
    }

    /// <summary>
    /// Ablauf maps to the outflow port and Ueberlauf to the overflow port; every other kind,
    /// Beckenueberlauf and Klaerueberlauf included, maps to the inflow port.
    /// </summary>
    public override void Connect(PortKind typePort, ref IGoPort port)
    {

      switch ((PortKind)typePort)
      {
        case PortKind.Ablauf:
          port = myOutPort;
          break;
        case PortKind.Ueberlauf:
          port = myOutPortUeberlauf;
          break;
        case PortKind.Zulauf:
        case PortKind.Beckenueberlauf:
        case PortKind.Klaerueberlauf:
        default:
          port = myInPort;
          break;
      }

    }

    /// <summary>
    /// Clears the row field for the port a link left from: Abfluss resets IDZiel to 0 and calls
    /// AbflussSystem.Disconnect, and Ueberlauf resets IDUeberlauf. Nothing happens when no row is
    /// found, and targetInfo is not touched.
    /// </summary>
    public override void ClearTargetInfo(ref IGoPort FromPort)
    {
      KosimInventory.RegenwassernutzungRow myRow = Evdania.Kosim.Data.Inventory.Regenwassernutzung.Get(
        ref KosimProject.inventoryManager, this.UserFlags);
      if (myRow != null)
      {
        RegenwassernutzungNodePort port = FromPort as RegenwassernutzungNodePort;
        if (port.PortType == RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Abfluss)
        {
          if (myRow != null)
          {
            myRow.IDZiel = 0;
            Evdania.Kosim.Data.Inventory.AbflussSystem.Disconnect(this.UserFlags);
          }
        }
        else if (port.PortType == RegenwassernutzungNodePort.RegenwassernutzungNodePortKind.Ueberlauf)
        {
          myRow.IDUeberlauf = 0;
        }
      }
    }

    /// <summary>
    /// Two slots, 0 for the Ablauf target and 1 for the Ueberlauf target, both starting at id 0,
    /// the same value ClearTargetInfo writes on disconnect.
    /// </summary>
    public override void InitTargetInfo()
    {
      sizeTargetInfo = 2;
      targetInfo = new TargetInfo[sizeTargetInfo];
      targetInfo[0] = new TargetInfo();
      targetInfo[0].id = 0;
      targetInfo[0].portType = Evdania.Kosim.Data.Inventory.PortKind.Ablauf;
      targetInfo[1] = new TargetInfo();
      targetInfo[1].id = 0;
      targetInfo[1].portType = Evdania.Kosim.Data.Inventory.PortKind.Ueberlauf;
    }

    /// <summary>
    /// Refreshes the caller's array from the row, Ablauf from IDZiel and Ueberlauf from
    /// IDUeberlauf, and writes a Zulauf entry with id 0 at index 2, so the array passed in needs at
    /// least three slots.
    /// </summary>
    public override void GetTargetInfo(ref TargetInfo[] targetInfo)
    {
      KosimInventory.RegenwassernutzungRow myRow = Evdania.Kosim.Data.Inventory.Regenwassernutzung.Get(
        ref KosimProject.inventoryManager, this.UserFlags);
      targetInfo[0].id = myRow.IDZiel;
      targetInfo[0].portType = Evdania.Kosim.Data.Inventory.PortKind.Ablauf;
      targetInfo[1].id = myRow.IDUeberlauf;
      targetInfo[1].portType = Evdania.Kosim.Data.Inventory.PortKind.Ueberlauf;
      targetInfo[2].id = 0;
      targetInfo[2].portType = Evdania.Kosim.Data.Inventory.PortKind.Zulauf;
    }

    /// <summary>
    /// Any side other than Left checks the right menu entry.
    /// </summary>
    protected override void SetCheckUeberlauf()
    {
      menuUeberlaufLeft.Checked = false;
      menuUeberlaufRight.Checked = false;
      if (myOutPortUeberlaufPosition == PositionKind.Left)
      {
        menuUeberlaufLeft.Checked = true;
      }
      else
      {
        menuUeberlaufRight.Checked = true;
      }
    }

    /// <summary>
    /// Moves the overflow port, saves the whole layout with the new side, and refreshes the views
    /// of the menu's document when a view is found.
    /// </summary>
    protected override void SetUeberlaufLeftMenuItem_Click(object sender, EventArgs e)
    {
      this.myOutPortUeberlaufPosition = PositionKind.Left;
      this.SetPortPosition();
      // redraw

      GoView view = GoContextMenu.FindView(sender as MenuItem);
      // The 0 goes into the slot that GetElevationData reads back into portOrientUe2.
      KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location,
        (int)nodeDirection, (int)labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)labelType);

      if (view != null)
      {
        view.Document.UpdateViews();
      }
    }

    /// <summary>
    /// Works like the left handler but sets Right; here the save comes before the view lookup,
    /// which gives the same result.
    /// </summary>
    protected override void SetUeberlaufRightMenuItem_Click(object sender, EventArgs e)
    {
      this.myOutPortUeberlaufPosition = PositionKind.Right;
      this.SetPortPosition();
      KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, UserFlags, Location,
        (int)nodeDirection, (int)labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)labelType);
      // redraw
      GoView view = GoContextMenu.FindView(sender as MenuItem);
      if (view != null)
      {
        view.Document.UpdateViews();
      }
    }

    public override void Changed(int subhint, int oldInt, object oldVal,
      RectangleF oldRect, int newInt, object newVal, RectangleF newRect)
    {
      base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
      // Saves the layout after a bounds change, for example a drag; this is skipped during
      // Initialize and for nodes whose UserFlags is 0.
      if (subhint == GoObject.ChangedBounds && !bInInitialize)
      {
        if (KosimProject.inventoryManager != null && this.UserFlags != 0)
        {
          KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager,
            this.UserFlags, Location, (int)nodeDirection, (int)labelPosition, (int)myOutPortUeberlaufPosition, 0, myLabel.FontSize, (int)labelType);
        }
      }
    }
    public override GoObject CopyObject(GoCopyDictionary env)
    {
      RegenwassernutzungNode node = (RegenwassernutzungNode)base.CopyObject(env);

      // The copy gets a new Kosimdaten row, so its inventory id differs from the source's.
      int newKnoten = Evdania.Kosim.Data.Inventory.Regenwassernutzung.Create(
          ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
      node.UserFlags = newKnoten;

      int port = 0;
      // Points the copy's fields at its own children. Ports are told apart by Input; the first
      // non-input port becomes the outflow port and the second the overflow port, matching the
      // order Initialize added them.
      foreach (GoObject obj in node)
      { // inside of the new node...
        if (obj is KosimNodeLabel)
        {
          KosimNodeLabel newLabel = (KosimNodeLabel)obj;
          node.myLabel = newLabel;
        }

        else if (obj is RegenwassernutzungNodePort)
        { // inside of the new NodeShape...
          RegenwassernutzungNodePort newPort = obj as RegenwassernutzungNodePort;
          if (newPort.Input) // input port?
          {
            node.myInPort = newPort;
          }
          else
          {
            if (port == 0)
            {
              node.myOutPort = newPort;
              port++;
            }
            else
            {
              node.myOutPortUeberlauf = newPort;
              port++;
            }
          }
        }

        else if (obj is GoRectangle)
        {
          GoRectangle rec = (GoRectangle)obj;
          node.myRectangle = rec;
        }

        else if (obj is GoEllipse)
        {
          GoEllipse md = (GoEllipse)obj;
          node.myEllipse = md;
        }
      }

      // Reads data for the new row into the copy's fields and applies those values to the copy.
      KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, newKnoten, ref node.loc,
          ref node.nodeOrient, ref node.labelOrient, ref node.portOrientUe1, ref node.portOrientUe2, ref node.fontSize, ref node.labelTypeA);
      // Label text and position are refreshed from the new row, so SetLabel reads the Bezeichnung
      // of the new row, not the source's.
      node.nodeDirection = (PositionKind)node.nodeOrient;
      node.labelPosition = (PositionKind)node.labelOrient;
      node.labelType = (LabelKind)node.labelTypeA;
      node.SetLabel();
      node.SetLabelPosition();
      return node;
    }

    public override void CorrectPositions()
    {
      // correction of "HauptObjekt" (MainObjekt)
      if (MainObjekt != myRectangle)
        MainObjekt = myRectangle;
    }
    public override void SetLabel()
    {
      string labelString;
      KosimInventory.RegenwassernutzungRow myRow = Evdania.Kosim.Data.Inventory.Regenwassernutzung.Get(
        ref KosimProject.inventoryManager, this.UserFlags);

      // FullLabel shows the name plus Vnutz and Vret lines with up to three decimals; for example,
      // a Nutzungsvolumen of 2.5 prints as 2.5 and 1.23456 as 1.235. MinLabel shows only the name,
      // and any other type gives empty text.
      if (labelType == LabelKind.FullLabel)
      {
        labelString = System.String.Format(" {0} \n {3} [m³]={1:0.###} \n {4} [m³]={2:0.###} \n",
          myRow.Bezeichnung, myRow.Nutzungsvolumen, myRow.Retentionsvolumen, MainForm.Rm.GetString("Vnutz"), MainForm.Rm.GetString("Vret"));
      }
      else if (labelType == LabelKind.MinLabel)
      {
        labelString = System.String.Format(" {0} \n", myRow.Bezeichnung);
      }
      else
      {
        labelString = "";
      }
      // The name is set to the Bezeichnung even when the text is empty.
      this.myLabel.Name = myRow.Bezeichnung;  // immer die Bezeichnung im Namen
      this.myLabel.Text = labelString;
    }
    public override void SetNodeDirection()
    {
      // A direction change just places the ports and the label again from the current
      // nodeDirection and labelPosition.
      SetPortPosition();
      SetLabelPosition();
    }

    private void SetPortPosition()
    {
      // A temporary rectangle with the node's bounds serves only as the reference for the spots.
      GoRectangle boundaryRect = new GoRectangle();
      boundaryRect.Bounds = this.BoundingRect;

      // Each direction puts the inflow and outflow ports on opposite sides, with the port centre
      // on the midpoint of a side; Top, for example, puts the inflow at bottom centre and the
      // outflow at top centre. Any other value leaves both ports where they were.
      switch (this.nodeDirection)
      {
        case PositionKind.Top:
          myInPort.SetSpotLocation(GoObject.MiddleCenter, boundaryRect, GoObject.BottomCenter);
          myOutPort.SetSpotLocation(GoObject.MiddleCenter, boundaryRect, GoObject.TopCenter);
          break;
        case PositionKind.Right:
          myInPort.SetSpotLocation(GoObject.MiddleCenter, boundaryRect, GoObject.MiddleRight);
          myOutPort.SetSpotLocation(GoObject.MiddleCenter, boundaryRect, GoObject.MiddleLeft);
          break;
        case PositionKind.Bottom:
          myInPort.SetSpotLocation(GoObject.MiddleCenter, boundaryRect, GoObject.MiddleLeft);
          myOutPort.SetSpotLocation(GoObject.MiddleCenter, boundaryRect, GoObject.MiddleRight);
          break;
        case PositionKind.Left:
          myInPort.SetSpotLocation(GoObject.MiddleCenter, boundaryRect, GoObject.TopCenter);
          myOutPort.SetSpotLocation(GoObject.MiddleCenter, boundaryRect, GoObject.BottomCenter);
          break;
      }
      SetPortPositionUeberlauf();
    }

    private void SetPortPositionUeberlauf()
    {
      GoRectangle boundaryRect = new GoRectangle();
      boundaryRect.Bounds = this.BoundingRect;

      // For example, nodeDirection Top gives MiddleLeft with side Left and MiddleRight with side
      // Right; if no case matches, alignment stays 0 and is passed on unchanged.
      int alignment = 0;
      if (this.myOutPortUeberlaufPosition == PositionKind.Left)
      {
        switch (this.nodeDirection)
        {
          case PositionKind.Top:
            alignment = GoObject.MiddleLeft;
            break;
          case PositionKind.Right:
            alignment = GoObject.BottomCenter;
            break;
          case PositionKind.Bottom:
            alignment = GoObject.TopCenter;
            break;
          case PositionKind.Left:
            alignment = GoObject.MiddleRight;
            break;
        }
      }
      else if (this.myOutPortUeberlaufPosition == PositionKind.Right)
      {
        switch (this.nodeDirection)
        {
          case PositionKind.Top:
            alignment = GoObject.MiddleRight;
            break;
          case PositionKind.Right:
            alignment = GoObject.TopCenter;
            break;
          case PositionKind.Bottom:
            alignment = GoObject.BottomCenter;
            break;
          case PositionKind.Left:
            alignment = GoObject.MiddleLeft;
            break;
        }
      }
      this.myOutPortUeberlauf.SetSpotLocation(GoObject.MiddleCenter, boundaryRect, alignment);
    }

    public override void SetLabelPosition()
    {

      GoRectangle boundaryRect = new GoRectangle();
      boundaryRect.Bounds = this.BoundingRect;

      // Places the label just outside the bounds on the chosen side: Top and Bottom line up its
      // left edge with the node's left edge, and Left and Right centre it vertically. Any other
      // value leaves the label unmoved.
      switch (this.labelPosition)
      {
        case PositionKind.Top:
          myLabel.SetSpotLocation(GoObject.BottomLeft, boundaryRect, GoObject.TopLeft);
          break;
        case PositionKind.Left:
          myLabel.SetSpotLocation(GoObject.MiddleRight, boundaryRect, GoObject.MiddleLeft);
          break;
        case PositionKind.Right:
          myLabel.SetSpotLocation(GoObject.MiddleLeft, boundaryRect, GoObject.MiddleRight);
          break;
        case PositionKind.Bottom:
          myLabel.SetSpotLocation(GoObject.TopLeft, boundaryRect, GoObject.BottomLeft);
          break;
      }
    }

    public override void ChangeView()
    {
      // Refreshes selectability and gives the ellipse the pen for the current view.
      ChangeViewSelectable();
      myEllipse.Pen = ChangeViewPen();
    }

    public override void Paint(Graphics g, GoView view)
    {
      base.Paint(g, view);
    }

    private GraphicsPath GetPath(SizeF offset)
    {
      GraphicsPath path = myPath;

      return path;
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
      get { return myRectangle; }
    }

    public RectangleF BoundingRect
    {
      // Reads child 0, which Initialize makes myRectangle; the cast fails if any other object
      // takes that slot.
      get { return ((GoRectangle)this[0]).Bounds; }
    }
  }
}

/*
 * Draws one area item as a Northwoods Go group node and keeps its link target in the inventory
 * data. The group holds an invisible rectangle that fixes the bounds, a triangle that points in
 * nodeDirection, a text label, and an in port and an out port. Initialize builds these children
 * and, for an id above zero, loads location, orientation and label type through GetElevationData
 * before laying out label, triangle, ports and label position. UserFlags holds the inventory id,
 * and every Flaeche.Get lookup here uses it as the key. Connecting, clearing or reading a target
 * writes or reads FlaecheRow.IDZiel and, for connect and clear, AbflussSystem as well.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;                 // Datenhaltung

namespace Evdania.Kosim.View
{
  /// <summary>Einzelflaeche</summary>
  [Serializable()]
  public class FlaecheNode : KosimNode
  {

    // private functions and variables /////////////////////////////////////////////////////////////

    [NonSerialized()]
    GraphicsPath myPath;            // Pfad fuer grafische Darstellung Zuordnung Schacht

    public FlaecheNodeInfo nodeInfo;            // Flaecheninformationen


    /// <summary>
    /// Added to the group first, so it is child index 0, which BoundingRect reads; its bounds are
    /// the reference area for the triangle, port and label layout.
    /// </summary>
    protected GoRectangle myRectangle;
    /// <summary>
    /// The visible shape; SetNodeDirection sets its vertices and ChangeView swaps its pen.
    /// </summary>
    protected GoTriangle myTriangle;
    /// <summary>
    /// Built with CreatePort(true), so links may end here but not start here; CreatePort(false)
    /// gives the out port the reverse rule.
    /// </summary>
    protected FlaecheNodePort myInPort;            // Input Port
    protected FlaecheNodePort myOutPort;           // Output Port
    protected int numPorts;

    protected bool horizontal = true;

    /// <summary>Konstruktor</summary>
    public FlaecheNode()
    {
      // Id 0 makes Initialize skip the inventory lookup and SetLabel, so the label keeps the
      // resource text passed here.
      Initialize(0, MainForm.Rm.GetString("Flaeche"));
    }

    /// <summary>Konstruktor für spezifische id</summary>
    public FlaecheNode(int id)
    {
      horizontal = true;
      Initialize(id, Flaeche.GetBezeichnung(ref KosimProject.inventoryManager, id));
    }

    /// <summary>Konstruktor für spezifische Datenbankeinträge</summary>
    public FlaecheNode(KosimInventory.FlaecheRow row)
    {
      // A stored row with id above zero has its location and orientation loaded from the inventory
      // in Initialize; afterwards slot 0 of the target info takes the stored target id.
      Initialize(row.id, row.Bezeichnung);
      targetInfo[0].id = row.IDZiel;
    }


    // public functions ////////////////////////////////////////////////////////////////////////////

    /// <summary></summary>
    public static FlaecheNode Create()
    {
      // The three Create overloads only forward to the matching constructor.
      FlaecheNode FlaecheNode = new FlaecheNode();
      return FlaecheNode;
    }

    /// <summary></summary>
    public static FlaecheNode Create(int id)
    {
      FlaecheNode FlaecheNode = new FlaecheNode(id);
      return FlaecheNode;
    }

    /// <summary></summary>
    public static FlaecheNode Create(KosimInventory.FlaecheRow row)
    {
      FlaecheNode FlaecheNode = new FlaecheNode(row);
      return FlaecheNode;
    }

    /// <summary></summary>
    public void Initialize(int id, string bezeichnung)
    {
      // The flag stays true until the last statement of this method and is cleared there.
      bInInitialize = true;

      horizontal = true;
      numPorts = 1;

      if (numPorts <= 0)
      {
        numPorts = 1;
      }

      this.pen = KosimNode.nachweisPen;

      // GO-Eigenschaften des FlaecheNode-Objekts
      this.Selectable = true;
      this.Movable = true;
      this.Resizable = false;

      // Node side is myStdSize times 1.5; with a myStdSize of 20 the node is 30 by 30.
      this.faktorSize = 1.5f;

      this.Size = new SizeF(KosimNode.myStdSize * faktorSize, KosimNode.myStdSize * faktorSize);
      // Set before any child is built, because SetLabel reads the inventory row through this id.
      this.UserFlags = id;            // ACHTUNG !!! die Flaechennummer merken (muss vor CreateLabel stehen !!!)

      // GoObjects erstellen 
      myRectangle = CreateRectangle();
      myTriangle = CreateTriangle();
      // CreateLabel returns null only for a null name, for example a missing resource string; the
      // null checks below then skip adding it.
      myLabel = CreateLabel(true, bezeichnung);
      myInPort = CreatePort(true);            // Input Port
      myOutPort = CreatePort(false);            // Output Port

      // fuege das neue Objekte in die Liste von Go-Objekte hinzu
      this.Add(myRectangle);
      this.Add(myTriangle);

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


      // Only an existing inventory record (id above zero) has stored layout data; the integers
      // read back are cast to PositionKind and LabelKind.
      if (id > 0)
      {
        //  Daten des FlaecheNodes aus der Infrastruktur holen      
        KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, ref fontSize, ref labelTypeA);
        nodeDirection = (PositionKind)nodeOrient;
        labelPosition = (PositionKind)labelOrient;
        labelType = (LabelKind)labelTypeA;        

        SetLabel();
        SetNodeDirection();
        SetPortPosition();
        SetLabelPosition();
        // The location is applied last, after triangle, ports and label have been laid out against
        // the current bounds.
        this.Location = loc;
      }
      else
      {
        // Without stored data the inherited default direction and label position are used, and the
        // label text stays as passed in.
        SetNodeDirection();
        SetPortPosition();
        SetLabelPosition();
      }

      this.ToolTipText = MainForm.Rm.GetString("Flaeche");

      bInInitialize = false;
    }                  // end Init

    /// <summary></summary>
    protected GoRectangle CreateRectangle()
    {
      GoRectangle goRectangle = new GoRectangle();

      // The rectangle copies the node size and then its bounds, so at creation it covers exactly
      // the group's area.
      goRectangle.Size = this.Size;
      goRectangle.Bounds = this.Bounds;
      goRectangle.Selectable = false;            // dieses Go-Object ist nicht auswaehlbar
      goRectangle.Movable = false;               // dieses Go-Object ist nicht verschiebbar
      goRectangle.Pen = null;                    // Zeichenstift - Darstellung wird ueber das Dreieck gesteuert

      return goRectangle;
    }


    /// <summary></summary>
    protected GoTriangle CreateTriangle()
    {
      GoTriangle goTriangle = new GoTriangle();

      goTriangle.Size = this.Size;
      goTriangle.Selectable = false;                // dieses Go-Object ist nicht auswaehlbar
      goTriangle.Movable = false;               // dieses Go-Object ist nicht verschiebbar
      // Takes the pen set in Initialize before this call.
      goTriangle.Pen = pen;                 // Zeichenstift 

      return goTriangle;
    }                 // end CreateTriangle


    /// <summary></summary>
    protected KosimNodeLabel CreateLabel(bool top, string name)
    {
      // Stays null when no name is given, and the caller then leaves the label out.
      KosimNodeLabel goText = null;

      if (name != null)
      {
        goText = new KosimNodeLabel();
        goText.Text = name;
       
        goText.Selectable = false;                // dieses Go-Object ist nicht auswaehlbar
        if (top)
        {
          goText.Alignment = Northwoods.Go.GoObject.MiddleBottom;
        }
        else
        {
          goText.Alignment = Northwoods.Go.GoObject.MiddleTop;
        }

        goText.Alignment = Northwoods.Go.GoObject.MiddleLeft;     // Text linksbündig positionieren
       
        goText.Editable = false;
        goText.Wrapping = true;
        goText.Multiline = true;            
        
        goText.FontSize = 9.0f;
      }

      return goText;
    }                  // end CreateLabel


    /// <summary></summary>
    public override IGoHandle CreateBoundingHandle()
    {
      Northwoods.Go.GoHandle Handle = new GoHandle();

      Handle.Bounds = BoundingRect;
      // Same side length as the node, truncated to whole units; 20 times 1.5 gives a 30 by 30
      // handle.
      Handle.Size = new SizeF((int)(KosimNode.myStdSize * faktorSize), (int)(KosimNode.myStdSize * faktorSize));

      return Handle;
    }                      // end CreateBounding


    /// <summary>Funktion zum erstellen der Ports</summary>
    protected FlaecheNodePort CreatePort(bool input)
    {
      // Input true gives IsValidTo true and IsValidFrom false, so a link runs from one node's out
      // port to another node's in port.
      FlaecheNodePort Port = new FlaecheNodePort();
      Port.IsValidFrom = !input;
      Port.IsValidTo = input;
      Port.Input = input;

      return Port;
    }                  // end CreatePort 


    /// <summary>Funktion zum erstellen der Ports</summary>
    protected FlaecheNodePort InPort(bool input)
    {
      FlaecheNodePort FlaecheInPort = new FlaecheNodePort();
      FlaecheInPort.IsValidFrom = false; ;
      FlaecheInPort.IsValidTo = true;
      FlaecheInPort.Input = true;

      return FlaecheInPort;
    }                  // end PortIn 



    /// <summary>
    /// Scans this node's ports for FromPort; on a match the target id goes to IDZiel in the row, to
    /// targetInfo slot 0 and to AbflussSystem. Every child port must be a FlaecheNodePort, or the
    /// cast below throws.
    /// </summary>
    public override void Connect(int id, IGoPort FromPort)
    {
      // Eindeutigkeit des Ports ueberpruefen
      foreach (var element in this.Ports)
      {
        FlaecheNodePort port = (FlaecheNodePort)element;

        if (port.Equals(FromPort))
        {
          //  Abfluss in der Infrastruktur holen      
          KosimInventory.FlaecheRow row = Flaeche.Get(ref KosimProject.inventoryManager, UserFlags);

          // Informationen an FlaecheNode uebergeben
          row.IDZiel = id;
          this.targetInfo[0].id = id;
          AbflussSystem.Connect(UserFlags, id);
        }
      }
    }                 // end Connect



    /// <summary>
    /// Hands back the out port for Ablauf and the in port for Zulauf; any other kind leaves the
    /// caller's port unchanged.
    /// </summary>
    public override void Connect(PortKind typePort, ref IGoPort port)
    {
      switch (typePort)
      {
        case (PortKind.Ablauf):
          port = myOutPort;
          break;

        case (PortKind.Zulauf):
          port = myInPort;
          break;
      }
    }                      // end Connect


    /// <summary>
    /// Resets the stored target to 0 and disconnects the id in AbflussSystem, but only when the
    /// inventory row exists; otherwise nothing changes.
    /// </summary>
    public override void ClearTargetInfo(ref IGoPort FromPort)
    {
      //  Abfluss in der Infrastruktur holen      
      KosimInventory.FlaecheRow row = Flaeche.Get(ref KosimProject.inventoryManager, this.UserFlags);

      if (row != null)
      {
        // Informationen an FlaecheNode uebergeben
        row.IDZiel = 0;
        AbflussSystem.Disconnect(UserFlags);
      }
    }             // end ClearTargetInfo


    /// <summary>
    /// Fills the caller's array: slot 0 gets the stored target as an Ablauf connection and every
    /// further slot gets id 0. The array needs at least one element.
    /// </summary>
    public override void GetTargetInfo(ref TargetInfo[] targetInfo)
    {
      //  Abfluss in der Infrastruktur holen      
      KosimInventory.FlaecheRow row = Flaeche.Get(ref KosimProject.inventoryManager, this.UserFlags);

      // Informationen ins FlaecheNode schreiben
      targetInfo[0].id = row.IDZiel;
      targetInfo[0].portType = PortKind.Ablauf;

      for (Int32 i = 1; i < targetInfo.Length; i++)
      {
        targetInfo[i].id = 0;
      }
    }             // end GetTargetInfo


    /// <summary></summary>
    public override GoObject CopyObject(GoCopyDictionary env)
    {
      // The copy gets a new inventory record, so it never shares a row or id with the source node.
      FlaecheNode newSchachtNode = (FlaecheNode)base.CopyObject(env);

      Int32 id = Flaeche.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten, 0);
      newSchachtNode.UserFlags = id;

      // Felder im GO-Objekt kopieren
      foreach (GoObject obj in newSchachtNode)
      {

        if (obj is KosimNodeLabel)
        {
          KosimNodeLabel myLabel = (KosimNodeLabel)obj;
          newSchachtNode.myLabel = myLabel;            // Beschriftung der Flaeche
        }
        else if (obj is FlaecheNodePort)
        {
          FlaecheNodePort port = (FlaecheNodePort)obj;

          // The Input flag set in CreatePort tells the two ports apart.
          if (port.Input == true)
          {
            newSchachtNode.myInPort = port;            // InPort der Flaeche
          }
          else
          {
            newSchachtNode.myOutPort = port;            // OutPort der Flaeche
          }
        }
        else if (obj is GoRectangle)
        {
          GoRectangle goRectangle = (GoRectangle)obj;
          newSchachtNode.myRectangle = goRectangle;          
        }
        else if (obj is GoTriangle)
        {
          GoTriangle goTriangle = (GoTriangle)obj;     
          newSchachtNode.myTriangle = goTriangle;         
        }
      }

      //  Daten des FlaecheNodes aus der Infrastruktur holen      
      KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref newSchachtNode.loc, ref newSchachtNode.nodeOrient, ref newSchachtNode.labelOrient, ref newSchachtNode.portOrientUe1, ref newSchachtNode.portOrientUe2, ref newSchachtNode.fontSize, ref newSchachtNode.labelTypeA);
      newSchachtNode.nodeDirection = (PositionKind)newSchachtNode.nodeOrient;
      newSchachtNode.labelPosition = (PositionKind)newSchachtNode.labelOrient;
      newSchachtNode.labelType = (LabelKind)newSchachtNode.labelTypeA;
      
      // Informationen an den neuen FlaecheNode uebergeben  
      newSchachtNode.nodeDirection = this.nodeDirection;      
      newSchachtNode.labelType = this.labelType;         
      newSchachtNode.labelPosition = this.labelPosition;
      // SetLabel reads the new record through the new UserFlags, so the label shows that record's
      // Bezeichnung.
      newSchachtNode.SetLabel();
      newSchachtNode.SetNodeDirection();

      newSchachtNode.SetLabelPosition();
      
      return newSchachtNode;
    }              // end CopyObject


    /// <summary></summary>
    public override void SetLabel()
    {
      string str;
      KosimInventory.FlaecheRow flaechenRow = Flaeche.Get(ref KosimProject.inventoryManager, this.UserFlags);

      // With unit text u, name A1 and area 2.5, FullLabel gives " A1\nA [u]=2.5 \n"; the 0.0#
      // format shows 2 as 2.0 and 1.234 as 1.23.
      if (labelType == LabelKind.FullLabel)
      {
        string meassure;

        // Any unit type other than ha or qkm is shown as qm.
        switch ((TypEinheitFlaecheKind)flaechenRow.TypFlaeche)
        {
          case TypEinheitFlaecheKind.ha:
            {
              meassure = MainForm.Rm.GetString("ha");
              break;
            }
              
          case TypEinheitFlaecheKind.qkm:
            {
              meassure = meassure = MainForm.Rm.GetString("qkm");
              break;
            }
            
          default:
            {
              meassure = MainForm.Rm.GetString("qm");
              break;
            }
        }

        str = string.Format(" {0}\nA [{1}]={2:0.0#} \n", flaechenRow.Bezeichnung, meassure, flaechenRow.Flaeche);
      }              

      else if (labelType == LabelKind.MinLabel)
      {
        str = string.Format(" {0} \n", flaechenRow.Bezeichnung);
      }
     
      else
      {
        // Any other label kind clears the text.
        str = "";
      }

      myLabel.Text = str;
    }                   // end SetLabel


    /// <summary></summary>
    public override void SetNodeDirection()
    {

      // Vertices start from the rectangle's top-left corner with side s = myStdSize times
      // faktorSize; for Bottom with corner (0,0) and s = 30 the points are (0,30), (30,30) and
      // (15,0), so the tip points up.
      RectangleF bounds = BoundingRect;
      PointF loc = bounds.Location;

      // Right puts the tip at the left middle, Top at the right middle and Left at the bottom
      // middle; an unknown direction leaves the triangle unchanged.
      switch (nodeDirection)
      {
        case PositionKind.Bottom:
          myTriangle.A = new PointF(loc.X,                loc.Y + KosimNode.myStdSize * faktorSize);
          myTriangle.B = new PointF(loc.X + KosimNode.myStdSize * faktorSize, loc.Y + KosimNode.myStdSize * faktorSize);
          myTriangle.C = new PointF(loc.X + KosimNode.myStdSize * faktorSize / 2,        loc.Y);
          break;

        case PositionKind.Right:
          myTriangle.A = new PointF(loc.X,                loc.Y + KosimNode.myStdSize * faktorSize / 2);
          myTriangle.B = new PointF(loc.X + KosimNode.myStdSize * faktorSize, loc.Y + KosimNode.myStdSize * faktorSize);
          myTriangle.C = new PointF(loc.X + KosimNode.myStdSize * faktorSize,        loc.Y);
          break;

        case PositionKind.Top:
          myTriangle.A = new PointF(loc.X,                loc.Y);
          myTriangle.B = new PointF(loc.X + KosimNode.myStdSize * faktorSize, loc.Y + KosimNode.myStdSize * faktorSize / 2);
          myTriangle.C = new PointF(loc.X,                loc.Y + KosimNode.myStdSize * faktorSize);
          break;

        case PositionKind.Left:
          myTriangle.A = new PointF(loc.X,                loc.Y);
          myTriangle.B = new PointF(loc.X + KosimNode.myStdSize * faktorSize, loc.Y);
          myTriangle.C = new PointF(loc.X + KosimNode.myStdSize * faktorSize / 2,        loc.Y + KosimNode.myStdSize * faktorSize);
          break;
      }

      // The ports are moved every time, so they follow the new direction.
      SetPortPosition();
    }                    // end Rotate


    /// <summary></summary>
    private void SetPortPosition()
    {
      // A temporary rectangle with the node bounds acts as the reference for SetSpotLocation; each
      // port's center goes to the named spot on it.
      GoRectangle r = new GoRectangle();
      r.Bounds = this.BoundingRect;

      // In each case the out port sits at the triangle's tip and the in port on the opposite side,
      // for example Bottom with the tip at the top has the out port at MiddleTop.
      switch (this.nodeDirection)
      {
        case PositionKind.Bottom:
          myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleBottom);
          myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleTop);
          break;

        case PositionKind.Right:
          myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleRight);
          myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleLeft);
          break;

        case PositionKind.Top:
          myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleLeft);
          myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleRight);
          break;

        case PositionKind.Left:
          myInPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleTop);
          myOutPort.SetSpotLocation(GoObject.Middle, r, GoObject.MiddleBottom);
          break;
      }
    }             // end SetPortPosition


    /// <summary></summary>
    public override void SetLabelPosition()
    {
      // Each case attaches the facing side of the label to the matching side of the node; Top puts
      // the label's bottom-left at the node's top-left, so the label sits above it, left aligned.
      GoRectangle r = new GoRectangle();
      r.Bounds = this.BoundingRect;

      switch (this.labelPosition)
      {
        case PositionKind.Top:
          myLabel.SetSpotLocation(Northwoods.Go.GoObject.BottomLeft, r, Northwoods.Go.GoObject.TopLeft);
          break;

        case PositionKind.Left:
          myLabel.SetSpotLocation(Northwoods.Go.GoObject.MiddleRight, r, Northwoods.Go.GoObject.MiddleLeft);
          break;

        case PositionKind.Right:
          myLabel.SetSpotLocation(Northwoods.Go.GoObject.MiddleLeft, r, Northwoods.Go.GoObject.MiddleRight);
          break;

        case PositionKind.Bottom:
          myLabel.SetSpotLocation(Northwoods.Go.GoObject.TopLeft, r, Northwoods.Go.GoObject.BottomLeft);
          break;
      }
    }                  // end SetLabelPosition


    /// <summary></summary>
    public override void ChangeView()
    {
      ChangeViewSelectable();           // Auswahl einschalten
      // The triangle is the only outlined child, so only its pen shows the view state.
      myTriangle.Pen = ChangeViewPen();
    }                     // end ChangeView


    #region Paint Methoden

    // Methode zum zeichnen eines FlaecheNodes 
    public override void Paint(Graphics g, GoView view)
    {
      // No extra drawing; the children draw themselves through the base group.
      base.Paint(g, view);
    }                   // end Paint


    // Methode zur Erstellung und Rueckgabe des Pfades fuer die Darstellung des
    // Einzeflächenknoten in der Schachtnetzübersicht
    private GraphicsPath GetPath(SizeF offset)
    {
      // The path is built once from the bounds and cached; the offset argument is not used. myPath
      // is not serialized, so it is null after loading and is rebuilt here on first use.
      if (myPath == null)
      {
        myPath = new GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);

        RectangleF bounds = this.BoundingRect;
        myPath.AddRectangle(bounds);
        myPath.CloseAllFigures();

      }
      return myPath;
    }                  // end GetPath


    // Methode zum zuruecksetzen des Pfades
    private void ResetPath()
    {
      // Disposes the cached path and clears it, so the next GetPath rebuilds it from the current
      // bounds.
      if (myPath != null)
      {
        myPath.Dispose();
        myPath = null;
      }
    }                  // end ResetPath

    #endregion Paint Methoden


    public FlaecheNodeInfo NodeInfo
    {
      get
      {
        return this.nodeInfo;
      }
    }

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
        // Child 0 is the rectangle added first in Initialize; if another child were added first,
        // this cast would throw.
        GoRectangle b    = (GoRectangle)this[0];
        RectangleF bound = b.Bounds;

        return bound;
      }
    }             // end Get BoundingRect
  }               // end class FlaecheNode
}                     // end namespace

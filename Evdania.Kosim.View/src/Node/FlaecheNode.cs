/*
 * Shows one inventory record of kind Flaeche as a diagram node made of a background rectangle, a
 * triangle, a text label and one input and one output port. The record's id is kept in UserFlags,
 * and Initialize builds and adds the parts in a fixed order, because BoundingRect reads child 0 as
 * the rectangle. Every layout method places its parts relative to that rectangle. For a positive
 * id, Initialize first loads the stored position, orientation, font size and label kind from the
 * inventory. Linking the output port writes the target id into the record's IDZiel and passes the
 * pair to AbflussSystem, and clearing sets IDZiel back to 0. Copying creates a new inventory
 * record for the copy and points its part fields at the copy's own children.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Northwoods.Go;
using System.Drawing;

using Evdania.Kosim.Data.Inventory;



namespace Evdania.Kosim
{
    namespace View
    {
        namespace Node
        {

            
                
            [Serializable()]
            public class FlaecheNode : KosimNode
            {
                                //Variable

                [NonSerialized]
                private System.Drawing.Drawing2D.GraphicsPath myPath;
                /// <summary>
                /// Background rectangle, added as the first child, so BoundingRect (this[0])
                /// returns its bounds and every layout step measures from it.
                /// </summary>
                protected GoRectangle myRectangle;
                /// <summary>
                /// Visible shape of the node. SetNodeDirection recomputes its three corners, and it
                /// is kept as MainObjekt.
                /// </summary>
                protected GoTriangle myTriangle;

                /// <summary>
                /// The in port only accepts link ends and the out port only starts links.
                /// CopyObject tells the two apart by their Input flag.
                /// </summary>
                protected FlaecheNodePort myInPort;
                protected FlaecheNodePort myOutPort;


                protected int numPorts;

                protected bool horizontal = true;


                //Konstruktoren

                public FlaecheNode()
                {
                    // Id 0 skips loading layout from the inventory, and the label shows the
                    // localized resource text instead of a record's name.
                    Initialize(0, MainForm.Rm.GetString("Flaeche"));
                }

                public FlaecheNode(int id)
                {

                    horizontal = true;
                    // The label text is the Bezeichnung of the inventory record with this id, and
                    // a positive id makes Initialize load that record's stored layout.
                    Initialize(id, Evdania.Kosim.Data.Inventory.Flaeche.GetBezeichnung(ref KosimProject.inventoryManager, id));

                }

                public FlaecheNode(KosimInventory.FlaecheRow row)
                {

                    Initialize(row.id, row.Bezeichnung);
                    
                    // Runs after Initialize, so the first target slot starts with the row's
                    // IDZiel, the same value GetTargetInfo later reads from the record.
                    targetInfo[0].id = row.IDZiel;

                }


                //Factory-Methoden
                public static FlaecheNode Create()
                {
                    return new FlaecheNode();
                }

                public static FlaecheNode Create(int id)
                {
                    return new FlaecheNode(id);
                }

                public static FlaecheNode Create(KosimInventory.FlaecheRow row)
                {
                    return new FlaecheNode(row);

                }


                //Initialisierung

                public void Initialize(int id, string bezeichnung)
                {
                    // Raised for the whole setup below and cleared only at the end of this method.
                    bInInitialize = true;
                    horizontal = true;

                    numPorts = 1;

                    if (numPorts <= 0)
                    {
                        numPorts = 1;
                    }

                    // The pen must be set before CreateTriangle, which hands it to the triangle's
                    // outline.
                    pen = nachweisPen;
                                    
                    Selectable = true;
                    Movable = true;
                    Resizable = false;
                    
                    faktorSize = 1.5f;

                    // The node's Size must be set before CreateRectangle, which copies Size and
                    // Bounds. For example, with myStdSize 20 the square is 30 by 30.
                    Size = new SizeF(myStdSize * faktorSize, myStdSize * faktorSize);

                    // The inventory id is stored here, and every later Flaeche.Get, Connect and
                    // Disconnect call reads it back from UserFlags.
                    UserFlags = id;

                    myRectangle = CreateRectangle();
                    myTriangle = CreateTriangle();

                    MainObjekt = myTriangle;

                    // CreateLabel returns null for a null name, and then no label is added.
                    // SetLabel and SetLabelPosition dereference myLabel, so they need a non-null
                    // name.
                    myLabel = CreateLabel(true, bezeichnung);

                    myInPort = CreatePort(true);
                    myOutPort = CreatePort(false);


                    // The add order matters: the rectangle must become child 0, because
                    // BoundingRect casts this[0] to GoRectangle.
                    Add(myRectangle);

                    Add(myTriangle);

                    if (myLabel != null)
                    {
                        Add(myLabel);
                    }

                    if (myInPort != null)
                    {
                        Add(myInPort);
                    }

                    if (myOutPort != null)
                    {
                        Add(myOutPort);
                    }


                    if (id > 0)
                    {
            
                        // Fills loc, nodeOrient, labelOrient, fontSize and labelTypeA by reference
                        // from the data stored for this id. The casts below turn the stored
                        // numbers into enum values.
                        KosimSystemScreen.GetElevationData(ref (KosimProject.inventoryManager), id, ref loc, ref nodeOrient,
                                                  ref labelOrient, ref fontSize,ref labelTypeA);

                        nodeDirection = (PositionKind)nodeOrient;
                        labelPosition = (PositionKind)labelOrient;

                        labelType = (LabelKind)labelTypeA;

                        // The text is set from the record before the label is positioned. Location
                        // is assigned last, so the whole node, with its parts already arranged,
                        // moves to the stored point.
                        SetLabel();
                        SetNodeDirection();
                        SetPortPosition();
                        SetLabelPosition();
                        Location = loc;


                    }
                    else
                    {
                        // A node without a record is laid out from the current nodeDirection and
                        // labelPosition, and its label keeps the text passed in.
                        SetNodeDirection();
                        SetPortPosition();
                        SetLabelPosition();
                    }


                    ToolTipText = MainForm.Rm.GetString("Flaeche");


                    bInInitialize = false;

                }//end Initialize


                /// <summary>
                /// Takes the node's current size and bounds and has no outline. It is neither
                /// selectable nor movable on its own, so only the node as a whole is picked and
                /// dragged.
                /// </summary>
                protected GoRectangle CreateRectangle()
                {
                    GoRectangle rect = new GoRectangle();

                    rect.Size = Size;
                    rect.Bounds = Bounds;
                    rect.Pen = null;
                    rect.Selectable = false;
                    rect.Movable = false;

                    return rect;
                }// CreateRectangle


                /// <summary>
                /// The triangle receives the node's size and pen here, and SetNodeDirection places
                /// its corners later.
                /// </summary>
                protected GoTriangle CreateTriangle()
                {
                    GoTriangle dia = new GoTriangle();

                    dia.Size = Size;
                    dia.Pen = pen;

                    dia.Selectable = false;
                    dia.Movable = false;


                    return dia;
                }// CreateTriangle



                /// <summary>
                /// Returns null when name is null. Otherwise it returns a non-editable, wrapping,
                /// multi-line label with font size 9, whose Name and Text both start as the given
                /// name.
                /// </summary>
                protected KosimNodeLabel CreateLabel(bool top, string name)
                {
                    KosimNodeLabel txt = null;

                    if (name != null)
                    {
                            txt = new KosimNodeLabel();
                            txt.Text = name;
                            txt.Name = name;
                            txt.Selectable = false;
                        
                            if (top == true)
                            {
                                txt.Alignment = GoObject.MiddleBottom;
                            }
                            else
                            {
                                txt.Alignment = GoObject.MiddleTop;
                            }

                            txt.Alignment = GoObject.MiddleLeft;

                            txt.Editable = false;

                            txt.Wrapping = true;
                            txt.Multiline = true;

                            txt.FontSize = 9;
                    }

                    return txt;
                }// CreateLabel



                /// <summary>
                /// The object initializer assigns Bounds first and then Size. Size is the side
                /// length myStdSize * faktorSize truncated to an int, so 22.5 becomes 22.
                /// </summary>
                public override IGoHandle CreateBoundingHandle()
                {
                        
                    return new GoHandle
                    {                       
                        Bounds = BoundingRect,
                        Size = new Size((int)(myStdSize * faktorSize), (int)(myStdSize * faktorSize))
                    };

                }// CreateBoundingHandle               


                /// <summary>
                /// With input true, the port can only be a link destination and its Input setter
                /// gives it the ellipse style. With input false, it can only be a link source and
                /// gets the triangle style.
                /// </summary>
                protected FlaecheNodePort CreatePort(bool input)
                {
                    FlaecheNodePort port = new FlaecheNodePort()
                    {
                        IsValidFrom = !input,
                        IsValidTo = input,
                        Input = input
                    };

                    return port;
                }//end CreatePort

                protected FlaecheNodePort InPort(bool input)
                {
                    FlaecheNodePort port = new FlaecheNodePort()
                    {
                        IsValidFrom = false,
                        IsValidTo = true,
                        Input = true
                    };

                    return port;
                }//end InPort



                // Methoden

                
                public override void Connect(int id, IGoPort FromPort)
                {

                    // The foreach casts every port of this node to FlaecheNodePort. Only the port
                    // equal to FromPort causes an update, so for a port of another node nothing
                    // changes.
                    foreach (FlaecheNodePort port in Ports)
                    {
                        //Berechtigung von FromPort prüfen
                        if (port.Equals(FromPort))
                        {
                            //Einträge im Inventar setzen
                            KosimInventory.FlaecheRow fliche = Flaeche.Get(ref (KosimProject.inventoryManager), UserFlags);
                            // The record and targetInfo[0] are both set to the same id so that
                            // GetTargetInfo and the node agree. AbflussSystem then receives this
                            // node's id and the target id.
                            fliche.IDZiel = id;

                            // targetInfo
                            targetInfo[0].id = id;

                            AbflussSystem.Connect(UserFlags, id);


                        }

                    }//end foreach

                }//end Connect


                /// <summary>
                /// Returns the matching port through the ref parameter: Zulauf gives the in port
                /// and Ablauf gives the out port. Any other kind leaves port as it was passed.
                /// </summary>
                public override void Connect(PortKind typePort, ref IGoPort port)
                {

                        switch(typePort)
                        {
                            case PortKind.Zulauf:
                                port = myInPort;
                                break;

                            case PortKind.Ablauf:
                                port = myOutPort;
                                break;
                                

                        }//end switch


                }//end Connect



                

                /// <summary>
                /// Resets the record's target to 0 and calls AbflussSystem.Disconnect for this id.
                /// When no record is found for UserFlags, nothing is changed. The targetInfo field
                /// is not touched here.
                /// </summary>
                public override void ClearTargetInfo(ref IGoPort FromPort)
                {
                    //IDZiel -> 0;

                        KosimInventory.FlaecheRow fliche = Flaeche.Get(ref (KosimProject.inventoryManager), UserFlags);

                    if (fliche != null)
                    {
                        fliche.IDZiel = 0;

                        AbflussSystem.Disconnect(UserFlags);
                    }

                }// ClearTargetInfo



                /// <summary>
                /// Fills the caller's array, which is the parameter and not the field of the same
                /// name. Slot 0 gets the record's IDZiel with kind Ablauf, and every later slot
                /// gets id 0. The array needs at least one element; with length 3 and IDZiel 7 the
                /// ids become 7, 0, 0.
                /// </summary>
                public override void GetTargetInfo(ref TargetInfo[] targetInfo)
                {
                    KosimInventory.FlaecheRow fliche = Flaeche.Get(ref (KosimProject.inventoryManager), UserFlags);

                    targetInfo[0].id = fliche.IDZiel;

                    targetInfo[0].portType = PortKind.Ablauf;

                    for (int i = 1; i < targetInfo.Length; i++)
                    {
                        targetInfo[i].id = 0;
                        
                    }//end for
               
                }// end GetTargetInfo


                /// <summary>
                /// Does a deep copy of the model.
                /// </summary>
                public override GoObject CopyObject(GoCopyDictionary env)
                {
                    FlaecheNode newobj =
                            (FlaecheNode)base.CopyObject(env); // Performs a deep copy

                    int nodeID = 0;

                    // Creates a new inventory record, and the copy takes its id in UserFlags, so
                    // the copy and the original do not share one record.
                    nodeID = Flaeche.Create(ref (KosimProject.inventoryManager), global::Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten, 0);

                    newobj.UserFlags = nodeID;

                    // Finds the copy's own children by type and assigns them to the part fields.
                    // Ports are assigned to myInPort or myOutPort by their Input flag.
                    foreach (GoObject obj in newobj)
                    {
                        if (obj is KosimNodeLabel)
                        {
                            KosimNodeLabel label = (KosimNodeLabel)obj;
                            newobj.myLabel = label;

                        }
                        else if (obj is FlaecheNodePort)
                        {
                            FlaecheNodePort port = (FlaecheNodePort)obj;

                            if (port.Input == true)
                            {
                                newobj.myInPort = port;
                            }
                            else
                            {
                                newobj.myOutPort = port;
                            }
                        }// end if  (obj is FlaecheNodePort) 
                        else
                        {
                            if (obj is GoRectangle)
                            {
                                GoRectangle part = (GoRectangle)obj;
                                newobj.myRectangle = part;

                            }
                            else if (obj is GoTriangle)
                            {
                                GoTriangle part = (GoTriangle)obj;
                                newobj.myTriangle = part;

                            }
                        }

                    }// end foreach


                    // Reads the layout of the new record into the copy's fields and reapplies the
                    // copy's orientation.
                    KosimSystemScreen.GetElevationData(ref (KosimProject.inventoryManager), nodeID, ref newobj.loc, ref newobj.nodeOrient,
                                                      ref newobj.labelOrient, ref newobj.portOrientUe1, ref newobj.portOrientUe2, ref newobj.fontSize, ref newobj.labelTypeA);

                    // Casts the stored numbers to enums as Initialize does. Unlike Initialize,
                    // Location is not assigned from loc here, and ports are placed only through
                    // the call inside SetNodeDirection.
                    newobj.nodeDirection = (PositionKind)newobj.nodeOrient;
                    newobj.labelPosition = (PositionKind)newobj.labelOrient;

                    newobj.labelType = (LabelKind)newobj.labelTypeA;

                    newobj.SetNodeDirection();

                 

                    // The label text comes from the newly created record, not from the original's.
                    newobj.SetLabel();

                    newobj.SetLabelPosition();

                    return newobj;

                }// end CopyObject


                /// <summary>
                /// Makes sure the triangle is again the node's MainObjekt.
                /// </summary>
                public override void CorrectPositions()
                {
                    if(MainObjekt != myTriangle)
                        MainObjekt = myTriangle;


                }


               
                /// <summary>
                /// Builds the label text from the inventory record for UserFlags according to
                /// labelType. FullLabel shows the name plus the area with its unit, MinLabel shows
                /// only the name, and any other kind gives empty text.
                /// </summary>
                public override void SetLabel()
                {               
                    string text;

                    KosimInventory.FlaecheRow row = Flaeche.Get(ref (KosimProject.inventoryManager), UserFlags);

                    
                    if (labelType == LabelKind.FullLabel)
                    {
                        string einheit;

                        // The unit text is a resource looked up by the key ha or qkm. Any other
                        // TypFlaeche value falls to the default and uses the key qm.
                        switch ((TypEinheitFlaecheKind)row.TypFlaeche)
                        {
                            case TypEinheitFlaecheKind.ha:
                                einheit = MainForm.Rm.GetString("ha");
                                break;
                            case TypEinheitFlaecheKind.qkm:
                                einheit  = einheit = MainForm.Rm.GetString("qkm");
                                break;
                            default: //Quadratmeter:
                                einheit = MainForm.Rm.GetString("qm");
                                break;
                        }


                        // The format 0.0# prints one or two decimals. If the name is X, the unit
                        // text is ha and the area is 2, the text is " X\nA [ha]=2.0 \n", and an
                        // area of 1.25 prints as 1.25.
                        text = string.Format(" {0}\nA [{1}]={2:0.0#} \n", row.Bezeichnung, einheit, row.Flaeche);




                    }
                    else if (labelType == LabelKind.MinLabel)
                    {
                        text = string.Format(" {0} \n", row.Bezeichnung);
                    }
                    else
                    {
                        text = "";
                    }



                    // Name always gets the record's Bezeichnung, even when Text is empty because
                    // labelType is neither kind.
                    myLabel.Name = row.Bezeichnung;
                    myLabel.Text = text;

                }// end SetLabel




                /// <summary>
                /// With s = myStdSize * faktorSize, the triangle's apex points in nodeDirection
                /// inside the s by s box. For example, with the box at (0,0) and s 30, Top gives
                /// A(0,30), B(30,30) and C(15,0). A direction outside the four cases leaves the
                /// corners unchanged.
                /// </summary>
                public override void SetNodeDirection()
                {
                    RectangleF boundRect = BoundingRect;
                    PointF loc = boundRect.Location;

                        switch ((PositionKind)nodeDirection)
                        {

                            case PositionKind.Top:
                                myTriangle.A = new PointF(loc.X, loc.Y + myStdSize*faktorSize);
                                myTriangle.B = new PointF(loc.X + myStdSize*faktorSize, loc.Y + myStdSize * faktorSize);
                                myTriangle.C = new PointF(loc.X + myStdSize * faktorSize / 2, loc.Y);

                                break;
                            case PositionKind.Right:
                                myTriangle.A = new PointF(loc.X, loc.Y);
                                myTriangle.B = new PointF(loc.X + myStdSize * faktorSize, loc.Y + myStdSize * faktorSize / 2);
                                myTriangle.C = new PointF(loc.X, loc.Y + myStdSize * faktorSize);

                                break;

                            case PositionKind.Bottom:
                                myTriangle.A = new PointF(loc.X, loc.Y);
                                myTriangle.B = new PointF(loc.X + myStdSize * faktorSize, loc.Y);
                                myTriangle.C = new PointF(loc.X + myStdSize * faktorSize / 2, loc.Y + myStdSize * faktorSize);

                                break;

                            case PositionKind.Left:
                                myTriangle.A = new PointF(loc.X, loc.Y + myStdSize * faktorSize/2);
                                myTriangle.B = new PointF(loc.X + myStdSize * faktorSize, loc.Y + myStdSize * faktorSize);
                                myTriangle.C = new PointF(loc.X + myStdSize * faktorSize, loc.Y);

                                break;

                        }//end switch

                        // The ports follow the apex, so they must be placed again whenever the
                        // triangle is turned.
                        SetPortPosition();
                    

                    

                }// end SetNodeDirection

                /// <summary>
                /// The temporary rectangle only provides the current bounds for SetSpotLocation.
                /// Each port's center is put on the midpoint of a side, with the out port on the
                /// apex side and the in port on the opposite side. For example, Right puts the in
                /// port at the left middle and the out port at the right middle.
                /// </summary>
                private void SetPortPosition()
                {
                    GoRectangle GoPJuncRect = new GoRectangle();
                    GoPJuncRect.Bounds = BoundingRect;

                        switch ((PositionKind)nodeDirection)
                        {

                            case PositionKind.Top:
                                myInPort.SetSpotLocation(GoObject.MiddleCenter, GoPJuncRect, GoObject.MiddleBottom);
                                myOutPort.SetSpotLocation(GoObject.MiddleCenter, GoPJuncRect, GoObject.MiddleTop);

                                break;

                            case PositionKind.Right:
                                myInPort.SetSpotLocation(GoObject.MiddleCenter, GoPJuncRect, GoObject.MiddleLeft);
                                myOutPort.SetSpotLocation(GoObject.MiddleCenter, GoPJuncRect, GoObject.MiddleRight);
                                break;

                            case PositionKind.Bottom:
                                myInPort.SetSpotLocation(GoObject.MiddleCenter, GoPJuncRect, GoObject.MiddleTop);
                                myOutPort.SetSpotLocation(GoObject.MiddleCenter, GoPJuncRect, GoObject.MiddleBottom);
                                break;

                            case PositionKind.Left:
                                myInPort.SetSpotLocation(GoObject.MiddleCenter, GoPJuncRect, GoObject.MiddleRight);
                                myOutPort.SetSpotLocation(GoObject.MiddleCenter, GoPJuncRect, GoObject.MiddleLeft);
                                break;

                        }//end switch

                    

                }// end SetPortPosition


                /// <summary>
                /// Puts the label outside the rectangle on the labelPosition side. Top sets the
                /// label's bottom-left corner on the rectangle's top-left, so the label sits above
                /// with its left edge aligned. Right and Left place it beside the rectangle,
                /// centered vertically, and Bottom places it below.
                /// </summary>
                public override void SetLabelPosition()
                {
                    
                    GoRectangle GoPJuncRect = new GoRectangle();
                    GoPJuncRect.Bounds = BoundingRect;

                        switch ((PositionKind)(labelPosition))
                        {

                            case PositionKind.Top:

                                myLabel.SetSpotLocation(GoObject.BottomLeft, GoPJuncRect, GoObject.TopLeft);

                                break;

                            case PositionKind.Right:

                                myLabel.SetSpotLocation(GoObject.MiddleLeft, GoPJuncRect, GoObject.MiddleRight);

                                break;

                            case PositionKind.Bottom:
                                myLabel.SetSpotLocation(GoObject.TopLeft, GoPJuncRect, GoObject.BottomLeft);
                                break;

                            case PositionKind.Left:
                                myLabel.SetSpotLocation(GoObject.MiddleRight, GoPJuncRect, GoObject.MiddleLeft);
                                break;

                        }//end switch


                }// end SetLabelPosition




                public override void ChangeView()
                {
                    ChangeViewSelectable();
                    // The triangle's outline takes the pen returned by ChangeViewPen.
                    myTriangle.Pen = ChangeViewPen();
                }// end ChangeView


                public override void Paint(Graphics g, GoView view)
                {   
                    base.Paint(g,view);
                }// end Paint

                /// <summary>
                /// Builds the rectangle path once from the current BoundingRect and keeps it in
                /// myPath. Later moves do not show in the path until ResetPath clears it. myPath is
                /// excluded from serialization, so it is rebuilt on demand.
                /// </summary>
                private GraphicsPath GetPath(SizeF offset)
                {
                    if (myPath == null)
                    {
                        myPath = new GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);

                        RectangleF rect = BoundingRect;

                        myPath.AddRectangle(rect);

                        myPath.CloseAllFigures();
                    }

                    return myPath;
                }// end GetPath


                /// <summary>
                /// Disposes the cached path and clears the field, so the next GetPath builds a new
                /// one from the current bounds.
                /// </summary>
                private void ResetPath()
                {
                    if (myPath != null)
                    {
                        myPath.Dispose();
                        myPath = null;
                    }

                }// end ResetPath

                public GoRectangle Rectangle
                {
                    get { return myRectangle; }
                }


                /// <summary>
                /// Casts child 0 to GoRectangle, which depends on Initialize adding myRectangle
                /// before any other part. If child 0 were another type, the cast would throw.
                /// </summary>
                public RectangleF BoundingRect
                {
                    get
                    {
   

                        return ((GoRectangle)this[0]).Bounds;
                    }
                }//end BoundingRect



            }//end class
        }//end Node
    }//end View
}//end Kosim

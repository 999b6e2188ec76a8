/*
 * Draws an Aussengebiet inventory record as a Northwoods Go diagram node made of a borderless
 * rectangle, a hatched triangle pointing one of four ways, an optional text label and a single
 * outgoing port. UserFlags holds the record id, and most data calls (label text, layout data,
 * target lookup, connect, disconnect) fetch the row through KosimProject.inventoryManager with
 * that id. Initialize builds the children in a fixed order and loads the stored layout only for a
 * positive id. Connecting writes the target id to the row's IDZiel, to targetInfo[0] and to
 * AbflussSystem, while clearing sets IDZiel back to 0. The port class changes its drawn shape with
 * its Input flag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View.Node
{
[Serializable]
public class AussengebietNode : KosimNode
{
    /// <summary>
    /// Uses id 0, so Initialize skips stored layout data and the label shows the resource string
    /// instead of a record's Bezeichnung.
    /// </summary>
    public AussengebietNode()
    {
        Initialize(0, MainForm.Rm.GetString("Aussengebiet"));
    }

    /// <summary>
    /// Looks the Bezeichnung up by id; a positive id also makes Initialize load the stored position
    /// and orientations.
    /// </summary>
    public AussengebietNode(int id)
    {
        horizontal = true;
        Initialize(id, Evdania.Kosim.Data.Inventory.Aussengebiet.GetBezeichnung(ref KosimProject.inventoryManager, id));
    }
    
    /// <summary>
    /// Seeds targetInfo[0] with the row's IDZiel after Initialize, so the existing link target is
    /// known before any Connect call.
    /// </summary>
    public AussengebietNode(KosimInventory.AussengebietRow row)
    {
        Initialize(row.id, row.Bezeichnung);
        targetInfo[0].id = row.IDZiel;
	}

	/// <summary>
	/// Static factories that forward to the matching constructors.
	/// </summary>
	public static AussengebietNode Create()
	{
		return new AussengebietNode();
	}
	public static AussengebietNode Create(KosimInventory.AussengebietRow row)
	{
		return new AussengebietNode(row);
	}
	public static AussengebietNode Create(int id)
	{
		return new AussengebietNode(id);
	}

    public void Initialize(int id, string bezeichnung)
    {
        bInInitialize = true;
        horizontal = true;
        numPorts = 1;
        if (numPorts <= 0)
            numPorts = 1;
        pen = nachweisPen;
        Selectable = true;
        Movable = true;
        Resizable = false;
        faktorSize = 2f;
        // The node is square with side myStdSize times faktorSize; for example a myStdSize of 10
        // gives a 20 by 20 node.
        Size = new SizeF(myStdSize * faktorSize, myStdSize * faktorSize);
        UserFlags = id;
        myRectangle = CreateRectangle();
        myTriangle = CreateTriangle();
        myLabel = CreateLabel(true, bezeichnung);
        myOutPort = CreatePort(false);
        // The rectangle must be added first, because BoundingRect reads child 0 as the body.
        Add(myRectangle);
        Add(myTriangle);
        if (myLabel != null)
            Add(myLabel);
        if (myOutPort != null)
            Add(myOutPort);
        // GetElevationData fills loc and the integer codes for orientation, label position, font
        // size and label kind through ref, and these are then cast to the enums. SetLabel runs
        // before the placement calls so the label has its text when it is positioned, and Location
        // is set last.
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
            // A node without a stored record keeps the default nodeDirection and labelPosition and
            // only places triangle, port and label.
            SetNodeDirection();
            SetPortPosition();
            SetLabelPosition();
        }
        ToolTipText = MainForm.Rm.GetString("AussengebietNode");
        bInInitialize = false;
    }

    /// <summary>
    /// The rectangle fills the node's bounds and serves as the body that BoundingRect and all three
    /// placement methods measure against.
    /// </summary>
    protected GoRectangle CreateRectangle()
    {
        GoRectangle rectangle = new GoRectangle();
        rectangle.Size = Size;
        rectangle.Bounds = Bounds;
        rectangle.Selectable = false;
        rectangle.Movable = false;
        rectangle.Pen = null;
        return rectangle;
    }

    /// <summary>
    /// Only the outline is set here; SetNodeDirection sets the triangle's corners later.
    /// </summary>
    protected GoTriangle CreateTriangle()
    {
        GoTriangle triangle = new GoTriangle();
        triangle.Size = Size;
        triangle.Selectable = false;
        triangle.Movable = false;
        triangle.Pen = new Pen(Color.Black);
        return triangle;
    }

    /// <summary>
    /// Returns null for a null name, which Initialize checks before adding. Otherwise it builds a
    /// non-editable, wrapping, multiline label with font size 9.
    /// </summary>
    protected KosimNodeLabel CreateLabel(bool top, string name)
    {
        KosimNodeLabel label = null;
        if (name != null)
        {
            label = new KosimNodeLabel();
            label.Text = name;
            label.Selectable = false;
            if (top)
                label.Alignment = GoObject.MiddleBottom;
            else
                label.Alignment = GoObject.MiddleTop;
            label.Alignment = GoObject.MiddleLeft;
            label.Editable = false;
            label.Wrapping = true;
            label.Multiline = true;
            label.FontSize = 9;
        }
        return label;
    }

    /// <summary>
    /// The handle starts from the body's bounds, and then its size is set to the square node size,
    /// with the cast to int dropping any fraction.
    /// </summary>
    public override IGoHandle CreateBoundingHandle()
    {
        GoHandle boundRect = new GoHandle();
        boundRect.Bounds = this.BoundingRect;
        boundRect.Size = new Size((int)(KosimNode.myStdSize * faktorSize), (int)(KosimNode.myStdSize * faktorSize));
        return boundRect;
    }

    /// <summary>
    /// With input false the result is an output port: links may start at it but not end at it, and
    /// the Input setter draws it as an ellipse.
    /// </summary>
    protected AussengebietNodePort CreatePort(bool input)
    {
        AussengebietNodePort port = new AussengebietNodePort();
        port.IsValidFrom = !input;
        port.IsValidTo = input;
        port.Input = input;
        return port;
    }

    /// <summary>
    /// Builds a port that accepts only incoming links and is drawn as a rectangle.
    /// </summary>
    protected AussengebietNodePort InPort(bool input)
    {
        AussengebietNodePort port = new AussengebietNodePort();
        port.IsValidFrom = false;
        port.IsValidTo = true;
        port.Input = true;
        return port;
    }

    /// <summary>
    /// Acts only when FromPort is one of this node's ports. It writes the target id to the row, to
    /// targetInfo[0] and to AbflussSystem, so the data row, the cached target and the flow system
    /// all agree.
    /// </summary>
    public override void Connect(int id, IGoPort FromPort)
    {
        foreach (GoPort port in Ports)
        {
            AussengebietNodePort usePort = (AussengebietNodePort)port;
            if (usePort.Equals(FromPort))
            {
                KosimInventory.AussengebietRow AussengebietInfo = Evdania.Kosim.Data.Inventory.Aussengebiet.Get(ref KosimProject.inventoryManager, UserFlags);
                AussengebietInfo.IDZiel = id;
                targetInfo[0].id = id;
                AbflussSystem.Connect(UserFlags, id);
            }
        }
    }

    /// <summary>
    /// Returns myOutPort for PortKind.Ablauf; any other kind leaves port unchanged.
    /// </summary>
    public override void Connect(PortKind typePort, ref IGoPort port)
    {
        switch (typePort)
        {
            case PortKind.Ablauf:
                port = myOutPort;
                break;
        }
    }

    /// <summary>
    /// A missing row leaves everything unchanged; otherwise the row loses its target and
    /// AbflussSystem drops the link for this id.
    /// </summary>
    public override void ClearTargetInfo(ref IGoPort FromPort)
    {
        KosimInventory.AussengebietRow AussengebietInfo = Evdania.Kosim.Data.Inventory.Aussengebiet.Get(ref KosimProject.inventoryManager, UserFlags);
        if (AussengebietInfo != null)
        {
            AussengebietInfo.IDZiel = 0;
            AbflussSystem.Disconnect(UserFlags);
        }
    }

    /// <summary>
    /// Reports the row's IDZiel as the Ablauf target in slot 0 and zeroes every other slot, so a
    /// caller with a larger array sees exactly one target. The array must hold at least one entry.
    /// </summary>
    public override void GetTargetInfo(ref TargetInfo[] targetInfo)
    {

        KosimInventory.AussengebietRow AussengebietInfo = Evdania.Kosim.Data.Inventory.Aussengebiet.Get(ref KosimProject.inventoryManager, UserFlags);
        targetInfo[0].id = AussengebietInfo.IDZiel;
        targetInfo[0].portType = PortKind.Ablauf;
        for (int i = 1; i < targetInfo.Length; ++i)
            targetInfo[i].id = 0;
    }

    /// <summary>
    /// The clone gets a fresh inventory record from Aussengebiet.Create, so the copy and the source
    /// never share an id. The loop then points myLabel, myOutPort, myRectangle and myTriangle at
    /// the children held by the copy, matching them by type.
    /// </summary>
    public override GoObject CopyObject(GoCopyDictionary env)
    {
        AussengebietNode copy = (AussengebietNode)base.CopyObject(env);
        int newId = Evdania.Kosim.Data.Inventory.Aussengebiet.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
        copy.UserFlags = newId;
        foreach (GoObject o in copy)
        {
            if (o is KosimNodeLabel)
            {
                KosimNodeLabel knwLabel = (KosimNodeLabel)o;
                copy.myLabel = (KosimNodeLabel)knwLabel;
            }
            else if (o is AussengebietNodePort)
            {
                AussengebietNodePort smPort = (AussengebietNodePort)o;
                copy.myOutPort = (AussengebietNodePort)o;
            }
            else if (o is GoRectangle)
            {
                GoRectangle rectangle = (GoRectangle)o;
                copy.myRectangle = (GoRectangle)rectangle;
            }
            else if (o is GoTriangle)
            {
                GoTriangle triangle = (GoTriangle)o;
                copy.myTriangle = (GoTriangle)triangle;
            }
        }
        // The layout data is read for the source id and lands directly in the clone's fields, so
        // this node's own fields stay untouched.
        KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, UserFlags, ref copy.loc, ref copy.nodeOrient, ref copy.labelOrient, ref copy.portOrientUe1, ref copy.portOrientUe2, ref copy.fontSize, ref copy.labelTypeA);
        // The integer codes are turned into enums and the label is refreshed. SetLabel reads the
        // record for the new id, so the copy shows the new record's Bezeichnung rather than the
        // source's.
        copy.nodeDirection = (PositionKind)copy.nodeOrient;
        copy.labelPosition = (PositionKind)copy.labelOrient;
        copy.labelType = (LabelKind)copy.labelTypeA;
        copy.SetLabel();
        copy.SetLabelPosition();
        return copy;
    }

    /// <summary>
    /// The text gets a space on each side and ends with a newline; for example, a Bezeichnung of
    /// Nord gives " Nord \n".
    /// </summary>
    public override void SetLabel()
    {
		string helpString;

        KosimInventory.AussengebietRow aussengebietDt = Evdania.Kosim.Data.Inventory.Aussengebiet.Get(ref KosimProject.inventoryManager, UserFlags);
        // LabelKind.FullLabel also shows Bezeichnung; any other kind leaves an empty label.
        if (labelType == LabelKind.MinLabel)
			helpString = " " + aussengebietDt.Bezeichnung + " \n";
        else if (labelType == LabelKind.FullLabel)
			helpString = " " + aussengebietDt.Bezeichnung + " \n";
		else 
			helpString = "";
		this.myLabel.Text = helpString;
    }

    /// <summary>
    /// With s = myStdSize * faktorSize and pt as the body's top-left corner, each case draws a
    /// triangle inside the s by s square. For Bottom with pt (0,0) and s 20, the corners are
    /// (0,20), (20,20) and (10,0), giving a base along the bottom and a tip at the top middle. Any
    /// other direction leaves the corners unchanged.
    /// </summary>
    public override void SetNodeDirection()
    {
        RectangleF rect = BoundingRect;
    	PointF pt = rect.Location;
    	switch (this.nodeDirection)
{
	case PositionKind.Bottom:
		this.myTriangle.A = new System.Drawing.PointF(pt.X,			                        pt.Y + myStdSize * faktorSize);
		this.myTriangle.B = new System.Drawing.PointF(pt.X + myStdSize * faktorSize,	        pt.Y + myStdSize * faktorSize);
		this.myTriangle.C = new System.Drawing.PointF(pt.X + myStdSize * faktorSize / 2,		pt.Y);
		break;
	case PositionKind.Right:
		this.myTriangle.A = new System.Drawing.PointF(pt.X,			                        pt.Y + myStdSize * faktorSize / 2);
		this.myTriangle.B = new System.Drawing.PointF(pt.X + myStdSize * faktorSize,	        pt.Y + myStdSize * faktorSize);
		this.myTriangle.C = new System.Drawing.PointF(pt.X + myStdSize * faktorSize,		    pt.Y);
		break;
	case PositionKind.Top:
		this.myTriangle.A = new System.Drawing.PointF(pt.X,			                        pt.Y);
		this.myTriangle.B = new System.Drawing.PointF(pt.X + myStdSize * faktorSize,	        pt.Y + myStdSize * faktorSize / 2);
		this.myTriangle.C = new System.Drawing.PointF(pt.X,	                                pt.Y + myStdSize * faktorSize);
		break;
	case PositionKind.Left:
		this.myTriangle.A = new System.Drawing.PointF(pt.X,			                        pt.Y);
		this.myTriangle.B = new System.Drawing.PointF(pt.X + myStdSize * faktorSize,	        pt.Y);
		this.myTriangle.C = new System.Drawing.PointF(pt.X + myStdSize * faktorSize / 2,		pt.Y + myStdSize * faktorSize);
		break;
	}
    	this.SetPortPosition();
    }

    /// <summary>
    /// The temporary rectangle is only a reference for spot alignment. In each of the four cases
    /// the port's centre lands on the triangle's tip; for example Bottom puts it at the body's top
    /// middle. Other directions leave the port where it is.
    /// </summary>
    private void SetPortPosition()
    {
        GoRectangle rect = new GoRectangle();
    	rect.Bounds = BoundingRect;
    	switch (this.nodeDirection)
{
	case PositionKind.Bottom:
		this.myOutPort.SetSpotLocation(MiddleCenter, rect, MiddleTop);
		break;
	case PositionKind.Right:
		this.myOutPort.SetSpotLocation(MiddleCenter, rect, MiddleLeft);
		break;
	case PositionKind.Top:
		this.myOutPort.SetSpotLocation(MiddleCenter, rect, MiddleRight);
		break;
	case PositionKind.Left:
		this.myOutPort.SetSpotLocation(MiddleCenter, rect, MiddleBottom);
		break;
	}
    }

    /// <summary>
    /// Places the label against the outside of the body. For Top, the label's bottom-left meets the
    /// body's top-left; for Left, the label's right middle meets the body's left middle. Any other
    /// value leaves the label in place.
    /// </summary>
    public override void SetLabelPosition()
    {
		GoRectangle rect = new GoRectangle();
    	rect.Bounds = BoundingRect;
    	switch (labelPosition)
{
	case PositionKind.Top:
		this.myLabel.SetSpotLocation(BottomLeft, rect, TopLeft);
		break;
	case PositionKind.Left:
		this.myLabel.SetSpotLocation(MiddleRight, rect, MiddleLeft);
		break;
	case PositionKind.Right:
		this.myLabel.SetSpotLocation(MiddleLeft, rect, MiddleRight);
		break;
	case PositionKind.Bottom:
		this.myLabel.SetSpotLocation(TopLeft, rect, BottomLeft);
		break;
	}
    }

	/// <summary>
	/// Reapplies selectability and takes the triangle's outline pen from ChangeViewPen.
	/// </summary>
	public override void ChangeView()
	{
		ChangeViewSelectable();
		this.myTriangle.Pen = ChangeViewPen();
	}

	/// <summary>
	/// Fills the triangle with a hatch in the node's pen colour over Color.Empty, which is
	/// transparent. This fill is drawn before base.Paint draws the children, so the triangle's
	/// outline ends up on top of it.
	/// </summary>
	public override void Paint(Graphics g, GoView view)
	{
		HatchStyle hatchStyle;
		if (this.nodeDirection == PositionKind.Bottom || this.nodeDirection == PositionKind.Left)
			hatchStyle = HatchStyle.Divot;
		else
			hatchStyle = HatchStyle.Divot;
		HatchBrush triangleBrush = new HatchBrush(hatchStyle, this.pen.Color, Color.Empty);
		PointF[] points = { new PointF(this.myTriangle.A.X, this.myTriangle.A.Y),	
							new PointF(this.myTriangle.B.X, this.myTriangle.B.Y),	
							new PointF(this.myTriangle.C.X, this.myTriangle.C.Y) };
		g.FillPolygon(triangleBrush, (PointF[])points);
		base.Paint(g, view);
	}

	private GraphicsPath GetPath(SizeF offset)
	{
		if (this.myPath == null)
		{
			this.myPath = new GraphicsPath(FillMode.Winding);
			RectangleF bounds = BoundingRect;
			myPath.AddRectangle(bounds);
			myPath.CloseAllFigures();
		}
		return this.myPath;
	}

	private void ResetPath()
	{
		if (this.myPath != null)
		{
			this.myPath.Dispose();
			this.myPath = null;
		}
	}

    public AussengebietNodeInfo NodeInfo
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
	        return myRectangle;
        }
    }

	/// <summary>
	/// Returns the bounds of child 0 by casting it to GoRectangle; if another child type came
	/// first, the cast would throw InvalidCastException.
	/// </summary>
	public RectangleF BoundingRect
	{
		get
		{
			GoRectangle body = (GoRectangle)this[0];
			return body.Bounds;
		}
	}

    /// <summary>
    /// A GraphicsPath is not serializable, so this field is skipped and is null after
    /// deserialization.
    /// </summary>
    [NonSerialized]
    GraphicsPath myPath;
	public AussengebietNodeInfo nodeInfo;
	protected GoRectangle myRectangle;
	protected GoTriangle myTriangle;
	protected AussengebietNodePort myInPort;
	protected AussengebietNodePort myOutPort;
	protected int numPorts;
    protected bool horizontal = true;
}

/// <summary>
/// The port's Input flag also sets its drawn style.
/// </summary>
[Serializable]
public class AussengebietNodePort : KosimNodePort
{
	private bool p;

	/// <summary>
	/// Passes the default value of p, false, through the Input setter, so a new port starts as an
	/// output port with an ellipse style.
	/// </summary>
	public AussengebietNodePort() 
	{ 
		this.Input = p; 
	}

	/// <summary>
	/// A copied port always gets KosimNodePort.FreeBrush, whatever brush the source port had.
	/// </summary>
	public override GoObject CopyObject(GoCopyDictionary env)
	{
		AussengebietNodePort port = (AussengebietNodePort)base.CopyObject(env);
		if (port != null)
			port.Brush = KosimNodePort.FreeBrush;
		return port;
	}

    /// <summary>
    /// Null when the port's parent is not an AussengebietNode.
    /// </summary>
    public AussengebietNode AussengebietNode
    {
        get { return Parent as AussengebietNode; }
   }

	/// <summary>
	/// false draws an ellipse and true a rectangle. IsValidFrom and IsValidTo are set separately by
	/// CreatePort and InPort, so this flag affects only the stored value and the look.
	/// </summary>
	public bool Input 
	{
		get { return this.p; } 
		set 
		{ 
			this.p = value;
			if (!this.p)
				this.Style = GoPortStyle.Ellipse;
			else
				this.Style = GoPortStyle.Rectangle; 
		} 
	}
}
}

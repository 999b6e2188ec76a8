// Stand-in for the diagram library Northwoods.Go (GoDiagram): ports and links (GoPort, GoStroke, GoLink, GoLabeledLink) and their interfaces.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Northwoods.Go
{
	/// <summary>A place on a node where links start or end.</summary>
	public interface IGoPort
	{
		GoObject GoObject { get; }
		IGoNode Node { get; }
		IEnumerable<IGoLink> Links { get; }
		int LinksCount { get; }
		bool CanLinkFrom();
		bool CanLinkTo();
		bool IsValidLink(IGoPort toPort);
		void AddLink(IGoLink link);
		void RemoveLink(IGoLink link);
		void OnLinkChanged(IGoLink l, int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect);
	}

	/// <summary>A connection from one port to another.</summary>
	public interface IGoLink
	{
		GoObject GoObject { get; }
		IGoPort FromPort { get; set; }
		IGoPort ToPort { get; set; }
		IGoNode FromNode { get; }
		IGoNode ToNode { get; }
		object UserObject { get; set; }
		int UserFlags { get; set; }
		IGoPort GetOtherPort(IGoPort port);
		IGoNode GetOtherNode(IGoNode node);
		void OnPortChanged(IGoPort port, int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect);
	}

	public enum GoPortStyle
	{
		None,
		Ellipse,
		Rectangle,
		Triangle,
		Diamond,
		StopSign,
	}

	/// <summary>
	/// A port: a small shape on a node. It knows its links; links start at ports that may link from and end at
	/// ports that may link to. When it moves, its links follow.
	/// </summary>
	[Serializable]
	public class GoPort : GoShape, IGoPort
	{
		public const int ChangedStyle = 1701;
		public const int ChangedAddedLink = 1709;
		public const int ChangedRemovedLink = 1710;

		private GoPortStyle myStyle = GoPortStyle.Ellipse;
		private bool myIsValidFrom = true;
		private bool myIsValidTo = true;
		private int myFromSpot = NoSpot;
		private int myToSpot = NoSpot;
		private List<IGoLink> myLinks = new List<IGoLink>();

		public GoPort()
		{
			Selectable = false;
			Bounds = new RectangleF(0, 0, 6, 6);
		}

		public GoObject GoObject
		{
			get { return this; }
		}

		public GoPortStyle Style
		{
			get { return myStyle; }
			set
			{
				GoPortStyle old = myStyle;
				if (old != value)
				{
					myStyle = value;
					RaiseChanged(ChangedStyle, (int)old, null, NullRect, (int)value, null, NullRect);
				}
			}
		}

		public bool IsValidFrom { get { return myIsValidFrom; } set { myIsValidFrom = value; } }
		public bool IsValidTo { get { return myIsValidTo; } set { myIsValidTo = value; } }

		/// <summary>The spot where links leave the port; NoSpot: where the line to the other end crosses its edge.</summary>
		public int FromSpot { get { return myFromSpot; } set { myFromSpot = value; } }

		/// <summary>The spot where links arrive; NoSpot: where the line from the other end crosses its edge.</summary>
		public int ToSpot { get { return myToSpot; } set { myToSpot = value; } }

		/// <summary>The node this port belongs to: the nearest node among its parents.</summary>
		public IGoNode Node
		{
			get
			{
				for (GoGroup g = Parent; g != null; g = g.Parent)
				{
					IGoNode n = g as IGoNode;
					if (n != null)
					{
						return n;
					}
				}
				return null;
			}
		}

		public IEnumerable<IGoLink> Links
		{
			get { return myLinks.ToArray(); }
		}

		public int LinksCount
		{
			get { return myLinks.Count; }
		}

		/// <summary>The links that start at this port.</summary>
		public IEnumerable<IGoLink> DestinationLinks
		{
			get { return myLinks.FindAll(l => l.FromPort == this).ToArray(); }
		}

		/// <summary>The links that end at this port.</summary>
		public IEnumerable<IGoLink> SourceLinks
		{
			get { return myLinks.FindAll(l => l.ToPort == this).ToArray(); }
		}

		public bool ContainsLink(IGoLink link)
		{
			return myLinks.Contains(link);
		}

		public virtual bool CanLinkFrom()
		{
			return myIsValidFrom;
		}

		public virtual bool CanLinkTo()
		{
			return myIsValidTo;
		}

		/// <summary>Whether a new link may go from this port to the other: not to itself nor its own node, and not twice.</summary>
		public virtual bool IsValidLink(IGoPort toPort)
		{
			if (toPort == null || toPort == this || !CanLinkFrom() || !toPort.CanLinkTo())
			{
				return false;
			}
			if (Node != null && Node == toPort.Node)
			{
				return false;
			}
			foreach (IGoLink l in myLinks)
			{
				if (l.FromPort == this && l.ToPort == toPort)
				{
					return false;
				}
			}
			return true;
		}

		public void AddLink(IGoLink link)
		{
			if (link == null || myLinks.Contains(link))
			{
				return;
			}
			myLinks.Add(link);
			RaiseChanged(ChangedAddedLink, 0, null, NullRect, 0, link, NullRect);
			OnLinkChanged(link, ChangedAddedLink, 0, null, NullRect, 0, link, NullRect);
		}

		public void RemoveLink(IGoLink link)
		{
			if (!myLinks.Remove(link))
			{
				return;
			}
			RaiseChanged(ChangedRemovedLink, 0, link, NullRect, 0, null, NullRect);
			OnLinkChanged(link, ChangedRemovedLink, 0, link, NullRect, 0, null, NullRect);
		}

		/// <summary>Called when a link is added to or removed from this port, or changes.</summary>
		public virtual void OnLinkChanged(IGoLink l, int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
		{
		}

		internal override void AfterBoundsChanged(RectangleF old)
		{
			base.AfterBoundsChanged(old);
			foreach (IGoLink link in myLinks.ToArray())
			{
				link.OnPortChanged(this, ChangedBounds, 0, null, old, 0, null, Bounds);
			}
		}

		/// <summary>The point where a link to or from <paramref name="other"/> touches this port.</summary>
		public virtual PointF GetLinkPoint(int spot, PointF other)
		{
			if (spot != NoSpot)
			{
				return GetSpotLocation(spot);
			}
			RectangleF r = Bounds;
			PointF c = Center;
			float dx = other.X - c.X;
			float dy = other.Y - c.Y;
			if ((dx == 0 && dy == 0) || r.Width <= 0 || r.Height <= 0)
			{
				return c;
			}
			double t;
			if (myStyle == GoPortStyle.Ellipse || myStyle == GoPortStyle.None && Parent is GoBasicNode && ((GoBasicNode)Parent).Shape is GoEllipse)
			{
				double a = r.Width / 2.0, b = r.Height / 2.0;
				t = 1.0 / Math.Sqrt(dx * dx / (a * a) + dy * dy / (b * b));
			}
			else
			{
				double tx = dx != 0 ? r.Width / 2.0 / Math.Abs(dx) : double.MaxValue;
				double ty = dy != 0 ? r.Height / 2.0 / Math.Abs(dy) : double.MaxValue;
				t = Math.Min(tx, ty);
			}
			if (t >= 1)
			{
				return c;
			}
			return new PointF((float)(c.X + dx * t), (float)(c.Y + dy * t));
		}

		/// <summary>The direction (degrees, 0 = right, 90 = down) in which the link leaves this port.</summary>
		public float GetFromLinkDir(IGoLink link)
		{
			return LinkDir(myFromSpot, link != null ? link.ToPort : null);
		}

		/// <summary>The direction (degrees, 0 = right, 90 = down) from which the link arrives at this port.</summary>
		public float GetToLinkDir(IGoLink link)
		{
			return LinkDir(myToSpot, link != null ? link.FromPort : null);
		}

		private float LinkDir(int spot, IGoPort other)
		{
			switch (spot)
			{
				case MiddleRight: return 0;
				case BottomCenter: return 90;
				case MiddleLeft: return 180;
				case TopCenter: return 270;
			}
			if (other == null)
			{
				return 0;
			}
			PointF a = Center;
			PointF b = other.GoObject.Center;
			double deg = Math.Atan2(b.Y - a.Y, b.X - a.X) * 180 / Math.PI;
			return (float)(deg < 0 ? deg + 360 : deg);
		}

		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			switch (e.SubHint)
			{
				case ChangedStyle:
					Style = (GoPortStyle)e.GetInt(undo);
					break;
				case ChangedAddedLink:
				case ChangedRemovedLink:
					// The link restores its own ends.
					break;
				default:
					base.ChangeValue(e, undo);
					break;
			}
		}

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			GoObject existing = env[this];
			if (existing != null)
			{
				return existing;
			}
			GoPort copy = (GoPort)base.CopyObject(env);
			copy.myLinks = new List<IGoLink>();
			return copy;
		}

		public override GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			RectangleF r = Bounds;
			float cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
			switch (myStyle)
			{
				case GoPortStyle.Ellipse:
					path.AddEllipse(r);
					break;
				case GoPortStyle.Rectangle:
				case GoPortStyle.None:
					path.AddRectangle(r);
					break;
				case GoPortStyle.Triangle:
					path.AddPolygon(new[] { new PointF(cx, r.Y), new PointF(r.Right, r.Bottom), new PointF(r.X, r.Bottom) });
					break;
				case GoPortStyle.Diamond:
					path.AddPolygon(new[] { new PointF(cx, r.Y), new PointF(r.Right, cy), new PointF(cx, r.Bottom), new PointF(r.X, cy) });
					break;
				case GoPortStyle.StopSign:
					float w = r.Width * 0.3f, h = r.Height * 0.3f;
					path.AddPolygon(new[]
					{
						new PointF(r.X + w, r.Y), new PointF(r.Right - w, r.Y), new PointF(r.Right, r.Y + h), new PointF(r.Right, r.Bottom - h),
						new PointF(r.Right - w, r.Bottom), new PointF(r.X + w, r.Bottom), new PointF(r.X, r.Bottom - h), new PointF(r.X, r.Y + h),
					});
					break;
			}
			return path;
		}

		public override void Paint(Graphics g, GoView view)
		{
			if (myStyle != GoPortStyle.None)
			{
				base.Paint(g, view);
			}
		}
	}

	/// <summary>A line through points, with optional arrowheads at its ends.</summary>
	[Serializable]
	public class GoStroke : GoShape
	{
		public const int ChangedAllPoints = 1301;

		/// <summary>How near (document units) a point must be to the line to hit it; set by the view before picking.</summary>
		internal static float PickMargin = 3;

		private List<PointF> myPoints = new List<PointF>();
		private bool myToArrow;
		private bool myFromArrow;
		private float myToArrowLength = 10;
		private float myToArrowShaftLength = 8;
		private float myToArrowWidth = 8;
		private bool myToArrowFilled = true;
		private float myFromArrowLength = 10;
		private float myFromArrowShaftLength = 8;
		private float myFromArrowWidth = 8;
		private bool myFromArrowFilled = true;
		private bool myHighlight;
		private Pen myHighlightPen;

		public int PointsCount
		{
			get { return myPoints.Count; }
		}

		public PointF GetPoint(int i)
		{
			return myPoints[i];
		}

		public PointF[] CopyPointsArray()
		{
			return myPoints.ToArray();
		}

		public void SetPoints(PointF[] points)
		{
			PointF[] old = myPoints.ToArray();
			myPoints = new List<PointF>(points);
			RectangleF oldBounds = Bounds;
			if (myPoints.Count > 0)
			{
				SetBoundsQuietly(BoundsOf(myPoints));
			}
			RaiseChanged(ChangedAllPoints, 0, old, NullRect, 0, points, NullRect);
			if (oldBounds != Bounds)
			{
				RaiseChanged(ChangedBounds, 0, null, oldBounds, 0, null, Bounds);
			}
		}

		public void AddPoint(PointF p)
		{
			PointF[] pts = new PointF[myPoints.Count + 1];
			myPoints.CopyTo(pts);
			pts[pts.Length - 1] = p;
			SetPoints(pts);
		}

		public void SetPoint(int i, PointF p)
		{
			PointF[] pts = myPoints.ToArray();
			pts[i] = p;
			SetPoints(pts);
		}

		public void ClearPoints()
		{
			SetPoints(new PointF[0]);
		}

		public bool ToArrow { get { return myToArrow; } set { myToArrow = value; InvalidateViews(); } }
		public bool FromArrow { get { return myFromArrow; } set { myFromArrow = value; InvalidateViews(); } }
		public float ToArrowLength { get { return myToArrowLength; } set { myToArrowLength = value; InvalidateViews(); } }
		public float ToArrowShaftLength { get { return myToArrowShaftLength; } set { myToArrowShaftLength = value; InvalidateViews(); } }
		public float ToArrowWidth { get { return myToArrowWidth; } set { myToArrowWidth = value; InvalidateViews(); } }
		public bool ToArrowFilled { get { return myToArrowFilled; } set { myToArrowFilled = value; InvalidateViews(); } }
		public float FromArrowLength { get { return myFromArrowLength; } set { myFromArrowLength = value; InvalidateViews(); } }
		public float FromArrowShaftLength { get { return myFromArrowShaftLength; } set { myFromArrowShaftLength = value; InvalidateViews(); } }
		public float FromArrowWidth { get { return myFromArrowWidth; } set { myFromArrowWidth = value; InvalidateViews(); } }
		public bool FromArrowFilled { get { return myFromArrowFilled; } set { myFromArrowFilled = value; InvalidateViews(); } }

		/// <summary>Whether the line is drawn over a wider line of the highlight pen.</summary>
		public bool Highlight { get { return myHighlight; } set { myHighlight = value; InvalidateViews(); } }

		public Pen HighlightPen { get { return myHighlightPen; } set { myHighlightPen = value; InvalidateViews(); } }

		public Color HighlightPenColor
		{
			get { return myHighlightPen != null ? myHighlightPen.Color : Color.Empty; }
			set { HighlightPen = new Pen(value, myHighlightPen != null ? myHighlightPen.Width : PenWidth + 4); }
		}

		protected override void OnBoundsChanged(RectangleF old)
		{
			RectangleF now = Bounds;
			for (int i = 0; i < myPoints.Count; i++)
			{
				myPoints[i] = MapPoint(myPoints[i], old, now);
			}
		}

		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			if (e.SubHint == ChangedAllPoints)
			{
				SetPoints((PointF[])e.GetValue(undo));
			}
			else
			{
				base.ChangeValue(e, undo);
			}
		}

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			GoObject existing = env[this];
			if (existing != null)
			{
				return existing;
			}
			GoStroke copy = (GoStroke)base.CopyObject(env);
			copy.myPoints = new List<PointF>(myPoints);
			return copy;
		}

		public override GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			if (myPoints.Count >= 2)
			{
				path.AddLines(myPoints.ToArray());
			}
			return path;
		}

		public override bool ContainsPoint(PointF p)
		{
			float margin = Math.Max(PenWidth / 2, PickMargin);
			for (int i = 0; i + 1 < myPoints.Count; i++)
			{
				if (DistanceToSegment(p, myPoints[i], myPoints[i + 1]) <= margin)
				{
					return true;
				}
			}
			return false;
		}

		internal static float DistanceToSegment(PointF p, PointF a, PointF b)
		{
			float dx = b.X - a.X, dy = b.Y - a.Y;
			float len2 = dx * dx + dy * dy;
			float t = len2 > 0 ? Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2)) : 0;
			float x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
			return (float)Math.Sqrt(x * x + y * y);
		}

		public override void Paint(Graphics g, GoView view)
		{
			if (myPoints.Count < 2)
			{
				return;
			}
			PointF[] pts = myPoints.ToArray();
			if (myHighlight && myHighlightPen != null)
			{
				g.DrawLines(myHighlightPen, pts);
			}
			Pen pen = Pen;
			if (pen == null)
			{
				return;
			}
			g.DrawLines(pen, pts);
			if (myToArrow)
			{
				DrawArrow(g, pen, pts[pts.Length - 2], pts[pts.Length - 1], myToArrowLength, myToArrowShaftLength, myToArrowWidth, myToArrowFilled);
			}
			if (myFromArrow)
			{
				DrawArrow(g, pen, pts[1], pts[0], myFromArrowLength, myFromArrowShaftLength, myFromArrowWidth, myFromArrowFilled);
			}
		}

		/// <summary>An arrowhead with its tip at <paramref name="tip"/>, pointing away from <paramref name="from"/>.</summary>
		private static void DrawArrow(Graphics g, Pen pen, PointF from, PointF tip, float length, float shaft, float width, bool filled)
		{
			float dx = tip.X - from.X, dy = tip.Y - from.Y;
			float len = (float)Math.Sqrt(dx * dx + dy * dy);
			if (len == 0)
			{
				return;
			}
			float ux = dx / len, uy = dy / len;
			PointF back = new PointF(tip.X - ux * length, tip.Y - uy * length);
			PointF notch = new PointF(tip.X - ux * shaft, tip.Y - uy * shaft);
			PointF left = new PointF(back.X - uy * width / 2, back.Y + ux * width / 2);
			PointF right = new PointF(back.X + uy * width / 2, back.Y - ux * width / 2);
			PointF[] head = { tip, left, notch, right };
			if (filled)
			{
				using (Brush b = new SolidBrush(pen.Color))
				{
					g.FillPolygon(b, head);
				}
			}
			using (Pen p = new Pen(pen.Color, pen.Width))
			{
				g.DrawPolygon(p, head);
			}
		}
	}

	/// <summary>How a link's inner points follow when its ends move; this stand-in always draws a straight line.</summary>
	public enum GoLinkAdjustingStyle
	{
		Calculate,
		Scale,
		Stretch,
		End,
	}

	/// <summary>A straight link between two ports; it recalculates its line whenever a port moves.</summary>
	[Serializable]
	public class GoLink : GoStroke, IGoLink
	{
		public const int ChangedFromPort = 1302;
		public const int ChangedToPort = 1303;

		private IGoPort myFromPort;
		private IGoPort myToPort;
		private GoLinkAdjustingStyle myAdjustingStyle = GoLinkAdjustingStyle.Calculate;

		public GoObject GoObject
		{
			get { return this; }
		}

		/// <summary>The link that ports and documents know: the labeled link this one belongs to, or itself.</summary>
		public GoObject AbstractLink
		{
			get
			{
				GoLabeledLink labeled = Parent as GoLabeledLink;
				return labeled != null ? (GoObject)labeled : this;
			}
		}

		private IGoLink AbstractIGoLink
		{
			get { return (IGoLink)AbstractLink; }
		}

		public IGoPort FromPort
		{
			get { return myFromPort; }
			set
			{
				IGoPort old = myFromPort;
				if (old == value)
				{
					return;
				}
				if (old != null)
				{
					old.RemoveLink(AbstractIGoLink);
				}
				myFromPort = value;
				if (value != null)
				{
					value.AddLink(AbstractIGoLink);
				}
				CalculateStroke();
				RaiseChanged(ChangedFromPort, 0, old, NullRect, 0, value, NullRect);
			}
		}

		public IGoPort ToPort
		{
			get { return myToPort; }
			set
			{
				IGoPort old = myToPort;
				if (old == value)
				{
					return;
				}
				if (old != null)
				{
					old.RemoveLink(AbstractIGoLink);
				}
				myToPort = value;
				if (value != null)
				{
					value.AddLink(AbstractIGoLink);
				}
				CalculateStroke();
				RaiseChanged(ChangedToPort, 0, old, NullRect, 0, value, NullRect);
			}
		}

		public IGoNode FromNode
		{
			get { return myFromPort != null ? myFromPort.Node : null; }
		}

		public IGoNode ToNode
		{
			get { return myToPort != null ? myToPort.Node : null; }
		}

		/// <summary>
		/// CalculateStroke never reads this value and, when it runs with at least one port, sets
		/// exactly two points, unlike Northwoods.Go, where GoLink uses the adjusting style to
		/// decide how its inner points move when a port moves.
		/// </summary>
		public GoLinkAdjustingStyle AdjustingStyle
		{
			get { return myAdjustingStyle; }
			set { myAdjustingStyle = value; }
		}

		public IGoPort GetOtherPort(IGoPort port)
		{
			return port == myFromPort ? myToPort : port == myToPort ? myFromPort : null;
		}

		public IGoNode GetOtherNode(IGoNode node)
		{
			return node == FromNode ? ToNode : node == ToNode ? FromNode : null;
		}

		/// <summary>Registers the link at its ports (when it enters a document).</summary>
		internal void AttachToPorts()
		{
			if (myFromPort != null)
			{
				myFromPort.AddLink(AbstractIGoLink);
			}
			if (myToPort != null)
			{
				myToPort.AddLink(AbstractIGoLink);
			}
			CalculateStroke();
		}

		/// <summary>Unregisters the link from its ports (when it leaves a document); the link keeps its ends.</summary>
		internal void DetachFromPorts()
		{
			if (myFromPort != null)
			{
				myFromPort.RemoveLink(AbstractIGoLink);
			}
			if (myToPort != null)
			{
				myToPort.RemoveLink(AbstractIGoLink);
			}
		}

		/// <summary>Draws the line from the from-port to the to-port.</summary>
		public virtual void CalculateStroke()
		{
			if (myFromPort == null && myToPort == null)
			{
				return;
			}
			if (myFromPort == null || myToPort == null)
			{
				PointF c = (myFromPort ?? myToPort).GoObject.Center;
				SetPoints(new[] { c, c });
				return;
			}
			PointF fromCenter = myFromPort.GoObject.Center;
			PointF toCenter = myToPort.GoObject.Center;
			GoPort fp = myFromPort as GoPort;
			GoPort tp = myToPort as GoPort;
			PointF a = fp != null ? fp.GetLinkPoint(fp.FromSpot, toCenter) : fromCenter;
			PointF b = tp != null ? tp.GetLinkPoint(tp.ToSpot, fromCenter) : toCenter;
			SetPoints(new[] { a, b });
		}

		public virtual void OnPortChanged(IGoPort port, int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
		{
			CalculateStroke();
		}

		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			switch (e.SubHint)
			{
				case ChangedFromPort:
					FromPort = (IGoPort)e.GetValue(undo);
					break;
				case ChangedToPort:
					ToPort = (IGoPort)e.GetValue(undo);
					break;
				default:
					base.ChangeValue(e, undo);
					break;
			}
		}

		/// <summary>The copy ends at the copies of its ports, when those were copied before it; it registers when added to a document.</summary>
		public override GoObject CopyObject(GoCopyDictionary env)
		{
			GoObject existing = env[this];
			if (existing != null)
			{
				return existing;
			}
			GoLink copy = (GoLink)base.CopyObject(env);
			copy.myFromPort = myFromPort != null ? env[myFromPort.GoObject] as IGoPort : null;
			copy.myToPort = myToPort != null ? env[myToPort.GoObject] as IGoPort : null;
			return copy;
		}
	}

	/// <summary>A link with labels: a group of the real link (<see cref="RealLink"/>) and up to three label objects.</summary>
	[Serializable]
	public class GoLabeledLink : GoGroup, IGoLink
	{
		private GoLink myRealLink;
		private GoObject myFromLabel;
		private GoObject myMidLabel;
		private GoObject myToLabel;
		private string myToolTipText;

		public GoLabeledLink()
		{
			myRealLink = CreateRealLink();
			myRealLink.Selectable = false;
			Add(myRealLink);
		}

		protected virtual GoLink CreateRealLink()
		{
			return new GoLink();
		}

		public GoLink RealLink
		{
			get { return myRealLink; }
		}

		public GoObject GoObject
		{
			get { return this; }
		}

		public override GoObject SelectionObject
		{
			get { return myRealLink; }
		}

		public GoObject FromLabel { get { return myFromLabel; } set { myFromLabel = SetLabel(myFromLabel, value); } }
		public GoObject MidLabel { get { return myMidLabel; } set { myMidLabel = SetLabel(myMidLabel, value); } }
		public GoObject ToLabel { get { return myToLabel; } set { myToLabel = SetLabel(myToLabel, value); } }

		private GoObject SetLabel(GoObject old, GoObject value)
		{
			if (old == value)
			{
				return old;
			}
			if (old != null)
			{
				Remove(old);
			}
			if (value != null)
			{
				Add(value);
			}
			return value;
		}

		public IGoPort FromPort { get { return myRealLink.FromPort; } set { myRealLink.FromPort = value; } }
		public IGoPort ToPort { get { return myRealLink.ToPort; } set { myRealLink.ToPort = value; } }
		public IGoNode FromNode { get { return myRealLink.FromNode; } }
		public IGoNode ToNode { get { return myRealLink.ToNode; } }

		public Pen Pen { get { return myRealLink.Pen; } set { myRealLink.Pen = value; } }
		public Color PenColor { get { return myRealLink.PenColor; } set { myRealLink.PenColor = value; } }
		public float PenWidth { get { return myRealLink.PenWidth; } set { myRealLink.PenWidth = value; } }
		public bool Highlight { get { return myRealLink.Highlight; } set { myRealLink.Highlight = value; } }
		public Pen HighlightPen { get { return myRealLink.HighlightPen; } set { myRealLink.HighlightPen = value; } }
		public Color HighlightPenColor { get { return myRealLink.HighlightPenColor; } set { myRealLink.HighlightPenColor = value; } }
		public bool ToArrow { get { return myRealLink.ToArrow; } set { myRealLink.ToArrow = value; } }
		public float ToArrowLength { get { return myRealLink.ToArrowLength; } set { myRealLink.ToArrowLength = value; } }
		public float ToArrowShaftLength { get { return myRealLink.ToArrowShaftLength; } set { myRealLink.ToArrowShaftLength = value; } }
		public float ToArrowWidth { get { return myRealLink.ToArrowWidth; } set { myRealLink.ToArrowWidth = value; } }
		public bool ToArrowFilled { get { return myRealLink.ToArrowFilled; } set { myRealLink.ToArrowFilled = value; } }
		public bool FromArrow { get { return myRealLink.FromArrow; } set { myRealLink.FromArrow = value; } }
		public GoLinkAdjustingStyle AdjustingStyle { get { return myRealLink.AdjustingStyle; } set { myRealLink.AdjustingStyle = value; } }

		public string ToolTipText
		{
			get { return myToolTipText; }
			set { myToolTipText = value; }
		}

		public override string GetToolTip(GoView view)
		{
			return myToolTipText;
		}

		public IGoPort GetOtherPort(IGoPort port)
		{
			return myRealLink.GetOtherPort(port);
		}

		public IGoNode GetOtherNode(IGoNode node)
		{
			return myRealLink.GetOtherNode(node);
		}

		/// <summary>Called by a port of this link when it changes; the line follows.</summary>
		public virtual void OnPortChanged(IGoPort port, int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
		{
			myRealLink.OnPortChanged(port, subhint, oldI, oldVal, oldRect, newI, newVal, newRect);
		}

		/// <summary>The labels sit at the start, the middle and the end of the line.</summary>
		public override void LayoutChildren(GoObject childchanged)
		{
			if (myRealLink == null || myRealLink.PointsCount < 2)
			{
				return;
			}
			PointF a = myRealLink.GetPoint(0);
			PointF b = myRealLink.GetPoint(myRealLink.PointsCount - 1);
			if (myMidLabel != null)
			{
				myMidLabel.Center = new PointF((a.X + b.X) / 2, (a.Y + b.Y) / 2);
			}
			if (myFromLabel != null)
			{
				myFromLabel.Center = a;
			}
			if (myToLabel != null)
			{
				myToLabel.Center = b;
			}
		}

		protected override void CopyChildren(GoGroup newgroup, GoCopyDictionary env)
		{
			base.CopyChildren(newgroup, env);
			GoLabeledLink l = (GoLabeledLink)newgroup;
			l.myRealLink = (GoLink)env[myRealLink];
			l.myFromLabel = env[myFromLabel];
			l.myMidLabel = env[myMidLabel];
			l.myToLabel = env[myToLabel];
		}
	}
}

// Stand-in for the diagram library Northwoods.Go (GoDiagram): GoView, the Windows Forms control that draws a document with GDI+ and handles selection, editing, zoom, scrolling and printing; with its selection, events, context menu, overview and palette.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Northwoods.Go
{
	public enum GoViewGridStyle
	{
		None,
		Dot,
		Cross,
		Line,
	}

	public enum GoViewSnapStyle
	{
		None,
		Jump,
		After,
	}

	public enum GoPickInRectangleStyle
	{
		AnyContained,
		AnyIntersectsBounds,
		SelectableOnlyContained,
		SelectableOnlyIntersectsBounds,
	}

	/// <summary>A mouse or keyboard input of a view, in view and document coordinates.</summary>
	public class GoInputEventArgs : EventArgs
	{
		public GoInputEventArgs()
		{
		}

		public GoInputEventArgs(GoInputEventArgs evt)
		{
			if (evt != null)
			{
				ViewPoint = evt.ViewPoint;
				DocPoint = evt.DocPoint;
				Buttons = evt.Buttons;
				Modifiers = evt.Modifiers;
				Delta = evt.Delta;
				Key = evt.Key;
				DoubleClick = evt.DoubleClick;
				MouseEventArgs = evt.MouseEventArgs;
				DragEventArgs = evt.DragEventArgs;
			}
		}

		public Point ViewPoint { get; set; }
		public PointF DocPoint { get; set; }
		public MouseButtons Buttons { get; set; }
		public Keys Modifiers { get; set; }
		public int Delta { get; set; }
		public Keys Key { get; set; }
		public bool DoubleClick { get; set; }
		public MouseEventArgs MouseEventArgs { get; set; }
		public DragEventArgs DragEventArgs { get; set; }

		public bool Control
		{
			get { return (Modifiers & Keys.Control) != 0; }
		}

		public bool Shift
		{
			get { return (Modifiers & Keys.Shift) != 0; }
		}

		public bool Alt
		{
			get { return (Modifiers & Keys.Alt) != 0; }
		}
	}

	/// <summary>An input on an object: the deepest object at the point.</summary>
	public class GoObjectEventArgs : GoInputEventArgs
	{
		public GoObjectEventArgs(GoObject obj, GoInputEventArgs evt)
			: base(evt)
		{
			GoObject = obj;
		}

		public GoObject GoObject { get; private set; }
	}

	public class GoSelectionEventArgs : EventArgs
	{
		public GoSelectionEventArgs(GoObject obj)
		{
			GoObject = obj;
		}

		public GoObject GoObject { get; private set; }
	}

	public delegate void GoInputEventHandler(object sender, GoInputEventArgs e);

	public delegate void GoSelectionEventHandler(object sender, GoSelectionEventArgs e);

	/// <summary>The selected objects of a view; the first one is the primary selection.</summary>
	public class GoSelection : GoCollection
	{
		private readonly GoView myView;
		private readonly Dictionary<GoObject, KeyValuePair<RectangleF, IGoHandle>> myHandles = new Dictionary<GoObject, KeyValuePair<RectangleF, IGoHandle>>();

		public GoSelection(GoView view)
		{
			myView = view;
		}

		public GoView View
		{
			get { return myView; }
		}

		public GoObject Primary
		{
			get { return First; }
		}

		public override void Add(GoObject obj)
		{
			if (obj == null || Contains(obj))
			{
				return;
			}
			base.Add(obj);
			if (myView != null)
			{
				myView.RaiseGotSelection(obj);
			}
		}

		public override bool Remove(GoObject obj)
		{
			if (!base.Remove(obj))
			{
				return false;
			}
			myHandles.Remove(obj);
			if (myView != null)
			{
				myView.RaiseLostSelection(obj);
			}
			return true;
		}

		public override void Clear()
		{
			foreach (GoObject obj in CopyArray())
			{
				Remove(obj);
			}
		}

		/// <summary>Makes the object the only selected one.</summary>
		public void Select(GoObject obj)
		{
			foreach (GoObject other in CopyArray())
			{
				if (other != obj)
				{
					Remove(other);
				}
			}
			Add(obj);
		}

		public void Toggle(GoObject obj)
		{
			if (Contains(obj))
			{
				Remove(obj);
			}
			else
			{
				Add(obj);
			}
		}

		public void RemoveAllSelectionHandles()
		{
			myHandles.Clear();
			if (myView != null)
			{
				myView.Invalidate();
			}
		}

		public void AddAllSelectionHandles()
		{
			if (myView != null)
			{
				myView.Invalidate();
			}
		}

		/// <summary>The outline of a selected object, made again when the object's selection outline moved.</summary>
		internal IGoHandle GetHandle(GoObject obj)
		{
			GoObject so = obj.SelectionObject ?? obj;
			KeyValuePair<RectangleF, IGoHandle> entry;
			if (myHandles.TryGetValue(obj, out entry) && entry.Key == so.Bounds)
			{
				return entry.Value;
			}
			IGoHandle handle = so.CreateBoundingHandle();
			if (handle != null)
			{
				handle.HandledObject = obj;
			}
			myHandles[obj] = new KeyValuePair<RectangleF, IGoHandle>(so.Bounds, handle);
			return handle;
		}
	}

	/// <summary>A context menu opened on a view; its items find the view again with <see cref="FindView"/>.</summary>
	public class GoContextMenu : ContextMenu
	{
		public GoContextMenu(GoView view)
		{
			View = view;
		}

		public GoView View { get; private set; }

		/// <summary>The view of the context menu that holds the item (null if none).</summary>
		public static GoView FindView(MenuItem item)
		{
			Menu menu = item;
			while (menu != null)
			{
				GoContextMenu gcm = menu as GoContextMenu;
				if (gcm != null)
				{
					return gcm.View;
				}
				ContextMenu cm = menu as ContextMenu;
				if (cm != null)
				{
					return cm.SourceControl as GoView;
				}
				MenuItem mi = menu as MenuItem;
				menu = mi != null ? mi.Parent : null;
			}
			return null;
		}
	}

	/// <summary>
	/// A Windows Forms control showing a document at a scale (<see cref="DocScale"/>) and position
	/// (<see cref="DocPosition"/>, the document point at the top-left corner). The current tool handles the mouse:
	/// by default click selects, dragging moves the selection, dragging from a port to a port draws a link, dragging
	/// on the background selects by rectangle, the wheel zooms.
	/// </summary>
	public class GoView : Control
	{
		private static List<GoObject> theClipboard;

		private GoDocument myDocument;
		private readonly GoSelection mySelection;
		private float myDocScale = 1;
		private PointF myDocPosition;
		private readonly HScrollBar myHBar;
		private readonly VScrollBar myVBar;
		private int myHBase;
		private int myVBase;
		private bool mySettingBars;
		private bool myScrollDirty = true;
		private readonly ToolTip myToolTip;
		private string myToolTipText;
		private IGoTool myTool;
		private IGoTool myDefaultTool;
		private GoInputEventArgs myLastInput = new GoInputEventArgs();
		private GoInputEventArgs myFirstInput = new GoInputEventArgs();
		private bool myMouseDown;
		private GoObject myHoverObject;
		private GoControl myEditControl;
		private int myUpdateCount;
		private readonly GoChangedEventHandler myDocumentChangedHandler;

		internal RectangleF? RubberBandFeedback;
		internal PointF[] LinkFeedback;

		public event GoSelectionEventHandler ObjectGotSelection;
		public event GoSelectionEventHandler ObjectLostSelection;
		public event GoSelectionEventHandler LinkCreated;
		public event GoSelectionEventHandler ObjectEdited;
		public event GoInputEventHandler BackgroundSingleClicked;
		public event GoInputEventHandler BackgroundContextClicked;
		public event EventHandler SelectionMoved;
		public event PropertyChangedEventHandler PropertyChanged;

		public GoView()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			base.BackColor = Color.White;

			AllowSelect = true;
			AllowMove = true;
			AllowCopy = true;
			AllowDelete = true;
			AllowInsert = true;
			AllowLink = true;
			AllowEdit = true;
			AllowResize = true;
			AllowReshape = true;
			AllowDragOut = true;
			ArrowMoveSmall = 1;
			ArrowMoveLarge = 10;
			DragsRealtime = true;
			ShowsNegativeCoordinates = true;
			ContextClickSingleSelection = true;
			GridStyle = GoViewGridStyle.None;
			GridCellSize = new SizeF(50, 50);
			GridLineColor = Color.LightGray;
			GridSnapDrag = GoViewSnapStyle.None;
			PrimarySelectionColor = Color.Chartreuse;
			SecondarySelectionColor = Color.Cyan;
			NoFocusSelectionColor = Color.Gray;
			NewLinkClass = typeof(GoLink);

			myHBar = new HScrollBar();
			myVBar = new VScrollBar();
			myHBar.Scroll += (s, e) => HandleScroll(s, e);
			myVBar.Scroll += (s, e) => HandleScroll(s, e);
			Controls.Add(myHBar);
			Controls.Add(myVBar);
			myToolTip = new ToolTip();

			mySelection = new GoSelection(this);
			myDefaultTool = new GoToolManager(this);
			myTool = myDefaultTool;
			AllowDrop = true;

			myDocumentChangedHandler = (s, e) => OnDocumentChanged(s, e);
			SetDocument(CreateDocument() ?? new GoDocument());
		}

		#region Document

		/// <summary>Makes the view's first document (called when the view is made).</summary>
		public virtual GoDocument CreateDocument()
		{
			return new GoDocument();
		}

		public GoDocument Document
		{
			get { return myDocument; }
			set
			{
				if (value == null || value == myDocument)
				{
					return;
				}
				SetDocument(value);
				OnPropertyChanged(new PropertyChangedEventArgs("Document"));
			}
		}

		private void SetDocument(GoDocument doc)
		{
			DoEndEdit();
			mySelection.Clear();
			if (myDocument != null)
			{
				myDocument.Changed -= myDocumentChangedHandler;
				myDocument.Views.Remove(this);
			}
			myDocument = doc;
			if (doc != null)
			{
				doc.Changed += myDocumentChangedHandler;
				doc.Views.Add(this);
			}
			myHoverObject = null;
			myScrollDirty = true;
			Invalidate();
		}

		/// <summary>The layers shown: those of the document.</summary>
		public GoLayerCollection Layers
		{
			get { return myDocument.Layers; }
		}

		public GoSelection Selection
		{
			get { return mySelection; }
		}

		protected virtual void OnDocumentChanged(object sender, GoChangedEventArgs e)
		{
			if (e.Hint == GoDocument.RemovedObject && e.GoObject != null)
			{
				mySelection.Remove(e.GoObject);
				if (myHoverObject != null && (myHoverObject == e.GoObject || myHoverObject.IsChildOf(e.GoObject)))
				{
					myHoverObject = null;
				}
			}
			if (e.Hint == GoDocument.InsertedObject || e.Hint == GoDocument.RemovedObject)
			{
				myScrollDirty = true;
				InvalidateDocument();
			}
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs evt)
		{
			PropertyChanged?.Invoke(this, evt);
		}

		internal void InvalidateDocument()
		{
			if (myUpdateCount == 0)
			{
				Invalidate();
			}
		}

		internal void DocumentSizeChanged()
		{
			myScrollDirty = true;
			InvalidateDocument();
		}

		/// <summary>Repaints the view and updates its scroll bars.</summary>
		public void UpdateView()
		{
			myScrollDirty = true;
			Invalidate();
		}

		public void BeginUpdate()
		{
			myUpdateCount++;
		}

		public void EndUpdate()
		{
			if (myUpdateCount > 0 && --myUpdateCount == 0)
			{
				Invalidate();
			}
		}

		#endregion

		#region Permissions and settings

		public bool AllowSelect { get; set; }
		public bool AllowMove { get; set; }
		public bool AllowCopy { get; set; }
		public bool AllowDelete { get; set; }
		public bool AllowInsert { get; set; }
		public bool AllowLink { get; set; }
		public bool AllowEdit { get; set; }
		public bool AllowResize { get; set; }
		public bool AllowReshape { get; set; }
		public bool AllowDragOut { get; set; }
		public float ArrowMoveSmall { get; set; }
		public float ArrowMoveLarge { get; set; }
		public bool DragsRealtime { get; set; }
		public bool ShowsNegativeCoordinates { get; set; }

		/// <summary>Whether a context click on an unselected object makes it the only selected one (otherwise it is added).</summary>
		public bool ContextClickSingleSelection { get; set; }

		public bool CanSelectObjects() { return AllowSelect && myDocument.CanSelectObjects(); }
		public bool CanMoveObjects() { return AllowMove && myDocument.CanMoveObjects(); }
		public bool CanCopyObjects() { return AllowCopy && myDocument.CanCopyObjects(); }
		public bool CanDeleteObjects() { return AllowDelete && myDocument.CanDeleteObjects(); }
		public bool CanInsertObjects() { return AllowInsert && myDocument.CanInsertObjects(); }
		public bool CanLinkObjects() { return AllowLink && myDocument.CanLinkObjects(); }
		public bool CanEditObjects() { return AllowEdit && myDocument.CanEditObjects(); }

		public GoViewGridStyle GridStyle { get { return myGridStyle; } set { myGridStyle = value; Invalidate(); } }
		private GoViewGridStyle myGridStyle;
		public SizeF GridCellSize { get { return myGridCellSize; } set { myGridCellSize = value; Invalidate(); } }
		private SizeF myGridCellSize;
		public PointF GridOrigin { get { return myGridOrigin; } set { myGridOrigin = value; Invalidate(); } }
		private PointF myGridOrigin;
		public Color GridLineColor { get { return myGridLineColor; } set { myGridLineColor = value; Invalidate(); } }
		private Color myGridLineColor;
		public GoViewSnapStyle GridSnapDrag { get; set; }

		public Color PrimarySelectionColor { get; set; }
		public Color SecondarySelectionColor { get; set; }
		public Color NoFocusSelectionColor { get; set; }

		/// <summary>The images of <see cref="GoImage"/> objects that name an index but no list.</summary>
		public ImageList ImageList { get; set; }

		/// <summary>The class of the links drawn with the mouse (an <see cref="IGoLink"/> with a constructor without arguments).</summary>
		public Type NewLinkClass { get; set; }

		/// <summary>The grid point nearest to p (p itself without snapping).</summary>
		public PointF SnapPoint(PointF p)
		{
			if (GridSnapDrag == GoViewSnapStyle.None || myGridCellSize.Width <= 0 || myGridCellSize.Height <= 0)
			{
				return p;
			}
			return new PointF(
				myGridOrigin.X + (float)Math.Round((p.X - myGridOrigin.X) / myGridCellSize.Width) * myGridCellSize.Width,
				myGridOrigin.Y + (float)Math.Round((p.Y - myGridOrigin.Y) / myGridCellSize.Height) * myGridCellSize.Height);
		}

		#endregion

		#region Scale, position, coordinates

		public float DocScale
		{
			get { return myDocScale; }
			set
			{
				float s = LimitDocScale(value);
				if (s <= 0 || float.IsNaN(s) || float.IsInfinity(s) || s == myDocScale)
				{
					return;
				}
				myDocScale = s;
				ViewChanged("DocScale");
			}
		}

		public PointF DocPosition
		{
			get { return myDocPosition; }
			set
			{
				if (value == myDocPosition || float.IsNaN(value.X) || float.IsNaN(value.Y))
				{
					return;
				}
				myDocPosition = value;
				ViewChanged("DocPosition");
			}
		}

		private void ViewChanged(string property)
		{
			DoEndEdit();
			myScrollDirty = true;
			Invalidate();
			OnPropertyChanged(new PropertyChangedEventArgs(property));
		}

		/// <summary>Keeps a scale inside the range the view allows.</summary>
		public virtual float LimitDocScale(float s)
		{
			return Math.Max(0.01f, Math.Min(100f, s));
		}

		internal virtual bool ShowsScrollBars
		{
			get { return true; }
		}

		/// <summary>The part of the control the document is drawn in (without the scroll bars).</summary>
		public Size DisplaySize
		{
			get
			{
				Size c = ClientSize;
				bool bars = ShowsScrollBars;
				int w = c.Width - (bars ? SystemInformation.VerticalScrollBarWidth : 0);
				int h = c.Height - (bars ? SystemInformation.HorizontalScrollBarHeight : 0);
				return new Size(Math.Max(1, w), Math.Max(1, h));
			}
		}

		/// <summary>The visible part of the document.</summary>
		public RectangleF DocExtent
		{
			get
			{
				Size d = DisplaySize;
				return new RectangleF(myDocPosition, new SizeF(d.Width / myDocScale, d.Height / myDocScale));
			}
		}

		public PointF ConvertViewToDoc(Point p)
		{
			return new PointF(p.X / myDocScale + myDocPosition.X, p.Y / myDocScale + myDocPosition.Y);
		}

		public SizeF ConvertViewToDoc(Size s)
		{
			return new SizeF(s.Width / myDocScale, s.Height / myDocScale);
		}

		public RectangleF ConvertViewToDoc(Rectangle r)
		{
			return new RectangleF(ConvertViewToDoc(r.Location), ConvertViewToDoc(r.Size));
		}

		public Point ConvertDocToView(PointF p)
		{
			return new Point(ToInt((p.X - myDocPosition.X) * myDocScale), ToInt((p.Y - myDocPosition.Y) * myDocScale));
		}

		public Size ConvertDocToView(SizeF s)
		{
			return new Size(ToInt(s.Width * myDocScale), ToInt(s.Height * myDocScale));
		}

		public Rectangle ConvertDocToView(RectangleF r)
		{
			return new Rectangle(ConvertDocToView(r.Location), ConvertDocToView(r.Size));
		}

		private static int ToInt(double v)
		{
			if (double.IsNaN(v))
			{
				return 0;
			}
			return (int)Math.Round(Math.Max(-1e9, Math.Min(1e9, v)));
		}

		/// <summary>The bounds used to fit the document into the view.</summary>
		public virtual RectangleF ComputeDocumentBounds()
		{
			return GoDocument.ComputeBounds(myDocument, this);
		}

		/// <summary>Scales and centres the view so that the whole document is visible.</summary>
		public virtual void RescaleToFit()
		{
			RectangleF b = myDocument.Bounds;
			if (b.Width <= 0 && b.Height <= 0)
			{
				return;
			}
			Size d = DisplaySize;
			float sx = b.Width > 0 ? d.Width / b.Width : float.MaxValue;
			float sy = b.Height > 0 ? d.Height / b.Height : float.MaxValue;
			DocScale = Math.Min(sx, sy);
			DocPosition = new PointF(b.X + b.Width / 2 - d.Width / (2 * myDocScale), b.Y + b.Height / 2 - d.Height / (2 * myDocScale));
		}

		/// <summary>Sets the scale and centres the view on the document point.</summary>
		public virtual void RescaleWithCenter(float newscale, PointF docPt)
		{
			DocScale = newscale;
			RectangleF e = DocExtent;
			DocPosition = new PointF(docPt.X - e.Width / 2, docPt.Y - e.Height / 2);
		}

		public virtual void UpdateScrollBars()
		{
			if (!ShowsScrollBars)
			{
				return;
			}
			RectangleF ext = DocExtent;
			RectangleF all = GoObject.Union(myDocument.Bounds, ext);
			mySettingBars = true;
			try
			{
				myHBase = SetBar(myHBar, all.X, all.Right, ext.X, ext.Width);
				myVBase = SetBar(myVBar, all.Y, all.Bottom, ext.Y, ext.Height);
			}
			finally
			{
				mySettingBars = false;
			}
		}

		/// <summary>Sets a scroll bar in view pixels relative to the start of the range; returns that start.</summary>
		private int SetBar(ScrollBar bar, float min, float max, float pos, float extent)
		{
			int start = ToInt(min * myDocScale);
			int range = Math.Max(1, ToInt(max * myDocScale) - start);
			int large = Math.Max(1, Math.Min(range, ToInt(extent * myDocScale)));
			bar.Minimum = 0;
			bar.Maximum = range - 1;
			bar.LargeChange = large;
			bar.SmallChange = Math.Max(1, large / 10);
			int value = ToInt(pos * myDocScale) - start;
			bar.Value = Math.Max(0, Math.Min(value, Math.Max(0, range - large)));
			return start;
		}

		public virtual void HandleScroll(object sender, ScrollEventArgs e)
		{
			if (mySettingBars)
			{
				return;
			}
			if (sender == myHBar)
			{
				DocPosition = new PointF((myHBase + e.NewValue) / myDocScale, myDocPosition.Y);
			}
			else if (sender == myVBar)
			{
				DocPosition = new PointF(myDocPosition.X, (myVBase + e.NewValue) / myDocScale);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			LayoutScrollBars();
		}

		private void LayoutScrollBars()
		{
			bool show = ShowsScrollBars;
			myHBar.Visible = show;
			myVBar.Visible = show;
			if (!show)
			{
				return;
			}
			Size c = ClientSize;
			int bw = SystemInformation.VerticalScrollBarWidth;
			int bh = SystemInformation.HorizontalScrollBarHeight;
			myHBar.SetBounds(0, Math.Max(0, c.Height - bh), Math.Max(0, c.Width - bw), bh);
			myVBar.SetBounds(Math.Max(0, c.Width - bw), 0, bw, Math.Max(0, c.Height - bh));
			myScrollDirty = true;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutScrollBars();
			Invalidate();
		}

		#endregion

		#region Painting

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (myScrollDirty)
			{
				myScrollDirty = false;
				UpdateScrollBars();
			}
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			GraphicsState state = g.Save();
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.ScaleTransform(myDocScale, myDocScale);
			g.TranslateTransform(-myDocPosition.X, -myDocPosition.Y);
			RectangleF clip = ConvertViewToDoc(e.ClipRectangle);
			PaintGrid(g, clip);
			PaintObjects(g, clip, this);
			PaintSelection(g);
			PaintFeedback(g);
			PaintOverlay(g);
			g.Restore(state);
			base.OnPaint(e);
		}

		private void PaintGrid(Graphics g, RectangleF clip)
		{
			SizeF cell = myGridCellSize;
			if (myGridStyle == GoViewGridStyle.None || cell.Width * myDocScale < 4 || cell.Height * myDocScale < 4)
			{
				return;
			}
			float x0 = myGridOrigin.X + (float)Math.Floor((clip.X - myGridOrigin.X) / cell.Width) * cell.Width;
			float y0 = myGridOrigin.Y + (float)Math.Floor((clip.Y - myGridOrigin.Y) / cell.Height) * cell.Height;
			using (Pen pen = new Pen(myGridLineColor, 0))
			using (Brush brush = new SolidBrush(myGridLineColor))
			{
				if (myGridStyle == GoViewGridStyle.Line)
				{
					for (float x = x0; x <= clip.Right; x += cell.Width)
					{
						g.DrawLine(pen, x, clip.Y, x, clip.Bottom);
					}
					for (float y = y0; y <= clip.Bottom; y += cell.Height)
					{
						g.DrawLine(pen, clip.X, y, clip.Right, y);
					}
					return;
				}
				float d = 2 / myDocScale;
				for (float x = x0; x <= clip.Right; x += cell.Width)
				{
					for (float y = y0; y <= clip.Bottom; y += cell.Height)
					{
						if (myGridStyle == GoViewGridStyle.Dot)
						{
							g.FillRectangle(brush, x, y, 1 / myDocScale, 1 / myDocScale);
						}
						else
						{
							g.DrawLine(pen, x - d, y, x + d, y);
							g.DrawLine(pen, x, y - d, x, y + d);
						}
					}
				}
			}
		}

		/// <summary>Paints the visible objects of the visible layers that meet the clip rectangle, back to front.</summary>
		private void PaintObjects(Graphics g, RectangleF clip, GoView view)
		{
			float margin = 10 + 4 / myDocScale;
			clip.Inflate(margin, margin);
			foreach (GoLayer layer in myDocument.Layers)
			{
				if (!layer.AllowView)
				{
					continue;
				}
				foreach (GoObject obj in layer.Objects.ToArray())
				{
					if (obj.Visible && obj.Bounds.X <= clip.Right && obj.Bounds.Right >= clip.X && obj.Bounds.Y <= clip.Bottom && obj.Bounds.Bottom >= clip.Y)
					{
						obj.Paint(g, view);
					}
				}
			}
		}

		private void PaintSelection(Graphics g)
		{
			bool focused = ContainsFocus;
			foreach (GoObject obj in mySelection)
			{
				if (obj.Document != myDocument || !obj.CanView())
				{
					continue;
				}
				Color c = !focused ? NoFocusSelectionColor : obj == mySelection.Primary ? PrimarySelectionColor : SecondarySelectionColor;
				GoObject so = obj.SelectionObject ?? obj;
				GoStroke stroke = so as GoStroke;
				if (stroke != null && stroke.PointsCount >= 2)
				{
					using (Pen pen = new Pen(Color.FromArgb(160, c), Math.Max(stroke.PenWidth, 0) + 4 / myDocScale))
					{
						g.DrawLines(pen, stroke.CopyPointsArray());
					}
					continue;
				}
				// This stub only outlines a selected object. GoDiagram also draws resize handles
				// on selected objects that can be resized.
				IGoHandle handle = mySelection.GetHandle(obj);
				if (handle != null)
				{
					RectangleF r = handle.GoObject.Bounds;
					using (Pen pen = new Pen(c, 2 / myDocScale))
					{
						g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
					}
				}
			}
		}

		private void PaintFeedback(Graphics g)
		{
			if (RubberBandFeedback.HasValue)
			{
				RectangleF r = RubberBandFeedback.Value;
				using (Pen pen = new Pen(Color.Black, 0))
				{
					pen.DashStyle = DashStyle.Dash;
					g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
				}
			}
			if (LinkFeedback != null)
			{
				using (Pen pen = new Pen(Color.Black, 1 / myDocScale))
				{
					g.DrawLines(pen, LinkFeedback);
				}
			}
		}

		/// <summary>Drawn over the document (in document coordinates); nothing here.</summary>
		internal virtual void PaintOverlay(Graphics g)
		{
		}

		/// <summary>A picture of the objects of the collection at the current scale.</summary>
		public Bitmap GetBitmapFromCollection(IGoCollection coll)
		{
			RectangleF b = GoDocument.ComputeBounds(coll, this);
			b.Inflate(2, 2);
			int w = Math.Max(1, (int)Math.Ceiling(b.Width * myDocScale));
			int h = Math.Max(1, (int)Math.Ceiling(b.Height * myDocScale));
			Bitmap bmp = new Bitmap(w, h);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(BackColor);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.ScaleTransform(myDocScale, myDocScale);
				g.TranslateTransform(-b.X, -b.Y);
				foreach (GoObject obj in coll)
				{
					if (obj.CanView())
					{
						obj.Paint(g, this);
					}
				}
			}
			return bmp;
		}

		#endregion

		#region Printing

		public virtual void Print()
		{
			using (PrintDocument pd = CreatePrintDocument())
			{
				if (PrintShowDialog(pd) == DialogResult.OK)
				{
					pd.Print();
				}
			}
		}

		public virtual void PrintPreview()
		{
			using (PrintDocument pd = CreatePrintDocument())
			{
				PrintPreviewShowDialog(pd);
			}
		}

		protected virtual DialogResult PrintShowDialog(PrintDocument pd)
		{
			using (PrintDialog dialog = new PrintDialog())
			{
				dialog.Document = pd;
				return dialog.ShowDialog(this);
			}
		}

		protected virtual void PrintPreviewShowDialog(PrintDocument pd)
		{
			using (PrintPreviewDialog dialog = new PrintPreviewDialog())
			{
				dialog.Document = pd;
				dialog.ShowDialog(this);
			}
		}

		private PrintDocument CreatePrintDocument()
		{
			PrintDocument pd = new PrintDocument();
			pd.DocumentName = string.IsNullOrEmpty(myDocument.Name) ? Name : myDocument.Name;
			pd.PrintPage += PrintPage;
			return pd;
		}

		/// <summary>Prints the whole document on one page, scaled into the margins.</summary>
		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			// This stub always fits the whole document onto a single page. GoDiagram prints at the
			// view's print scale and spreads a large document over several pages.
			e.HasMorePages = false;
			RectangleF b = GoDocument.ComputeBounds(myDocument, this);
			if (b.Width <= 0 || b.Height <= 0)
			{
				return;
			}
			Rectangle m = e.MarginBounds;
			float scale = Math.Min(m.Width / b.Width, m.Height / b.Height);
			Graphics g = e.Graphics;
			g.TranslateTransform(m.X, m.Y);
			g.ScaleTransform(scale, scale);
			g.TranslateTransform(-b.X, -b.Y);
			PaintObjects(g, b, this);
		}

		#endregion

		#region Input

		public GoInputEventArgs LastInput
		{
			get { return myLastInput; }
		}

		public GoInputEventArgs FirstInput
		{
			get { return myFirstInput; }
		}

		internal bool IsMouseDown
		{
			get { return myMouseDown; }
		}

		/// <summary>The tool that handles the input; setting null returns to the default tool.</summary>
		public IGoTool Tool
		{
			get { return myTool; }
			set
			{
				IGoTool tool = value ?? myDefaultTool;
				if (tool == myTool)
				{
					return;
				}
				IGoTool old = myTool;
				myTool = tool;
				if (old != null)
				{
					old.Stop();
				}
				tool.Start();
			}
		}

		public IGoTool DefaultTool
		{
			get { return myDefaultTool; }
			set { myDefaultTool = value ?? new GoToolManager(this); }
		}

		private void SetInput(MouseEventArgs e, bool doubleClick)
		{
			myLastInput = new GoInputEventArgs
			{
				ViewPoint = e.Location,
				DocPoint = ConvertViewToDoc(e.Location),
				Buttons = e.Button,
				Modifiers = Control.ModifierKeys,
				Delta = e.Delta,
				DoubleClick = doubleClick,
				MouseEventArgs = e,
			};
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!ContainsFocus)
			{
				Focus();
			}
			myMouseDown = true;
			SetInput(e, e.Clicks > 1);
			myFirstInput = new GoInputEventArgs(myLastInput);
			DoMouseDown();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			SetInput(e, false);
			DoMouseMove();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			SetInput(e, false);
			DoMouseUp();
			myMouseDown = false;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			SetInput(e, false);
			DoWheel(myLastInput);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (myHoverObject != null)
			{
				GoObject old = myHoverObject;
				myHoverObject = null;
				DoObjectEnterLeave(old, null, myLastInput);
			}
			DoToolTipObject(null);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			myLastInput = new GoInputEventArgs(myLastInput) { Key = e.KeyCode, Modifiers = e.Modifiers };
			DoKeyDown();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		public virtual void DoMouseDown()
		{
			myTool.DoMouseDown();
		}

		public virtual void DoMouseMove()
		{
			myTool.DoMouseMove();
		}

		public virtual void DoMouseUp()
		{
			myTool.DoMouseUp();
		}

		public virtual void DoKeyDown()
		{
			myTool.DoKeyDown();
		}

		/// <summary>Zooms by 10 % per wheel notch, keeping the document point under the mouse in place.</summary>
		public virtual void DoWheel(GoInputEventArgs evt)
		{
			// This stub zooms on every wheel turn. In GoDiagram the wheel scrolls the view by
			// default, and only Ctrl with the wheel zooms.
			if (evt.Delta == 0)
			{
				return;
			}
			PointF doc = evt.DocPoint;
			Point vp = evt.ViewPoint;
			DocScale = myDocScale * (float)Math.Pow(1.1, evt.Delta / 120.0);
			DocPosition = new PointF(doc.X - vp.X / myDocScale, doc.Y - vp.Y / myDocScale);
		}

		/// <summary>The mouse moves without a button: reports entering and leaving objects and shows the tooltip.</summary>
		public virtual bool DoMouseOver(GoInputEventArgs evt)
		{
			GoObject obj = PickObject(true, false, evt.DocPoint, false);
			if (obj != myHoverObject)
			{
				GoObject old = myHoverObject;
				myHoverObject = obj;
				DoObjectEnterLeave(old, obj, evt);
			}
			DoToolTipObject(obj);
			return obj != null;
		}

		public virtual void DoObjectEnterLeave(GoObject from, GoObject to, GoInputEventArgs evt)
		{
		}

		/// <summary>Shows the tooltip of the object or of its nearest parent that has one; null hides it.</summary>
		public virtual void DoToolTipObject(GoObject obj)
		{
			string tip = null;
			for (GoObject x = obj; x != null && tip == null; x = x.Parent)
			{
				tip = x.GetToolTip(this);
			}
			if (tip == myToolTipText)
			{
				return;
			}
			myToolTipText = tip;
			myToolTip.SetToolTip(this, tip ?? "");
		}

		#endregion

		#region Picking

		/// <summary>The frontmost visible object at the point: the deepest part, or with selectableOnly its nearest selectable owner.</summary>
		public GoObject PickObject(bool doc, bool view, PointF p, bool selectableOnly)
		{
			GoStroke.PickMargin = 3 / myDocScale;
			foreach (GoLayer layer in myDocument.Layers.Backwards)
			{
				if (!layer.AllowView)
				{
					continue;
				}
				List<GoObject> objs = layer.Objects;
				for (int i = objs.Count - 1; i >= 0; i--)
				{
					GoObject hit = Pick(objs[i], p, selectableOnly);
					if (hit != null)
					{
						return hit;
					}
				}
			}
			return null;
		}

		private static GoObject Pick(GoObject obj, PointF p, bool selectableOnly)
		{
			RectangleF b = obj.Bounds;
			float m = GoStroke.PickMargin + 1;
			if (!obj.Visible || p.X < b.X - m || p.X > b.Right + m || p.Y < b.Y - m || p.Y > b.Bottom + m)
			{
				return null;
			}
			GoObject hit = obj.PickObject(p, false);
			if (hit == null || !selectableOnly)
			{
				return hit;
			}
			for (GoObject x = hit; x != null; x = x.Parent)
			{
				if (x.CanSelect())
				{
					return x;
				}
			}
			return null;
		}

		/// <summary>Objects at the point (deepest parts, or selectable owners), at most max, back to front.</summary>
		public IGoCollection PickObjects(bool doc, bool view, PointF p, bool selectableOnly, IGoCollection coll, int max)
		{
			GoStroke.PickMargin = 3 / myDocScale;
			List<GoObject> found = new List<GoObject>();
			foreach (GoLayer layer in myDocument.Layers.Backwards)
			{
				if (!layer.AllowView)
				{
					continue;
				}
				List<GoObject> objs = layer.Objects;
				for (int i = objs.Count - 1; i >= 0 && found.Count < max; i--)
				{
					GoObject hit = Pick(objs[i], p, selectableOnly);
					if (hit != null && !found.Contains(hit))
					{
						found.Add(hit);
					}
				}
			}
			return Collect(found, coll);
		}

		/// <summary>Top-level objects inside or meeting the rectangle, at most max, back to front.</summary>
		public IGoCollection PickObjectsInRectangle(bool doc, bool view, RectangleF rect, GoPickInRectangleStyle style, IGoCollection coll, int max)
		{
			bool selectableOnly = style == GoPickInRectangleStyle.SelectableOnlyContained || style == GoPickInRectangleStyle.SelectableOnlyIntersectsBounds;
			bool contained = style == GoPickInRectangleStyle.AnyContained || style == GoPickInRectangleStyle.SelectableOnlyContained;
			List<GoObject> found = new List<GoObject>();
			foreach (GoLayer layer in myDocument.Layers.Backwards)
			{
				if (!layer.AllowView)
				{
					continue;
				}
				List<GoObject> objs = layer.Objects;
				for (int i = objs.Count - 1; i >= 0 && found.Count < max; i--)
				{
					GoObject obj = objs[i];
					if (!obj.CanView() || (selectableOnly && !obj.CanSelect()))
					{
						continue;
					}
					RectangleF b = obj.Bounds;
					bool hit = contained
						? b.X >= rect.X && b.Right <= rect.Right && b.Y >= rect.Y && b.Bottom <= rect.Bottom
						: b.X <= rect.Right && b.Right >= rect.X && b.Y <= rect.Bottom && b.Bottom >= rect.Y;
					if (hit)
					{
						found.Add(obj);
					}
				}
			}
			return Collect(found, coll);
		}

		private static IGoCollection Collect(List<GoObject> frontToBack, IGoCollection coll)
		{
			if (coll == null)
			{
				coll = new GoCollection();
			}
			for (int i = frontToBack.Count - 1; i >= 0; i--)
			{
				coll.Add(frontToBack[i]);
			}
			return coll;
		}

		#endregion

		#region Editing commands

		public bool StartTransaction()
		{
			return myDocument.StartTransaction();
		}

		public bool FinishTransaction(string tname)
		{
			return myDocument.FinishTransaction(tname);
		}

		public void AbortTransaction()
		{
			myDocument.AbortTransaction();
		}

		public bool CanEditCopy()
		{
			return CanCopyObjects() && !mySelection.IsEmpty;
		}

		public bool CanEditCut()
		{
			return CanEditCopy() && CanEditDelete();
		}

		public bool CanEditPaste()
		{
			return CanInsertObjects() && theClipboard != null && theClipboard.Count > 0;
		}

		public bool CanEditDelete()
		{
			return CanDeleteObjects() && !mySelection.IsEmpty;
		}

		public bool CanUndo()
		{
			return myDocument.CanUndo();
		}

		public bool CanRedo()
		{
			return myDocument.CanRedo();
		}

		/// <summary>Remembers the selected objects that may be copied; each paste copies them.</summary>
		public virtual void EditCopy()
		{
			if (!CanEditCopy())
			{
				return;
			}
			List<GoObject> objs = new List<GoObject>();
			foreach (GoObject obj in mySelection)
			{
				if (obj.IsTopLevel && obj.CanCopy())
				{
					objs.Add(obj);
				}
			}
			if (objs.Count > 0)
			{
				// The copy keeps references to the live objects in a static list shared by every
				// view in the process, so a later paste copies them as they are at paste time.
				// GoDiagram's EditCopy instead places a copy on the Windows clipboard.
				theClipboard = objs;
			}
		}

		public virtual void EditCut()
		{
			if (!CanEditCut())
			{
				return;
			}
			EditCopy();
			DeleteSelection("Cut");
		}

		/// <summary>Adds copies of the copied objects (shifted when the originals are still in this document) and selects them.</summary>
		public virtual void EditPaste()
		{
			if (!CanEditPaste())
			{
				return;
			}
			bool here = theClipboard.Exists(o => o.Document == myDocument);
			StartTransaction();
			List<GoObject> copies = myDocument.CopyFromCollection(theClipboard, here ? new SizeF(10, 10) : SizeF.Empty);
			mySelection.Clear();
			foreach (GoObject copy in copies)
			{
				mySelection.Add(copy);
			}
			FinishTransaction("Paste");
		}

		public virtual void EditDelete()
		{
			DeleteSelection("Delete Selection");
		}

		private void DeleteSelection(string tname)
		{
			if (!CanEditDelete())
			{
				return;
			}
			StartTransaction();
			foreach (GoObject obj in mySelection.CopyArray())
			{
				if (obj.CanDelete())
				{
					if (obj.IsTopLevel)
					{
						myDocument.Remove(obj);
					}
					else
					{
						obj.Remove();
					}
					mySelection.Remove(obj);
				}
			}
			FinishTransaction(tname);
		}

		public virtual void EditUndo()
		{
			myDocument.Undo();
		}

		public virtual void EditRedo()
		{
			myDocument.Redo();
		}

		public virtual void EditSelectAll()
		{
			if (!CanSelectObjects())
			{
				return;
			}
			foreach (GoObject obj in myDocument)
			{
				if (obj.CanSelect())
				{
					mySelection.Add(obj);
				}
			}
		}

		/// <summary>Moves the movable selected objects (not links: they follow their ports) by the offset.</summary>
		public virtual void MoveSelection(GoSelection sel, SizeF offset, bool grid)
		{
			if (sel == null)
			{
				sel = mySelection;
			}
			foreach (GoObject obj in sel.CopyArray())
			{
				if (obj is IGoLink || !obj.CanMove() || HasSelectedParent(obj, sel))
				{
					continue;
				}
				PointF loc = obj.Location;
				PointF newLoc = new PointF(loc.X + offset.Width, loc.Y + offset.Height);
				if (grid)
				{
					newLoc = SnapPoint(newLoc);
				}
				obj.DoMove(this, loc, newLoc);
			}
		}

		private static bool HasSelectedParent(GoObject obj, GoSelection sel)
		{
			for (GoGroup g = obj.Parent; g != null; g = g.Parent)
			{
				if (sel.Contains(g))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Objects dropped from outside (drag and drop); none here.</summary>
		protected virtual IGoCollection DoExternalDrop(DragEventArgs evt)
		{
			// This stub never accepts a drop, so dragging from a palette or another view inserts
			// nothing. GoDiagram's GoView copies a GoSelection dragged in from another view into
			// its document.
			return null;
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			base.OnDragOver(drgevent);
			DragDropEffects allowed = drgevent.AllowedEffect;
			drgevent.Effect = !CanInsertObjects() ? DragDropEffects.None
				: (allowed & DragDropEffects.Copy) != 0 ? DragDropEffects.Copy
				: allowed & DragDropEffects.Move;
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);
			if (!CanInsertObjects())
			{
				return;
			}
			IGoCollection dropped = DoExternalDrop(drgevent);
			if (dropped != null && !dropped.IsEmpty)
			{
				mySelection.Clear();
				foreach (GoObject obj in dropped)
				{
					mySelection.Add(obj);
				}
			}
		}

		#endregion

		#region Text editing

		public GoControl EditControl
		{
			get { return myEditControl; }
		}

		/// <summary>Shows a text box over an editable text; Enter (Ctrl+Enter when multi-line) or leaving it keeps the text, Escape drops it.</summary>
		internal void StartTextEdit(GoText text)
		{
			DoEndEdit();
			if (!CanEditObjects() || !text.CanEdit())
			{
				return;
			}
			TextBox box = new TextBox();
			box.Multiline = text.Multiline;
			box.Text = text.Text;
			Rectangle r = ConvertDocToView(text.Bounds);
			box.Bounds = new Rectangle(r.X, r.Y, Math.Max(r.Width + 20, 60), Math.Max(r.Height + 6, 20));
			box.Font = new Font(text.Font.FontFamily, Math.Max(6, text.FontSize * myDocScale), text.Font.Style);
			GoControl ctl = new GoControl();
			ctl.EditedText = text;
			ctl.SetControl(box);
			ctl.Bounds = text.Bounds;
			myEditControl = ctl;
			box.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Escape)
				{
					EndEdit(false);
				}
				else if (e.KeyCode == Keys.Enter && (!box.Multiline || e.Control))
				{
					EndEdit(true);
				}
			};
			box.LostFocus += (s, e) => EndEdit(true);
			Controls.Add(box);
			box.Focus();
			box.SelectAll();
		}

		/// <summary>Ends in-place editing and keeps the edited text.</summary>
		public virtual void DoEndEdit()
		{
			EndEdit(true);
		}

		private void EndEdit(bool keep)
		{
			GoControl ctl = myEditControl;
			if (ctl == null)
			{
				return;
			}
			myEditControl = null;
			Control box = ctl.GetControl(this);
			string s = box.Text;
			Controls.Remove(box);
			box.Dispose();
			GoText text = ctl.EditedText;
			if (keep && text.Text != s)
			{
				StartTransaction();
				text.Text = s;
				FinishTransaction("Text Edit");
				OnObjectEdited(new GoSelectionEventArgs(text));
			}
			Focus();
		}

		#endregion

		#region Events

		internal void RaiseGotSelection(GoObject obj)
		{
			obj.OnGotSelection(mySelection);
			Invalidate();
			OnObjectGotSelection(new GoSelectionEventArgs(obj));
		}

		internal void RaiseLostSelection(GoObject obj)
		{
			obj.OnLostSelection(mySelection);
			Invalidate();
			OnObjectLostSelection(new GoSelectionEventArgs(obj));
		}

		internal void RaiseObjectSingleClicked(GoObjectEventArgs evt) { OnObjectSingleClicked(evt); }
		internal void RaiseObjectDoubleClicked(GoObjectEventArgs evt) { OnObjectDoubleClicked(evt); }
		internal void RaiseObjectContextClicked(GoObjectEventArgs evt) { OnObjectContextClicked(evt); }
		internal void RaiseBackgroundSingleClicked(GoInputEventArgs evt) { OnBackgroundSingleClicked(evt); }
		internal void RaiseBackgroundDoubleClicked(GoInputEventArgs evt) { OnBackgroundDoubleClicked(evt); }
		internal void RaiseBackgroundContextClicked(GoInputEventArgs evt) { OnBackgroundContextClicked(evt); }
		internal void RaiseLinkCreated(GoSelectionEventArgs evt) { OnLinkCreated(evt); }
		internal void RaiseSelectionMoved(EventArgs evt) { OnSelectionMoved(evt); }

		protected virtual void OnObjectGotSelection(GoSelectionEventArgs evt)
		{
			ObjectGotSelection?.Invoke(this, evt);
		}

		protected virtual void OnObjectLostSelection(GoSelectionEventArgs evt)
		{
			ObjectLostSelection?.Invoke(this, evt);
		}

		/// <summary>
		/// This hook and the object double-click and context-click hooks below have empty bodies in
		/// this stub, and the view has no ObjectSingleClicked, ObjectDoubleClicked or
		/// ObjectContextClicked events. In GoDiagram these hooks raise those events, so handlers
		/// written for them never run here unless a subclass overrides the hook.
		/// </summary>
		protected virtual void OnObjectSingleClicked(GoObjectEventArgs evt)
		{
		}

		protected virtual void OnObjectDoubleClicked(GoObjectEventArgs evt)
		{
		}

		protected virtual void OnObjectContextClicked(GoObjectEventArgs evt)
		{
		}

		protected virtual void OnBackgroundSingleClicked(GoInputEventArgs evt)
		{
			BackgroundSingleClicked?.Invoke(this, evt);
		}

		/// <summary>
		/// This is empty in this stub and there is no BackgroundDoubleClicked event, unlike
		/// GoDiagram, whose hook raises that event.
		/// </summary>
		protected virtual void OnBackgroundDoubleClicked(GoInputEventArgs evt)
		{
		}

		protected virtual void OnBackgroundContextClicked(GoInputEventArgs evt)
		{
			BackgroundContextClicked?.Invoke(this, evt);
		}

		protected virtual void OnLinkCreated(GoSelectionEventArgs evt)
		{
			LinkCreated?.Invoke(this, evt);
		}

		protected virtual void OnSelectionMoved(EventArgs evt)
		{
			SelectionMoved?.Invoke(this, evt);
		}

		protected virtual void OnObjectEdited(GoSelectionEventArgs evt)
		{
			ObjectEdited?.Invoke(this, evt);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (myDocument != null)
				{
					myDocument.Changed -= myDocumentChangedHandler;
					myDocument.Views.Remove(this);
				}
				myToolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// A small view of another view's document with the other view's visible part outlined; clicking or dragging
	/// moves that part.
	/// </summary>
	public class GoOverview : GoView
	{
		private GoView myObserved;
		private readonly PropertyChangedEventHandler myObservedChanged;

		public GoOverview()
		{
			AllowSelect = false;
			AllowMove = false;
			AllowCopy = false;
			AllowDelete = false;
			AllowInsert = false;
			AllowLink = false;
			AllowEdit = false;
			myObservedChanged = (s, e) => Invalidate();
		}

		public GoView Observed
		{
			get { return myObserved; }
			set
			{
				if (myObserved != null)
				{
					myObserved.PropertyChanged -= myObservedChanged;
				}
				myObserved = value;
				if (value != null)
				{
					value.PropertyChanged += myObservedChanged;
					Document = value.Document;
				}
				Invalidate();
			}
		}

		internal override bool ShowsScrollBars
		{
			get { return false; }
		}

		internal override void PaintOverlay(Graphics g)
		{
			if (myObserved == null)
			{
				return;
			}
			RectangleF r = myObserved.DocExtent;
			using (Pen pen = new Pen(Color.Magenta, 2 / DocScale))
			{
				g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
			}
		}

		public override void DoMouseDown()
		{
			CenterObserved();
		}

		public override void DoMouseMove()
		{
			if (IsMouseDown)
			{
				CenterObserved();
			}
			else
			{
				DoMouseOver(LastInput);
			}
		}

		public override void DoMouseUp()
		{
		}

		public override void DoWheel(GoInputEventArgs evt)
		{
		}

		private void CenterObserved()
		{
			if (myObserved == null || (LastInput.Buttons & MouseButtons.Left) == 0)
			{
				return;
			}
			RectangleF e = myObserved.DocExtent;
			myObserved.DocPosition = new PointF(LastInput.DocPoint.X - e.Width / 2, LastInput.DocPoint.Y - e.Height / 2);
		}
	}

	/// <summary>A view whose objects serve as templates to drag into other views.</summary>
	public class GoPalette : GoView
	{
	}
}

// Stand-in for the diagram library Northwoods.Go (GoDiagram): the shapes, text, image, handle and control objects, drawn with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Northwoods.Go
{
	/// <summary>An object drawn with a pen (outline) and a brush (fill); either may be null.</summary>
	[Serializable]
	public abstract class GoShape : GoObject
	{
		private Pen myPen = new Pen(Color.Black);
		private Brush myBrush;
		private Color myBrushForeColor = Color.Black;

		public Pen Pen
		{
			get { return myPen; }
			set
			{
				Pen old = myPen;
				if (old != value)
				{
					myPen = value;
					RaiseChanged(ChangedPen, 0, old, NullRect, 0, value, NullRect);
				}
			}
		}

		public Brush Brush
		{
			get { return myBrush; }
			set
			{
				Brush old = myBrush;
				if (old != value)
				{
					myBrush = value;
					RaiseChanged(ChangedBrush, 0, old, NullRect, 0, value, NullRect);
				}
			}
		}

		public Color PenColor
		{
			get { return myPen != null ? myPen.Color : Color.Empty; }
			set
			{
				// the pen's other settings (dash style and pattern) stay
				Pen p = myPen != null ? (Pen)myPen.Clone() : new Pen(value, 1);
				p.Color = value;
				Pen = p;
			}
		}

		public float PenWidth
		{
			get { return myPen != null ? myPen.Width : 0; }
			set
			{
				Pen p = myPen != null ? (Pen)myPen.Clone() : new Pen(PenColor, value);
				p.Width = value;
				Pen = p;
			}
		}

		/// <summary>The colour of a solid brush, or the background colour of a hatch brush.</summary>
		public Color BrushColor
		{
			get
			{
				SolidBrush solid = myBrush as SolidBrush;
				if (solid != null)
				{
					return solid.Color;
				}
				HatchBrush hatch = myBrush as HatchBrush;
				return hatch != null ? hatch.BackgroundColor : Color.Empty;
			}
			set
			{
				HatchBrush hatch = myBrush as HatchBrush;
				Brush = hatch != null ? (Brush)new HatchBrush(hatch.HatchStyle, hatch.ForegroundColor, value) : new SolidBrush(value);
			}
		}

		/// <summary>The foreground colour of a hatch brush.</summary>
		public Color BrushForeColor
		{
			get
			{
				HatchBrush hatch = myBrush as HatchBrush;
				return hatch != null ? hatch.ForegroundColor : myBrushForeColor;
			}
			set
			{
				myBrushForeColor = value;
				HatchBrush hatch = myBrush as HatchBrush;
				if (hatch != null)
				{
					Brush = new HatchBrush(hatch.HatchStyle, value, hatch.BackgroundColor);
				}
			}
		}

		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			switch (e.SubHint)
			{
				case ChangedPen:
					Pen = (Pen)e.GetValue(undo);
					break;
				case ChangedBrush:
					Brush = (Brush)e.GetValue(undo);
					break;
				default:
					base.ChangeValue(e, undo);
					break;
			}
		}

		/// <summary>The outline of the shape in document coordinates.</summary>
		public abstract GraphicsPath GetPath();

		public override void Paint(Graphics g, GoView view)
		{
			using (GraphicsPath path = GetPath())
			{
				if (myBrush != null)
				{
					g.FillPath(myBrush, path);
				}
				if (myPen != null)
				{
					g.DrawPath(myPen, path);
				}
			}
		}
	}

	[Serializable]
	public class GoRectangle : GoShape
	{
		public override GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			RectangleF r = Bounds;
			path.AddRectangle(r);
			return path;
		}

		public override void Paint(Graphics g, GoView view)
		{
			RectangleF r = Bounds;
			if (Brush != null)
			{
				g.FillRectangle(Brush, r);
			}
			if (Pen != null)
			{
				g.DrawRectangle(Pen, r.X, r.Y, r.Width, r.Height);
			}
		}
	}

	[Serializable]
	public class GoEllipse : GoShape
	{
		public override GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(Bounds);
			return path;
		}

		public override bool ContainsPoint(PointF p)
		{
			RectangleF r = Bounds;
			if (r.Width <= 0 || r.Height <= 0)
			{
				return base.ContainsPoint(p);
			}
			float dx = (p.X - (r.X + r.Width / 2)) / (r.Width / 2);
			float dy = (p.Y - (r.Y + r.Height / 2)) / (r.Height / 2);
			return dx * dx + dy * dy <= 1.0f;
		}
	}

	/// <summary>A triangle given by its three corners; its bounds enclose them.</summary>
	[Serializable]
	public class GoTriangle : GoShape
	{
		public const int ChangedPoints = 1201;

		private PointF myA = new PointF(10, 0);
		private PointF myB = new PointF(20, 20);
		private PointF myC = new PointF(0, 20);

		public GoTriangle()
		{
			SetBoundsQuietly(BoundsOf(new[] { myA, myB, myC }));
		}

		public PointF A { get { return myA; } set { SetPoints(value, myB, myC); } }
		public PointF B { get { return myB; } set { SetPoints(myA, value, myC); } }
		public PointF C { get { return myC; } set { SetPoints(myA, myB, value); } }

		private void SetPoints(PointF a, PointF b, PointF c)
		{
			PointF[] old = { myA, myB, myC };
			myA = a;
			myB = b;
			myC = c;
			RectangleF oldBounds = Bounds;
			SetBoundsQuietly(BoundsOf(new[] { a, b, c }));
			RaiseChanged(ChangedPoints, 0, old, NullRect, 0, new[] { a, b, c }, NullRect);
			if (oldBounds != Bounds)
			{
				RaiseChanged(ChangedBounds, 0, null, oldBounds, 0, null, Bounds);
			}
		}

		protected override void OnBoundsChanged(RectangleF old)
		{
			RectangleF now = Bounds;
			myA = MapPoint(myA, old, now);
			myB = MapPoint(myB, old, now);
			myC = MapPoint(myC, old, now);
		}

		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			if (e.SubHint == ChangedPoints)
			{
				PointF[] pts = (PointF[])e.GetValue(undo);
				SetPoints(pts[0], pts[1], pts[2]);
			}
			else
			{
				base.ChangeValue(e, undo);
			}
		}

		public override GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(new[] { myA, myB, myC });
			return path;
		}

		public override bool ContainsPoint(PointF p)
		{
			float d1 = Side(p, myA, myB);
			float d2 = Side(p, myB, myC);
			float d3 = Side(p, myC, myA);
			bool neg = d1 < 0 || d2 < 0 || d3 < 0;
			bool pos = d1 > 0 || d2 > 0 || d3 > 0;
			return !(neg && pos);
		}

		private static float Side(PointF p, PointF a, PointF b)
		{
			return (p.X - b.X) * (a.Y - b.Y) - (a.X - b.X) * (p.Y - b.Y);
		}
	}

	/// <summary>Predefined figures of <see cref="GoDrawing"/>; other values draw the bounds as a rectangle.</summary>
	public enum GoFigure
	{
		/// <summary>
		/// Only these four figures are defined in this stub, unlike GoDiagram, whose GoFigure lists
		/// many more predefined figures.
		/// </summary>
		None = 0,
		Square = 1,
		TwoLines = 2,
		Retention = 3,
	}

	/// <summary>
	/// A drawing made of figures: a predefined one, and lines added with StartAt/LineTo in document coordinates. Its
	/// bounds enclose all points; resizing scales them.
	/// </summary>
	[Serializable]
	public class GoDrawing : GoShape
	{
		public const int ChangedFigures = 1202;

		[Serializable]
		private class Figure
		{
			public List<PointF> Points = new List<PointF>();
			public bool Closed;

			public Figure Clone()
			{
				return new Figure { Points = new List<PointF>(Points), Closed = Closed };
			}
		}

		private List<Figure> myFigures = new List<Figure>();

		public GoDrawing()
		{
		}

		public GoDrawing(GoFigure figure)
		{
			switch (figure)
			{
				case GoFigure.None:
					return;
				case GoFigure.TwoLines:
					AddUnitFigure(false, 0, 0, 1, 0);
					AddUnitFigure(false, 0, 1, 1, 1);
					break;
				case GoFigure.Retention:
					AddUnitFigure(true, 0, 0, 0.2f, 1, 0.8f, 1, 1, 0);
					break;
				default:
					AddUnitFigure(true, 0, 0, 1, 0, 1, 1, 0, 1);
					break;
			}
			SetBoundsQuietly(new RectangleF(0, 0, 100, 100));
		}

		private void AddUnitFigure(bool closed, params float[] xy)
		{
			Figure f = new Figure { Closed = closed };
			for (int i = 0; i + 1 < xy.Length; i += 2)
			{
				f.Points.Add(new PointF(xy[i] * 100, xy[i + 1] * 100));
			}
			myFigures.Add(f);
		}

		public void StartAt(PointF p)
		{
			Change(() => myFigures.Add(new Figure { Points = { p } }));
		}

		public void StartAt(float x, float y)
		{
			StartAt(new PointF(x, y));
		}

		public void LineTo(PointF p)
		{
			Change(() =>
			{
				if (myFigures.Count == 0)
				{
					myFigures.Add(new Figure());
				}
				myFigures[myFigures.Count - 1].Points.Add(p);
			});
		}

		public void LineTo(float x, float y)
		{
			LineTo(new PointF(x, y));
		}

		public void CloseFigure()
		{
			if (myFigures.Count > 0)
			{
				Change(() => myFigures[myFigures.Count - 1].Closed = true);
			}
		}

		/// <summary>Rotates all points around the centre by the angle in degrees (clockwise on screen).</summary>
		public void Rotate(PointF center, float angle)
		{
			using (Matrix m = new Matrix())
			{
				m.RotateAt(angle, center);
				Transform(m);
			}
		}

		public void FlipHorizontal()
		{
			PointF c = Center;
			using (Matrix m = new Matrix(-1, 0, 0, 1, 2 * c.X, 0))
			{
				Transform(m);
			}
		}

		public void FlipVertical()
		{
			PointF c = Center;
			using (Matrix m = new Matrix(1, 0, 0, -1, 0, 2 * c.Y))
			{
				Transform(m);
			}
		}

		private void Transform(Matrix m)
		{
			Change(() =>
			{
				foreach (Figure f in myFigures)
				{
					PointF[] pts = f.Points.ToArray();
					if (pts.Length > 0)
					{
						m.TransformPoints(pts);
					}
					f.Points = new List<PointF>(pts);
				}
			});
		}

		private List<Figure> CloneFigures()
		{
			List<Figure> list = new List<Figure>();
			foreach (Figure f in myFigures)
			{
				list.Add(f.Clone());
			}
			return list;
		}

		private void Change(Action action)
		{
			List<Figure> old = CloneFigures();
			action();
			SetFigures(old, CloneFigures());
		}

		private void SetFigures(List<Figure> old, List<Figure> figures)
		{
			myFigures = figures;
			RectangleF oldBounds = Bounds;
			List<PointF> all = new List<PointF>();
			foreach (Figure f in myFigures)
			{
				all.AddRange(f.Points);
			}
			if (all.Count > 0)
			{
				SetBoundsQuietly(BoundsOf(all));
			}
			RaiseChanged(ChangedFigures, 0, old, NullRect, 0, CloneFigures(), NullRect);
			if (oldBounds != Bounds)
			{
				RaiseChanged(ChangedBounds, 0, null, oldBounds, 0, null, Bounds);
			}
		}

		protected override void OnBoundsChanged(RectangleF old)
		{
			RectangleF now = Bounds;
			foreach (Figure f in myFigures)
			{
				for (int i = 0; i < f.Points.Count; i++)
				{
					f.Points[i] = MapPoint(f.Points[i], old, now);
				}
			}
		}

		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			if (e.SubHint == ChangedFigures)
			{
				List<Figure> figures = new List<Figure>();
				foreach (Figure f in (List<Figure>)e.GetValue(undo))
				{
					figures.Add(f.Clone());
				}
				SetFigures(CloneFigures(), figures);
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
			GoDrawing copy = (GoDrawing)base.CopyObject(env);
			copy.myFigures = CloneFigures();
			return copy;
		}

		public override GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			foreach (Figure f in myFigures)
			{
				if (f.Points.Count < 2)
				{
					continue;
				}
				path.StartFigure();
				path.AddLines(f.Points.ToArray());
				if (f.Closed)
				{
					path.CloseFigure();
				}
			}
			return path;
		}

		public override void Paint(Graphics g, GoView view)
		{
			foreach (Figure f in myFigures)
			{
				if (f.Points.Count < 2)
				{
					continue;
				}
				PointF[] pts = f.Points.ToArray();
				if (f.Closed)
				{
					if (Brush != null)
					{
						g.FillPolygon(Brush, pts);
					}
					if (Pen != null)
					{
						g.DrawPolygon(Pen, pts);
					}
				}
				else if (Pen != null)
				{
					g.DrawLines(Pen, pts);
				}
			}
		}
	}

	/// <summary>
	/// A text. With <see cref="AutoResizes"/> its size follows the text; the <see cref="Alignment"/> spot stays in
	/// place, and it is also the text's <see cref="Location"/> and sets the horizontal alignment of the lines.
	/// </summary>
	[Serializable]
	public class GoText : GoObject
	{
		public const int AlignLeft = MiddleLeft;
		public const int AlignCenter = MiddleCenter;
		public const int AlignRight = MiddleRight;

		public const int ChangedText = 1501;
		public const int ChangedFont = 1502;
		public const int ChangedTextColor = 1503;

		[ThreadStatic]
		private static Graphics theMeasureGraphics;

		private string myText = "";
		private string myFamilyName = FontFamily.GenericSansSerif.Name;
		private float myFontSize = 10;
		private bool myBold;
		private bool myItalic;
		private bool myUnderline;
		[NonSerialized]
		private Font myFont;
		private Color myTextColor = Color.Black;
		private Color myBackgroundColor = Color.White;
		private bool myTransparentBackground = true;
		private int myAlignment = TopLeft;
		private bool myMultiline;
		private bool myWrapping;
		private float myWrappingWidth = 150;
		private bool myAutoResizes = true;

		public GoText()
		{
			Resize();
		}

		public string Text
		{
			get { return myText; }
			set
			{
				string old = myText;
				string s = value ?? "";
				if (old != s)
				{
					myText = s;
					Resize();
					RaiseChanged(ChangedText, 0, old, NullRect, 0, s, NullRect);
				}
			}
		}

		public string FamilyName
		{
			get { return myFamilyName; }
			set { SetFont(value, myFontSize, myBold, myItalic, myUnderline, null); }
		}

		public float FontSize
		{
			get { return myFontSize; }
			set { SetFont(myFamilyName, value, myBold, myItalic, myUnderline, null); }
		}

		public bool Bold
		{
			get { return myBold; }
			set { SetFont(myFamilyName, myFontSize, value, myItalic, myUnderline, null); }
		}

		public bool Italic
		{
			get { return myItalic; }
			set { SetFont(myFamilyName, myFontSize, myBold, value, myUnderline, null); }
		}

		public bool Underline
		{
			get { return myUnderline; }
			set { SetFont(myFamilyName, myFontSize, myBold, myItalic, value, null); }
		}

		public Font Font
		{
			get
			{
				if (myFont == null)
				{
					FontStyle style = (myBold ? FontStyle.Bold : 0) | (myItalic ? FontStyle.Italic : 0) | (myUnderline ? FontStyle.Underline : 0);
					myFont = new Font(myFamilyName, myFontSize > 0 ? myFontSize : 1, style);
				}
				return myFont;
			}
			set
			{
				if (value != null)
				{
					SetFont(value.FontFamily.Name, value.SizeInPoints, value.Bold, value.Italic, value.Underline, value);
				}
			}
		}

		private void SetFont(string family, float size, bool bold, bool italic, bool underline, Font font)
		{
			Font old = Font;
			myFamilyName = family;
			myFontSize = size;
			myBold = bold;
			myItalic = italic;
			myUnderline = underline;
			myFont = font;
			Resize();
			RaiseChanged(ChangedFont, 0, old, NullRect, 0, Font, NullRect);
		}

		public Color TextColor
		{
			get { return myTextColor; }
			set
			{
				Color old = myTextColor;
				if (old != value)
				{
					myTextColor = value;
					RaiseChanged(ChangedTextColor, 0, old, NullRect, 0, value, NullRect);
				}
			}
		}

		public Color BackgroundColor
		{
			get { return myBackgroundColor; }
			set { myBackgroundColor = value; myTransparentBackground = false; InvalidateViews(); }
		}

		public bool TransparentBackground
		{
			get { return myTransparentBackground; }
			set { myTransparentBackground = value; InvalidateViews(); }
		}

		public int Alignment
		{
			get { return myAlignment; }
			set { myAlignment = value; InvalidateViews(); }
		}

		public bool Multiline
		{
			get { return myMultiline; }
			set { myMultiline = value; Resize(); }
		}

		public bool Wrapping
		{
			get { return myWrapping; }
			set { myWrapping = value; Resize(); }
		}

		public float WrappingWidth
		{
			get { return myWrappingWidth; }
			set { myWrappingWidth = value; Resize(); }
		}

		public bool AutoResizes
		{
			get { return myAutoResizes; }
			set { myAutoResizes = value; Resize(); }
		}

		public override PointF Location
		{
			get { return GetSpotLocation(myAlignment); }
			set { SetSpotLocation(myAlignment, value); }
		}

		private string DisplayedText
		{
			get
			{
				if (myMultiline)
				{
					return myText;
				}
				int nl = myText.IndexOfAny(new[] { '\r', '\n' });
				return nl < 0 ? myText : myText.Substring(0, nl);
			}
		}

		private StringFormat MakeFormat()
		{
			StringFormat format = new StringFormat();
			if (!myWrapping)
			{
				format.FormatFlags |= StringFormatFlags.NoWrap;
			}
			switch (myAlignment)
			{
				case TopLeft:
				case MiddleLeft:
				case BottomLeft:
					format.Alignment = StringAlignment.Near;
					break;
				case TopRight:
				case MiddleRight:
				case BottomRight:
					format.Alignment = StringAlignment.Far;
					break;
				default:
					format.Alignment = StringAlignment.Center;
					break;
			}
			return format;
		}

		/// <summary>Sets the size to the measured text, keeping the alignment spot in place.</summary>
		private void Resize()
		{
			if (!myAutoResizes)
			{
				return;
			}
			if (theMeasureGraphics == null)
			{
				theMeasureGraphics = Graphics.FromImage(new Bitmap(1, 1));
			}
			string text = DisplayedText;
			SizeF size;
			using (StringFormat format = MakeFormat())
			{
				size = myWrapping
					? theMeasureGraphics.MeasureString(text.Length > 0 ? text : " ", Font, new SizeF(myWrappingWidth, float.MaxValue), format)
					: theMeasureGraphics.MeasureString(text.Length > 0 ? text : " ", Font, PointF.Empty, format);
			}
			if (text.Length == 0)
			{
				size.Width = 0;
			}
			if (size != Size)
			{
				PointF anchor = GetSpotLocation(myAlignment);
				RectangleF r = new RectangleF(PointF.Empty, size);
				PointF spot = SpotOf(r, myAlignment);
				Bounds = new RectangleF(anchor.X - spot.X, anchor.Y - spot.Y, size.Width, size.Height);
			}
		}

		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			switch (e.SubHint)
			{
				case ChangedText:
					Text = (string)e.GetValue(undo);
					break;
				case ChangedFont:
					Font = (Font)e.GetValue(undo);
					break;
				case ChangedTextColor:
					TextColor = (Color)e.GetValue(undo);
					break;
				default:
					base.ChangeValue(e, undo);
					break;
			}
		}

		public override void Paint(Graphics g, GoView view)
		{
			RectangleF r = Bounds;
			if (!myTransparentBackground)
			{
				using (Brush b = new SolidBrush(myBackgroundColor))
				{
					g.FillRectangle(b, r);
				}
			}
			string text = DisplayedText;
			if (text.Length == 0)
			{
				return;
			}
			using (Brush b = new SolidBrush(myTextColor))
			using (StringFormat format = MakeFormat())
			{
				// The layout box gets a little room so that rounding does not clip the last character.
				g.DrawString(text, Font, b, new RectangleF(r.X, r.Y, r.Width + 2, r.Height + 2), format);
			}
		}

		/// <summary>Starts in-place editing in the view when the text is editable.</summary>
		public virtual void DoBeginEdit(GoView view)
		{
			view.StartTextEdit(this);
		}
	}

	/// <summary>An image, from <see cref="Image"/> or from an image list (its own or the view's) by index, stretched to its bounds.</summary>
	[Serializable]
	public class GoImage : GoObject
	{
		public const int ChangedImage = 1601;

		private Image myImage;
		[NonSerialized]
		private ImageList myImageList;
		private int myIndex = -1;

		public Image Image
		{
			get { return myImage; }
			set
			{
				Image old = myImage;
				if (old != value)
				{
					myImage = value;
					SizeToImage(value);
					RaiseChanged(ChangedImage, 0, old, NullRect, 0, value, NullRect);
				}
			}
		}

		public ImageList ImageList
		{
			get { return myImageList; }
			set { myImageList = value; SizeToImage(GetImage(null)); InvalidateViews(); }
		}

		public int Index
		{
			get { return myIndex; }
			set { myIndex = value; SizeToImage(GetImage(null)); InvalidateViews(); }
		}

		/// <summary>An image without a size yet takes the image's own size.</summary>
		private void SizeToImage(Image img)
		{
			if (img != null && Width == 0 && Height == 0)
			{
				Size = img.Size;
			}
		}

		public Image GetImage(GoView view)
		{
			if (myImage != null)
			{
				return myImage;
			}
			ImageList list = myImageList ?? (view != null ? view.ImageList : null);
			if (list != null && myIndex >= 0 && myIndex < list.Images.Count)
			{
				return list.Images[myIndex];
			}
			return null;
		}

		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			if (e.SubHint == ChangedImage)
			{
				Image = (Image)e.GetValue(undo);
			}
			else
			{
				base.ChangeValue(e, undo);
			}
		}

		public override void Paint(Graphics g, GoView view)
		{
			Image img = GetImage(view);
			if (img != null)
			{
				g.DrawImage(img, Bounds);
			}
		}
	}

	/// <summary>The outline a view draws around a selected object.</summary>
	public interface IGoHandle
	{
		GoObject GoObject { get; }
		GoObject HandledObject { get; set; }
		int HandleID { get; set; }
	}

	[Serializable]
	public class GoHandle : GoShape, IGoHandle
	{
		public GoHandle()
		{
			Selectable = false;
			Brush = null;
		}

		public GoObject GoObject
		{
			get { return this; }
		}

		public GoObject HandledObject { get; set; }

		public int HandleID { get; set; }

		public override GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(Bounds);
			return path;
		}
	}

	/// <summary>An object shown by a Windows Forms control placed over the view (used for editing text in place).</summary>
	[Serializable]
	public class GoControl : GoObject
	{
		[NonSerialized]
		private Control myControl;

		internal GoText EditedText { get; set; }

		internal void SetControl(Control c)
		{
			myControl = c;
		}

		public virtual Control GetControl(GoView view)
		{
			// In this stub the view argument is ignored and the result is whatever SetControl last
			// stored, possibly null. GoDiagram's GoControl instead creates a control for the view
			// from its control type when that view has none yet.
			return myControl;
		}
	}
}

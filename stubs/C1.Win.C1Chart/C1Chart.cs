// Stand-in for the ComponentOne 2D chart control (C1Chart): the chart's object model drawn with ZedGraph, on screen and as images (PNG for metafile requests, since metafiles come out empty here).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ZedGraph;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// XY, step and bar charts with functions and labels. The chart builds a ZedGraph pane from its
	/// objects whenever it draws, so changes show at the next paint or image.
	/// </summary>
	public class C1Chart : Control, ISupportInitialize
	{
		private static readonly Color[] Palette =
		{
			Color.DarkBlue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal,
			Color.Brown, Color.Magenta, Color.Olive, Color.SteelBlue
		};

		private int drawnVersion = -1;
		private GraphPane lastPane;
		private System.Windows.Forms.ToolTip pointTip;

		public C1Chart()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Interaction = new Interaction();
			ToolTip = new ChartToolTip();
			Init();
			Size = new Size(300, 200);
		}

		private void Init()
		{
			ChartArea = new Area(this);
			ChartGroups = new ChartGroups(this);
			ChartLabels = new ChartLabels();
			Header = new Title();
			Footer = new Title();
			Legend = new Legend();
			ChartObject.Touch();
		}

		public Area ChartArea { get; private set; }
		public ChartGroups ChartGroups { get; private set; }
		public ChartLabels ChartLabels { get; private set; }
		public Title Header { get; private set; }
		public Title Footer { get; private set; }
		public Legend Legend { get; private set; }
		public Interaction Interaction { get; }
		public ChartToolTip ToolTip { get; }
		/// <summary>Designer layout blob of the original; not interpreted.</summary>
		public string PropBag { get; set; }
		/// <summary>DataSet (or table) from which series read the columns their DataField names.</summary>
		public object DataSource { get; set; }

		/// <summary>Back to an empty chart with default settings.</summary>
		public void Reset()
		{
			Init();
			Invalidate();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Invalidate();
		}

		#region images

		/// <summary>The chart at its control size (an empty control: 640 × 480).</summary>
		public Image GetImage(ImageFormat format)
		{
			return GetImage(format, Size);
		}

		/// <summary>The chart drawn at the size; metafile formats give a PNG image.</summary>
		public Image GetImage(ImageFormat format, Size size)
		{
			int w = size.Width > 0 ? size.Width : 640;
			int h = size.Height > 0 ? size.Height : 480;
			using (Bitmap bmp = new Bitmap(w, h))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.Clear(BackColor);
					GraphPane pane = BuildPane(new RectangleF(0, 0, w, h));
					pane.AxisChange(g);
					pane.Draw(g);
				}
				MemoryStream ms = new MemoryStream();
				bmp.Save(ms, RasterFormat(format));
				ms.Position = 0;
				return Image.FromStream(ms);
			}
		}

		/// <summary>Saves the chart to a file (metafile formats as PNG data).</summary>
		public void SaveImage(string fileName, ImageFormat format)
		{
			using (Image img = GetImage(format))
				img.Save(fileName, RasterFormat(format));
		}

		/// <summary>Puts the chart on the clipboard.</summary>
		public void SaveImage(ImageFormat format)
		{
			using (Image img = GetImage(format))
				Clipboard.SetImage(img);
		}

		private static ImageFormat RasterFormat(ImageFormat format)
		{
			if (format == null || format.Guid == ImageFormat.Wmf.Guid || format.Guid == ImageFormat.Emf.Guid || format.Guid == ImageFormat.MemoryBmp.Guid)
				return ImageFormat.Png;
			return format;
		}

		#endregion

		#region screen

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.Clear(BackColor);
			if (ClientSize.Width < 2 || ClientSize.Height < 2)
				return;
			GraphPane pane = BuildPane(new RectangleF(0, 0, ClientSize.Width, ClientSize.Height));
			pane.AxisChange(e.Graphics);
			pane.Draw(e.Graphics);
			lastPane = pane;
			drawnVersion = ChartObject.Version;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Application.Idle += Application_Idle;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			Application.Idle -= Application_Idle;
			base.OnHandleDestroyed(e);
		}

		/// <summary>Redraws once the chart's objects changed.</summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			if (drawnVersion != ChartObject.Version && Visible)
				Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			ChartDataSeries s = SeriesAt(e.Location);
			foreach (ChartGroup group in ChartGroups.Items)
				group.ChartData.HighLight.SeriesIndex = s != null && group.ChartData.SeriesList.Count > 0 ? IndexOf(group, s) : -1;
			base.OnMouseDown(e);
		}

		private static int IndexOf(ChartGroup group, ChartDataSeries s)
		{
			for (int i = 0; i < group.ChartData.SeriesList.Count; i++)
			{
				if (group.ChartData.SeriesList[i] == s)
					return i;
			}
			return -1;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!ToolTip.Enabled || lastPane == null)
				return;
			if (pointTip == null)
				pointTip = new System.Windows.Forms.ToolTip();
			CurveItem curve;
			int index;
			string tip = null;
			if (lastPane.FindNearestPoint(e.Location, out curve, out index) && curve.Tag is ChartDataSeries)
			{
				PointPair p = curve.Points[index];
				ChartDataSeries s = (ChartDataSeries)curve.Tag;
				tip = (s.Label.Length > 0 ? s.Label + ": " : string.Empty) + p.X.ToString("g") + "; " + p.Y.ToString("g");
			}
			if (pointTip.GetToolTip(this) != (tip ?? string.Empty))
				pointTip.SetToolTip(this, tip);
		}

		private ChartDataSeries SeriesAt(Point location)
		{
			CurveItem curve;
			int index;
			if (lastPane != null && lastPane.FindNearestPoint(location, out curve, out index))
				return curve.Tag as ChartDataSeries;
			return null;
		}

		#endregion

		#region drawing

		/// <summary>The automatic minimum or maximum of an axis: the one the drawing picks for the current data.</summary>
		internal double AutoScaleValue(Axis axis, bool min)
		{
			int w = Width > 0 ? Width : 640;
			int h = Height > 0 ? Height : 480;
			GraphPane pane = BuildPane(new RectangleF(0, 0, w, h));
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
				pane.AxisChange(g);
			ZedGraph.Axis za = ZedAxis(pane, axis);
			return min ? za.Scale.Min : za.Scale.Max;
		}

		private ZedGraph.Axis ZedAxis(GraphPane pane, Axis axis)
		{
			bool inverted = ChartArea.Inverted;
			if (axis.IsX)
			{
				if (inverted)
					return pane.YAxis;
				return axis.Compass == CompassEnum.North ? (ZedGraph.Axis)pane.X2Axis : pane.XAxis;
			}
			return inverted ? (ZedGraph.Axis)pane.XAxis : pane.YAxis;
		}

		internal GraphPane BuildPane(RectangleF rect)
		{
			GraphPane pane = new GraphPane(rect, string.Empty, string.Empty, string.Empty);
			pane.IsFontsScaled = false;
			pane.Border.IsVisible = false;
			pane.Fill = new Fill(BackColor);
			pane.Chart.Fill = new Fill(Color.White);
			float fontSize = Font.SizeInPoints;
			string family = Font.FontFamily.Name;

			pane.Title.Text = Header.Text;
			pane.Title.IsVisible = Header.Visible && Header.Text.Length > 0;
			SetFont(pane.Title.FontSpec, family, fontSize + 2, true);
			pane.Legend.IsVisible = Legend.Visible;
			pane.Legend.Position = LegendPosition(Legend.Compass);
			SetFont(pane.Legend.FontSpec, family, fontSize, false);
			pane.Legend.Border.IsVisible = true;

			Border border = ChartArea.Style.Border;
			pane.Chart.Border.IsVisible = border.BorderStyle != BorderStyleEnum.None;
			pane.Chart.Border.Color = border.Color;
			pane.Chart.Border.Width = Math.Max(1, border.Thickness) * (border.BorderStyle == BorderStyleEnum.Double ? 2 : 1);

			bool inverted = ChartArea.Inverted;
			bool xOnTop = !inverted && ChartArea.AxisX.Compass == CompassEnum.North;
			ZedGraph.Axis zx = ZedAxis(pane, ChartArea.AxisX);
			ZedGraph.Axis zy = ZedAxis(pane, ChartArea.AxisY);
			if (xOnTop)
			{
				pane.X2Axis.IsVisible = true;
				pane.XAxis.IsVisible = false;
			}

			// Texts as X values (bar labels) make a text axis; dates a date axis.
			string[] labels = null;
			bool dates = false;
			foreach (ChartGroup group in ChartGroups.Items)
			{
				foreach (ChartDataSeries s in group.ChartData.SeriesList)
				{
					if (s.AutoEnumerate)
						continue;
					List<object> xs = s.X.Values();
					if (xs.Count > 0 && xs[0] is string && labels == null)
					{
						labels = new string[xs.Count];
						for (int i = 0; i < labels.Length; i++)
							labels[i] = Convert.ToString(xs[i]);
					}
					if (xs.Count > 0 && xs[0] is DateTime)
						dates = true;
				}
			}

			int colorIndex = 0;
			double dataMinX = double.NaN, dataMaxX = double.NaN;
			for (int gi = 0; gi < ChartGroups.Items.Length; gi++)
			{
				ChartGroup group = ChartGroups.Items[gi];
				if (group.ChartType == Chart2DTypeEnum.Bar && group.ChartData.SeriesList.Count > 0)
				{
					pane.BarSettings.Type = group.Stacked ? BarType.Stack : BarType.Cluster;
					pane.BarSettings.Base = inverted ? BarBase.Y : (xOnTop ? BarBase.X2 : BarBase.X);
				}
				foreach (ChartDataSeries s in group.ChartData.SeriesList)
				{
					Color color = Palette[colorIndex++ % Palette.Length];
					double[] xs = s.XValues();
					double[] ys = s.YValues();
					PointPairList pts = new PointPairList();
					int n = Math.Min(xs.Length, ys.Length);
					for (int i = 0; i < n; i++)
					{
						double x = labels != null ? i + 1 : xs[i];
						double y = ys[i];
						if (double.IsNaN(x) || double.IsNaN(y))
						{
							pts.Add(PointPair.Missing, PointPair.Missing);
							continue;
						}
						if (double.IsNaN(dataMinX) || x < dataMinX)
							dataMinX = x;
						if (double.IsNaN(dataMaxX) || x > dataMaxX)
							dataMaxX = x;
						if (inverted)
							pts.Add(y, x);
						else
							pts.Add(x, y);
					}
					CurveItem curve = AddSeries(pane, group.ChartType, s, pts, color);
					curve.Tag = s;
					curve.Label.IsVisible = s.LegendEntry && s.Label.Length > 0;
					curve.IsX2Axis = xOnTop;
					curve.IsY2Axis = gi == 1;
				}
			}

			foreach (ChartGroup group in ChartGroups.Items)
			{
				foreach (FunctionBase f in group.ChartData.FunctionsList)
				{
					PointPairList pts = FunctionPoints(f, dataMinX, dataMaxX, ChartArea.AxisX.IsLogarithmic);
					if (pts == null)
						continue;
					if (inverted)
					{
						PointPairList swapped = new PointPairList();
						foreach (PointPair p in pts)
							swapped.Add(p.Y, p.X);
						pts = swapped;
					}
					LineItem li = pane.AddCurve(string.Empty, pts, f.LineStyle.Color.IsEmpty ? Color.Black : f.LineStyle.Color, SymbolType.None);
					ApplyLine(li.Line, f.LineStyle);
					li.Label.IsVisible = false;
					li.IsX2Axis = xOnTop;
				}
			}

			foreach (Label label in ChartLabels.LabelsCollection)
			{
				if (!label.Visible)
					continue;
				double lx = label.AttachMethodData.X, ly = label.AttachMethodData.Y;
				// C1Chart places a label Offset pixels away from its attach point in the direction
				// of its compass, while this stub always sets the text to the right of the point
				// and turns the offset into leading spaces, one per three units, so an offset of 9
				// gives three spaces.
				string text = (label.Offset > 0 ? new string(' ', Math.Max(1, label.Offset / 3)) : string.Empty) + label.Text;
				TextObj t = new TextObj(text, inverted ? ly : lx, inverted ? lx : ly, CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
				t.FontSpec.Border.IsVisible = false;
				t.FontSpec.Fill.IsVisible = false;
				SetFont(t.FontSpec, family, fontSize, false);
				t.IsClippedToChartRect = true;
				pane.GraphObjList.Add(t);
			}

			if (Footer.Visible && Footer.Text.Length > 0)
			{
				TextObj t = new TextObj(Footer.Text, 0.5, 1.0, CoordType.PaneFraction, AlignH.Center, AlignV.Bottom);
				t.FontSpec.Border.IsVisible = false;
				t.FontSpec.Fill.IsVisible = false;
				SetFont(t.FontSpec, family, fontSize, false);
				pane.GraphObjList.Add(t);
			}

			ApplyAxis(zx, ChartArea.AxisX, labels, dates, family, fontSize);
			ApplyAxis(zy, ChartArea.AxisY, null, false, family, fontSize);
			if (ChartGroups.Items[1].ChartData.SeriesList.Count > 0)
				pane.Y2Axis.IsVisible = true;
			return pane;
		}

		private static CurveItem AddSeries(GraphPane pane, Chart2DTypeEnum type, ChartDataSeries s, PointPairList pts, Color paletteColor)
		{
			Color lineColor = s.LineStyle.Color.IsEmpty ? paletteColor : s.LineStyle.Color;
			if (type == Chart2DTypeEnum.Bar)
			{
				BarItem bar = pane.AddBar(s.Label, pts, lineColor);
				bar.Bar.Fill = new Fill(lineColor);
				return bar;
			}
			Color symbolColor = s.SymbolStyle.Color.IsEmpty ? lineColor : s.SymbolStyle.Color;
			SymbolType st = s.SymbolStyle.Size <= 0 ? SymbolType.None : SymbolOf(s.SymbolStyle.Shape);
			LineItem li = pane.AddCurve(s.Label, pts, lineColor, st);
			ApplyLine(li.Line, s.LineStyle);
			li.Line.Color = lineColor;
			if (type == Chart2DTypeEnum.Step)
				li.Line.StepType = StepType.ForwardStep;
			li.Symbol.Size = Math.Max(1, s.SymbolStyle.Size);
			li.Symbol.Fill = new Fill(symbolColor);
			li.Symbol.Border.Color = s.SymbolStyle.OutlineColor.IsEmpty ? symbolColor : s.SymbolStyle.OutlineColor;
			return li;
		}

		private static SymbolType SymbolOf(SymbolShapeEnum shape)
		{
			// Shapes other than Box and Dot draw no symbol in this stub, while C1Chart draws its
			// further symbol shapes such as triangles and diamonds.
			switch (shape)
			{
				case SymbolShapeEnum.Box: return SymbolType.Square;
				case SymbolShapeEnum.Dot: return SymbolType.Circle;
				default: return SymbolType.None;
			}
		}

		private static void ApplyLine(Line line, ChartLineStyle style)
		{
			line.IsVisible = style.Pattern != LinePatternEnum.None;
			line.Width = Math.Max(1, style.Thickness);
			// Any pattern other than None, Dash and DashDot is drawn solid here, whereas C1Chart
			// draws its other patterns, such as dotted lines, as dotted.
			switch (style.Pattern)
			{
				case LinePatternEnum.Dash: line.Style = DashStyle.Dash; break;
				case LinePatternEnum.DashDot: line.Style = DashStyle.DashDot; break;
				default: line.Style = DashStyle.Solid; break;
			}
			if (!style.Color.IsEmpty)
				line.Color = style.Color;
		}

		/// <summary>Points of a function from its code text; null when the text does not evaluate.</summary>
		private static PointPairList FunctionPoints(FunctionBase f, double dataMinX, double dataMaxX, bool logX)
		{
			const int steps = 200;
			PointPairList pts = new PointPairList();
			try
			{
				YFunction yf = f as YFunction;
				if (yf != null)
				{
					Func<double, double> fy = FunctionEvaluator.Compile(yf.CodeText, "x");
					double a = !double.IsNaN(yf.MinX) ? yf.MinX : (double.IsNaN(dataMinX) ? 0 : dataMinX);
					double b = !double.IsNaN(yf.MaxX) ? yf.MaxX : (double.IsNaN(dataMaxX) ? 1 : dataMaxX);
					bool geometric = logX && a > 0 && b > 0;
					for (int i = 0; i <= steps; i++)
					{
						double x = geometric ? a * Math.Pow(b / a, (double)i / steps) : a + (b - a) * i / steps;
						double y = fy(x);
						if (!double.IsNaN(y) && !double.IsInfinity(y))
							pts.Add(x, y);
					}
					return pts;
				}
				ParametricFunction pf = f as ParametricFunction;
				if (pf != null)
				{
					Func<double, double> fx = FunctionEvaluator.Compile(pf.CodeTextX, "t");
					Func<double, double> fyt = FunctionEvaluator.Compile(pf.CodeTextY, "t");
					for (int i = 0; i <= steps; i++)
					{
						double t = pf.MinT + (pf.MaxT - pf.MinT) * i / steps;
						double x = fx(t), y = fyt(t);
						if (!double.IsNaN(x) && !double.IsNaN(y) && !double.IsInfinity(x) && !double.IsInfinity(y))
							pts.Add(x, y);
					}
					return pts;
				}
			}
			catch (FormatException)
			{
			}
			return null;
		}

		private static void ApplyAxis(ZedGraph.Axis za, Axis axis, string[] labels, bool dates, string family, float fontSize)
		{
			za.Title.Text = axis.Text;
			za.Title.IsVisible = axis.Text.Length > 0;
			SetFont(za.Title.FontSpec, family, fontSize, true);
			SetFont(za.Scale.FontSpec, family, fontSize, false);
			if (labels != null)
			{
				za.Type = AxisType.Text;
				za.Scale.TextLabels = labels;
			}
			else if (dates)
			{
				za.Type = AxisType.Date;
			}
			else if (axis.IsLogarithmic)
			{
				za.Type = AxisType.Log;
				za.Scale.IsUseTenPower = false;
			}
			za.Scale.MagAuto = false;
			za.Scale.Mag = 0;
			string format = Format(axis, dates);
			if (format != null)
			{
				za.Scale.FormatAuto = false;
				za.Scale.Format = format;
			}
			za.Scale.IsReverse = axis.Reversed;
			if (labels == null)
			{
				if (!axis.AutoMin)
					za.Scale.Min = axis.StoredMin;
				if (!axis.AutoMax)
					za.Scale.Max = axis.StoredMax;
				double range = Math.Abs((axis.AutoMax ? double.NaN : axis.StoredMax) - (axis.AutoMin ? double.NaN : axis.StoredMin));
				// A step of 0 or one giving hundreds of ticks leaves the step to the drawing.
				if (axis.UnitMajor > 0 && !axis.IsLogarithmic && (double.IsNaN(range) || range / axis.UnitMajor <= 200))
				{
					za.Scale.MajorStep = axis.UnitMajor;
					if (axis.UnitMinor > 0 && axis.UnitMajor / axis.UnitMinor <= 50)
						za.Scale.MinorStep = axis.UnitMinor;
				}
			}
			za.MajorGrid.IsVisible = axis.GridMajor.Visible;
			za.MajorGrid.Color = axis.GridMajor.Color;
			za.MinorGrid.IsVisible = axis.GridMinor.Visible;
			za.MinorGrid.Color = axis.GridMinor.Color;
		}

		private static string Format(Axis axis, bool dates)
		{
			switch (axis.AnnoFormat)
			{
				case FormatEnum.NumericDateTime: return "d";
				case FormatEnum.NumericDateTimeMedium: return "t";
				case FormatEnum.NumericStandard: return "#,##0.##";
				case FormatEnum.FloatingStandard: return "#,##0.###";
				case FormatEnum.Decimal: return "0.###";
				default:
					if (axis.AnnoFormatString.Length > 0)
						return axis.AnnoFormatString;
					return dates ? null : "g";
			}
		}

		private static void SetFont(FontSpec spec, string family, float size, bool bold)
		{
			spec.Family = family;
			spec.Size = size;
			spec.IsBold = bold;
		}

		private static LegendPos LegendPosition(CompassEnum compass)
		{
			switch (compass)
			{
				case CompassEnum.North: return LegendPos.Top;
				case CompassEnum.South: return LegendPos.Bottom;
				case CompassEnum.West: return LegendPos.Left;
				default: return LegendPos.Right;
			}
		}

		#endregion
	}
}

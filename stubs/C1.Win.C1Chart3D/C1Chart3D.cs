// Stand-in for the ComponentOne 3D chart control (C1Chart3D): the grid data drawn with GDI+ as an isometric surface, zoned by level with contour lines, axes and a colour legend.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace C1.Win.C1Chart3D
{
	public class C1Chart3D : Control, ISupportInitialize
	{
		private int drawnState;

		public C1Chart3D()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.White;
			Reset();
		}

		public Chart3DGroups ChartGroups { get; private set; }
		public Chart3DArea ChartArea { get; private set; }
		public Chart3DTitle Header { get; private set; }
		public Chart3DLegend Legend { get; private set; }
		/// <summary>Designer layout blob of the original; not interpreted.</summary>
		public string PropBag { get; set; }

		/// <summary>Back to an empty chart with default settings.</summary>
		public void Reset()
		{
			ChartGroups = new Chart3DGroups();
			ChartArea = new Chart3DArea();
			Header = new Chart3DTitle();
			Legend = new Chart3DLegend();
			Invalidate();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Invalidate();
		}

		/// <summary>Puts the chart as a bitmap on the clipboard.</summary>
		public void SaveImage(ImageFormat format)
		{
			// The format argument is never read, and a bitmap goes on the clipboard whatever
			// format is asked for, while ComponentOne's chart uses the format given; a control
			// with no size yet is drawn at 640 by 480.
			int w = Width > 0 ? Width : 640, h = Height > 0 ? Height : 480;
			using (Bitmap bmp = new Bitmap(w, h))
			{
				using (Graphics g = Graphics.FromImage(bmp))
					Draw(g, new Rectangle(0, 0, w, h));
				Clipboard.SetImage(bmp);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Draw(e.Graphics, ClientRectangle);
			drawnState = State();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The model's settings are plain properties that raise no change events, so on each
			// idle pass State hashes them all, every grid value included, and the control repaints
			// when the hash differs from the one stored at the last paint; ComponentOne's chart
			// redraws as its properties are set.
			Application.Idle += Application_Idle;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			Application.Idle -= Application_Idle;
			base.OnHandleDestroyed(e);
		}

		/// <summary>Redraws when a setting or the data changed since the last drawing.</summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			if (Visible && State() != drawnState)
				Invalidate();
		}

		private int State()
		{
			Chart3DGroup g = ChartGroups[0];
			Chart3DDataSetGrid grid = g.ChartData.SetGrid;
			int h = 17;
			Action<object> add = o => h = h * 31 + (o == null ? 0 : o.GetHashCode());
			add(ChartGroups); add(ChartArea); add(grid); add(Header.Text); add(Legend.Text); add(Legend.Visible);
			add(g.Contour.IsZoned); add(g.Contour.IsContoured); add(g.Contour.NumLevels); add(ChartGroups.ContourStyles.ColorSet);
			add(g.Elevation.IsMeshed); add(g.Elevation.IsShaded); add(g.Elevation.Transparency);
			foreach (Chart3DAxis a in new[] { ChartArea.AxisX, ChartArea.AxisY, ChartArea.AxisZ })
			{
				add(a.Title); add(a.MajorGrid.IsOnXYPlane); add(a.Min); add(a.Max); add(a.UnitMajor); add(a.AnnoFormat); add(a.AnnoFormatString);
			}
			add(grid.ColumnCount); add(grid.RowCount);
			for (int c = 0; c < grid.ColumnCount; c++)
			{
				for (int r = 0; r < grid.RowCount; r++)
					add(grid[c, r]);
			}
			return h;
		}

		#region drawing

		private struct Range
		{
			public double Min, Max;
			public double Span { get { return Max - Min; } }
		}

		private Range xr, yr, zr;
		private RectangleF plot;
		private float scale;
		private PointF origin;

		private static Range AxisRange(Chart3DAxis axis, double dataMin, double dataMax)
		{
			Range r;
			r.Min = axis.minSet ? axis.Min : dataMin;
			r.Max = axis.maxSet ? axis.Max : dataMax;
			if (!(r.Max > r.Min))
			{
				r.Min -= 0.5;
				r.Max = r.Min + 1;
			}
			return r;
		}

		/// <summary>Screen point of a data point (isometric view: X to the lower right, Y to the lower left, Z up).</summary>
		private PointF Project(double x, double y, double z)
		{
			// The view is fixed: ChartArea.View is never read, whereas ComponentOne's chart can be
			// turned to other view angles.
			double u = (x - xr.Min) / xr.Span;
			double v = (y - yr.Min) / yr.Span;
			double w = (z - zr.Min) / zr.Span;
			double sx = (u - v) * 0.866;
			double sy = (u + v) * 0.5 - w * 0.9;
			return new PointF(origin.X + (float)(sx * scale), origin.Y + (float)(sy * scale));
		}

		private void Draw(Graphics g, Rectangle bounds)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.Clear(BackColor);
			Font font = ChartArea.Axes.AxisFont ?? Font;
			Font titleFont = ChartArea.Axes.AxisTitleFont ?? Font;
			RectangleF area = bounds;

			if (Header.Text.Trim().Length > 0)
			{
				Font hf = Header.Style.Font ?? new Font(Font, FontStyle.Bold);
				SizeF hs = g.MeasureString(Header.Text, hf, bounds.Width);
				g.DrawString(Header.Text, hf, Brushes.Black, new RectangleF(bounds.X, bounds.Y + 4, bounds.Width, hs.Height), new StringFormat { Alignment = StringAlignment.Center });
				area.Y += hs.Height + 8;
				area.Height -= hs.Height + 8;
			}

			// Only the first group is drawn, and its ChartType is never read, so every chart comes
			// out as a surface, while ComponentOne's chart also has bar and scatter types.
			Chart3DGroup group = ChartGroups[0];
			Chart3DDataSetGrid grid = group.ChartData.SetGrid;
			if (grid.ColumnCount < 2 || grid.RowCount < 2)
				return;

			double zMin = double.MaxValue, zMax = double.MinValue;
			for (int c = 0; c < grid.ColumnCount; c++)
			{
				for (int r = 0; r < grid.RowCount; r++)
				{
					zMin = Math.Min(zMin, grid[c, r]);
					zMax = Math.Max(zMax, grid[c, r]);
				}
			}
			xr = AxisRange(ChartArea.AxisX, grid.MinX, grid.MaxX);
			yr = AxisRange(ChartArea.AxisY, grid.MinY, grid.MaxY);
			zr = AxisRange(ChartArea.AxisZ, zMin, zMax);

			int levels = Math.Max(1, group.Contour.NumLevels);
			Color[] colors = LevelColors(ChartGroups.ContourStyles.ColorSet, levels);

			if (Legend.Visible)
			{
				float lw = DrawLegend(g, font, titleFont, area, colors);
				area.Width -= lw;
			}

			// The unit cube spans 1.732 wide and 1.9 high in view units; margins leave room for the axis texts.
			float margin = font.Height * 4f;
			scale = Math.Max(10f, Math.Min((area.Width - 2 * margin) / 1.732f, (area.Height - 2 * margin) / 1.9f));
			origin = new PointF(area.X + area.Width / 2f, area.Y + (area.Height - 1.9f * scale) / 2f + 0.9f * scale);
			plot = area;

			DrawFloor(g, font, titleFont);

			// Cells from back (small u+v) to front, so nearer cells cover farther ones.
			List<int[]> cells = new List<int[]>();
			for (int c = 0; c < grid.ColumnCount - 1; c++)
			{
				for (int r = 0; r < grid.RowCount - 1; r++)
					cells.Add(new[] { c, r });
			}
			cells.Sort((a, b) => Depth(grid, a).CompareTo(Depth(grid, b)));
			int alpha = 255 - group.Elevation.Transparency;
			using (Pen mesh = new Pen(Color.FromArgb(Math.Max(alpha, 120), Color.DimGray)))
			using (Pen contour = new Pen(Color.Black, 1.2f))
			{
				foreach (int[] cell in cells)
				{
					int c = cell[0], r = cell[1];
					double[] zs = { grid[c, r], grid[c + 1, r], grid[c + 1, r + 1], grid[c, r + 1] };
					PointF[] poly =
					{
						Project(grid.X(c), grid.Y(r), zs[0]), Project(grid.X(c + 1), grid.Y(r), zs[1]),
						Project(grid.X(c + 1), grid.Y(r + 1), zs[2]), Project(grid.X(c), grid.Y(r + 1), zs[3])
					};
					double avg = (zs[0] + zs[1] + zs[2] + zs[3]) / 4;
					Color fill = group.Contour.IsZoned ? colors[Level(avg, levels)] : Color.LightSteelBlue;
					if (group.Elevation.IsShaded)
						fill = Shade(fill, grid, c, r, zs);
					using (SolidBrush b = new SolidBrush(Color.FromArgb(alpha, fill)))
						g.FillPolygon(b, poly);
					if (group.Elevation.IsMeshed)
						g.DrawPolygon(mesh, poly);
					if (group.Contour.IsContoured)
						DrawContours(g, contour, grid, c, r, zs, levels);
				}
			}
			DrawZAxis(g, font, titleFont);
		}

		private double Depth(Chart3DDataSetGrid grid, int[] cell)
		{
			return (grid.X(cell[0]) + grid.X(cell[0] + 1) - 2 * xr.Min) / xr.Span + (grid.Y(cell[1]) + grid.Y(cell[1] + 1) - 2 * yr.Min) / yr.Span;
		}

		private int Level(double z, int levels)
		{
			int i = (int)Math.Floor((z - zr.Min) / zr.Span * levels);
			return Math.Max(0, Math.Min(levels - 1, i));
		}

		/// <summary>Brightness from the angle between the cell's normal and a light from the upper left.</summary>
		private Color Shade(Color color, Chart3DDataSetGrid grid, int c, int r, double[] zs)
		{
			double du = (grid.X(c + 1) - grid.X(c)) / xr.Span;
			double dv = (grid.Y(r + 1) - grid.Y(r)) / yr.Span;
			double dzu = ((zs[1] + zs[2]) - (zs[0] + zs[3])) / 2 / zr.Span;
			double dzv = ((zs[2] + zs[3]) - (zs[0] + zs[1])) / 2 / zr.Span;
			// Normal of the cell (-dz/du, -dz/dv, 1), normalised; light direction (-0.5, -0.5, 0.7).
			double nx = -dzu / du, ny = -dzv / dv, nz = 1;
			double len = Math.Sqrt(nx * nx + ny * ny + nz * nz);
			double light = (-0.5 * nx - 0.5 * ny + 0.7 * nz) / len / Math.Sqrt(0.99);
			double f = 0.55 + 0.45 * Math.Max(0, light);
			return Color.FromArgb((int)(color.R * f), (int)(color.G * f), (int)(color.B * f));
		}

		/// <summary>Level lines through one cell (marching squares on its four corners).</summary>
		private void DrawContours(Graphics g, Pen pen, Chart3DDataSetGrid grid, int c, int r, double[] zs, int levels)
		{
			double[] xs = { grid.X(c), grid.X(c + 1), grid.X(c + 1), grid.X(c) };
			double[] ys = { grid.Y(r), grid.Y(r), grid.Y(r + 1), grid.Y(r + 1) };
			for (int k = 1; k < levels; k++)
			{
				double level = zr.Min + zr.Span * k / levels;
				List<PointF> hits = new List<PointF>();
				for (int e = 0; e < 4; e++)
				{
					int n = (e + 1) % 4;
					if ((zs[e] < level) != (zs[n] < level))
					{
						double t = (level - zs[e]) / (zs[n] - zs[e]);
						hits.Add(Project(xs[e] + (xs[n] - xs[e]) * t, ys[e] + (ys[n] - ys[e]) * t, level));
					}
				}
				for (int i = 0; i + 1 < hits.Count; i += 2)
					g.DrawLine(pen, hits[i], hits[i + 1]);
			}
		}

		/// <summary>Base plane with its grid lines and the X and Y axes with ticks, values and titles.</summary>
		private void DrawFloor(Graphics g, Font font, Font titleFont)
		{
			double z0 = zr.Min;
			PointF p00 = Project(xr.Min, yr.Min, z0), p10 = Project(xr.Max, yr.Min, z0), p11 = Project(xr.Max, yr.Max, z0), p01 = Project(xr.Min, yr.Max, z0);
			using (SolidBrush floor = new SolidBrush(Color.FromArgb(245, 245, 245)))
				g.FillPolygon(floor, new[] { p00, p10, p11, p01 });
			g.DrawPolygon(Pens.Gray, new[] { p00, p10, p11, p01 });
			using (Pen gridPen = new Pen(Color.Silver) { DashStyle = DashStyle.Dot })
			{
				foreach (double x in Ticks(xr, ChartArea.AxisX.UnitMajor))
				{
					if (ChartArea.AxisX.MajorGrid.IsOnXYPlane)
						g.DrawLine(gridPen, Project(x, yr.Min, z0), Project(x, yr.Max, z0));
				}
				foreach (double y in Ticks(yr, ChartArea.AxisY.UnitMajor))
				{
					if (ChartArea.AxisY.MajorGrid.IsOnXYPlane)
						g.DrawLine(gridPen, Project(xr.Min, y, z0), Project(xr.Max, y, z0));
				}
			}
			// X runs along the front right edge (Y = max), Y along the front left edge (X = max).
			StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
			foreach (double x in Ticks(xr, ChartArea.AxisX.UnitMajor))
			{
				PointF p = Project(x, yr.Max, z0);
				g.DrawLine(Pens.Black, p, new PointF(p.X - 4, p.Y + 3));
				string s = ChartArea.AxisX.Format(x);
				SizeF sz = g.MeasureString(s, font);
				g.DrawString(s, font, Brushes.Black, p.X - 6 - sz.Width, p.Y + 2);
			}
			foreach (double y in Ticks(yr, ChartArea.AxisY.UnitMajor))
			{
				PointF p = Project(xr.Max, y, z0);
				g.DrawLine(Pens.Black, p, new PointF(p.X + 4, p.Y + 3));
				g.DrawString(ChartArea.AxisY.Format(y), font, Brushes.Black, p.X + 6, p.Y + 2);
			}
			PointF xm = Project((xr.Min + xr.Max) / 2, yr.Max, z0);
			DrawTitle(g, ChartArea.AxisX.Title, titleFont, new PointF(xm.X - font.Height * 3, xm.Y + font.Height * 2.2f), center);
			PointF ym = Project(xr.Max, (yr.Min + yr.Max) / 2, z0);
			DrawTitle(g, ChartArea.AxisY.Title, titleFont, new PointF(ym.X + font.Height * 3, ym.Y + font.Height * 2.2f), center);
		}

		/// <summary>Z axis on the left corner (X = min, Y = max).</summary>
		private void DrawZAxis(Graphics g, Font font, Font titleFont)
		{
			PointF bottom = Project(xr.Min, yr.Max, zr.Min), top = Project(xr.Min, yr.Max, zr.Max);
			g.DrawLine(Pens.Black, bottom, top);
			float labelWidth = 0;
			foreach (double z in Ticks(zr, ChartArea.AxisZ.UnitMajor))
			{
				PointF p = Project(xr.Min, yr.Max, z);
				g.DrawLine(Pens.Black, p, new PointF(p.X - 4, p.Y));
				string s = ChartArea.AxisZ.Format(z);
				SizeF sz = g.MeasureString(s, font);
				labelWidth = Math.Max(labelWidth, sz.Width);
				g.DrawString(s, font, Brushes.Black, p.X - 6 - sz.Width, p.Y - sz.Height / 2);
			}
			if (ChartArea.AxisZ.Title.Length > 0)
			{
				SizeF ts = g.MeasureString(ChartArea.AxisZ.Title, titleFont);
				GraphicsState state = g.Save();
				g.TranslateTransform(top.X - labelWidth - 10 - ts.Height, (top.Y + bottom.Y) / 2 + ts.Width / 2);
				g.RotateTransform(-90);
				g.DrawString(ChartArea.AxisZ.Title, titleFont, Brushes.Black, 0, 0);
				g.Restore(state);
			}
		}

		private static void DrawTitle(Graphics g, string text, Font font, PointF at, StringFormat format)
		{
			if (!string.IsNullOrEmpty(text))
				g.DrawString(text, font, Brushes.Black, at, format);
		}

		/// <summary>Tick values: the axis unit, or about five round steps.</summary>
		private static List<double> Ticks(Range range, double unit)
		{
			double step = unit;
			if (!(step > 0) || range.Span / step > 50)
			{
				double raw = range.Span / 5;
				double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
				double norm = raw / mag;
				step = (norm < 1.5 ? 1 : norm < 3.5 ? 2 : norm < 7.5 ? 5 : 10) * mag;
			}
			List<double> ticks = new List<double>();
			double first = Math.Ceiling(range.Min / step - 1e-9) * step;
			for (double v = first; v <= range.Max + step * 1e-6 && ticks.Count < 60; v += step)
				ticks.Add(Math.Abs(v) < step * 1e-9 ? 0 : v);
			return ticks;
		}

		/// <summary>Colour key at the right: one box per level with its lower bound; returns the width used.</summary>
		private float DrawLegend(Graphics g, Font font, Font titleFont, RectangleF area, Color[] colors)
		{
			Font lf = Legend.Style.Font ?? titleFont;
			float box = font.Height;
			float textWidth = g.MeasureString(Legend.Text ?? string.Empty, lf).Width;
			for (int i = 0; i <= colors.Length; i++)
				textWidth = Math.Max(textWidth, g.MeasureString(ChartArea.AxisZ.Format(zr.Min + zr.Span * i / colors.Length), font).Width + box + 8);
			float width = textWidth + 16;
			float x = area.Right - width + 4;
			float y = area.Y + 10;
			g.DrawString(Legend.Text ?? string.Empty, lf, Brushes.Black, x, y);
			y += lf.Height + 4;
			float rowHeight = Math.Min(box + 2, Math.Max(4, (area.Bottom - y - 10) / colors.Length));
			for (int i = colors.Length - 1; i >= 0; i--)
			{
				using (SolidBrush b = new SolidBrush(colors[i]))
					g.FillRectangle(b, x, y, box, rowHeight);
				g.DrawRectangle(Pens.Gray, x, y, box, rowHeight);
				g.DrawString(ChartArea.AxisZ.Format(zr.Min + zr.Span * i / colors.Length), font, Brushes.Black, x + box + 4, y + rowHeight - font.Height / 2f);
				y += rowHeight;
			}
			return width;
		}

		/// <summary>One colour per level, from the colour set's low end to its high end.</summary>
		internal static Color[] LevelColors(ColorSetEnum set, int levels)
		{
			Color[] stops;
			switch (set)
			{
				case ColorSetEnum.RevRainbow: stops = new[] { Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue }; break;
				case ColorSetEnum.BlackWhite: stops = new[] { Color.Black, Color.White }; break;
				case ColorSetEnum.WhiteBlack: stops = new[] { Color.White, Color.Black }; break;
				case ColorSetEnum.GreenBlue: stops = new[] { Color.Green, Color.Blue }; break;
				case ColorSetEnum.RedWhite: stops = new[] { Color.Red, Color.White }; break;
				case ColorSetEnum.BluePink: stops = new[] { Color.Blue, Color.HotPink }; break;
				case ColorSetEnum.BlueWhiteRed: stops = new[] { Color.Blue, Color.White, Color.Red }; break;
				case ColorSetEnum.BlackRedYellow: stops = new[] { Color.Black, Color.Red, Color.Yellow }; break;
				case ColorSetEnum.GreenPurpleYellow: stops = new[] { Color.Green, Color.Purple, Color.Yellow }; break;
				default: stops = new[] { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red }; break;
			}
			Color[] result = new Color[levels];
			for (int i = 0; i < levels; i++)
			{
				double t = levels == 1 ? 0 : (double)i / (levels - 1) * (stops.Length - 1);
				int k = Math.Min(stops.Length - 2, (int)Math.Floor(t));
				double f = t - k;
				Color a = stops[k], b = stops[k + 1];
				result[i] = Color.FromArgb((int)(a.R + (b.R - a.R) * f), (int)(a.G + (b.G - a.G) * f), (int)(a.B + (b.B - a.B) * f));
			}
			return result;
		}

		#endregion
	}
}

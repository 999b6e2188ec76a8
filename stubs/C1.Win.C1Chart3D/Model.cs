// Stand-in for the object model of the ComponentOne 3D chart: grid data set, chart group with elevation and contour settings, axes, header and legend.
using System;
using System.Drawing;

namespace C1.Win.C1Chart3D
{
	public enum Chart3DTypeEnum { Surface }

	/// <summary>Zone colour sets, numbered in the order of the colour menu of the sensitivity form.</summary>
	public enum ColorSetEnum { Rainbow = 1, RevRainbow, BlackWhite, WhiteBlack, GreenBlue, RedWhite, BluePink, BlueWhiteRed, BlackRedYellow, GreenPurpleYellow }

	/// <summary>General: AnnoFormatString or a short number; Exponent: scientific notation.</summary>
	public enum FormatEnum { General, Exponent }

	public enum View3DEnum { DefaultIsometric }

	public class Chart3DStyle
	{
		/// <summary>Null: the chart's font.</summary>
		public Font Font { get; set; }
	}

	public class Chart3DTitle
	{
		public Chart3DTitle() { Style = new Chart3DStyle(); Text = string.Empty; }
		public string Text { get; set; }
		public Chart3DStyle Style { get; }
	}

	/// <summary>The colour key of the zones, with Text as its heading.</summary>
	public class Chart3DLegend
	{
		public Chart3DLegend() { Style = new Chart3DStyle(); Text = string.Empty; }
		public string Text { get; set; }
		public bool Visible { get; set; }
		public Chart3DStyle Style { get; }
	}

	public class Chart3DGrid
	{
		/// <summary>Grid lines at the axis units on the base plane.</summary>
		public bool IsOnXYPlane { get; set; }
	}

	/// <summary>An axis; Min and Max default to the data range, UnitMajor (0: automatic) to about five steps.</summary>
	public class Chart3DAxis
	{
		internal bool minSet;
		internal bool maxSet;
		private double min;
		private double max;

		public Chart3DAxis()
		{
			MajorGrid = new Chart3DGrid();
			Title = string.Empty;
			AnnoFormatString = string.Empty;
		}

		public string Title { get; set; }
		public Chart3DGrid MajorGrid { get; }
		public FormatEnum AnnoFormat { get; set; }
		public string AnnoFormatString { get; set; }
		public double UnitMajor { get; set; }
		public double Min { get { return min; } set { min = value; minSet = true; } }
		public double Max { get { return max; } set { max = value; maxSet = true; } }

		internal string Format(double value)
		{
			if (AnnoFormat == FormatEnum.Exponent)
				return value.ToString("0.00E+00");
			return value.ToString(AnnoFormatString.Length > 0 ? AnnoFormatString : "0.###");
		}
	}

	public class Chart3DAxes
	{
		public Font AxisFont { get; set; }
		public Font AxisTitleFont { get; set; }
	}

	public class Chart3DView
	{
		public View3DEnum View3D { get; set; }
	}

	public class Chart3DArea
	{
		public Chart3DArea()
		{
			AxisX = new Chart3DAxis();
			AxisY = new Chart3DAxis();
			AxisZ = new Chart3DAxis();
			Axes = new Chart3DAxes();
			View = new Chart3DView();
		}

		public Chart3DAxis AxisX { get; }
		public Chart3DAxis AxisY { get; }
		public Chart3DAxis AxisZ { get; }
		public Chart3DAxes Axes { get; }
		public Chart3DView View { get; }
	}

	/// <summary>
	/// Values on a regular grid: column i lies at X = ColumnOrigin + i·ColumnDelta, row j at
	/// Y = RowOrigin + j·RowDelta. Changing a count keeps the values that still fit.
	/// </summary>
	public class Chart3DDataSetGrid
	{
		private float[,] values;

		public Chart3DDataSetGrid(double columnOrigin, double rowOrigin, double columnDelta, double rowDelta, float[,] values)
		{
			ColumnOrigin = columnOrigin;
			RowOrigin = rowOrigin;
			ColumnDelta = columnDelta;
			RowDelta = rowDelta;
			this.values = values ?? new float[0, 0];
		}

		public double ColumnOrigin { get; set; }
		public double RowOrigin { get; set; }
		public double ColumnDelta { get; set; }
		public double RowDelta { get; set; }

		public int ColumnCount
		{
			get { return values.GetLength(0); }
			set { Resize(value, RowCount); }
		}

		public int RowCount
		{
			get { return values.GetLength(1); }
			set { Resize(ColumnCount, value); }
		}

		public float this[int column, int row]
		{
			get { return values[column, row]; }
		}

		public void SetValue(int column, int row, float value)
		{
			values[column, row] = value;
		}

		public double MinX { get { return Math.Min(ColumnOrigin, ColumnOrigin + ColumnDelta * Math.Max(0, ColumnCount - 1)); } }
		public double MaxX { get { return Math.Max(ColumnOrigin, ColumnOrigin + ColumnDelta * Math.Max(0, ColumnCount - 1)); } }
		public double MinY { get { return Math.Min(RowOrigin, RowOrigin + RowDelta * Math.Max(0, RowCount - 1)); } }
		public double MaxY { get { return Math.Max(RowOrigin, RowOrigin + RowDelta * Math.Max(0, RowCount - 1)); } }

		internal double X(int column) { return ColumnOrigin + ColumnDelta * column; }
		internal double Y(int row) { return RowOrigin + RowDelta * row; }

		private void Resize(int columns, int rows)
		{
			float[,] v = new float[Math.Max(0, columns), Math.Max(0, rows)];
			for (int c = 0; c < Math.Min(columns, ColumnCount); c++)
			{
				for (int r = 0; r < Math.Min(rows, RowCount); r++)
					v[c, r] = values[c, r];
			}
			values = v;
		}
	}

	public class Chart3DData
	{
		public Chart3DData() { SetGrid = new Chart3DDataSetGrid(0, 0, 1, 1, new float[0, 0]); }

		public Chart3DDataSetGrid SetGrid { get; set; }

		/// <summary>The contour levels follow the data at each drawing; nothing is cached to clear.</summary>
		public void ResetContourData()
		{
		}
	}

	public class Chart3DElevation
	{
		public Chart3DElevation() { IsMeshed = true; }
		/// <summary>Surface lit from the upper left.</summary>
		public bool IsShaded { get; set; }
		/// <summary>Grid lines on the surface.</summary>
		public bool IsMeshed { get; set; }
		/// <summary>0 opaque … 255 invisible.</summary>
		public byte Transparency { get; set; }
	}

	public class Chart3DContour
	{
		public Chart3DContour() { NumLevels = 10; }
		/// <summary>Surface coloured by level zones.</summary>
		public bool IsZoned { get; set; }
		/// <summary>Lines at the level boundaries.</summary>
		public bool IsContoured { get; set; }
		public int NumLevels { get; set; }
	}

	public class Chart3DGroup
	{
		public Chart3DGroup()
		{
			ChartData = new Chart3DData();
			Elevation = new Chart3DElevation();
			Contour = new Chart3DContour();
		}

		public Chart3DData ChartData { get; }
		public Chart3DElevation Elevation { get; }
		public Chart3DContour Contour { get; }
		public Chart3DTypeEnum ChartType { get; set; }
	}

	public class Chart3DContourStyles
	{
		public Chart3DContourStyles() { ColorSet = ColorSetEnum.Rainbow; }
		public ColorSetEnum ColorSet { get; set; }
	}

	public class Chart3DGroups
	{
		private readonly Chart3DGroup[] groups = { new Chart3DGroup() };

		public Chart3DGroups() { ContourStyles = new Chart3DContourStyles(); }

		public Chart3DGroup this[int index] { get { return groups[index]; } }
		public Chart3DContourStyles ContourStyles { get; }
	}
}

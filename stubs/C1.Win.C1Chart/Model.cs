// Stand-in for the object model of the ComponentOne 2D chart: chart area and axes, chart groups with series data, functions, labels, legend and titles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;

namespace C1.Win.C1Chart
{
	/// <summary>Every change to the chart's objects counts up a version; a shown chart redraws when it moved.</summary>
	public abstract class ChartObject
	{
		/// <summary>
		/// Static, so a change to any chart object in the process, on any chart, counts up the same
		/// version.
		/// </summary>
		internal static int Version;

		internal static void Touch()
		{
			Version++;
		}
	}

	public class Title : ChartObject
	{
		private string text = string.Empty;
		private bool visible = true;

		public string Text { get { return text; } set { text = value ?? string.Empty; Touch(); } }
		public bool Visible { get { return visible; } set { visible = value; Touch(); } }
	}

	public class Legend : ChartObject
	{
		private bool visible;
		private CompassEnum compass = CompassEnum.East;

		public bool Visible { get { return visible; } set { visible = value; Touch(); } }
		public CompassEnum Compass { get { return compass; } set { compass = value; Touch(); } }
	}

	/// <summary>Mouse interaction settings of the designer (kept; the chart shows no zooming or rotating).</summary>
	public class Interaction : ChartObject
	{
		public bool Enabled { get; set; }
		public string RotateData { get; set; }
		public string ScaleData { get; set; }
		public string TranslationData { get; set; }
		public string ZoomData { get; set; }
	}

	/// <summary>With Enabled, hovering over a data point shows its series and values.</summary>
	public class ChartToolTip : ChartObject
	{
		public bool Enabled { get; set; }
		public PlotElementEnum PlotElement { get; set; }
	}

	public class Border : ChartObject
	{
		private BorderStyleEnum borderStyle;
		private Color color = Color.Black;
		private int thickness = 1;

		public BorderStyleEnum BorderStyle { get { return borderStyle; } set { borderStyle = value; Touch(); } }
		public Color Color { get { return color; } set { color = value; Touch(); } }
		public int Thickness { get { return thickness; } set { thickness = value; Touch(); } }
	}

	public class Style : ChartObject
	{
		public Style() { Border = new Border(); }
		public Border Border { get; }
	}

	public class ChartGridStyle : ChartObject
	{
		private bool visible;
		private bool autoSpace = true;
		private Color color = Color.LightGray;

		public bool Visible { get { return visible; } set { visible = value; Touch(); } }
		/// <summary>Grid lines follow the axis units (the drawing spaces them itself).</summary>
		public bool AutoSpace { get { return autoSpace; } set { autoSpace = value; Touch(); } }
		public Color Color { get { return color; } set { color = value; Touch(); } }
	}

	/// <summary>
	/// A chart axis. Min and Max are computed from the data while AutoMin/AutoMax are set; setting
	/// them switches the automatic off. UnitMajor/UnitMinor set the tick steps (0 or less: automatic).
	/// </summary>
	public class Axis : ChartObject
	{
		private readonly C1Chart chart;
		private readonly bool isX;
		private double min;
		private double max;
		private bool autoMin = true;
		private bool autoMax = true;
		private double unitMajor;
		private double unitMinor;
		private string text = string.Empty;
		private FormatEnum annoFormat = FormatEnum.NumericGeneral;
		private string annoFormatString = string.Empty;
		private bool isLogarithmic;
		private double logarithmicBase = 10;
		private CompassEnum compass;
		private bool reversed;

		internal Axis(C1Chart chart, bool isX)
		{
			this.chart = chart;
			this.isX = isX;
			compass = isX ? CompassEnum.South : CompassEnum.West;
			GridMajor = new ChartGridStyle();
			GridMinor = new ChartGridStyle();
		}

		internal bool IsX { get { return isX; } }
		public ChartGridStyle GridMajor { get; }
		public ChartGridStyle GridMinor { get; }

		public double Min
		{
			get { return autoMin ? chart.AutoScaleValue(this, true) : min; }
			set { min = value; autoMin = false; Touch(); }
		}

		public double Max
		{
			get { return autoMax ? chart.AutoScaleValue(this, false) : max; }
			set { max = value; autoMax = false; Touch(); }
		}

		public bool AutoMin { get { return autoMin; } set { autoMin = value; Touch(); } }
		public bool AutoMax { get { return autoMax; } set { autoMax = value; Touch(); } }
		public double UnitMajor { get { return unitMajor; } set { unitMajor = value; Touch(); } }
		public double UnitMinor { get { return unitMinor; } set { unitMinor = value; Touch(); } }
		/// <summary>True sets the tick step back to automatic (0); setting UnitMajor/UnitMinor switches it off.</summary>
		public bool AutoMajor { get { return unitMajor <= 0; } set { if (value) unitMajor = 0; Touch(); } }
		public bool AutoMinor { get { return unitMinor <= 0; } set { if (value) unitMinor = 0; Touch(); } }
		public string Text { get { return text; } set { text = value ?? string.Empty; Touch(); } }
		public FormatEnum AnnoFormat { get { return annoFormat; } set { annoFormat = value; Touch(); } }
		public string AnnoFormatString { get { return annoFormatString; } set { annoFormatString = value ?? string.Empty; Touch(); } }
		public bool IsLogarithmic { get { return isLogarithmic; } set { isLogarithmic = value; Touch(); } }
		/// <summary>The drawing uses base 10 for logarithmic axes.</summary>
		public double LogarithmicBase { get { return logarithmicBase; } set { logarithmicBase = value; Touch(); } }
		public CompassEnum Compass { get { return compass; } set { compass = value; Touch(); } }
		public bool Reversed { get { return reversed; } set { reversed = value; Touch(); } }

		internal double StoredMin { get { return min; } }
		internal double StoredMax { get { return max; } }
	}

	public class AxesCollection
	{
		private readonly Area area;

		internal AxesCollection(Area area) { this.area = area; }

		/// <summary>
		/// This stub's area has only an X and a Y axis, so index 2 throws here, while
		/// ComponentOne's area also has a second Y axis (AxisY2).
		/// </summary>
		public Axis this[int index]
		{
			get
			{
				switch (index)
				{
					case 0: return area.AxisX;
					case 1: return area.AxisY;
					default: throw new ArgumentOutOfRangeException("index");
				}
			}
		}

		/// <summary>"X" or "Y".</summary>
		public Axis this[string name]
		{
			get
			{
				switch (name)
				{
					case "X": return area.AxisX;
					case "Y": return area.AxisY;
					default: throw new ArgumentException("Unknown axis: " + name);
				}
			}
		}
	}

	/// <summary>The plot area with its axes. Inverted swaps the axes: X runs upwards, Y to the right.</summary>
	public class Area : ChartObject
	{
		private bool inverted;

		internal Area(C1Chart chart)
		{
			AxisX = new Axis(chart, true);
			AxisY = new Axis(chart, false);
			Axes = new AxesCollection(this);
			Style = new Style();
		}

		public Axis AxisX { get; }
		public Axis AxisY { get; }
		public AxesCollection Axes { get; }
		public Style Style { get; }
		public bool Inverted { get { return inverted; } set { inverted = value; Touch(); } }
	}

	public class ChartLineStyle : ChartObject
	{
		private Color color = Color.Empty;
		private LinePatternEnum pattern = LinePatternEnum.Solid;
		private int thickness = 1;

		/// <summary>Empty: the series' colour from the chart's palette.</summary>
		public Color Color { get { return color; } set { color = value; Touch(); } }
		public LinePatternEnum Pattern { get { return pattern; } set { pattern = value; Touch(); } }
		public int Thickness { get { return thickness; } set { thickness = value; Touch(); } }
	}

	public class ChartSymbolStyle : ChartObject
	{
		private SymbolShapeEnum shape = SymbolShapeEnum.Box;
		private int size = 5;
		private Color color = Color.Empty;
		private Color outlineColor = Color.Empty;

		public SymbolShapeEnum Shape { get { return shape; } set { shape = value; Touch(); } }
		public int Size { get { return size; } set { size = value; Touch(); } }
		/// <summary>Empty: the series' colour from the chart's palette.</summary>
		public Color Color { get { return color; } set { color = value; Touch(); } }
		public Color OutlineColor { get { return outlineColor; } set { outlineColor = value; Touch(); } }
	}

	public class ChartDataLabel : ChartObject
	{
		public bool Visible { get; set; }
	}

	/// <summary>
	/// Values of one coordinate of a series: added one by one, copied in from an array, or read at
	/// drawing time from the chart's DataSource when DataField names a column ("Table.Column").
	/// </summary>
	public class ChartDataArray : ChartObject
	{
		private readonly ChartDataSeries series;
		private readonly bool points;
		private readonly List<object> values = new List<object>();
		private string dataField = string.Empty;

		internal ChartDataArray(ChartDataSeries series, bool points)
		{
			this.series = series;
			this.points = points;
			DataType = typeof(double);
		}

		public Type DataType { get; set; }

		public string DataField { get { return dataField; } set { dataField = value ?? string.Empty; Touch(); } }

		/// <summary>Number of values; setting it cuts or pads the values (for PointData: both X and Y).</summary>
		public int Length
		{
			get
			{
				// Setting PointData's Length resizes both X and Y. Reading it gives the shorter of
				// the two, so X with 5 values and Y with 3 gives 3.
				if (points)
					return Math.Min(series.X.Length, series.Y.Length);
				return Values().Count;
			}
			set
			{
				if (points)
				{
					series.X.Length = value;
					series.Y.Length = value;
					return;
				}
				// Cutting drops values from the end. Growing pads with 0.0, so a length of 2 set
				// to 4 gives the two old values followed by 0.0 and 0.0.
				if (values.Count > value)
					values.RemoveRange(value, values.Count - value);
				while (values.Count < value)
					values.Add(0.0);
				Touch();
			}
		}

		public object this[int index]
		{
			get
			{
				if (points)
					return new PointF(Convert.ToSingle(series.X[index]), Convert.ToSingle(series.Y[index]));
				return Values()[index];
			}
			set
			{
				if (points)
				{
					PointF p = (PointF)value;
					series.X[index] = (double)p.X;
					series.Y[index] = (double)p.Y;
					return;
				}
				values[index] = value;
				Touch();
			}
		}

		public void Add(object value)
		{
			values.Add(value);
			Touch();
		}

		public void Clear()
		{
			if (points)
			{
				series.X.Clear();
				series.Y.Clear();
				return;
			}
			values.Clear();
			Touch();
		}

		/// <summary>Replaces the values by those of an array (for PointData: an array of PointF).</summary>
		public void CopyDataIn(object data)
		{
			if (points)
			{
				series.X.Clear();
				series.Y.Clear();
				foreach (PointF p in (PointF[])data)
				{
					series.X.values.Add((double)p.X);
					series.Y.values.Add((double)p.Y);
				}
				Touch();
				return;
			}
			values.Clear();
			foreach (object o in (IEnumerable)data)
				values.Add(o);
			Touch();
		}

		/// <summary>The values to draw: the bound column's when DataField names one, else the stored ones.</summary>
		internal List<object> Values()
		{
			// DataField takes effect only after the series has been added through
			// ChartDataSeriesCollection.Add, which sets Chart, and only when the DataSource
			// resolves. Otherwise the stored values are drawn, and rows marked deleted are
			// skipped.
			if (dataField.Length == 0 || series.Chart == null)
				return values;
			DataTable table;
			string column;
			if (!Resolve(series.Chart.DataSource, dataField, out table, out column))
				return values;
			List<object> result = new List<object>();
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
					result.Add(row[column]);
			}
			return result;
		}

		/// <summary>
		/// The field is split at its last dot only when the source is a DataSet. For example,
		/// "Run.Temp" on a DataSet reads column Temp of table Run. For a DataTable or DataView the
		/// whole field is taken as the column name, so "Run.Temp" usually finds no column and the
		/// stored values are used.
		/// </summary>
		private static bool Resolve(object source, string field, out DataTable table, out string column)
		{
			table = null;
			column = field;
			DataSet ds = source as DataSet;
			int dot = field.LastIndexOf('.');
			if (ds != null && dot > 0)
			{
				table = ds.Tables[field.Substring(0, dot)];
				column = field.Substring(dot + 1);
			}
			else if (source is DataTable)
			{
				table = (DataTable)source;
			}
			else if (source is DataView)
			{
				table = ((DataView)source).Table;
			}
			return table != null && table.Columns.Contains(column);
		}
	}

	/// <summary>A data series: X and Y values, styles and legend text.</summary>
	public class ChartDataSeries : ChartObject
	{
		private string label = string.Empty;
		private bool legendEntry = true;
		private bool autoEnumerate;

		public ChartDataSeries()
		{
			X = new ChartDataArray(this, false);
			Y = new ChartDataArray(this, false);
			PointData = new ChartDataArray(this, true);
			LineStyle = new ChartLineStyle();
			SymbolStyle = new ChartSymbolStyle();
			DataLabel = new ChartDataLabel();
		}

		internal C1Chart Chart { get; set; }
		public ChartDataArray X { get; }
		public ChartDataArray Y { get; }
		/// <summary>X and Y together as points (PointF).</summary>
		public ChartDataArray PointData { get; }
		public ChartLineStyle LineStyle { get; set; }
		public ChartSymbolStyle SymbolStyle { get; set; }
		public ChartDataLabel DataLabel { get; }
		public object Tag { get; set; }
		public string Label { get { return label; } set { label = value ?? string.Empty; Touch(); } }
		public bool LegendEntry { get { return legendEntry; } set { legendEntry = value; Touch(); } }
		/// <summary>X values are the point numbers 0, 1, 2 … instead of the X array.</summary>
		public bool AutoEnumerate { get { return autoEnumerate; } set { autoEnumerate = value; Touch(); } }

		public double MinX { get { return Extreme(true, true); } }
		public double MaxX { get { return Extreme(true, false); } }
		public double MinY { get { return Extreme(false, true); } }
		public double MaxY { get { return Extreme(false, false); } }

		/// <summary>Numeric X values (point numbers with AutoEnumerate, dates as OLE dates, texts as NaN).</summary>
		internal double[] XValues()
		{
			if (autoEnumerate)
			{
				int n = Y.Values().Count;
				double[] e = new double[n];
				for (int i = 0; i < n; i++)
					e[i] = i;
				return e;
			}
			return ToDoubles(X.Values());
		}

		internal double[] YValues()
		{
			return ToDoubles(Y.Values());
		}

		internal static double[] ToDoubles(List<object> values)
		{
			double[] d = new double[values.Count];
			for (int i = 0; i < d.Length; i++)
				d[i] = ToDouble(values[i]);
			return d;
		}

		internal static double ToDouble(object v)
		{
			// Every string gives NaN, even numeric text such as "3.5". NaN values are skipped when
			// extremes are computed.
			if (v == null || v == DBNull.Value || v is string)
				return double.NaN;
			if (v is DateTime)
				return ((DateTime)v).ToOADate();
			try
			{
				return Convert.ToDouble(v, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return double.NaN;
			}
		}

		private double Extreme(bool x, bool min)
		{
			double[] d = x ? XValues() : YValues();
			double r = double.NaN;
			foreach (double v in d)
			{
				if (double.IsNaN(v))
					continue;
				if (double.IsNaN(r) || (min ? v < r : v > r))
					r = v;
			}
			// A series with no numeric values gives 0 for each extreme rather than NaN.
			return double.IsNaN(r) ? 0 : r;
		}
	}

	public class ChartDataSeriesCollection : ChartObject, IEnumerable
	{
		private readonly List<ChartDataSeries> list = new List<ChartDataSeries>();
		private readonly C1Chart chart;

		internal ChartDataSeriesCollection(C1Chart chart) { this.chart = chart; }

		public int Count { get { return list.Count; } }

		public ChartDataSeries this[int index] { get { return list[index]; } }

		public ChartDataSeries AddNewSeries()
		{
			ChartDataSeries s = new ChartDataSeries();
			Add(s);
			return s;
		}

		public void Add(ChartDataSeries series)
		{
			series.Chart = chart;
			list.Add(series);
			Touch();
		}

		public void Remove(ChartDataSeries series)
		{
			list.Remove(series);
			Touch();
		}

		public void Clear()
		{
			list.Clear();
			Touch();
		}

		public void RemoveAll()
		{
			Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>Common part of the chart functions, whose C# code text the chart evaluates.</summary>
	public abstract class FunctionBase : ChartObject
	{
		protected FunctionBase()
		{
			LineStyle = new ChartLineStyle();
			LineStyle.Color = Color.Black;
		}

		public ChartLineStyle LineStyle { get; set; }
		public FunctionCodeLanguageEnum CodeLanguage { get; set; }
		public FunctionCodeTypeEnum CodeType { get; set; }
	}

	/// <summary>y = f(x), drawn from MinX to MaxX (unset: over the data's X range).</summary>
	public class YFunction : FunctionBase
	{
		private string codeText = string.Empty;
		private double minX = double.NaN;
		private double maxX = double.NaN;

		public string CodeText { get { return codeText; } set { codeText = value ?? string.Empty; Touch(); } }
		public double MinX { get { return minX; } set { minX = value; Touch(); } }
		public double MaxX { get { return maxX; } set { maxX = value; Touch(); } }
	}

	/// <summary>x = fx(t), y = fy(t), drawn for t from MinT to MaxT.</summary>
	public class ParametricFunction : FunctionBase
	{
		private string codeTextX = string.Empty;
		private string codeTextY = string.Empty;
		private double minT;
		private double maxT = 1;

		public string CodeTextX { get { return codeTextX; } set { codeTextX = value ?? string.Empty; Touch(); } }
		public string CodeTextY { get { return codeTextY; } set { codeTextY = value ?? string.Empty; Touch(); } }
		public double MinT { get { return minT; } set { minT = value; Touch(); } }
		public double MaxT { get { return maxT; } set { maxT = value; Touch(); } }
	}

	public class FunctionsCollection : ChartObject, IEnumerable
	{
		private readonly List<FunctionBase> list = new List<FunctionBase>();

		public int Count { get { return list.Count; } }

		public void Add(FunctionBase function)
		{
			list.Add(function);
			Touch();
		}

		public void Clear()
		{
			list.Clear();
			Touch();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>The series the user clicked last (-1: none).</summary>
	public class Highlight : ChartObject
	{
		private int seriesIndex = -1;

		public int SeriesIndex { get { return seriesIndex; } set { seriesIndex = value; Touch(); } }
	}

	/// <summary>Series and functions of a chart group; MinX … MaxY span all its series.</summary>
	public class ChartData : ChartObject
	{
		internal ChartData(C1Chart chart)
		{
			SeriesList = new ChartDataSeriesCollection(chart);
			FunctionsList = new FunctionsCollection();
			HighLight = new Highlight();
		}

		public ChartDataSeriesCollection SeriesList { get; }
		public FunctionsCollection FunctionsList { get; }
		public Highlight HighLight { get; }

		public ChartDataSeries this[int index] { get { return SeriesList[index]; } }

		public double MinX { get { return Extreme(s => s.XValues(), true); } }
		public double MaxX { get { return Extreme(s => s.XValues(), false); } }
		public double MinY { get { return Extreme(s => s.YValues(), true); } }
		public double MaxY { get { return Extreme(s => s.YValues(), false); } }

		internal double Extreme(Func<ChartDataSeries, double[]> values, bool min)
		{
			double r = double.NaN;
			foreach (ChartDataSeries s in SeriesList)
			{
				foreach (double v in values(s))
				{
					if (double.IsNaN(v))
						continue;
					if (double.IsNaN(r) || (min ? v < r : v > r))
						r = v;
				}
			}
			// A group with no series, or none with numeric values, gives 0 for each extreme.
			// Autoscaling then sees both ends at 0.
			return double.IsNaN(r) ? 0 : r;
		}
	}

	public class ChartGroup : ChartObject
	{
		private Chart2DTypeEnum chartType = Chart2DTypeEnum.XYPlot;
		private bool stacked;

		internal ChartGroup(C1Chart chart)
		{
			ChartData = new ChartData(chart);
		}

		public ChartData ChartData { get; }
		public Chart2DTypeEnum ChartType { get { return chartType; } set { chartType = value; Touch(); } }
		/// <summary>Bars of the series stand on top of each other.</summary>
		public bool Stacked { get { return stacked; } set { stacked = value; Touch(); } }
	}

	public class ChartGroupsCollection : IEnumerable
	{
		/// <summary>
		/// The same two-element array is shared with ChartGroups, so enumerating yields exactly
		/// group 0 and group 1.
		/// </summary>
		private readonly ChartGroup[] groups;

		internal ChartGroupsCollection(ChartGroup[] groups) { this.groups = groups; }

		public IEnumerator GetEnumerator()
		{
			return groups.GetEnumerator();
		}
	}

	/// <summary>The chart's two groups: group 0 on the Y axis, group 1 on the second Y axis.</summary>
	public class ChartGroups
	{
		private readonly ChartGroup[] groups;

		internal ChartGroups(C1Chart chart)
		{
			groups = new[] { new ChartGroup(chart), new ChartGroup(chart) };
			ChartGroupsCollection = new ChartGroupsCollection(groups);
		}

		public ChartGroup this[int index] { get { return groups[index]; } }
		public ChartGroup Group0 { get { return groups[0]; } }
		public ChartGroupsCollection ChartGroupsCollection { get; }
		internal ChartGroup[] Items { get { return groups; } }
	}

	public class AttachMethodData : ChartObject
	{
		private int groupIndex;
		private double x;
		private double y;

		public int GroupIndex { get { return groupIndex; } set { groupIndex = value; Touch(); } }
		public double X { get { return x; } set { x = value; Touch(); } }
		public double Y { get { return y; } set { y = value; Touch(); } }
	}

	/// <summary>A text placed at a data coordinate.</summary>
	public class Label : ChartObject
	{
		private string text = string.Empty;
		private int offset;
		private bool visible = true;

		public Label() { AttachMethodData = new AttachMethodData(); }

		public string Text { get { return text; } set { text = value ?? string.Empty; Touch(); } }
		public int Offset { get { return offset; } set { offset = value; Touch(); } }
		public bool Visible { get { return visible; } set { visible = value; Touch(); } }
		public LabelCompassEnum Compass { get; set; }
		public AttachMethodEnum AttachMethod { get; set; }
		public AttachMethodData AttachMethodData { get; }
	}

	public class ChartLabelsCollection : ChartObject, IEnumerable
	{
		private readonly List<Label> list = new List<Label>();

		public Label AddNewLabel()
		{
			Label l = new Label();
			list.Add(l);
			Touch();
			return l;
		}

		public void RemoveAll()
		{
			list.Clear();
			Touch();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	public class ChartLabels
	{
		public ChartLabels() { LabelsCollection = new ChartLabelsCollection(); }
		public ChartLabelsCollection LabelsCollection { get; }
	}

	/// <summary>Zoom menu entries of an axis scroll bar.</summary>
	public class ScaleMenuItemsCollection
	{
		private readonly List<KeyValuePair<double, string>> items = new List<KeyValuePair<double, string>>();

		public void Add(double scale, string text)
		{
			// The entries are only stored; nothing in this stub reads them back.
			items.Add(new KeyValuePair<double, string>(scale, text));
		}

		public void Clear()
		{
			items.Clear();
		}
	}

	/// <summary>Scroll bar settings of an axis (kept; the chart draws no scroll bar).</summary>
	public class AxisScrollBar
	{
		public AxisScrollBar() { ScaleMenuItems = new ScaleMenuItemsCollection(); }

		public ScrollBarAppearanceEnum Appearance { get; set; }
		public StringAlignment Alignment { get; set; }
		public ScaleMenuItemsCollection ScaleMenuItems { get; }
		public double Scale { get; set; }
	}
}

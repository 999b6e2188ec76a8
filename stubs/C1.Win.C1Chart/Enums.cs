// Stand-in for the enumerations of the ComponentOne 2D chart (only the values that the code uses or that serve as defaults).
namespace C1.Win.C1Chart
{
	public enum AttachMethodEnum { DataCoordinate }

	public enum BorderStyleEnum { None, Solid, Double }

	public enum Chart2DTypeEnum { XYPlot, Bar, Step }

	/// <summary>Side of the plot area where an axis or the legend stands.</summary>
	public enum CompassEnum { North, South, East, West }

	/// <summary>
	/// Axis annotation formats: NumericGeneral uses AnnoFormatString when set; the date formats show the
	/// short date (NumericDateTime) or the time (NumericDateTimeMedium).
	/// </summary>
	public enum FormatEnum { NumericGeneral, Decimal, FloatingStandard, NumericDateTime, NumericDateTimeMedium, NumericStandard }

	public enum FunctionCodeLanguageEnum { CSharp }

	public enum FunctionCodeTypeEnum { CodeText }

	/// <summary>Side of its anchor point where a chart label stands.</summary>
	public enum LabelCompassEnum { East }

	public enum LinePatternEnum { Solid, Dash, DashDot, None }

	public enum PlotElementEnum { Points }

	public enum ScrollBarAppearanceEnum { Dark }

	public enum SymbolShapeEnum { Box, Dot, None }
}

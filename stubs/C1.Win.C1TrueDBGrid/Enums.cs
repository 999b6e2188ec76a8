// Stand-in for the enumerations of the ComponentOne True DBGrid (only the values that the code uses or that serve as defaults).
namespace C1.Win.C1TrueDBGrid
{
	public enum AggregateEnum { None, Average, Count, Max, Min, Sum }

	/// <summary>General: numbers right, text left; Near/Left: left; Center: centred.</summary>
	public enum AlignHorzEnum { General, Near, Center, Left }

	public enum CellStyleFlag { AllCells }

	public enum CellTipEnum { NoCellTips, Floating }

	public enum ColumnMergeEnum { None, Free }

	/// <summary>All views are shown as a flat table; the value is kept and saved with the layout.</summary>
	public enum DataViewEnum { Normal, GroupBy, Hierarchical, Form, GridView }

	public enum DirectionAfterEnterEnum { MoveRight, MoveDown }

	public enum LineStyleEnum { Single, None, NoLine }

	public enum MarqueeEnum { DottedCellBorder, NoMarquee }

	public enum MultiSelectEnum { Simple, None }

	public enum PointAtEnum { AtNowhere, AtCaption, AtFilterBar, AtColumnHeader, AtRowSelect, AtDataArea, AtColumnFooter }

	public enum PresentationEnum { Normal, CheckBox, ComboBox, RadioButton }

	public enum RowSizingEnum { AllRows, IndividualRows }

	public enum SizeModeEnum { Scalable, Exact, NumberOfColumns }

	public enum SortDirEnum { None, Ascending, Descending }

	public enum VisualStyle { System, Office2007Blue }
}

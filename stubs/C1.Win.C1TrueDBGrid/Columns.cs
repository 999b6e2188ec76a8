// Stand-in for the column and split classes of the ComponentOne True DBGrid: data columns wrap the bound list's properties, display columns and splits describe how a DataGridView shows them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
	/// <summary>A field of the bound list: caption, format, value items and filter text.</summary>
	public class C1DataColumn
	{
		private readonly C1TrueDBGrid grid;
		private string caption;
		private string numberFormat = string.Empty;
		private string footerText = string.Empty;
		private string filterText = string.Empty;
		private bool filterDropdown;
		internal bool pending;
		internal object pendingValue;

		internal C1DataColumn(C1TrueDBGrid grid, PropertyDescriptor descriptor)
		{
			this.grid = grid;
			Descriptor = descriptor;
			DataField = descriptor.Name;
			caption = descriptor.Name;
			DataType = descriptor.PropertyType;
			ValueItems = new ValueItems();
			ValueItems.Changed += (s, e) => grid.OnValueItemsChanged(this);
			FilterSeparator = ',';
			FilterDropdownText = string.Empty;
			EditMask = string.Empty;
			DefaultValue = string.Empty;
		}

		internal PropertyDescriptor Descriptor { get; set; }
		internal int Index { get { return grid.Columns.IndexOf(this); } }

		public string DataField { get; private set; }
		public Type DataType { get; private set; }
		/// <summary>Hierarchy level; the flat view has only level 0.</summary>
		public int Level { get { return 0; } }
		public ValueItems ValueItems { get; }
		public AggregateEnum Aggregate { get; set; }
		public object Tag { get; set; }
		public string EditMask { get; set; }
		/// <summary>Value given to this field of a row the user adds (as invariant text).</summary>
		public string DefaultValue { get; set; }
		public SortDirEnum SortDirection { get; set; }
		public bool FilterMultiSelect { get; set; }
		public char FilterSeparator { get; set; }
		public string FilterDropdownText { get; set; }
		/// <summary>List whose DataField values the cell editor offers.</summary>
		public C1TrueDBDropdown DropDown { get; set; }
		/// <summary>Control placed over the cell to edit it: it gets the value as text (TypeConverter of DataType) and gives it back in Text.</summary>
		public Control Editor { get; set; }

		public string Caption
		{
			get { return caption; }
			set { caption = value ?? string.Empty; grid.OnColumnCaptionChanged(this); }
		}

		/// <summary>.NET format string, or one of the named formats "General Number", "Fixed", "Standard", "Percent", "Scientific".</summary>
		public string NumberFormat
		{
			get { return numberFormat; }
			set { numberFormat = value ?? string.Empty; grid.InvalidateColumn(this); }
		}

		public string FooterText
		{
			get { return footerText; }
			set { footerText = value ?? string.Empty; grid.OnFooterChanged(); }
		}

		/// <summary>Text of the filter bar cell; setting it from code raises no FilterChange.</summary>
		public string FilterText
		{
			get { return filterText; }
			set { filterText = value ?? string.Empty; grid.OnFilterTextSet(this); }
		}

		internal void SetFilterTextFromBar(string text)
		{
			filterText = text ?? string.Empty;
		}

		public bool FilterDropdown
		{
			get { return filterDropdown; }
			set { filterDropdown = value; grid.OnFilterBarChanged(); }
		}

		/// <summary>
		/// The current row's value; while BeforeColUpdate runs, the value about to be written (which the
		/// handler may replace). Setting it outside BeforeColUpdate writes to the current row.
		/// </summary>
		public object Value
		{
			get
			{
				if (pending)
					return pendingValue;
				return grid.GetCurrentValue(this);
			}
			set
			{
				if (pending)
					pendingValue = value;
				else
					grid.SetCurrentValue(this, value);
			}
		}

		public object CellValue(int row)
		{
			return grid.GetCellValue(row, Index);
		}

		/// <summary>The text the grid shows for the row: translated by the value items or formatted.</summary>
		public string CellText(int row)
		{
			return FormatValue(CellValue(row));
		}

		public void RefreshCell()
		{
			grid.InvalidateColumn(this);
		}

		internal string FormatValue(object value)
		{
			if (value == null || value == DBNull.Value)
				return string.Empty;
			if (ValueItems.Translate)
			{
				ValueItem item = ValueItems.Values.FindByValue(value);
				if (item != null)
					return Convert.ToString(item.DisplayValue, CultureInfo.CurrentCulture);
			}
			IFormattable formattable = value as IFormattable;
			if (numberFormat.Length > 0 && formattable != null)
			{
				try
				{
					return formattable.ToString(NetFormat(numberFormat), CultureInfo.CurrentCulture);
				}
				catch (FormatException)
				{
				}
			}
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		private static string NetFormat(string format)
		{
			switch (format)
			{
				case "General Number": return "G";
				case "Fixed": return "F2";
				case "Standard": return "N2";
				case "Percent": return "P2";
				case "Scientific": return "0.00E+00";
				default: return format;
			}
		}

		private Type ValueType
		{
			get { return Nullable.GetUnderlyingType(DataType) ?? DataType; }
		}

		/// <summary>Text typed by the user (current culture) as a value of the column's type; empty text is DBNull.</summary>
		internal object ParseText(string text)
		{
			if (ValueItems.Translate)
			{
				ValueItem item = ValueItems.Values.FindByDisplay(text);
				if (item != null)
					return ConvertValue(item.Value);
			}
			Type t = ValueType;
			if (t == typeof(string) || t == typeof(object))
				return text ?? string.Empty;
			if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
				return DBNull.Value;
			return TypeDescriptor.GetConverter(t).ConvertFromString(null, CultureInfo.CurrentCulture, text.Trim());
		}

		/// <summary>A value item's value, a default value or a value set from code, converted to the column's type.</summary>
		internal object ConvertValue(object value)
		{
			if (value == null || value == DBNull.Value)
				return DBNull.Value;
			Type t = ValueType;
			if (t == typeof(object) || t.IsInstanceOfType(value))
				return value;
			string s = value as string;
			if (s != null)
			{
				if (s.Length == 0)
					return DBNull.Value;
				return TypeDescriptor.GetConverter(t).ConvertFromInvariantString(s);
			}
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(t))
				return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
			return value;
		}

		/// <summary>The value as text for a hosted editor control.</summary>
		internal string ValueToEditText(object value)
		{
			if (value == null || value == DBNull.Value)
				return string.Empty;
			if (Editor != null)
				return TypeDescriptor.GetConverter(ValueType).ConvertToString(null, CultureInfo.CurrentCulture, value);
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		internal object EditTextToValue(string text)
		{
			if (Editor != null)
			{
				if (string.IsNullOrEmpty(text))
					return DBNull.Value;
				return TypeDescriptor.GetConverter(ValueType).ConvertFromString(null, CultureInfo.CurrentCulture, text);
			}
			return ParseText(text);
		}
	}

	public class C1DataColumnCollection : IEnumerable
	{
		private readonly List<C1DataColumn> list = new List<C1DataColumn>();
		private readonly C1TrueDBGrid grid;

		internal C1DataColumnCollection(C1TrueDBGrid grid) { this.grid = grid; }

		public int Count { get { return list.Count; } }

		public C1DataColumn this[int index] { get { return list[index]; } }

		/// <summary>By field name (exact, then ignoring case), then by caption; an unknown name throws ArgumentException.</summary>
		public C1DataColumn this[string name]
		{
			get
			{
				C1DataColumn c = Find(name);
				if (c == null)
					throw new ArgumentException("Column not found: " + name);
				return c;
			}
		}

		public int IndexOf(C1DataColumn column)
		{
			return list.IndexOf(column);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		internal C1DataColumn Find(string name)
		{
			C1DataColumn c = list.Find(x => x.DataField == name);
			if (c == null)
				c = list.Find(x => string.Equals(x.DataField, name, StringComparison.OrdinalIgnoreCase));
			if (c == null)
				c = list.Find(x => x.Caption == name);
			return c;
		}

		internal void Add(C1DataColumn column) { list.Add(column); }
		internal void Clear() { list.Clear(); }
	}

	/// <summary>How one split shows a data column: visibility, width, lock, styles.</summary>
	public class C1DisplayColumn
	{
		private bool visible = true;
		private int width = 100;
		private bool locked;
		private bool allowSizing = true;
		private bool fetchStyle;
		private ColumnMergeEnum merge;

		internal C1DisplayColumn(Split split, C1DataColumn dataColumn)
		{
			Split = split;
			DataColumn = dataColumn;
			Style = new Style();
			HeadingStyle = new Style();
			ColumnDivider = new GridLines();
			Style.Changed += (s, e) => Split.Grid.SyncView();
			HeadingStyle.Changed += (s, e) => Split.Grid.SyncView();
			ColumnDivider.Changed += (s, e) => Split.Grid.SyncView();
		}

		internal Split Split { get; }
		public C1DataColumn DataColumn { get; }
		public Style Style { get; }
		public Style HeadingStyle { get; }
		public GridLines ColumnDivider { get; }
		/// <summary>The field name of the column.</summary>
		public string Name { get { return DataColumn.DataField; } }

		public bool Visible { get { return visible; } set { visible = value; Split.Grid.SyncView(); } }
		public int Width { get { return width; } set { width = Math.Max(0, value); Split.Grid.SyncView(); } }
		public bool Locked { get { return locked; } set { locked = value; } }
		public bool AllowSizing { get { return allowSizing; } set { allowSizing = value; Split.Grid.SyncView(); } }
		/// <summary>When set, FetchCellStyle is raised for each cell of the column.</summary>
		public bool FetchStyle { get { return fetchStyle; } set { fetchStyle = value; Split.Grid.InvalidateColumn(DataColumn); } }
		/// <summary>Free: a cell equal to the one above is left blank, so runs of equal values read as one.</summary>
		public ColumnMergeEnum Merge { get { return merge; } set { merge = value; Split.Grid.InvalidateColumn(DataColumn); } }

		/// <summary>Sets the width to fit the caption and the cell texts.</summary>
		public void AutoSize()
		{
			Width = Split.Grid.MeasureColumn(this);
		}

		internal void SetWidthFromView(int w)
		{
			width = w;
		}

		internal C1DisplayColumn CopyTo(Split split)
		{
			C1DisplayColumn c = new C1DisplayColumn(split, DataColumn);
			c.visible = visible;
			c.width = width;
			c.locked = locked;
			c.allowSizing = allowSizing;
			c.fetchStyle = fetchStyle;
			c.merge = merge;
			return c;
		}

		public override string ToString()
		{
			return DataColumn.Caption;
		}
	}

	public class C1DisplayColumnCollection : IEnumerable
	{
		private readonly List<C1DisplayColumn> list = new List<C1DisplayColumn>();
		private readonly Split split;

		internal C1DisplayColumnCollection(Split split) { this.split = split; }

		public int Count { get { return list.Count; } }

		public C1DisplayColumn this[int index] { get { return list[index]; } }

		/// <summary>By field name (exact, then ignoring case), then by caption; an unknown name throws ArgumentException.</summary>
		public C1DisplayColumn this[string name]
		{
			get
			{
				C1DisplayColumn c = list.Find(x => x.DataColumn.DataField == name);
				if (c == null)
					c = list.Find(x => string.Equals(x.DataColumn.DataField, name, StringComparison.OrdinalIgnoreCase));
				if (c == null)
					c = list.Find(x => x.DataColumn.Caption == name);
				if (c == null)
					throw new ArgumentException("Column not found: " + name);
				return c;
			}
		}

		public C1DisplayColumn this[C1DataColumn column]
		{
			get
			{
				C1DisplayColumn c = Find(column);
				if (c == null)
					throw new ArgumentException("Column not found: " + column.DataField);
				return c;
			}
		}

		public int IndexOf(C1DisplayColumn column)
		{
			return list.IndexOf(column);
		}

		/// <summary>Puts the column at the position (moving it when it is already in the split).</summary>
		public void Insert(int index, C1DisplayColumn column)
		{
			list.Remove(column);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), column);
			split.Grid.SyncView();
		}

		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
			split.Grid.SyncView();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		internal C1DisplayColumn Find(C1DataColumn column)
		{
			return list.Find(x => x.DataColumn == column);
		}

		internal void Add(C1DisplayColumn column) { list.Add(column); }
		internal void Clear() { list.Clear(); }
		internal List<C1DisplayColumn> Items { get { return list; } }
	}

	/// <summary>
	/// A pane of the grid. With two splits the columns shown in split 0 stand frozen at the left and
	/// those of split 1 scroll beside them.
	/// </summary>
	public class Split
	{
		private bool recordSelectors = true;

		internal Split(C1TrueDBGrid grid)
		{
			Grid = grid;
			DisplayColumns = new C1DisplayColumnCollection(this);
			HeadingStyle = new Style();
			HeadingStyle.Changed += (s, e) => Grid.SyncView();
			Rows = new RowCollection(grid);
			AllowHorizontalSizing = true;
			AllowVerticalSizing = true;
			AllowFocus = true;
		}

		internal C1TrueDBGrid Grid { get; }
		public C1DisplayColumnCollection DisplayColumns { get; }
		public Style HeadingStyle { get; }
		public RowCollection Rows { get; }
		public bool RecordSelectors { get { return recordSelectors; } set { recordSelectors = value; Grid.SyncView(); } }
		public bool AllowHorizontalSizing { get; set; }
		public bool AllowVerticalSizing { get; set; }
		public bool AllowFocus { get; set; }
		/// <summary>No cell of the split can be edited.</summary>
		public bool Locked { get; set; }
		public bool SpringMode { get; set; }
		public int SplitSize { get; set; }
		public SizeModeEnum SplitSizeMode { get; set; }
	}

	public class SplitCollection
	{
		private readonly List<Split> list = new List<Split>();

		public int Count { get { return list.Count; } }

		public Split this[int index] { get { return list[index]; } }

		/// <summary>Splits stand side by side in one row: [0, i] is split i.</summary>
		public Split this[int row, int col] { get { return list[col]; } }

		internal void Add(Split split) { list.Add(split); }
		internal void Insert(int index, Split split) { list.Insert(index, split); }
		internal void RemoveAt(int index) { list.RemoveAt(index); }
		internal List<Split> Items { get { return list; } }
	}

	/// <summary>The rows of a split: those of the bound list.</summary>
	public class RowCollection
	{
		private readonly C1TrueDBGrid grid;

		internal RowCollection(C1TrueDBGrid grid) { this.grid = grid; }

		public int Count { get { return grid.RowCount; } }
	}
}

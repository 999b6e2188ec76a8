// Stand-in for the style, value-item and print-setting classes of the ComponentOne True DBGrid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
	/// <summary>Appearance of cells or headings; unset colours (Empty) and a null font keep the grid's own.</summary>
	public class Style
	{
		private AlignHorzEnum horizontalAlignment = AlignHorzEnum.General;
		private Color backColor = Color.Empty;
		private Color foreColor = Color.Empty;
		private bool wrapText;
		private Font font;

		internal event EventHandler Changed;

		public AlignHorzEnum HorizontalAlignment { get { return horizontalAlignment; } set { horizontalAlignment = value; OnChanged(); } }
		public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
		public bool WrapText { get { return wrapText; } set { wrapText = value; OnChanged(); } }
		public Font Font { get { return font; } set { font = value; OnChanged(); } }

		private void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Copies the set values onto a DataGridView cell style; General aligns numbers right.</summary>
		internal void ApplyTo(DataGridViewCellStyle cellStyle, Type dataType)
		{
			if (!backColor.IsEmpty)
				cellStyle.BackColor = backColor;
			if (!foreColor.IsEmpty)
				cellStyle.ForeColor = foreColor;
			if (font != null)
				cellStyle.Font = font;
			if (wrapText)
				cellStyle.WrapMode = DataGridViewTriState.True;
			switch (horizontalAlignment)
			{
				case AlignHorzEnum.Center:
					cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					break;
				case AlignHorzEnum.Near:
				case AlignHorzEnum.Left:
					cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
					break;
				default:
					if (dataType != null)
						cellStyle.Alignment = IsNumeric(dataType) ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
					break;
			}
		}

		internal static bool IsNumeric(Type t)
		{
			t = Nullable.GetUnderlyingType(t) ?? t;
			switch (Type.GetTypeCode(t))
			{
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
				default:
					return false;
			}
		}
	}

	/// <summary>Divider lines between rows or columns.</summary>
	public class GridLines
	{
		private LineStyleEnum style = LineStyleEnum.Single;
		private Color color = SystemColors.ControlDark;
		internal event EventHandler Changed;

		public LineStyleEnum Style { get { return style; } set { style = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public Color Color { get { return color; } set { color = value; Changed?.Invoke(this, EventArgs.Empty); } }

		internal bool IsVisible { get { return style == LineStyleEnum.Single; } }
	}

	/// <summary>A stored value and the text shown for it when the column translates.</summary>
	public class ValueItem
	{
		public ValueItem() { }

		public ValueItem(object value, object displayValue)
		{
			Value = value;
			DisplayValue = displayValue;
		}

		public object Value { get; set; }
		public object DisplayValue { get; set; }
	}

	public class ValueItemCollection : IEnumerable
	{
		private readonly List<ValueItem> items = new List<ValueItem>();
		internal event EventHandler Changed;

		public int Count { get { return items.Count; } }

		public ValueItem this[int index] { get { return items[index]; } }

		public void Add(ValueItem item)
		{
			items.Add(item);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		internal void Clear()
		{
			items.Clear();
			Changed?.Invoke(this, EventArgs.Empty);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		/// <summary>The item whose value matches the cell value (compared as text, booleans without case).</summary>
		internal ValueItem FindByValue(object value)
		{
			if (value == null || value == DBNull.Value)
				return null;
			string s = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			foreach (ValueItem item in items)
			{
				string v = Convert.ToString(item.Value, System.Globalization.CultureInfo.InvariantCulture);
				if (string.Equals(v, s, value is bool ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
					return item;
			}
			return null;
		}

		internal ValueItem FindByDisplay(string text)
		{
			foreach (ValueItem item in items)
			{
				if (string.Equals(Convert.ToString(item.DisplayValue), text, StringComparison.Ordinal))
					return item;
			}
			return null;
		}
	}

	/// <summary>How a column shows its values: with Translate the value items' texts stand for the values.</summary>
	public class ValueItems
	{
		private PresentationEnum presentation = PresentationEnum.Normal;
		private bool translate;
		internal event EventHandler Changed;

		internal ValueItems()
		{
			Values = new ValueItemCollection();
			Values.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
		}

		public ValueItemCollection Values { get; }
		public PresentationEnum Presentation { get { return presentation; } set { presentation = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public bool Translate { get { return translate; } set { translate = value; Changed?.Invoke(this, EventArgs.Empty); } }
	}

	/// <summary>Printer settings of the grid.</summary>
	public class PrintInfo
	{
		public enum MeasurementDeviceEnum { Screen, Printer, SelectedPrinter }

		public MeasurementDeviceEnum MeasurementDevice { get; set; }
		public string MeasurementPrinterName { get; set; }
		public PageSettings PageSettings { get; set; }
	}

	/// <summary>Position, size and zoom of the print preview window.</summary>
	public class PrintPreviewWinSettings
	{
		public Point Location { get; set; }
		public Size Size { get; set; }
		public double ZoomFactor { get; set; }
	}

	/// <summary>Columns the grid is grouped by in the GroupBy view (shown flat here).</summary>
	public class GroupedColumnCollection : IEnumerable
	{
		private readonly List<C1DataColumn> columns = new List<C1DataColumn>();

		public int Count { get { return columns.Count; } }

		public void Add(C1DataColumn column)
		{
			if (!columns.Contains(column))
				columns.Add(column);
		}

		internal void Clear()
		{
			columns.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return columns.GetEnumerator();
		}
	}

	/// <summary>Indexes of the selected rows: whole rows picked at the record selectors, or the rows of a selected cell range.</summary>
	public class SelectedRowCollection : IEnumerable
	{
		private readonly C1TrueDBGrid grid;

		internal SelectedRowCollection(C1TrueDBGrid grid) { this.grid = grid; }

		public int Count { get { return grid.GetSelectedRows().Count; } }

		public void Clear()
		{
			grid.ClearSelection();
		}

		public IEnumerator GetEnumerator()
		{
			return grid.GetSelectedRows().GetEnumerator();
		}
	}

	/// <summary>Columns of a selected cell range (or a column picked at its heading), in display order.</summary>
	public class SelectedColumnCollection : IEnumerable
	{
		private readonly C1TrueDBGrid grid;

		internal SelectedColumnCollection(C1TrueDBGrid grid) { this.grid = grid; }

		public int Count { get { return grid.GetSelectedColumns().Count; } }

		public IEnumerator GetEnumerator()
		{
			return grid.GetSelectedColumns().GetEnumerator();
		}
	}
}

// Stand-in for the ComponentOne True DBGrid control: the filter bar (filtering the bound DataView) and the column footers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
	public partial class C1TrueDBGrid
	{
		private Timer filterTimer;
		private bool settingFilterText;

		/// <summary>Whether the filter bar has the focus; setting false hands the focus back to the cells.</summary>
		public bool FilterActive
		{
			get { return filterBar && filterStrip.ContainsFocus; }
			set
			{
				if (!value && filterStrip.ContainsFocus)
					view.Focus();
			}
		}

		internal void OnFilterBarChanged()
		{
			RebuildFilterBar();
		}

		internal void RebuildFilterBar()
		{
			filterStrip.ClearCells();
			bool show = filterBar && Columns.Count > 0;
			filterStrip.Visible = show;
			if (!show)
				return;
			foreach (C1DataColumn column in Columns)
			{
				Control cell;
				if (column.FilterDropdown)
				{
					ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
					C1DataColumn c = column;
					combo.DropDown += (s, e) => FillFilterDropdown(c, combo);
					combo.SelectionChangeCommitted += (s, e) => BeginInvokeSafe(() => FilterCellChanged(c, combo.Text));
					cell = combo;
				}
				else
				{
					cell = new TextBox();
				}
				cell.Text = column.FilterText;
				C1DataColumn col = column;
				cell.TextChanged += (s, e) => { if (!settingFilterText) FilterCellChanged(col, ((Control)s).Text); };
				filterStrip.SetCell(column.Index, cell);
			}
			filterStrip.Height = filterStrip.PreferredCellHeight;
			LayoutStrips();
		}

		private void FillFilterDropdown(C1DataColumn column, ComboBox combo)
		{
			combo.Items.Clear();
			if (column.FilterDropdownText.Length > 0)
				combo.Items.Add(column.FilterDropdownText);
			if (column.ValueItems.Values.Count > 0)
			{
				foreach (ValueItem item in column.ValueItems.Values)
					combo.Items.Add(Convert.ToString(item.DisplayValue));
				return;
			}
			SortedSet<string> texts = new SortedSet<string>(StringComparer.CurrentCulture);
			int count = RowCount;
			for (int r = 0; r < count && texts.Count < 500; r++)
			{
				string text = column.CellText(r);
				if (text.Length > 0)
					texts.Add(text);
			}
			foreach (string text in texts)
				combo.Items.Add(text);
		}

		/// <summary>Typing waits a moment before the grid filters, so that each key does not filter on its own.</summary>
		private void FilterCellChanged(C1DataColumn column, string text)
		{
			column.SetFilterTextFromBar(text);
			if (filterTimer == null)
			{
				filterTimer = new Timer { Interval = 400 };
				filterTimer.Tick += (s, e) => { filterTimer.Stop(); ApplyFilterBar(); };
			}
			filterTimer.Stop();
			if (IsHandleCreated)
				filterTimer.Start();
			else
				ApplyFilterBar();
		}

		private void ApplyFilterBar()
		{
			if (AllowFilter)
				ApplyAutoFilter();
			FilterChange?.Invoke(this, EventArgs.Empty);
		}

		internal void OnFilterTextSet(C1DataColumn column)
		{
			Control cell = filterStrip.GetCell(column.Index);
			if (cell == null || cell.Text == column.FilterText)
				return;
			settingFilterText = true;
			try
			{
				cell.Text = column.FilterText;
			}
			finally
			{
				settingFilterText = false;
			}
		}

		/// <summary>
		/// Filters the bound view by the filter bar: text fields by their beginning, other fields by
		/// equality (or by their text when the entry does not parse); value items by their display text;
		/// with FilterMultiSelect the entries split at FilterSeparator are alternatives.
		/// </summary>
		private void ApplyAutoFilter()
		{
			IBindingListView blv = List as IBindingListView;
			if (blv == null || !blv.SupportsFiltering)
				return;
			StringBuilder filter = new StringBuilder();
			foreach (C1DataColumn column in Columns)
			{
				string text = column.FilterText.Trim();
				if (text.Length == 0 || (column.FilterDropdownText.Length > 0 && text == column.FilterDropdownText))
					continue;
				string[] parts = column.FilterMultiSelect ? text.Split(column.FilterSeparator) : new[] { text };
				List<string> conditions = new List<string>();
				foreach (string part in parts)
				{
					string p = part.Trim();
					if (p.Length > 0)
						conditions.Add(Condition(column, p));
				}
				if (conditions.Count == 0)
					continue;
				if (filter.Length > 0)
					filter.Append(" AND ");
				filter.Append('(').Append(string.Join(" OR ", conditions.ToArray())).Append(')');
			}
			try
			{
				blv.Filter = filter.ToString();
			}
			catch (Exception)
			{
				// An entry that makes no valid expression leaves the previous filter.
			}
		}

		private static string Condition(C1DataColumn column, string text)
		{
			string field = "[" + column.DataField.Replace("]", "\\]") + "]";
			if (column.ValueItems.Translate)
			{
				ValueItem item = column.ValueItems.Values.FindByDisplay(text);
				if (item != null)
				{
					try
					{
						return field + " = " + Literal(column.ConvertValue(item.Value));
					}
					catch (Exception)
					{
					}
				}
			}
			Type t = Nullable.GetUnderlyingType(column.DataType) ?? column.DataType;
			if (t == typeof(string))
				return field + " LIKE '" + LikePattern(text) + "*'";
			try
			{
				object value = column.ParseText(text);
				if (value != DBNull.Value)
					return field + " = " + Literal(value);
			}
			catch (Exception)
			{
			}
			return "CONVERT(" + field + ", 'System.String') LIKE '" + LikePattern(text) + "*'";
		}

		private static string LikePattern(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char ch in text)
			{
				if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
					sb.Append('[').Append(ch).Append(']');
				else if (ch == '\'')
					sb.Append("''");
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}

		private static string Literal(object value)
		{
			if (value is string)
				return "'" + ((string)value).Replace("'", "''") + "'";
			if (value is bool)
				return (bool)value ? "true" : "false";
			if (value is DateTime)
				return "#" + ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
			if (value is IFormattable)
				return ((IFormattable)value).ToString(value is double || value is float ? "R" : null, CultureInfo.InvariantCulture);
			return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
		}

		internal void OnFooterChanged()
		{
			footerStrip.ClearCells();
			bool show = columnFooters && Columns.Count > 0;
			footerStrip.Visible = show;
			if (!show)
				return;
			int lines = 1;
			foreach (C1DataColumn column in Columns)
			{
				// Only FooterStyle's back colour reaches these labels (set in ApplyGridStyles),
				// and its font and fore colour are not applied, whereas the ComponentOne grid
				// draws the column footers in FooterStyle.
				Label label = new Label { Text = column.FooterText, BorderStyle = BorderStyle.FixedSingle, AutoSize = false };
				label.TextAlign = Style.IsNumeric(column.DataType) ? System.Drawing.ContentAlignment.MiddleRight : System.Drawing.ContentAlignment.MiddleLeft;
				lines = Math.Max(lines, column.FooterText.Split('\n').Length);
				footerStrip.SetCell(column.Index, label);
			}
			footerStrip.Height = lines * Font.Height + 6;
			LayoutStrips();
		}

		/// <summary>Puts the filter and footer cells under the columns, following widths and horizontal scrolling.</summary>
		internal void LayoutStrips()
		{
			if (!filterBar && !columnFooters)
				return;
			List<DataGridViewColumn> shown = new List<DataGridViewColumn>();
			foreach (DataGridViewColumn vc in view.Columns)
			{
				if (vc.Visible)
					shown.Add(vc);
			}
			shown.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
			HashSet<int> placed = new HashSet<int>();
			int x = view.RowHeadersVisible ? view.RowHeadersWidth : 0;
			int frozenRight = x;
			foreach (DataGridViewColumn vc in shown)
			{
				if (!vc.Frozen)
					continue;
				Place(vc.Index, x, vc.Width, true);
				placed.Add(vc.Index);
				x += vc.Width;
				frozenRight = x;
			}
			x -= view.HorizontalScrollingOffset;
			foreach (DataGridViewColumn vc in shown)
			{
				if (vc.Frozen)
					continue;
				Place(vc.Index, x, vc.Width, x >= frozenRight && x < view.Width);
				placed.Add(vc.Index);
				x += vc.Width;
			}
			for (int i = 0; i < Columns.Count; i++)
			{
				if (!placed.Contains(i))
					Place(i, 0, 0, false);
			}
		}

		private void Place(int col, int x, int width, bool visible)
		{
			foreach (ColumnStrip strip in new[] { filterStrip, footerStrip })
			{
				Control cell = strip.GetCell(col);
				if (cell == null)
					continue;
				if (visible)
					cell.SetBounds(x, 0, width, strip.Height);
				cell.Visible = visible;
			}
		}
	}

	/// <summary>A row of controls, one under each grid column (filter bar, footers).</summary>
	internal class ColumnStrip : Panel
	{
		private readonly Dictionary<int, Control> cells = new Dictionary<int, Control>();

		public ColumnStrip()
		{
			Height = PreferredCellHeight;
		}

		public int PreferredCellHeight
		{
			get { return Font.Height + 9; }
		}

		public Control GetCell(int col)
		{
			Control c;
			return cells.TryGetValue(col, out c) ? c : null;
		}

		public void SetCell(int col, Control cell)
		{
			cells[col] = cell;
			Controls.Add(cell);
		}

		public void ClearCells()
		{
			foreach (Control c in cells.Values)
			{
				Controls.Remove(c);
				c.Dispose();
			}
			cells.Clear();
		}
	}
}

// Stand-in for the ComponentOne True DBGrid control: binds to DataTables, DataViews and DataSets like the original and shows the rows in a DataGridView; splits and display columns drive that view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
	/// <summary>
	/// Data-bound grid. Rows are those of the bound list (a DataTable's default view, a DataView, or a
	/// table of a DataSet named by DataMember); row indexes are list indexes. The DataGridView inside
	/// only displays and navigates: editing runs through this class, which raises the grid's events.
	/// Grouped, hierarchical and form views are shown as a flat table.
	/// </summary>
	public partial class C1TrueDBGrid : Control, ISupportInitialize
	{
		internal readonly GridView view;
		private readonly Label captionLabel;
		private readonly ColumnStrip filterStrip;
		private readonly ColumnStrip footerStrip;
		private object dataSource;
		private string dataMember = string.Empty;
		private int initCount;
		private bool syncing;
		private bool allowAddNew;
		private bool allowDelete;
		private bool allowUpdate = true;
		private bool allowSort = true;
		private bool allowColMove = true;
		private bool filterBar;
		private bool columnFooters;
		private bool alternatingRows;
		private MultiSelectEnum multiSelect = MultiSelectEnum.Simple;
		private MarqueeEnum marqueeStyle = MarqueeEnum.DottedCellBorder;
		private CellTipEnum cellTips = CellTipEnum.NoCellTips;
		private static readonly IList EmptyList = new object[0];
		/// <summary>The bound list as resolved at binding, used while the grid has no binding context.</summary>
		private IList fallbackList;

		public C1TrueDBGrid()
		{
			Columns = new C1DataColumnCollection(this);
			Splits = new SplitCollection();
			Splits.Add(new Split(this));
			SelectedRows = new SelectedRowCollection(this);
			SelectedCols = new SelectedColumnCollection(this);
			GroupedColumns = new GroupedColumnCollection();
			Images = new List<Image>();
			PreviewInfo = new PrintPreviewWinSettings();
			PrintInfo = new PrintInfo();
			HeadingStyle = new Style();
			EvenRowStyle = new Style();
			FooterStyle = new Style();
			RowDivider = new GridLines();
			HeadingStyle.Changed += (s, e) => ApplyGridStyles();
			EvenRowStyle.Changed += (s, e) => ApplyGridStyles();
			FooterStyle.Changed += (s, e) => ApplyGridStyles();
			RowDivider.Changed += (s, e) => ApplyGridStyles();
			AllowFilter = true;

			view = new GridView(this);
			view.Dock = DockStyle.Fill;
			view.AutoGenerateColumns = false;
			view.EditMode = DataGridViewEditMode.EditProgrammatically;
			view.AllowUserToAddRows = false;
			view.AllowUserToDeleteRows = false;
			view.AllowUserToResizeRows = false;
			view.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
			view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			view.RowHeadersWidth = 24;
			view.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
			view.BackgroundColor = SystemColors.AppWorkspace;
			HookView();

			filterStrip = new ColumnStrip() { Dock = DockStyle.Top, Visible = false };
			footerStrip = new ColumnStrip() { Dock = DockStyle.Bottom, Visible = false };
			captionLabel = new Label { Dock = DockStyle.Top, Visible = false, TextAlign = ContentAlignment.MiddleCenter, Height = 20, BorderStyle = BorderStyle.FixedSingle };
			Controls.Add(view);
			Controls.Add(footerStrip);
			Controls.Add(filterStrip);
			Controls.Add(captionLabel);
			Size = new Size(240, 150);
		}

		#region events

		public event ColEventHandler AfterColEdit;
		public event ColEventHandler AfterColUpdate;
		public event EventHandler AfterUpdate;
		public event BeforeColEditEventHandler BeforeColEdit;
		public event BeforeColUpdateEventHandler BeforeColUpdate;
		public event CancelEventHandler BeforeDelete;
		public event CancelEventHandler BeforeInsert;
		public event CancelEventHandler BeforeUpdate;
		public event ColResizeEventHandler ColResize;
		public event ErrorEventHandler Error;
		public event FetchCellStyleEventHandler FetchCellStyle;
		public event FetchRowStyleEventHandler FetchRowStyle;
		/// <summary>Raised when the user changes a filter bar cell (after the grid filtered, if AllowFilter).</summary>
		public event EventHandler FilterChange;

		#endregion

		#region properties

		public C1DataColumnCollection Columns { get; }
		public SplitCollection Splits { get; }
		public SelectedRowCollection SelectedRows { get; }
		public SelectedColumnCollection SelectedCols { get; }
		public GroupedColumnCollection GroupedColumns { get; }
		public List<Image> Images { get; }
		public PrintPreviewWinSettings PreviewInfo { get; }
		public PrintInfo PrintInfo { get; }
		public Style HeadingStyle { get; }
		public Style EvenRowStyle { get; }
		public Style FooterStyle { get; }
		public GridLines RowDivider { get; }
		/// <summary>Designer layout blob of the original; not interpreted.</summary>
		public string PropBag { get; set; }
		public bool UseCompatibleTextRendering { get; set; }
		public VisualStyle VisualStyle { get; set; }
		public string GroupByCaption { get; set; }
		public DirectionAfterEnterEnum DirectionAfterEnter { get; set; }
		public bool FetchRowStyles { get; set; }
		public DataViewEnum DataView { get; set; }
		/// <summary>When set, the grid filters the bound view itself from the filter bar.</summary>
		public bool AllowFilter { get; set; }

		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; Bind(false); }
		}

		public string DataMember
		{
			get { return dataMember; }
			set { dataMember = value ?? string.Empty; Bind(false); }
		}

		public string Caption
		{
			get { return captionLabel.Text; }
			set { captionLabel.Text = value; captionLabel.Visible = !string.IsNullOrEmpty(value); }
		}

		public bool AllowAddNew
		{
			get { return allowAddNew; }
			set { allowAddNew = value; ApplyGridStyles(); }
		}

		public bool AllowDelete
		{
			get { return allowDelete; }
			set { allowDelete = value; }
		}

		public bool AllowUpdate
		{
			get { return allowUpdate; }
			set { allowUpdate = value; }
		}

		public bool AllowSort
		{
			get { return allowSort; }
			set { allowSort = value; SyncView(); }
		}

		public bool AllowColMove
		{
			get { return allowColMove; }
			set { allowColMove = value; SyncView(); }
		}

		public bool AlternatingRows
		{
			get { return alternatingRows; }
			set { alternatingRows = value; ApplyGridStyles(); }
		}

		public bool FilterBar
		{
			get { return filterBar; }
			set { filterBar = value; OnFilterBarChanged(); }
		}

		public bool ColumnFooters
		{
			get { return columnFooters; }
			set { columnFooters = value; OnFooterChanged(); }
		}

		public MultiSelectEnum MultiSelect
		{
			get { return multiSelect; }
			set { multiSelect = value; view.MultiSelect = value != MultiSelectEnum.None; }
		}

		public MarqueeEnum MarqueeStyle
		{
			get { return marqueeStyle; }
			set { marqueeStyle = value; SyncView(); }
		}

		public CellTipEnum CellTips
		{
			get { return cellTips; }
			set { cellTips = value; view.ShowCellToolTips = value != CellTipEnum.NoCellTips; }
		}

		/// <summary>Number of rows of the bound list.</summary>
		public int RowCount
		{
			get { return List.Count; }
		}

		/// <summary>Index of the current row.</summary>
		public int Row
		{
			get
			{
				DataGridViewCell cell = view.CurrentCell;
				if (cell != null)
					return cell.RowIndex;
				CurrencyManager cm = Manager;
				return cm != null ? cm.Position : -1;
			}
			set
			{
				CommitEditor();
				if (value < 0)
					return;
				CurrencyManager cm = Manager;
				if (cm != null && value < cm.Count && cm.Position != value)
					cm.Position = value;
				int col = view.CurrentCell != null ? view.CurrentCell.ColumnIndex : FirstVisibleViewColumn();
				if (col >= 0 && value < view.Rows.Count && view.Columns[col].Visible)
				{
					try
					{
						view.CurrentCell = view.Rows[value].Cells[col];
					}
					catch (InvalidOperationException)
					{
					}
				}
			}
		}

		/// <summary>Bookmark of the current row: its index in the bound list.</summary>
		public int Bookmark
		{
			get { return Row; }
			set { Row = value; }
		}

		/// <summary>Index of the current column among the display columns of split 0.</summary>
		public int Col
		{
			get
			{
				DataGridViewCell cell = view.CurrentCell;
				if (cell == null || cell.ColumnIndex >= Columns.Count)
					return 0;
				C1DisplayColumn dc = Splits[0].DisplayColumns.Find(Columns[cell.ColumnIndex]);
				return dc != null ? Splits[0].DisplayColumns.IndexOf(dc) : 0;
			}
			set
			{
				CommitEditor();
				int col = Splits[0].DisplayColumns[value].DataColumn.Index;
				int row = Row;
				if (row >= 0 && row < view.Rows.Count && view.Columns[col].Visible)
				{
					try
					{
						view.CurrentCell = view.Rows[row].Cells[col];
					}
					catch (InvalidOperationException)
					{
					}
				}
			}
		}

		/// <summary>The list item of the row (a DataRowView for data tables and views).</summary>
		public object this[int row]
		{
			get { return List[row]; }
		}

		/// <summary>The value of the cell; col is an index in <see cref="Columns"/>.</summary>
		public object this[int row, int col]
		{
			get { return GetCellValue(row, col); }
		}

		public object this[int row, string colName]
		{
			get { return GetCellValue(row, Columns[colName].Index); }
		}

		public override ContextMenu ContextMenu
		{
			get { return base.ContextMenu; }
			set { base.ContextMenu = value; view.ContextMenu = value; }
		}

		public override ContextMenuStrip ContextMenuStrip
		{
			get { return base.ContextMenuStrip; }
			set { base.ContextMenuStrip = value; view.ContextMenuStrip = value; }
		}

		#endregion

		#region binding

		public void SetDataBinding(object dataSource, string dataMember)
		{
			this.dataSource = dataSource;
			this.dataMember = dataMember ?? string.Empty;
			Bind(false);
		}

		/// <summary>Reads the bound list again; with holdFields the columns and their settings stay.</summary>
		public void Rebind(bool holdFields)
		{
			Bind(holdFields);
		}

		/// <summary>Drops all columns; the next binding creates them anew.</summary>
		public void ClearFields()
		{
			CancelEditor();
			Columns.Clear();
			foreach (Split split in Splits.Items)
				split.DisplayColumns.Clear();
			GroupedColumns.Clear();
			view.Columns.Clear();
			RebuildFilterBar();
			OnFooterChanged();
		}

		/// <summary>Styles set for single cells; this grid keeps none besides the column styles, so nothing is left to clear.</summary>
		public void ClearCellStyle(CellStyleFlag flags)
		{
		}

		private void Bind(bool holdFields)
		{
			CancelEditor();
			PropertyDescriptorCollection props = ResolveProperties();
			view.DataSource = null;
			if (!holdFields || Columns.Count == 0)
			{
				Columns.Clear();
				foreach (Split split in Splits.Items)
					split.DisplayColumns.Clear();
				GroupedColumns.Clear();
				view.Columns.Clear();
				if (props != null)
				{
					foreach (PropertyDescriptor pd in props)
					{
						if (!IsField(pd))
							continue;
						C1DataColumn column = new C1DataColumn(this, pd);
						Columns.Add(column);
						foreach (Split split in Splits.Items)
							split.DisplayColumns.Add(new C1DisplayColumn(split, column));
						view.Columns.Add(CreateViewColumn(column));
					}
				}
			}
			else if (props != null)
			{
				foreach (C1DataColumn column in Columns)
				{
					PropertyDescriptor pd = props.Find(column.DataField, true);
					if (pd != null)
						column.Descriptor = pd;
				}
			}
			if (props != null && Columns.Count > 0)
			{
				view.DataMember = string.Empty;
				view.DataSource = dataSource;
				view.DataMember = dataMember;
			}
			ApplyGridStyles();
			RebuildFilterBar();
			OnFooterChanged();
		}

		private PropertyDescriptorCollection ResolveProperties()
		{
			fallbackList = null;
			IList list = ResolveList(dataSource, dataMember);
			if (list == null)
				return null;
			fallbackList = list;
			return ItemProperties(list);
		}

		/// <summary>
		/// The list a source and member name: a DataTable's default view, a DataView, a table of a DataSet
		/// (through its default view manager) or any other list. A DataSet without a member names no table.
		/// </summary>
		internal static IList ResolveList(object source, string member)
		{
			if (source == null)
				return null;
			DataSet ds = source as DataSet;
			if (ds != null)
			{
				if (string.IsNullOrEmpty(member))
					return null;
				string tableName = member.Split('.')[0];
				DataTable table = ds.Tables[tableName];
				return table != null ? ds.DefaultViewManager.CreateDataView(table) : null;
			}
			IListSource listSource = source as IListSource;
			object list = listSource != null ? listSource.GetList() : source;
			if (!string.IsNullOrEmpty(member) && list is ITypedList)
			{
				PropertyDescriptor pd = ((ITypedList)list).GetItemProperties(null).Find(member, true);
				IList items = (IList)list;
				if (pd == null || items.Count == 0)
					return null;
				list = pd.GetValue(items[0]);
			}
			return list as IList;
		}

		/// <summary>The properties of the list's items.</summary>
		internal static PropertyDescriptorCollection ItemProperties(IList list)
		{
			ITypedList typed = list as ITypedList;
			if (typed != null)
				return typed.GetItemProperties(null);
			if (list.Count > 0 && list[0] != null)
				return TypeDescriptor.GetProperties(list[0]);
			foreach (Type i in list.GetType().GetInterfaces())
			{
				if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
					return TypeDescriptor.GetProperties(i.GetGenericArguments()[0]);
			}
			return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
		}

		/// <summary>Fields are the item properties that are not child lists (relations of a DataRowView).</summary>
		private static bool IsField(PropertyDescriptor pd)
		{
			Type t = pd.PropertyType;
			if (t == typeof(string) || t.IsArray)
				return true;
			return !typeof(IList).IsAssignableFrom(t) && !typeof(IListSource).IsAssignableFrom(t);
		}

		internal CurrencyManager Manager
		{
			get
			{
				if (dataSource == null || Columns.Count == 0)
					return null;
				BindingContext bc = BindingContext;
				if (bc == null)
					return null;
				try
				{
					return bc[dataSource, dataMember] as CurrencyManager;
				}
				catch (ArgumentException)
				{
					return null;
				}
			}
		}

		/// <summary>The bound list in the order the grid shows it.</summary>
		internal IList List
		{
			get
			{
				if (dataSource == null || Columns.Count == 0)
					return EmptyList;
				CurrencyManager cm = Manager;
				if (cm != null)
					return cm.List;
				return fallbackList ?? EmptyList;
			}
		}

		internal object GetCellValue(int row, int col)
		{
			IList list = List;
			if (row < 0 || row >= list.Count)
				throw new ArgumentOutOfRangeException("row");
			return Columns[col].Descriptor.GetValue(list[row]) ?? DBNull.Value;
		}

		internal object GetCurrentValue(C1DataColumn column)
		{
			int row = Row;
			IList list = List;
			if (row >= 0 && row < list.Count)
				return GetCellValue(row, column.Index);
			// The row for new records shows the column's default value.
			return column.DefaultValue.Length > 0 ? column.ConvertValue(column.DefaultValue) : DBNull.Value;
		}

		internal void SetCurrentValue(C1DataColumn column, object value)
		{
			int row = Row;
			IList list = List;
			if (row < 0 || row >= list.Count)
				return;
			column.Descriptor.SetValue(list[row], column.ConvertValue(value));
			view.InvalidateRow(row);
		}

		#endregion

		#region splits and layout

		/// <summary>Adds a split at the index, showing the same columns as split 0.</summary>
		public void InsertHorizontalSplit(int index)
		{
			Split split = new Split(this);
			foreach (C1DisplayColumn dc in Splits[0].DisplayColumns.Items)
				split.DisplayColumns.Add(dc.CopyTo(split));
			Splits.Insert(Math.Max(0, Math.Min(index, Splits.Count)), split);
			SyncView();
		}

		public void RemoveHorizontalSplit(int index)
		{
			if (Splits.Count > 1 && index >= 0 && index < Splits.Count)
				Splits.RemoveAt(index);
			SyncView();
		}

		/// <summary>Where a point (in grid coordinates) lies.</summary>
		public PointAtEnum PointAt(int x, int y)
		{
			Point p = new Point(x, y);
			if (!string.IsNullOrEmpty(Caption) && captionLabel.Bounds.Contains(p))
				return PointAtEnum.AtCaption;
			if (filterBar && filterStrip.Bounds.Contains(p))
				return PointAtEnum.AtFilterBar;
			if (columnFooters && footerStrip.Bounds.Contains(p))
				return PointAtEnum.AtColumnFooter;
			if (!view.Bounds.Contains(p))
				return PointAtEnum.AtNowhere;
			DataGridView.HitTestInfo hit = view.HitTest(x - view.Left, y - view.Top);
			switch (hit.Type)
			{
				case DataGridViewHitTestType.Cell:
					return hit.RowIndex < RowCount ? PointAtEnum.AtDataArea : PointAtEnum.AtNowhere;
				case DataGridViewHitTestType.ColumnHeader:
				case DataGridViewHitTestType.TopLeftHeader:
					return PointAtEnum.AtColumnHeader;
				case DataGridViewHitTestType.RowHeader:
					return PointAtEnum.AtRowSelect;
				default:
					return PointAtEnum.AtNowhere;
			}
		}

		/// <summary>Index of the data row at the height y (grid coordinates), or -1.</summary>
		public int RowContaining(int y)
		{
			int vy = y - view.Top;
			int first = view.FirstDisplayedScrollingRowIndex;
			if (first < 0)
				return -1;
			int count = RowCount;
			for (int r = first; r < view.Rows.Count && r < count; r++)
			{
				Rectangle rect = view.GetRowDisplayRectangle(r, false);
				if (rect.Height == 0)
					break;
				if (vy >= rect.Top && vy < rect.Bottom)
					return r;
			}
			return -1;
		}

		/// <summary>The display column that shows the data column: the split where it is visible, split 0 first.</summary>
		internal C1DisplayColumn OwnerColumn(int col)
		{
			C1DataColumn dataColumn = Columns[col];
			C1DisplayColumn first = null;
			foreach (Split split in Splits.Items)
			{
				C1DisplayColumn dc = split.DisplayColumns.Find(dataColumn);
				if (dc == null)
					continue;
				if (dc.Visible)
					return dc;
				if (first == null)
					first = dc;
			}
			return first;
		}

		/// <summary>Shows the splits' display columns in the DataGridView: order, visibility, widths, styles, frozen split 0.</summary>
		internal void SyncView()
		{
			if (initCount > 0 || syncing || view == null || view.Columns.Count != Columns.Count)
				return;
			syncing = true;
			try
			{
				// At most two splits reach the view. Split 0's visible columns come first and are
				// frozen, then split 1's columns follow in one shared scroll area, and any further
				// split is not shown. In the ComponentOne grid, each split is its own pane with
				// its own scrolling.
				Split s0 = Splits[0];
				Split s1 = Splits.Count > 1 ? Splits[1] : null;
				List<C1DisplayColumn> order = new List<C1DisplayColumn>();
				HashSet<C1DataColumn> placed = new HashSet<C1DataColumn>();
				foreach (C1DisplayColumn dc in s0.DisplayColumns.Items)
				{
					if (s1 == null || dc.Visible)
					{
						order.Add(dc);
						placed.Add(dc.DataColumn);
					}
				}
				int frozenCount = s1 != null ? order.Count : 0;
				if (s1 != null)
				{
					foreach (C1DisplayColumn dc in s1.DisplayColumns.Items)
					{
						if (placed.Add(dc.DataColumn))
							order.Add(dc);
					}
				}
				List<int> viewOrder = new List<int>();
				foreach (C1DisplayColumn dc in order)
					viewOrder.Add(dc.DataColumn.Index);
				for (int i = 0; i < Columns.Count; i++)
				{
					if (!placed.Contains(Columns[i]))
					{
						viewOrder.Add(i);
						order.Add(null);
					}
				}

				for (int pos = 0; pos < viewOrder.Count; pos++)
				{
					DataGridViewColumn vc = view.Columns[viewOrder[pos]];
					C1DisplayColumn dc = order[pos];
					C1DataColumn column = Columns[viewOrder[pos]];
					bool visible = dc != null && dc.Visible;
					if (vc.DisplayIndex != pos)
						vc.DisplayIndex = pos;
					if (vc.Visible != visible)
						vc.Visible = visible;
					if (vc.HeaderText != column.Caption)
						vc.HeaderText = column.Caption;
					DataGridViewColumnSortMode sortMode = allowSort ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
					if (vc.SortMode != sortMode)
						vc.SortMode = sortMode;
					if (dc == null)
						continue;
					int width = Math.Max(dc.Width, vc.MinimumWidth);
					if (vc.Width != width)
						vc.Width = width;
					DataGridViewTriState resizable = dc.AllowSizing ? DataGridViewTriState.True : DataGridViewTriState.False;
					if (vc.Resizable != resizable)
						vc.Resizable = resizable;

					DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
					// Translated values are texts and align like texts.
					dc.Style.ApplyTo(cellStyle, column.ValueItems.Translate ? typeof(string) : column.DataType);
					// Only NoMarquee changes anything here. Every other marquee style, such as
					// HighlightRow or SolidCellBorder, shows the DataGridView's usual selection,
					// whereas the ComponentOne grid draws each marquee style in its own way.
					if (marqueeStyle == MarqueeEnum.NoMarquee)
					{
						cellStyle.SelectionBackColor = cellStyle.BackColor.IsEmpty ? view.DefaultCellStyle.BackColor : cellStyle.BackColor;
						cellStyle.SelectionForeColor = cellStyle.ForeColor.IsEmpty ? view.DefaultCellStyle.ForeColor : cellStyle.ForeColor;
					}
					vc.DefaultCellStyle = cellStyle;
					DataGridViewCellStyle headStyle = new DataGridViewCellStyle();
					dc.Split.HeadingStyle.ApplyTo(headStyle, null);
					dc.HeadingStyle.ApplyTo(headStyle, null);
					vc.HeaderCell.Style = headStyle;
				}

				// Split 0 stands frozen at the left when a second split is shown beside it.
				for (int pos = viewOrder.Count - 1; pos >= frozenCount; pos--)
				{
					if (view.Columns[viewOrder[pos]].Frozen)
						view.Columns[viewOrder[pos]].Frozen = false;
				}
				for (int pos = 0; pos < frozenCount; pos++)
				{
					if (!view.Columns[viewOrder[pos]].Frozen)
						view.Columns[viewOrder[pos]].Frozen = true;
				}
				view.RowHeadersVisible = s0.RecordSelectors;
				view.AllowUserToOrderColumns = allowColMove;
			}
			finally
			{
				syncing = false;
			}
			LayoutStrips();
		}

		private void ApplyGridStyles()
		{
			DataGridViewCellStyle head = new DataGridViewCellStyle(view.ColumnHeadersDefaultCellStyle);
			HeadingStyle.ApplyTo(head, null);
			if (!HeadingStyle.BackColor.IsEmpty || !HeadingStyle.ForeColor.IsEmpty)
				view.EnableHeadersVisualStyles = false;
			view.ColumnHeadersDefaultCellStyle = head;
			// Only the back and fore colours of EvenRowStyle are used for alternating rows, and
			// its font is not, unlike the ComponentOne grid, which applies the whole style.
			view.AlternatingRowsDefaultCellStyle.BackColor = alternatingRows ? EvenRowStyle.BackColor : Color.Empty;
			view.AlternatingRowsDefaultCellStyle.ForeColor = alternatingRows ? EvenRowStyle.ForeColor : Color.Empty;
			// RowDivider counts here only as visible or not, and its colour and line style are not
			// used, whereas the ComponentOne grid draws the divider with them.
			view.CellBorderStyle = RowDivider.IsVisible ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleVertical;
			bool canAdd = allowAddNew && ListAllowsNew;
			if (view.AllowUserToAddRows != canAdd)
				view.AllowUserToAddRows = canAdd;
			footerStrip.BackColor = FooterStyle.BackColor.IsEmpty ? SystemColors.Control : FooterStyle.BackColor;
			SyncView();
		}

		private bool ListAllowsNew
		{
			get
			{
				IBindingList bl = List as IBindingList;
				return bl != null && bl.AllowNew;
			}
		}

		private int FirstVisibleViewColumn()
		{
			DataGridViewColumn vc = view.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
			return vc != null ? vc.Index : -1;
		}

		internal void InvalidateColumn(C1DataColumn column)
		{
			int i = column.Index;
			if (i >= 0 && i < view.Columns.Count)
				view.InvalidateColumn(i);
		}

		internal void OnColumnCaptionChanged(C1DataColumn column)
		{
			int i = column.Index;
			if (i >= 0 && i < view.Columns.Count)
				view.Columns[i].HeaderText = column.Caption;
		}

		internal void OnValueItemsChanged(C1DataColumn column)
		{
			int i = column.Index;
			if (i < 0 || i >= view.Columns.Count)
				return;
			bool check = column.ValueItems.Presentation == PresentationEnum.CheckBox;
			if ((view.Columns[i] is DataGridViewCheckBoxColumn) != check)
			{
				view.Columns.RemoveAt(i);
				view.Columns.Insert(i, CreateViewColumn(column));
				SyncView();
			}
			else
			{
				view.InvalidateColumn(i);
			}
		}

		private static DataGridViewColumn CreateViewColumn(C1DataColumn column)
		{
			DataGridViewColumn vc;
			if (column.ValueItems.Presentation == PresentationEnum.CheckBox)
				vc = new DataGridViewCheckBoxColumn();
			else
				vc = new DataGridViewTextBoxColumn();
			vc.Name = column.DataField;
			vc.DataPropertyName = column.DataField;
			vc.HeaderText = column.Caption;
			vc.ReadOnly = true;
			vc.SortMode = DataGridViewColumnSortMode.NotSortable;
			return vc;
		}

		/// <summary>Width that fits the caption and the texts of the first rows.</summary>
		internal int MeasureColumn(C1DisplayColumn dc)
		{
			Font font = view.Font;
			Font headFont = view.ColumnHeadersDefaultCellStyle.Font ?? font;
			int width = 20;
			foreach (string line in dc.DataColumn.Caption.Split('\n'))
				width = Math.Max(width, TextRenderer.MeasureText(line.Trim('\r'), headFont).Width + 20);
			IList list = List;
			int n = Math.Min(list.Count, 200);
			for (int r = 0; r < n; r++)
			{
				string text;
				try
				{
					text = dc.DataColumn.CellText(r);
				}
				catch (Exception)
				{
					continue;
				}
				if (text.Length > 0)
					width = Math.Max(width, TextRenderer.MeasureText(text, font).Width + 8);
			}
			return width;
		}

		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			if (initCount > 0)
				initCount--;
			SyncView();
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			view.BackgroundColor = BackColor;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			view.Focus();
		}

		#endregion

		#region selection

		internal List<int> GetSelectedRows()
		{
			SortedSet<int> rows = new SortedSet<int>();
			int count = RowCount;
			if (view.SelectedRows.Count > 0)
			{
				foreach (DataGridViewRow r in view.SelectedRows)
				{
					if (r.Index < count)
						rows.Add(r.Index);
				}
			}
			else if (view.SelectedCells.Count > 1)
			{
				foreach (DataGridViewCell c in view.SelectedCells)
				{
					if (c.RowIndex < count)
						rows.Add(c.RowIndex);
				}
			}
			return new List<int>(rows);
		}

		internal List<C1DataColumn> GetSelectedColumns()
		{
			List<C1DataColumn> result = new List<C1DataColumn>();
			if (view.SelectedRows.Count > 0 || view.SelectedCells.Count < 2)
				return result;
			HashSet<int> cols = new HashSet<int>();
			foreach (DataGridViewCell c in view.SelectedCells)
				cols.Add(c.ColumnIndex);
			List<DataGridViewColumn> vcs = new List<DataGridViewColumn>();
			foreach (int i in cols)
				vcs.Add(view.Columns[i]);
			vcs.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
			foreach (DataGridViewColumn vc in vcs)
				result.Add(Columns[vc.Index]);
			return result;
		}

		internal void ClearSelection()
		{
			view.ClearSelection();
		}

		#endregion
	}

	/// <summary>The DataGridView inside the grid; passes mouse and keys to the grid first.</summary>
	internal class GridView : DataGridView
	{
		private readonly C1TrueDBGrid owner;

		public GridView(C1TrueDBGrid owner)
		{
			this.owner = owner;
			DoubleBuffered = true;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			owner.ViewMouse(e, 0);
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			owner.ViewMouse(e, 1);
			base.OnMouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			owner.ViewMouse(e, 2);
			base.OnMouseMove(e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			owner.ViewMouse(e, 3);
			base.OnMouseDoubleClick(e);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			owner.ViewMouse(e, 4);
			base.OnMouseClick(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			owner.ViewKeyDown(e);
			if (!e.Handled)
				base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			owner.ViewKeyUp(e);
			if (!e.Handled)
				base.OnKeyUp(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			owner.ViewKeyPress(e);
			if (!e.Handled)
				base.OnKeyPress(e);
		}
	}
}

// Stand-in for the ComponentOne True DBGrid control: cell display, editing, inserting and deleting, with the grid's events.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
	public partial class C1TrueDBGrid
	{
		private Control editor;
		private bool editorIsCombo;
		private int editRow = -1;
		private int editCol = -1;
		private bool committing;
		/// <summary>A row added by the user that is not yet committed to the list (committed when the user leaves it).</summary>
		private object pendingNewItem;

		private void HookView()
		{
			view.CellFormatting += View_CellFormatting;
			view.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && !(view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)) BeginEdit(e.RowIndex, e.ColumnIndex, null); };
			view.CellMouseClick += View_CellMouseClick;
			view.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
			view.CurrentCellChanged += View_CurrentCellChanged;
			view.Scroll += (s, e) => { CommitEditor(); LayoutStrips(); };
			view.ColumnWidthChanged += View_ColumnWidthChanged;
			view.ColumnDisplayIndexChanged += View_ColumnDisplayIndexChanged;
			view.RowHeadersWidthChanged += (s, e) => LayoutStrips();
			view.DataError += (s, e) => { e.ThrowException = false; };
			view.Leave += (s, e) => { if (editor == null || !editor.ContainsFocus) CommitPendingRow(); };
			view.Resize += (s, e) => LayoutStrips();
		}

		#region display

		private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count)
				return;
			C1DataColumn column = Columns[e.ColumnIndex];
			C1DisplayColumn dc = OwnerColumn(e.ColumnIndex);
			bool newRow = e.RowIndex == view.NewRowIndex || e.RowIndex >= RowCount;
			if (!(view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
			{
				string text = newRow ? string.Empty : column.FormatValue(e.Value);
				// Free merging is imitated by blanking a cell whose text equals the one in the row
				// above; the cells are not drawn as one merged cell as the real grid draws them.
				if (!newRow && dc != null && dc.Merge == ColumnMergeEnum.Free && e.RowIndex > 0 && SafeCellText(column, e.RowIndex - 1) == text)
					text = string.Empty;
				e.Value = text;
				e.FormattingApplied = true;
			}
			if (newRow)
				return;
			if (FetchRowStyles && FetchRowStyle != null)
			{
				Style style = new Style();
				FetchRowStyle(this, new FetchRowStyleEventArgs(e.RowIndex, style));
				style.ApplyTo(e.CellStyle, null);
			}
			if (dc != null && dc.FetchStyle && FetchCellStyle != null)
			{
				Style style = new Style();
				FetchCellStyle(this, new FetchCellStyleEventArgs(e.RowIndex, e.ColumnIndex, dc, style));
				style.ApplyTo(e.CellStyle, null);
			}
		}

		private static string SafeCellText(C1DataColumn column, int row)
		{
			try
			{
				return column.CellText(row);
			}
			catch (ArgumentOutOfRangeException)
			{
				return null;
			}
		}

		private void View_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (!syncing && e.Column.Index < Columns.Count)
			{
				C1DisplayColumn dc = OwnerColumn(e.Column.Index);
				if (dc != null && dc.Width != e.Column.Width)
				{
					dc.SetWidthFromView(e.Column.Width);
					ColResize?.Invoke(this, new ColResizeEventArgs(e.Column.Index, dc));
				}
			}
			CommitEditor();
			LayoutStrips();
		}

		/// <summary>A column the user dragged elsewhere takes that place in its split.</summary>
		private void View_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (syncing || e.Column.Index >= Columns.Count)
				return;
			C1DisplayColumn dc = OwnerColumn(e.Column.Index);
			if (dc == null)
				return;
			C1DisplayColumnCollection cols = dc.Split.DisplayColumns;
			int target = 0;
			foreach (C1DisplayColumn other in cols.Items)
			{
				if (other != dc && view.Columns[other.DataColumn.Index].DisplayIndex < e.Column.DisplayIndex)
					target++;
			}
			cols.Items.Remove(dc);
			cols.Items.Insert(Math.Min(target, cols.Items.Count), dc);
			BeginInvokeSafe(SyncView);
		}

		private void BeginInvokeSafe(Action action)
		{
			if (IsHandleCreated)
				BeginInvoke(action);
			else
				action();
		}

		#endregion

		#region mouse and keys

		internal void ViewMouse(MouseEventArgs e, int kind)
		{
			MouseEventArgs a = new MouseEventArgs(e.Button, e.Clicks, e.X + view.Left, e.Y + view.Top, e.Delta);
			switch (kind)
			{
				case 0:
					if (editor != null && !editor.Bounds.Contains(e.Location))
						CommitEditor();
					OnMouseDown(a);
					break;
				case 1: OnMouseUp(a); break;
				case 2: OnMouseMove(a); break;
				case 3: OnMouseDoubleClick(a); OnDoubleClick(EventArgs.Empty); break;
				case 4: OnMouseClick(a); OnClick(EventArgs.Empty); break;
			}
		}

		internal void ViewKeyDown(KeyEventArgs e)
		{
			OnKeyDown(e);
			if (e.Handled)
				return;
			DataGridViewCell cell = view.CurrentCell;
			if (e.KeyCode == Keys.F2 && cell != null)
			{
				BeginEdit(cell.RowIndex, cell.ColumnIndex, null);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None && allowDelete)
			{
				DeleteRows();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Space && cell != null && view.Columns[cell.ColumnIndex] is DataGridViewCheckBoxColumn)
			{
				BeginEdit(cell.RowIndex, cell.ColumnIndex, null);
				e.Handled = true;
			}
		}

		internal void ViewKeyUp(KeyEventArgs e)
		{
			OnKeyUp(e);
		}

		internal void ViewKeyPress(KeyPressEventArgs e)
		{
			OnKeyPress(e);
			if (e.Handled || char.IsControl(e.KeyChar))
				return;
			DataGridViewCell cell = view.CurrentCell;
			if (cell != null && !(view.Columns[cell.ColumnIndex] is DataGridViewCheckBoxColumn))
			{
				BeginEdit(cell.RowIndex, cell.ColumnIndex, e.KeyChar);
				e.Handled = true;
			}
		}

		private void View_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && e.ColumnIndex >= 0 && view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
				BeginEdit(e.RowIndex, e.ColumnIndex, null);
		}

		/// <summary>A heading click sorts the bound view (AllowSort) or else selects the column.</summary>
		private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count)
				return;
			CommitEditor();
			CommitPendingRow();
			IBindingList bl = List as IBindingList;
			if (allowSort && bl != null && bl.SupportsSorting)
			{
				PropertyDescriptor pd = Columns[e.ColumnIndex].Descriptor;
				ListSortDirection dir = ListSortDirection.Ascending;
				if (bl.IsSorted && bl.SortProperty != null && bl.SortProperty.Name == pd.Name && bl.SortDirection == ListSortDirection.Ascending)
					dir = ListSortDirection.Descending;
				bl.ApplySort(pd, dir);
				foreach (DataGridViewColumn vc in view.Columns)
					vc.HeaderCell.SortGlyphDirection = SortOrder.None;
				view.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = dir == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
			}
			else if (multiSelect != MultiSelectEnum.None)
			{
				view.ClearSelection();
				int count = RowCount;
				for (int r = 0; r < count && r < view.Rows.Count; r++)
					view.Rows[r].Cells[e.ColumnIndex].Selected = true;
			}
		}

		private void View_CurrentCellChanged(object sender, EventArgs e)
		{
			CommitEditor();
			DataGridViewCell cell = view.CurrentCell;
			if (pendingNewItem != null)
			{
				IList list = List;
				int i = list.IndexOf(pendingNewItem);
				if (cell == null || cell.RowIndex != i)
					CommitPendingRow();
			}
		}

		#endregion

		#region editing

		private bool CanEdit(int row, int col)
		{
			if (row < 0 || col < 0 || col >= Columns.Count)
				return false;
			C1DisplayColumn dc = OwnerColumn(col);
			if (dc == null || dc.Locked || dc.Split.Locked)
				return false;
			C1DataColumn column = Columns[col];
			if (column.Descriptor.IsReadOnly)
				return false;
			IList list = List;
			if (row >= list.Count || IsNewItem(list[row]))
				return allowAddNew && ListAllowsNew;
			IBindingList bl = list as IBindingList;
			return allowUpdate && (bl == null || bl.AllowEdit);
		}

		private static bool IsNewItem(object item)
		{
			DataRowView drv = item as DataRowView;
			return drv != null && drv.IsNew;
		}

		/// <summary>Opens the editor for the cell: a check box toggles at once, value items and drop-downs get a combo box, else a text box or the column's Editor.</summary>
		private void BeginEdit(int row, int col, char? firstChar)
		{
			CommitEditor();
			if (!CanEdit(row, col))
				return;
			C1DataColumn column = Columns[col];
			C1DisplayColumn dc = OwnerColumn(col);
			// A row of new records that the view has already added gets its defaults before editing.
			if (row < List.Count && IsNewItem(List[row]))
				NewRowItem(row, false);
			object current = row < List.Count ? GetCellValue(row, col) : GetNewRowValue(column);
			if (view.Columns[col] is DataGridViewCheckBoxColumn)
			{
				bool isChecked = current is bool && (bool)current;
				WriteCell(row, col, column.ConvertValue(!isChecked));
				return;
			}

			BeforeColEdit?.Invoke(this, new BeforeColEditEventArgs(col, dc));
			Control ed;
			editorIsCombo = false;
			if (column.Editor != null)
			{
				ed = column.Editor;
				ed.Text = column.ValueToEditText(current);
			}
			else if (column.DropDown != null || (column.ValueItems.Translate && column.ValueItems.Values.Count > 0 && column.ValueItems.Presentation != PresentationEnum.Normal))
			{
				// A column's DropDown appears here as a plain combo box of its DataField values,
				// not as the drop-down grid with its own columns that the real control opens.
				EditCombo combo = new EditCombo();
				if (column.DropDown != null)
				{
					combo.DropDownStyle = ComboBoxStyle.DropDown;
					foreach (string item in column.DropDown.GetValues())
						combo.Items.Add(item);
					combo.Text = column.ValueToEditText(current);
				}
				else
				{
					combo.DropDownStyle = ComboBoxStyle.DropDownList;
					foreach (ValueItem item in column.ValueItems.Values)
						combo.Items.Add(Convert.ToString(item.DisplayValue));
					combo.SelectedItem = column.FormatValue(current);
				}
				combo.DropDownClosed += (s, e) => CommitEditor();
				editorIsCombo = true;
				ed = combo;
			}
			else
			{
				EditBox box = new EditBox();
				box.Text = firstChar.HasValue ? firstChar.Value.ToString() : column.ValueToEditText(current);
				if (column.EditMask.Length > 0)
				{
					box.MaxLength = column.EditMask.Length;
					box.KeyPress += (s, e) => MaskKeyPress(column.EditMask, e);
				}
				ed = box;
			}
			ed.KeyDown += Editor_KeyDown;
			ed.Leave += Editor_Leave;
			editRow = row;
			editCol = col;
			editor = ed;
			ed.Bounds = view.GetCellDisplayRectangle(col, row, false);
			ed.Font = view.Font;
			view.Controls.Add(ed);
			ed.Visible = true;
			ed.BringToFront();
			ed.Focus();
			EditBox tb = ed as EditBox;
			if (tb != null)
			{
				if (firstChar.HasValue)
					tb.SelectionStart = tb.Text.Length;
				else
					tb.SelectAll();
			}
		}

		/// <summary>An edit mask of #, 0 and 9 admits digits only (and sign and separators for #).</summary>
		private static void MaskKeyPress(string mask, KeyPressEventArgs e)
		{
			if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
				return;
			if (mask.IndexOf('#') >= 0 && (e.KeyChar == '-' || e.KeyChar == '+'))
				return;
			// The real grid checks each typed character against its own position in the mask; this
			// stub checks only the character's kind, at any position. With any #, 0 or 9 in the
			// mask it admits control keys, digits, a sign when the mask has #, and any character
			// found elsewhere in the mask, while MaxLength only caps the length at the mask's
			// length.
			if (mask.IndexOfAny(new[] { '#', '0', '9' }) >= 0 && mask.Replace("#", "").Replace("0", "").Replace("9", "").IndexOf(e.KeyChar) < 0)
				e.Handled = true;
		}

		private object GetNewRowValue(C1DataColumn column)
		{
			return column.DefaultValue.Length > 0 ? column.ConvertValue(column.DefaultValue) : DBNull.Value;
		}

		private void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				CancelEditor();
				view.Focus();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab || (!editorIsCombo && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)))
			{
				int row = editRow;
				int col = editCol;
				if (!CommitEditor())
					return;
				e.Handled = true;
				view.Focus();
				if (e.KeyCode == Keys.Up)
					MoveTo(row - 1, col);
				else if (e.KeyCode == Keys.Down || (e.KeyCode == Keys.Enter && DirectionAfterEnter == DirectionAfterEnterEnum.MoveDown))
					MoveTo(row + 1, col);
				else
					MoveTo(row, NextVisibleColumn(col));
			}
		}

		private void Editor_Leave(object sender, EventArgs e)
		{
			if (!committing && editor != null)
			{
				if (!CommitEditor())
					CancelEditor();
			}
		}

		private int NextVisibleColumn(int col)
		{
			DataGridViewColumn next = view.Columns.GetNextColumn(view.Columns[col], DataGridViewElementStates.Visible, DataGridViewElementStates.None);
			return next != null ? next.Index : col;
		}

		private void MoveTo(int row, int col)
		{
			if (row < 0 || row >= view.Rows.Count || col < 0 || !view.Columns[col].Visible)
				return;
			try
			{
				view.CurrentCell = view.Rows[row].Cells[col];
			}
			catch (InvalidOperationException)
			{
			}
		}

		/// <summary>Writes the editor's value; false when the value was refused and the editor stays.</summary>
		private bool CommitEditor()
		{
			if (editor == null || committing)
				return true;
			committing = true;
			try
			{
				C1DataColumn column = Columns[editCol];
				object value;
				try
				{
					string text = editor.Text;
					value = column.Editor != null ? column.EditTextToValue(text) : column.ParseText(text);
				}
				catch (Exception ex)
				{
					return HandleError(ex);
				}
				if (!WriteCell(editRow, editCol, value))
					return false;
				CloseEditor();
				return true;
			}
			finally
			{
				committing = false;
			}
		}

		private void CancelEditor()
		{
			if (editor == null)
				return;
			bool was = committing;
			committing = true;
			try
			{
				CloseEditor();
			}
			finally
			{
				committing = was;
			}
		}

		private void CloseEditor()
		{
			Control ed = editor;
			int col = editCol;
			editor = null;
			editRow = -1;
			editCol = -1;
			if (ed == null)
				return;
			ed.KeyDown -= Editor_KeyDown;
			ed.Leave -= Editor_Leave;
			bool hadFocus = ed.ContainsFocus;
			view.Controls.Remove(ed);
			if (Columns.Count > col && ed != Columns[col].Editor)
				ed.Dispose();
			if (hadFocus)
				view.Focus();
			if (col >= 0 && col < Columns.Count)
				AfterColEdit?.Invoke(this, new ColEventArgs(col, OwnerColumn(col)));
		}

		/// <summary>
		/// Writes a value to a cell: BeforeColUpdate (whose handler may change DataColumn.Value), then
		/// BeforeInsert for a new row or BeforeUpdate, the write, AfterColUpdate and AfterUpdate. A new row
		/// stays open until the user leaves it.
		/// </summary>
		private bool WriteCell(int row, int col, object value)
		{
			C1DataColumn column = Columns[col];
			C1DisplayColumn dc = OwnerColumn(col);
			column.pendingValue = value;
			column.pending = true;
			try
			{
				BeforeColUpdate?.Invoke(this, new BeforeColUpdateEventArgs(col, dc));
				value = column.pendingValue;
			}
			finally
			{
				column.pending = false;
				column.pendingValue = null;
			}
			try
			{
				object item = NewRowItem(row, true);
				if (item == null)
				{
					IList list = List;
					if (row >= list.Count)
						return true;
					item = list[row];
				}
				if (item == pendingNewItem)
				{
					column.Descriptor.SetValue(item, column.ConvertValue(value));
				}
				else
				{
					CancelEventArgs ce = new CancelEventArgs();
					BeforeUpdate?.Invoke(this, ce);
					if (ce.Cancel)
						return true;
					column.Descriptor.SetValue(item, column.ConvertValue(value));
				}
			}
			catch (Exception ex)
			{
				return HandleError(ex);
			}
			view.InvalidateRow(Math.Min(row, view.Rows.Count - 1));
			AfterColUpdate?.Invoke(this, new ColEventArgs(col, dc));
			if (pendingNewItem == null)
				AfterUpdate?.Invoke(this, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// For the row of new records: the added item, created (CurrencyManager.AddNew) when create is set
		/// and the row has none yet, after BeforeInsert, and given the columns' default values. Null for
		/// other rows, or when BeforeInsert cancels.
		/// </summary>
		private object NewRowItem(int row, bool create)
		{
			IList list = List;
			object item = row < list.Count ? list[row] : null;
			if (item != null && item == pendingNewItem)
				return item;
			if (item != null && !IsNewItem(item))
				return null;
			if (item == null && !create)
				return null;
			CommitPendingRow();
			CancelEventArgs ce = new CancelEventArgs();
			BeforeInsert?.Invoke(this, ce);
			if (ce.Cancel)
			{
				IEditableObject eo = item as IEditableObject;
				if (eo != null)
					eo.CancelEdit();
				return null;
			}
			if (item == null)
			{
				CurrencyManager cm = Manager;
				if (cm != null)
				{
					cm.AddNew();
					item = cm.Current;
				}
				else
				{
					item = ((IBindingList)list).AddNew();
				}
			}
			foreach (C1DataColumn c in Columns)
			{
				if (c.DefaultValue.Length > 0)
					c.Descriptor.SetValue(item, c.ConvertValue(c.DefaultValue));
			}
			pendingNewItem = item;
			return item;
		}

		/// <summary>Commits the row the user added, once the user leaves it.</summary>
		private void CommitPendingRow()
		{
			object item = pendingNewItem;
			if (item == null)
				return;
			pendingNewItem = null;
			try
			{
				CancelEventArgs ce = new CancelEventArgs();
				BeforeUpdate?.Invoke(this, ce);
				if (ce.Cancel)
				{
					((IEditableObject)item).CancelEdit();
					return;
				}
				CurrencyManager cm = Manager;
				if (cm != null && cm.Current == item)
					cm.EndCurrentEdit();
				else
					((IEditableObject)item).EndEdit();
			}
			catch (Exception ex)
			{
				HandleError(ex);
				try
				{
					((IEditableObject)item).CancelEdit();
				}
				catch (Exception)
				{
				}
				return;
			}
			AfterUpdate?.Invoke(this, EventArgs.Empty);
		}

		private void CancelPendingRow()
		{
			object item = pendingNewItem;
			pendingNewItem = null;
			IEditableObject eo = item as IEditableObject;
			if (eo != null)
				eo.CancelEdit();
		}

		/// <summary>Raises Error; without a handler that handles it, shows the message. True when the failed edit is dropped (Continue).</summary>
		private bool HandleError(Exception ex)
		{
			ErrorEventArgs a = new ErrorEventArgs(ex);
			Error?.Invoke(this, a);
			if (!a.Handled)
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			if (a.Continue)
			{
				CancelEditor();
				return true;
			}
			return false;
		}

		/// <summary>Deletes the selected rows (or the current row) after BeforeDelete.</summary>
		private void DeleteRows()
		{
			CommitEditor();
			if (pendingNewItem != null)
			{
				CancelPendingRow();
				return;
			}
			IList list = List;
			IBindingList bl = list as IBindingList;
			if (bl != null && !bl.AllowRemove)
				return;
			System.Collections.Generic.List<int> rows = GetSelectedRows();
			if (rows.Count == 0 && Row >= 0 && Row < list.Count)
				rows.Add(Row);
			rows.Sort();
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				CancelEventArgs ce = new CancelEventArgs();
				BeforeDelete?.Invoke(this, ce);
				if (ce.Cancel)
					continue;
				try
				{
					list.RemoveAt(rows[i]);
				}
				catch (Exception ex)
				{
					HandleError(ex);
					return;
				}
			}
		}

		#endregion
	}

	/// <summary>Text editor over a cell; Enter, Tab, Escape and the arrow keys reach its KeyDown.</summary>
	internal class EditBox : TextBox
	{
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Enter: case Keys.Escape: case Keys.Tab: case Keys.Up: case Keys.Down:
					return true;
			}
			return base.IsInputKey(keyData);
		}
	}

	/// <summary>Combo box editor over a cell; Enter, Tab and Escape reach its KeyDown.</summary>
	internal class EditCombo : ComboBox
	{
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Enter: case Keys.Escape: case Keys.Tab:
					return true;
			}
			return base.IsInputKey(keyData);
		}
	}
}

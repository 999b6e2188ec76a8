// Stand-in for the event arguments and handlers of the ComponentOne True DBGrid.
using System;

namespace C1.Win.C1TrueDBGrid
{
	public delegate void CancelEventHandler(object sender, CancelEventArgs e);
	public delegate void ColEventHandler(object sender, ColEventArgs e);
	public delegate void BeforeColEditEventHandler(object sender, BeforeColEditEventArgs e);
	public delegate void BeforeColUpdateEventHandler(object sender, BeforeColUpdateEventArgs e);
	public delegate void ColResizeEventHandler(object sender, ColResizeEventArgs e);
	public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
	public delegate void FetchCellStyleEventHandler(object sender, FetchCellStyleEventArgs e);
	public delegate void FetchRowStyleEventHandler(object sender, FetchRowStyleEventArgs e);

	/// <summary>Setting Cancel stops the insert, update or delete.</summary>
	public class CancelEventArgs : EventArgs
	{
		public bool Cancel { get; set; }
	}

	public class ColEventArgs : EventArgs
	{
		public ColEventArgs(int colIndex, C1DisplayColumn column) { ColIndex = colIndex; Column = column; }
		/// <summary>Index of the column in <see cref="C1TrueDBGrid.Columns"/>.</summary>
		public int ColIndex { get; }
		public C1DisplayColumn Column { get; }
	}

	public class BeforeColEditEventArgs : ColEventArgs
	{
		public BeforeColEditEventArgs(int colIndex, C1DisplayColumn column) : base(colIndex, column) { }
	}

	/// <summary>Raised before an edited value is written; the handler may change DataColumn.Value.</summary>
	public class BeforeColUpdateEventArgs : ColEventArgs
	{
		public BeforeColUpdateEventArgs(int colIndex, C1DisplayColumn column) : base(colIndex, column) { }
	}

	public class ColResizeEventArgs : ColEventArgs
	{
		public ColResizeEventArgs(int colIndex, C1DisplayColumn column) : base(colIndex, column) { }
	}

	/// <summary>Handled suppresses the grid's own message; Continue drops the failed edit.</summary>
	public class ErrorEventArgs : EventArgs
	{
		public ErrorEventArgs(Exception exception) { Exception = exception; }
		public Exception Exception { get; }
		public bool Handled { get; set; }
		public bool Continue { get; set; }
	}

	public class FetchCellStyleEventArgs : EventArgs
	{
		public FetchCellStyleEventArgs(int row, int col, C1DisplayColumn column, Style cellStyle)
		{
			Row = row; Col = col; Column = column; CellStyle = cellStyle;
		}
		public int Row { get; }
		/// <summary>Index of the column in <see cref="C1TrueDBGrid.Columns"/>.</summary>
		public int Col { get; }
		public C1DisplayColumn Column { get; }
		public Style CellStyle { get; }
	}

	public class FetchRowStyleEventArgs : EventArgs
	{
		public FetchRowStyleEventArgs(int row, Style cellStyle) { Row = row; CellStyle = cellStyle; }
		public int Row { get; }
		public Style CellStyle { get; }
	}
}

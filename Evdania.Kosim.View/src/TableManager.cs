using System;
using C1.Win.C1TrueDBGrid;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Die Tabelle des Hauptfensters: meldet Änderungen einer Zeile an den SyncManager (der Wert steht in der Zeile,
	/// bevor sie übernommen wird; nach der Übernahme) und merkt sich die zuletzt gewählte Zeile.
	/// </summary>
	public class TableManager
	{
		private readonly C1TrueDBGrid table;
		private readonly SyncManager syncManager;
		private int lastRow = -1;

		public TableManager(C1TrueDBGrid table, SyncManager syncManager)
		{
			this.table = table;
			this.syncManager = syncManager;
			table.AfterColUpdate += (s, e) => syncManager.TableChangedBefore(table.Row);
			table.AfterUpdate += (s, e) => syncManager.TableChangedAfter(table.Row, true);
			table.Enter += (s, e) => syncManager.EnterViewElement();
			table.Leave += (s, e) => lastRow = table.Row;
		}

		/// <summary>Wählt die Zeile wieder, die vor dem Verlassen der Tabelle gewählt war.</summary>
		public void GoToLastSelectedItem()
		{
			if (lastRow >= 0) table.Row = lastRow;
		}
	}

	/// <summary>Filterzeile der Tabelle.</summary>
	public class TabManager
	{
		private readonly C1TrueDBGrid table;

		public TabManager(C1TrueDBGrid table)
		{
			this.table = table;
		}

		/// <summary>Leert den Filter aller Spalten (nach dem Laden einer anderen Tabelle).</summary>
		public void ClearFilter()
		{
			foreach (C1DataColumn column in table.Columns) column.FilterText = string.Empty;
		}
	}
}

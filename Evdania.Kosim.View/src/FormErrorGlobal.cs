/*
 * Copies the messages of the protocol table Protokoll.dsProtokoll into a read-only grid with five
 * text columns and counts them by kind. FillTableInventory must be called to load them; until then
 * the table is empty and all counts are 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Ergebnis der globalen Prüfung: die Meldungen des Protokolls (Protokoll.dsProtokoll) mit ihrer Anzahl je Art.
	/// </summary>
	public class FormErrorGlobal : Form
	{
		private readonly DataGridView grid = new DataGridView
		{
			Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect
		};
		private readonly DataTable table = new DataTable("Protokoll");

		public FormErrorGlobal()
		{
			Text = MainForm.Rm.GetString("Datenpruefung") ?? Properties.Resources.Datenpruefung;
			Width = 800;
			Height = 400;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			table.Columns.Add("Meldungstyp");
			table.Columns.Add("Objekttyp");
			table.Columns.Add("Objektname");
			table.Columns.Add("Feldname");
			table.Columns.Add("Meldung");
			grid.DataSource = table;
			Controls.Add(grid);
		}

		public int AnzahlFehler { get; private set; }
		public int AnzahlWarnungen { get; private set; }
		public int AnzahlInfo { get; private set; }

		/// <summary>Die Meldungen als Tabelle (eine Zeile je Meldung).</summary>
		public DataTable Meldungen { get { return table; } }

		/// <summary>Übernimmt die Meldungen der letzten Prüfung aus dem Protokoll und zählt sie.</summary>
		public void FillTableInventory()
		{
			// Clearing rows and counts first lets the method be called again without duplicating
			// entries or totals.
			table.Clear();
			AnzahlFehler = AnzahlWarnungen = AnzahlInfo = 0;
			foreach (PROTOKOLL.ProtokollRow row in Protokoll.dsProtokoll.Protokoll)
			{
				// Info and Warnung have their own counters; every other message type, whatever its
				// value, counts as an error.
				switch ((Meldungstyp)row.Meldungstyp)
				{
					case Meldungstyp.Info: AnzahlInfo++; break;
					case Meldungstyp.Warnung: AnzahlWarnungen++; break;
					default: AnzahlFehler++; break;
				}
				// The CheckInfo is built only to obtain the display text of the message type for
				// the first column.
				CheckInfo ci = new CheckInfo();
				ci.Set((Meldungstyp)row.Meldungstyp, row.Objekttyp, row.Objektname, row.Feldname, row.Meldung);
				table.Rows.Add(ci.MeldungstypAsString(), row.Objekttyp, row.Objektname, row.Feldname, row.Meldung);
			}
		}
	}
}

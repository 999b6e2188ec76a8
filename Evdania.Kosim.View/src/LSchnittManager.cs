/*
 * The code collects longitudinal-section entries (object id, level, volume) in the order they are
 * added and lists them in a non-modal window owned by the main form. Callers clear the list, add
 * the entries, then call Start. The window reads the shared list every time it refreshes, so later
 * changes to the list show up after the next options click.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;

namespace Evdania.Kosim.View
{
	/// <summary>Ein Objekt des Längsschnitts, wie der Rechenkern es liefert (Objekt, Höhe, Volumen).</summary>
	[StructLayout(LayoutKind.Sequential)]
	public class LngtElement
	{
		public int ID;
		public double Ebene;
		public double Volumen;
	}

	/// <summary>
	/// Längsschnitt: sammelt die Objekte entlang des Fließwegs und zeigt sie in einem Fenster (Objekt, Höhe,
	/// Volumen, die gewählten Spalten aus den Optionen).
	/// </summary>
	public class LSchnittManager
	{
		private readonly InventoryManager manager;
		private readonly List<LngtElement> objekte = new List<LngtElement>();

		public LSchnittManager(ref InventoryManager manager)
		{
			this.manager = manager;
		}

		public void ClearLSchnittObjekte()
		{
			objekte.Clear();
		}

		public void AddLSchnittObjekt(int id, double ebene, double volumen)
		{
			objekte.Add(new LngtElement { ID = id, Ebene = ebene, Volumen = volumen });
		}

		public void Start(LaengsschnittInfoElement info, StartOptionsFormDelegate optionen)
		{
			Form form = new Form { Text = MainForm.Rm.GetString("Laengsschnitt") ?? "Längsschnitt", Width = 600, Height = 400 };
			ListView list = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true };
			Button btnOptionen = new Button { Text = "Optionen", Dock = DockStyle.Bottom };
			Action fill = () =>
			{
				list.Columns.Clear();
				list.Items.Clear();
				if (info.bezeichnung) list.Columns.Add("Bezeichnung", 200);
				if (info.sohlhoehe) list.Columns.Add("Sohlhöhe", 100);
				if (info.volumen) list.Columns.Add("Volumen", 100);
				int count = 0;
				foreach (LngtElement e in objekte)
				{
					// Zero or a negative count lists every entry. Otherwise the post-increment
					// lets exactly objektanzahl entries through: with 2, entries 0 and 1 pass and
					// the third breaks. Entries without cells still count.
					if (info.objektanzahl > 0 && count++ >= info.objektanzahl) break;
					List<string> cells = new List<string>();
					// The name is looked up through the project's static inventory manager, not
					// the manager field.
					if (info.bezeichnung) cells.Add(KosimSystem.GetBezeichnung(ref KosimProject.inventoryManager, e.ID));
					if (info.sohlhoehe) cells.Add(e.Ebene.ToString("0.00"));
					if (info.volumen) cells.Add(e.Volumen.ToString("0.00"));
					// If no column is selected, no rows are added.
					if (cells.Count > 0) list.Items.Add(new ListViewItem(cells.ToArray()));
				}
			};
			// The delegate receives info by ref, and the lambda captures the parameter itself, so
			// changes the options dialog makes are seen by the following fill.
			btnOptionen.Click += (s, e) => { optionen(ref info); fill(); };
			fill();
			form.Controls.Add(list);
			form.Controls.Add(btnOptionen);
			// The window is shown non-modal and needs MainForm.App to be set as its owner.
			form.Show(MainForm.App);
		}
	}
}

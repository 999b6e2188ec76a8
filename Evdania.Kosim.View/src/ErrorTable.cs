using System;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Fehlertabelle unter dem Hauptfenster: zeigt die Meldung der letzten Prüfung einer Eingabe (Check.checkInfo);
	/// Doppelklick öffnet sie in FormError.
	/// </summary>
	public class ErrorTable : ErrorTableControl
	{
		private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true };

		public ErrorTable()
		{
			list.Columns.Add(MainForm.Rm.GetString("Meldungstyp") ?? "Meldungstyp", 90);
			list.Columns.Add(MainForm.Rm.GetString("Objekttyp") ?? "Objekttyp", 120);
			list.Columns.Add(MainForm.Rm.GetString("Objektname") ?? "Objektname", 120);
			list.Columns.Add(MainForm.Rm.GetString("Feldname") ?? "Feldname", 120);
			list.Columns.Add(MainForm.Rm.GetString("Meldung") ?? "Meldung", 400);
			list.DoubleClick += (s, e) =>
			{
				if (list.Items.Count > 0 && Check.checkInfo.IsError)
					new FormError(Check.checkInfo).ShowDialog(this);
			};
			Controls.Add(list);
		}

		/// <summary>Anzahl der angezeigten Meldungen.</summary>
		public int Count { get { return list.Items.Count; } }

		/// <summary>Zeigt die Meldung der letzten Prüfung.</summary>
		public void SetErrorCheckInfo()
		{
			list.Items.Clear();
			CheckInfo ci = Check.checkInfo;
			if (!ci.IsError) return;
			list.Items.Add(new ListViewItem(new string[] { ci.MeldungstypAsString(), ci.Objekttyp, ci.Objektname, ci.Feldname, ci.Meldung }));
		}

		public void ResetError()
		{
			list.Items.Clear();
		}
	}
}

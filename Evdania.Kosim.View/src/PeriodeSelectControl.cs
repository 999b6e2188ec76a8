/*
 * Lets the user pick a period by its Bezeichnung from the inventory Periode table and keeps the
 * choice in a PeriodeSelectElement. The constructor builds its own element from the passed one and
 * preselects the matching name. Selecting an item writes the name into that element through
 * SetBezeichnung before ValueChanged is raised.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.Kosim.View
{
	public partial class PeriodeSelectControl : System.Windows.Forms.UserControl
	{

		[Description("Raised when the Value displayed changes")]
		public event EventHandler ValueChanged
		{
			add { onValueChanged += value; }
			remove { onValueChanged -= value; }
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (onValueChanged != null)
			{
				onValueChanged(this, e);
			}
		}

		public PeriodeSelectControl(PeriodeSelectElement periode)
			: base()
		{
			InitializeComponent();

			this.periode = new PeriodeSelectElement(periode);
			listBoxPeriode.SelectedIndexChanged += new EventHandler(listBoxPeriode_SelectedIndexChanged);

			// Names are listed in table order; -1 leaves nothing selected when no name matches.
			int selectedIndex = -1;
			int i = 0;
			foreach (Evdania.Kosim.Data.Inventory.KosimInventory.PeriodeRow row in KosimProject.inventoryManager.dsKosimInventory.Periode)
			{
				listBoxPeriode.Items.Add(row.Bezeichnung);
				// The match reads the constructor argument, not the field built from it.
				if (row.Bezeichnung == periode.GetBezeichnung())
					selectedIndex = i;
				++i;
			}

			listBoxPeriode.SelectedIndex = selectedIndex;
		}

		private void listBoxPeriode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			periode.SetBezeichnung(listBoxPeriode.SelectedItem.ToString());

			// Raised after SetBezeichnung, so handlers see the new period name.
			OnValueChanged(EventArgs.Empty);
		}

		public string Periodenname
		{
			get
			{
				return periode.GetBezeichnung();
			}
		}

		/// <summary>
		/// Returns the element that the list updates, so it reflects the latest selection;
		/// Periodenname reads the same element.
		/// </summary>
		public PeriodeSelectElement Periode
		{
			get
			{
				return periode;
			}
		}

		private System.EventHandler onValueChanged;
		private PeriodeSelectElement periode;
	}
}

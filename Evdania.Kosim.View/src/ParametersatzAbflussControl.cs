/*
 * Shows the runoff parameter set names for one surface kind in a list box and reports which one
 * the user picks. The constructor fills the list from the inventory table chosen by flaechentyp
 * and preselects the entry whose Bezeichnung equals the passed name. A selection change copies the
 * chosen name into the parametersatz field and then raises ValueChanged, so callers read the
 * result through Parametersatz. InitializeComponent must run first because it creates the list
 * box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Evdania.Kosim.View
{
  public partial class ParametersatzAbflussControl : System.Windows.Forms.UserControl
  {
		/// <summary>
		/// Custom add and remove accessors keep subscribers in the private onValueChanged delegate.
		/// </summary>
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

    /// <summary>
    /// parametersatz is the name to preselect and flaechentyp chooses which inventory table is
    /// listed; a kind that matches none of the four branches leaves the list empty.
    /// </summary>
    public ParametersatzAbflussControl(string parametersatz, Evdania.Kosim.Data.Inventory.FlaecheKind flaechentyp)
      : base()
    {
      InitializeComponent();

      this.parametersatz = parametersatz;
      listBoxParametersatz.SelectedIndexChanged += new EventHandler(listBoxParametersatz_SelectedIndexChanged);

      // i counts only items actually added, so it always equals the list box index of the next
      // entry; selectedIndex stays -1 when no name matches, which leaves nothing selected.
      int selectedIndex = -1;
      int i = 0;
      if (flaechentyp == Evdania.Kosim.Data.Inventory.FlaecheKind.befestigt)
      {
        List<Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussBefestigtRow> list =
          new List<Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussBefestigtRow>();
        foreach (Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussBefestigtRow row in KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussBefestigt)
        {
          list.Add(row);
        }
        // Sorting by Bezeichnung uses the culture-aware string comparison, so names appear
        // alphabetically; for example B, A, C become A, B, C, and a passed name C then gets index
        // 2.
        list.Sort(delegate(Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussBefestigtRow x,
          Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussBefestigtRow y)
        {
          return x.Bezeichnung.CompareTo(y.Bezeichnung);
        });
        foreach(Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussBefestigtRow row in list)
        {
          // Rows of other kinds are skipped without advancing i, which keeps selectedIndex aligned
          // with the visible positions.
          if (row.flaechentyp == (int)Evdania.Kosim.Data.Inventory.FlaecheKind.befestigt)
          {
            listBoxParametersatz.Items.Add(row.Bezeichnung);
            if (row.Bezeichnung == parametersatz)
              selectedIndex = i;
            ++i;
          }
        }
      }
      else if (flaechentyp == Evdania.Kosim.Data.Inventory.FlaecheKind.teilbefestigt)
      {
        // This branch reads the same table as the befestigt branch but keeps only rows whose
        // flaechentyp equals 1, and adds them in table order without sorting.
        foreach (Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussBefestigtRow row in KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussBefestigt)
        {
          if (row.flaechentyp == 1)
          {
            listBoxParametersatz.Items.Add(row.Bezeichnung);
            if (row.Bezeichnung == parametersatz)
              selectedIndex = i;
            ++i;
          }
        }
      }
      else if (flaechentyp == Evdania.Kosim.Data.Inventory.FlaecheKind.unbefestigt)
      {
        List<Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussUnbefestigtRow> list =
          new List<Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussUnbefestigtRow>();
        foreach (Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussUnbefestigtRow row in KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussUnbefestigt)
        {
          list.Add(row);
        }
        list.Sort(delegate(Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussUnbefestigtRow x,
          Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussUnbefestigtRow y)
        {
          return x.Bezeichnung.CompareTo(y.Bezeichnung);
        });
        // Unlike the befestigt branch, every sorted row of this table is listed, with no filter on
        // a kind column.
        foreach (Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussUnbefestigtRow row in list)
        {
          listBoxParametersatz.Items.Add(row.Bezeichnung);
          if (row.Bezeichnung == parametersatz)
            selectedIndex = i;
          ++i;
        }
      }
      else if (flaechentyp == Evdania.Kosim.Data.Inventory.FlaecheKind.natuerlich)
      {
        List<Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussNatuerlichRow> list =
          new List<Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussNatuerlichRow>();

        foreach (Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussNatuerlichRow row in KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussNatuerlich)
        {
          list.Add(row);
        }
        list.Sort(delegate(Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussNatuerlichRow x,
          Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussNatuerlichRow y)
        {
          return x.Bezeichnung.CompareTo(y.Bezeichnung);
        });
        foreach (Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussNatuerlichRow row in list)
        {
          listBoxParametersatz.Items.Add(row.Bezeichnung);
          if (row.Bezeichnung == parametersatz)
            selectedIndex = i;
          ++i;
        }

      }

      // The index is applied only after all items exist, because it is only valid once the list is
      // filled.
      listBoxParametersatz.SelectedIndex = selectedIndex;
    }

    private void listBoxParametersatz_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The field is overwritten with the text of the selected item, which is that row's
      // Bezeichnung.
      parametersatz = listBoxParametersatz.SelectedItem.ToString();

			// ValueChanged fires after the field is updated, so a handler that reads
			// Parametersatz gets the new name.
			OnValueChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Read-only; it starts as the constructor argument and afterwards holds the last name chosen
    /// in the list.
    /// </summary>
    public string Parametersatz
    {
      get
      {
        return parametersatz;
      }
    }

    private System.EventHandler onValueChanged;
    private string parametersatz;

  }
}

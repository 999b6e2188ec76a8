/*
 * Lists every Bezeichnung of the ParametersatzTWAbflussspende inventory table after an empty first
 * entry, and reports the user's choice through ValueChanged and the ParametersatzTWAbflussspende
 * property. The constructor preselects the entry matching the passed name. A selection change
 * stores the item text and then raises the event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.Kosim.View
{
  public partial class ParametersatzTWAbflussspendeSelectControl : System.Windows.Forms.UserControl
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

    public ParametersatzTWAbflussspendeSelectControl(string parametersatzTWAbflussspende)
      : base()
    {
      InitializeComponent();

      this.parametersatzTWAbflussspende = parametersatzTWAbflussspende;
      listBoxParametersatzTWAbflussspende.SelectedIndexChanged += new EventHandler(listBoxParametersatzTWAbflussspende_SelectedIndexChanged);

      // The empty entry at index 0 lets the user choose no set, and it shifts every row down by
      // one place.
      listBoxParametersatzTWAbflussspende.Items.Add("");
      int selectedIndex = 0;
      int i = 0;
      foreach (Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzTWAbflussspendeRow row in KosimProject.inventoryManager.dsKosimInventory.ParametersatzTWAbflussspende)
      {
        listBoxParametersatzTWAbflussspende.Items.Add(row.Bezeichnung);
        // Row i sits at list index i + 1 because of the empty entry; for example the third row (i
        // = 2) is at index 3. When no name matches, the empty entry stays selected.
        if (row.Bezeichnung == this.ParametersatzTWAbflussspende)
          selectedIndex = i + 1;
        ++i;
      }

      listBoxParametersatzTWAbflussspende.SelectedIndex = selectedIndex;
    }

    private void listBoxParametersatzTWAbflussspende_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      parametersatzTWAbflussspende = listBoxParametersatzTWAbflussspende.SelectedItem.ToString();

			// Handlers run after the field changes and read the new name.
			OnValueChanged(EventArgs.Empty);
    }

    public string ParametersatzTWAbflussspende
    {
      get
      {
        return parametersatzTWAbflussspende;
      }
    }

    private System.EventHandler onValueChanged;
    private string parametersatzTWAbflussspende;

  }
}

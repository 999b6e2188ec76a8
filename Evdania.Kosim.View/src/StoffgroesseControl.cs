/*
 * Lets the user pick a pollutant parameter name from the inventory's Stoffgroessen rows or type
 * one in, and reports the choice through ValueChanged. The constructor fills the combo box from
 * the shared inventory data set and preselects the entry matching the given name. Both a list
 * selection and pressing Enter update the stored name before raising the event, so handlers can
 * read Stoffgroesse right away.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


using Evdania.Kosim.Data.Inventory;
using Northwoods.Go;

namespace Evdania.Kosim.View
{
    /// <summary>
		/// Control for selecting a pollutant parameter (Stoffgroesse).
		/// </summary>
		public class StoffgroesseControl : System.Windows.Forms.UserControl
		{
        private EventHandler onValueChanged;
        private System.Windows.Forms.ComboBox comboBoxStoffgroesse;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Current name, set from the constructor argument, a list selection or typed text.
        /// </summary>
        private string stoffgroesse;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wert">name of the preselected pollutant parameter</param>
        public StoffgroesseControl(string wert)
        {
            // Diese Aufruf het der Windows-Formular-Designer erforderlich.
            InitializeComponent();
            stoffgroesse = wert;
            // Hooked before SelectedIndex is set below, so a matching preselection already runs
            // the handler and stores the row's text.
            this.comboBoxStoffgroesse.SelectedIndexChanged+=new EventHandler(comboBoxStoffgroesse_SelectedIndexChanged);
            int ausgewaehlt = -1;
            int i = 0;
            foreach (KosimInventory.StoffgroessenRow stoffRow in KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen.Rows)
            {
                this.comboBoxStoffgroesse.Items.Add(stoffRow.Bezeichnung);
                // With duplicate names the last match wins: for rows "A","B","A" and wert "A" the
                // index ends as 2.
                if (stoffRow.Bezeichnung == stoffgroesse)
                {
                    ausgewaehlt = i;
                }
                i++;
                                
            }
          // If no row matches, -1 leaves nothing selected while stoffgroesse keeps the passed
          // name.
          this.comboBoxStoffgroesse.SelectedIndex = ausgewaehlt;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

  			#region Component Designer generated code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.comboBoxStoffgroesse = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBoxStoffgroesse
            // 
            this.comboBoxStoffgroesse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxStoffgroesse.Location = new System.Drawing.Point(0, 0);
            this.comboBoxStoffgroesse.Name = "comboBoxStoffgroesse";
            this.comboBoxStoffgroesse.Size = new System.Drawing.Size(160, 144);
            this.comboBoxStoffgroesse.TabIndex = 1;
            this.comboBoxStoffgroesse.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStoffgroesse_KeyPress);
            // 
            // KfWertControl
            // 
            this.Controls.Add(comboBoxStoffgroesse);
            this.Name = "KfWertControl";
            this.Size = new System.Drawing.Size(160, 144);
            this.ResumeLayout(false);

		}
		#endregion


        /// <summary>
        /// Occurs when the Value displayed changes
        /// </summary>
        [Description("Raised when the Value displayed changes")]
        public event EventHandler ValueChanged
        {
            add
            {
                onValueChanged += value;
            }
            remove
            {
                onValueChanged -= value;
            }
        }

        /// <summary>
        /// Raises the Change event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnValueChanged(EventArgs e)
        {
            // Without subscribers the delegate is null, so the check avoids a call on null.
            if (onValueChanged != null)
            {
                onValueChanged(this, e);
            }
        }

        /// <summary>
        /// The selected pollutant parameter
        /// </summary>
        public string Stoffgroesse
        {
            get 
            {
                return stoffgroesse; 
            }
        }

        private void comboBoxStoffgroesse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the index becomes -1, so the name can become null.
            this.stoffgroesse = (string)this.comboBoxStoffgroesse.SelectedItem;
            OnValueChanged(EventArgs.Empty);
        }
        private void comboBoxStoffgroesse_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Typed text is accepted only on Enter, and may be a name not in the list.
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.stoffgroesse = this.comboBoxStoffgroesse.Text;
                OnValueChanged(EventArgs.Empty);
                // Marks the key as handled so Enter is not processed further.
                e.Handled = true;
            }
        }
    }
}

/*
 * Shows a list box of rain gauge station names from the project inventory, preselects the name
 * passed to the constructor and reports each new selection through ValueChanged. The list is
 * filled once, and Stationsname returns the constructor value until the selection changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View

{
    [System.ComponentModel.Description("Select a Regenstation")]
    public class RegenschreiberSelectControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ListBox listBoxRegen;

        System.EventHandler onValueChanged;

        string stationsname;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public RegenschreiberSelectControl(string stationsname)
        {
            InitializeComponent();

            this.stationsname = stationsname;

            // Attached before SelectedIndex is set, so the preselection already runs through the
            // handler; outside handlers can only subscribe after construction.
            this.listBoxRegen.SelectedIndexChanged += new System.EventHandler(listBoxRegen_SelectedIndexChanged);

            int selectedIndex = -1;
            int index = 0;

            // Rows with an empty name are skipped; index counts only added names so it matches the
            // list position, and with duplicate names the last match is selected.
            foreach (KosimInventory.RegenschreiberRow row in KosimProject.inventoryManager.dsKosimInventory.Regenschreiber)
            {
                if (row.Stationsname.Length > 0)
                {
                    this.listBoxRegen.Items.Add(row.Stationsname);
                    if (row.Stationsname == stationsname)
                    {
                        selectedIndex = index;
                    }

                    ++index;
                }
            }

            // Stays -1, selecting nothing, when the name is not in the list.
            this.listBoxRegen.SelectedIndex = selectedIndex;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxRegen = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBoxRegen
            // 
            this.listBoxRegen.Location = new System.Drawing.Point(0, 0);
            this.listBoxRegen.Name = "listBoxRegen";
            this.listBoxRegen.Size = new System.Drawing.Size(104, 134);
            this.listBoxRegen.TabIndex = 0;
            // 
            // RegenschreiberSelectControl
            // 
            this.Controls.Add(this.listBoxRegen);
            this.Name = "RegenschreiberSelectControl";
            this.Size = new System.Drawing.Size(107, 136);
            this.ResumeLayout(false);

        }
        #endregion


        [Description("Raised when the Value displayed changes")]
        public event System.EventHandler ValueChanged
        {
            add
            {
                // Handlers are combined into the onValueChanged field, which OnValueChanged
                // invokes.
                this.onValueChanged = (EventHandler)Delegate.Combine(this.onValueChanged, value);
            }

            remove
            {
                this.onValueChanged = (EventHandler)Delegate.Remove(this.onValueChanged, value);
            }
        }

        protected virtual void OnValueChanged(System.EventArgs e)
        {
            if (onValueChanged != null)
                onValueChanged(this, e);
        }

        private void listBoxRegen_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Stored before raising the event, so handlers read the new name through Stationsname.
            this.stationsname = listBoxRegen.SelectedItem.ToString();
            this.OnValueChanged(System.EventArgs.Empty);
        }

        public string Stationsname
        {
            get
            {
                return this.stationsname;
            }
        }
    }
}

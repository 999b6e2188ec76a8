/*
 * Edits the runoff parameter sets and surface flow times held in the shared static
 * Randbedingungen. GetRbOfAbfl fills three drop-down lists with inventory rows and the two text
 * boxes with the flow times. SetRbOfAbfl reads back the selected rows' ids and the parsed times.
 * GetRbOfAbfl must run first; otherwise the lists are empty and each id is stored as 0.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Evdania.Kosim.Data.ImportISYBAU96;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Misc.ImportISYBAU96
{
	/// <summary>
	/// Page 1.2 of the wizard: the runoff parameter sets of the inventory that the exported paved, roof
	/// and unpaved areas get, and the surface flow times of paved and unpaved areas.
	/// </summary>
	public class UctrlRbOberflaechenabfluss : UserControl
	{
		private GroupBox groupBox_Parameter;
		private Label label_Befestigt;
		private ComboBox comboBox_Befestigt;
		private Label label_Dach;
		private ComboBox comboBox_Dach;
		private Label label_Unbefestigt;
		private ComboBox comboBox_Unbefestigt;
		private GroupBox groupBox_Fliesszeit;
		private Label label_FliesszeitBefestigt;
		private TextBox textBox_FliesszeitBefestigt;
		private Label label_FliesszeitUnbefestigt;
		private TextBox textBox_FliesszeitUnbefestigt;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		/// <summary>
		/// The flow times are shown, checked on KeyUp and parsed with this one format, so text
		/// round-trips. With a comma as decimal separator, 2.5 is shown as "2,5" and read back as
		/// 2.5.
		/// </summary>
		private NumberFormatInfo nf;

		public UctrlRbOberflaechenabfluss(NumberFormatInfo nf)
		{
			this.InitializeComponent();
			this.nf = nf;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UctrlRbOberflaechenabfluss));
			this.groupBox_Parameter = new System.Windows.Forms.GroupBox();
			this.label_Befestigt = new System.Windows.Forms.Label();
			this.comboBox_Befestigt = new System.Windows.Forms.ComboBox();
			this.label_Dach = new System.Windows.Forms.Label();
			this.comboBox_Dach = new System.Windows.Forms.ComboBox();
			this.label_Unbefestigt = new System.Windows.Forms.Label();
			this.comboBox_Unbefestigt = new System.Windows.Forms.ComboBox();
			this.groupBox_Fliesszeit = new System.Windows.Forms.GroupBox();
			this.label_FliesszeitBefestigt = new System.Windows.Forms.Label();
			this.textBox_FliesszeitBefestigt = new System.Windows.Forms.TextBox();
			this.label_FliesszeitUnbefestigt = new System.Windows.Forms.Label();
			this.textBox_FliesszeitUnbefestigt = new System.Windows.Forms.TextBox();
			this.groupBox_Parameter.SuspendLayout();
			this.groupBox_Fliesszeit.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_Parameter
			// 
			this.groupBox_Parameter.Controls.Add(this.label_Befestigt);
			this.groupBox_Parameter.Controls.Add(this.comboBox_Befestigt);
			this.groupBox_Parameter.Controls.Add(this.label_Dach);
			this.groupBox_Parameter.Controls.Add(this.comboBox_Dach);
			this.groupBox_Parameter.Controls.Add(this.label_Unbefestigt);
			this.groupBox_Parameter.Controls.Add(this.comboBox_Unbefestigt);
			resources.ApplyResources(this.groupBox_Parameter, "groupBox_Parameter");
			this.groupBox_Parameter.Name = "groupBox_Parameter";
			this.groupBox_Parameter.TabStop = false;
			// 
			// label_Befestigt
			// 
			resources.ApplyResources(this.label_Befestigt, "label_Befestigt");
			this.label_Befestigt.Name = "label_Befestigt";
			// 
			// comboBox_Befestigt
			// 
			this.comboBox_Befestigt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Befestigt, "comboBox_Befestigt");
			this.comboBox_Befestigt.Name = "comboBox_Befestigt";
			// 
			// label_Dach
			// 
			resources.ApplyResources(this.label_Dach, "label_Dach");
			this.label_Dach.Name = "label_Dach";
			// 
			// comboBox_Dach
			// 
			this.comboBox_Dach.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Dach, "comboBox_Dach");
			this.comboBox_Dach.Name = "comboBox_Dach";
			// 
			// label_Unbefestigt
			// 
			resources.ApplyResources(this.label_Unbefestigt, "label_Unbefestigt");
			this.label_Unbefestigt.Name = "label_Unbefestigt";
			// 
			// comboBox_Unbefestigt
			// 
			this.comboBox_Unbefestigt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Unbefestigt, "comboBox_Unbefestigt");
			this.comboBox_Unbefestigt.Name = "comboBox_Unbefestigt";
			// 
			// groupBox_Fliesszeit
			// 
			this.groupBox_Fliesszeit.Controls.Add(this.label_FliesszeitBefestigt);
			this.groupBox_Fliesszeit.Controls.Add(this.textBox_FliesszeitBefestigt);
			this.groupBox_Fliesszeit.Controls.Add(this.label_FliesszeitUnbefestigt);
			this.groupBox_Fliesszeit.Controls.Add(this.textBox_FliesszeitUnbefestigt);
			resources.ApplyResources(this.groupBox_Fliesszeit, "groupBox_Fliesszeit");
			this.groupBox_Fliesszeit.Name = "groupBox_Fliesszeit";
			this.groupBox_Fliesszeit.TabStop = false;
			// 
			// label_FliesszeitBefestigt
			// 
			resources.ApplyResources(this.label_FliesszeitBefestigt, "label_FliesszeitBefestigt");
			this.label_FliesszeitBefestigt.Name = "label_FliesszeitBefestigt";
			// 
			// textBox_FliesszeitBefestigt
			// 
			resources.ApplyResources(this.textBox_FliesszeitBefestigt, "textBox_FliesszeitBefestigt");
			this.textBox_FliesszeitBefestigt.Name = "textBox_FliesszeitBefestigt";
			this.textBox_FliesszeitBefestigt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_Fliesszeit_KeyUp);
			// 
			// label_FliesszeitUnbefestigt
			// 
			resources.ApplyResources(this.label_FliesszeitUnbefestigt, "label_FliesszeitUnbefestigt");
			this.label_FliesszeitUnbefestigt.Name = "label_FliesszeitUnbefestigt";
			// 
			// textBox_FliesszeitUnbefestigt
			// 
			resources.ApplyResources(this.textBox_FliesszeitUnbefestigt, "textBox_FliesszeitUnbefestigt");
			this.textBox_FliesszeitUnbefestigt.Name = "textBox_FliesszeitUnbefestigt";
			this.textBox_FliesszeitUnbefestigt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_Fliesszeit_KeyUp);
			// 
			// UctrlRbOberflaechenabfluss
			// 
			this.Controls.Add(this.groupBox_Fliesszeit);
			this.Controls.Add(this.groupBox_Parameter);
			this.Name = "UctrlRbOberflaechenabfluss";
			resources.ApplyResources(this, "$this");
			this.groupBox_Parameter.ResumeLayout(false);
			this.groupBox_Fliesszeit.ResumeLayout(false);
			this.groupBox_Fliesszeit.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Offers the parameter sets of the inventory: paved and roof areas take a paved set, unpaved
		/// areas an unpaved set (as Flaeche.Create does). The set of the boundary condition is selected;
		/// an id the inventory does not hold selects none.
		/// </summary>
		internal void GetRbOfAbfl(ref InventoryManager managerInvent)
		{
			this.FillParameter(this.comboBox_Befestigt, managerInvent.dsKosimInventory.ParametersatzAbflussBefestigt, Randbedingungen.Parameterbefestigt);
			// Roofs draw from the paved table, so the Dach and Befestigt lists offer the same
			// sets.
			this.FillParameter(this.comboBox_Dach, managerInvent.dsKosimInventory.ParametersatzAbflussBefestigt, Randbedingungen.ParameterDach);
			this.FillParameter(this.comboBox_Unbefestigt, managerInvent.dsKosimInventory.ParametersatzAbflussUnbefestigt, Randbedingungen.Parameterunbefestigt);
			this.textBox_FliesszeitBefestigt.Text = Randbedingungen.Fliesszeitbefestigt.ToString(this.nf);
			this.textBox_FliesszeitUnbefestigt.Text = Randbedingungen.Fliesszeitunbefestigt.ToString(this.nf);
		}

		/// <summary>
		/// No set selected gives id 0, the inventory's own default of a new area.
		/// </summary>
		internal void SetRbOfAbfl()
		{
			Randbedingungen.Parameterbefestigt = GetParameterID(this.comboBox_Befestigt);
			Randbedingungen.ParameterDach = GetParameterID(this.comboBox_Dach);
			Randbedingungen.Parameterunbefestigt = GetParameterID(this.comboBox_Unbefestigt);
			double wert;
			// Text that does not parse, e.g. "abc" or an empty box, leaves the earlier flow time
			// in place instead of storing 0.
			if (double.TryParse(this.textBox_FliesszeitBefestigt.Text, NumberStyles.Float | NumberStyles.AllowThousands, this.nf, out wert))
				Randbedingungen.Fliesszeitbefestigt = wert;
			if (double.TryParse(this.textBox_FliesszeitUnbefestigt.Text, NumberStyles.Float | NumberStyles.AllowThousands, this.nf, out wert))
				Randbedingungen.Fliesszeitunbefestigt = wert;
		}

		/// <summary>
		/// The rows themselves are the items, shown by their Bezeichnung.
		/// </summary>
		private void FillParameter(ComboBox comboBox, DataTable table, int id)
		{
			comboBox.Items.Clear();
			comboBox.DisplayMember = "Bezeichnung";
			foreach (DataRow row in table.Select())
			{
				comboBox.Items.Add(row);
				// With duplicate ids, the last matching row ends up selected.
				if ((int)row["id"] == id)
					comboBox.SelectedItem = row;
			}
		}

		private static int GetParameterID(ComboBox comboBox)
		{
			DataRow row = comboBox.SelectedItem as DataRow;
			return row == null ? 0 : (int)row["id"];
		}

		/// <summary>
		/// Runs after every key release, arrows included. An invalid entry warns and selects the
		/// text so the next key replaces it, but it is not blocked.
		/// </summary>
		private void textBox_Fliesszeit_KeyUp(object sender, KeyEventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			try
			{
				Convert.ToDouble(textBox.Text, this.nf);
			}
			catch
			{	MessageBox.Show(ImportISYBAU96Manager.rmStr.GetString("BitteGebenSieEineGueltigeZahlEin"),
				ImportISYBAU96Manager.rmStr.GetString("Eingabefehler"), MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
				textBox.Focus();
				textBox.SelectAll();
			}
		}
	}
}

/*
 * Moves the area settings between the shared static Randbedingungen and this page. GetRbFlaechen
 * loads one radio button group and four check boxes from it, and SetRbFlaechen writes them back.
 * Edits on the page reach Randbedingungen only when SetRbFlaechen is called. The constructor runs
 * InitializeComponent first, since both methods use the controls it creates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Kosim.Data.ImportISYBAU96;

namespace Evdania.Kosim.Misc.ImportISYBAU96
{
	/// <summary>
	/// Page 1.1 of the wizard: how pipe areas without a catchment are treated (Haltungsflaechen 0, 1, 2)
	/// and which kinds of area are exported (paved, unpaved, roofs, rain-induced infiltration water).
	/// </summary>
	public class UctrlRbFlaechen : UserControl
	{
		private GroupBox groupBox_Haltungsflaechen;
		private RadioButton rBtn_Nichtangeschlossen;
		private RadioButton rBtn_TEGebiet;
		private RadioButton rBtn_Ignorieren;
		private GroupBox groupBox_Flaechen;
		private CheckBox checkBox_Befestigt;
		private CheckBox checkBox_Nichtbefestigt;
		private CheckBox checkBox_Dach;
		private CheckBox checkBox_FW;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public UctrlRbFlaechen()
		{
			this.InitializeComponent();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UctrlRbFlaechen));
			this.groupBox_Haltungsflaechen = new System.Windows.Forms.GroupBox();
			this.rBtn_Nichtangeschlossen = new System.Windows.Forms.RadioButton();
			this.rBtn_TEGebiet = new System.Windows.Forms.RadioButton();
			this.rBtn_Ignorieren = new System.Windows.Forms.RadioButton();
			this.groupBox_Flaechen = new System.Windows.Forms.GroupBox();
			this.checkBox_Befestigt = new System.Windows.Forms.CheckBox();
			this.checkBox_Nichtbefestigt = new System.Windows.Forms.CheckBox();
			this.checkBox_Dach = new System.Windows.Forms.CheckBox();
			this.checkBox_FW = new System.Windows.Forms.CheckBox();
			this.groupBox_Haltungsflaechen.SuspendLayout();
			this.groupBox_Flaechen.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_Haltungsflaechen
			// 
			this.groupBox_Haltungsflaechen.Controls.Add(this.rBtn_Nichtangeschlossen);
			this.groupBox_Haltungsflaechen.Controls.Add(this.rBtn_TEGebiet);
			this.groupBox_Haltungsflaechen.Controls.Add(this.rBtn_Ignorieren);
			resources.ApplyResources(this.groupBox_Haltungsflaechen, "groupBox_Haltungsflaechen");
			this.groupBox_Haltungsflaechen.Name = "groupBox_Haltungsflaechen";
			this.groupBox_Haltungsflaechen.TabStop = false;
			// 
			// rBtn_Nichtangeschlossen
			// 
			resources.ApplyResources(this.rBtn_Nichtangeschlossen, "rBtn_Nichtangeschlossen");
			this.rBtn_Nichtangeschlossen.Name = "rBtn_Nichtangeschlossen";
			// 
			// rBtn_TEGebiet
			// 
			resources.ApplyResources(this.rBtn_TEGebiet, "rBtn_TEGebiet");
			this.rBtn_TEGebiet.Name = "rBtn_TEGebiet";
			// 
			// rBtn_Ignorieren
			// 
			resources.ApplyResources(this.rBtn_Ignorieren, "rBtn_Ignorieren");
			this.rBtn_Ignorieren.Name = "rBtn_Ignorieren";
			// 
			// groupBox_Flaechen
			// 
			this.groupBox_Flaechen.Controls.Add(this.checkBox_Befestigt);
			this.groupBox_Flaechen.Controls.Add(this.checkBox_Nichtbefestigt);
			this.groupBox_Flaechen.Controls.Add(this.checkBox_Dach);
			this.groupBox_Flaechen.Controls.Add(this.checkBox_FW);
			resources.ApplyResources(this.groupBox_Flaechen, "groupBox_Flaechen");
			this.groupBox_Flaechen.Name = "groupBox_Flaechen";
			this.groupBox_Flaechen.TabStop = false;
			// 
			// checkBox_Befestigt
			// 
			resources.ApplyResources(this.checkBox_Befestigt, "checkBox_Befestigt");
			this.checkBox_Befestigt.Name = "checkBox_Befestigt";
			// 
			// checkBox_Nichtbefestigt
			// 
			resources.ApplyResources(this.checkBox_Nichtbefestigt, "checkBox_Nichtbefestigt");
			this.checkBox_Nichtbefestigt.Name = "checkBox_Nichtbefestigt";
			// 
			// checkBox_Dach
			// 
			resources.ApplyResources(this.checkBox_Dach, "checkBox_Dach");
			this.checkBox_Dach.Name = "checkBox_Dach";
			// 
			// checkBox_FW
			// 
			resources.ApplyResources(this.checkBox_FW, "checkBox_FW");
			this.checkBox_FW.Name = "checkBox_FW";
			// 
			// UctrlRbFlaechen
			// 
			this.Controls.Add(this.groupBox_Flaechen);
			this.Controls.Add(this.groupBox_Haltungsflaechen);
			this.Name = "UctrlRbFlaechen";
			resources.ApplyResources(this, "$this");
			this.groupBox_Haltungsflaechen.ResumeLayout(false);
			this.groupBox_Flaechen.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The three radio buttons sit in one group box, so checking one clears the others. Any
		/// Haltungsflaechen value besides 1 and 2, e.g. 5, checks Nichtangeschlossen, so one choice
		/// is always shown.
		/// </summary>
		internal void GetRbFlaechen()
		{
			// Haltungsflaechen: 0 = all into the catchment of unconnected areas, 1 = one catchment per
			// pipe, 2 = ignored (Konsistenz.Pruefung01).
			if (Randbedingungen.Haltungsflaechen == 1)
				this.rBtn_TEGebiet.Checked = true;
			else if (Randbedingungen.Haltungsflaechen == 2)
				this.rBtn_Ignorieren.Checked = true;
			else
				this.rBtn_Nichtangeschlossen.Checked = true;
			this.checkBox_Befestigt.Checked = Randbedingungen.BefestigteFlaechen;
			this.checkBox_Nichtbefestigt.Checked = Randbedingungen.NichtbefestigteFlaechen;
			this.checkBox_Dach.Checked = Randbedingungen.Dachflaechen;
			this.checkBox_FW.Checked = Randbedingungen.FW;
		}

		/// <summary>
		/// Neither of the first two buttons being checked stores 0. A value of 5 loaded by
		/// GetRbFlaechen therefore comes back as 0.
		/// </summary>
		internal void SetRbFlaechen()
		{
			if (this.rBtn_TEGebiet.Checked == true)
				Randbedingungen.Haltungsflaechen = 1;
			else if (this.rBtn_Ignorieren.Checked == true)
				Randbedingungen.Haltungsflaechen = 2;
			else
				Randbedingungen.Haltungsflaechen = 0;
			Randbedingungen.BefestigteFlaechen = this.checkBox_Befestigt.Checked;
			Randbedingungen.NichtbefestigteFlaechen = this.checkBox_Nichtbefestigt.Checked;
			Randbedingungen.Dachflaechen = this.checkBox_Dach.Checked;
			Randbedingungen.FW = this.checkBox_FW.Checked;
		}
	}
}

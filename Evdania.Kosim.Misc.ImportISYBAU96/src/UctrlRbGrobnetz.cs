/*
 * Maps Grob, Translation and IsybauDaten of the shared static Randbedingungen one to one onto
 * three check boxes. GetRbGrobnetz loads the boxes from it, and SetRbGrobnetz stores their state
 * back. Ticks made on the page stay local until SetRbGrobnetz runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Kosim.Data.ImportISYBAU96;

namespace Evdania.Kosim.Misc.ImportISYBAU96
{
	/// <summary>
	/// Page 2 of the wizard, the hydrological substitute system: coarse network, translation sections
	/// and whether the files are ISYBAU data (then the pipes between special structures and outfalls stay).
	/// </summary>
	public class UctrlRbGrobnetz : UserControl
	{
		private GroupBox groupBox_Grobnetz;
		private CheckBox checkBox_Grob;
		private CheckBox checkBox_Translation;
		private CheckBox checkBox_IsybauDaten;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public UctrlRbGrobnetz()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UctrlRbGrobnetz));
			this.groupBox_Grobnetz = new System.Windows.Forms.GroupBox();
			this.checkBox_Grob = new System.Windows.Forms.CheckBox();
			this.checkBox_Translation = new System.Windows.Forms.CheckBox();
			this.checkBox_IsybauDaten = new System.Windows.Forms.CheckBox();
			this.groupBox_Grobnetz.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_Grobnetz
			// 
			this.groupBox_Grobnetz.Controls.Add(this.checkBox_Grob);
			this.groupBox_Grobnetz.Controls.Add(this.checkBox_Translation);
			this.groupBox_Grobnetz.Controls.Add(this.checkBox_IsybauDaten);
			resources.ApplyResources(this.groupBox_Grobnetz, "groupBox_Grobnetz");
			this.groupBox_Grobnetz.Name = "groupBox_Grobnetz";
			this.groupBox_Grobnetz.TabStop = false;
			// 
			// checkBox_Grob
			// 
			resources.ApplyResources(this.checkBox_Grob, "checkBox_Grob");
			this.checkBox_Grob.Name = "checkBox_Grob";
			// 
			// checkBox_Translation
			// 
			resources.ApplyResources(this.checkBox_Translation, "checkBox_Translation");
			this.checkBox_Translation.Name = "checkBox_Translation";
			// 
			// checkBox_IsybauDaten
			// 
			resources.ApplyResources(this.checkBox_IsybauDaten, "checkBox_IsybauDaten");
			this.checkBox_IsybauDaten.Name = "checkBox_IsybauDaten";
			// 
			// UctrlRbGrobnetz
			// 
			this.Controls.Add(this.groupBox_Grobnetz);
			this.Name = "UctrlRbGrobnetz";
			resources.ApplyResources(this, "$this");
			this.groupBox_Grobnetz.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Overwrites the boxes, so a call after the user's edits but before SetRbGrobnetz discards
		/// them.
		/// </summary>
		internal void GetRbGrobnetz()
		{
			this.checkBox_Grob.Checked = Randbedingungen.Grob;
			this.checkBox_Translation.Checked = Randbedingungen.Translation;
			this.checkBox_IsybauDaten.Checked = Randbedingungen.IsybauDaten;
		}

		internal void SetRbGrobnetz()
		{
			Randbedingungen.Grob = this.checkBox_Grob.Checked;
			Randbedingungen.Translation = this.checkBox_Translation.Checked;
			Randbedingungen.IsybauDaten = this.checkBox_IsybauDaten.Checked;
		}
	}
}

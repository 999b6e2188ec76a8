/*
 * Edits the flow-transport settings held in the static Randbedingungen class: a backwater-levels
 * switch with its cross-section value, the operating roughness, and a flow-limiting switch with
 * the QmaxQvoll ratio. GetRbAbflTransp copies the stored values into the controls, and
 * SetRbAbflTransp parses the texts back, keeping any value whose text does not parse. Each numeric
 * box is checked on every key release and shows a localized warning from
 * ImportISYBAU96Manager.rmStr when its text does not convert. Each check box enables or disables
 * the text box it governs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Evdania.Kosim.Data.ImportISYBAU96;
using System.Resources;
using System.Globalization;


namespace Evdania.Kosim.Misc.ImportISYBAU96
{
	/// <summary>
	/// Summary description for UctrlRbAbflusstransport.
	/// </summary>
	public class UctrlRbAbflusstransport : UserControl
	{
		private GroupBox groupBox_Haltungen;
		private Label label3;
		private TextBox textBox_QmaxQvoll;
		private Label label2;
		private TextBox textBox_Betriebsrauhheit;
		private GroupBox groupBox_Rueckstauebenen;
		private TextBox textBox_Querschnitt;
		private Label label1;
		private CheckBox checkBox_Rueckstauebenen;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		private CheckBox chBox_Abflbeschr;
		private NumberFormatInfo nf;

		public UctrlRbAbflusstransport(NumberFormatInfo nf)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UctrlRbAbflusstransport));
            this.groupBox_Haltungen = new System.Windows.Forms.GroupBox();
            this.chBox_Abflbeschr = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_QmaxQvoll = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_Betriebsrauhheit = new System.Windows.Forms.TextBox();
            this.groupBox_Rueckstauebenen = new System.Windows.Forms.GroupBox();
            this.textBox_Querschnitt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_Rueckstauebenen = new System.Windows.Forms.CheckBox();
            this.groupBox_Haltungen.SuspendLayout();
            this.groupBox_Rueckstauebenen.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Haltungen
            // 
            this.groupBox_Haltungen.Controls.Add(this.chBox_Abflbeschr);
            this.groupBox_Haltungen.Controls.Add(this.label3);
            this.groupBox_Haltungen.Controls.Add(this.textBox_QmaxQvoll);
            this.groupBox_Haltungen.Controls.Add(this.label2);
            this.groupBox_Haltungen.Controls.Add(this.textBox_Betriebsrauhheit);
            resources.ApplyResources(this.groupBox_Haltungen, "groupBox_Haltungen");
            this.groupBox_Haltungen.Name = "groupBox_Haltungen";
            this.groupBox_Haltungen.TabStop = false;
            // 
            // chBox_Abflbeschr
            // 
            resources.ApplyResources(this.chBox_Abflbeschr, "chBox_Abflbeschr");
            this.chBox_Abflbeschr.Name = "chBox_Abflbeschr";
            this.chBox_Abflbeschr.UseVisualStyleBackColor = true;
            this.chBox_Abflbeschr.CheckedChanged += new System.EventHandler(this.chBox_Abflbeschr_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox_QmaxQvoll
            // 
            resources.ApplyResources(this.textBox_QmaxQvoll, "textBox_QmaxQvoll");
            this.textBox_QmaxQvoll.Name = "textBox_QmaxQvoll";
            this.textBox_QmaxQvoll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_QmaxQvoll_KeyUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBox_Betriebsrauhheit
            // 
            resources.ApplyResources(this.textBox_Betriebsrauhheit, "textBox_Betriebsrauhheit");
            this.textBox_Betriebsrauhheit.Name = "textBox_Betriebsrauhheit";
            this.textBox_Betriebsrauhheit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_Betriebsrauhheit_KeyUp);
            // 
            // groupBox_Rueckstauebenen
            // 
            this.groupBox_Rueckstauebenen.Controls.Add(this.textBox_Querschnitt);
            this.groupBox_Rueckstauebenen.Controls.Add(this.label1);
            this.groupBox_Rueckstauebenen.Controls.Add(this.checkBox_Rueckstauebenen);
            resources.ApplyResources(this.groupBox_Rueckstauebenen, "groupBox_Rueckstauebenen");
            this.groupBox_Rueckstauebenen.Name = "groupBox_Rueckstauebenen";
            this.groupBox_Rueckstauebenen.TabStop = false;
            // 
            // textBox_Querschnitt
            // 
            resources.ApplyResources(this.textBox_Querschnitt, "textBox_Querschnitt");
            this.textBox_Querschnitt.Name = "textBox_Querschnitt";
            this.textBox_Querschnitt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_Querschnitt_KeyUp);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBox_Rueckstauebenen
            // 
            resources.ApplyResources(this.checkBox_Rueckstauebenen, "checkBox_Rueckstauebenen");
            this.checkBox_Rueckstauebenen.Name = "checkBox_Rueckstauebenen";
            this.checkBox_Rueckstauebenen.CheckedChanged += new System.EventHandler(this.checkBox_Rueckstauebenen_CheckedChanged);
            // 
            // UctrlRbAbflusstransport
            // 
            this.Controls.Add(this.groupBox_Rueckstauebenen);
            this.Controls.Add(this.groupBox_Haltungen);
            this.Name = "UctrlRbAbflusstransport";
            resources.ApplyResources(this, "$this");
            this.groupBox_Haltungen.ResumeLayout(false);
            this.groupBox_Haltungen.PerformLayout();
            this.groupBox_Rueckstauebenen.ResumeLayout(false);
            this.groupBox_Rueckstauebenen.PerformLayout();
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Numbers are formatted with ToString() in the current culture, the same culture
		/// SetRbAbflTransp parses with, so values round-trip. For example, 0.5 shows as "0,5" under
		/// a German culture and parses back to 0.5.
		/// </summary>
		internal void GetRbAbflTransp()
		{// Abflusstransport
			this.checkBox_Rueckstauebenen.Checked = Randbedingungen.Rueckstauebenen;
			this.textBox_Querschnitt.Text = Randbedingungen.Querschnitt.ToString();
			this.textBox_Betriebsrauhheit.Text = Randbedingungen.Betriebsrauhheit.ToString();
            // Values below 0.1 show as an empty box. On saving, an empty box keeps the stored
            // value, subject to the 0.1 minimum.
            if (Randbedingungen.QmaxQvoll < 0.1)
				this.textBox_QmaxQvoll.Text = "";
			else
				this.textBox_QmaxQvoll.Text = Randbedingungen.QmaxQvoll.ToString();
			// Enabled is set directly as well, because CheckedChanged does not fire when Checked
			// already has this value.
			if (Randbedingungen.Abflussbeschraenkung == true)
			{
				this.textBox_QmaxQvoll.Enabled = true;
                this.chBox_Abflbeschr.Checked = true;
			}
			else
			{
				this.textBox_QmaxQvoll.Enabled = false;
                this.chBox_Abflbeschr.Checked = false;
			}
		}

		internal void SetRbAbflTransp()
		{
			Randbedingungen.Rueckstauebenen = this.checkBox_Rueckstauebenen.Checked;
			double wert;
			// String.ToString(IFormatProvider) returns the text unchanged, so parsing follows
			// CultureInfo.CurrentCulture. Float allows surrounding spaces, a sign, a decimal point
			// and an exponent, and AllowThousands allows group separators; under a German culture
			// "1.234,5" gives 1234.5. Text that does not parse, such as "abc" or an empty box,
			// leaves the stored value as it was. Text in disabled boxes is parsed and saved too.
			if (double.TryParse(this.textBox_Querschnitt.Text.ToString(this.nf), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out wert))
				Randbedingungen.Querschnitt = wert;
			if (double.TryParse(this.textBox_Betriebsrauhheit.Text.ToString(this.nf), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out wert))
				Randbedingungen.Betriebsrauhheit = wert;
			if (double.TryParse(this.textBox_QmaxQvoll.Text.ToString(this.nf), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out wert))
				Randbedingungen.QmaxQvoll = wert;
            // QmaxQvoll never goes below 0.1. An empty box keeps the previously stored value,
            // which is then raised to 0.1 if lower; e.g. a stored 0.05 with an empty box becomes
            // 0.1.
            if (Randbedingungen.QmaxQvoll < 0.1)
            {
                Randbedingungen.QmaxQvoll = 0.1;
            }		
			// The flag is stored on its own, and QmaxQvoll above is saved whether or not limiting
			// is switched on.
			if (this.chBox_Abflbeschr.Checked == true)
				Randbedingungen.Abflussbeschraenkung = true;
			else
				Randbedingungen.Abflussbeschraenkung = false;
		}

		private void Eingabefehler_QmaxQvoll()
		{
			// Runs on every key release, so empty text or an unfinished entry such as "-" also
			// raises the warning.
			try
			{
				// The parsed value is discarded; the call only tests whether the text converts.
				Convert.ToDouble(this.textBox_QmaxQvoll.Text.ToString(this.nf));
			}
			catch
			{	MessageBox.Show(ImportISYBAU96Manager.rmStr.GetString("BitteGebenSieEineGueltigeZahlEin"),
				ImportISYBAU96Manager.rmStr.GetString("Eingabefehler"), MessageBoxButtons.OK, 
				MessageBoxIcon.Warning);
				// Focus and select the whole text so the next keystroke replaces the invalid
				// entry.
				this.textBox_QmaxQvoll.Focus();                
				this.textBox_QmaxQvoll.SelectAll();
			}
		}

		private void Eingabefehler_Querschnitt()
		{
			try
			{
				Convert.ToDouble(this.textBox_Querschnitt.Text.ToString(this.nf));
			}
			catch
			{	MessageBox.Show(ImportISYBAU96Manager.rmStr.GetString("BitteGebenSieEineGueltigeZahlEin"),
                ImportISYBAU96Manager.rmStr.GetString("Eingabefehler"), MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
				this.textBox_Querschnitt.Focus();                
				this.textBox_Querschnitt.SelectAll();
			}
		}

		private void Eingabefehler_Betriebsrauhheit()
		{
			try
			{
				Convert.ToDouble(this.textBox_Betriebsrauhheit.Text.ToString(this.nf));
			}
			catch
			{	MessageBox.Show(ImportISYBAU96Manager.rmStr.GetString("BitteGebenSieEineGueltigeZahlEin"),
                ImportISYBAU96Manager.rmStr.GetString("Eingabefehler"), MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
				this.textBox_Betriebsrauhheit.Focus();                
				this.textBox_Betriebsrauhheit.SelectAll();
			}
		}

		/// <summary>
		/// Only a key release triggers the check, so text set in code, as in GetRbAbflTransp, is
		/// not checked here.
		/// </summary>
		private void textBox_Betriebsrauhheit_KeyUp(object sender, KeyEventArgs e)
		{
			this.Eingabefehler_Betriebsrauhheit();
		}

		private void textBox_QmaxQvoll_KeyUp(object sender, KeyEventArgs e)
		{
			this.Eingabefehler_QmaxQvoll();
		}

		/// <summary>
		/// The cross-section can be edited only while backwater levels are switched on.
		/// </summary>
		private void checkBox_Rueckstauebenen_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_Rueckstauebenen.Checked == true)
			{
				this.textBox_Querschnitt.Enabled = true;
			}
			else
			{
				this.textBox_Querschnitt.Enabled = false;
			}

		}

		private void textBox_Querschnitt_KeyUp(object sender, KeyEventArgs e)
		{
			this.Eingabefehler_Querschnitt();
		}

		/// <summary>
		/// The flow limit ratio can be edited only while flow limiting is switched on.
		/// </summary>
		private void chBox_Abflbeschr_CheckedChanged(object sender, EventArgs e)
		{
			if (this.chBox_Abflbeschr.Checked == true)
			{
				this.textBox_QmaxQvoll.Enabled = true;				
			}
			else
			{
				this.textBox_QmaxQvoll.Enabled = false;
			}

		}

	}
}

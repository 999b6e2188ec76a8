using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using KosimObjekt = Evdania.Kosim.Data.Inventory.KosimObjekt;
using Evdania.Kosim.Misc;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Zusammenfassung für KfWertControl.
	/// </summary>
	public class KfWertControl : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Gibt an dass <see cref="Value"/> sich ändert
		/// </summary>
		[Description("Raised when the Value displayed changes")]
		public event EventHandler ValueChanged
		{
			add { onValueChanged+=value; }
			remove { onValueChanged-=value; }
		}
        private System.EventHandler onValueChanged; 

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (onValueChanged != null)
            {
                onValueChanged(this, e);
            }
        }
        double[] myMuldeArray = new double[]{0.0, 1.0E-6, 5.0E-6, 1.0E-5, 5.0E-5,
											  0.0001, 0.0005, 0.001, 0.005, 0.01, 0.05, 0.1};

        double[] myRigoleArray = new double[]{0.0, 5.0E-9, 1.0E-8, 5.0E-8, 1.0E-7,
												5.0E-7, 1.0E-6, 5.0E-6};
		
		/// <summary>
		/// 10E-3 means 0.01, so after the zero this list runs from 1.0E-2 down to 1.0E-8.
		/// </summary>
		double[] myRRBArray = new double[]{0d, 1d*10E-3, 1*10E-4, 10E-5, 10E-6, 10E-7,
											10E-8, 10E-9};

		double[] myRWBArray = new double[]{0.0, 5.0E-9, 1.0E-8, 5.0E-8, 1.0E-7,
											5.0E-7, 1.0E-6, 5.0E-6};
		
		private double kfWert;
        private System.Windows.Forms.ComboBox comboBoxKfWert;
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Initialisiert einen neuen Wert für die Klasse
        /// <see cref="KfWertControl"/>.
        /// </summary>
		public KfWertControl(double wert, KosimObjekt.Objekttyp typ)
		{
			// Erforderlich für die Windows Form-Designerunterstützung

			InitializeComponent();

			kfWert = wert;

            comboBoxKfWert.SelectedIndexChanged += new EventHandler(comboBoxKfWert_SelectedIndexChanged);

			double[] kfArray; 

			int hinzu = -1;

			int i = 0;
			
			// Every type other than these three gets the RWB list.
			if (typ  == KosimObjekt.Objekttyp.RIGOLE)
			{
				kfArray = myRigoleArray;
			}
			else if (typ  == KosimObjekt.Objekttyp.MULDE)
			{
				kfArray = myMuldeArray;
			}
			else if (typ == KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN)
			{
				kfArray = myRRBArray;
			}
			else
			{
				kfArray = myRWBArray;
			}
			
			foreach (double wert1 in kfArray)  
			{  

				comboBoxKfWert.Items.Add(wert1.ToString("0.0E+0"));

                if (wert1 == kfWert) hinzu = i; // wert schon vorhanden

				i++;

			}  

			// A value that is not among the presets is appended as an extra item, so there is
			// always an entry to select.
			if (hinzu == -1) hinzu = comboBoxKfWert.Items.Add(kfWert.ToString("0.0E+0"));
			
			// This raises SelectedIndexChanged, which reparses the item text, so kfWert is rounded
			// to two significant digits here, e.g. 1.23E-5 becomes 1.2E-5.
			comboBoxKfWert.SelectedIndex = hinzu;



		}
        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.comboBoxKfWert = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// comboBoxKfWert
			// 
			this.comboBoxKfWert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboBoxKfWert.Location = new System.Drawing.Point(0, 0);
			this.comboBoxKfWert.Name = "comboBoxKfWert";
			this.comboBoxKfWert.Size = new System.Drawing.Size(160, 144);
			this.comboBoxKfWert.TabIndex = 1;
			this.comboBoxKfWert.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxKfWert_KeyPress);
			// 
			// KfWertControl
			// 
			this.Controls.Add(this.comboBoxKfWert);
			this.Name = "KfWertControl";
			this.Size = new System.Drawing.Size(160, 144);
			this.ResumeLayout(false);

		}
        #endregion

		private void comboBoxKfWert_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Handlers run after kfWert is updated, so reading KfWert inside ValueChanged
            // returns the new value.
            kfWert = Convert.ToDouble(comboBoxKfWert.SelectedItem);
            OnValueChanged(EventArgs.Empty);
        }

		private void comboBoxKfWert_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13) 
			{
                double neu;
                // Typed text is parsed with the current culture, and non-numeric input is ignored.
                // Text typed without pressing Enter never reaches KfWert.
                if (double.TryParse(comboBoxKfWert.Text, out neu))
                {
                    kfWert = neu;
                    OnValueChanged(EventArgs.Empty);
                }
				e.Handled = true;
			}
		}

		public double KfWert
		{
			get
			{
				return kfWert;
			}
		}
	}
}

/*
 * Shows one check result from a CheckInfo in a fixed tool window. The constructor builds the
 * controls, then puts the message type in the title and the object type, object name, field name
 * and message text in read-only text boxes. The button closes the form, and captions and layout
 * come from the form's resources.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Zeigt die Details der aktuellen Prüfmeldung an.
	/// </summary>
	public class FormError : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtObjekttyp;
		private System.Windows.Forms.TextBox txtObjektname;
		private System.Windows.Forms.TextBox txtFeldname;
		private System.Windows.Forms.TextBox txtMeldung;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormError(CheckInfo checkInfo)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
            this.Text = checkInfo.MeldungstypAsString();

			// These assignments must follow InitializeComponent, because the text boxes are only
			// created there and would still be null before it.
			txtObjekttyp.Text = checkInfo.Objekttyp;
			txtObjektname.Text = checkInfo.Objektname;
			txtFeldname.Text = checkInfo.Feldname;
			txtMeldung.Text = checkInfo.Meldung;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is released only on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormError));
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtObjekttyp = new System.Windows.Forms.TextBox();
            this.txtObjektname = new System.Windows.Forms.TextBox();
            this.txtFeldname = new System.Windows.Forms.TextBox();
            this.txtMeldung = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtObjekttyp
            // 
            resources.ApplyResources(this.txtObjekttyp, "txtObjekttyp");
            this.txtObjekttyp.Name = "txtObjekttyp";
            this.txtObjekttyp.ReadOnly = true;
            // 
            // txtObjektname
            // 
            resources.ApplyResources(this.txtObjektname, "txtObjektname");
            this.txtObjektname.Name = "txtObjektname";
            this.txtObjektname.ReadOnly = true;
            // 
            // txtFeldname
            // 
            resources.ApplyResources(this.txtFeldname, "txtFeldname");
            this.txtFeldname.Name = "txtFeldname";
            this.txtFeldname.ReadOnly = true;
            this.txtFeldname.ShortcutsEnabled = false;
            // 
            // txtMeldung
            // 
            resources.ApplyResources(this.txtMeldung, "txtMeldung");
            this.txtMeldung.Name = "txtMeldung";
            this.txtMeldung.ReadOnly = true;
            // 
            // FormError
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.txtMeldung);
            this.Controls.Add(this.txtFeldname);
            this.Controls.Add(this.txtObjektname);
            this.Controls.Add(this.txtObjekttyp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormError";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Closing is the form's only action, since every text box is read-only.
			this.Close();
		}
	}
}

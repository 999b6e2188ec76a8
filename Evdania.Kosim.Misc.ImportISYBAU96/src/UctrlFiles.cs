/*
 * Lets the user choose a required network file and an optional special-structures file in ST or SB
 * format, and keeps the host FormBasis's Weiter button in step with whether those paths name
 * existing files. Each browse button opens its own OpenFileDialog. That dialog's FileOk handler
 * writes the path into a text box, and the box's TextChanged handler runs the File.Exists check.
 * The radio buttons enable the matching format's group box, disable the other one and clear its
 * path. GetRbFiles loads the paths from the static Randbedingungen settings and SetRbFiles writes
 * them back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using Evdania.Kosim.Data.ImportISYBAU96;

namespace Evdania.Kosim.Misc.ImportISYBAU96
{
	/// <summary>
	/// Userdefined-Control "UctrlFiles" used to select a file to read by file dialog
	/// </summary>
	public class UctrlFiles : UserControl
	{
		private Button button_einlesen_SB;
		private Button button_einlesen_TypST;
		private OpenFileDialog openFileDialog_SB;
		private GroupBox groupBox_TypK;
		private Button button_einlesen_TypK;
		private OpenFileDialog openFileDialog_TypK;
		private OpenFileDialog openFileDialog_TypST;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		private TextBox txtBoxFileK;
		private TextBox txtBoxFileST;
		private TextBox txtBoxFileSB;
		private GroupBox groupBox_Sonderbauwerke;
		private GroupBox grpBox_TypST;
		private GroupBox grpBox_TypSB;
		private RadioButton rBtn_TypST;
		private RadioButton rBtn_TypSB;
		private ImportISYBAU96Manager manager;
        /// <summary>
        /// Class constructor of UctrlFiles
        /// </summary>
        /// <param name="manager">Import manager</param>
        public UctrlFiles(ref ImportISYBAU96Manager manager)
		{
			// Every control field is assigned only inside InitializeComponent, so it must run
			// before anything else touches them.
			InitializeComponent();

            this.manager = manager;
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

		/// <summary>
		/// Creates the controls and nests the file text boxes and buttons inside their group boxes.
		/// It takes texts, sizes and positions from the resource file through ApplyResources, and
		/// hooks each Click, FileOk, TextChanged and CheckedChanged event to the handlers below.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UctrlFiles));
            this.groupBox_Sonderbauwerke = new System.Windows.Forms.GroupBox();
            this.rBtn_TypSB = new System.Windows.Forms.RadioButton();
            this.rBtn_TypST = new System.Windows.Forms.RadioButton();
            this.grpBox_TypSB = new System.Windows.Forms.GroupBox();
            this.button_einlesen_SB = new System.Windows.Forms.Button();
            this.txtBoxFileSB = new System.Windows.Forms.TextBox();
            this.grpBox_TypST = new System.Windows.Forms.GroupBox();
            this.button_einlesen_TypST = new System.Windows.Forms.Button();
            this.txtBoxFileST = new System.Windows.Forms.TextBox();
            this.openFileDialog_SB = new System.Windows.Forms.OpenFileDialog();
            this.groupBox_TypK = new System.Windows.Forms.GroupBox();
            this.txtBoxFileK = new System.Windows.Forms.TextBox();
            this.button_einlesen_TypK = new System.Windows.Forms.Button();
            this.openFileDialog_TypK = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_TypST = new System.Windows.Forms.OpenFileDialog();
            this.groupBox_Sonderbauwerke.SuspendLayout();
            this.grpBox_TypSB.SuspendLayout();
            this.grpBox_TypST.SuspendLayout();
            this.groupBox_TypK.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Sonderbauwerke
            // 
            this.groupBox_Sonderbauwerke.Controls.Add(this.rBtn_TypSB);
            this.groupBox_Sonderbauwerke.Controls.Add(this.rBtn_TypST);
            this.groupBox_Sonderbauwerke.Controls.Add(this.grpBox_TypSB);
            this.groupBox_Sonderbauwerke.Controls.Add(this.grpBox_TypST);
            resources.ApplyResources(this.groupBox_Sonderbauwerke, "groupBox_Sonderbauwerke");
            this.groupBox_Sonderbauwerke.Name = "groupBox_Sonderbauwerke";
            this.groupBox_Sonderbauwerke.TabStop = false;
            // 
            // rBtn_TypSB
            // 
            resources.ApplyResources(this.rBtn_TypSB, "rBtn_TypSB");
            this.rBtn_TypSB.Name = "rBtn_TypSB";
            this.rBtn_TypSB.CheckedChanged += new System.EventHandler(this.rBtn_TypSB_CheckedChanged);
            // 
            // rBtn_TypST
            // 
            resources.ApplyResources(this.rBtn_TypST, "rBtn_TypST");
            this.rBtn_TypST.Name = "rBtn_TypST";
            this.rBtn_TypST.CheckedChanged += new System.EventHandler(this.rBtn_TypST_CheckedChanged);
            // 
            // grpBox_TypSB
            // 
            this.grpBox_TypSB.Controls.Add(this.button_einlesen_SB);
            this.grpBox_TypSB.Controls.Add(this.txtBoxFileSB);
            resources.ApplyResources(this.grpBox_TypSB, "grpBox_TypSB");
            this.grpBox_TypSB.Name = "grpBox_TypSB";
            this.grpBox_TypSB.TabStop = false;
            // 
            // button_einlesen_SB
            // 
            resources.ApplyResources(this.button_einlesen_SB, "button_einlesen_SB");
            this.button_einlesen_SB.Name = "button_einlesen_SB";
            this.button_einlesen_SB.Click += new System.EventHandler(this.button_einlesen_SB_Click);
            // 
            // txtBoxFileSB
            // 
            this.txtBoxFileSB.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtBoxFileSB, "txtBoxFileSB");
            this.txtBoxFileSB.Name = "txtBoxFileSB";
            this.txtBoxFileSB.TextChanged += new System.EventHandler(this.txtBoxFileSB_TextChanged);
            // 
            // grpBox_TypST
            // 
            this.grpBox_TypST.Controls.Add(this.button_einlesen_TypST);
            this.grpBox_TypST.Controls.Add(this.txtBoxFileST);
            resources.ApplyResources(this.grpBox_TypST, "grpBox_TypST");
            this.grpBox_TypST.Name = "grpBox_TypST";
            this.grpBox_TypST.TabStop = false;
            // 
            // button_einlesen_TypST
            // 
            resources.ApplyResources(this.button_einlesen_TypST, "button_einlesen_TypST");
            this.button_einlesen_TypST.Name = "button_einlesen_TypST";
            this.button_einlesen_TypST.Click += new System.EventHandler(this.button_einlesen_TypST_Click);
            // 
            // txtBoxFileST
            // 
            this.txtBoxFileST.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtBoxFileST, "txtBoxFileST");
            this.txtBoxFileST.Name = "txtBoxFileST";
            this.txtBoxFileST.TextChanged += new System.EventHandler(this.txtBoxFileST_TextChanged);
            // 
            // openFileDialog_SB
            // 
            resources.ApplyResources(this.openFileDialog_SB, "openFileDialog_SB");
            this.openFileDialog_SB.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_SB_FileOk);
            // 
            // groupBox_TypK
            // 
            this.groupBox_TypK.Controls.Add(this.txtBoxFileK);
            this.groupBox_TypK.Controls.Add(this.button_einlesen_TypK);
            resources.ApplyResources(this.groupBox_TypK, "groupBox_TypK");
            this.groupBox_TypK.Name = "groupBox_TypK";
            this.groupBox_TypK.TabStop = false;
            // 
            // txtBoxFileK
            // 
            this.txtBoxFileK.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtBoxFileK, "txtBoxFileK");
            this.txtBoxFileK.Name = "txtBoxFileK";
            this.txtBoxFileK.TextChanged += new System.EventHandler(this.txtBoxFileK_TextChanged);
            // 
            // button_einlesen_TypK
            // 
            resources.ApplyResources(this.button_einlesen_TypK, "button_einlesen_TypK");
            this.button_einlesen_TypK.Name = "button_einlesen_TypK";
            this.button_einlesen_TypK.Click += new System.EventHandler(this.button_einlesen_TypK_Click);
            // 
            // openFileDialog_TypK
            // 
            resources.ApplyResources(this.openFileDialog_TypK, "openFileDialog_TypK");
            this.openFileDialog_TypK.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_TypK_FileOk);
            // 
            // openFileDialog_TypST
            // 
            resources.ApplyResources(this.openFileDialog_TypST, "openFileDialog_TypST");
            this.openFileDialog_TypST.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_TypST_FileOk);
            // 
            // UctrlFiles
            // 
            this.Controls.Add(this.groupBox_Sonderbauwerke);
            this.Controls.Add(this.groupBox_TypK);
            this.Name = "UctrlFiles";
            resources.ApplyResources(this, "$this");
            this.groupBox_Sonderbauwerke.ResumeLayout(false);
            this.grpBox_TypSB.ResumeLayout(false);
            this.grpBox_TypSB.PerformLayout();
            this.grpBox_TypST.ResumeLayout(false);
            this.grpBox_TypST.PerformLayout();
            this.groupBox_TypK.ResumeLayout(false);
            this.groupBox_TypK.PerformLayout();
            this.ResumeLayout(false);

		}
	
		/// <summary>
		/// Re-runs the TextChanged checks so the Weiter button and the special-structures group
		/// match the current text. The network file check runs first because it enables or disables
		/// the group. The ST and SB checks run after it and can switch Weiter off again, each only
		/// while its own group box is enabled.
		/// </summary>
		internal void Init()
		{
			this.txtBoxFileK_TextChanged(this.txtBoxFileK, null);
			// If the network file is missing, Weiter is already off. Skipping the ST and SB checks
			// then keeps an empty optional path from switching it back on.
			if (this.groupBox_Sonderbauwerke.Enabled == true)
			{
				this.txtBoxFileST_TextChanged(this.txtBoxFileST, null);
				this.txtBoxFileSB_TextChanged(this.txtBoxFileSB, null);
			}

		}

		private void button_einlesen_TypK_Click(object sender, EventArgs e)
		{
			// The dialog result is ignored here. The path is copied in the dialog's FileOk
			// handler, which runs only when the user confirms a file.
			this.openFileDialog_TypK.ShowDialog();
		}

		private void button_einlesen_TypST_Click(object sender, EventArgs e)
		{
			this.openFileDialog_TypST.ShowDialog();
		}

		private void button_einlesen_SB_Click(object sender, EventArgs e)
		{
			this.openFileDialog_SB.ShowDialog();
		}

		private void openFileDialog_TypK_FileOk(object sender, CancelEventArgs e)
		{
			// ParentForm is null while the control is not on a form, so each use below is
			// null-checked.
			FormBasis assistent = (FormBasis)this.ParentForm;

			this.txtBoxFileK.Text =  this.openFileDialog_TypK.FileName;
			// Setting Text above runs the TextChanged check only if the path differs from the
			// current text. These lines enable the group and Weiter even when the same file is
			// picked again.
			this.groupBox_Sonderbauwerke.Enabled = true;
			if (assistent != null)
			{
				assistent.EnabledBtnWeiter = true;
			}
		}

		private void openFileDialog_TypST_FileOk(object sender, CancelEventArgs e)
		{
			
			// This fires the ST TextChanged check, which acts only while the ST group box is
			// enabled.
			this.txtBoxFileST.Text =  this.openFileDialog_TypST.FileName;
			// Only one special-structures file is kept: picking an ST file clears the SB path, and
			// the SB handler does the reverse.
			this.txtBoxFileSB.Text = "";
		}

		private void openFileDialog_SB_FileOk(object sender, CancelEventArgs e)
		{
			
			this.txtBoxFileSB.Text =  this.openFileDialog_SB.FileName;
			this.txtBoxFileST.Text = "";
		}

        /// <summary>
        /// Gets the full file path of Sonderbauwerke type
        /// </summary>
		internal void GetRbFiles()
		{
			// Written first so that its TextChanged check sets the special-structures group and
			// Weiter before the format-specific paths are filled in.
			this.txtBoxFileK.Text = Randbedingungen.FullFileKanalstammdaten;
			if (Randbedingungen.IsTypST == true)
			{
				// When this changes the radio state, its handler enables this format's group and
				// clears the other format's box before the stored path is written.
				this.rBtn_TypST.Checked = true;
                this.txtBoxFileST.Text = Randbedingungen.FullFileSonderbauwerke;
			}
			else
			{
				this.rBtn_TypSB.Checked = true;
                this.txtBoxFileSB.Text = Randbedingungen.FullFileSonderbauwerke;
			}
		}

        /// <summary>
        /// Sets the full file path of Sonderbauwerke type
        /// </summary>
        internal void SetRbFiles()
		{
			// Only the path of the selected format is stored. When rBtn_TypST is not checked,
			// including when neither radio button is, the SB path is saved and IsTypST becomes
			// false.
			Randbedingungen.FullFileKanalstammdaten = this.txtBoxFileK.Text;
			if (this.rBtn_TypST.Checked == true)
			{
				Randbedingungen.IsTypST = true;
                Randbedingungen.FullFileSonderbauwerke = this.txtBoxFileST.Text;
			}
			else
			{
				Randbedingungen.IsTypST = false;
                Randbedingungen.FullFileSonderbauwerke = this.txtBoxFileSB.Text;
			}
		}

		private void txtBoxFileK_TextChanged(object sender, EventArgs e)
		{
			// The cast throws InvalidCastException if the control sits on a form that is not a
			// FormBasis. A null ParentForm casts to null.
			FormBasis assistent = (FormBasis)ParentForm;

			// The network file is required. Without an existing file, both Weiter and the
			// special-structures group are disabled.
			if (File.Exists(this.txtBoxFileK.Text) == true)  
			{
				this.groupBox_Sonderbauwerke.Enabled = true;
				if (assistent != null)
				{
					assistent.EnabledBtnWeiter = true;
				}
			}
			else
			{
				this.groupBox_Sonderbauwerke.Enabled = false;
				if (assistent != null)
				{
					assistent.EnabledBtnWeiter = false;
				}
			}
		}

		private void txtBoxFileST_TextChanged(object sender, EventArgs e)
		{
			// While this group is disabled the check is skipped, so clearing this box from the SB
			// radio handler leaves Weiter unchanged.
			if (this.grpBox_TypST.Enabled == true)
			{
				FormBasis assistent = (FormBasis)ParentForm;

				// An empty path passes because the special-structures file is optional. Only a
				// path that names no existing file disables Weiter.
				if (this.txtBoxFileST.Text == "" | File.Exists(this.txtBoxFileST.Text) == true)  
				{
					if (assistent != null)
					{
						assistent.EnabledBtnWeiter = true;
					}
				}
				else
				{
					if (assistent != null)
					{
						assistent.EnabledBtnWeiter = false;
					}
				}
			}
		}

		private void txtBoxFileSB_TextChanged(object sender, EventArgs e)
		{
			if (this.grpBox_TypSB.Enabled == true)
			{
				FormBasis assistent = (FormBasis)ParentForm;

				if (this.txtBoxFileSB.Text == "" | File.Exists(this.txtBoxFileSB.Text) == true)  
				{
					if (assistent != null)
					{
						assistent.EnabledBtnWeiter = true;
					}
				}
				else
				{
					if (assistent != null)
					{
						assistent.EnabledBtnWeiter = false;
					}
				}
			}
		}

		private void rBtn_TypST_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rBtn_TypST.Checked == true)
			{				
				this.grpBox_TypST.Enabled = true;
				// The SB group is disabled before its text is cleared. The SB TextChanged check
				// fired by that clear therefore does nothing, and only the ST check decides
				// Weiter.
				this.grpBox_TypSB.Enabled = false;
				// The other format's path is dropped, then Weiter is re-evaluated from this
				// format's path alone.
				this.txtBoxFileSB.Text = "";
				this.txtBoxFileST_TextChanged(this.txtBoxFileST, null);
			}
		}

		private void rBtn_TypSB_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rBtn_TypSB.Checked == true)
			{				
				this.grpBox_TypST.Enabled = false;
				this.grpBox_TypSB.Enabled = true;
				this.txtBoxFileST.Text = "";
				this.txtBoxFileSB_TextChanged(this.txtBoxFileSB, null);
			}
		}



	}
}

/*
 * A small, fixed-size dialog that shows a caption and a read-only, borderless multiline message,
 * with an OK button that closes it. The constructor and the two properties write the same form
 * caption and text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Updater
{
	/// <summary>
	/// Schneller Nachrichtendisplay
	/// </summary>
	public class FrmMessage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.TextBox txtMessage;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmMessage(string strTitel, string strMessage)
		{
			// Must run first: txtMessage is null until InitializeComponent creates it, and the
			// next lines also replace its designer defaults.
			InitializeComponent();

			// Replaces the designer's default caption with the caller's title.
			this.Text = strTitel;
			this.txtMessage.Text = strMessage;
		}

		/// <summary>
		/// Titel des Forms
		/// </summary>
		public string Titel
		{
			get
			{
				// Titel is just the form caption, so setting it later overrides the title passed
				// to the constructor.
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		/// <summary>
		/// Messsagetext
		/// </summary>
		public string Message
		{
			get
			{
				// Reads back whatever text is shown, including text set through the constructor.
				return txtMessage.Text;
			}
			set
			{
				this.txtMessage.Text = value;
			}
		}

		#region PrivateProzeduren
		#region MyEvents
		private void cmdOK_Click(object sender, EventArgs e)
		{
            this.Close();
		}
		#endregion
		#endregion

		#region TypeGenerated
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null in this form's designer code, so the check keeps Dispose from
			// failing here.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmdOK = new System.Windows.Forms.Button();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(135, 71);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // txtMessage
            // 
            this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessage.Location = new System.Drawing.Point(12, 8);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(325, 47);
            this.txtMessage.TabIndex = 27;
            // 
            // FrmMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 106);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nachricht";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion
	}
}

/*
 * Shows the progress of an import run by the ImportISYBAU96Manager passed in. The constructor
 * wires three delegates into the manager's setStep, setMaxStep and setActionMsg fields, so the
 * manager drives this control by calling them. setActionMsg updates the status label, setMaxStep
 * resets the bar, and setStep counts one unit of work. The bar always has 30 segments, so work
 * units are batched per segment, and the handlers call Application.DoEvents so the window keeps
 * repainting during the import.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Kosim.Data.ImportISYBAU96;
namespace Evdania.Kosim.Misc.ImportISYBAU96 {
	/// <summary>
	/// Zusammenfassung für Verarbeiten.
	/// </summary>
	public class UctrlVerarbeiten : System.Windows.Forms.UserControl {
		private System.ComponentModel.Container components = null;
		
		private Evdania.Kosim.Data.ImportISYBAU96.ImportISYBAU96Manager manager;
		private System.Windows.Forms.Label lbl_Aktion;	
		private System.Windows.Forms.ProgressBar prgsBar;

		
		private bool				abgearbeitet;
		private SetStepEventHandler			setStep;
		private SetMaxStepEventHandler		setMaxStep;
		private SetActionMsgEventHandler	setActionMsg;
		private long steps;
		private long currentStep;
		/// <summary>
		/// The manager's fields are assigned rather than added to, so any handlers set there
		/// earlier are replaced by this control's.
		/// </summary>
		public UctrlVerarbeiten(ref Evdania.Kosim.Data.ImportISYBAU96.ImportISYBAU96Manager manager) {
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

			//// EventHandler für ProgressBar und Aktion einfügen
			this.manager = manager;
			abgearbeitet = false;

			setStep += new SetStepEventHandler(this.UpdateStep);
			this.manager.setStep = setStep;
			
			setMaxStep += new SetMaxStepEventHandler(this.UpdateMaximumStep);
			this.manager.setMaxStep = setMaxStep;
			
			setActionMsg +=new SetActionMsgEventHandler(this.UpdateActionMsg);
			this.manager.setActionMsg = setActionMsg;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )	{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht mit
		/// dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UctrlVerarbeiten));
            this.lbl_Aktion = new System.Windows.Forms.Label();
            this.prgsBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lbl_Aktion
            // 
            resources.ApplyResources(this.lbl_Aktion, "lbl_Aktion");
            this.lbl_Aktion.Name = "lbl_Aktion";
            // 
            // prgsBar
            // 
            resources.ApplyResources(this.prgsBar, "prgsBar");
            this.prgsBar.Name = "prgsBar";
            this.prgsBar.Step = 1;
            // 
            // UctrlVerarbeiten
            // 
            this.Controls.Add(this.lbl_Aktion);
            this.Controls.Add(this.prgsBar);
            this.Name = "UctrlVerarbeiten";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

		}
		#endregion

		// aktuelle Aktion wird angezeigt
		private void UpdateActionMsg(string action){
			System.Windows.Forms.Application.DoEvents();
			lbl_Aktion.Text = action;
			lbl_Aktion.Refresh();
			this.Refresh();
		}
		
		// ProgressBar wird inkrementiert
		private void UpdateStep(){
            currentStep++;
            // Reaching steps advances the bar by one segment (Step is 1) and restarts the count.
            if (currentStep >= steps) {
                System.Windows.Forms.Application.DoEvents();
                prgsBar.PerformStep();
                this.Refresh();
                currentStep = 0;
            }
		}

		// Maximum wird eingestellt
		private void UpdateMaximumStep(long maxStep){
			prgsBar.Value = 0;
            currentStep = 0;
            // Units per segment, for example maxStep 300 gives steps 10, so every tenth UpdateStep
            // advances the bar. Below 30, steps is 0 and every call advances it.
            steps = maxStep/30;
			prgsBar.Maximum = 30;
			prgsBar.Refresh();
		}
	}
}

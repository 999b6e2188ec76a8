/*
 * Shows a borderless, topmost window that starts fully transparent and fades in on a worker
 * thread. The thread raises Opacity by 0.02 every SleepTime milliseconds until the form is opaque
 * or MainFormOpen is set. If the fade ends without MainFormOpen, the form closes itself.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// Starten des Kosim-Fensters...stellt eine art verzögerung dar, 
    /// in der das Startfenster langsam eingeblendet wird.
    /// </summary>
    public class StartForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components;
        private int iSleepTime;
        private System.Threading.Thread timedProgress;
        private bool mainFormOpen;
                
        public StartForm()
        {
            InitializeComponent();
            this.mainFormOpen = false;

            // Milliseconds between fade steps; with 0.02 per step, going from 0 to 1 takes about
            // 50 steps, roughly one second plus the Invoke overhead.
            this.iSleepTime = 20;

            Opacity = 0;
        }

        /// <summary>
        /// Setting this to true stops the fade loop early and leaves closing the form to the
        /// caller.
        /// </summary>
        public bool MainFormOpen
        {
            get{ return this.mainFormOpen; }
            set { this.mainFormOpen = value; }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartForm";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.StartForm_VisibleChanged);

        }
        private void StartForm_VisibleChanged(object sender, System.EventArgs e)
        {
        }

        protected override void OnLoad(System.EventArgs e)
        {
            this.timedProgress = new Thread(new ThreadStart(this.TimedProgressProc));
            // A foreground thread keeps the process alive until the fade loop finishes.
            this.timedProgress.IsBackground = false;
            this.timedProgress.Start();
        }
        private void UpdateProgress()
        {
            Opacity = Opacity + 0.02;
        }
        private void TimedProgressProc()
        {
            try
            {
                MethodInvoker updateProgress = new MethodInvoker(this.UpdateProgress);

                // Either condition ends the loop: full opacity or the main form being opened.
                while( (this.Opacity<1) & !this.MainFormOpen)
                {
                    // Opacity is changed through Invoke because form properties must be set on the
                    // thread that owns the window handle.
                    this.Invoke(updateProgress);
                    int iSleep = this.SleepTime;
                    Thread.Sleep(iSleep);
                }
                // With MainFormOpen set, the main thread closes the form itself; a closed form has
                // no handle left to invoke on.
                if (!this.MainFormOpen && this.IsHandleCreated)
                    this.Invoke(new MethodInvoker(this.Close));
            }
            catch (ThreadInterruptedException)
            {
                // Ignorieren, da z.B. Abbruch durch anderen Thread
            }
            catch (Exception ex)
            {
                if (ex!=null)
                    MessageBox.Show(ex.ToString());
            }
        }

        private int SleepTime
        {
            get
            {
                // The interval is read and written under a lock on the form, so another thread can
                // change it while the loop is reading it.
                lock(this)
                {
                    return this.iSleepTime;
                }
            }
            set
            {
                lock(this)
                {
                    this.iSleepTime = value;
                }
            }
        }
    }
}

using System;
using System.Windows.Forms;
using Northwoods.Go;
using Northwoods.Go.Tools;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Panning tool with auto-pan off; a right click ends it.
    /// </summary>
    [Serializable]
    public class NetzansichtToolPanning : GoToolPanning
    {
        #region Konstruktoren

        public NetzansichtToolPanning(GoView v) : base(v)
        {
            AutoPan = false;
            // Modal keeps the tool active after a mouse up until it is stopped.
            Modal = true;
        }

        #endregion Konstruktoren

        #region Eventhandling

        private void v_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click stops panning and sets a flag that the view can read afterwards.
            if (e.Button == MouseButtons.Right)
            {
                StopTool();
                (View as NetzansichtView).MouseRightClickWhilePanning = true;
            }
        }

        #endregion Eventhandling

        #region Methoden

        ///<summary>
        ///Prepare for tool to start.
        ///</summary>
        /// <remarks>
        /// <para>
        /// This method must call <c>base.Start()</c>.
        /// </para>
        ///</remarks>
        public override void Start()
        {
            base.Start();
            View.Cursor = Cursors.Hand;
            // Subscribed on each start and removed in Stop, so the handler is never attached
            // twice.
            View.MouseDown += new MouseEventHandler(v_MouseDown);
            (View as NetzansichtView).MouseRightClickWhilePanning = false;
            //Beim ersten Aufruf wird das MouseMove nicht ausgelöst.
            //Um zu wissen, dass das Tool aktiv/inaktiv geworden ist,
            //das Event ViewToolStarted/ViewToolStopped ausgelöst
            if ((View as NetzansichtView).ViewToolStartedEvent != null)
            {
                (View as NetzansichtView).ViewToolStartedEvent(this, new EventArgs());
            }
        }

        ///<summary>
        ///Clean up after tool has finished.
        ///</summary>
        /// <remarks>
        /// <para>
        /// This method must call <c>base.Stop()</c> at the end.
        /// </para>
        ///</remarks>
        public override void Stop()
        {
            // Unsubscribe before raising the stop event and before base.Stop, so no right click
            // reaches a stopped tool.
            View.MouseDown -= v_MouseDown;
            if ((View as NetzansichtView).ViewToolStoppedEvent != null)
            {
                (View as NetzansichtView).ViewToolStoppedEvent(this, new EventArgs());
            }
            base.Stop();
        }

        ///<summary>
        ///Mouse button held down.
        ///</summary>
        public override void DoMouseDown()
        {
            // The hand cursor shows readiness and the move cursor shows dragging.
            View.Cursor = Cursors.SizeAll;
            base.DoMouseDown();
        }

        ///<summary>
        ///Finish tool operation.
        ///</summary>
        public override void DoMouseUp()
        {
            View.Cursor = Cursors.Hand;
            // Each finished drag stores the new view position.
            base.DoMouseUp();
            (View as NetzansichtView).RememberZoomScaleStatus(true);
        }

        #endregion Methoden
    }
}

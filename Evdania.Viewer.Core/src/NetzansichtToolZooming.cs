using System;
using System.Windows.Forms;
using Northwoods.Go;
using Northwoods.Go.Tools;

namespace Evdania.Viewer.Core
{
    [Serializable]
    public class NetzansichtToolZooming : GoToolZooming
    {
        #region Konstruktoren

        public NetzansichtToolZooming(GoView v) : base(v)
        {
        }

        #endregion Konstruktoren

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
            // The started event is raised because the first MouseMove does not fire after a start.
            base.Start();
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
            (View as NetzansichtView).RememberZoomScaleStatus(true);

            //VC2400
            if (Active)
            {
                // While the tool is still active only the zoom state is stored; the stop event and
                // base.Stop are skipped.
                return;
            }

            if ((View as NetzansichtView).ViewToolStoppedEvent != null)
            {
                (View as NetzansichtView).ViewToolStoppedEvent(this, new EventArgs());
            }
            // base.Stop runs last, as the base contract asks.
            base.Stop();
        }
        #endregion Methoden
    }
}

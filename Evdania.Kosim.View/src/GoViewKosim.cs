/*
 * Extends the Northwoods Go diagram view with zoom commands, a fit/restore toggle, document-change
 * hooks, and alignment and sizing commands for selected nodes. Every zoom path writes the new
 * scale into the user options of the current persist manager and passes it to the current project.
 * The constructor reads that option back, so a new view starts at the last stored zoom. ZoomIn,
 * ZoomOut, ZoomNormal and AktuellesObjekt set myOriginalScale, so the next ZoomToFit fits instead
 * of restoring. The layout commands take a reference value from the primary selection and apply it
 * to every selected non-link object in one named transaction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;

/*
 * Beinhaltet die Basisfunktionen für die Gosim-Sicht
 */
namespace Evdania.Kosim.View
{
	public class GoViewKosim : GoView
	{
		/// <summary>
		/// Hint values compared in OnDocumentChanged. The first two refresh the form info; the
		/// third shows the location status and marks the project modified.
		/// </summary>
		private const int FormInfoHint1 = 201;
		private const int FormInfoHint2 = 100;
		private const int LocationHint = 10023;

		/// <summary>
		/// Position and scale saved by ZoomToFit. When myOriginalScale is true, the next ZoomToFit
		/// saves and fits; when it is false, the next call restores these values.
		/// </summary>
		protected PointF myOriginalDocPosition;
		protected bool myOriginalScale = true;
		protected float myOriginalDocScale = 1;

		protected KosimProject kosimProject;

		public GoViewKosim(ref KosimProject kp, ref KosimDoc kd)
        {
            kosimProject = kp;
			this.Document = kd;
		    // The initial scale comes from the stored user option, which the zoom commands keep
		    // current.
		    DocScale = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.ZoomFaktor;
		}

		/// <summary>
		/// Zoomt den Ausschnitt in 10%-Schritten größer
		/// </summary>
		public virtual void ZoomIn()
		{
			myOriginalScale = true;

            // Divides by 0.9, adds one percent and rounds up to a whole percent: 1.0 gives 1.1111,
            // then 111.11, 112.11 and 113, so 1.13.
            float zoomNeu = (float)(DocScale / 0.9f * 100f / 100d);
            zoomNeu = zoomNeu * 100;
            zoomNeu = zoomNeu + 1;
            zoomNeu = (float)Math.Ceiling(zoomNeu);
            zoomNeu = zoomNeu / 100;
			
            // The 0.05 floor below is applied after DocScale is set, so it limits only the value
            // stored in the options and passed to the project.
            DocScale = zoomNeu;


            if (zoomNeu < 0.05) zoomNeu = 0.05F;

            MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.ZoomFaktor = zoomNeu;

            MainForm.App.GetCurrentKosimProject().ZoomFaktor(zoomNeu);
		}

		/// <summary>
		/// Zoomt den Ausschnitt in 10%-Schritten kleiner
		/// </summary>
		public virtual void ZoomOut()
		{
			myOriginalScale = true;

            // Multiplies by 0.9, subtracts one percent and rounds down: 1.0 gives 90, then 89, so
            // 0.89. ZoomIn from 0.89 gives 0.9889, 98.89 and 99.89, rounded up to 100, so 1.0
            // again.
            float zoomNeu = (float)(DocScale * 0.9f * 100f / 100d);
			
			
			zoomNeu = zoomNeu * 100;
            zoomNeu = zoomNeu - 1;
            zoomNeu = (float)Math.Floor(zoomNeu);
			zoomNeu = zoomNeu / 100;

			// Here the floor is applied before DocScale is set, so this command never zooms the
			// view below 5%.
			if(zoomNeu < 0.05) zoomNeu = 0.05F;

            DocScale = zoomNeu;
            MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.ZoomFaktor = zoomNeu;
            MainForm.App.GetCurrentKosimProject().ZoomFaktor(zoomNeu);
		}

		/// <summary>
		/// Setzt den Zoom auf 100%
		/// </summary>
		public virtual void ZoomNormal()
		{
			myOriginalScale = true;
			DocScale = 1.0F;

            MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.ZoomFaktor = 1F;
            MainForm.App.GetCurrentKosimProject().ZoomFaktor(1F);
		}

		/// <summary>
		/// Setzt den Zoom auf 100% und zeigt das ausgewählte Objekt
		/// </summary>
		public virtual void AktuellesObjekt()
		{
			// Without a primary selection only the zoom is reset. The
			// position is shifted by 100 so the object does not sit at the very corner.
			myOriginalScale = true;
			DocScale = 1.0F;

            MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.ZoomFaktor = 1F;
            MainForm.App.GetCurrentKosimProject().ZoomFaktor(1F);

            // The selection is read from the application's current view, which need not be this
            // instance.
            GoObject primary = MainForm.App.GetCurrentGoViewKosim().Selection.Primary;
            if (primary == null) return;
            PointF point = primary.Position;
            point.X -= 100;
            point.Y -= 100;
            MainForm.App.GetCurrentGoViewKosim().DocPosition = point;
		}

		protected void TrySetBackColor(GoViewKosim gvk, System.Drawing.Color color)
		{
			try
			{
				// Any exception from the setter makes the view fall back to white.
				gvk.BackColor = color;
			}
			catch
			{
				gvk.BackColor = System.Drawing.Color.White;
			}
		}

		/// <summary>
		/// Passt den Sicht-Ausschnitt an
		/// </summary>
		/// <param name="fit">true: fits whatever the toggle's state (an import); the next call restores</param>
		public virtual void ZoomToFit(bool fit = false)
		{
			if (fit) myOriginalScale = true;
			if (myOriginalScale)
			{
				// Saves the current view before fitting, so that the following call can restore
				// it.
				myOriginalDocPosition = DocPosition;
				myOriginalDocScale = DocScale;
				RescaleToFit();
			}
			else
			{
				DocPosition = myOriginalDocPosition;
				DocScale = myOriginalDocScale;
			}
			
			// Flipping the flag turns repeated calls into fit, restore, fit.
			myOriginalScale = !myOriginalScale;
            MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.ZoomFaktor = DocScale;
            MainForm.App.GetCurrentKosimProject().ZoomFaktor(DocScale);
        }


        public override void DoWheel(GoInputEventArgs evt)
        {
            // The scale is stored before base.DoWheel runs, so the stored value is the one from
            // before this wheel step.
            MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.ZoomFaktor = DocScale;
            MainForm.App.GetCurrentKosimProject().ZoomFaktor(DocScale);

            base.DoWheel(evt);
        }

		public virtual void UpdateFormInfo()
		{
            // Skips the update while there is no application or no current project.
            if (MainForm.App != null && MainForm.App.GetCurrentKosimProject() != null)
            {
                MainForm.App.GetCurrentKosimProject().UpdateFormInfo(this);
                MainForm.App.SetTitle("");
            }
		}

        protected override void OnDocumentChanged(object sender, GoChangedEventArgs evt)
        {
            // Base handling runs first; then the hint picks the refresh, and any other hint causes
            // nothing more here.
            base.OnDocumentChanged(sender, evt);

            if ((evt.Hint == FormInfoHint1) ||
                (evt.Hint == FormInfoHint2))
            {
                UpdateFormInfo();
            }
            else if (evt.Hint == LocationHint)
            {
                MainForm.App.SetStatusMessage(KosimProject.Location);
                MainForm.App.GetCurrentKosimProject().IsModified = true;
            }
        }

        #region Layout-Methoden
        public virtual void AlignLeftSides()
        {
            // A null primary, or a link as primary, shows the message and changes nothing.
            GoObject primary = this.Selection.Primary;
            if (primary != null && !(primary is IGoLink))
            {
                // All changes go into one transaction named after the command.
                this.StartTransaction();
                float x = primary.SelectionObject.Left;
                // Every selected non-link object, the primary included, gets the primary's left
                // edge; links are skipped.
                foreach (GoObject selected in this.Selection)
                {
                    GoObject go = selected.SelectionObject;
                    if (!(go is IGoLink))
                        go.Left = x;
                }
                this.FinishTransaction("Align Left Sides");
            }
            else
            {
                MessageBox.Show("Alignment failure: Primary Selection is empty or a link instead of a node.");
            }
        }

        public virtual void AlignHorizontalCenters()
        {
            GoObject primary = this.Selection.Primary;
            if (primary != null && !(primary is IGoLink))
            {
                this.StartTransaction();
                // Each object moves only horizontally, so that its center X matches the primary's
                // while its own Y stays.
                float centerX = primary.SelectionObject.Center.X;
                foreach (GoObject selected in this.Selection)
                {
                    GoObject go = selected.SelectionObject;
                    if (!(go is IGoLink))
                        go.Center = new PointF(centerX, go.Center.Y);
                }
                this.FinishTransaction("Align Horizontal Centers");
            }
            else
            {
                MessageBox.Show("Alignment failure: Primary Selection is empty or a link instead of a node.");
            }
        }

        public virtual void AlignRightSides()
        {
            GoObject primary = this.Selection.Primary;
            if (primary != null && !(primary is IGoLink))
            {
                this.StartTransaction();
                // Right edges are set to the primary's; each object keeps its width and shifts.
                float myRight = primary.SelectionObject.Right;
                foreach (GoObject selected in this.Selection)
                {
                    GoObject go = selected.SelectionObject;
                    if (!(go is IGoLink))
                        go.Right = myRight;
                }
                this.FinishTransaction("Align Right Sides");
            }
            else
            {
                MessageBox.Show("Alignment failure: Primary Selection is empty or a link instead of a node.");
            }
        }

        public virtual void AlignTops()
        {
            GoObject primary = this.Selection.Primary;
            if (primary != null && !(primary is IGoLink))
            {
                this.StartTransaction();
                // Top edges are set to the primary's; each object keeps its height and shifts
                // vertically.
                float myTop = primary.SelectionObject.Top;
                foreach (GoObject selected in this.Selection)
                {
                    GoObject go = selected.SelectionObject;
                    if (!(go is IGoLink))
                        go.Top = myTop;
                }
                this.FinishTransaction("Align Tops");
            }
            else
            {
                MessageBox.Show("Alignment failure: Primary Selection is empty or a link instead of a node.");
            }
        }

        public virtual void AlignVerticalCenters()
        {
            GoObject primary = this.Selection.Primary;
            if (primary != null && !(primary is IGoLink))
            {
                this.StartTransaction();
                // Each object moves only vertically, so that its center Y matches the primary's
                // while its own X stays.
                float centerY = primary.SelectionObject.Center.Y;
                foreach (GoObject selected in this.Selection)
                {
                    GoObject go = selected.SelectionObject;
                    if (!(go is IGoLink))
                        go.Center = new PointF(go.Center.X, centerY);
                }
                this.FinishTransaction("Align Vertical Centers");
            }
            else
            {
                MessageBox.Show("Alignment failure: Primary Selection is empty or a link instead of a node.");
            }
        }

        public virtual void AlignBottoms()
        {
            GoObject primary = this.Selection.Primary;
            if (primary != null && !(primary is IGoLink))
            {
                this.StartTransaction();
                // Bottom edges are set to the primary's; each object keeps its height and shifts.
                float myBottom = primary.SelectionObject.Bottom;
                foreach (GoObject selected in this.Selection)
                {
                    GoObject go = selected.SelectionObject;
                    if (!(go is IGoLink))
                        go.Bottom = myBottom;
                }
                this.FinishTransaction("Align Bottoms");
            }
            else
            {
                MessageBox.Show("Alignment failure: Primary Selection is empty or a link instead of a node.");
            }
        }

        public virtual void MakeWidthsSame()
        {
            GoObject primary = this.Selection.Primary;
            if (primary != null && !(primary is IGoLink))
            {
                this.StartTransaction();
                // Only the width changes; height and links stay as they are.
                float width = primary.SelectionObject.Width;
                foreach (GoObject selected in this.Selection)
                {
                    GoObject go = selected.SelectionObject;
                    if (!(go is IGoLink))
                        go.Width = width;
                }
                this.FinishTransaction("Same Widths");
            }
            else
            {
                MessageBox.Show("Sizing failure: Primary Selection is empty or a link instead of a node.");
            }
        }

        public virtual void MakeHeightsSame()
        {
            GoObject primary = this.Selection.Primary;
            if (primary != null && !(primary is IGoLink))
            {
                this.StartTransaction();
                // Only the height changes; width and links stay as they are.
                float height = primary.SelectionObject.Height;
                foreach (GoObject selected in this.Selection)
                {
                    GoObject go = selected.SelectionObject;
                    if (!(go is IGoLink))
                        go.Height = height;
                }
                this.FinishTransaction("Same Heights");
            }
            else
            {
                MessageBox.Show("Sizing failure: Primary Selection is empty or a link instead of a node.");
            }
        }

        public virtual void MakeSizesSame()
        {
            GoObject primary = this.Selection.Primary;
            if (primary != null && !(primary is IGoLink))
            {
                this.StartTransaction();
                // Width and height are both copied from the primary in one assignment.
                SizeF size = primary.SelectionObject.Size;
                foreach (GoObject selected in this.Selection)
                {
                    GoObject go = selected.SelectionObject;
                    if (!(go is IGoLink))
                        go.Size = size;
                }
                this.FinishTransaction("Same Sizes");
            }
            else
            {
                MessageBox.Show("Sizing failure: Primary Selection is empty or a link instead of a node.");
            }
        }
        #endregion
	}
}

/*
 * A diagram view over the project's KosimDoc, used for the design (Bemessung) step. The
 * constructor turns off linking, moving, inserting, deleting and editing, so the user can only
 * select objects. Selection changes are passed to the current sync manager unless it reports an
 * error. Grid colours and style come from the application settings, with a separate set for A 102
 * projects. A128 goes through every Mischwasserbauwerk row, looks up its A128 design row, runs the
 * calculation on it, and then refreshes the views unless ViewAktualisierung is off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Evdania.Kosim.View.Licence;
using Evdania.Kosim.View.Node;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Ansicht der Bemessung (A 128 / A 102): das System wie im Nachweis, nur zur Auswahl der Bauwerke;
	/// die Bemessung rechnet A128() für alle Mischwasserbauwerke und Kläranlagen.
	/// </summary>
	public class BemessungView : GoViewKosim
	{
		/// <summary>
		/// Holds the last primary selection that was handled. OnObjectLostSelection compares
		/// against it, so a loss that leaves the primary selection unchanged is ignored.
		/// </summary>
		internal GoObject myPrimarySelection = null;
		/// <summary>
		/// When false, A128 calculates without calling Document.UpdateViews. It is set through
		/// ViewAktualisierung.
		/// </summary>
		private bool bViewAktualisierung = true;

		public BemessungView(ref KosimProject kp, ref KosimDoc kd)
			: base(ref kp, ref kd)
		{
			AllowLink = false;
			AllowMove = false;
			AllowInsert = false;
			AllowDelete = false;
			AllowEdit = false;

			this.Name = "Bemessung";
			this.GridStyle = GoViewGridStyle.Line;
			this.GridCellSize = new SizeF(40.0f, 40.0f);
			this.NoFocusSelectionColor = Color.LawnGreen;
			this.HelpRequested += new HelpEventHandler(BemessungView_HelpRequested);
			this.kosimProject = kp;

			// Applies the stored grid settings at once. If PropertiesSet returns early, the grid
			// defaults set above stay in place.
			PropertiesSet();
		}

		public override GoDocument CreateDocument()
		{
			// The view shows the document held by KosimProject rather than a document of its own.
			return (GoDocument)KosimProject.KosimDoc;
		}

		/// <summary>Die Datenhaltung der Ansicht.</summary>
		public KosimDoc Doc
		{
			get { return this.Document as KosimDoc; }
			set { this.Document = value; }
		}

		public bool ViewAktualisierung
		{
			get { return bViewAktualisierung; }
			set { bViewAktualisierung = value; }
		}

		protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs evt)
		{
			base.OnPropertyChanged(evt);
			if (evt.PropertyName == "Document")
				UpdateFormInfo();
			else if (evt.PropertyName == "DocScale")
				MainForm.App.SetStatusZoom(this.DocScale);
		}

		protected override void OnObjectGotSelection(GoSelectionEventArgs evt)
		{
			// The tree view's selection is cleared before anything else, even when the sync
			// manager is in error and the base handling below is skipped.
			MainForm.App.GetCurrentTreeView().SelectedNode = null;
			if (MainForm.App.GetCurrentSyncManager().IsError)
				return;
			base.OnObjectGotSelection(evt);
			myPrimarySelection = this.Selection.Primary;
			MainForm.App.GetCurrentSyncManager().BemessungViewChanged(ref myPrimarySelection);
		}

		protected override void OnObjectLostSelection(GoSelectionEventArgs evt)
		{
			if (MainForm.App.GetCurrentSyncManager().IsError)
				return;
			base.OnObjectLostSelection(evt);
			// Only a change of the primary selection is handled. The sync manager is told only
			// when nothing remains selected, while the toolbar edit buttons are updated for any
			// change.
			if (myPrimarySelection != this.Selection.Primary)
			{
				myPrimarySelection = this.Selection.Primary;
				if (myPrimarySelection == null)
					MainForm.App.GetCurrentSyncManager().BemessungViewChanged(ref myPrimarySelection);
				MainForm.App.EnableToolBarEditButtons(this);
			}
		}

		protected override void OnBackgroundContextClicked(GoInputEventArgs evt)
		{
			base.OnBackgroundContextClicked(evt);
			// Outside a project, the background offers no context menu.
			if (!kosimProject.InProject)
				return;
			GoContextMenu cm = new GoContextMenu(this);
			cm.MenuItems.Add(new MenuItem(Evdania.Kosim.View.Properties.Resources.Hintergrundeigenschaften, new EventHandler(Properties_Command)));
			cm.Show(this, evt.ViewPoint);
		}

		public void Properties_Command(object sender, EventArgs e)
		{
			OptionsForm f = new OptionsForm(KosimProject.Is_A102 ? OptionsFormKind.BemessungA102 : OptionsFormKind.Bemessung);
			f.SelectedObject = KosimProject.Is_A102 ? MainForm.App.GetCurrentPersistManager().kosimPersistUser.BemessungGridA102
			                                        : MainForm.App.GetCurrentPersistManager().kosimPersistUser.BemessungGrid;
			f.ShowDialog();
			// Runs after the dialog closes, whatever its result, so changes made to the settings
			// object show at once.
			PropertiesSet();
		}

		/// <summary>Raster und Farben aus den Einstellungen (A 102 oder Standard); außerhalb eines Projekts grau.</summary>
		public void PropertiesSet()
		{
			// Returns before the main form exists, or while the user settings have no
			// BemessungGrid object.
			if (MainForm.App == null || MainForm.App.GetCurrentPersistManager().kosimPersistUser.BemessungGrid == null)
				return;
			if (kosimProject.InProject)
			{
				if (KosimProject.Is_A102)
				{
					this.GridLineColor = Properties.Settings.Default.BemessungGrid_GridColorValueA102;
					TrySetBackColor(this, Properties.Settings.Default.BemessungGrid_BackColorValueA102);
					this.GridStyle = Properties.Settings.Default.BemessungGrid_GridStyleA102;
					this.GridCellSize = Properties.Settings.Default.BemessungGrid_GridCellSizeA102;
					this.GridSnapDrag = Properties.Settings.Default.BemessungGrid_GridSnapDragA102;
				}
				else
				{
					this.GridLineColor = Properties.Settings.Default.BemessungGrid_GridColorValue;
					TrySetBackColor(this, Properties.Settings.Default.BemessungGrid_BackColorValue);
					this.GridStyle = Properties.Settings.Default.BemessungGrid_GridStyle;
					this.GridCellSize = Properties.Settings.Default.BemessungGrid_GridCellSize;
					this.GridSnapDrag = Properties.Settings.Default.BemessungGrid_GridSnapDrag;
				}
			}
			else
			{
				this.BackColor = Color.Gray;
				this.GridLineColor = Color.Gray;
			}
			// Inserting stays off whichever branch ran.
			this.AllowInsert = false;
		}

		/// <summary>
		/// Bemessung aller Mischwasserbauwerke und Kläranlagen nach A 128; in der Demoversion gesperrt.
		/// </summary>
		public void A128()
		{
			// Under a demo licence only a notice is shown and no row is calculated.
			if (LizenzManager.Instance.IsDemo)
			{
				MessageBox.Show(MainForm.Rm.GetString("DemoBemessung"), MainForm.Rm.GetString("HinweisZurDemoversion"), MessageBoxButtons.OK);
				return;
			}
			foreach (KosimInventory.MischwasserbauwerkRow row in KosimProject.inventoryManager.dsKosimInventory.Mischwasserbauwerk)
			{
				KosimInventory.A128Row a128Row = Evdania.Kosim.Data.Inventory.A128.Get(ref KosimProject.inventoryManager, row.id, TypA128Kind.Bemessung);
				// Buildings without an A128 design row are skipped. The structure type passed on
				// is the row's integer value cast to the enum.
				if (a128Row != null)
					new Evdania.Kosim.Misc.Bemessung.A128().Calculate(ref KosimProject.inventoryManager, ref a128Row, (MischwasserbauwerktypKind)row.mischwasserbauwerktyp);
			}
			if (bViewAktualisierung)
				Document.UpdateViews();
		}

		private void BemessungView_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			KosimHelp.ShowHelpTableOfContents();
		}
	}
}

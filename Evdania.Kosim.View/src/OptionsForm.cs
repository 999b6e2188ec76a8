/*
 * Shows an options dialog. A tree lists settings categories, and selecting one puts the matching
 * section of the user persistence object into a property grid for editing. The constructor takes
 * the user and common objects from the current persist manager and picks tree nodes by the
 * requested OptionsFormKind and the product language. On OK, Apply stores the grid settings of
 * each diagram view in the application Settings and hands both objects back to the persist
 * manager. It then pushes the settings into the open project's views and writes both stores.
 * Cancel only closes the form. Help and activation look at whichever section the grid shows to
 * choose a help topic or a tree node.
 */
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.CustomControls;
using Northwoods.Go;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Kosim.View{
	/// <summary>
	/// Zusammenfassung für OptionsForm.
	/// </summary>
	public class OptionsForm : Form{
		/// <summary>
		/// Its SelectedObject is always one of the sections of kosimPersistUserTemp, or whatever a
		/// caller passed through SelectedObject. ShowHelp and OptionsForm_Activated identify the
		/// current category by comparing this object with those sections.
		/// </summary>
		private System.Windows.Forms.PropertyGrid myGrid;
		private System.Windows.Forms.TreeView tvOptions;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.Resources.ResourceManager rm;
		/// <summary>
		/// Category nodes stay null unless the constructor creates them for the requested kind and
		/// language. tvOptions_AfterSelect compares the selected node against each of them, so a
		/// null field never matches.
		/// </summary>
		private System.Windows.Forms.TreeNode tnNachweisGrid;
		private System.Windows.Forms.TreeNode tnBemessungGrid;
		private System.Windows.Forms.TreeNode tnBemessungGridA102;
		private System.Windows.Forms.TreeNode tnFiktivesZentralbeckenGrid;
		private System.Windows.Forms.TreeNode tnFiktivesZentralbeckenGridA102;
		private System.Windows.Forms.TreeNode tnOptimierungGrid;
        private System.Windows.Forms.TreeNode tnAllgemein;
        private System.Windows.Forms.TreeNode tnFirmendaten;
        private System.Windows.Forms.TreeNode tnLaengsschnitt;
        /// <summary>
        /// Holds the object the persist manager returned at construction. The grid edits its
        /// sections, and Apply assigns it back to the persist manager.
        /// </summary>
        private KosimPersistUser kosimPersistUserTemp;
		private KosimPersistCommon kosimPersistCommonTemp;
		private PersistWindowState windowState;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The kind decides which categories appear. Komplett adds every node the language allows,
		/// and any other kind adds only its own node.
		/// </summary>
		public OptionsForm(OptionsFormKind darstellungsumfang){
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			myGrid.PropertySort = PropertySort.Categorized;

			//
			// kosimPersist Sonderbehandlung
			//
            kosimPersistUserTemp = MainForm.App.GetCurrentPersistManager().kosimPersistUser;
			// Both objects are read once here, so the grid works on whatever these calls returned
			// when the form was built.
			kosimPersistCommonTemp = MainForm.App.GetCurrentPersistManager().kosimPersistCommon;

			// Nodes are added in this fixed order, which is also their order in the tree. For
			// example, OptionsFormKind.Firmendaten yields a tree with just the Firmendaten node.
			if(darstellungsumfang == OptionsFormKind.Komplett || darstellungsumfang == OptionsFormKind.Allgemein){
				tnAllgemein = new TreeNode(general.Allgemein);
				tvOptions.Nodes.Add(tnAllgemein);
			}

			if(darstellungsumfang == OptionsFormKind.Komplett || darstellungsumfang == OptionsFormKind.Nachweis){
				tnNachweisGrid = new TreeNode(general.NachweisGrid);
				tvOptions.Nodes.Add(tnNachweisGrid);
			}

            // The four Bemessung and FiktivesZentralbecken nodes, including the A102 ones, are
            // built only when the product language is German. In any other language their fields
            // stay null, even for Komplett.
            if ((ESprache)ProduktSettings.Instance.Sprache == ESprache.german)
            {
                if (darstellungsumfang == OptionsFormKind.Komplett || darstellungsumfang == OptionsFormKind.Bemessung)
                {
                    tnBemessungGrid = new TreeNode(general.BemessungGrid);
                    tvOptions.Nodes.Add(tnBemessungGrid);
                }

                if (darstellungsumfang == OptionsFormKind.Komplett || darstellungsumfang == OptionsFormKind.BemessungA102)
                {
                    tnBemessungGridA102 = new TreeNode(general.BemessungGridA102);
                    tvOptions.Nodes.Add(tnBemessungGridA102);
                }

                if (darstellungsumfang == OptionsFormKind.Komplett || darstellungsumfang == OptionsFormKind.FiktivesZentralbecken)
                {
                    tnFiktivesZentralbeckenGrid = new TreeNode(general.FiktivesZentralbeckenGrid);
                    tvOptions.Nodes.Add(tnFiktivesZentralbeckenGrid);
                }

                if (darstellungsumfang == OptionsFormKind.Komplett || darstellungsumfang == OptionsFormKind.FiktivesZentralbeckenA102)
                {
                    tnFiktivesZentralbeckenGridA102 = new TreeNode(general.FiktivesZentralbeckenGridA102);
                    tvOptions.Nodes.Add(tnFiktivesZentralbeckenGridA102);
                }
            }

			if(darstellungsumfang == OptionsFormKind.Komplett || darstellungsumfang == OptionsFormKind.Optimierung){
				tnOptimierungGrid = new TreeNode(general.SystemoptimierungGrid);
				tvOptions.Nodes.Add(tnOptimierungGrid);
			}

			if(darstellungsumfang == OptionsFormKind.Komplett || darstellungsumfang == OptionsFormKind.Firmendaten){
				tnFirmendaten = new TreeNode(general.Firmendaten);
				tvOptions.Nodes.Add(tnFirmendaten);
			}

			if(darstellungsumfang == OptionsFormKind.Komplett || darstellungsumfang == OptionsFormKind.Laengsschnitt){
                tnLaengsschnitt = new TreeNode(general.Laengsschnitt2);
				tvOptions.Nodes.Add(tnLaengsschnitt);
			}

			// Keeps the chosen category highlighted while focus is in the property grid.
			tvOptions.HideSelection = false;

			//
			// kosimPersist Besonderheiten
			//
			if(KosimProject.inventoryManager != null){
                // The internal expert-mode flag is refreshed from the inventory before editing. It
                // is written through the persist manager's user object, not through
                // kosimPersistUserTemp. Without an inventory manager the flag keeps its previous
                // value.
                MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.ExpertenmodusIntern = KosimProject.inventoryManager.ExistBendefKL();
			}
			//
			// Konfigurationsdaten einlesen
			//
			windowState = new PersistWindowState();
			// The helper gets this form as parent and a registry path under which it keeps the
			// dialog's window state.
			windowState.Parent = this;
			windowState.RegistryPath = "Software\\Evdania GmbH\\KOSIM\\Optionen";
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if(disposing && (components != null)){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
			this.myGrid = new System.Windows.Forms.PropertyGrid();
			this.tvOptions = new System.Windows.Forms.TreeView();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// myGrid
			// 
			resources.ApplyResources(this.myGrid, "myGrid");
			this.myGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.myGrid.Name = "myGrid";
			this.myGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.myGrid.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.myGrid_HelpRequested);
			// 
			// tvOptions
			// 
			resources.ApplyResources(this.tvOptions, "tvOptions");
			this.tvOptions.Name = "tvOptions";
			this.tvOptions.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvOptions_AfterSelect);
			this.tvOptions.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tvOptions_HelpRequested);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// OptionsForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tvOptions);
			this.Controls.Add(this.myGrid);
			this.HelpButton = true;
			this.Name = "OptionsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.OptionsForm_Activated);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsForm_HelpRequested);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Write-only. Callers set it before showing the form so OptionsForm_Activated can select
		/// the matching tree node. Activation and help both call Equals on the grid's object, so it
		/// must be non-null by then.
		/// </summary>
		public Object SelectedObject{
			set{
				myGrid.SelectedObject = value;
			}
		}

		/// <summary>
		/// Reassigning the current object makes the grid reload it, and Invalidate repaints it.
		/// </summary>
		protected void RedisplayInfo(){
			myGrid.SelectedObject = myGrid.SelectedObject;
			myGrid.Invalidate();
		}

		protected void EnableControls(bool enable)
		{
		}

		/// <summary>
		/// Apply runs before Close so the edited values are stored and applied while the form still
		/// exists. The button's DialogResult is OK, so a modal caller sees OK.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e){
			Apply();
			Close();
		}

		/// <summary>
		/// Closes without Apply, so nothing is copied into Settings, the views or the persist
		/// stores.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e){
			Close();
		}

		/// <summary>
		/// The Help button, F1 on the tree, F1 on the grid and F1 on the form all lead to the same
		/// topic lookup.
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e){
			ShowHelp();
		}

		private void tvOptions_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent){
			ShowHelp();
		}

		private void myGrid_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent){
			ShowHelp();
		}

		private void OptionsForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent){
			ShowHelp();
		}

		/// <summary>
		/// Picks a help topic by which section the grid shows. The A102 grids share their topic
		/// with the plain Bemessung and FiktivesZentralbecken grids. If no section matches, no help
		/// is shown.
		/// </summary>
		private void ShowHelp(){
			// Calls Equals on the grid's object, so the grid needs an object set before help is
			// requested.
			if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.NachweisGrid)){
                KosimHelp.ShowTopic(KosimHelpID.orgNachweisGridOptions);
			}
            else if (myGrid.SelectedObject.Equals(kosimPersistUserTemp.BemessungGrid) || myGrid.SelectedObject.Equals(kosimPersistUserTemp.BemessungGridA102))
            {
                KosimHelp.ShowTopic(KosimHelpID.orgBemessungGridOptions);
            }
            else if (myGrid.SelectedObject.Equals(kosimPersistUserTemp.FiktivesZentralbeckenGrid) || myGrid.SelectedObject.Equals(kosimPersistUserTemp.FiktivesZentralbeckenGridA102))
            {
				KosimHelp.ShowTopic(KosimHelpID.orgFZBGridOptions);
			}
			else if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.OptimierungGrid)){
                KosimHelp.ShowTopic(KosimHelpID.orgOptimierungGridOptions);
			}
			else if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.Option)){
                KosimHelp.ShowTopic(KosimHelpID.orgOptOptions);
			}
			else if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.Firmendaten)){
                KosimHelp.ShowTopic(KosimHelpID.orgFirmendatenOptions);
			}
			else if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.KLaengsschnittInfo)){
                KosimHelp.ShowTopic(KosimHelpID.orgLaengsschnittOptions);
			}
		}

		/// <summary>
		/// The order of steps matters. Grid values go to Settings first, then the persist manager
		/// takes the edited objects. After that, static defaults and open views read from those
		/// stores, and finally both stores are written.
		/// </summary>
		private void Apply()
		{
			#region Einstellungen fuer das statische Grid
			//
			// kosimPersist Sonderbehandlung
			//
			Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridColorValue = kosimPersistUserTemp.BemessungGrid.GridColor;
			// Each diagram grid has five values: line color, back color, style, cell size and snap
			// mode. These are copied into Settings.Default here; the view update further down
			// reads them back from Settings, not from the edited object.
			Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_BackColorValue = kosimPersistUserTemp.BemessungGrid.BackColor;
			Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridStyle = kosimPersistUserTemp.BemessungGrid.GridStyle;
            Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridCellSize = kosimPersistUserTemp.BemessungGrid.GridCellSize;
			Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridSnapDrag = kosimPersistUserTemp.BemessungGrid.GridSnapDrag;
            // A102 values go to their own keys. Both sets are always stored, whichever one the
            // open project uses.
            Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridColorValueA102 = kosimPersistUserTemp.BemessungGridA102.GridColor;
            Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_BackColorValueA102 = kosimPersistUserTemp.BemessungGridA102.BackColor;
            Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridStyleA102 = kosimPersistUserTemp.BemessungGridA102.GridStyle;
            Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridCellSizeA102 = kosimPersistUserTemp.BemessungGridA102.GridCellSize;
            Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridSnapDragA102 = kosimPersistUserTemp.BemessungGridA102.GridSnapDrag;

			// Nachweis has a single set of keys, with no A102 variant.
			Evdania.Kosim.View.Properties.Settings.Default.NachweisGrid_GridColorValue = kosimPersistUserTemp.NachweisGrid.GridColor;
			Evdania.Kosim.View.Properties.Settings.Default.NachweisGrid_BackColorValue = kosimPersistUserTemp.NachweisGrid.BackColor;
			Evdania.Kosim.View.Properties.Settings.Default.NachweisGrid_GridStyle = kosimPersistUserTemp.NachweisGrid.GridStyle;
            Evdania.Kosim.View.Properties.Settings.Default.NachweisGrid_GridCellSize = kosimPersistUserTemp.NachweisGrid.GridCellSize;
			Evdania.Kosim.View.Properties.Settings.Default.NachweisGrid_GridSnapDrag = kosimPersistUserTemp.NachweisGrid.GridSnapDrag;

			// As with Bemessung, FiktivesZentralbecken keeps a plain and an A102 set, and both are
			// saved.
			Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridColorValue = kosimPersistUserTemp.FiktivesZentralbeckenGrid.GridColor;
			Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_BackColorValue = kosimPersistUserTemp.FiktivesZentralbeckenGrid.BackColor;
			Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridStyle = kosimPersistUserTemp.FiktivesZentralbeckenGrid.GridStyle;
            Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridCellSize = kosimPersistUserTemp.FiktivesZentralbeckenGrid.GridCellSize;
			Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridSnapDrag = kosimPersistUserTemp.FiktivesZentralbeckenGrid.GridSnapDrag;
            Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridColorValueA102 = kosimPersistUserTemp.FiktivesZentralbeckenGridA102.GridColor;
            Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_BackColorValueA102 = kosimPersistUserTemp.FiktivesZentralbeckenGridA102.BackColor;
            Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridStyleA102 = kosimPersistUserTemp.FiktivesZentralbeckenGridA102.GridStyle;
            Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridCellSizeA102 = kosimPersistUserTemp.FiktivesZentralbeckenGridA102.GridCellSize;
            Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridSnapDragA102 = kosimPersistUserTemp.FiktivesZentralbeckenGridA102.GridSnapDrag;

			// Optimierung also has only one set.
			Evdania.Kosim.View.Properties.Settings.Default.OptimierungGrid_GridColorValue = kosimPersistUserTemp.OptimierungGrid.GridColor;
			Evdania.Kosim.View.Properties.Settings.Default.OptimierungGrid_BackColorValue = kosimPersistUserTemp.OptimierungGrid.BackColor;
			Evdania.Kosim.View.Properties.Settings.Default.OptimierungGrid_GridStyle = kosimPersistUserTemp.OptimierungGrid.GridStyle;
			Evdania.Kosim.View.Properties.Settings.Default.OptimierungGrid_GridCellSize = kosimPersistUserTemp.OptimierungGrid.GridCellSize;
			Evdania.Kosim.View.Properties.Settings.Default.OptimierungGrid_GridSnapDrag = kosimPersistUserTemp.OptimierungGrid.GridSnapDrag;
			#endregion

			#region Kopieren der Konfigurationswerte
			//
			// kosimPersist Konfigurationsdaten kopieren
			//
            MainForm.App.GetCurrentPersistManager().kosimPersistUser = kosimPersistUserTemp;
            // From here on every GetCurrentPersistManager() call returns the edited objects. The
            // static defaults below and the later Write depend on this.
            MainForm.App.GetCurrentPersistManager().kosimPersistCommon = kosimPersistCommonTemp;

			//
			// KosimSystemScreen Programmeigenschaften setzen
			//
			KosimSystemScreen.labelKind = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.LabelsizeNewElements;
			// Size, position and direction for labels of newly created elements become static
			// defaults on KosimSystemScreen, so they apply to elements added from now on.
			KosimSystemScreen.labelOrient = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.LabelposNewElements;
			KosimSystemScreen.nodeOrient = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.DirectionNewElements;
			
			// The language is saved to ProduktSettings right away, whether or not a project is
			// open.
			KosimProject project = MainForm.App.GetCurrentKosimProject();
            ProduktSettings.Instance.Sprache = kosimPersistUserTemp.Option.LabelSprache;
            ProduktSettings.Instance.Save();
			// Views are updated only when a project is open. The stores are written further down
			// in either case.
			if(project.InProject){
                // Is_A102 chooses which of the two stored Bemessung sets is shown. For example, an
                // A102 project gets the values from the keys ending in A102.
                if (KosimProject.Is_A102)
                {
                    project.BemessungView.GridLineColor = Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridColorValueA102;
                    // Back colors go through TrySetBackColor so a color the view rejects falls
                    // back to white instead of aborting Apply.
                    TrySetBackColor(project.BemessungView, Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_BackColorValueA102);
                    project.BemessungView.GridStyle = Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridStyleA102;
                    project.BemessungView.GridCellSize = Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridCellSizeA102;
                    project.BemessungView.GridSnapDrag = Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridSnapDragA102;
                }
                else
                {
                    project.BemessungView.GridLineColor = Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridColorValue;
                    TrySetBackColor(project.BemessungView, Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_BackColorValue);
                    project.BemessungView.GridStyle = Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridStyle;
                    project.BemessungView.GridCellSize = Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridCellSize;
                    project.BemessungView.GridSnapDrag = Evdania.Kosim.View.Properties.Settings.Default.BemessungGrid_GridSnapDrag;
                }
				// The Nachweis view always uses its single set.
				project.NachweisView.GridLineColor = Evdania.Kosim.View.Properties.Settings.Default.NachweisGrid_GridColorValue;
				TrySetBackColor(project.NachweisView, Evdania.Kosim.View.Properties.Settings.Default.NachweisGrid_BackColorValue);
				project.NachweisView.GridStyle = Evdania.Kosim.View.Properties.Settings.Default.NachweisGrid_GridStyle;
                project.NachweisView.GridCellSize = Evdania.Kosim.View.Properties.Settings.Default.NachweisGrid_GridCellSize;
				project.NachweisView.GridSnapDrag = Evdania.Kosim.View.Properties.Settings.Default.NachweisGrid_GridSnapDrag;
                // Same choice as for Bemessung, this time for the FiktivesZentralbecken view.
                if (KosimProject.Is_A102)
                {
                    project.FiktivesZentralbeckenView.GridLineColor = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridColorValueA102;
                    TrySetBackColor(project.FiktivesZentralbeckenView, Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_BackColorValueA102);
                    project.FiktivesZentralbeckenView.GridStyle = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridStyleA102;
                    project.FiktivesZentralbeckenView.GridCellSize = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridCellSizeA102;
                    project.FiktivesZentralbeckenView.GridSnapDrag = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridSnapDragA102;
                }
                else
                {
                    project.FiktivesZentralbeckenView.GridLineColor = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridColorValue;
                    TrySetBackColor(project.FiktivesZentralbeckenView, Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_BackColorValue);
                    project.FiktivesZentralbeckenView.GridStyle = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridStyle;
                    project.FiktivesZentralbeckenView.GridCellSize = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridCellSize;
                    project.FiktivesZentralbeckenView.GridSnapDrag = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridSnapDrag;
                }
				// The Optimierung view always uses its single set.
				project.OptimierungView.GridLineColor = Evdania.Kosim.View.Properties.Settings.Default.OptimierungGrid_GridColorValue;
				TrySetBackColor(project.OptimierungView, Evdania.Kosim.View.Properties.Settings.Default.OptimierungGrid_BackColorValue);
				project.OptimierungView.GridStyle = Evdania.Kosim.View.Properties.Settings.Default.OptimierungGrid_GridStyle;
				project.OptimierungView.GridCellSize = Evdania.Kosim.View.Properties.Settings.Default.OptimierungGrid_GridCellSize;
				project.OptimierungView.GridSnapDrag = Evdania.Kosim.View.Properties.Settings.Default.OptimierungGrid_GridSnapDrag;
				 
				// After the grids, the palette is rebuilt and the property grid is toggled. The
				// report buttons are enabled with InProject, which is true inside this branch.
				MainForm.App.InitializePalette();
                MainForm.App.GetCurrentSyncManager().TogglePropertyGrid();
				MainForm.App.EnableToolBarReportButtons(project.InProject);
			}

            // The persist manager writes the objects it now holds, and the grid settings are
            // saved. Both happen even when no project is open.
            MainForm.App.GetCurrentPersistManager().Write();
			Evdania.Kosim.View.Properties.Settings.Default.Save();
			#endregion
		}

		/// <summary>
		/// If assigning the back color throws, the view is set to white instead. This is the case,
		/// for example, when a control does not accept a transparent background.
		/// </summary>
		private void TrySetBackColor(GoViewKosim gvk, Color color){
			try{
				gvk.BackColor = (Color)color;
			}
			catch{
				gvk.BackColor = Color.White;
			}
		}

		/// <summary>
		/// Maps the selected node to the section of kosimPersistUserTemp it stands for. A node
		/// matching none of them leaves the grid's object unchanged.
		/// </summary>
		private void tvOptions_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e){
			// Reads the tree's current selection rather than e.Node. Each node field is compared
			// by Equals, and nodes never created are null.
			TreeNode tn = tvOptions.SelectedNode;
			if(tn.Equals(tnNachweisGrid)){
				myGrid.SelectedObject = kosimPersistUserTemp.NachweisGrid;
				return;
			}
            else if (tn.Equals(tnBemessungGrid))
            {
                myGrid.SelectedObject = kosimPersistUserTemp.BemessungGrid;
                return;
            }
            else if (tn.Equals(tnBemessungGridA102))
            {
                myGrid.SelectedObject = kosimPersistUserTemp.BemessungGridA102;
                return;
            }
			else if(tn.Equals(tnFiktivesZentralbeckenGrid)){
				myGrid.SelectedObject = kosimPersistUserTemp.FiktivesZentralbeckenGrid;
				return;
			}
            else if (tn.Equals(tnFiktivesZentralbeckenGridA102))
            {
                myGrid.SelectedObject = kosimPersistUserTemp.FiktivesZentralbeckenGridA102;
                return;
            }
			else if(tn.Equals(tnOptimierungGrid)){
				myGrid.SelectedObject = kosimPersistUserTemp.OptimierungGrid;
				return;
			}
			else if(tn.Equals(tnAllgemein)){
				myGrid.SelectedObject = kosimPersistUserTemp.Option;
				return;
			}
			else if(tn.Equals(tnFirmendaten)){
				myGrid.SelectedObject = kosimPersistUserTemp.Firmendaten;
				return;
			}
			else if(tn.Equals(tnLaengsschnitt)){
				myGrid.SelectedObject = kosimPersistUserTemp.KLaengsschnittInfo;
				return;
			}
		}

		/// <summary>
		/// Runs on every activation and maps the grid's object back to its tree node. There is no
		/// branch for the two A102 sections, so when one of them is shown, the tree selection stays
		/// as it is.
		/// </summary>
		private void OptionsForm_Activated(object sender, System.EventArgs e){
			//
			// Die Kategorie auswaehlen, die urspruenglich in der ersten Nodeebene markiert wurde
			//
			if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.NachweisGrid)){
				// Setting SelectedNode raises AfterSelect, which assigns the same section to the
				// grid again.
				tvOptions.SelectedNode = tnNachweisGrid;
				return;
			}
			else if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.BemessungGrid)){
				tvOptions.SelectedNode = tnBemessungGrid;
				return;
			}
			else if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.FiktivesZentralbeckenGrid)){
				tvOptions.SelectedNode = tnFiktivesZentralbeckenGrid;
				return;
			}
			else if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.OptimierungGrid)){
				tvOptions.SelectedNode = tnOptimierungGrid;
				return;
			}
			else if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.Option)){
				tvOptions.SelectedNode = tnAllgemein;
				return;
			}
			else if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.Firmendaten)){
				tvOptions.SelectedNode = tnFirmendaten;
				return;
			}
			else if(myGrid.SelectedObject.Equals(kosimPersistUserTemp.KLaengsschnittInfo)){
				tvOptions.SelectedNode = tnLaengsschnitt;
				return;
			}
		}
	}
}

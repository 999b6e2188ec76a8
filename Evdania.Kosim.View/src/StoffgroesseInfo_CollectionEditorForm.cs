/*
 * Shows a list of StoffgroesseInfo entries as a tree (tv_Items) next to a property grid, keeping
 * each tree node in step with the bound Collection or with its parent's SubItems. Adding places
 * the new entry directly after the selected node on the same level, or at the end when nothing is
 * selected. When no type is picked, the entry is created through Stoffgroessen.Create on the
 * shared inventory manager. Removing deletes the selected entry's id through Stoffgroessen.Delete.
 * The help button, the tree and the grid all open the same help topic.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.CustomControls.Editors;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.Data.Inventory;
using System.Collections.Generic;

namespace Evdania.Kosim.View {
    /// <summary>
    /// Editor-Formular für die Stoffgrößen.
    /// </summary>
    public class StoffgroesseInfo_CollectionEditorForm : CustomCollectionEditorForm {

        private int idGebiet;
        private PersistWindowState windowState;

        public int IDGebiet {
            set { idGebiet = value; }
        }


        public StoffgroesseInfo_CollectionEditorForm() {
            this.InitializeComponent();
            // Window state is kept under the registry path below. Sizesable is false, so it is not
            // treated as resizable.
            this.windowState = new PersistWindowState();
            this.windowState.Parent = this;
            this.windowState.Sizesable = false;
            this.windowState.RegistryPath = @"Software\Evdania GmbH\KOSIM\Stoffgroessen"; ;

            this.Text = "Stoffgrößen";
            // With the up and down buttons hidden, order is only set by where an entry is
            // inserted.
            this.btn_Up.Visible = false;
            this.btn_Down.Visible = false;
        }

        /// <summary>
        /// Zeichnet die Titelzeile des Eigenschaftsfeldes neu,
        /// legt die Tag-Eigenschaften und die Objekteingenschaften der 
        /// Items in der Item-Liste fest.
        /// </summary>
        /// <param name="titem">Das zuzuweisende Item</param>
        /// <param name="reffObject">Die zugehörige Instanz</param>
        protected override void SetProperties(TItem titem, object reffObject) {
            // Only StoffgroesseInfo objects get their Bezeichnung as node text in black. Any other
            // object leaves the item unchanged.
            if (reffObject is StoffgroesseInfo) {
                StoffgroesseInfo stoff = (StoffgroesseInfo)reffObject;
                titem.Text = stoff.Bezeichnung;
                titem.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Erstellt einen neuen Eintrag und fügt diesen an die aktuelle bzw. letzte 
        /// Position in der Baumstruktur ein.
        /// </summary>
        /// <param name="sender">Löser</param>
        /// <param name="e">e.SelectedItem ist die zu erstellende Instanz.</param>
        protected override void btn_Add_ItemSelected(object sender, ItemSelectedEventArgs e) {

            // Redraw is suspended until EndUpdate at the end, which both branches reach.
            this.tv_Items.BeginUpdate();

            // A type chosen from the add button is created with CreateInstance. Without one, a new
            // StoffgroesseInfo is built from Stoffgroessen.Create.
            if (this.Collection != null && e.SelectedItem != null) {
                Type objectType = (Type)e.SelectedItem;

                object obj = CreateInstance(objectType);

                TItem objItem = CreateTItem(obj);

                TItem selectedItem = (TItem)tv_Items.SelectedNode;
                if (selectedItem != null) {
                    // Inserts right after the selection at the same index in list and tree.
                    // Example: selected Index 2 gives i = 3 in both.
                    int i = selectedItem.Index + 1;

                    IList iList;
                    TreeNodeCollection treeNodes;
                    // A child node's siblings live in the parent item's SubItems, and a root
                    // node's siblings in Collection.
                    if (selectedItem.Parent != null) {
                        iList = ((TItem)selectedItem.Parent).SubItems;
                        treeNodes = selectedItem.Parent.Nodes;
                    } else {
                        iList = this.Collection;
                        treeNodes = this.tv_Items.Nodes;
                    }

                    iList.Insert(i, obj);
                    treeNodes.Insert(i, objItem);
                } else {
                    this.Collection.Add(obj);
                    this.tv_Items.Nodes.Add(objItem);
                }
                // Raises ItemAdded, which StoffgroesseInfo_CollectionEditor subscribes to in
                // EditValue.
                OnItemAdded(obj);
                this.tv_Items.SelectedNode = objItem;
            } else {
                StoffgroesseInfo obj = new StoffgroesseInfo(Stoffgroessen.Create(ref KosimProject.inventoryManager));

                TItem objItem = CreateTItem(obj);

                TItem selectedItem = (TItem)tv_Items.SelectedNode;
                if (selectedItem != null) {
                    int i = selectedItem.Index + 1;

                    IList iList;
                    TreeNodeCollection treeNodes;
                    if (selectedItem.Parent != null) {
                        iList = ((TItem)selectedItem.Parent).SubItems;
                        treeNodes = selectedItem.Parent.Nodes;
                    } else {
                        iList = this.Collection;
                        treeNodes = this.tv_Items.Nodes;
                    }

                    // When no list is present, only the tree node is inserted.
                    if (iList != null) {
                        iList.Insert(i, obj);
                    }
                    treeNodes.Insert(i, objItem);
                } else {
                    if (this.Collection != null) {
                        this.Collection.Add(obj);
                    }
                    this.tv_Items.Nodes.Add(objItem);
                }
                OnItemAdded(obj);
                this.tv_Items.SelectedNode = objItem;
            }

            this.tv_Items.EndUpdate();
        }

        #region Vom Windows Form Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoffgroesseInfo_CollectionEditorForm));
            this.pan_Items.SuspendLayout();
            this.pan_MainPan.SuspendLayout();
            this.pan_ButtonsPan.SuspendLayout();
            this.pan_PropGridPan.SuspendLayout();
            this.SuspendLayout();
            // 
            // pg_PropGrid
            // 
            resources.ApplyResources(this.pg_PropGrid, "pg_PropGrid");
            this.pg_PropGrid.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.pg_PropGrid_HelpRequested);
            // 
            // btn_Add
            // 
            resources.ApplyResources(this.btn_Add, "btn_Add");
            // 
            // btn_Remove
            // 
            resources.ApplyResources(this.btn_Remove, "btn_Remove");
            // 
            // pan_Items
            // 
            resources.ApplyResources(this.pan_Items, "pan_Items");
            // 
            // pan_MainPan
            // 
            resources.ApplyResources(this.pan_MainPan, "pan_MainPan");
            // 
            // spl_Splitter
            // 
            resources.ApplyResources(this.spl_Splitter, "spl_Splitter");
            // 
            // pan_ButtonsPan
            // 
            resources.ApplyResources(this.pan_ButtonsPan, "pan_ButtonsPan");
            // 
            // tv_Items
            // 
            this.tv_Items.LineColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tv_Items, "tv_Items");
            this.tv_Items.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tv_Items_HelpRequested);
            // 
            // pan_PropGridPan
            // 
            resources.ApplyResources(this.pan_PropGridPan, "pan_PropGridPan");
            // 
            // btn_Help
            // 
            this.btn_Help.Click += new System.EventHandler(this.btn_Help_Click);
            // 
            // StoffgroesseInfo_CollectionEditorForm
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "StoffgroesseInfo_CollectionEditorForm";
            this.pan_Items.ResumeLayout(false);
            this.pan_MainPan.ResumeLayout(false);
            this.pan_ButtonsPan.ResumeLayout(false);
            this.pan_PropGridPan.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void btn_Remove_Click(object sender, ItemSelectedEventArgs e) {
            // Stays 0 when nothing is selected or the node's Value is not a StoffgroesseInfo.
            // Delete is still called with that 0.
            int idStoffgroesse = 0;
            TItem selectedItem = (TItem)tv_Items.SelectedNode;
            if (selectedItem != null) {
                StoffgroesseInfo item = selectedItem.Value as StoffgroesseInfo;
                if (item != null) {
                    // The id is read before the base removal runs, so it comes from the node
                    // selected at click time.
                    idStoffgroesse = item.IDStoffgroesse;
                }
            }
            base.btn_Remove_Click(sender, e);

            // The inventory manager is passed by ref, as in Create above.
            Evdania.Kosim.Data.Inventory.Stoffgroessen.Delete(ref KosimProject.inventoryManager, idStoffgroesse);
        }

        /// <summary>
        /// The button, tree and grid help handlers all show the topic dEd_ST.
        /// </summary>
        private void btn_Help_Click(object sender, EventArgs e) {
            KosimHelp.ShowTopic(KosimHelpID.dEd_ST);
        }

        private void tv_Items_HelpRequested(object sender, HelpEventArgs hlpevent) {
            KosimHelp.ShowTopic(KosimHelpID.dEd_ST);
        }

        private void pg_PropGrid_HelpRequested(object sender, HelpEventArgs hlpevent) {
            KosimHelp.ShowTopic(KosimHelpID.dEd_ST);
        }
    }
}

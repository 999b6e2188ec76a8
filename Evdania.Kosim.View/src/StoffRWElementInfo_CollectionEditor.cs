/*
 * Provides a property-grid editor and its dialog for a list of StoffRWElementInfo items that
 * belongs to a Befestigt, Unbefestigt or Natuerlich runoff parameter set. EditValue gets the
 * Windows Forms editor service and builds the form. It copies IDRWObjekt and a read-only flag from
 * the edited instance, hands over the list and shows the form modally. Change notification
 * completes only on OK. The form hides the add, remove and reorder buttons and leaves their
 * handlers empty, so existing items can be edited but not added, removed or moved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Evdania.Kosim.Misc.CustomControls.Editors;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Summary description for StoffRWElementInfo_CollectionEditorForm.
	/// </summary>
	public class StoffRWElementInfo_CollectionEditorForm : CustomCollectionEditorForm
	{
        /// <summary>
        /// Copied from the edited parameter set by the editor before the dialog opens.
        /// </summary>
        private int idRWObjekt;
        /// <summary>
        /// True when the edited parameter set is of kind vorbelegt; passed on to each item bound in
        /// SetProperties.
        /// </summary>
        private bool readOnly;
        private PersistWindowState windowState;

        public int IDRWObjekt
        {
            set { this.idRWObjekt = value; }
        }
        
        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; }
        }


		public StoffRWElementInfo_CollectionEditorForm()
		{
            this.btn_Add.Visible = false;
            this.btn_Remove.Visible = false;

			this.btn_Up.Visible = false;
			this.btn_Down.Visible = false;
            
            // Keeps the dialog's window placement under the given registry key; the size is not
            // persisted.
            this.windowState = new PersistWindowState();
            this.windowState.Parent = this;
            this.windowState.Sizesable = false;
            this.windowState.RegistryPath = @"Software\Evdania GmbH\KOSIM\VerschmutzungRW";
            this.Text = "Regenwasserverschmutzung";
		}

		/// <summary>
		/// Binds one item to the shared property grid and the form's read-only flag, and labels its
		/// tree node with Bezeichnung. Objects of any other type leave the node untouched. ReadOnly
		/// is copied at bind time, so changing the form's ReadOnly later does not reach items
		/// already bound.
		/// </summary>
		protected override void SetProperties(TItem titem, object reffObject)
		{
			if (reffObject is StoffRWElementInfo)
			{
				StoffRWElementInfo storwei = (StoffRWElementInfo)reffObject;
				storwei.CurrentPropertyGrid = this.pg_PropGrid;                
				storwei.ReadOnly = this.readOnly;

				titem.Text = storwei.Bezeichnung;
				titem.ForeColor = System.Drawing.Color.Black;

			}
		}

        /// <summary>
        /// Left empty so the add event does nothing on this form.
        /// </summary>
        protected override void btn_Add_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
        }

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoffRWElementInfo_CollectionEditorForm));
			this.pan_Items.SuspendLayout();
			this.pan_MainPan.SuspendLayout();
			this.pan_ButtonsPan.SuspendLayout();
			this.pan_PropGridPan.SuspendLayout();
			this.SuspendLayout();
			// 
			// pg_PropGrid
			// 
			resources.ApplyResources(this.pg_PropGrid, "pg_PropGrid");
			// 
			// btn_Add
			// 
			resources.ApplyResources(this.btn_Add, "btn_Add");
			// 
			// btn_Remove
			// 
			resources.ApplyResources(this.btn_Remove, "btn_Remove");
			// 
			// btn_Up
			// 
			resources.ApplyResources(this.btn_Up, "btn_Up");
			// 
			// btn_Down
			// 
			resources.ApplyResources(this.btn_Down, "btn_Down");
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
			// btn_OK
			// 
			resources.ApplyResources(this.btn_OK, "btn_OK");
			// 
			// btn_Cancel
			// 
			resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
			// 
			// tv_Items
			// 
			this.tv_Items.LineColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.tv_Items, "tv_Items");
			// 
			// pan_PropGridPan
			// 
			resources.ApplyResources(this.pan_PropGridPan, "pan_PropGridPan");
			// 
			// btn_Help
			// 
			resources.ApplyResources(this.btn_Help, "btn_Help");
			// 
			// StoffRWElementInfo_CollectionEditorForm
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "StoffRWElementInfo_CollectionEditorForm";
			this.pan_Items.ResumeLayout(false);
			this.pan_MainPan.ResumeLayout(false);
			this.pan_ButtonsPan.ResumeLayout(false);
			this.pan_PropGridPan.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Left empty so removing is a no-op on this form.
        /// </summary>
        protected override void btn_Remove_Click(object sender, ItemSelectedEventArgs e)
        {
        }


	}//End of SubClass StoffRWElementInfo_CollectionEditorForm

	/// <summary>
	/// StoffRWElementInfo_CollectionEditor EditorClass.
	/// </summary>
	public class StoffRWElementInfo_CollectionEditor : CustomCollectionEditor
	{
        protected StoffRWElementInfo_CollectionEditorForm CreateFormStoffRWElementInfo_CollectionEditor()
        {
            return new StoffRWElementInfo_CollectionEditorForm();
        }


        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // If the context, its instance or the provider is null, no dialog opens and the value
            // is returned as passed in.
            if (context != null && context.Instance != null && provider != null)
            {
                this._context = context;
                
                this.edSvc = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (this.edSvc != null)
                {

                    StoffRWElementInfo_CollectionEditorForm collectionForm = this.CreateFormStoffRWElementInfo_CollectionEditor();
                    collectionForm.ItemAdded += new CustomCollectionEditorForm.InstanceEventHandler(this.ItemAdded);
                    collectionForm.ItemRemoved += new CustomCollectionEditorForm.InstanceEventHandler(this.ItemRemoved);

                    // Only these three parameter-set types supply an ID and read-only state. For
                    // any other instance, IDRWObjekt stays 0 and ReadOnly stays false.
                    if (context.Instance is ParametersatzAbflussBefestigtInfo)
                    {
                        var parametersatz = (ParametersatzAbflussBefestigtInfo)context.Instance;
                        collectionForm.IDRWObjekt = parametersatz.IDRWObjekt;
                        collectionForm.ReadOnly = (parametersatz.Parametersatztyp == Data.Inventory.ParametertypKind.vorbelegt);
                    }
                    else if (context.Instance is ParametersatzAbflussUnbefestigtInfo)
                    {
                        var parametersatz = (ParametersatzAbflussUnbefestigtInfo)context.Instance;
                        collectionForm.IDRWObjekt = parametersatz.IDRWObjekt;
                        collectionForm.ReadOnly = (parametersatz.Parametersatztyp == Data.Inventory.ParametertypKind.vorbelegt);
                    }
                    else if (context.Instance is ParametersatzAbflussNatuerlichInfo)
                    {
                        var parametersatz = (ParametersatzAbflussNatuerlichInfo)context.Instance;
                        collectionForm.IDRWObjekt = parametersatz.IDRWObjekt;
                        collectionForm.ReadOnly = (parametersatz.Parametersatztyp == Data.Inventory.ParametertypKind.vorbelegt);
                    }

                    // A non-null value that does not implement IList throws here, before the
                    // dialog opens.
                    collectionForm.Collection = (IList)value;
                    // Changing is raised before the dialog, but Changed is raised only when the
                    // user confirms with OK. On Cancel, only the changing notification has been
                    // sent.
                    context.OnComponentChanging();
                    if (this.edSvc.ShowDialog(collectionForm) == DialogResult.OK)
                    {
                        OnCollectionChanged(context.Instance, value);
                        context.OnComponentChanged();
                    }

                }
            }

            // The same list reference is returned in every case, so edits made in the dialog live
            // in that list itself.
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null)
            {
                if (context.Instance != null)
                {
                    // With an instance present, the grid offers a modal editor button; otherwise the
                    // base style applies.
                    return UITypeEditorEditStyle.Modal;
                }
            }
            return base.GetEditStyle(context);
        }
    }//End of EditorClass StoffRWElementInfo_CollectionEditor



}

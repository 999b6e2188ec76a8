/*
 * Provides a modal property-grid editor for a collection. The editor opens a form derived from the
 * custom collection editor form, with the add, remove, up and down buttons hidden. EditValue takes
 * the collection from the property grid and copies IDRWObjekt and a read-only flag from whichever
 * of three parameter-set types owns the property. It then shows the form through the Windows Forms
 * editor service and reports a component change only when the dialog closes with OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using System.Windows.Forms.VisualStyles;
using Evdania.Kosim.Misc.CustomControls.Editors;

using Evdania.Kosim.Data.Inventory;

using Evdania.Kosim.Misc.CustomControls.HelperClasses;


namespace Evdania.Kosim.View
{
  public class AussengebietTeilflaecheInfo_CollectionEditorForm
    : CustomCollectionEditorForm
  {
    private int idRWObjekt;

    /// <summary>
    /// EditValue sets this to true only when the owning parameter set's Parametersatztyp is
    /// vorbelegt; otherwise it stays false.
    /// </summary>
    private bool readOnly = false;

    private PersistWindowState windowState;

    public int IDRWObjekt
    {
      set { this.idRWObjekt = value; }
    }


    public bool ReadOnly
    {
      set { this.readOnly = value; }
      get { return this.readOnly; }
    }


    public AussengebietTeilflaecheInfo_CollectionEditorForm()
    {
      // With all four buttons hidden, existing items can be viewed and edited but not added,
      // removed or reordered.
      this.btn_Up.Visible = false;
      this.btn_Down.Visible = false;

      base.btn_Add.Visible = false;
      base.btn_Remove.Visible = false;

      // The helper is bound to this form, with Sizesable turned off and a fixed registry path.
      this.windowState = new PersistWindowState();
      this.windowState.Parent = this;
      this.windowState.Sizesable = false;
      this.windowState.RegistryPath = @"Software\Evdania GmbH\KOSIM\Aussengebiet";
      this.Text = "";
    }

    /// <summary>
    /// Left empty, so no item properties are set from the reference object.
    /// </summary>
    protected override void SetProperties(TItem titem, Object reffObject)
    {

    }


    protected override void btn_Add_ItemSelected(object sender, ItemSelectedEventArgs e)
    {
      // button wird nicht angezeigt
    }


    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AussengebietTeilflaecheInfo_CollectionEditorForm));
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
      // AussengebietTeilflaecheInfo_CollectionEditorForm
      // 
      resources.ApplyResources(this, "$this");
      this.Name = "AussengebietTeilflaecheInfo_CollectionEditorForm";
      this.pan_Items.ResumeLayout(false);
      this.pan_MainPan.ResumeLayout(false);
      this.pan_ButtonsPan.ResumeLayout(false);
      this.pan_PropGridPan.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Empty, matching the hidden remove button, so a remove request changes nothing.
    /// </summary>
    protected override void btn_Remove_Click(object sender, ItemSelectedEventArgs e)
    {

    }
  }



  public class AussengebietTeilflaecheInfo_CollectionEditor : CustomCollectionEditor
  {
    protected AussengebietTeilflaecheInfo_CollectionEditorForm
              CreateFormAussengebietTeilflaecheInfo_CollectionEditor()
    {
      return new AussengebietTeilflaecheInfo_CollectionEditorForm();
    }


    /// <summary>
    /// Überschreibt die EditValue-Methode   
    /// </summary>
    /// <param name="context">Bezug zur ITypeDescriptorContext</param>
    /// <param name="provider">IServiceProvider</param>
    /// <param name="value">Gibt an, welchen Wert das zu bearbeitende Objekt hat</param>
    /// <returns>Gibt den bearbeiteten Wert zurück</returns>
    public override Object EditValue(ITypeDescriptorContext context,
                                     IServiceProvider provider,
                                     Object value)
    {
      // Without a context instance or a service provider, no dialog opens and the value comes back
      // unchanged.
      if((context != null) &&
         (context.Instance != null) &&
         (provider != null))
      {
        _context = context;

        edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
        // If the provider offers no editor service, the value is likewise returned unchanged.
        if(edSvc != null)
        {
          AussengebietTeilflaecheInfo_CollectionEditorForm frm = this.CreateFormAussengebietTeilflaecheInfo_CollectionEditor();

          frm.ItemAdded += new Evdania.Kosim.Misc.CustomControls.Editors.CustomCollectionEditorForm.InstanceEventHandler(ItemAdded);
          frm.ItemRemoved += new Evdania.Kosim.Misc.CustomControls.Editors.CustomCollectionEditorForm.InstanceEventHandler(ItemRemoved);
          
          // The three parameter-set types are handled the same way. For any other owner,
          // IDRWObjekt stays 0 and ReadOnly stays false.
          if(context.Instance is ParametersatzAbflussBefestigtInfo)
          {
            ParametersatzAbflussBefestigtInfo info = (ParametersatzAbflussBefestigtInfo)context.Instance;

            frm.IDRWObjekt = info.IDRWObjekt;
            frm.ReadOnly = info.Parametersatztyp == ParametertypKind.vorbelegt ? true : false;
          }
          else if(context.Instance is ParametersatzAbflussUnbefestigtInfo)
          {
            ParametersatzAbflussUnbefestigtInfo info = (ParametersatzAbflussUnbefestigtInfo)context.Instance;

            frm.IDRWObjekt = info.IDRWObjekt;
            frm.ReadOnly = info.Parametersatztyp == ParametertypKind.vorbelegt ? true : false;
          }
          else if(context.Instance is ParametersatzAbflussNatuerlichInfo)
          {
            ParametersatzAbflussNatuerlichInfo info = (ParametersatzAbflussNatuerlichInfo)context.Instance;

            frm.IDRWObjekt = info.IDRWObjekt;
            frm.ReadOnly = info.Parametersatztyp == ParametertypKind.vorbelegt ? true : false;
          }

          // The value must be a CollectionBase or null; any other type throws InvalidCastException
          // here.
          frm.Collection = (CollectionBase)value;
          // Changing is signalled before the dialog opens. On Cancel, OnComponentChanged is never
          // called.
          context.OnComponentChanging();
          if(edSvc.ShowDialog(frm) == DialogResult.OK)
          {
            OnCollectionChanged(context.Instance, value);

            context.OnComponentChanged();
           
          }
        }

      }
      // The same reference is returned because edits are made in place on the collection.
      return value;
    }




    /// <summary>
    /// Überschreibt die GetEditStyle-Methode
    /// Es ist nur eine Schaltfläche im UI-Editor zu sehen
    /// </summary>
    /// <param name="context">Bezug zur ITypeDescriptorContext</param>
    /// <returns></returns>
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // Any context with an instance gets a modal dialog; otherwise the base class decides the
      // style.
      if((context != null) &&
         (context.Instance != null))
      {
        return UITypeEditorEditStyle.Modal;
      }
      return base.GetEditStyle(context);
    }
  }
}

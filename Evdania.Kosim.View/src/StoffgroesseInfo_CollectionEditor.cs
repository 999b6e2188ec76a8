using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Evdania.Kosim.View {
    /// <summary>
    /// Collection-Editor für die Stoffgrößen.
    /// </summary>
    public class StoffgroesseInfo_CollectionEditor : Evdania.Kosim.Misc.CustomControls.Editors.CustomCollectionEditor {

        /// <summary>
        /// Erstellt eine Instanz des Formulars StoffgroesseInfo_CollectionEditorForm.
        /// </summary>
        /// <returns>Eine Instanz des Formulars StoffgroesseInfo_CollectionEditorForm.</returns>
        protected StoffgroesseInfo_CollectionEditorForm CreateFormStoffgroesseInfo_CollectionEditor() {
            return new StoffgroesseInfo_CollectionEditorForm();
        }

        /// <summary>
        /// Weist die Liste (value) dem Eigenschaftsfenster zu.
        /// </summary>
        /// <param name="context">Stellt Basisfunktionen zur Verfügung</param>
        /// <param name="provider">Das Component, das die Umgebung hält</param>
        /// <param name="value">Zu editierendes Objekt</param>
        /// <returns>Die bearbeitete Liste</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            // Without a context, an instance or a provider, the dialog is not shown and the value
            // is returned as given.
            if (context != null && context.Instance != null && provider != null) {
                this._context = context;

                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null) {
                    StoffgroesseInfo_CollectionEditorForm formEditor = CreateFormStoffgroesseInfo_CollectionEditor();

                    formEditor.ItemAdded += new Evdania.Kosim.Misc.CustomControls.Editors.CustomCollectionEditorForm.InstanceEventHandler(OnItemAdded);
                    formEditor.ItemRemoved += new Evdania.Kosim.Misc.CustomControls.Editors.CustomCollectionEditorForm.InstanceEventHandler(OnItemRemoved);
                    formEditor.Collection = (IList)value;

                    // The cast runs before the dialog opens, so an instance of another type fails
                    // before anything is shown.
                    StoffgroessenInfo instance = ((StoffgroessenInfo)context.Instance);
                    // Changing is signalled before the dialog. Changed and SetData follow only on
                    // OK, so a cancelled dialog sends no change notice.
                    context.OnComponentChanging();
                    if (edSvc.ShowDialog(formEditor) == DialogResult.OK) {
                        OnCollectionChanged(context.Instance, value);
                        context.OnComponentChanged();

                        instance.SetData();
                    }
                }
            }
            return value;
        }
    }
} // namespace 

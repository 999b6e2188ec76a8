using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Evdania.Kosim.Misc.CustomControls.Editors
{
	/// <summary>
	/// Base of the property-grid editors that open a <see cref="CustomCollectionEditorForm"/> on a collection
	/// property. A subclass's EditValue keeps the context and the editor service in _context and edSvc, wires the
	/// form's ItemAdded/ItemRemoved to ItemAdded/ItemRemoved (or OnItemAdded/OnItemRemoved) and calls
	/// OnCollectionChanged once the dialog ends with OK.
	/// </summary>
	public class CustomCollectionEditor : UITypeEditor
	{
		protected ITypeDescriptorContext _context;
		protected IWindowsFormsEditorService edSvc;

		/// <summary>The grid shows a "..." button that opens the dialog.</summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// The collection of instance was edited and confirmed: the grids showing instance read its properties again.
		/// </summary>
		protected virtual void OnCollectionChanged(object instance, object value)
		{
			if (instance != null)
				TypeDescriptor.Refresh(instance);
		}

		/// <summary>Handler for the form's ItemAdded event.</summary>
		protected void ItemAdded(object sender, object instance)
		{
			OnItemAdded(sender, instance);
		}

		/// <summary>Handler for the form's ItemRemoved event.</summary>
		protected void ItemRemoved(object sender, object instance)
		{
			OnItemRemoved(sender, instance);
		}

		/// <summary>An element was added in the dialog; nothing to do unless a subclass needs it.</summary>
		protected virtual void OnItemAdded(object sender, object instance)
		{
		}

		/// <summary>An element was removed in the dialog; nothing to do unless a subclass needs it.</summary>
		protected virtual void OnItemRemoved(object sender, object instance)
		{
		}
	}
}

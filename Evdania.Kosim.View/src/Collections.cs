/*
 * Makes lists of info objects editable in a PropertyGrid. InfoCollection<T> reports one property
 * per list element, each built by the subclass's CreateDescriptor, so the grid expands the list
 * entry by entry; the five concrete collections only choose the descriptor type.
 * InfoCollectionEditor opens the custom list editor as a modal dialog and routes its Add button
 * through CreateItem, so a new element is created in the project inventory first. The field
 * _context is set in EditValue and read later when the dialog creates or removes an element.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Evdania.Kosim.Misc.CustomControls.Editors;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Liste von Info-Objekten für das PropertyGrid: jedes Element erscheint als eigene Eigenschaft (#0, #1 …),
	/// beschrieben vom PropertyDescriptor der Liste.
	/// </summary>
	public abstract class InfoCollection<T> : CollectionBase, ICustomTypeDescriptor
	{
		public void Add(T item) { List.Add(item); }
		public void Remove(T item) { List.Remove(item); }
		/// <summary>
		/// The typed indexer has no setter.
		/// </summary>
		public T this[int index] { get { return (T)List[index]; } }

		protected abstract PropertyDescriptor CreateDescriptor(int index);

		public PropertyDescriptorCollection GetProperties()
		{
			// The descriptors are built anew on every call, so their number follows the current
			// list count; an empty list gives an empty collection.
			PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);
			for (int i = 0; i < List.Count; i++) pds.Add(CreateDescriptor(i));
			return pds;
		}

		/// <summary>
		/// The attribute filter is ignored, so every element is listed whatever attributes the grid
		/// asks for.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return GetProperties(); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		/// <summary>
		/// Every descriptor is owned by the collection itself, which is also the list each
		/// descriptor was given.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
	}

	public class FlaecheNodeInfo_Collection : InfoCollection<FlaecheNodeInfo>
	{
		protected override PropertyDescriptor CreateDescriptor(int index) { return new FlaecheNodeInfo_CollectionPropertyDescriptor(this, index); }
	}

	public class StoffTWElementInfo_Collection : InfoCollection<StoffTWElementInfo>
	{
		protected override PropertyDescriptor CreateDescriptor(int index) { return new StoffTWElementInfo_CollectionPropertyDescriptor(this, index); }
	}

	public class StoffRWElementInfo_Collection : InfoCollection<StoffRWElementInfo>
	{
		protected override PropertyDescriptor CreateDescriptor(int index) { return new StoffRWElementInfo_CollectionPropertyDescriptor(this, index); }
	}

	public class ZeitreiheElementInfo_Collection : InfoCollection<ZeitreiheElementInfo>
	{
		protected override PropertyDescriptor CreateDescriptor(int index) { return new ZeitreiheElementInfo_CollectionPropertyDescriptor(this, index); }
	}

	public class StoffgroesseInfo_Collection : InfoCollection<StoffgroesseInfo>
	{
		protected override PropertyDescriptor CreateDescriptor(int index) { return new StoffgroesseInfo_CollectionPropertyDescriptor(this, index); }
	}

	/// <summary>
	/// Bearbeitet eine Liste im Listeneditor (CustomCollectionEditorForm). Hinzufügen legt das Element über CreateItem
	/// im Projekt an, Entfernen löscht es über OnItemRemoved (beide im abgeleiteten Editor).
	/// </summary>
	public class InfoCollectionEditor : CustomCollectionEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a context instance, a provider or an editor service, no dialog opens and the
			// value is returned as it came in.
			if (context != null && context.Instance != null && provider != null)
			{
				// Kept so that the form's CreateInstance and the subclasses' OnItemRemoved can
				// read the edited object.
				this._context = context;
				this.edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (this.edSvc != null)
				{
					using (CustomCollectionEditorForm form = new InfoCollectionEditorForm(this))
					{
						form.ItemAdded += new CustomCollectionEditorForm.InstanceEventHandler(this.ItemAdded);
						form.ItemRemoved += new CustomCollectionEditorForm.InstanceEventHandler(this.ItemRemoved);
						form.Collection = (IList)value;
						// OnComponentChanging is raised before the dialog opens.
						// OnCollectionChanged and OnComponentChanged follow only when the dialog
						// ends with OK.
						context.OnComponentChanging();
						if (this.edSvc.ShowDialog(form) == DialogResult.OK)
						{
							OnCollectionChanged(context.Instance, value);
							context.OnComponentChanged();
						}
					}
				}
			}
			// The same list object is returned in every case.
			return value;
		}

		/// <summary>Legt ein Element des Objekts instance im Projekt an und gibt seine Info zurück; null: keines.</summary>
		protected virtual object CreateItem(object instance)
		{
			return null;
		}

		/// <summary>Der Listeneditor, dessen Hinzufügen das Element über den Editor anlegt.</summary>
		private class InfoCollectionEditorForm : CustomCollectionEditorForm
		{
			private readonly InfoCollectionEditor editor;

			public InfoCollectionEditorForm(InfoCollectionEditor editor) { this.editor = editor; }

			// Der Knopf nennt keinen Typ: das Element kommt vom Editor.
			protected override void btn_Add_ItemSelected(object sender, ItemSelectedEventArgs e)
			{
				// The type passed on is BaseInfo whatever was chosen; CreateInstance below ignores
				// it anyway.
				base.btn_Add_ItemSelected(sender, new ItemSelectedEventArgs(typeof(BaseInfo)));
			}

			/// <summary>
			/// Creation is handed to the editor together with the object whose list is being
			/// edited.
			/// </summary>
			protected override object CreateInstance(Type type) { return editor.CreateItem(editor._context.Instance); }
		}
	}

	/// <summary>Flächen eines Gebiets oder Außengebiets: angelegt und gelöscht wie aus dem Editor des Gebiets.</summary>
	public class FlaecheNodeInfo_CollectionEditor : InfoCollectionEditor
	{
		protected override object CreateItem(object instance)
		{
			// The edited object's ID is used as the area ID, and an AussengebietNodeInfo selects
			// the generator for external areas.
			int idGebiet = ((BaseInfo)instance).GetID();
			bool bAussengebiet = instance is AussengebietNodeInfo;
			int id = bAussengebiet ? Aussengebiet.GeneriereAussengebietsdaten(ref KosimProject.inventoryManager, idGebiet, true)
				: Gebiet.GeneriereGebietsdaten(ref KosimProject.inventoryManager, idGebiet, true);
			// An ID of 0 from the generator gives null instead of an info object.
			return id == 0 ? null : new FlaecheNodeInfo(id, idGebiet, bAussengebiet);
		}

		protected override void OnItemRemoved(object sender, object instance)
		{
			// The removed element's IDFlaeche selects the inventory data to delete.
			KosimSystem.Delete(ref KosimProject.inventoryManager, ((FlaecheNodeInfo)instance).IDFlaeche);
		}
	}

	/// <summary>
	/// Trockenwetterverschmutzung je Stoffgröße: Hinzufügen legt das Element der ersten Stoffgröße ohne Element an,
	/// Entfernen löscht es, beides wie Stoffgroessen.Create/Delete für jedes Trockenwetterobjekt.
	/// </summary>
	public class StoffTWElementInfo_CollectionEditor : InfoCollectionEditor
	{
		protected override object CreateItem(object instance)
		{
			int idTW = ((BaseInfo)instance).GetID();
			// If there is no StoffTW row yet, the first Stoffgroesse creates it; otherwise the
			// first Stoffgroesse that lacks an element gets one. For example, with Stoffgroessen 1
			// and 2 and an element only for 1, Add creates the element for 2.
			KosimInventory.StoffTWRow stTW = StoffTW.GetByTWID(ref KosimProject.inventoryManager, idTW);
			foreach (KosimInventory.StoffgroessenRow stoff in KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen)
			{
				if (stTW == null)
					return new StoffTWElementInfo(stoff.id, StoffTW.Create(ref KosimProject.inventoryManager, idTW, stoff.id), false);
				if (StoffTWElement.Get(ref KosimProject.inventoryManager, stTW.id, stoff.id) == null)
				{
					// 600: die Standardkonzentration, mit der StoffTW.Create ein Element anlegt
					StoffTWElement.Create(ref KosimProject.inventoryManager, stTW.id, stoff.id, 600.0);
					return new StoffTWElementInfo(stoff.id, stTW.id, false);
				}
			}
			// Reached when every Stoffgroesse already has an element, or when there are no
			// Stoffgroessen.
			return null;
		}

		protected override void OnItemRemoved(object sender, object instance)
		{
			// The dry-weather object's ID comes from the edited instance, and the Stoffgroesse
			// comes from the removed element.
			StoffTW.Delete(ref KosimProject.inventoryManager, ((BaseInfo)_context.Instance).GetID(), ((StoffTWElementInfo)instance).IDStoffgroesse);
		}
	}

	/// <summary>
	/// Overrides nothing, so its CreateItem returns null.
	/// </summary>
	public class ZeitreiheElementCollectionEditor : InfoCollectionEditor { }
}

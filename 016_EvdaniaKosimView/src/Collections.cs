using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Evdania.Kosim.Misc.CustomControls.Editors;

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
		public T this[int index] { get { return (T)List[index]; } }

		protected abstract PropertyDescriptor CreateDescriptor(int index);

		public PropertyDescriptorCollection GetProperties()
		{
			PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);
			for (int i = 0; i < List.Count; i++) pds.Add(CreateDescriptor(i));
			return pds;
		}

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

	/// <summary>Bearbeitet eine Liste im Listeneditor (CustomCollectionEditorForm).</summary>
	public class InfoCollectionEditor : CustomCollectionEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				this._context = context;
				this.edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (this.edSvc != null)
				{
					using (CustomCollectionEditorForm form = new CustomCollectionEditorForm())
					{
						form.ItemAdded += new CustomCollectionEditorForm.InstanceEventHandler(this.ItemAdded);
						form.ItemRemoved += new CustomCollectionEditorForm.InstanceEventHandler(this.ItemRemoved);
						form.Collection = (IList)value;
						context.OnComponentChanging();
						if (this.edSvc.ShowDialog(form) == DialogResult.OK)
						{
							OnCollectionChanged(context.Instance, value);
							context.OnComponentChanged();
						}
					}
				}
			}
			return value;
		}
	}

	public class FlaecheNodeInfo_CollectionEditor : InfoCollectionEditor { }
	public class StoffTWElementInfo_CollectionEditor : InfoCollectionEditor { }
	public class ZeitreiheElementCollectionEditor : InfoCollectionEditor { }
}

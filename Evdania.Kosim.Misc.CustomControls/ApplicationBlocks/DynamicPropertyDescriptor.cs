using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Evdania.Kosim.Misc.CustomControls.ApplicationBlocks
{
	/// <summary>
	/// A property of a <see cref="DynamicTypeDescriptor"/> as the grid shows it: the attributes of the property with
	/// the commanded visibility, lock and the localised texts put in; values are read and written through the property.
	/// </summary>
	internal class DynamicPropertyDescriptor : PropertyDescriptor
	{
		private readonly PropertyDescriptor property;
		private readonly bool readOnly;

		public DynamicPropertyDescriptor(PropertyDescriptor property, List<Attribute> changed, bool readOnly)
			: base(property.Name, Merge(property.Attributes, changed))
		{
			this.property = property;
			this.readOnly = readOnly;
		}

		/// <summary>The property's own attributes, each of a type in changed replaced by the one in changed.</summary>
		private static Attribute[] Merge(AttributeCollection own, List<Attribute> changed)
		{
			List<Attribute> merged = new List<Attribute>();
			foreach (Attribute attribute in own)
			{
				if (!changed.Exists(c => c.TypeId.Equals(attribute.TypeId)))
					merged.Add(attribute);
			}
			merged.AddRange(changed);
			return merged.ToArray();
		}

		public override Type ComponentType
		{
			get { return property.ComponentType; }
		}

		public override Type PropertyType
		{
			get { return property.PropertyType; }
		}

		public override bool IsReadOnly
		{
			get { return readOnly; }
		}

		public override object GetValue(object component)
		{
			return property.GetValue(component);
		}

		public override void SetValue(object component, object value)
		{
			property.SetValue(component, value);
			OnValueChanged(component, EventArgs.Empty);
		}

		public override bool CanResetValue(object component)
		{
			return !readOnly && property.CanResetValue(component);
		}

		public override void ResetValue(object component)
		{
			property.ResetValue(component);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return property.ShouldSerializeValue(component);
		}
	}
}

/*
 * Two ExpandableObjectConverter bases that reorder the properties an object shows when it is
 * expanded in a PropertyGrid. BaseSorter sorts by the name array SortOrder, which a subclass sets,
 * and returns the collection unchanged while that array is null. PropertySorter asks its subclass
 * to fill a name-to-number map on each call and sorts by that map.
 */
namespace Evdania.Kosim.View
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// Ordnet die Eigenschaften eines Info-Objekts im PropertyGrid nach SortOrder; nicht genannte folgen in ihrer Reihenfolge.
	/// </summary>
	public class BaseSorter : ExpandableObjectConverter
	{
		/// <summary>
		/// Set by a subclass. While it stays null, GetProperties returns the properties in the
		/// order TypeDescriptor gives them.
		/// </summary>
		protected string[] SortOrder;

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			return SortOrder == null ? pdc : pdc.Sort(SortOrder);
		}
	}

	/// <summary>
	/// Ordnet die Eigenschaften nach den Nummern, die GetPropertyOrder vergibt; nicht genannte folgen alphabetisch.
	/// </summary>
	public abstract class PropertySorter : ExpandableObjectConverter
	{
		protected abstract void GetPropertyOrder(IDictionary<string, int> propertyOrder);

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			Dictionary<string, int> order = new Dictionary<string, int>();
			// A fresh map is filled on every call, so a subclass can hand out different numbers
			// each time.
			GetPropertyOrder(order);
			List<PropertyDescriptor> list = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor pd in pdc) list.Add(pd);
			list.Sort((a, b) =>
			{
				int ia, ib;
				// A property is looked up by Name first and then by DisplayName, so the map may
				// use either one; ia holds the number from whichever lookup matched.
				bool ha = order.TryGetValue(a.Name, out ia) || order.TryGetValue(a.DisplayName, out ia);
				bool hb = order.TryGetValue(b.Name, out ib) || order.TryGetValue(b.DisplayName, out ib);
				if (ha && hb) return ia.CompareTo(ib);
				// Numbered properties come before unnumbered ones. For example, the map {"B":1}
				// with properties A and B gives the order B, A.
				if (ha != hb) return ha ? -1 : 1;
				return string.Compare(a.DisplayName, b.DisplayName, StringComparison.Ordinal);
			});
			// Passing true makes the returned collection read-only.
			return new PropertyDescriptorCollection(list.ToArray(), true);
		}
	}
}

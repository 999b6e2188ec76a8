using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Xml.Serialization;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.Misc.CustomControls.ApplicationBlocks
{
	/// <summary>
	/// Base of the objects shown in a property grid. The grid sees the public properties of the subclass, with
	/// <list type="bullet">
	/// <item>a property hidden while its <see cref="PropertyCommand"/> is not Visible or the
	/// <see cref="CategoryCommand"/> of its category is not Visible, and locked while its command is ReadOnly;
	/// [Browsable(false)] and a missing setter still hide and lock;</item>
	/// <item>display name, category and description taken from the resource
	/// "&lt;namespace of the subclass&gt;.BaseInfoResX.&lt;class name&gt;" in the subclass's assembly, keys
	/// "P", "PCategory" and "PDescription" for a property P; without a resource or key the property's own
	/// name and attributes stay.</item>
	/// </list>
	/// The state is read each time the properties are asked for, so a command changed later shows after the grid's
	/// Refresh.
	/// </summary>
	[Serializable]
	public class DynamicTypeDescriptor : ICustomTypeDescriptor
	{
		private const string ResourceFolder = "BaseInfoResX";

		private static readonly Dictionary<Type, ResourceManager> resources = new Dictionary<Type, ResourceManager>();

		private readonly PropertyCommandCollection propertyCommands = new PropertyCommandCollection();
		private readonly CategoryCommandCollection categoryCommands = new CategoryCommandCollection();

		/// <summary>Per-property show/read-only commands.</summary>
		[Browsable(false), XmlIgnore]
		public PropertyCommandCollection PropertyCommands
		{
			get { return propertyCommands; }
		}

		/// <summary>Per-category show commands.</summary>
		[Browsable(false), XmlIgnore]
		public CategoryCommandCollection CategoryCommands
		{
			get { return categoryCommands; }
		}

		/// <summary>All properties, hidden ones included (marked not browsable).</summary>
		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		/// <summary>The properties that match every attribute given (the grid asks for BrowsableAttribute.Yes).</summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			ResourceManager texts = GetResources(GetType());
			List<PropertyDescriptor> result = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this, true))
			{
				PropertyDescriptor shown = Describe(property, texts);
				if (Matches(shown, attributes))
					result.Add(shown);
			}
			return new PropertyDescriptorCollection(result.ToArray());
		}

		private PropertyDescriptor Describe(PropertyDescriptor property, ResourceManager texts)
		{
			List<Attribute> changed = new List<Attribute>();
			string displayName = Text(texts, property.Name);
			if (displayName != null)
				changed.Add(new DisplayNameAttribute(displayName));
			string category = Text(texts, property.Name + "Category");
			if (category != null)
				changed.Add(new CategoryAttribute(category));
			else
				category = property.Category;
			string description = Text(texts, property.Name + "Description");
			if (description != null)
				changed.Add(new DescriptionAttribute(description));

			PropertyCommand command = propertyCommands[property.Name];
			CategoryCommand categoryCommand = categoryCommands.Find(category);
			bool visible = property.IsBrowsable
				&& (command == null || command.Visible)
				&& (categoryCommand == null || categoryCommand.Visible);
			bool readOnly = property.IsReadOnly || (command != null && command.ReadOnly);
			changed.Add(visible ? BrowsableAttribute.Yes : BrowsableAttribute.No);
			changed.Add(readOnly ? ReadOnlyAttribute.Yes : ReadOnlyAttribute.No);
			return new DynamicPropertyDescriptor(property, changed, readOnly);
		}

		/// <summary>Same rule as TypeDescriptor's filter: an attribute the property lacks matches only its default.</summary>
		private static bool Matches(PropertyDescriptor property, Attribute[] attributes)
		{
			if (attributes == null)
				return true;
			foreach (Attribute wanted in attributes)
			{
				if (wanted == null)
					continue;
				Attribute own = property.Attributes[wanted.GetType()];
				if (own == null ? !wanted.IsDefaultAttribute() : !wanted.Match(own))
					return false;
			}
			return true;
		}

		private static string Text(ResourceManager texts, string key)
		{
			if (texts == null)
				return null;
			string text = texts.GetString(key);
			return string.IsNullOrEmpty(text) ? null : text;
		}

		/// <summary>The BaseInfoResX resource of that class, or null if its assembly holds none.</summary>
		private static ResourceManager GetResources(Type type)
		{
			lock (resources)
			{
				ResourceManager texts;
				if (!resources.TryGetValue(type, out texts))
				{
					string baseName = type.Namespace + "." + ResourceFolder + "." + type.Name;
					if (Array.IndexOf(type.Assembly.GetManifestResourceNames(), baseName + ".resources") >= 0)
						texts = new ResourceManager(baseName, type.Assembly);
					resources[type] = texts;
				}
				return texts;
			}
		}

		#region ICustomTypeDescriptor: everything but the properties as TypeDescriptor gives it for the class

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		#endregion
	}
}

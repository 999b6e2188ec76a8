/*
 * Edits one Stoffgroessen row from the inventory in a property grid and supplies helpers for
 * showing a collection of such objects. StoffgroesseInfo loads name and description by ID in
 * GetData and keeps edits in its own fields. An isModified flag records changes, and the values go
 * back to the row only when SetData is called. StoffgroesseInfo_Converter accepts
 * InstanceDescriptor as a target and shows a resource text for StoffRWElementInfo_Collection
 * values. StoffgroesseInfo_CollectionPropertyDescriptor exposes each element of a
 * StoffgroesseInfo_Collection as a property called "#" plus its index, labelled with the element's
 * Bezeichnung.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Tools;
using Evdania.Kosim.View.Properties;
using Evdania.Kosim.Misc.CustomControls;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.View
{
	[TypeConverter(typeof(StoffgroesseSort))]
	public class StoffgroesseInfo : BaseInfo
	{
		protected KosimInventory.StoffgroessenRow row;
		protected int idStoffgroesse;
		/// <summary>
		/// Set by either setter and checked by SetData; nothing in this class resets it.
		/// </summary>
		protected bool isModified;

		#region Konstruktoren

		/// <summary>
		/// Without an ID, idStoffgroesse stays 0 and GetData looks up ID 0.
		/// </summary>
		public StoffgroesseInfo()
		{
			GetData();
		}

		public StoffgroesseInfo(int id)
		{
			idStoffgroesse = id;
			GetData();
		}
		#endregion

		#region Attribute

		/// <summary>
		/// Schlüssel
		/// </summary>
		[Browsable(false)]
		public int IDStoffgroesse
		{
			get { return idStoffgroesse; }
		}
		#endregion

		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// Bezeichnung der Größe (Anzeige im PropertyGrid)
		/// </summary>
		public string Bezeichnung
		{
			get { return bezeichnung; }
			set
			{
				// The five standard names come from the resources. Renaming away from one of them
				// needs a Yes in the warning dialog, while renaming between standard names, or
				// from any other name, is applied directly.
				List<string> stdGrs = new List<string>();
				stdGrs.AddRange(new[] { Resources.SgAFS63, Resources.SgBSB, Resources.SgCSB, Resources.SgKN, Resources.SgP });
				// Example: if the current name is the SgBSB text and the new one is not standard,
				// answering No leaves both bezeichnung and isModified unchanged.
				if (stdGrs.Contains(bezeichnung) & !stdGrs.Contains(value))
				{
					if (MessageBox.Show(Resources.WarnungAendernStdNameSG + Environment.NewLine + Resources.FrageWirklichUmbennen, Resources.Frage,
															MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						bezeichnung = value;
						isModified = true;
					}
				}
				else
				{
					bezeichnung = value;
					isModified = true;
				}
			}
		}
		private string bezeichnung;

		/// <summary>
		/// Beschreibung der Größe
		/// </summary>
		public string Beschreibung
		{
			get { return beschreibung; }
			set
			{
				beschreibung = value;
				isModified = true;
			}
		}
		private string beschreibung;

		#region DataHandling

		/// <summary>
		/// Get Data from the referenced Datasets in the Kosim Database
		/// </summary>
		public override void GetData()
		{
			this.row = Stoffgroessen.Get(ref KosimProject.inventoryManager, idStoffgroesse);
			if (row != null)
			{
				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
			}
		}

		/// <summary>
		/// Set the changed data back to the Kosim Database
		/// </summary>
		public override void SetData()
		{
			// Writes both fields back only after a change and then marks the project modified.
			// This needs the row found in GetData.
			if (isModified)
			{
				this.row.Bezeichnung = bezeichnung;
				this.row.Beschreibung = beschreibung;
				SetKosimProjectModified();
			}
		}
		#endregion
	}

	class StoffgroesseInfo_Converter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			// Adds InstanceDescriptor as a target on top of what ExpandableObjectConverter allows.
			if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return true;

			return base.CanConvertTo(context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context,
			System.Globalization.CultureInfo info, object value, Type destType)
		{

			// Only a StoffRWElementInfo_Collection converted to string gets the fixed
			// PropertyAuflistung text; every other case goes to the base converter.
			if (destType == typeof(string) && value is StoffRWElementInfo_Collection)
			{
				return Resources.PropertyAuflistung;
			}
			return base.ConvertTo(context, info, value, destType);
		}
	}

	public class StoffgroesseInfo_CollectionPropertyDescriptor : PropertyDescriptor
	{
		private StoffgroesseInfo_Collection collection;
		private int index = -1;

		/// <summary>
		/// The base name is "#" plus the index, so index 3 gives "#3", which Name repeats.
		/// </summary>
		public StoffgroesseInfo_CollectionPropertyDescriptor(StoffgroesseInfo_Collection coll, int idx): base("#" + idx.ToString(), null)
		{
			collection = coll;
			index = idx;
		}

		public override AttributeCollection Attributes
		{
			get
			{
				return new AttributeCollection(null);
			}
		}

		public override bool CanResetValue(object component)
		{
			return true;
		}

		public override Type ComponentType
		{
			get { return collection.GetType(); }
		}

		public override string DisplayName
		{
			get
			{
				// Each accessor indexes into the collection at the time it is read, so the index
				// must still be valid then.
				return collection[index].Bezeichnung;
			}
		}

		public override string Description
		{
			get
			{
				// The description is built from the element's Bezeichnung alone.
				StoffgroesseInfo element = collection[index];
				StringBuilder sb = new StringBuilder();
				sb.Append(element.Bezeichnung);
				return sb.ToString();
			}
		}

		public override object GetValue(object component)
		{
			return collection[index];
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override string Name
		{
			get { return "#" + index.ToString(); }
		}

		public override Type PropertyType
		{
			// Reports the runtime type of the element currently at the index.
			get { return collection[index].GetType(); }
		}

		public override void ResetValue(object component)
		{
		}

		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}

		/// <summary>
		/// Both SetValue and ResetValue leave the collection unchanged.
		/// </summary>
		public override void SetValue(object component, object value)
		{
		}
	}
}

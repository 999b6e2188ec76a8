using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace Evdania.Kosim.View
{
	/// INFO About a ZeitreiheElement..
	public class ZeitreiheElementInfo : BaseInfo
	{
		// Inventory
		protected Evdania.Kosim.Data.Inventory.KosimInventory.ZeitreiheElementRow	row;

		#region define Properties´s variables
		protected int idZeitreihe;
		protected int idElement;

		private string element = "";
		#endregion

		public ZeitreiheElementInfo()
		{
			// This constructor loads with idZeitreihe at 0; the converter builds new items with
			// it.
			GetData();
		}

		///  The current Zeitreihe_Element
		public ZeitreiheElementInfo(int idZeitreihe, int idElement)
		{
			this.idZeitreihe = idZeitreihe;
			this.idElement = idElement;
			GetData();
		}

		public override string ToString()
		{
			return "";
		}

		#region Property´s ID and type
		[Browsable(false)]
		public int IDZeitreihe
		{
			get { return idZeitreihe; }
		}

		[Browsable(false)]
		public int IDElement
		{
			get { return idElement; }
		}

		[Browsable(false)]
		public string Element
		{
			get { return element; }
		}
		#endregion

		#region Inventory
		///<inheritdoc />
		///<summary>Die Daten...</summary>
		public override void GetData()
		{
			// The row is looked up by time-series ID alone; idElement plays no part in the lookup.
			row = Data.Inventory.ZeitreiheElement.Get( ref KosimProject.inventoryManager, idZeitreihe  );
			// The element is named after the object it links (its IDObjekt, passed in as idElement).
			if ( row != null )
				element = Data.Inventory.KosimSystem.GetBezeichnung( ref KosimProject.inventoryManager, idElement );
		}

		///<inheritdoc />
		///<summary>Die Daten...</summary>
		public override void SetData()
		{
		}

		#endregion

	}


	// üüüüüüüüüüüüüüüüüüüüüüüüü  Zeitreihe_ElementInfo_Converter  üüüüüüüüüüüüüüüüüüüüüüüüü 
	// 			ZeitreiheElementInfo_Converter
	// üüüüüüüüüüüüüüüüüüüüüüüüü    		üüüüüüüüüüüüüüüüüüüüüüüüü
	/// <summary>
	/// Converts a <see cref="ZeitreiheElementInfo"/> object to string representation for use in a property grid
	/// </summary>
	/// <remarks> 
	/// It is also needed for hosting a collection editor.
	/// </remarks>
	internal class ZeitreiheElementInfo_Converter : ExpandableObjectConverter
	{		
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destType )
		{
			// We can convert to an InstanceDescriptor...
			if (destType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destType);
		}

		/// <summary>
		/// An InstanceDescriptor makes a serializer rebuild the item with the parameterless
		/// constructor, so its IDs are not kept.
		/// </summary>
		public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo info, object value, Type destType)
		{
			// When asked to convert to an InstanceDescriptor, what we're really
			// going to ask for is conversion to a code fragment that can instantiate
			// this object. We do that here...
			if (destType == typeof(InstanceDescriptor))
			{
				// Get the constructor...
				ConstructorInfo ci = typeof(ZeitreiheElementInfo).GetConstructor(new Type[0]);

				// Return the InstanceDescriptor that describes how to 
				// reconstitute the object...
				return new InstanceDescriptor(ci, null, false);
			}

			return base.ConvertTo(context, info, value, destType);
		}
	}

	// üüüüüüüüüüüüüüüüüüüüüüüüü  Zeitreihe_Element_CollectionPropertyDescriptor  üüüüüüüüüüüüüüüüüüüüüüüüü 
	// 	Zeitreihe_Element_CollectionPropertyDescriptor
	// üüüüüüüüüüüüüüüüüüüüüüüüü    		üüüüüüüüüüüüüüüüüüüüüüüüü
	/// <summary>
	/// Property descriptor used to host a collection of ZeitreiheElementInfo objects
	/// </summary>
	public class ZeitreiheElementInfo_CollectionPropertyDescriptor : PropertyDescriptor
	{
		private ZeitreiheElementInfo_Collection collection;
		private int index = -1;

		/// <summary>
		/// The name "#index" is unique inside one collection, so the grid can tell the entries
		/// apart.
		/// </summary>
		public ZeitreiheElementInfo_CollectionPropertyDescriptor( ZeitreiheElementInfo_Collection coll, int idx ): 
													base( "#" + idx.ToString(), null )
		{
			this.collection = coll;
			this.index = idx;
		}

		public override AttributeCollection Attributes
		{
			get{return new AttributeCollection( null );}
		}

		public override bool CanResetValue( object component )
		{
			return true;
		}

		public override Type ComponentType
		{
			get{return this.collection.GetType();}
		}

		public override string DisplayName
		{
			get {
				// Each call reads the element at the stored index, so the index must stay valid
				// while the grid shows it.
				ZeitreiheElementInfo	ze = collection[ index ];
		
				return ze.Element;
			}
		}

		public override string Description
		{
			get {
				ZeitreiheElementInfo ze = collection[ index ];
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				// A null element name gives an empty description rather than an exception.
				if ( ze.Element != null )
					sb.Append(ze.Element);

				return sb.ToString();
			}
		}

		public override object GetValue( object component )
		{
			return collection[ index ];
		}

		public override bool IsReadOnly
		{
				get {return false;}
		}

		public override string Name
		{
				get { return "#" + index.ToString(); }
		} 

		public override Type PropertyType
		{
			get { return collection[ index ].GetType(); }
		}

		/// <summary>
		/// Reset and SetValue do nothing; the grid cannot replace an element through this
		/// descriptor.
		/// </summary>
		public override void ResetValue(object component)
		{
		}

		public override bool ShouldSerializeValue( object component )
		{
			return true;
		}

		public override void SetValue(object component, object value)
		{
		}
	}


	// üüüüüüüüüüüüüüüüüüüüüüüüü  ZeitreiheElementCollectionConverter  üüüüüüüüüüüüüüüüüüüüüüüüü 
	// 			ZeitreiheElementCollectionConverter
	// üüüüüüüüüüüüüüüüüüüüüüüüü    		üüüüüüüüüüüüüüüüüüüüüüüüü
	/// <summary>
	/// Converts a <see cref="ZeitreiheElementInfo_Collection"/> object to string 
	/// representation for use in a property grid
	/// </summary>
	/// <remarks> 
	/// It is also needed for hosting a collection editor.
	/// </remarks>
	internal class ZeitreiheElementCollectionConverter : ExpandableObjectConverter
	{
		public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
		object value, Type destType )
		{
			if(destType == typeof(string) && value is ZeitreiheElementInfo_Collection) {
				// In the grid the collection is shown as an edit link instead of its type name.
				return "editieren ...";
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}

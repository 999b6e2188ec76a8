/*
 * Supplies type converters that show enum values in a property grid as localized resource strings.
 * The help-type converter maps between HelpType and two resource texts and offers those texts as
 * the only choices. The other four converters reuse the generic enum converter and load its
 * Dictionary from MainForm.Rm the first time one is constructed while that Dictionary is empty.
 */
namespace Evdania.Kosim.View
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Evdania.Kosim.Misc;
	using Evdania.Kosim.Data.Inventory;
	using Evdania.Kosim.View;

	public class HilfeTypConverter : TypeConverter
	{
		#region TypeConverter-Member
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		/// <summary>
		/// The list holds exactly two entries, offline text first, so the grid's drop-down shows
		/// only these two strings.
		/// </summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new TypeConverter.StandardValuesCollection(new String[] {Properties.Resources.HelpTypeOffline, Properties.Resources.HelpTypeOnline});
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(String))  // to give string as source
			{
				return true;
			}
			if (sourceType == typeof(HelpType))  // to give HelpType as source
			{
				return true;
			}
			return base.CanConvertFrom (context, sourceType);
		}
		/// <summary>
		/// Converts in both directions: any string other than the offline text, including the
		/// online text or an empty string, gives HelpType.online; a HelpType value gives its
		/// resource text back.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is String)
			{
				if ((string)value == Properties.Resources.HelpTypeOffline)
				{
					return HelpType.offline;
				}
				return HelpType.online;
			}
			else if (value is HelpType)
			{
				if ((HelpType)value == HelpType.offline)
				{
					return Properties.Resources.HelpTypeOffline;
				}
				return Properties.Resources.HelpTypeOnline;
			}
			return base.ConvertFrom(context, culture, value);
		}
		/// <summary>
		/// Returning true limits input to the standard values, so the grid offers a drop-down and
		/// no free text.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
		/// <summary>
		/// The result is always a string. For a string value, the offline text stays offline and
		/// any other string becomes the online text; any other value or destination type yields the
		/// offline text.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			try
			{
				if (destinationType == typeof(String))
				{
					if (value is String)
					{
						if ((string)value ==  Properties.Resources.HelpTypeOffline)
						{
							return Properties.Resources.HelpTypeOffline;
						}
						return Properties.Resources.HelpTypeOnline;
					}
					else if (value is HelpType)
					{
						if ((HelpType)value == HelpType.offline)
						{
							return Properties.Resources.HelpTypeOffline;
						}
						return Properties.Resources.HelpTypeOnline;
					}
					return Properties.Resources.HelpTypeOffline;
				}
			}
			catch (Exception exp)
			{
				String test = exp.Message;
			}
			return Properties.Resources.HelpTypeOffline;
		}
		/// <summary>
		/// Every value counts as valid, so the converter does no validation here.
		/// </summary>
		public override bool IsValid(ITypeDescriptorContext context, Object value)
		{
			return true;
		}
		#endregion
	}

	public class DenitrifikationTypeConverter : EnumTypeConverter<DenitrifikationKind>
	{
		#region Constructor
		/// <summary>
		/// Checking IsEmpty first means entries are inserted only while the Dictionary is empty,
		/// not again on each later construction.
		/// </summary>
		public DenitrifikationTypeConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
		#endregion
	}

	public class PhosphorFaellungTypeConverter : EnumTypeConverter<PhosphorFaellungKind>
	{
		#region Constructor
		public PhosphorFaellungTypeConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
		#endregion
	}

	public class TypZusatzanforderungenConverter : EnumTypeConverter<TypZusatzanforderungenKind>
	{
		#region Constructor
		public TypZusatzanforderungenConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
		#endregion
	}

	public class TypAusgabeEinstauConverter : EnumTypeConverter<TypAusgabeEinstauKind>
	{
		#region Constructor
		public TypAusgabeEinstauConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, false);
			}
		}
		#endregion
	}
}

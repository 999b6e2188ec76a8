using System;
using System.ComponentModel;
using System.Globalization;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Typkonverter für ein PeriodeSelectElement
	/// </summary>
	public class PeriodeSelectElementConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(PeriodeSelectElement))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		#region Umwandeln eines PeriodeSelectElement in einen String zum Anzeigen im Grid
		/// <summary>
		/// Methode, die für ein Umwandeln eines PeriodeSelectElement in einen String zum Anzeigen im Grid sorgt.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Only string output for a PeriodeSelectElement is handled here; every other pair goes
			// to the base converter.
			if (destinationType == typeof(string) && value is PeriodeSelectElement)
			{
				// The grid shows only the period name; a null name becomes an empty cell.
				return ((PeriodeSelectElement)value).GetBezeichnung() ?? "";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		#endregion

		#region Umwandeln eines String in ein Objekttyp für das Grid
		/// <summary>
		/// Methode, die angibt, ob ein String in einen Objekttyp für das Grid umgewandelt werden kann.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Reports strings as accepted, while ConvertFrom hands the actual conversion to the
			// base converter.
			if (sourceType == typeof(string))
				return true;

			return base.CanConvertFrom(context, sourceType);
		}
		#endregion

		#region Umwandeln eines String in ein Objekttyp für das Grid
		/// <summary>
		/// Methode, die das Umwandeln an den Basiskonverter weitergibt.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return base.ConvertFrom(context, culture, value);
		}
		#endregion
	}
}

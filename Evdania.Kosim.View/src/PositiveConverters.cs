/*
 * Two PropertyGrid type converters parse input with the base Double or Int32 converter and reject
 * negative results by throwing ArgumentOutOfRangeException. The exception is named after the
 * edited property's display name when the context supplies one. Zero is accepted, and non-numeric
 * results pass through unchanged.
 */
namespace Evdania.Kosim.View
{
	using System;
	using System.ComponentModel;
	using System.Globalization;

	/// <summary>Double-Eingabe im PropertyGrid, die keine negativen Werte annimmt.</summary>
	public class DoublePositiveConverter : DoubleConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object result = base.ConvertFrom(context, culture, value);
			// NaN and -0.0 are not less than zero, so both pass.
			if (result is double && (double)result < 0)
			{
				throw new ArgumentOutOfRangeException(context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.DisplayName : null, result, ">= 0");
			}
			return result;
		}
	}

	/// <summary>Int32-Eingabe im PropertyGrid, die keine negativen Werte annimmt.</summary>
	public class Int32PositiveConverter : Int32Converter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object result = base.ConvertFrom(context, culture, value);
			if (result is int && (int)result < 0)
			{
				throw new ArgumentOutOfRangeException(context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.DisplayName : null, result, ">= 0");
			}
			return result;
		}
	}
}

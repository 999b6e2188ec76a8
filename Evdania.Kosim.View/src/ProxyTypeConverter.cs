/*
 * Provides one TypeConverter for each parameter-set class in ProxyType.cs, attached there through
 * TypeConverterAttribute. A request for string text for an instance of the matching class is
 * answered with that instance's z-prefixed field, and every other request goes to the base
 * TypeConverter. The three converters differ only in the class they test and the field they read.
 */
namespace Evdania.Kosim.View
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms.Design;

    public class ParametersatzAbflussNatuerlichTypeConverter : TypeConverter
    {
        /// <summary>
        /// Reports true for its own class and otherwise defers to the base TypeConverter, which
        /// reports true for string, the only target that ConvertTo handles itself.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(ParametersatzAbflussNatuerlich) || base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Checked before the try block, so the ArgumentNullException reaches the caller
            // instead of being swallowed by the catch below.
            if (destinationType == null)
                throw new ArgumentNullException("destinationType");
            try
            {
                // Only a conversion whose target is string yields the summary string.
                // Any other target, including the set's own type, goes to the base converter.
                if (destinationType == typeof(string) && value is ParametersatzAbflussNatuerlich)
                {
                    ParametersatzAbflussNatuerlich para = value as ParametersatzAbflussNatuerlich;
                    // Returns the field exactly as stored: an empty string by default, or null if
                    // it was set to null. It does not fall back to ToString.
                    return para.zMuldenspeicher;
                }
            }
            catch (Exception) { }

            // Reached for targets other than string, for values of another type or null, and after
            // any exception in the try block. The base converter turns a non-null value into its
            // ToString text for string and throws NotSupportedException for other targets.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
    public class ParametersatzAbflussUnbefestigtTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(ParametersatzAbflussUnbefestigt) || base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
                throw new ArgumentNullException("destinationType");
            try
            {
                if (destinationType == typeof(string) && value is ParametersatzAbflussUnbefestigt)
                {
                    ParametersatzAbflussUnbefestigt para = value as ParametersatzAbflussUnbefestigt;
                    // Same flow as ParametersatzAbflussNatuerlichTypeConverter, but this reads the
                    // field declared by ParametersatzAbflussUnbefestigt.
                    return para.zMuldenspeicher;
                }
            }
            catch (Exception) { }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
    public class ParametersatzTWAbflussspendeTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(ParametersatzTWAbflussspende) || base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
                throw new ArgumentNullException("destinationType");
            try
            {
                if (destinationType == typeof(string) && value is ParametersatzTWAbflussspende)
                {
                    ParametersatzTWAbflussspende para = value as ParametersatzTWAbflussspende;
                    // Reads zSpezifischerWasserverbrauch, the summary field that
                    // ParametersatzTWAbflussspende declares in place of zMuldenspeicher.
                    return para.zSpezifischerWasserverbrauch;
                }
            }
            catch (Exception) { }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

namespace Evdania.Kosim.View
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// Zeigt die Werte einer Aufzählung im PropertyGrid mit ihren Texten aus den Ressourcen
	/// (Schlüssel = Name des Werts) und wandelt die Texte zurück.
	/// </summary>
	public class EnumTypeConverter<TEnum> : EnumConverter where TEnum : struct
	{
		/// <summary>Texte der Werte, je Aufzählung einmal gefüllt.</summary>
		public class EnumDictionary
		{
			private readonly Dictionary<TEnum, string> texts = new Dictionary<TEnum, string>();

			public bool Exclusive { get; private set; } = true;

			public bool IsEmpty { get { return texts.Count == 0; } }

			/// <summary>Liest für jeden Wert den Text unter seinem Namen (fehlt er, der Name); exclusive: nur diese Texte sind erlaubt.</summary>
			public void InsertAllEntries(ResourceManager rm, bool exclusive)
			{
				Exclusive = exclusive;
				foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
				{
					string name = value.ToString();
					texts[value] = (rm == null ? null : rm.GetString(name)) ?? name;
				}
			}

			public string GetText(TEnum value)
			{
				string text;
				return texts.TryGetValue(value, out text) ? text : value.ToString();
			}

			public bool TryGetValue(string text, out TEnum value)
			{
				foreach (KeyValuePair<TEnum, string> pair in texts)
				{
					if (pair.Value == text)
					{
						value = pair.Key;
						return true;
					}
				}
				return Enum.TryParse(text, out value);
			}
		}

		public static EnumDictionary Dictionary { get; } = new EnumDictionary();

		public EnumTypeConverter() : base(typeof(TEnum)) { }

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return Dictionary.Exclusive;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			TEnum result;
			if (value is string && Dictionary.TryGetValue((string)value, out result))
			{
				return result;
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is TEnum)
			{
				return Dictionary.GetText((TEnum)value);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

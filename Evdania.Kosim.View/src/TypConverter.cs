namespace Evdania.Kosim.View {
	using System.ComponentModel;
	using System.Windows.Forms;
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Xml.Serialization;

	/// <summary>
	/// Type-Konverter fr die Liste Typ der Fliesszeit
	/// </summary>
	public class TypFliesszeitOberflaecheConverter : TypeConverter {
		///<summary>Returns whether or not the converter supports a certain type of value source.</summary>
///<param name="context">The context of the source.</param>
///<returns>true if the converter supports a specific source; otherwise, false.</returns>
		public override bool GetStandardValuesSupported(
				ITypeDescriptorContext context) {
			// The drop-down is offered for every context, since the context argument is ignored.
			return true;
		}

		///<summary>Returns a collection of standard values valid for the source environment.</summary>
///<param name="context">An ITypeDescriptorContext that specifies the source to retrieve the values from.</param>
///<remarks>The StandardValuesCollection that contains the standard values valid for the source, or null if no standard values are supported.</remarks>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			// The labels are fetched from MainForm.Rm on every call, so the list follows the
			// resources that are loaded at that moment. The array order is the order the drop-down
			// shows. GetStandardValuesExclusive is not overridden and stays false, so the user may
			// also type text that is not in the list.
			return new StandardValuesCollection(
					new string[] {
							MainForm.Rm.GetString("direkt"),
							MainForm.Rm.GetString("AusGebietsneigung"),
							MainForm.Rm.GetString("AusFlaechengeometrie")});
		}
		/// <summary>
		/// Accepting string is what lets the grid write a chosen or typed label back through
		/// ConvertFrom. Every other source type is left to the base converter.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context,
				Type sourceType) {
			if (sourceType == typeof(string)) {
				return true;
			} else {
				return base.CanConvertFrom(context, sourceType);
			}
		}
		public override object ConvertFrom(ITypeDescriptorContext context,
				CultureInfo culture, object value) {
			if (value is string) {
				string svalue = (string)value;
				// The comparison is ordinal and case-sensitive against the text from the current
				// resources, and the culture argument is not used. If two keys resolve to the same
				// text, the first branch wins, so the order of these branches decides the result.
				if (svalue == MainForm.Rm.GetString("direkt")) {
					return Data.Inventory.TypFliesszeitOberflaecheKind.direkt;
				} else if (svalue == MainForm.Rm.GetString("AusGebietsneigung")) {
					return Data.Inventory.TypFliesszeitOberflaecheKind.AusGebietsneigung;
				} else if (svalue == MainForm.Rm.GetString("AusFlaechengeometrie")) {
					return Data.Inventory.TypFliesszeitOberflaecheKind.AusFlaechengeometrie;
				} else {
					// A text that matches no label comes back unchanged as a string, not as a
					// TypFliesszeitOberflaecheKind. Whatever receives the converted value must
					// accept that.
					return svalue;
				}
			}
			// Non-string input, including null, goes to the base converter, which throws
			// NotSupportedException.
			return base.ConvertFrom(context, culture, value);
		}
		public override object ConvertTo(ITypeDescriptorContext context,
				CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string)) {
				// The drop-down entries are label strings, not enum values, and the grid also
				// passes them through ConvertTo when it shows the list. That is why a string that
				// matches a label is returned as it is.
				if (value is string) {
					string svalue = (string)value;
					if (svalue == MainForm.Rm.GetString("direkt")) {
						return MainForm.Rm.GetString("direkt");
					} else if (svalue == MainForm.Rm.GetString("AusGebietsneigung")) {
						return MainForm.Rm.GetString("AusGebietsneigung");
					} else if (svalue == MainForm.Rm.GetString("AusFlaechengeometrie")) {
						return MainForm.Rm.GetString("AusFlaechengeometrie");
					}
				}
				// Only the exact enum type can reach this point. A boxed enum unboxes only to its
				// own type, so a value of another enum, an integer or null throws here instead of
				// falling through to the base converter. A string that matched none of the labels
				// above also reaches this cast.
				Data.Inventory.TypFliesszeitOberflaecheKind konstante =
						(Data.Inventory.TypFliesszeitOberflaecheKind)value;
				if (konstante == Data.Inventory.TypFliesszeitOberflaecheKind.direkt) {
					return MainForm.Rm.GetString("direkt");
				} else if (konstante == Data.Inventory.TypFliesszeitOberflaecheKind.AusGebietsneigung) {
					return MainForm.Rm.GetString("AusGebietsneigung");
				} else if (konstante == Data.Inventory.TypFliesszeitOberflaecheKind.AusFlaechengeometrie) {
					return MainForm.Rm.GetString("AusFlaechengeometrie");
				}
			}

			// This line is reached for destination types other than string, and for enum values
			// without a branch above. For a string destination the base converter returns
			// value.ToString(), so a member added to the enum without a branch shows its member
			// name. For other destination types it throws NotSupportedException.
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Type-Konverter fr die Liste Typ des Wasserverbrauchs im Einzeleinleiter
	/// </summary>
	public class TypWasserverbrauchConverter : TypeConverter {
		///<summary>Returns whether or not the converter supports a certain type of value source.</summary>
///<param name="context">The context of the source.</param>
///<returns>true if the converter supports a specific source; otherwise, false.</returns>
		public override bool GetStandardValuesSupported(
				ITypeDescriptorContext context) {
			return true;
		}

		///<summary>Returns a collection of standard values valid for the source environment.</summary>
///<param name="context">An ITypeDescriptorContext that specifies the source to retrieve the values from.</param>
///<remarks>The StandardValuesCollection that contains the standard values valid for the source, or null if no standard values are supported.</remarks>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			// The first five labels are the same resource keys as in
			// TypWasserverbrauchPAConverter, but here they map to
			// TypWasserverbrauchEinzeleinleiterKind. Which enum a label becomes depends only on
			// the converter attached to the property. Changing the text of one of these keys
			// changes both lists.
			return new StandardValuesCollection(
					new string[] {
							MainForm.Rm.GetString("LiterProSekunde"),
							MainForm.Rm.GetString("LiterProTag"),
							MainForm.Rm.GetString("KubikmeterProJahr"),
							MainForm.Rm.GetString("LiterProEinwohnerTag"),
							MainForm.Rm.GetString("KubikmeterProEinwohnerJahr")});
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context,
				Type sourceType) {
			if (sourceType == typeof(string)) {
				return true;
			} else {
				return base.CanConvertFrom(context, sourceType);
			}
		}
		public override object ConvertFrom(ITypeDescriptorContext context,
				CultureInfo culture, object value) {
			if (value is string) {
				string svalue = (string)value;
				// Each label maps to exactly one member, the one of the same name.
				if (svalue == MainForm.Rm.GetString("LiterProSekunde")) {
					return Data.Inventory.TypWasserverbrauchEinzeleinleiterKind.LiterProSekunde;
				} else if (svalue == MainForm.Rm.GetString("LiterProTag")) {
					return Data.Inventory.TypWasserverbrauchEinzeleinleiterKind.LiterProTag;
				} else if (svalue == MainForm.Rm.GetString("KubikmeterProJahr")) {
					return Data.Inventory.TypWasserverbrauchEinzeleinleiterKind.KubikmeterProJahr;
				} else if (svalue == MainForm.Rm.GetString("LiterProEinwohnerTag")) {
					return Data.Inventory.TypWasserverbrauchEinzeleinleiterKind.LiterProEinwohnerTag;
				} else if (svalue == MainForm.Rm.GetString("KubikmeterProEinwohnerJahr")) {
					return Data.Inventory.TypWasserverbrauchEinzeleinleiterKind.KubikmeterProEinwohnerJahr;
				} else {
					return svalue;
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
		public override object ConvertTo(ITypeDescriptorContext context,
				CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string)) {
				if (value is string) {
					string svalue = (string)value;
					if (svalue == MainForm.Rm.GetString("LiterProSekunde")) {
						return MainForm.Rm.GetString("LiterProSekunde");
					} else if (svalue == MainForm.Rm.GetString("LiterProTag")) {
						return MainForm.Rm.GetString("LiterProTag");
					} else if (svalue == MainForm.Rm.GetString("KubikmeterProJahr")) {
						return MainForm.Rm.GetString("KubikmeterProJahr");
					} else if (svalue == MainForm.Rm.GetString("LiterProEinwohnerTag")) {
						return MainForm.Rm.GetString("LiterProEinwohnerTag");
					} else if (svalue == MainForm.Rm.GetString("KubikmeterProEinwohnerJahr")) {
						return MainForm.Rm.GetString("KubikmeterProEinwohnerJahr");
					}
				}
				// Only TypWasserverbrauchEinzeleinleiterKind unboxes here, and a null value fails
				// at this cast as well.
				Data.Inventory.TypWasserverbrauchEinzeleinleiterKind konstante =
						(Data.Inventory.TypWasserverbrauchEinzeleinleiterKind)value;
				if (konstante == Data.Inventory.TypWasserverbrauchEinzeleinleiterKind.LiterProSekunde) {
					return MainForm.Rm.GetString("LiterProSekunde");
				} else if (konstante == Data.Inventory.TypWasserverbrauchEinzeleinleiterKind.LiterProTag) {
					return MainForm.Rm.GetString("LiterProTag");
				} else if (konstante == Data.Inventory.TypWasserverbrauchEinzeleinleiterKind.KubikmeterProJahr) {
					return MainForm.Rm.GetString("KubikmeterProJahr");
				} else if (konstante == Data.Inventory.TypWasserverbrauchEinzeleinleiterKind.LiterProEinwohnerTag) {
					return MainForm.Rm.GetString("LiterProEinwohnerTag");
				} else if (konstante == Data.Inventory.TypWasserverbrauchEinzeleinleiterKind.KubikmeterProEinwohnerJahr) {
					return MainForm.Rm.GetString("KubikmeterProEinwohnerJahr");
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Type-Konverter fr die Liste Typ des Wasserverbrauchs im Parametersatz TW-Abflussspende
	/// </summary>
	public class TypWasserverbrauchPAConverter : TypeConverter {
		///<summary>Returns whether or not the converter supports a certain type of value source.</summary>
///<param name="context">The context of the source.</param>
///<returns>true if the converter supports a specific source; otherwise, false.</returns>
		public override bool GetStandardValuesSupported(
				ITypeDescriptorContext context) {
			return true;
		}

		///<summary>Returns a collection of standard values valid for the source environment.</summary>
///<param name="context">An ITypeDescriptorContext that specifies the source to retrieve the values from.</param>
///<remarks>The StandardValuesCollection that contains the standard values valid for the source, or null if no standard values are supported.</remarks>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			// This list holds the five Einzeleinleiter labels plus the two per-hectare keys. They
			// map to TypWasserverbrauchParametersatzTWAbflussspendeKind, whose members share names
			// with the Einzeleinleiter enum but belong to a different type.
			return new StandardValuesCollection(
					new string[] {
							MainForm.Rm.GetString("LiterProSekunde"),
							MainForm.Rm.GetString("LiterProTag"),
							MainForm.Rm.GetString("KubikmeterProJahr"),
							MainForm.Rm.GetString("LiterProEinwohnerTag"),
							MainForm.Rm.GetString("KubikmeterProEinwohnerJahr"),
							MainForm.Rm.GetString("LiterProSekundeHaBef"),
							MainForm.Rm.GetString("LiterProSekundeHaGesamt")});
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context,
				Type sourceType) {
			if (sourceType == typeof(string)) {
				return true;
			} else {
				return base.CanConvertFrom(context, sourceType);
			}
		}
		public override object ConvertFrom(ITypeDescriptorContext context,
				CultureInfo culture, object value) {
			if (value is string) {
				string svalue = (string)value;
				if (svalue == MainForm.Rm.GetString("LiterProSekunde")) {
					return Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProSekunde;
				} else if (svalue == MainForm.Rm.GetString("LiterProTag")) {
					return Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProTag;
				} else if (svalue == MainForm.Rm.GetString("KubikmeterProJahr")) {
					return Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.KubikmeterProJahr;
				} else if (svalue == MainForm.Rm.GetString("LiterProEinwohnerTag")) {
					return Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProEinwohnerTag;
				} else if (svalue == MainForm.Rm.GetString("KubikmeterProEinwohnerJahr")) {
					return Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.KubikmeterProEinwohnerJahr;
				} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHaBef")) {
					return Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProSekundeHaBef;
				} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHaGesamt")) {
					return Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProSekundeHaGesamt;
				} else {
					return svalue;
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
		public override object ConvertTo(ITypeDescriptorContext context,
				CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string)) {
				if (value is string) {
					string svalue = (string)value;
					if (svalue == MainForm.Rm.GetString("LiterProSekunde")) {
						return MainForm.Rm.GetString("LiterProSekunde");
					} else if (svalue == MainForm.Rm.GetString("LiterProTag")) {
						return MainForm.Rm.GetString("LiterProTag");
					} else if (svalue == MainForm.Rm.GetString("KubikmeterProJahr")) {
						return MainForm.Rm.GetString("KubikmeterProJahr");
					} else if (svalue == MainForm.Rm.GetString("LiterProEinwohnerTag")) {
						return MainForm.Rm.GetString("LiterProEinwohnerTag");
					} else if (svalue == MainForm.Rm.GetString("KubikmeterProEinwohnerJahr")) {
						return MainForm.Rm.GetString("KubikmeterProEinwohnerJahr");
					} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHaBef")) {
						return MainForm.Rm.GetString("LiterProSekundeHaBef");
					} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHaGesamt")) {
						return MainForm.Rm.GetString("LiterProSekundeHaGesamt");
					}
				}
				// Only TypWasserverbrauchParametersatzTWAbflussspendeKind unboxes here. A value of
				// the Einzeleinleiter enum with the same member name still throws.
				Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind konstante =
						(Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind)value;
				if (konstante == Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProSekunde) {
					return MainForm.Rm.GetString("LiterProSekunde");
				} else if (konstante == Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProTag) {
					return MainForm.Rm.GetString("LiterProTag");
				} else if (konstante == Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.KubikmeterProJahr) {
					return MainForm.Rm.GetString("KubikmeterProJahr");
				} else if (konstante == Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProEinwohnerTag) {
					return MainForm.Rm.GetString("LiterProEinwohnerTag");
				} else if (konstante == Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.KubikmeterProEinwohnerJahr) {
					return MainForm.Rm.GetString("KubikmeterProEinwohnerJahr");
				} else if (konstante == Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProSekundeHaBef) {
					return MainForm.Rm.GetString("LiterProSekundeHaBef");
				} else if (konstante == Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProSekundeHaGesamt) {
					return MainForm.Rm.GetString("LiterProSekundeHaGesamt");
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Type-Konverter fr den Typ des Verschmutzungsbeitrags aus Trockenwetter
	/// </summary>
	public class TypVerschmutzungTrockenwetterConverter : TypeConverter {
		///<summary>Returns whether or not the converter supports a certain type of value source.</summary>
///<param name="context">The context of the source.</param>
///<returns>true if the converter supports a specific source; otherwise, false.</returns>
		public override bool GetStandardValuesSupported(
				ITypeDescriptorContext context) {
			return true;
		}

		///<summary>Returns a collection of standard values valid for the source environment.</summary>
///<param name="context">An ITypeDescriptorContext that specifies the source to retrieve the values from.</param>
///<remarks>The StandardValuesCollection that contains the standard values valid for the source, or null if no standard values are supported.</remarks>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			// The four labels map to the members of the same name. The same keys must appear
			// in ConvertFrom and ConvertTo, or a choice made here cannot be turned back into a
			// label.
			return new StandardValuesCollection(
					new string[] {
							MainForm.Rm.GetString("MilligrammProLiter"),
							MainForm.Rm.GetString("KilogrammProTag"),
							MainForm.Rm.GetString("TonnenProJahr"),
							MainForm.Rm.GetString("GrammProEinwohnerTag")});
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context,
				Type sourceType) {
			if (sourceType == typeof(string)) {
				return true;
			} else {
				return base.CanConvertFrom(context, sourceType);
			}
		}
		public override object ConvertFrom(ITypeDescriptorContext context,
				CultureInfo culture, object value) {
			if (value is string) {
				string svalue = (string)value;
				if (svalue == MainForm.Rm.GetString("MilligrammProLiter")) {
					return Data.Inventory.TypVerschmutzungTrockenwetterKind.MilligrammProLiter;
				} else if (svalue == MainForm.Rm.GetString("KilogrammProTag")) {
					return Data.Inventory.TypVerschmutzungTrockenwetterKind.KilogrammProTag;
				} else if (svalue == MainForm.Rm.GetString("TonnenProJahr")) {
					return Data.Inventory.TypVerschmutzungTrockenwetterKind.TonnenProJahr;
				} else if (svalue == MainForm.Rm.GetString("GrammProEinwohnerTag")) {
					return Data.Inventory.TypVerschmutzungTrockenwetterKind.GrammProEinwohnerTag;
				} else {
					// Unmatched text is returned as a string, the same as in the other lists.
					return svalue;
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
		public override object ConvertTo(ITypeDescriptorContext context,
				CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string)) {
				if (value is string) {
					string svalue = (string)value;
					if (svalue == MainForm.Rm.GetString("MilligrammProLiter")) {
						return MainForm.Rm.GetString("MilligrammProLiter");
					} else if (svalue == MainForm.Rm.GetString("KilogrammProTag")) {
						return MainForm.Rm.GetString("KilogrammProTag");
					} else if (svalue == MainForm.Rm.GetString("TonnenProJahr")) {
						return MainForm.Rm.GetString("TonnenProJahr");
					} else if (svalue == MainForm.Rm.GetString("GrammProEinwohnerTag")) {
						return MainForm.Rm.GetString("GrammProEinwohnerTag");
					}
				}
				// Only TypVerschmutzungTrockenwetterKind unboxes here.
				Data.Inventory.TypVerschmutzungTrockenwetterKind konstante =
						(Data.Inventory.TypVerschmutzungTrockenwetterKind)value;
				if (konstante == Data.Inventory.TypVerschmutzungTrockenwetterKind.MilligrammProLiter) {
					return MainForm.Rm.GetString("MilligrammProLiter");
				} else if (konstante == Data.Inventory.TypVerschmutzungTrockenwetterKind.KilogrammProTag) {
					return MainForm.Rm.GetString("KilogrammProTag");
				} else if (konstante == Data.Inventory.TypVerschmutzungTrockenwetterKind.TonnenProJahr) {
					return MainForm.Rm.GetString("TonnenProJahr");
				} else if (konstante == Data.Inventory.TypVerschmutzungTrockenwetterKind.GrammProEinwohnerTag) {
					return MainForm.Rm.GetString("GrammProEinwohnerTag");
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Type-Konverter fr die Liste Typ des Fremdwasseranfalls im Einzeleinleiter
	/// </summary>
	public class TypFremdwasseranfallConverter : TypeConverter {
		///<summary>Returns whether or not the converter supports a certain type of value source.</summary>
///<param name="context">The context of the source.</param>
///<returns>true if the converter supports a specific source; otherwise, false.</returns>
		public override bool GetStandardValuesSupported(
				ITypeDescriptorContext context) {
			return true;
		}

		///<summary>Returns a collection of standard values valid for the source environment.</summary>
///<param name="context">An ITypeDescriptorContext that specifies the source to retrieve the values from.</param>
///<remarks>The StandardValuesCollection that contains the standard values valid for the source, or null if no standard values are supported.</remarks>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			// The order here differs from the branch order in ConvertFrom and ConvertTo. Only this
			// array decides the display order, and the branches can be reordered freely as long as
			// no two labels share a text.
			return new StandardValuesCollection(
					new string[] {
							MainForm.Rm.GetString("ProzentQsd"),
							MainForm.Rm.GetString("ProzentQtd"),
							MainForm.Rm.GetString("LiterProSekunde"),
							MainForm.Rm.GetString("KubikmeterProJahr"),
					});
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context,
				Type sourceType) {
			if (sourceType == typeof(string)) {
				return true;
			} else {
				return base.CanConvertFrom(context, sourceType);
			}
		}
		public override object ConvertFrom(ITypeDescriptorContext context,
				CultureInfo culture, object value) {
			if (value is string) {
				string svalue = (string)value;
				if (svalue == MainForm.Rm.GetString("ProzentQsd")) {
					return Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind.Prozent;
				} else if (svalue == MainForm.Rm.GetString("ProzentQtd")) {
					return Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind.ProzentQtd;
				} else if (svalue == MainForm.Rm.GetString("LiterProSekunde")) {
					return Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind.LiterProSekunde;
				} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHa")) {
					// LiterProSekundeHa converts in both directions, but "LiterProSekundeHa" is not
					// among the standard values of this list. A stored LiterProSekundeHa therefore
					// displays, but it can only be entered again by typing the label text.
					return Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind.LiterProSekundeHa;
				} else if (svalue == MainForm.Rm.GetString("KubikmeterProJahr")) {
					return Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind.KubikmeterProJahr;
				} else {
					return svalue;
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
		public override object ConvertTo(ITypeDescriptorContext context,
				CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string)) {
				if (value is string) {
					string svalue = (string)value;
					// The string branches are checked in a different order than the enum branches
					// below. That has no effect unless two keys resolve to the same text.
					if (svalue == MainForm.Rm.GetString("ProzentQsd")) {
						return MainForm.Rm.GetString("ProzentQsd");
					} else if (svalue == MainForm.Rm.GetString("LiterProSekunde")) {
						return MainForm.Rm.GetString("LiterProSekunde");
					} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHa")) {
						return MainForm.Rm.GetString("LiterProSekundeHa");
					} else if (svalue == MainForm.Rm.GetString("KubikmeterProJahr")) {
						return MainForm.Rm.GetString("KubikmeterProJahr");
					} else if (svalue == MainForm.Rm.GetString("ProzentQtd")) {
						return MainForm.Rm.GetString("ProzentQtd");
					}
				}
				// Only TypFremdwasseranfallEinzeleinleiterKind unboxes here, even though its
				// members have the same names as those of the Parametersatz enum.
				Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind konstante =
						(Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind)value;
				if (konstante == Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind.Prozent) {
					return MainForm.Rm.GetString("ProzentQsd");
				} else if (konstante == Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind.LiterProSekunde) {
					return MainForm.Rm.GetString("LiterProSekunde");
				} else if (konstante == Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind.LiterProSekundeHa) {
					return MainForm.Rm.GetString("LiterProSekundeHa");
				} else if (konstante == Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind.KubikmeterProJahr) {
					return MainForm.Rm.GetString("KubikmeterProJahr");
				} else if (konstante == Data.Inventory.TypFremdwasseranfallEinzeleinleiterKind.ProzentQtd) {
					return MainForm.Rm.GetString("ProzentQtd");
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Type-Konverter fr die Liste Typ des Fremdwasser im Parametersatz TW-Abflussspende
	/// </summary>
	public class TypFremdwasseranfallPAConverter : TypeConverter {
		///<summary>Returns whether or not the converter supports a certain type of value source.</summary>
///<param name="context">The context of the source.</param>
///<returns>true if the converter supports a specific source; otherwise, false.</returns>
		public override bool GetStandardValuesSupported(
				ITypeDescriptorContext context) {
			return true;
		}

		///<summary>Returns a collection of standard values valid for the source environment.</summary>
///<param name="context">An ITypeDescriptorContext that specifies the source to retrieve the values from.</param>
///<remarks>The StandardValuesCollection that contains the standard values valid for the source, or null if no standard values are supported.</remarks>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			// This list adds the two per-hectare keys shared with TypWasserverbrauchPAConverter.
			// Here they map to LiterProSekundeHaBef and LiterProSekundeHaGesamt of the Fremdwasser enum.
			return new StandardValuesCollection(
					new string[] {
							MainForm.Rm.GetString("ProzentQsd"),
							MainForm.Rm.GetString("ProzentQtd"),
							MainForm.Rm.GetString("LiterProSekunde"),
							MainForm.Rm.GetString("KubikmeterProJahr"),
							MainForm.Rm.GetString("LiterProSekundeHaBef"),
							MainForm.Rm.GetString("LiterProSekundeHaGesamt"),
					});
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context,
				Type sourceType) {
			if (sourceType == typeof(string)) {
				return true;
			} else {
				return base.CanConvertFrom(context, sourceType);
			}
		}
		public override object ConvertFrom(ITypeDescriptorContext context,
				CultureInfo culture, object value) {
			if (value is string) {
				string svalue = (string)value;
				if (svalue == MainForm.Rm.GetString("ProzentQsd")) {
					return Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.Prozent;
				} else if (svalue == MainForm.Rm.GetString("LiterProSekunde")) {
					return Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekunde;
				} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHa")) {
					// As in the Einzeleinleiter list, "LiterProSekundeHa" maps to LiterProSekundeHa
					// here but is not offered in GetStandardValues, so it is reachable only by
					// typed text or an existing value.
					return Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekundeHa;
				} else if (svalue == MainForm.Rm.GetString("KubikmeterProJahr")) {
					return Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.KubikmeterProJahr;
				} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHaBef")) {
					return Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekundeHaBef;
				} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHaGesamt")) {
					return Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekundeHaGesamt;
				} else if (svalue == MainForm.Rm.GetString("ProzentQtd")) {
					return Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.ProzentQtd;
				} else {
					return svalue;
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
		public override object ConvertTo(ITypeDescriptorContext context,
				CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string)) {
				if (value is string) {
					string svalue = (string)value;
					if (svalue == MainForm.Rm.GetString("ProzentQsd")) {
						return MainForm.Rm.GetString("ProzentQsd");
					} else if (svalue == MainForm.Rm.GetString("LiterProSekunde")) {
						return MainForm.Rm.GetString("LiterProSekunde");
					} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHa")) {
						return MainForm.Rm.GetString("LiterProSekundeHa");
					} else if (svalue == MainForm.Rm.GetString("KubikmeterProJahr")) {
						return MainForm.Rm.GetString("KubikmeterProJahr");
					} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHaBef")) {
						return MainForm.Rm.GetString("LiterProSekundeHaBef");
					} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHaGesamt")) {
						return MainForm.Rm.GetString("LiterProSekundeHaGesamt");
					} else if (svalue == MainForm.Rm.GetString("ProzentQtd")) {
						return MainForm.Rm.GetString("ProzentQtd");
					}
				}
				// Only TypFremdwasseranfallParametersatzTWAbflussspendeKind unboxes here.
				Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind konstante =
						(Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind)value;
				if (konstante == Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.Prozent) {
					return MainForm.Rm.GetString("ProzentQsd");
				} else if (konstante == Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekunde) {
					return MainForm.Rm.GetString("LiterProSekunde");
				} else if (konstante == Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekundeHa) {
					return MainForm.Rm.GetString("LiterProSekundeHa");
				} else if (konstante == Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.KubikmeterProJahr) {
					return MainForm.Rm.GetString("KubikmeterProJahr");
				} else if (konstante == Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekundeHaBef) {
					return MainForm.Rm.GetString("LiterProSekundeHaBef");
				} else if (konstante == Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekundeHaGesamt) {
					return MainForm.Rm.GetString("LiterProSekundeHaGesamt");
				} else if (konstante == Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.ProzentQtd) {
					return MainForm.Rm.GetString("ProzentQtd");
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Type-Konverter fr die Liste Typ des maximalen niederschlagsbedingten Fremdwasserabflusses
	/// </summary>
	public class TypMaxNiederschlagsbedingterFremdwasserabflussConverter : TypeConverter {
		///<summary>Returns whether or not the converter supports a certain type of value source.</summary>
///<param name="context">The context of the source.</param>
///<returns>true if the converter supports a specific source; otherwise, false.</returns>
		public override bool GetStandardValuesSupported(
				ITypeDescriptorContext context) {
			return true;
		}

		///<summary>Returns a collection of standard values valid for the source environment.</summary>
///<param name="context">An ITypeDescriptorContext that specifies the source to retrieve the values from.</param>
///<remarks>The StandardValuesCollection that contains the standard values valid for the source, or null if no standard values are supported.</remarks>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			// LiterProSekunde and LiterProSekundeHa are the same keys the other lists use.
			return new StandardValuesCollection(
					new string[] {
							MainForm.Rm.GetString("ProzentVonQtx"),
							MainForm.Rm.GetString("LiterProSekunde"),
							MainForm.Rm.GetString("LiterProSekundeHa"),
					});
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context,
				Type sourceType) {
			if (sourceType == typeof(string)) {
				return true;
			} else {
				return base.CanConvertFrom(context, sourceType);
			}
		}
		public override object ConvertFrom(ITypeDescriptorContext context,
				CultureInfo culture, object value) {
			if (value is string) {
				string svalue = (string)value;
				// The key and the member name differ here, so a search for one does not find the
				// other.
				if (svalue == MainForm.Rm.GetString("ProzentVonQtx")) {
					return Data.Inventory.TypMaxNiederschlagsbedingterFremdwasserabflussKind.ProzentVonQtx;
				} else if (svalue == MainForm.Rm.GetString("LiterProSekunde")) {
					return Data.Inventory.TypMaxNiederschlagsbedingterFremdwasserabflussKind.LiterProSekunde;
				} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHa")) {
					return Data.Inventory.TypMaxNiederschlagsbedingterFremdwasserabflussKind.LiterProSekundeHa;
				} else {
					return svalue;
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
		public override object ConvertTo(ITypeDescriptorContext context,
				CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string)) {
				if (value is string) {
					string svalue = (string)value;
					if (svalue == MainForm.Rm.GetString("ProzentVonQtx")) {
						return MainForm.Rm.GetString("ProzentVonQtx");
					} else if (svalue == MainForm.Rm.GetString("LiterProSekunde")) {
						return MainForm.Rm.GetString("LiterProSekunde");
					} else if (svalue == MainForm.Rm.GetString("LiterProSekundeHa")) {
						return MainForm.Rm.GetString("LiterProSekundeHa");
					}
				}
				// Only TypMaxNiederschlagsbedingterFremdwasserabflussKind unboxes here.
				Data.Inventory.TypMaxNiederschlagsbedingterFremdwasserabflussKind konstante =
						(Data.Inventory.TypMaxNiederschlagsbedingterFremdwasserabflussKind)value;
				// The label keys below must stay the same as those in ConvertFrom, or a value
				// written back from the list will not be recognised on the next conversion.
				if (konstante == Data.Inventory.TypMaxNiederschlagsbedingterFremdwasserabflussKind
						.ProzentVonQtx) {
					return MainForm.Rm.GetString("ProzentVonQtx");
				} else if (konstante == Data.Inventory.TypMaxNiederschlagsbedingterFremdwasserabflussKind
				.LiterProSekunde) {
					return MainForm.Rm.GetString("LiterProSekunde");
				} else if (konstante == Data.Inventory.TypMaxNiederschlagsbedingterFremdwasserabflussKind
				.LiterProSekundeHa) {
					return MainForm.Rm.GetString("LiterProSekundeHa");
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

/*
 * Type converters for the PropertyGrid. Each enum converter derives from EnumTypeConverter<T> and
 * fills the inherited Dictionary from the resource manager MainForm.Rm in its constructor,
 * skipping the fill when Dictionary already holds entries. The generic argument, not the class
 * name, decides which enum's values are listed, and several names differ from their enums. The
 * expandable converters at the end let BaseInfo values open into their properties while showing an
 * empty text in their own row.
 */
namespace Evdania.Kosim.View
{
	using System;
	using System.ComponentModel;
	using Evdania.Kosim.Data.Inventory;

	// Type-Konverter der Auswahllisten im PropertyGrid: Texte der Werte aus MainForm.Rm (wie in TypeConverter.cs).

	public class BodentypConverter : EnumTypeConverter<BodentypKind>
	{
		/// <summary>
		/// Filling only while Dictionary is empty keeps a later construction from inserting the
		/// same entries a second time.
		/// </summary>
		public BodentypConverter()
		{
			if (Dictionary.IsEmpty)
			{
				// MainForm.Rm is read at construction, so the texts come from whatever resource
				// manager the main form holds at that moment. Every converter in this class group
				// passes true here.
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Lists FlaecheKind, although the class name says Flaechentyp.
	/// </summary>
	public class FlaechentypConverter : EnumTypeConverter<FlaecheKind>
	{
		public FlaechentypConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Converter and enum share the KlaeranlagenmodusKind name, with Converter appended.
	/// </summary>
	public class KlaeranlagenmodusKindConverter : EnumTypeConverter<KlaeranlagenmodusKind>
	{
		public KlaeranlagenmodusKindConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class MischwasserbauwerktypConverter : EnumTypeConverter<MischwasserbauwerktypKind>
	{
		public MischwasserbauwerktypConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class PositionKindConverter : EnumTypeConverter<PositionKind>
	{
		public PositionKindConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class ProfiltypConverter : EnumTypeConverter<ProfiltypKind>
	{
		public ProfiltypConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class RetentionsberechnungKindConverter : EnumTypeConverter<RetentionsberechnungKind>
	{
		public RetentionsberechnungKindConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TransporttypKindConverter : EnumTypeConverter<TransporttypKind>
	{
		public TransporttypKindConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Lists TransportmodusKind; TransportmodusMinKindConverter below has identical code for the
	/// same enum.
	/// </summary>
	public class TransportmodusKindConverter : EnumTypeConverter<TransportmodusKind>
	{
		public TransportmodusKindConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Same enum and same code as TransportmodusKindConverter. A property chooses between the two
	/// only by naming one of the classes.
	/// </summary>
	public class TransportmodusMinKindConverter : EnumTypeConverter<TransportmodusKind>
	{
		public TransportmodusMinKindConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TrendConverter : EnumTypeConverter<TrendKind>
	{
		public TrendConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypAblaufleistungRegenwasserbehandlungConverter : EnumTypeConverter<TypAblaufleistungRegenwasserbehandlungKind>
	{
		public TypAblaufleistungRegenwasserbehandlungConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// The generic argument is GenGebietsdaten, a name unrelated to the converter's
	/// TypBefFlaechenAnlegen.
	/// </summary>
	public class TypBefFlaechenAnlegenConverter : EnumTypeConverter<GenGebietsdaten>
	{
		public TypBefFlaechenAnlegenConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypBerechnungSpeicherkonstanteConverter : EnumTypeConverter<TypBerechnungSpeicherkonstanteKind>
	{
		public TypBerechnungSpeicherkonstanteConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypBerechnungSpeicherkonstanteNatConverter : EnumTypeConverter<TypBerechnungSpeicherkonstanteNatKind>
	{
		public TypBerechnungSpeicherkonstanteNatConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypBerechnungsverfahrenParametersatzAbflussNatuerlichConverter : EnumTypeConverter<TypBerechnungsverfahrenParametersatzAbflussNatuerlichKind>
	{
		public TypBerechnungsverfahrenParametersatzAbflussNatuerlichConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Lists DeltaTKind; the prefix Typ appears only in the converter name.
	/// </summary>
	public class TypDeltaTConverter : EnumTypeConverter<DeltaTKind>
	{
		public TypDeltaTConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Lists TypDrosselabflussMischwasserbauwerkKind, the same enum as
	/// TypDrosselabflussRUEConverter below.
	/// </summary>
	public class TypDrosselabflussMischwasserbauwerkConverter : EnumTypeConverter<TypDrosselabflussMischwasserbauwerkKind>
	{
		public TypDrosselabflussMischwasserbauwerkConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Identical in code and enum to TypDrosselabflussMischwasserbauwerkConverter; only the class
	/// name differs.
	/// </summary>
	public class TypDrosselabflussRUEConverter : EnumTypeConverter<TypDrosselabflussMischwasserbauwerkKind>
	{
		public TypDrosselabflussRUEConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypDrosselabflussRegenrueckhaltebeckenConverter : EnumTypeConverter<TypDrosselabflussRegenrueckhaltebeckenKind>
	{
		public TypDrosselabflussRegenrueckhaltebeckenConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypDrosselabflussRigoleConverter : EnumTypeConverter<TypDrosselabflussRigoleKind>
	{
		public TypDrosselabflussRigoleConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypDrosselleistungRegenwassernutzungConverter : EnumTypeConverter<TypDrosselleistungRegenwassernutzungKind>
	{
		public TypDrosselleistungRegenwassernutzungConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypEinflusswertJahresniederschlagshoeheConverter : EnumTypeConverter<TypEinflusswertJahresniederschlagshoeheKind>
	{
		public TypEinflusswertJahresniederschlagshoeheConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypEinflusswertKanalablagerungConverter : EnumTypeConverter<TypEinflusswertKanalablagerungKind>
	{
		public TypEinflusswertKanalablagerungConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Lists TypEinheitFlaecheKind; TypEinheitFlaecheNatConverter below uses the same enum.
	/// </summary>
	public class TypEinheitFlaecheConverter : EnumTypeConverter<TypEinheitFlaecheKind>
	{
		public TypEinheitFlaecheConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Same enum and code as TypEinheitFlaecheConverter; only the class name differs.
	/// </summary>
	public class TypEinheitFlaecheNatConverter : EnumTypeConverter<TypEinheitFlaecheKind>
	{
		public TypEinheitFlaecheNatConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Lists EinheitVerdunstungKind; the prefix Typ appears only in the converter name.
	/// </summary>
	public class TypEinheitVerdunstungConverter : EnumTypeConverter<EinheitVerdunstungKind>
	{
		public TypEinheitVerdunstungConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypEinwohnerwerteConverter : EnumTypeConverter<TypEinwohnerwerteKind>
	{
		public TypEinwohnerwerteConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypFliesszeitKanalConverter : EnumTypeConverter<TypFliesszeitKanalKind>
	{
		public TypFliesszeitKanalConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// The enum name adds Mischwasserbauwerk to what the converter name says.
	/// </summary>
	public class TypMaxAbflussKlaerueberlaufConverter : EnumTypeConverter<TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind>
	{
		public TypMaxAbflussKlaerueberlaufConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypMaxNiederschlagsbedingterFremdwasserabflussEinzeleinleiterConverter : EnumTypeConverter<TypMaxNiederschlagsbedingterFremdwasserabflussEinzeleinleiterKind>
	{
		public TypMaxNiederschlagsbedingterFremdwasserabflussEinzeleinleiterConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypMinimierungBeckenvolumenConverter : EnumTypeConverter<TypMinimierungBeckenvolumenKind>
	{
		public TypMinimierungBeckenvolumenConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypMittlereJahresniederschlagshoeheConverter : EnumTypeConverter<TypMittlereJahresniederschlagshoeheKind>
	{
		public TypMittlereJahresniederschlagshoeheConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypModusStoffRWElementConverter : EnumTypeConverter<TypModusStoffRWElementKind>
	{
		public TypModusStoffRWElementConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypNiedrigwasserabflussConverter : EnumTypeConverter<TypNiedrigwasserabflussKind>
	{
		public TypNiedrigwasserabflussConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypPeriodeConverter : EnumTypeConverter<TypPeriodeKind>
	{
		public TypPeriodeConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypPumpeConverter : EnumTypeConverter<TypPumpeKind>
	{
		public TypPumpeConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypQmaxConverter : EnumTypeConverter<TypQmaxKind>
	{
		public TypQmaxConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypUeberlaufRegenwasserbehandlungConverter : EnumTypeConverter<TypUeberlaufRegenwasserbehandlungKind>
	{
		public TypUeberlaufRegenwasserbehandlungConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Lists UeberregnungKind; the prefix Typ appears only in the converter name.
	/// </summary>
	public class TypUeberregnungConverter : EnumTypeConverter<UeberregnungKind>
	{
		public TypUeberregnungConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	/// <summary>
	/// Lists VerdunstungKind; the prefix Typ appears only in the converter name.
	/// </summary>
	public class TypVerdunstungConverter : EnumTypeConverter<VerdunstungKind>
	{
		public TypVerdunstungConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypZeitreihenformatKindConverter : EnumTypeConverter<TypZeitreihenformatKind>
	{
		public TypZeitreihenformatKindConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class TypZeitreihenrichtungKindConverter : EnumTypeConverter<TypZeitreihenrichtungKind>
	{
		public TypZeitreihenrichtungKindConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class VerfahrenConverter : EnumTypeConverter<VerfahrenKind>
	{
		public VerfahrenConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	public class ZielgroesseConverter : EnumTypeConverter<ZielgroesseKind>
	{
		public ZielgroesseConverter()
		{
			if (Dictionary.IsEmpty)
			{
				Dictionary.InsertAllEntries(MainForm.Rm, true);
			}
		}
	}

	// Info-Objekte, im PropertyGrid aufklappbar.

	public class GKKInfoConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Only a BaseInfo value converted to string is blanked, so its row shows no text while the
		/// grid can still expand it. Null, other values and other target types fall through to the
		/// base conversion.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is BaseInfo)
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Same blank row text as GKKInfoConverter, kept as its own class so properties can name it
	/// separately.
	/// </summary>
	public class KennlinieInfoConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is BaseInfo)
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	public class LaengsschnittEditorConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Again only a BaseInfo value converted to string gives an empty text; anything else goes
		/// to ExpandableObjectConverter.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is BaseInfo)
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	public class RegenstationConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Same rule as the converters above: blank text for a BaseInfo value, base conversion
		/// otherwise.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is BaseInfo)
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	public class SizeInfoConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// A value that is not a BaseInfo still gets the base conversion's text here, even though
		/// the converter is named for sizes.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is BaseInfo)
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

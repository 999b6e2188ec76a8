/*
 * Declares three parameter-set classes whose public properties are listed and edited through
 * System.ComponentModel type descriptors, as a property grid does. Each property takes its
 * category, display name and description by key from one of the BaseInfoResX resource classes, and
 * also carries an ID attribute holding a short identifier string. Each class names its converter
 * from ProxyTypeConverter.cs through TypeConverterAttribute. That converter turns an instance into
 * text by returning the class's public z-prefixed field, so whatever is stored in that field
 * becomes the one-line text shown for the whole set. The Table2D properties name their own
 * UITypeEditor, and the other properties get whatever the property display picks for their types.
 */
namespace Evdania.Kosim.View
{
    using Evdania.Kosim.View.BaseInfoResX;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    // ------------------------- ParametersatzAbflussNatuerlich
    [TypeConverter(typeof(ParametersatzAbflussNatuerlichTypeConverter))]
    public class ParametersatzAbflussNatuerlich
    {
        /// <summary>
        /// Text that ParametersatzAbflussNatuerlichTypeConverter returns when an instance is
        /// converted to string. It starts as an empty string, so the shown text is empty rather
        /// than null until code assigns it. It is a public field, not a property, and
        /// TypeDescriptor property listing enumerates properties only, so it never appears as a row
        /// of its own.
        /// </summary>
        public string zMuldenspeicher = "";

        /// <summary>
        /// The three keys name entries of ParametersatzAbflussNatuerlichInfo in the pattern Name,
        /// NameCategory, NameDescription. They are plain strings that the compiler does not check,
        /// so renaming a resource entry without changing the key here breaks the link silently.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussNatuerlichInfo), "BezeichnungCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussNatuerlichInfo), "Bezeichnung")]
        [LocalizedDescription(typeof(ParametersatzAbflussNatuerlichInfo), "BezeichnungDescription")]
        [ID("Exp_Bez")]
        public string Bezeichnung { get; set; }
        /// <summary>
        /// MaxLength(255) only declares the limit. The setter still accepts longer text, and only
        /// code that runs DataAnnotations validation against the attribute will reject it.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussNatuerlichInfo), "BeschreibungCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussNatuerlichInfo), "Beschreibung")]
        [LocalizedDescription(typeof(ParametersatzAbflussNatuerlichInfo), "BeschreibungDescription")]
        [MaxLength(255)]
        [ID("Expl")]
        public string Beschreibung { get; set; }
        /// <summary>
        /// EditorAttribute makes the property display open ParametersatzAbflussNatuerlich2DEditor,
        /// given as a UITypeEditor, for this table instead of any editor the Table2D type declares.
        /// No initializer is given, so the table holds the default of its type until assigned.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussNatuerlichInfo), "CurveNumberCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussNatuerlichInfo), "CurveNumber")]
        [LocalizedDescription(typeof(ParametersatzAbflussNatuerlichInfo), "CurveNumberDescription")]
        [EditorAttribute(typeof(ParametersatzAbflussNatuerlich2DEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [ID("k_N")]
        public Table2D CurveNumber { get; set; }
        /// <summary>
        /// The ID Per_QBas sits next to Q_Bas on Basisabflussspende below, in the same way that
        /// Per_QTW and Per_QFremd accompany q_TW and Q_QFremd in ParametersatzTWAbflussspende.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussNatuerlichInfo), "PeriodeBasisabflussCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussNatuerlichInfo), "PeriodeBasisabfluss")]
        [LocalizedDescription(typeof(ParametersatzAbflussNatuerlichInfo), "PeriodeBasisabflussDescription")]
        [ID("Per_QBas")]
        public BatterySelectableDouble PeriodeBasisabfluss { get; set; }
        /// <summary>
        /// A plain double with no range attribute starts at 0. The property itself accepts any
        /// value, including negative numbers, NaN and infinity.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussNatuerlichInfo), "BasisabflussspendeCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussNatuerlichInfo), "Basisabflussspende")]
        [LocalizedDescription(typeof(ParametersatzAbflussNatuerlichInfo), "BasisabflussspendeDescription")]
        [ID("Q_Bas")]
        public double Basisabflussspende { get; set; }
        /// <summary>
        /// The ID V_Evap is also given to Verdunstung in ParametersatzAbflussUnbefestigt.
        /// Identifier strings are therefore repeated across parameter-set classes and are not
        /// unique among them.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussNatuerlichInfo), "VerdunstungCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussNatuerlichInfo), "Verdunstung")]
        [LocalizedDescription(typeof(ParametersatzAbflussNatuerlichInfo), "VerdunstungDescription")]
        [ID("V_Evap")]
        public double Verdunstung { get; set; }
        /// <summary>
        /// An enum property with no initializer holds the value 0 of its enum type. The ID Meth
        /// also labels Parametersatztyp in ParametersatzAbflussUnbefestigt, even though that
        /// property has the different enum type EnumParametersatzAnfangswertbezogen.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussNatuerlichInfo), "TypBerechnungsverfahrenCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussNatuerlichInfo), "TypBerechnungsverfahren")]
        [LocalizedDescription(typeof(ParametersatzAbflussNatuerlichInfo), "TypBerechnungsverfahrenDescription")]
        [ID("Meth")]
        public EnumBerechnungssverfahrenTyp TypBerechnungsverfahren { get; set; }
    }

    // ------------------------- ParametersatzAbflussUnbefestigt
    [TypeConverter(typeof(ParametersatzAbflussUnbefestigtTypeConverter))]
    public class ParametersatzAbflussUnbefestigt
    {
        /// <summary>
        /// Summary text returned by ParametersatzAbflussUnbefestigtTypeConverter. It has the same
        /// name, role and empty-string start as the field in ParametersatzAbflussNatuerlich, but
        /// each instance of each class holds its own copy.
        /// </summary>
        public string zMuldenspeicher = "";

        /// <summary>
        /// Every attribute in this class passes typeof(ParametersatzAbflussUnbefestigtInfo). A
        /// property block copied from another class must have that argument changed as well,
        /// otherwise its keys are looked up in the wrong resource class.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "BezeichnungCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "Bezeichnung")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "BezeichnungDescription")]
        [ID("Exp_Bez")]
        public string Bezeichnung { get; set; }
        /// <summary>
        /// Same 255-character declaration as in ParametersatzAbflussNatuerlich, and likewise not
        /// enforced by the setter.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "BeschreibungCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "Beschreibung")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "BeschreibungDescription")]
        [MaxLength(255)]
        [ID("Expl")]
        public string Beschreibung { get; set; }
        /// <summary>
        /// The ID Soi and the property name Bodentyp differ, so a search for one will not find the
        /// other. An unassigned value is enum value 0.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "BodentypCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "Bodentyp")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "BodentypDescription")]
        [ID("Soi")]
        public EnumBodentyp Bodentyp { get; set; }
        /// <summary>
        /// The rNak-prefixed IDs on this property and on the two that follow do not match the
        /// property names, so use the ID string rather than the name when locating the field it is
        /// tied to.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "CharakteristischeRegenspendeCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "CharakteristischeRegenspende")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "CharakteristischeRegenspendeDescription")]
        [ID("rNakDef")]
        public double CharakteristischeRegenspende { get; set; }
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "AnfangsinfiltrationsrateCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "Anfangsinfiltrationsrate")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "AnfangsinfiltrationsrateDescription")]
        [ID("rNakA")]
        public double Anfangsinfiltrationsrate { get; set; }
        /// <summary>
        /// The rate doubles are independent. No attribute or code in this class relates any one of
        /// them to the others, so each can be set in any order to any value.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "EndinfiltrationsrateCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "Endinfiltrationsrate")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "EndinfiltrationsrateDescription")]
        [ID("rNakE")]
        public double Endinfiltrationsrate { get; set; }
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "FaktorSpeicherkonstanteCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "FaktorSpeicherkonstante")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "FaktorSpeicherkonstanteDescription")]
        [ID("k_VBenQ")]
        public double FaktorSpeicherkonstante { get; set; }
        /// <summary>
        /// Rueckgangskonstante and Regenerationskonstante are plain doubles tagged k_Rueck and
        /// k_Rege. Like the other doubles here they start at 0 and have no declared range.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "RueckgangskonstanteCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "Rueckgangskonstante")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "RueckgangskonstanteDescription")]
        [ID("k_Rueck")]
        public double Rueckgangskonstante { get; set; }
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "RegenerationskonstanteCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "Regenerationskonstante")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "RegenerationskonstanteDescription")]
        [ID("k_Rege")]
        public double Regenerationskonstante { get; set; }
        /// <summary>
        /// The three Startwert properties carry IDs ending in init. No code here ties them to the
        /// matching constants further down.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "StartwertInfiltrationsrateCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "StartwertInfiltrationsrate")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "StartwertInfiltrationsrateDescription")]
        [ID("rNak0init")]
        public double StartwertInfiltrationsrate { get; set; }
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "StartwertBenetzungsspeicherCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "StartwertBenetzungsspeicher")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "StartwertBenetzungsspeicherDescription")]
        [ID("VBen0init")]
        public double StartwertBenetzungsspeicher { get; set; }
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "StartwertMuldenauffuellgradCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "StartwertMuldenauffuellgrad")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "StartwertMuldenauffuellgradDescription")]
        [ID("VMuld0init")]
        public double StartwertMuldenauffuellgrad { get; set; }
        /// <summary>
        /// The IDs VMuld0, VMuld0max and k_VMuld0 on this group share a root that differs from the
        /// Speicherkonstante property names. The VMuld property below uses VMuld0k, so the four IDs
        /// differ only by suffix.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "SpeicherkonstanteNullCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "SpeicherkonstanteNull")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "SpeicherkonstanteNullDescription")]
        [ID("VMuld0")]
        public double SpeicherkonstanteNull { get; set; }
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "SpeicherkonstanteMaxCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "SpeicherkonstanteMax")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "SpeicherkonstanteMaxDescription")]
        [ID("VMuld0max")]
        public double SpeicherkonstanteMax { get; set; }
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "SpeicherkonstanteKonstantCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "SpeicherkonstanteKonstant")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "SpeicherkonstanteKonstantDescription")]
        [ID("k_VMuld0")]
        public double SpeicherkonstanteKonstant { get; set; }
        /// <summary>
        /// The property name VMuld matches its resource keys VMuld, VMuldCategory and
        /// VMuldDescription, but its ID is VMuld0k, not VMuld.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "VMuldCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "VMuld")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "VMuldDescription")]
        [ID("VMuld0k")]
        public double VMuld { get; set; }
        /// <summary>
        /// VBen has the ID VBen0, while StartwertBenetzungsspeicher above has VBen0init. The two
        /// differ only by that suffix.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "VBenCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "VBen")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "VBenDescription")]
        [ID("VBen0")]
        public double VBen { get; set; }
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "FaktorBodenverdichtungCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "FaktorBodenverdichtung")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "FaktorBodenverdichtungDescription")]
        [ID("k_Soi")]
        public double FaktorBodenverdichtung { get; set; }
        /// <summary>
        /// PsiA and PsiE below are the only properties in this class whose ID equals the property
        /// name.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "PsiACategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "PsiA")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "PsiADescription")]
        [ID("PsiA")]
        public double PsiA { get; set; }
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "PsiECategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "PsiE")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "PsiEDescription")]
        [ID("PsiE")]
        public double PsiE { get; set; }
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "VerdunstungCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "Verdunstung")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "VerdunstungDescription")]
        [ID("V_Evap")]
        public double Verdunstung { get; set; }
        /// <summary>
        /// Uses the ID Meth, which ParametersatzAbflussNatuerlich gives to TypBerechnungsverfahren.
        /// The two properties have different names and different enum types.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzAbflussUnbefestigtInfo), "ParametersatztypCategory")]
        [LocalizedDisplayName(typeof(ParametersatzAbflussUnbefestigtInfo), "Parametersatztyp")]
        [LocalizedDescription(typeof(ParametersatzAbflussUnbefestigtInfo), "ParametersatztypDescription")]
        [ID("Meth")]
        public EnumParametersatzAnfangswertbezogen Parametersatztyp { get; set; }
    }

    // ------------------------- ParametersatzTWAbflussspende
    [TypeConverter(typeof(ParametersatzTWAbflussspendeTypeConverter))]
    public class ParametersatzTWAbflussspende
    {
        /// <summary>
        /// Summary text returned by ParametersatzTWAbflussspendeTypeConverter. Its name differs
        /// from the zMuldenspeicher fields of the other two classes, so that converter reads this
        /// field by name, and renaming it means changing the converter too.
        /// </summary>
        public string zSpezifischerWasserverbrauch = "";

        /// <summary>
        /// The keys name entries of ParametersatzTWAbflussspendeInfo, in the same pattern used by
        /// the other two classes.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzTWAbflussspendeInfo), "BezeichnungCategory")]
        [LocalizedDisplayName(typeof(ParametersatzTWAbflussspendeInfo), "Bezeichnung")]
        [LocalizedDescription(typeof(ParametersatzTWAbflussspendeInfo), "BezeichnungDescription")]
        [ID("Exp_Bez")]
        public string Bezeichnung { get; set; }
        /// <summary>
        /// Declares a 255-character limit that only DataAnnotations validation checks.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzTWAbflussspendeInfo), "BeschreibungCategory")]
        [LocalizedDisplayName(typeof(ParametersatzTWAbflussspendeInfo), "Beschreibung")]
        [LocalizedDescription(typeof(ParametersatzTWAbflussspendeInfo), "BeschreibungDescription")]
        [MaxLength(255)]
        [ID("Expl")]
        public string Beschreibung { get; set; }
        /// <summary>
        /// Opens ParametersatzTWAbflussspende2DEditor. SpezifischerFremdwasseranfall below names a
        /// different editor, ParametersatzTWAbflussspendeFremd2DEditor, so swapping the two
        /// attributes would pair each table with the other's editor.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzTWAbflussspendeInfo), "SpezifischerWasserverbrauchCategory")]
        [LocalizedDisplayName(typeof(ParametersatzTWAbflussspendeInfo), "SpezifischerWasserverbrauch")]
        [LocalizedDescription(typeof(ParametersatzTWAbflussspendeInfo), "SpezifischerWasserverbrauchDescription")]
        [EditorAttribute(typeof(ParametersatzTWAbflussspende2DEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [ID("q_TW")]
        public Table2D SpezifischerWasserverbrauch { get; set; }
        /// <summary>
        /// Each BatterySelectableDouble period in this class is placed after the Table2D it
        /// accompanies and has a Per_-prefixed ID, here Per_QTW next to q_TW.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzTWAbflussspendeInfo), "PeriodeSpezifischerWasserverbrauchCategory")]
        [LocalizedDisplayName(typeof(ParametersatzTWAbflussspendeInfo), "PeriodeSpezifischerWasserverbrauch")]
        [LocalizedDescription(typeof(ParametersatzTWAbflussspendeInfo), "PeriodeSpezifischerWasserverbrauchDescription")]
        [ID("Per_QTW")]
        public BatterySelectableDouble PeriodeSpezifischerWasserverbrauch { get; set; }
        /// <summary>
        /// Second table of this set. It has its own editor type and the ID Q_QFremd.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzTWAbflussspendeInfo), "SpezifischerFremdwasseranfallCategory")]
        [LocalizedDisplayName(typeof(ParametersatzTWAbflussspendeInfo), "SpezifischerFremdwasseranfall")]
        [LocalizedDescription(typeof(ParametersatzTWAbflussspendeInfo), "SpezifischerFremdwasseranfallDescription")]
        [EditorAttribute(typeof(ParametersatzTWAbflussspendeFremd2DEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [ID("Q_QFremd")]
        public Table2D SpezifischerFremdwasseranfall { get; set; }
        /// <summary>
        /// Period placed with SpezifischerFremdwasseranfall, with the ID Per_QFremd.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzTWAbflussspendeInfo), "PeriodeSpezifischerFremdwasseranfallCategory")]
        [LocalizedDisplayName(typeof(ParametersatzTWAbflussspendeInfo), "PeriodeSpezifischerFremdwasseranfall")]
        [LocalizedDescription(typeof(ParametersatzTWAbflussspendeInfo), "PeriodeSpezifischerFremdwasseranfallDescription")]
        [ID("Per_QFremd")]
        public BatterySelectableDouble PeriodeSpezifischerFremdwasseranfall { get; set; }
        /// <summary>
        /// No EditorAttribute is given, so the property display uses whatever editor and converter
        /// StoffElement declares for itself.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzTWAbflussspendeInfo), "StoffTWElementCategory")]
        [LocalizedDisplayName(typeof(ParametersatzTWAbflussspendeInfo), "StoffTWElement")]
        [LocalizedDescription(typeof(ParametersatzTWAbflussspendeInfo), "StoffTWElementDescription")]
        [ID("Stoff")]
        public StoffElement StoffTWElement { get; set; }
        /// <summary>
        /// This property and TypSpezifischerWasserverbrauch below share the enum type
        /// EnumParametersatzFremdwasserleitung, so adding a member to that enum offers it for both
        /// choices.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzTWAbflussspendeInfo), "TypSpezifischerFremdwasseranfallCategory")]
        [LocalizedDisplayName(typeof(ParametersatzTWAbflussspendeInfo), "TypSpezifischerFremdwasseranfall")]
        [LocalizedDescription(typeof(ParametersatzTWAbflussspendeInfo), "TypSpezifischerFremdwasseranfallDescription")]
        [ID("Type_QFremd")]
        public EnumParametersatzFremdwasserleitung TypSpezifischerFremdwasseranfall { get; set; }
        /// <summary>
        /// Same enum type as TypSpezifischerFremdwasseranfall, but a separate ID, Type_QTW. An
        /// unassigned value is enum value 0.
        /// </summary>
        [LocalizedCategory(typeof(ParametersatzTWAbflussspendeInfo), "TypSpezifischerWasserverbrauchCategory")]
        [LocalizedDisplayName(typeof(ParametersatzTWAbflussspendeInfo), "TypSpezifischerWasserverbrauch")]
        [LocalizedDescription(typeof(ParametersatzTWAbflussspendeInfo), "TypSpezifischerWasserverbrauchDescription")]
        [ID("Type_QTW")]
        public EnumParametersatzFremdwasserleitung TypSpezifischerWasserverbrauch { get; set; }
    }
}

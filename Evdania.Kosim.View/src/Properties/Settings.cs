/*
 * Exposes the program's user-scoped settings as typed properties over the string-keyed store of
 * ApplicationSettingsBase, all reached through the one shared Default instance. Each getter reads
 * this[key] and unboxes or casts the stored object to the declared type. Each setter writes under
 * the same key, which lets the base class raise its SettingChanging and PropertyChanged events.
 * Until a value has been stored for the user, a getter returns its DefaultSettingValue text,
 * converted to the property type by that type's converter. The properties form six grid groups of
 * five settings each, the Firmendaten strings, the KLaengsschnittInfo options and a set of further
 * program options.
 */
namespace Evdania.Kosim.View.Properties {
    /// <summary>Einstellungen des Programms (Benutzerbereich), gespeichert in der user.config des Programms.</summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// Built once, when the class is first touched. Synchronized marks the settings object as
        /// synchronized, so reads and writes through the indexer lock and do not interleave across
        /// threads; the cast relies on it returning a Settings.
        /// </summary>
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());
        /// <summary>
        /// All callers share this instance, so a value set anywhere is seen at once by every
        /// reader. Changes reach the user file only when Save is called on it; otherwise they are
        /// gone when the program exits.
        /// </summary>
        public static Settings Default { get { return defaultInstance; } }
        /// <summary>
        /// The key string must equal the property name, because the indexer looks it up among the
        /// declared settings properties. Renaming only one side makes access throw, and renaming
        /// both leaves values already saved under the old name unread.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color NachweisGrid_BackColorValue { get { return (global::System.Drawing.Color)this["NachweisGrid_BackColorValue"]; } set { this["NachweisGrid_BackColorValue"] = value; } }
        /// <summary>
        /// The default text "10, 10" is converted by the SizeF type converter into a size with
        /// Width 10 and Height 10.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 10")]
        public global::System.Drawing.SizeF NachweisGrid_GridCellSize { get { return (global::System.Drawing.SizeF)this["NachweisGrid_GridCellSize"]; } set { this["NachweisGrid_GridCellSize"] = value; } }
        /// <summary>
        /// LightGray is resolved by name, so the value read back is the named known color.
        /// Comparing it with Color.LightGray by == gives true, but comparing it with a
        /// Color.FromArgb of the same components gives false, because Color equality also compares
        /// name and kind.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color NachweisGrid_GridColorValue { get { return (global::System.Drawing.Color)this["NachweisGrid_GridColorValue"]; } set { this["NachweisGrid_GridColorValue"] = value; } }
        /// <summary>
        /// The snap style and grid style defaults name the None member of GoViewSnapStyle and
        /// GoViewGridStyle. The enum converter matches that text by member name, so the default
        /// follows the name, not the numeric value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewSnapStyle NachweisGrid_GridSnapDrag { get { return (global::Northwoods.Go.GoViewSnapStyle)this["NachweisGrid_GridSnapDrag"]; } set { this["NachweisGrid_GridSnapDrag"] = value; } }
        /// <summary>
        /// Snap style and grid style are two keys, so each is stored and changed independently of
        /// the other.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewGridStyle NachweisGrid_GridStyle { get { return (global::Northwoods.Go.GoViewGridStyle)this["NachweisGrid_GridStyle"]; } set { this["NachweisGrid_GridStyle"] = value; } }
        /// <summary>
        /// This group has the same five settings and defaults as the Nachweis group, under its own
        /// keys, so changing a value here leaves the other groups as they are.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color BemessungGrid_BackColorValue { get { return (global::System.Drawing.Color)this["BemessungGrid_BackColorValue"]; } set { this["BemessungGrid_BackColorValue"] = value; } }
        /// <summary>
        /// Nothing in the property checks the size, so zero, negative or fractional widths and
        /// heights such as 7.5 are stored just as assigned.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 10")]
        public global::System.Drawing.SizeF BemessungGrid_GridCellSize { get { return (global::System.Drawing.SizeF)this["BemessungGrid_GridCellSize"]; } set { this["BemessungGrid_GridCellSize"] = value; } }
        /// <summary>
        /// Like the back color, the grid color is a System.Drawing.Color, so any named or ARGB
        /// color can be stored, transparent ones included.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color BemessungGrid_GridColorValue { get { return (global::System.Drawing.Color)this["BemessungGrid_GridColorValue"]; } set { this["BemessungGrid_GridColorValue"] = value; } }
        /// <summary>
        /// The value read back is already of the Northwoods.Go snap style enum type, so the reader
        /// needs no cast.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewSnapStyle BemessungGrid_GridSnapDrag { get { return (global::Northwoods.Go.GoViewSnapStyle)this["BemessungGrid_GridSnapDrag"]; } set { this["BemessungGrid_GridSnapDrag"] = value; } }
        /// <summary>
        /// Typed as GoViewGridStyle, which is a different enum from the snap style two properties
        /// up, so neither value can be assigned to the other without a cast.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewGridStyle BemessungGrid_GridStyle { get { return (global::Northwoods.Go.GoViewGridStyle)this["BemessungGrid_GridStyle"]; } set { this["BemessungGrid_GridStyle"] = value; } }
        /// <summary>
        /// The A102 suffix is part of each key in this group. That gives five values apart from the
        /// plain Bemessung ones, even though their defaults are identical.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color BemessungGrid_BackColorValueA102 { get { return (global::System.Drawing.Color)this["BemessungGrid_BackColorValueA102"]; } set { this["BemessungGrid_BackColorValueA102"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 10")]
        public global::System.Drawing.SizeF BemessungGrid_GridCellSizeA102 { get { return (global::System.Drawing.SizeF)this["BemessungGrid_GridCellSizeA102"]; } set { this["BemessungGrid_GridCellSizeA102"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color BemessungGrid_GridColorValueA102 { get { return (global::System.Drawing.Color)this["BemessungGrid_GridColorValueA102"]; } set { this["BemessungGrid_GridColorValueA102"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewSnapStyle BemessungGrid_GridSnapDragA102 { get { return (global::Northwoods.Go.GoViewSnapStyle)this["BemessungGrid_GridSnapDragA102"]; } set { this["BemessungGrid_GridSnapDragA102"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewGridStyle BemessungGrid_GridStyleA102 { get { return (global::Northwoods.Go.GoViewGridStyle)this["BemessungGrid_GridStyleA102"]; } set { this["BemessungGrid_GridStyleA102"] = value; } }
        /// <summary>
        /// The FiktivesZentralbecken group has the same five settings with the same defaults, kept
        /// under its own prefix.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color FiktivesZentralbeckenGrid_BackColorValue { get { return (global::System.Drawing.Color)this["FiktivesZentralbeckenGrid_BackColorValue"]; } set { this["FiktivesZentralbeckenGrid_BackColorValue"] = value; } }
        /// <summary>
        /// Parsed the same way as the other cell sizes, giving Width 10 and Height 10 unless the
        /// user has stored another size.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 10")]
        public global::System.Drawing.SizeF FiktivesZentralbeckenGrid_GridCellSize { get { return (global::System.Drawing.SizeF)this["FiktivesZentralbeckenGrid_GridCellSize"]; } set { this["FiktivesZentralbeckenGrid_GridCellSize"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color FiktivesZentralbeckenGrid_GridColorValue { get { return (global::System.Drawing.Color)this["FiktivesZentralbeckenGrid_GridColorValue"]; } set { this["FiktivesZentralbeckenGrid_GridColorValue"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewSnapStyle FiktivesZentralbeckenGrid_GridSnapDrag { get { return (global::Northwoods.Go.GoViewSnapStyle)this["FiktivesZentralbeckenGrid_GridSnapDrag"]; } set { this["FiktivesZentralbeckenGrid_GridSnapDrag"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewGridStyle FiktivesZentralbeckenGrid_GridStyle { get { return (global::Northwoods.Go.GoViewGridStyle)this["FiktivesZentralbeckenGrid_GridStyle"]; } set { this["FiktivesZentralbeckenGrid_GridStyle"] = value; } }
        /// <summary>
        /// The A102 counterpart of the FiktivesZentralbecken group, parallel to the Bemessung pair
        /// above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color FiktivesZentralbeckenGrid_BackColorValueA102 { get { return (global::System.Drawing.Color)this["FiktivesZentralbeckenGrid_BackColorValueA102"]; } set { this["FiktivesZentralbeckenGrid_BackColorValueA102"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 10")]
        public global::System.Drawing.SizeF FiktivesZentralbeckenGrid_GridCellSizeA102 { get { return (global::System.Drawing.SizeF)this["FiktivesZentralbeckenGrid_GridCellSizeA102"]; } set { this["FiktivesZentralbeckenGrid_GridCellSizeA102"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color FiktivesZentralbeckenGrid_GridColorValueA102 { get { return (global::System.Drawing.Color)this["FiktivesZentralbeckenGrid_GridColorValueA102"]; } set { this["FiktivesZentralbeckenGrid_GridColorValueA102"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewSnapStyle FiktivesZentralbeckenGrid_GridSnapDragA102 { get { return (global::Northwoods.Go.GoViewSnapStyle)this["FiktivesZentralbeckenGrid_GridSnapDragA102"]; } set { this["FiktivesZentralbeckenGrid_GridSnapDragA102"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewGridStyle FiktivesZentralbeckenGrid_GridStyleA102 { get { return (global::Northwoods.Go.GoViewGridStyle)this["FiktivesZentralbeckenGrid_GridStyleA102"]; } set { this["FiktivesZentralbeckenGrid_GridStyleA102"] = value; } }
        /// <summary>
        /// Last grid group. A setting added to one group appears in none of the others, so a new
        /// grid option needs one property per group to keep all six alike.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color OptimierungGrid_BackColorValue { get { return (global::System.Drawing.Color)this["OptimierungGrid_BackColorValue"]; } set { this["OptimierungGrid_BackColorValue"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 10")]
        public global::System.Drawing.SizeF OptimierungGrid_GridCellSize { get { return (global::System.Drawing.SizeF)this["OptimierungGrid_GridCellSize"]; } set { this["OptimierungGrid_GridCellSize"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color OptimierungGrid_GridColorValue { get { return (global::System.Drawing.Color)this["OptimierungGrid_GridColorValue"]; } set { this["OptimierungGrid_GridColorValue"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewSnapStyle OptimierungGrid_GridSnapDrag { get { return (global::Northwoods.Go.GoViewSnapStyle)this["OptimierungGrid_GridSnapDrag"]; } set { this["OptimierungGrid_GridSnapDrag"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::Northwoods.Go.GoViewGridStyle OptimierungGrid_GridStyle { get { return (global::Northwoods.Go.GoViewGridStyle)this["OptimierungGrid_GridStyle"]; } set { this["OptimierungGrid_GridStyle"] = value; } }
        /// <summary>
        /// Defaults to True. The bool is unboxed straight from the store, so the stored object must
        /// be a bool, which the typed setter ensures.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Berichtsassistent_ReportHead { get { return (bool)this["Berichtsassistent_ReportHead"]; } set { this["Berichtsassistent_ReportHead"] = value; } }
        /// <summary>
        /// Nine Firmendaten strings follow, each defaulting to empty text. Their setters accept any
        /// text, null included, without checking it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Firmendaten_Bearbeiter { get { return (string)this["Firmendaten_Bearbeiter"]; } set { this["Firmendaten_Bearbeiter"] = value; } }
        /// <summary>
        /// Buero1 and Buero2 are two independent keys; nothing here joins them.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Firmendaten_Buero1 { get { return (string)this["Firmendaten_Buero1"]; } set { this["Firmendaten_Buero1"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Firmendaten_Buero2 { get { return (string)this["Firmendaten_Buero2"]; } set { this["Firmendaten_Buero2"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Firmendaten_EMail { get { return (string)this["Firmendaten_EMail"]; } set { this["Firmendaten_EMail"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Firmendaten_Fax { get { return (string)this["Firmendaten_Fax"]; } set { this["Firmendaten_Fax"] = value; } }
        /// <summary>
        /// Held as text like the other Firmendaten fields, not as image data.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Firmendaten_Logo { get { return (string)this["Firmendaten_Logo"]; } set { this["Firmendaten_Logo"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Firmendaten_Ort { get { return (string)this["Firmendaten_Ort"]; } set { this["Firmendaten_Ort"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Firmendaten_Strasse { get { return (string)this["Firmendaten_Strasse"]; } set { this["Firmendaten_Strasse"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Firmendaten_Telefon { get { return (string)this["Firmendaten_Telefon"]; } set { this["Firmendaten_Telefon"] = value; } }
        /// <summary>
        /// Defaults to True, so this option is on for any user who has never changed it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GebNsAssiSimZeitAnpassen { get { return (bool)this["GebNsAssiSimZeitAnpassen"]; } set { this["GebNsAssiSimZeitAnpassen"] = value; } }
        /// <summary>
        /// Stored as a plain int with default 0, although ViewOption.HilfeTyp is of the HelpType
        /// enum type. Copying between them needs an explicit cast, and the int can also hold
        /// numbers that no enum member names.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int HelpType { get { return (int)this["HelpType"]; } set { this["HelpType"] = value; } }
        /// <summary>
        /// Nine KLaengsschnittInfo flags follow, all defaulting to True, so every one of them is on
        /// until the user turns it off.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KLaengsschnittInfo_Bezeichnung { get { return (bool)this["KLaengsschnittInfo_Bezeichnung"]; } set { this["KLaengsschnittInfo_Bezeichnung"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KLaengsschnittInfo_Fliesszeit { get { return (bool)this["KLaengsschnittInfo_Fliesszeit"]; } set { this["KLaengsschnittInfo_Fliesszeit"] = value; } }
        /// <summary>
        /// The Kum flags have keys of their own, apart from Fliesszeit, Laenge and Volumen, so each
        /// Kum flag and its counterpart without Kum are toggled separately.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KLaengsschnittInfo_FliesszeitKum { get { return (bool)this["KLaengsschnittInfo_FliesszeitKum"]; } set { this["KLaengsschnittInfo_FliesszeitKum"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KLaengsschnittInfo_Laenge { get { return (bool)this["KLaengsschnittInfo_Laenge"]; } set { this["KLaengsschnittInfo_Laenge"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KLaengsschnittInfo_LaengeKum { get { return (bool)this["KLaengsschnittInfo_LaengeKum"]; } set { this["KLaengsschnittInfo_LaengeKum"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KLaengsschnittInfo_Querschnittshoehe { get { return (bool)this["KLaengsschnittInfo_Querschnittshoehe"]; } set { this["KLaengsschnittInfo_Querschnittshoehe"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KLaengsschnittInfo_Sohlhoehe { get { return (bool)this["KLaengsschnittInfo_Sohlhoehe"]; } set { this["KLaengsschnittInfo_Sohlhoehe"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KLaengsschnittInfo_Volumen { get { return (bool)this["KLaengsschnittInfo_Volumen"]; } set { this["KLaengsschnittInfo_Volumen"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KLaengsschnittInfo_VolumenKum { get { return (bool)this["KLaengsschnittInfo_VolumenKum"]; } set { this["KLaengsschnittInfo_VolumenKum"] = value; } }
        /// <summary>
        /// The PositionKind enum from the inventory data also types Option_DirectionNewElements and
        /// Option_LabelposNewElements, each with its own default: Top here, Bottom and Right there.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top")]
        public global::Evdania.Kosim.Data.Inventory.PositionKind KLaengsschnittInfo_Navigationspanelposition { get { return (global::Evdania.Kosim.Data.Inventory.PositionKind)this["KLaengsschnittInfo_Navigationspanelposition"]; } set { this["KLaengsschnittInfo_Navigationspanelposition"] = value; } }
        /// <summary>
        /// An int defaulting to 10. No range is enforced here, so zero or negative counts are
        /// stored as assigned.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int KLaengsschnittInfo_Objektanzahl { get { return (int)this["KLaengsschnittInfo_Objektanzahl"]; } set { this["KLaengsschnittInfo_Objektanzahl"] = value; } }
        /// <summary>
        /// A plain string with an empty default; this class neither parses nor checks its content.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KWindows { get { return (string)this["KWindows"]; } set { this["KWindows"] = value; } }
        /// <summary>
        /// Empty by default as well; this class does not check the text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LinkHilfeFAQ { get { return (string)this["LinkHilfeFAQ"]; } set { this["LinkHilfeFAQ"] = value; } }
        /// <summary>
        /// The Option_ settings parallel many ViewOption properties, and their defaults agree with
        /// ViewOption's values: CountMRU 4, DirectionNewElements Bottom, LabelposNewElements Right,
        /// LabelsizeNewElements MinLabel, ShowCommentLayer True, and False for the bool flags that
        /// have a counterpart there.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Option_AusgabeLfdDatei { get { return (bool)this["Option_AusgabeLfdDatei"]; } set { this["Option_AusgabeLfdDatei"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Option_AusgabeOhneJahreswerte { get { return (bool)this["Option_AusgabeOhneJahreswerte"]; } set { this["Option_AusgabeOhneJahreswerte"] = value; } }
        /// <summary>
        /// Defaults to False. Its ViewOption counterpart is Browsable(false), as is the counterpart
        /// of Option_ExpertenmodusIntern.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Option_BeispielKopiert { get { return (bool)this["Option_BeispielKopiert"]; } set { this["Option_BeispielKopiert"] = value; } }
        /// <summary>
        /// The default 4 equals ViewOption.CountMRU. This class does not tie it to the length of
        /// RecentFiles.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int Option_CountMRU { get { return (int)this["Option_CountMRU"]; } set { this["Option_CountMRU"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Option_CreateDSNFile { get { return (bool)this["Option_CreateDSNFile"]; } set { this["Option_CreateDSNFile"] = value; } }
        /// <summary>
        /// CreateDSNFile and CreateFirebirdDB are separate switches, both False by default, so
        /// either, both or neither may be on.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Option_CreateFirebirdDB { get { return (bool)this["Option_CreateFirebirdDB"]; } set { this["Option_CreateFirebirdDB"] = value; } }
        /// <summary>
        /// The default text names the Haltung member of TransporttypKind.
        /// ViewOption.DefaultTransporttypKind has no initializer and starts at the enum's zero
        /// value, which need not be Haltung.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Haltung")]
        public global::Evdania.Kosim.Data.Inventory.TransporttypKind Option_DefaultTransporttypKind { get { return (global::Evdania.Kosim.Data.Inventory.TransporttypKind)this["Option_DefaultTransporttypKind"]; } set { this["Option_DefaultTransporttypKind"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bottom")]
        public global::Evdania.Kosim.Data.Inventory.PositionKind Option_DirectionNewElements { get { return (global::Evdania.Kosim.Data.Inventory.PositionKind)this["Option_DirectionNewElements"]; } set { this["Option_DirectionNewElements"] = value; } }
        /// <summary>
        /// Expertenmodus and ExpertenmodusIntern are separate keys, both False by default, so one
        /// can be set without the other.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Option_Expertenmodus { get { return (bool)this["Option_Expertenmodus"]; } set { this["Option_Expertenmodus"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Option_ExpertenmodusIntern { get { return (bool)this["Option_ExpertenmodusIntern"]; } set { this["Option_ExpertenmodusIntern"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Option_HtmlgenerierungUnterdruecken { get { return (bool)this["Option_HtmlgenerierungUnterdruecken"]; } set { this["Option_HtmlgenerierungUnterdruecken"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Right")]
        public global::Evdania.Kosim.Data.Inventory.PositionKind Option_LabelposNewElements { get { return (global::Evdania.Kosim.Data.Inventory.PositionKind)this["Option_LabelposNewElements"]; } set { this["Option_LabelposNewElements"] = value; } }
        /// <summary>
        /// MinLabel is matched by member name in the LabelKind enum when the default is first read.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MinLabel")]
        public global::Evdania.Kosim.Data.Inventory.LabelKind Option_LabelsizeNewElements { get { return (global::Evdania.Kosim.Data.Inventory.LabelKind)this["Option_LabelsizeNewElements"]; } set { this["Option_LabelsizeNewElements"] = value; } }
        /// <summary>
        /// Option_LfdAusgabe and Option_AusgabeLfdDatei are different keys despite sharing the Lfd
        /// part, and each is stored on its own.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Option_LfdAusgabe { get { return (bool)this["Option_LfdAusgabe"]; } set { this["Option_LfdAusgabe"] = value; } }
        /// <summary>
        /// Among the Option_ flags only this one defaults to True, matching the initializer of
        /// ViewOption.ShowCommentLayer.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Option_ShowCommentLayer { get { return (bool)this["Option_ShowCommentLayer"]; } set { this["Option_ShowCommentLayer"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Option_SimMemory { get { return (bool)this["Option_SimMemory"]; } set { this["Option_SimMemory"] = value; } }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Option_SimulationCSV { get { return (bool)this["Option_SimulationCSV"]; } set { this["Option_SimulationCSV"] = value; } }
        /// <summary>
        /// Kept as text with the default "Alphanumerisch", while ViewOption.Sortierung is the
        /// SortierungKind enum. Any conversion by name succeeds only if the text matches a member
        /// of that enum.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Alphanumerisch")]
        public string Option_Sortierung { get { return (string)this["Option_Sortierung"]; } set { this["Option_Sortierung"] = value; } }
        /// <summary>
        /// An int with default 0, whereas ViewOption.TypAusgabeProzess is of TypAusgabeProcessKind.
        /// Moving values between them needs an explicit cast, and a number that no member names
        /// still casts without error.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Option_TypeAusgabeProzess { get { return (int)this["Option_TypeAusgabeProzess"]; } set { this["Option_TypeAusgabeProzess"] = value; } }
        /// <summary>
        /// The only property without a DefaultSettingValue attribute. Until an array has been
        /// stored, the getter returns null rather than an empty array, so every reader has to check
        /// for null before using it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string[] RecentFiles { get { return (string[])this["RecentFiles"]; } set { this["RecentFiles"] = value; } }
    }
}

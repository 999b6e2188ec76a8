/*
 * Exposes user-scoped settings as typed properties over the string-keyed store of
 * ApplicationSettingsBase. Each getter casts the stored object to the property type, and each
 * setter writes the value back under the same key. Defaults are given as strings that the settings
 * system converts to the property type. One synchronized instance is shared through Default, and
 * values are persisted when Save is called on it.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace Evdania.Viewer.Core.Properties
{
    /// <summary>
    /// The viewer core's user settings (stored by .NET's user settings): the version that last ran, the recently
    /// opened files, the number and date formats of the table windows and whether they show internal columns, the sizes and
    /// colours of the network view.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads goes through one
        /// lock. Every caller of Default gets this same object, so a change made in one place is
        /// seen in all others.
        /// </summary>
        static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedVersion
        {
            // The key string must equal the property name, because the indexer looks the setting
            // up by this name and throws if it is not declared.
            get { return (string)this["LastUsedVersion"]; }
            set { this["LastUsedVersion"] = value; }
        }

        [UserScopedSetting]
        public StringCollection MRU
        {
            get
            {
                // MRU has no DefaultSettingValue, so its stored value starts out null. The first
                // read stores an empty collection, so callers can add entries at once, and later
                // reads return that same collection.
                if (this["MRU"] == null)
                {
                    this["MRU"] = new StringCollection();
                }
                return (StringCollection)this["MRU"];
            }
            set { this["MRU"] = value; }
        }

        /// <summary>
        /// With this format 1234.5 shows as 1,234.500 under the invariant culture; the group and
        /// decimal separators follow the culture that does the formatting.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("#,##0.000")]
        public string NumberFormat
        {
            get { return (string)this["NumberFormat"]; }
            set { this["NumberFormat"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("dd.MM.yyyy HH:mm:ss")]
        public string DateFormat
        {
            get { return (string)this["DateFormat"]; }
            set { this["DateFormat"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool InterneDarstellung
        {
            get { return (bool)this["InterneDarstellung"]; }
            set { this["InterneDarstellung"] = value; }
        }

        // sizes and colours of the network view (read by name through FesteProduktabhaengeEinstellung)

        [UserScopedSetting]
        [DefaultSettingValue("6")]
        public float KnotenSize
        {
            // The cast unboxes, so the stored object must be exactly a float; the settings system
            // converts the default "6" to float because that is the property type.
            get { return (float)this["KnotenSize"]; }
            set { this["KnotenSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public float KnotenSizeEingefaerbt
        {
            get { return (float)this["KnotenSizeEingefaerbt"]; }
            set { this["KnotenSizeEingefaerbt"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public float KanteWidth
        {
            get { return (float)this["KanteWidth"]; }
            set { this["KanteWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public float KanteWidthEingefaerbt
        {
            get { return (float)this["KanteWidthEingefaerbt"]; }
            set { this["KanteWidthEingefaerbt"] = value; }
        }

        /// <summary>
        /// Colour defaults are known colour names, which the Color type converter turns into named
        /// colours such as Blue.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Blue")]
        public global::System.Drawing.Color KanteFarbe0
        {
            get { return (global::System.Drawing.Color)this["KanteFarbe0"]; }
            set { this["KanteFarbe0"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("DarkGreen")]
        public global::System.Drawing.Color KanteFarbeRest
        {
            get { return (global::System.Drawing.Color)this["KanteFarbeRest"]; }
            set { this["KanteFarbeRest"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Red")]
        public global::System.Drawing.Color KnotenFarbeAuslass
        {
            get { return (global::System.Drawing.Color)this["KnotenFarbeAuslass"]; }
            set { this["KnotenFarbeAuslass"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("SaddleBrown")]
        public global::System.Drawing.Color KnotenFarbeVersickerungselement
        {
            get { return (global::System.Drawing.Color)this["KnotenFarbeVersickerungselement"]; }
            set { this["KnotenFarbeVersickerungselement"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("DarkViolet")]
        public global::System.Drawing.Color KnotenFarbeSpeicherschacht
        {
            get { return (global::System.Drawing.Color)this["KnotenFarbeSpeicherschacht"]; }
            set { this["KnotenFarbeSpeicherschacht"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Black")]
        public global::System.Drawing.Color KnotenFarbeRest
        {
            get { return (global::System.Drawing.Color)this["KnotenFarbeRest"]; }
            set { this["KnotenFarbeRest"] = value; }
        }
    }
}

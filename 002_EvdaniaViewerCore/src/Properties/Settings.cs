using System.Collections.Specialized;
using System.Configuration;

namespace Evdania.Viewer.Core.Properties
{
    /// <summary>
    /// The viewer core's user settings (stored by .NET's user settings): the version that last ran, the recently
    /// opened files, the number and date formats of the table windows and whether they show internal columns.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedVersion
        {
            get { return (string)this["LastUsedVersion"]; }
            set { this["LastUsedVersion"] = value; }
        }

        [UserScopedSetting]
        public StringCollection MRU
        {
            get
            {
                if (this["MRU"] == null)
                {
                    this["MRU"] = new StringCollection();
                }
                return (StringCollection)this["MRU"];
            }
            set { this["MRU"] = value; }
        }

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
    }
}

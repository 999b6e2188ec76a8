// The user settings that FrmMain, CDatenbank, CCommandPage and FrmSettings read and save.
namespace LittleQuery.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoCommit
        {
            get { return ((bool)(this["AutoCommit"])); }
            set { this["AutoCommit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CommitOnExit
        {
            get { return ((bool)(this["CommitOnExit"])); }
            set { this["CommitOnExit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowExecutionTime
        {
            get { return ((bool)(this["ShowExecutionTime"])); }
            set { this["ShowExecutionTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowRowCount
        {
            get { return ((bool)(this["ShowRowCount"])); }
            set { this["ShowRowCount"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StopOnError
        {
            get { return ((bool)(this["StopOnError"])); }
            set { this["StopOnError"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Maximized
        {
            get { return ((bool)(this["Maximized"])); }
            set { this["Maximized"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public float FontSize
        {
            get { return ((float)(this["FontSize"])); }
            set { this["FontSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public float FontSizeGrid
        {
            get { return ((float)(this["FontSizeGrid"])); }
            set { this["FontSizeGrid"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int MaxMRU
        {
            get { return ((int)(this["MaxMRU"])); }
            set { this["MaxMRU"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Tabs
        {
            get { return ((int)(this["Tabs"])); }
            set { this["Tabs"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection MRU
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["MRU"])); }
            set { this["MRU"] = value; }
        }
    }
}

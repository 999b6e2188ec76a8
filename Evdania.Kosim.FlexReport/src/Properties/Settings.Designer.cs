// The user settings of the report dialog (FormBerichtDorrinex), read when it opens and saved when it closes. Texts default to
// the designer's texts, rich texts to an empty RTF document, colours to orange, green and blue (ARGB), the return period to none.
namespace Evdania.Kosim.FlexReport.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Katalog
        {
            get { return ((string)(this["Katalog"])); }
            set { this["Katalog"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Berichtsvorlage
        {
            get { return ((string)(this["Berichtsvorlage"])); }
            set { this["Berichtsvorlage"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Luftbild
        {
            get { return ((string)(this["Luftbild"])); }
            set { this["Luftbild"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Lageplan
        {
            get { return ((string)(this["Lageplan"])); }
            set { this["Lageplan"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Systemgrafik
        {
            get { return ((string)(this["Systemgrafik"])); }
            set { this["Systemgrafik"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Erläuterungen zum Plan")]
        public string TextPlan
        {
            get { return ((string)(this["TextPlan"])); }
            set { this["TextPlan"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Ueberflutungsnachweis
        {
            get { return ((string)(this["Ueberflutungsnachweis"])); }
            set { this["Ueberflutungsnachweis"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Einleitbegrenzung
        {
            get { return ((string)(this["Einleitbegrenzung"])); }
            set { this["Einleitbegrenzung"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WbWerteAbflussNachher
        {
            get { return ((string)(this["WbWerteAbflussNachher"])); }
            set { this["WbWerteAbflussNachher"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WbWerteVerdNachher
        {
            get { return ((string)(this["WbWerteVerdNachher"])); }
            set { this["WbWerteVerdNachher"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WbWerteVersickNachher
        {
            get { return ((string)(this["WbWerteVersickNachher"])); }
            set { this["WbWerteVersickNachher"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WbWerteAbflussVorher
        {
            get { return ((string)(this["WbWerteAbflussVorher"])); }
            set { this["WbWerteAbflussVorher"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WbWerteVerdVorher
        {
            get { return ((string)(this["WbWerteVerdVorher"])); }
            set { this["WbWerteVerdVorher"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WbWerteVersickVorher
        {
            get { return ((string)(this["WbWerteVersickVorher"])); }
            set { this["WbWerteVersickVorher"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Wasserbilanz Begleittext")]
        public string WasserbilanzBegleittext
        {
            get { return ((string)(this["WasserbilanzBegleittext"])); }
            set { this["WasserbilanzBegleittext"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\\rtf1\\ansi }")]
        public string SynthtischerNiedrschlBeschr
        {
            get { return ((string)(this["SynthtischerNiedrschlBeschr"])); }
            set { this["SynthtischerNiedrschlBeschr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KostraXml
        {
            get { return ((string)(this["KostraXml"])); }
            set { this["KostraXml"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\\rtf1\\ansi }")]
        public string rtfBestimmungWasserbilanz
        {
            get { return ((string)(this["rtfBestimmungWasserbilanz"])); }
            set { this["rtfBestimmungWasserbilanz"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\\rtf1\\ansi }")]
        public string ZusammenfDorrinexSysteme
        {
            get { return ((string)(this["ZusammenfDorrinexSysteme"])); }
            set { this["ZusammenfDorrinexSysteme"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\\rtf1\\ansi }")]
        public string ZusammenfPlanungsleistung
        {
            get { return ((string)(this["ZusammenfPlanungsleistung"])); }
            set { this["ZusammenfPlanungsleistung"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\\rtf1\\ansi }")]
        public string ZusammenfGewaehr
        {
            get { return ((string)(this["ZusammenfGewaehr"])); }
            set { this["ZusammenfGewaehr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KostraProgramm
        {
            get { return ((string)(this["KostraProgramm"])); }
            set { this["KostraProgramm"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KostraVersion
        {
            get { return ((string)(this["KostraVersion"])); }
            set { this["KostraVersion"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KostraSpalte
        {
            get { return ((string)(this["KostraSpalte"])); }
            set { this["KostraSpalte"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KostraZeile
        {
            get { return ((string)(this["KostraZeile"])); }
            set { this["KostraZeile"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KostraOrt
        {
            get { return ((string)(this["KostraOrt"])); }
            set { this["KostraOrt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KostraKlasse
        {
            get { return ((string)(this["KostraKlasse"])); }
            set { this["KostraKlasse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RegenVerzeichnis
        {
            get { return ((string)(this["RegenVerzeichnis"])); }
            set { this["RegenVerzeichnis"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LzSimulation
        {
            get { return ((bool)(this["LzSimulation"])); }
            set { this["LzSimulation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int WiederkehrzeitIndex
        {
            get { return ((int)(this["WiederkehrzeitIndex"])); }
            set { this["WiederkehrzeitIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-23296")]
        public int ColVerdunstung
        {
            get { return ((int)(this["ColVerdunstung"])); }
            set { this["ColVerdunstung"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-16744448")]
        public int ColVersickerung
        {
            get { return ((int)(this["ColVersickerung"])); }
            set { this["ColVersickerung"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-16776961")]
        public int ColAbfluss
        {
            get { return ((int)(this["ColAbfluss"])); }
            set { this["ColAbfluss"] = value; }
        }
    }
}

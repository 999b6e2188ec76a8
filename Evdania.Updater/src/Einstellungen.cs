/*
 * Holds the updater's per-user settings as one shared ApplicationSettingsBase object reached
 * through Instance. Each property reads and writes the base indexer under its own name, so values
 * reach the user-scoped store once Save is called. On the first load of a settings file, the
 * SettingsLoaded handler checks FirstTime. If an earlier version's file had already been used, it
 * calls Upgrade to carry those values over, then clears FirstTime and saves. The download dialog
 * reads its proxy values from here.
 */
using System;
using System.Configuration.Internal;
using System.Windows.Forms;
using System.Configuration;
using System.Security.AccessControl;

namespace Evdania.Updater
{
    /// <summary>
    /// Zentrale Singleton-Klasse zur Verwaltung der Application Settings.
    /// </summary>
    public class Einstellungen : ApplicationSettingsBase
    {
        /// <summary>
        /// liefert die einzige Instanz der Einstellungen
        /// </summary>
        public static Einstellungen Instance
        {
            get
            {
                // The lock covers both the null check and the creation, so two threads asking for
                // the first time at once still share one instance.
                lock (lockObject)
                {
                    if (instance == null)
                    {
                        instance = new Einstellungen();
                    }

                    return instance;
                }
            }
        }

        /// <summary>
        /// Protected so other code goes through Instance; the handler is attached here, before any
        /// property access triggers loading and raises SettingsLoaded.
        /// </summary>
        protected Einstellungen ()
        {
            // Führt beim ersten Start einer neuen Version einen Upgrade der User.Config durch.
            this.SettingsLoaded += new SettingsLoadedEventHandler(SettingsLoadedEventHandler);
        }

        private void SettingsLoadedEventHandler(object sender, SettingsLoadedEventArgs e)
        {
            // FirstTime keeps its default True only in a settings file that was never saved with
            // false, such as the fresh per-version file a new application version starts with.
            if (FirstTime)
            {
                bool bFirstTime = true;
                // With no earlier version, GetPreviousVersion throws or yields null, and unboxing
                // null to bool throws; the empty catch then leaves bFirstTime true, so no Upgrade
                // runs. Example: version 1 saved false, version 2 loads True, reads false from
                // version 1 and upgrades.
                try
                {
                    bFirstTime = (bool)GetPreviousVersion("FirstTime");
                }
                catch
                {

                }
                // Prüfung ob User aktuell ist
                if (!bFirstTime)
                {
                    // Upgrade durchführen um evtl neue Settings zu berücksichtigen
                    Upgrade();
                }

                // Saving false at once makes every later load skip this block; Upgrade has already
                // copied the earlier FirstTime value, so this only matters when no upgrade ran.
                FirstTime = false;
                // jetzt speichern
                Save ();
            }
        }

        /// <summary>
        /// Every indexer key in this class must match its property name exactly, or the base class
        /// throws on access.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FirstTime
        {
            get
            {
                return (bool)this[ "FirstTime"];
            }
            set
            {
                this["FirstTime"] = value;
            }
        }

        /// <summary>
        /// The default string is converted to DateTime by the settings infrastructure when no
        /// stored value exists.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValue ( "1/1/1700 00:00")]
        public System.DateTime LastUpdateSearch
        {
            get
            {
                return ((System.DateTime)(this["LastUpdateSearch"]));
            }
            set
            {
                this["LastUpdateSearch"] = value;
            }
        }
        [UserScopedSettingAttribute()]
        [DefaultSettingValue ( "1")]
        public int UpdateSuchFrequenz
        {
            get
            {
                return ((int)(this["UpdateSuchFrequenz"]));
            }
            set
            {
                this["UpdateSuchFrequenz"] = value;
            }
        }
        [UserScopedSettingAttribute()]
        [DefaultSettingValue ("true")]
        public bool UpdateSuche
        {
            get
            {
                return ((bool)(this["UpdateSuche"]));
            }
            set
            {
                this["UpdateSuche"] = value;
            }
        }
        [UserScopedSettingAttribute()]
        [DefaultSettingValue ( "true")]
        public bool UpgradeSuche
        {
            get
            {
                return ((bool)(this["UpgradeSuche"]));
            }
            set
            {
                this["UpgradeSuche"] = value;
            }
        }
		/// <summary>
		/// gibt an, ob ein eigener Proxy genutzt werden soll; Auto-Detect ist nicht immer wünschenswert,
		/// daher kann die Einstellung im Dialog gepflegt werden
		/// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValue("false")]
        public bool UseWebProxy
        {
            get
            {
                return ((bool)(this["UseWebProxy"]));
            }
            set
            {
                this["UseWebProxy"] = value;
            }
        }
        /// <summary>
        /// Only consulted when UseWebProxy is true; then WebProxyUser and WebProxyPwd become the
        /// proxy credentials for downloads.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValue ( "false")]
        public bool WebProxyAuthent
        {
            get
            {
                return ((bool)(this["WebProxyAuthent"]));
            }
            set
            {
                this["WebProxyAuthent"] = value;
            }
        }
        /// <summary>
        /// Host part of the proxy; the download dialog builds the address as WebProxy + ":" +
        /// WebProxyPort.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValue ("")]
        public string WebProxy
        {
            get
            {
                return ((string)(this["WebProxy"]));
            }
            set
            {
                this["WebProxy"] = value;
            }
        }
        [UserScopedSettingAttribute()]
        [DefaultSettingValue ("")]
        public string WebProxyUser
        {
            get
            {
                return ((string)(this["WebProxyUser"]));
            }
            set
            {
                this["WebProxyUser"] = value;
            }
        }
        /// <summary>
        /// Kept as text because the shown code only concatenates it into the proxy address and
        /// never parses it as a number.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValue ("")]
        public string WebProxyPort
        {
            get
            {
                return ((string)(this["WebProxyPort"]));
            }
            set
            {
                this["WebProxyPort"] = value;
            }
        }
        [UserScopedSettingAttribute()]
        [DefaultSettingValue ("")]
        public string WebProxyPwd
        {
            get
            {
                return ((string)(this["WebProxyPwd"]));
            }
            set
            {
                this["WebProxyPwd"] = value;
            }
        }

        /// <summary>
        /// Created on first use of Instance; both fields are static so every caller shares them.
        /// </summary>
        private static Einstellungen instance = null;
        private static readonly object lockObject = new object();
    }
}

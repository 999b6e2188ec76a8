/*
 * Keeps per-user settings through ApplicationSettingsBase, reached through one lazily created
 * instance behind a lock. Each property reads or writes the base indexer under its own name, and
 * the string defaults are converted to the property type when nothing is stored yet. When the
 * settings load, a handler checks FirstTime. If it is still true, the handler tries to read
 * FirstTime from a previous version's store, calls Upgrade when that value was false, then sets
 * FirstTime to false and saves. As a result, migration happens once per fresh store. The proxy
 * values are read by FrmUpdateMeldung2 when it builds its WebClient.
 */
using System;

namespace Evdania.Updater
{
    /// <summary>
    /// Klasse Einstellungen
    /// 
    /// Used applications-settings design pattern
    /// Non-string values are deserialized from XML strings.
    /// 
    /// For further reference, please visit
    /// http://www.csharphelp.com/archives2/archive334.html
    /// or
    /// http://www.gotdotnet.com/community/usersamples/default.aspx?query=settings
    /// 
    /// </summary>
    /// 
    public class Einstellungen : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Created on the first read of Instance and reused for the rest of the process. It is
        /// never reset.
        /// </summary>
        private static Einstellungen instance = null;
        /// <summary>
        /// Instance locks on this object so that concurrent first reads construct only one object.
        /// </summary>
        private static readonly object lockObject = new object();

        public static Einstellungen Instance
        {
            get
            {
                // The lock is taken on every read, not only the first, so the null check and the
                // assignment can never interleave between threads.
                lock (lockObject)
                {
                    if (instance == null)
                        instance = new Einstellungen();
                    return instance;
                }
            }
        }

        /// <summary>
        /// Protected, so outside code goes through Instance. ApplicationSettingsBase loads values
        /// lazily on the first property access and raises SettingsLoaded then, so the handler is
        /// attached here before any property can be read.
        /// </summary>
        protected Einstellungen() 
        {
            // Attaches an event-handler, so we can check
            // later if it's the first run
            SettingsLoaded += new System.Configuration.SettingsLoadedEventHandler(SettingsLoadedEventHandler);
        }

        private void SettingsLoadedEventHandler(object sender, System.Configuration.SettingsLoadedEventArgs e)
        {
            // Let's check if it's the first time usage
            if (this.FirstTime)
            {
                // Ok, it was the first time usage
                // Let's check if a previous version was stored

                bool bLastFirstTime = true;
                // GetPreviousVersion returns null when no earlier store exists, and unboxing null
                // to bool throws. The empty catch then leaves bLastFirstTime true, which means no
                // upgrade.
                try
                {
                    bLastFirstTime = (bool)this.GetPreviousVersion("FirstTime");
                }
                catch { }

                // Only a previous store that had already recorded FirstTime as false causes its
                // values to be copied into the current version.
                if (bLastFirstTime == false)
                    // Let's upgrade the settings
                    Upgrade();

                // At the end we'll store the value for the next time
                FirstTime = false;
                // Persisting FirstTime as false makes the next load skip this whole block.
                Save();
            }
        }

        /// <summary>
        /// Defaults to true, so a new or reset user store enters the migration check in the load
        /// handler exactly once.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool FirstTime
        {
            get { return ((bool)(this["FirstTime"])); }
            set { this["FirstTime"] = value; }
        }

        /// <summary>
        /// When nothing is stored, the settings infrastructure parses this string into a DateTime,
        /// giving a fixed date far in the past.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("1/1/1700 00:00")]
        [global::System.Configuration.UserScopedSettingAttribute()]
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

        /// <summary>
        /// Stored as int and converted from the string default; the shown code does not fix a unit
        /// for it.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Configuration.UserScopedSettingAttribute()]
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

        [global::System.Configuration.DefaultSettingValueAttribute("true")]
        [global::System.Configuration.UserScopedSettingAttribute()]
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

        [global::System.Configuration.DefaultSettingValueAttribute("true")]
        [global::System.Configuration.UserScopedSettingAttribute()]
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
        /// Gates all proxy use in FrmUpdateMeldung2.DownloadFile; the other WebProxy values are
        /// read only when this is true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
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
        /// When true, WebProxyUser and WebProxyPwd become the proxy's NetworkCredential with an
        /// empty domain.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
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
        /// Host part of the proxy address. The download code joins it with WebProxyPort as host +
        /// ":" + port, so both are plain strings.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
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

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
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
        /// Kept as a string, not an int, because it is only ever concatenated into the address
        /// text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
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

        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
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
    }
}

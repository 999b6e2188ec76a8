/*
 * Provides static application helpers: the WinForms startup path and company name, a check of the
 * KOSIM7intern environment variable, and switching the thread's UI language. SetCurrentLanguage
 * asks LizenzManager whether a language may be used and calls SwitchLang only when it is allowed
 * or the licence is a demo. SwitchLang records the chosen tag in CurrentLanguage, and the two
 * converters map between ESprache and tags, falling back to German.
 */
using Evdania.Kosim.Misc.CustomControls;
using System;
using Evdania.Kosim.Data.Inventory;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;


namespace Evdania.Kosim.View.Licence
{
    internal class HelperClassGeneral
    {

        public static string StartupPath
        {
            get { return Application.StartupPath; }
        }

        /// <summary>
        /// Licence-checked form, the same as passing bSkipLic as false.
        /// </summary>
        public static bool SetCurrentLanguage(ESprache Sprache, string strHelpfile)
        {
            return
                HelperClassGeneral.SetCurrentLanguage(Sprache,
                    strHelpfile, false);
        }
        public static string CompanyName
        {
            get
            {
                return Application.CompanyName;
            }
        }


        /// <summary>
        /// bSkipLic bypasses IsLangAllowed, but a denied language still switches in demo mode;
        /// returns whether the switch happened.
        /// </summary>
        public static bool SetCurrentLanguage(ESprache Sprache,
            string strHelpfile,
            bool bSkipLic)
        {
            bool bAllowLang = false;
            if (!bSkipLic)
            {
                bAllowLang = LizenzManager.Instance.IsLangAllowed(Sprache);
            }
            else
            {
                bAllowLang = true;
            }
            if (bAllowLang || LizenzManager.Instance.IsDemo)
            {
                HelperClassGeneral.SwitchLang(Sprache, strHelpfile);
                return true;
            }
            else
            {
                return false;
            }

        }


        public static bool KOSIM7Intern()
        {

            // Umgebungsvariablen auslesen           
            string variable = Environment.GetEnvironmentVariable("KOSIM7intern");

            // Only a value that trims to exactly "1" counts: " 1 " gives true, while "11", "0" or
            // an unset variable give false.
            return (!string.IsNullOrEmpty(variable)) && variable.Trim() == "1";
        }
        public HelperClassGeneral()
        {
        }

        public static string CurrentLanguage { get; private set; } = Sprache2LanguageTag(ESprache.german);
        public static void SwitchLang(ESprache sprache, string strHelpfile)
        {
            string cultureTag = Sprache2LanguageTag(sprache);
            // Only the UI culture takes the new tag; number and date formats are copied from
            // CurrentCulture, so formatting keeps the thread's existing conventions while
            // resources follow the chosen language.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cultureTag);
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture; // current culture
            ci.NumberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat;
            ci.DateTimeFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat;

            CurrentLanguage = cultureTag;
        }

        /// <summary>
        /// set language from first of licenced KOSIM-Lang
        /// </summary>
        public static ESprache SwitchToFirstLicencedLanguage(string strHelpfile)
        {
            // Takes the licence's first language without any IsLangAllowed check.
            ESprache sprache = LizenzManager.Instance.GetFirstLicencedLang();
            SwitchLang(sprache, strHelpfile);
            return sprache;
        }

        /// <summary>
        /// initialized variable <see cref="CurrentLanguage"/>, offers Language-TAG
        /// </summary>
        public static string Sprache2LanguageTag(ESprache Sprache)
        {
            switch (Sprache)
            {
                case ESprache.german:
                    return "de";
                case ESprache.english:
                    return "en";
            }
            // Any ESprache other than german or english maps to "de".
            return "de";
        }

        public static ESprache LanguageTag2Sprache(string tag)
        {
            // Unknown tags and null reach default, so "fr" or null yield german; only "en" gives
            // english.
            switch (tag)
            {
                case "en":
                    return ESprache.english;
                case "de":
                    return ESprache.german;
                default:
                    return ESprache.german;
            }
        }
    }
}

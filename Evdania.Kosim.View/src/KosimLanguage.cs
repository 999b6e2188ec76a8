/*
 * Keeps static licensing flags shared across the process and answers whether a given language may
 * be used, with demo mode allowing every language.
 */
namespace Evdania.Kosim.View {
    #region

    using Evdania.Kosim.Data.Inventory;

    #endregion

    public class KosimLanguage {
        #region Public Properties

        public static bool IsDemo { get; set; }

        public static bool EnglishModuleLicensed { get; set; }

        public static bool GermanModuleLicensed { get; set; }

        public static ESprache FirstLicensedLanguage { get; set; }

        #endregion

        /// <summary>
        /// Prüft, ob die übergebene Sprache lizenziert ist.
        /// </summary>
        public static bool IsSpracheLicensed(ESprache sprache) {
            // Demo mode overrides the per-language flags, so any language counts as licensed.
            if (IsDemo) {
                return true;
            }

            if (sprache == ESprache.german) {
                return GermanModuleLicensed;
            }

            if (sprache == ESprache.english) {
                return EnglishModuleLicensed;
            }

            // Outside demo mode, any language other than German or English is treated as
            // unlicensed.
            return false;
        }
    }
}

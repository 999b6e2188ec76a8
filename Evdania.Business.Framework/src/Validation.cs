/*
 * Message texts for validation rules, read from the resource set
 * "Evdania.Business.Framework.Validation" embedded in this assembly. The ResourceManager is built
 * on first use and then shared by every message property. Each property looks up its key again on
 * every read, so a change to Culture affects all texts read afterwards.
 */
using System.Globalization;
using System.Resources;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Meldungen der Prüfregeln (Validation.resx)
    /// </summary>
    internal static class Validation
    {
        /// <summary>
        /// Stays null until ResourceManager is first read; after that it holds the one shared
        /// manager.
        /// </summary>
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            // The ?? assignment creates the manager on the first read only; later reads return the
            // stored instance.
            get { return resourceManager ?? (resourceManager = new ResourceManager("Evdania.Business.Framework.Validation", typeof(Validation).Assembly)); }
        }

        /// <summary>
        /// When Culture is null, ResourceManager.GetString falls back to the current UI culture of
        /// the thread.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string LaengenFehler
        {
            // GetString returns null when the key is missing from the resource set, so callers can
            // get null here and from every other message property.
            get { return ResourceManager.GetString("LaengenFehler", Culture); }
        }

        internal static string PatternFehler
        {
            get { return ResourceManager.GetString("PatternFehler", Culture); }
        }

        internal static string RangeInclude
        {
            get { return ResourceManager.GetString("RangeInclude", Culture); }
        }

        internal static string RangeIncludeLower
        {
            get { return ResourceManager.GetString("RangeIncludeLower", Culture); }
        }

        internal static string RangeIncludeUpper
        {
            get { return ResourceManager.GetString("RangeIncludeUpper", Culture); }
        }

        internal static string RangeExclude
        {
            get { return ResourceManager.GetString("RangeExclude", Culture); }
        }

        internal static string RangeExcludeLower
        {
            get { return ResourceManager.GetString("RangeExcludeLower", Culture); }
        }

        internal static string RangeExcludeUpper
        {
            get { return ResourceManager.GetString("RangeExcludeUpper", Culture); }
        }

        internal static string Referenzfehler
        {
            get { return ResourceManager.GetString("Referenzfehler", Culture); }
        }

        internal static string UniqueFehler
        {
            get { return ResourceManager.GetString("UniqueFehler", Culture); }
        }

        internal static string UniqueFehlerProperty
        {
            get { return ResourceManager.GetString("UniqueFehlerProperty", Culture); }
        }
    }
}

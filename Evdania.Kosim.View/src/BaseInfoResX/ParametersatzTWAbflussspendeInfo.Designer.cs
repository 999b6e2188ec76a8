namespace Evdania.Kosim.View.BaseInfoResX
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class ParametersatzTWAbflussspendeInfo
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ParametersatzTWAbflussspendeInfo()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Evdania.Kosim.View.BaseInfoResX.ParametersatzTWAbflussspendeInfo", typeof(ParametersatzTWAbflussspendeInfo).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string Text(string key)
        {
            return ResourceManager.GetString(key, resourceCulture);
        }

        internal static string Beschreibung { get { return Text("Beschreibung"); } }
        internal static string BeschreibungCategory { get { return Text("BeschreibungCategory"); } }
        internal static string BeschreibungDescription { get { return Text("BeschreibungDescription"); } }
        internal static string Bezeichnung { get { return Text("Bezeichnung"); } }
        internal static string BezeichnungCategory { get { return Text("BezeichnungCategory"); } }
        internal static string BezeichnungDescription { get { return Text("BezeichnungDescription"); } }
        internal static string PeriodeSpezifischerFremdwasseranfall { get { return Text("PeriodeSpezifischerFremdwasseranfall"); } }
        internal static string PeriodeSpezifischerFremdwasseranfallCategory { get { return Text("PeriodeSpezifischerFremdwasseranfallCategory"); } }
        internal static string PeriodeSpezifischerFremdwasseranfallDescription { get { return Text("PeriodeSpezifischerFremdwasseranfallDescription"); } }
        internal static string PeriodeSpezifischerWasserverbrauch { get { return Text("PeriodeSpezifischerWasserverbrauch"); } }
        internal static string PeriodeSpezifischerWasserverbrauchCategory { get { return Text("PeriodeSpezifischerWasserverbrauchCategory"); } }
        internal static string PeriodeSpezifischerWasserverbrauchDescription { get { return Text("PeriodeSpezifischerWasserverbrauchDescription"); } }
        internal static string SpezifischerFremdwasseranfall { get { return Text("SpezifischerFremdwasseranfall"); } }
        internal static string SpezifischerFremdwasseranfallCategory { get { return Text("SpezifischerFremdwasseranfallCategory"); } }
        internal static string SpezifischerFremdwasseranfallDescription { get { return Text("SpezifischerFremdwasseranfallDescription"); } }
        internal static string SpezifischerWasserverbrauch { get { return Text("SpezifischerWasserverbrauch"); } }
        internal static string SpezifischerWasserverbrauchCategory { get { return Text("SpezifischerWasserverbrauchCategory"); } }
        internal static string SpezifischerWasserverbrauchDescription { get { return Text("SpezifischerWasserverbrauchDescription"); } }
        internal static string StoffTWElement { get { return Text("StoffTWElement"); } }
        internal static string StoffTWElementCategory { get { return Text("StoffTWElementCategory"); } }
        internal static string StoffTWElementDescription { get { return Text("StoffTWElementDescription"); } }
        internal static string TypSpezifischerFremdwasseranfall { get { return Text("TypSpezifischerFremdwasseranfall"); } }
        internal static string TypSpezifischerFremdwasseranfallCategory { get { return Text("TypSpezifischerFremdwasseranfallCategory"); } }
        internal static string TypSpezifischerFremdwasseranfallDescription { get { return Text("TypSpezifischerFremdwasseranfallDescription"); } }
        internal static string TypSpezifischerWasserverbrauch { get { return Text("TypSpezifischerWasserverbrauch"); } }
        internal static string TypSpezifischerWasserverbrauchCategory { get { return Text("TypSpezifischerWasserverbrauchCategory"); } }
        internal static string TypSpezifischerWasserverbrauchDescription { get { return Text("TypSpezifischerWasserverbrauchDescription"); } }
    }
}

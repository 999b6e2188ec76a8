namespace Evdania.Kosim.View.BaseInfoResX
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class ParametersatzAbflussNatuerlichInfo
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ParametersatzAbflussNatuerlichInfo()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Evdania.Kosim.View.BaseInfoResX.ParametersatzAbflussNatuerlichInfo", typeof(ParametersatzAbflussNatuerlichInfo).Assembly);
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

        internal static string Basisabflussspende { get { return Text("Basisabflussspende"); } }
        internal static string BasisabflussspendeCategory { get { return Text("BasisabflussspendeCategory"); } }
        internal static string BasisabflussspendeDescription { get { return Text("BasisabflussspendeDescription"); } }
        internal static string Beschreibung { get { return Text("Beschreibung"); } }
        internal static string BeschreibungCategory { get { return Text("BeschreibungCategory"); } }
        internal static string BeschreibungDescription { get { return Text("BeschreibungDescription"); } }
        internal static string Bezeichnung { get { return Text("Bezeichnung"); } }
        internal static string BezeichnungCategory { get { return Text("BezeichnungCategory"); } }
        internal static string BezeichnungDescription { get { return Text("BezeichnungDescription"); } }
        internal static string CharakteristischeRegenspende1 { get { return Text("CharakteristischeRegenspende1"); } }
        internal static string CharakteristischeRegenspende1Category { get { return Text("CharakteristischeRegenspende1Category"); } }
        internal static string CharakteristischeRegenspende1Description { get { return Text("CharakteristischeRegenspende1Description"); } }
        internal static string CharakteristischeRegenspende2 { get { return Text("CharakteristischeRegenspende2"); } }
        internal static string CharakteristischeRegenspende2Category { get { return Text("CharakteristischeRegenspende2Category"); } }
        internal static string CharakteristischeRegenspende2Description { get { return Text("CharakteristischeRegenspende2Description"); } }
        internal static string CurveNumber { get { return Text("CurveNumber"); } }
        internal static string CurveNumberCategory { get { return Text("CurveNumberCategory"); } }
        internal static string CurveNumberDescription { get { return Text("CurveNumberDescription"); } }
        internal static string FaktorSpeicherkonstante1 { get { return Text("FaktorSpeicherkonstante1"); } }
        internal static string FaktorSpeicherkonstante1Category { get { return Text("FaktorSpeicherkonstante1Category"); } }
        internal static string FaktorSpeicherkonstante1Description { get { return Text("FaktorSpeicherkonstante1Description"); } }
        internal static string FaktorSpeicherkonstante2 { get { return Text("FaktorSpeicherkonstante2"); } }
        internal static string FaktorSpeicherkonstante2Category { get { return Text("FaktorSpeicherkonstante2Category"); } }
        internal static string FaktorSpeicherkonstante2Description { get { return Text("FaktorSpeicherkonstante2Description"); } }
        internal static string Parametersatztyp { get { return Text("Parametersatztyp"); } }
        internal static string ParametersatztypCategory { get { return Text("ParametersatztypCategory"); } }
        internal static string ParametersatztypDescription { get { return Text("ParametersatztypDescription"); } }
        internal static string PeriodeBasisabfluss { get { return Text("PeriodeBasisabfluss"); } }
        internal static string PeriodeBasisabflussCategory { get { return Text("PeriodeBasisabflussCategory"); } }
        internal static string PeriodeBasisabflussDescription { get { return Text("PeriodeBasisabflussDescription"); } }
        internal static string PsiA { get { return Text("PsiA"); } }
        internal static string PsiACategory { get { return Text("PsiACategory"); } }
        internal static string PsiADescription { get { return Text("PsiADescription"); } }
        internal static string PsiE { get { return Text("PsiE"); } }
        internal static string PsiECategory { get { return Text("PsiECategory"); } }
        internal static string PsiEDescription { get { return Text("PsiEDescription"); } }
        internal static string SpeicherkonstanteKonstant1 { get { return Text("SpeicherkonstanteKonstant1"); } }
        internal static string SpeicherkonstanteKonstant1Category { get { return Text("SpeicherkonstanteKonstant1Category"); } }
        internal static string SpeicherkonstanteKonstant1Description { get { return Text("SpeicherkonstanteKonstant1Description"); } }
        internal static string SpeicherkonstanteKonstant2 { get { return Text("SpeicherkonstanteKonstant2"); } }
        internal static string SpeicherkonstanteKonstant2Category { get { return Text("SpeicherkonstanteKonstant2Category"); } }
        internal static string SpeicherkonstanteKonstant2Description { get { return Text("SpeicherkonstanteKonstant2Description"); } }
        internal static string SpeicherkonstanteMax1 { get { return Text("SpeicherkonstanteMax1"); } }
        internal static string SpeicherkonstanteMax1Category { get { return Text("SpeicherkonstanteMax1Category"); } }
        internal static string SpeicherkonstanteMax1Description { get { return Text("SpeicherkonstanteMax1Description"); } }
        internal static string SpeicherkonstanteMax2 { get { return Text("SpeicherkonstanteMax2"); } }
        internal static string SpeicherkonstanteMax2Category { get { return Text("SpeicherkonstanteMax2Category"); } }
        internal static string SpeicherkonstanteMax2Description { get { return Text("SpeicherkonstanteMax2Description"); } }
        internal static string SpeicherkonstanteNull1 { get { return Text("SpeicherkonstanteNull1"); } }
        internal static string SpeicherkonstanteNull1Category { get { return Text("SpeicherkonstanteNull1Category"); } }
        internal static string SpeicherkonstanteNull1Description { get { return Text("SpeicherkonstanteNull1Description"); } }
        internal static string SpeicherkonstanteNull2 { get { return Text("SpeicherkonstanteNull2"); } }
        internal static string SpeicherkonstanteNull2Category { get { return Text("SpeicherkonstanteNull2Category"); } }
        internal static string SpeicherkonstanteNull2Description { get { return Text("SpeicherkonstanteNull2Description"); } }
        internal static string StartwertBenetzungsspeicher { get { return Text("StartwertBenetzungsspeicher"); } }
        internal static string StartwertBenetzungsspeicherCategory { get { return Text("StartwertBenetzungsspeicherCategory"); } }
        internal static string StartwertBenetzungsspeicherDescription { get { return Text("StartwertBenetzungsspeicherDescription"); } }
        internal static string StartwertInfiltrationsrate { get { return Text("StartwertInfiltrationsrate"); } }
        internal static string StartwertInfiltrationsrateCategory { get { return Text("StartwertInfiltrationsrateCategory"); } }
        internal static string StartwertInfiltrationsrateDescription { get { return Text("StartwertInfiltrationsrateDescription"); } }
        internal static string StartwertMuldenauffuellgrad { get { return Text("StartwertMuldenauffuellgrad"); } }
        internal static string StartwertMuldenauffuellgradCategory { get { return Text("StartwertMuldenauffuellgradCategory"); } }
        internal static string StartwertMuldenauffuellgradDescription { get { return Text("StartwertMuldenauffuellgradDescription"); } }
        internal static string StoffRWElement { get { return Text("StoffRWElement"); } }
        internal static string StoffRWElementCategory { get { return Text("StoffRWElementCategory"); } }
        internal static string StoffRWElementDescription { get { return Text("StoffRWElementDescription"); } }
        internal static string TypBerechnungsverfahren { get { return Text("TypBerechnungsverfahren"); } }
        internal static string TypBerechnungsverfahrenCategory { get { return Text("TypBerechnungsverfahrenCategory"); } }
        internal static string TypBerechnungsverfahrenDescription { get { return Text("TypBerechnungsverfahrenDescription"); } }
        internal static string VBen { get { return Text("VBen"); } }
        internal static string VBenCategory { get { return Text("VBenCategory"); } }
        internal static string VBenDescription { get { return Text("VBenDescription"); } }
        internal static string Verdunstung { get { return Text("Verdunstung"); } }
        internal static string VerdunstungCategory { get { return Text("VerdunstungCategory"); } }
        internal static string VerdunstungDescription { get { return Text("VerdunstungDescription"); } }
        internal static string VMuld { get { return Text("VMuld"); } }
        internal static string VMuldCategory { get { return Text("VMuldCategory"); } }
        internal static string VMuldDescription { get { return Text("VMuldDescription"); } }
    }
}

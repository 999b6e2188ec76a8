namespace Evdania.Kosim.View.BaseInfoResX
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class ParametersatzAbflussUnbefestigtInfo
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ParametersatzAbflussUnbefestigtInfo()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Evdania.Kosim.View.BaseInfoResX.ParametersatzAbflussUnbefestigtInfo", typeof(ParametersatzAbflussUnbefestigtInfo).Assembly);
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

        internal static string Anfangsinfiltrationsrate { get { return Text("Anfangsinfiltrationsrate"); } }
        internal static string AnfangsinfiltrationsrateCategory { get { return Text("AnfangsinfiltrationsrateCategory"); } }
        internal static string AnfangsinfiltrationsrateDescription { get { return Text("AnfangsinfiltrationsrateDescription"); } }
        internal static string Beschreibung { get { return Text("Beschreibung"); } }
        internal static string BeschreibungCategory { get { return Text("BeschreibungCategory"); } }
        internal static string BeschreibungDescription { get { return Text("BeschreibungDescription"); } }
        internal static string Bezeichnung { get { return Text("Bezeichnung"); } }
        internal static string BezeichnungCategory { get { return Text("BezeichnungCategory"); } }
        internal static string BezeichnungDescription { get { return Text("BezeichnungDescription"); } }
        internal static string Bodentyp { get { return Text("Bodentyp"); } }
        internal static string BodentypCategory { get { return Text("BodentypCategory"); } }
        internal static string BodentypDescription { get { return Text("BodentypDescription"); } }
        internal static string CharakteristischeRegenspende { get { return Text("CharakteristischeRegenspende"); } }
        internal static string CharakteristischeRegenspendeCategory { get { return Text("CharakteristischeRegenspendeCategory"); } }
        internal static string CharakteristischeRegenspendeDescription { get { return Text("CharakteristischeRegenspendeDescription"); } }
        internal static string Endinfiltrationsrate { get { return Text("Endinfiltrationsrate"); } }
        internal static string EndinfiltrationsrateCategory { get { return Text("EndinfiltrationsrateCategory"); } }
        internal static string EndinfiltrationsrateDescription { get { return Text("EndinfiltrationsrateDescription"); } }
        internal static string FaktorSpeicherkonstante { get { return Text("FaktorSpeicherkonstante"); } }
        internal static string FaktorSpeicherkonstanteCategory { get { return Text("FaktorSpeicherkonstanteCategory"); } }
        internal static string FaktorSpeicherkonstanteDescription { get { return Text("FaktorSpeicherkonstanteDescription"); } }
        internal static string Parametersatztyp { get { return Text("Parametersatztyp"); } }
        internal static string ParametersatztypCategory { get { return Text("ParametersatztypCategory"); } }
        internal static string ParametersatztypDescription { get { return Text("ParametersatztypDescription"); } }
        internal static string PsiA { get { return Text("PsiA"); } }
        internal static string PsiACategory { get { return Text("PsiACategory"); } }
        internal static string PsiADescription { get { return Text("PsiADescription"); } }
        internal static string PsiE { get { return Text("PsiE"); } }
        internal static string PsiECategory { get { return Text("PsiECategory"); } }
        internal static string PsiEDescription { get { return Text("PsiEDescription"); } }
        internal static string Regenerationskonstante { get { return Text("Regenerationskonstante"); } }
        internal static string RegenerationskonstanteCategory { get { return Text("RegenerationskonstanteCategory"); } }
        internal static string RegenerationskonstanteDescription { get { return Text("RegenerationskonstanteDescription"); } }
        internal static string Rueckgangskonstante { get { return Text("Rueckgangskonstante"); } }
        internal static string RueckgangskonstanteCategory { get { return Text("RueckgangskonstanteCategory"); } }
        internal static string RueckgangskonstanteDescription { get { return Text("RueckgangskonstanteDescription"); } }
        internal static string SpeicherkonstanteKonstant { get { return Text("SpeicherkonstanteKonstant"); } }
        internal static string SpeicherkonstanteKonstantCategory { get { return Text("SpeicherkonstanteKonstantCategory"); } }
        internal static string SpeicherkonstanteKonstantDescription { get { return Text("SpeicherkonstanteKonstantDescription"); } }
        internal static string SpeicherkonstanteMax { get { return Text("SpeicherkonstanteMax"); } }
        internal static string SpeicherkonstanteMaxCategory { get { return Text("SpeicherkonstanteMaxCategory"); } }
        internal static string SpeicherkonstanteMaxDescription { get { return Text("SpeicherkonstanteMaxDescription"); } }
        internal static string SpeicherkonstanteNull { get { return Text("SpeicherkonstanteNull"); } }
        internal static string SpeicherkonstanteNullCategory { get { return Text("SpeicherkonstanteNullCategory"); } }
        internal static string SpeicherkonstanteNullDescription { get { return Text("SpeicherkonstanteNullDescription"); } }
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

// Properties of ResxStrings that the code asks for and no other piece of the class holds
namespace Evdania.Kosim.Data.Process
{
    internal partial class ResxStrings
    {
        /// <summary>
        /// Every getter here goes through the class's ResourceManager with the resourceCulture
        /// field, so they share the culture set for the other ResxStrings texts. Null there means
        /// the thread's current UI culture.
        /// </summary>
        internal static string EMail { get { return ResourceManager.GetString("EMail", resourceCulture); } }
        /// <summary>
        /// The _PDF suffix is part of the literal key. Einstau_PDF and Einstau_SummeAFSUeberlauf
        /// are unrelated entries despite their common prefix.
        /// </summary>
        internal static string Einstau_PDF { get { return ResourceManager.GetString("Einstau_PDF", resourceCulture); } }
        /// <summary>
        /// The four Einstau_Summe keys differ only in the substance name. Each must exist in the
        /// resource file separately, and a missing one yields null rather than an error.
        /// </summary>
        internal static string Einstau_SummeAFSUeberlauf { get { return ResourceManager.GetString("Einstau_SummeAFSUeberlauf", resourceCulture); } }
        internal static string Einstau_SummeBSBUeberlauf { get { return ResourceManager.GetString("Einstau_SummeBSBUeberlauf", resourceCulture); } }
        internal static string Einstau_SummeKNUeberlauf { get { return ResourceManager.GetString("Einstau_SummeKNUeberlauf", resourceCulture); } }
        internal static string Einstau_SummePUeberlauf { get { return ResourceManager.GetString("Einstau_SummePUeberlauf", resourceCulture); } }
        internal static string Einzeleinleiter_PDF { get { return ResourceManager.GetString("Einzeleinleiter_PDF", resourceCulture); } }
        internal static string Einzelflaechen_PDF { get { return ResourceManager.GetString("Einzelflaechen_PDF", resourceCulture); } }
        internal static string Fax { get { return ResourceManager.GetString("Fax", resourceCulture); } }
        /// <summary>
        /// These return the stored text unchanged. No argument is inserted here, so any formatting
        /// is left to the caller.
        /// </summary>
        internal static string FehlerBeimOeffnen { get { return ResourceManager.GetString("FehlerBeimOeffnen", resourceCulture); } }
        internal static string FehlerBeimSpeichern { get { return ResourceManager.GetString("FehlerBeimSpeichern", resourceCulture); } }
        /// <summary>
        /// The four PDF_Modus keys are separate entries. Nothing in this class selects one by mode;
        /// the caller picks the property.
        /// </summary>
        internal static string PDF_ModusBemessung { get { return ResourceManager.GetString("PDF_ModusBemessung", resourceCulture); } }
        internal static string PDF_ModusFZB { get { return ResourceManager.GetString("PDF_ModusFZB", resourceCulture); } }
        internal static string PDF_ModusNachweis { get { return ResourceManager.GetString("PDF_ModusNachweis", resourceCulture); } }
        internal static string PDF_ModusOptimierung { get { return ResourceManager.GetString("PDF_ModusOptimierung", resourceCulture); } }
        internal static string Parametersaetze_PDF { get { return ResourceManager.GetString("Parametersaetze_PDF", resourceCulture); } }
        internal static string Pumpen_PDF { get { return ResourceManager.GetString("Pumpen_PDF", resourceCulture); } }
        /// <summary>
        /// Regelblatt19Details_PDF and Regelblatt19_PDF share a prefix but are matched as whole
        /// keys, so each needs its own entry.
        /// </summary>
        internal static string Regelblatt19Details_PDF { get { return ResourceManager.GetString("Regelblatt19Details_PDF", resourceCulture); } }
        internal static string Regelblatt19_PDF { get { return ResourceManager.GetString("Regelblatt19_PDF", resourceCulture); } }
        /// <summary>
        /// Regenklaerbecken and Regenklaerbecken_PDF are two keys that can hold different text. The
        /// lookup neither strips nor adds the suffix.
        /// </summary>
        internal static string Regenklaerbecken { get { return ResourceManager.GetString("Regenklaerbecken", resourceCulture); } }
        internal static string Regenklaerbecken_PDF { get { return ResourceManager.GetString("Regenklaerbecken_PDF", resourceCulture); } }
        internal static string RegenrueckhaltebeckenDetails_PDF { get { return ResourceManager.GetString("RegenrueckhaltebeckenDetails_PDF", resourceCulture); } }
        internal static string Regenrueckhaltebecken_PDF { get { return ResourceManager.GetString("Regenrueckhaltebecken_PDF", resourceCulture); } }
        internal static string RegenwasserbehandlungDetails_PDF { get { return ResourceManager.GetString("RegenwasserbehandlungDetails_PDF", resourceCulture); } }
        internal static string RegenwasserbehandlungEinstauereignisse_PDF { get { return ResourceManager.GetString("RegenwasserbehandlungEinstauereignisse_PDF", resourceCulture); } }
        internal static string Regenwasserbehandlung_PDF { get { return ResourceManager.GetString("Regenwasserbehandlung_PDF", resourceCulture); } }
        internal static string Regenwassernutzung_PDF { get { return ResourceManager.GetString("Regenwassernutzung_PDF", resourceCulture); } }
        internal static string Regenwetterabfluesse_PDF { get { return ResourceManager.GetString("Regenwetterabfluesse_PDF", resourceCulture); } }
        internal static string Trockenwetterabfluesse_PDF { get { return ResourceManager.GetString("Trockenwetterabfluesse_PDF", resourceCulture); } }
        /// <summary>
        /// Each TyBodenfilter getter has a Lang counterpart under a separate key. Both must exist
        /// in the resource file, or the missing one returns null.
        /// </summary>
        internal static string TyBodenfilterDFB { get { return ResourceManager.GetString("TyBodenfilterDFB", resourceCulture); } }
        internal static string TyBodenfilterDFBLang { get { return ResourceManager.GetString("TyBodenfilterDFBLang", resourceCulture); } }
        internal static string TyBodenfilterFFB { get { return ResourceManager.GetString("TyBodenfilterFFB", resourceCulture); } }
        internal static string TyBodenfilterFFBLang { get { return ResourceManager.GetString("TyBodenfilterFFBLang", resourceCulture); } }
        internal static string Wasserbilanz_Anlagenbezogen_PDF { get { return ResourceManager.GetString("Wasserbilanz_Anlagenbezogen_PDF", resourceCulture); } }
        /// <summary>
        /// A key missing in a specific culture falls back through parent cultures to the neutral
        /// resources. Only when none of them holds it does the getter return null.
        /// </summary>
        internal static string Wasserbilanz_Flaechenbezogen_PDF { get { return ResourceManager.GetString("Wasserbilanz_Flaechenbezogen_PDF", resourceCulture); } }
    }
}

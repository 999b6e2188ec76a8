namespace Evdania.Kosim.View.BaseInfoResX {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    internal partial class kosim_config {
        
        internal static string Mischwasserbauwerk_Breite {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Breite", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Drosselbeiwert {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Drosselbeiwert", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_DrosselkennlinieBenDef {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_DrosselkennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_DrosselleistungKonstant {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_DrosselleistungKonstant", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_DurchmesserDrossel {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_DurchmesserDrossel", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_GanglinieAblauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_GanglinieBeckenueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_GanglinieBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_GanglinieKlaerueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_GanglinieKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_GanglinieWasserstand {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_GanglinieWasserstand", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_GanglinieZulauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Gefaelle {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Gefaelle", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_GKKHoch {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_GKKHoch", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_GKKRechts {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_GKKRechts", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Hilf1 {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Hilf1", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Hilf2 {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Hilf2", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_id {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_id", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_IDBauwerkSteuerung {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_IDBauwerkSteuerung", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_IDBeckenueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_IDBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_IDKlaerueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_IDKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_IDZiel {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_IDZiel", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_KlaerueberlaufkennlinieBenDef {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_KlaerueberlaufkennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Laenge {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Laenge", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_LaengeSchwelleBeckenueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_LaengeSchwelleBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_LaengeSchwelleKlaerueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_LaengeSchwelleKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Maechtigkeit {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Maechtigkeit", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_MaxAbflussKlaerueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_MaxAbflussKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_mischwasserbauwerktyp {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_mischwasserbauwerktyp", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_mNN {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_mNN", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Profilbreite {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Profilbreite", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Profilhoehe {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Profilhoehe", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Profiltyp {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Profiltyp", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_RueckstauBerechnen {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_RueckstauBerechnen", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_RueckstauInRueckstauBW {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_RueckstauInRueckstauBW", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_SchwelleBeckenueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_SchwelleBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_SchwelleKlaerueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_SchwelleKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_SchwelleUeberTiefpunkt {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_SchwelleUeberTiefpunkt", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_SohlhoeheTiefpunkt {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_SohlhoeheTiefpunkt", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Stauraumlaenge {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Stauraumlaenge", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Tiefe {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Tiefe", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Trennschaerfe {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Trennschaerfe", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_TypDrosselabfluss {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_TypDrosselabfluss", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_TypMaxAbflussKlaerueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_TypMaxAbflussKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_TypZusatzanforderungen {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_TypZusatzanforderungen", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_UeberfallbeiwertBeckenueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_UeberfallbeiwertBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_UeberfallbeiwertKlaerueberlauf {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_UeberfallbeiwertKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_UeberlaufEntkoppeln {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_UeberlaufEntkoppeln", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_Volumen {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Volumen", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk_VolumenkennlinieBenDef {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_VolumenkennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Mulde_Anfangsvolumen {
            get {
                return ResourceManager.GetString("Mulde_Anfangsvolumen", resourceCulture);
            }
        }
        
        internal static string Mulde_BeckenOffen {
            get {
                return ResourceManager.GetString("Mulde_BeckenOffen", resourceCulture);
            }
        }
        
        internal static string Mulde_BemessungshaeufigkeitSoll {
            get {
                return ResourceManager.GetString("Mulde_BemessungshaeufigkeitSoll", resourceCulture);
            }
        }
        
        internal static string Mulde_Beschreibung {
            get {
                return ResourceManager.GetString("Mulde_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Mulde_Bezeichnung {
            get {
                return ResourceManager.GetString("Mulde_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Mulde_Boeschungsneigung {
            get {
                return ResourceManager.GetString("Mulde_Boeschungsneigung", resourceCulture);
            }
        }
        
        internal static string Mulde_Breite {
            get {
                return ResourceManager.GetString("Mulde_Breite", resourceCulture);
            }
        }
        
        internal static string Mulde_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Mulde_GanglinieAblauf", resourceCulture);
            }
        }
        
        internal static string Mulde_GanglinieUeberlauf {
            get {
                return ResourceManager.GetString("Mulde_GanglinieUeberlauf", resourceCulture);
            }
        }
        
        internal static string Mulde_GanglinieVersickerung {
            get {
                return ResourceManager.GetString("Mulde_GanglinieVersickerung", resourceCulture);
            }
        }
        
        internal static string Mulde_GanglinieWasserstand {
            get {
                return ResourceManager.GetString("Mulde_GanglinieWasserstand", resourceCulture);
            }
        }
        
        internal static string Mulde_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Mulde_GanglinieZulauf", resourceCulture);
            }
        }
        
        internal static string Mulde_GKKHoch {
            get {
                return ResourceManager.GetString("Mulde_GKKHoch", resourceCulture);
            }
        }
        
        internal static string Mulde_GKKRechts {
            get {
                return ResourceManager.GetString("Mulde_GKKRechts", resourceCulture);
            }
        }
        
        internal static string Mulde_Hilf1 {
            get {
                return ResourceManager.GetString("Mulde_Hilf1", resourceCulture);
            }
        }
        
        internal static string Mulde_Hilf2 {
            get {
                return ResourceManager.GetString("Mulde_Hilf2", resourceCulture);
            }
        }
        
        internal static string Mulde_id {
            get {
                return ResourceManager.GetString("Mulde_id", resourceCulture);
            }
        }
        
        internal static string Mulde_IDBauwerkSteuerung {
            get {
                return ResourceManager.GetString("Mulde_IDBauwerkSteuerung", resourceCulture);
            }
        }
        
        internal static string Mulde_IDUeberlauf {
            get {
                return ResourceManager.GetString("Mulde_IDUeberlauf", resourceCulture);
            }
        }
        
        internal static string Mulde_IDZiel {
            get {
                return ResourceManager.GetString("Mulde_IDZiel", resourceCulture);
            }
        }
        
        internal static string Mulde_KfWert {
            get {
                return ResourceManager.GetString("Mulde_KfWert", resourceCulture);
            }
        }
        
        internal static string Mulde_Laenge {
            get {
                return ResourceManager.GetString("Mulde_Laenge", resourceCulture);
            }
        }
        
        internal static string Mulde_Maechtigkeit {
            get {
                return ResourceManager.GetString("Mulde_Maechtigkeit", resourceCulture);
            }
        }
        
        internal static string Mulde_MaxEinstautiefe {
            get {
                return ResourceManager.GetString("Mulde_MaxEinstautiefe", resourceCulture);
            }
        }
        
        internal static string Mulde_MaxUeberlauf {
            get {
                return ResourceManager.GetString("Mulde_MaxUeberlauf", resourceCulture);
            }
        }
        
        internal static string Mulde_mNN {
            get {
                return ResourceManager.GetString("Mulde_mNN", resourceCulture);
            }
        }
        
        internal static string Mulde_NutzbareFeldkapazitaet {
            get {
                return ResourceManager.GetString("Mulde_NutzbareFeldkapazitaet", resourceCulture);
            }
        }
        
        internal static string Mulde_NutzbaresMuldenvolumen {
            get {
                return ResourceManager.GetString("Mulde_NutzbaresMuldenvolumen", resourceCulture);
            }
        }
        
        internal static string Mulde_TypMaxUeberlauf {
            get {
                return ResourceManager.GetString("Mulde_TypMaxUeberlauf", resourceCulture);
            }
        }
        
        internal static string Mulde_UeberlaufEntkoppeln {
            get {
                return ResourceManager.GetString("Mulde_UeberlaufEntkoppeln", resourceCulture);
            }
        }
        
        internal static string Mulde_Ueberlaufhoehe {
            get {
                return ResourceManager.GetString("Mulde_Ueberlaufhoehe", resourceCulture);
            }
        }
        
        internal static string Mulde_UeberlaufkennlinieBenDef {
            get {
                return ResourceManager.GetString("Mulde_UeberlaufkennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Mulde_VersickerungskennlinieBenDef {
            get {
                return ResourceManager.GetString("Mulde_VersickerungskennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Mulde_VolumenkennlinieBenDef {
            get {
                return ResourceManager.GetString("Mulde_VolumenkennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string NachRegenendeEntleeren {
            get {
                return ResourceManager.GetString("NachRegenendeEntleeren", resourceCulture);
            }
        }
        
        internal static string natuerlich {
            get {
                return ResourceManager.GetString("natuerlich", resourceCulture);
            }
        }
        
        internal static string natürlich {
            get {
                return ResourceManager.GetString("natürlich", resourceCulture);
            }
        }
        
        internal static string NeigungsgruppeA128 {
            get {
                return ResourceManager.GetString("NeigungsgruppeA128", resourceCulture);
            }
        }
        
        internal static string Nein {
            get {
                return ResourceManager.GetString("Nein", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_Attribut {
            get {
                return ResourceManager.GetString("OptimierungSet_Attribut", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_AttributAsInt {
            get {
                return ResourceManager.GetString("OptimierungSet_AttributAsInt", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_AuswahlOptimierung {
            get {
                return ResourceManager.GetString("OptimierungSet_AuswahlOptimierung", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_Bezeichnung {
            get {
                return ResourceManager.GetString("OptimierungSet_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_DiskretisierungOptimierung {
            get {
                return ResourceManager.GetString("OptimierungSet_DiskretisierungOptimierung", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_Einheit {
            get {
                return ResourceManager.GetString("OptimierungSet_Einheit", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_id {
            get {
                return ResourceManager.GetString("OptimierungSet_id", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_IDObjekt {
            get {
                return ResourceManager.GetString("OptimierungSet_IDObjekt", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_Maximum {
            get {
                return ResourceManager.GetString("OptimierungSet_Maximum", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_Minimum {
            get {
                return ResourceManager.GetString("OptimierungSet_Minimum", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_Step {
            get {
                return ResourceManager.GetString("OptimierungSet_Step", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_Typ {
            get {
                return ResourceManager.GetString("OptimierungSet_Typ", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_TypAsString {
            get {
                return ResourceManager.GetString("OptimierungSet_TypAsString", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_UnabhaengigeGroesse {
            get {
                return ResourceManager.GetString("OptimierungSet_UnabhaengigeGroesse", resourceCulture);
            }
        }
        
        internal static string OptimierungSet_Wert {
            get {
                return ResourceManager.GetString("OptimierungSet_Wert", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_Beschreibung {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_Beschreibung", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_Bezeichnung {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_CharakteristischeRegenspende {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_CharakteristischeRegenspende", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_FaktorSpeicherkonstante {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_FaktorSpeicherkonstante", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_flaechentyp {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_flaechentyp", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_id {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_id", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_IDVerdunstung {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_IDVerdunstung", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_parametersatztyp {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_parametersatztyp", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_PsiA {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_PsiA", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_PsiE {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_PsiE", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_SpeicherkonstanteKonstant {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_SpeicherkonstanteKonstant", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_SpeicherkonstanteMax {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_SpeicherkonstanteMax", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_SpeicherkonstanteMin {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_SpeicherkonstanteMin", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_StartwertBenetzungspeicher {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_StartwertBenetzungspeicher", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_StartwertInfiltrationsrate {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_StartwertInfiltrationsrate", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_StartwertMuldenauffuellgrad {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_StartwertMuldenauffuellgrad", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_VBen {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_VBen", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_VMuld {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_VMuld", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussBefestigt_Vorbelegungstyp {
            get {
                return ResourceManager.GetString("ParametersatzAbflussBefestigt_Vorbelegungstyp", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_Basisabflussspende {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_Basisabflussspende", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_Beschreibung {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_Beschreibung", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_Bezeichnung {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_CharakteristischeRegenspende1 {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_CharakteristischeRegenspende1", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_CharakteristischeRegenspende2 {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_CharakteristischeRegenspende2", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_CurveNumber {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_CurveNumber", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_FaktorSpeicherkonstante1 {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_FaktorSpeicherkonstante1", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_FaktorSpeicherkonstante2 {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_FaktorSpeicherkonstante2", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_id {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_id", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_IDPeriodeBasisabfluss {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_IDPeriodeBasisabfluss", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_IDVerdunstung {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_IDVerdunstung", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_parametersatztyp {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_parametersatztyp", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_PsiA {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_PsiA", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_PsiE {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_PsiE", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_SpeicherkonstanteKonstant1 {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_SpeicherkonstanteKonstant1", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_SpeicherkonstanteKonstant2 {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_SpeicherkonstanteKonstant2", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_SpeicherkonstanteMax1 {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_SpeicherkonstanteMax1", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_SpeicherkonstanteMax2 {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_SpeicherkonstanteMax2", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_SpeicherkonstanteMin1 {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_SpeicherkonstanteMin1", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_SpeicherkonstanteMin2 {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_SpeicherkonstanteMin2", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_StartwertBenetzungspeicher {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_StartwertBenetzungspeicher", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_StartwertInfiltrationsrate {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_StartwertInfiltrationsrate", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_StartwertMuldenauffuellgrad {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_StartwertMuldenauffuellgrad", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_TypBerechnungsverfahren {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_TypBerechnungsverfahren", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_TypBodenfeuchte {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_TypBodenfeuchte", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_TypBodenklasse {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_TypBodenklasse", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_VBen {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_VBen", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_VMuld {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_VMuld", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussNatuerlich_Vorbelegungstyp {
            get {
                return ResourceManager.GetString("ParametersatzAbflussNatuerlich_Vorbelegungstyp", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_Anfangsinfiltrationsrate {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_Anfangsinfiltrationsrate", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_Beschreibung {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_Beschreibung", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_Bezeichnung {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_CharakteristischeRegenspende {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_CharakteristischeRegenspende", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_Endinfiltrationsrate {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_Endinfiltrationsrate", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_FaktorSpeicherkonstante {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_FaktorSpeicherkonstante", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_id {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_id", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_IDVerdunstung {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_IDVerdunstung", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_parametersatztyp {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_parametersatztyp", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_PsiA {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_PsiA", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_PsiE {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_PsiE", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_Regenerationskonstante {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_Regenerationskonstante", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_Rueckgangskonstante {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_Rueckgangskonstante", resourceCulture);
            }
        }
    }
}

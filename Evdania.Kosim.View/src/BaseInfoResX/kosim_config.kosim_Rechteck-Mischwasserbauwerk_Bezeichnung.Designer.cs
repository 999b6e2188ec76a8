namespace Evdania.Kosim.View.BaseInfoResX {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class kosim_config {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck ähnelt.
        /// </summary>
        internal static string kosim_Rechteck {
            get {
                return ResourceManager.GetString("kosim_Rechteck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck ähnelt.
        /// </summary>
        internal static string kosim_Rechteck_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Rechteck_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenerationskonstante ähnelt.
        /// </summary>
        internal static string kosim_Regenerationskonstante {
            get {
                return ResourceManager.GetString("kosim_Regenerationskonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenstation ähnelt.
        /// </summary>
        internal static string kosim_Regenstation {
            get {
                return ResourceManager.GetString("kosim_Regenstation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasser ähnelt.
        /// </summary>
        internal static string kosim_Regenwasser {
            get {
                return ResourceManager.GetString("kosim_Regenwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung ähnelt.
        /// </summary>
        internal static string kosim_Regenwassernutzung {
            get {
                return ResourceManager.GetString("kosim_Regenwassernutzung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relativfaktor Dienstag ähnelt.
        /// </summary>
        internal static string kosim_RelativfaktorDienstag {
            get {
                return ResourceManager.GetString("kosim_RelativfaktorDienstag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relativfaktor Donnerstag ähnelt.
        /// </summary>
        internal static string kosim_RelativfaktorDonnerstag {
            get {
                return ResourceManager.GetString("kosim_RelativfaktorDonnerstag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relativfaktor Freitag ähnelt.
        /// </summary>
        internal static string kosim_RelativfaktorFreitag {
            get {
                return ResourceManager.GetString("kosim_RelativfaktorFreitag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relativfaktor Mittwoch ähnelt.
        /// </summary>
        internal static string kosim_RelativfaktorMittwoch {
            get {
                return ResourceManager.GetString("kosim_RelativfaktorMittwoch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relativfaktor Montag ähnelt.
        /// </summary>
        internal static string kosim_RelativfaktorMontag {
            get {
                return ResourceManager.GetString("kosim_RelativfaktorMontag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relativfaktor Samstag ähnelt.
        /// </summary>
        internal static string kosim_RelativfaktorSamstag {
            get {
                return ResourceManager.GetString("kosim_RelativfaktorSamstag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relativfaktor Sonntag ähnelt.
        /// </summary>
        internal static string kosim_RelativfaktorSonntag {
            get {
                return ResourceManager.GetString("kosim_RelativfaktorSonntag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Retention ähnelt.
        /// </summary>
        internal static string kosim_Retention {
            get {
                return ResourceManager.GetString("kosim_Retention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Retention mit Rückstau ähnelt.
        /// </summary>
        internal static string kosim_Retention_mit_Rueckstau {
            get {
                return ResourceManager.GetString("kosim_Retention_mit_Rueckstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RG ähnelt.
        /// </summary>
        internal static string kosim_RG {
            get {
                return ResourceManager.GetString("kosim_RG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RG ähnelt.
        /// </summary>
        internal static string kosim_RG_auto_1 {
            get {
                return ResourceManager.GetString("kosim_RG_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RUE ähnelt.
        /// </summary>
        internal static string kosim_RUE {
            get {
                return ResourceManager.GetString("kosim_RUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückfluss ähnelt.
        /// </summary>
        internal static string kosim_Rueckfluss {
            get {
                return ResourceManager.GetString("kosim_Rueckfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückgangskonstante ähnelt.
        /// </summary>
        internal static string kosim_Rueckgangskonstante {
            get {
                return ResourceManager.GetString("kosim_Rueckgangskonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückstau ähnelt.
        /// </summary>
        internal static string kosim_Rueckstau {
            get {
                return ResourceManager.GetString("kosim_Rueckstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückstau ähnelt.
        /// </summary>
        internal static string kosim_Rueckstau_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Rueckstau_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die s ähnelt.
        /// </summary>
        internal static string kosim_s {
            get {
                return ResourceManager.GetString("kosim_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schaltstufen ähnelt.
        /// </summary>
        internal static string kosim_Schaltstufen {
            get {
                return ResourceManager.GetString("kosim_Schaltstufen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzwasser ähnelt.
        /// </summary>
        internal static string kosim_Schmutzwasser {
            get {
                return ResourceManager.GetString("kosim_Schmutzwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzwasser mit n-bedingtem Fremd ähnelt.
        /// </summary>
        internal static string kosim_Schmutzwasser_mit_n_bedingtem_Frem {
            get {
                return ResourceManager.GetString("kosim_Schmutzwasser_mit_n_bedingtem_Frem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzwasserabfluss ähnelt.
        /// </summary>
        internal static string kosim_Schmutzwasserabfluss {
            get {
                return ResourceManager.GetString("kosim_Schmutzwasserabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzwasserfrachten ähnelt.
        /// </summary>
        internal static string kosim_Schmutzwasserfrachten {
            get {
                return ResourceManager.GetString("kosim_Schmutzwasserfrachten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwelle BÜ ähnelt.
        /// </summary>
        internal static string kosim_Schwelle_BUe {
            get {
                return ResourceManager.GetString("kosim_Schwelle_BUe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwelle KÜ ähnelt.
        /// </summary>
        internal static string kosim_Schwelle_Kue {
            get {
                return ResourceManager.GetString("kosim_Schwelle_Kue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwerpunktlaufzeit ähnelt.
        /// </summary>
        internal static string kosim_Schwerpunktlaufzeit {
            get {
                return ResourceManager.GetString("kosim_Schwerpunktlaufzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwerpunktlaufzeit D_min ähnelt.
        /// </summary>
        internal static string kosim_Schwerpunktlaufzeit_D_min {
            get {
                return ResourceManager.GetString("kosim_Schwerpunktlaufzeit_D_min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwerpunktlaufzeit IW_min ähnelt.
        /// </summary>
        internal static string kosim_Schwerpunktlaufzeit_IW_min {
            get {
                return ResourceManager.GetString("kosim_Schwerpunktlaufzeit_IW_min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwerpunktlaufzeit min ähnelt.
        /// </summary>
        internal static string kosim_Schwerpunktlaufzeit_min {
            get {
                return ResourceManager.GetString("kosim_Schwerpunktlaufzeit_min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsbeginn ähnelt.
        /// </summary>
        internal static string kosim_Simulationsbeginn {
            get {
                return ResourceManager.GetString("kosim_Simulationsbeginn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsende ähnelt.
        /// </summary>
        internal static string kosim_Simulationsende {
            get {
                return ResourceManager.GetString("kosim_Simulationsende", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SKOE ähnelt.
        /// </summary>
        internal static string kosim_SKOE {
            get {
                return ResourceManager.GetString("kosim_SKOE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SKUE ähnelt.
        /// </summary>
        internal static string kosim_SKUE {
            get {
                return ResourceManager.GetString("kosim_SKUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die So_Draenrohr_m ähnelt.
        /// </summary>
        internal static string kosim_So_Draenrohr_m {
            get {
                return ResourceManager.GetString("kosim_So_Draenrohr_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die So_Tiefpunkt ähnelt.
        /// </summary>
        internal static string kosim_So_Tiefpunkt {
            get {
                return ResourceManager.GetString("kosim_So_Tiefpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die So0_m ähnelt.
        /// </summary>
        internal static string kosim_So0_m {
            get {
                return ResourceManager.GetString("kosim_So0_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Soe_m ähnelt.
        /// </summary>
        internal static string kosim_Soe_m {
            get {
                return ResourceManager.GetString("kosim_Soe_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohle_m ähnelt.
        /// </summary>
        internal static string kosim_Sohle_m {
            get {
                return ResourceManager.GetString("kosim_Sohle_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohle_mNN ähnelt.
        /// </summary>
        internal static string kosim_Sohle_mNN {
            get {
                return ResourceManager.GetString("kosim_Sohle_mNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlgefälle ähnelt.
        /// </summary>
        internal static string kosim_Sohlgefaelle {
            get {
                return ResourceManager.GetString("kosim_Sohlgefaelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlgefälle berechnen ähnelt.
        /// </summary>
        internal static string kosim_Sohlgefaelle_berechnen {
            get {
                return ResourceManager.GetString("kosim_Sohlgefaelle_berechnen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlhöhe Pumpensumpf ähnelt.
        /// </summary>
        internal static string kosim_Sohlhoehe_Pumpensumpf {
            get {
                return ResourceManager.GetString("kosim_Sohlhoehe_Pumpensumpf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante k1 ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_k1_min {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_k1_min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante k2 ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_k2_min {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_k2_min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante Konstant ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_Konstant {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_Konstant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante Konstant ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_konstant_1 {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_konstant_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante Konstant ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_Konstant_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_Konstant_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante Max ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_Max {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_Max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante Max ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_Max_1 {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_Max_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante Max ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_Max_2 {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_Max_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante Max ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_Max_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_Max_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante min ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_min {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante Min ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_Min_1 {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_Min_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante Min ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_Min_2 {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_Min_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante Min ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_Min_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_Min_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante Min ähnelt.
        /// </summary>
        internal static string kosim_Speicherkonstante_Min_auto_2 {
            get {
                return ResourceManager.GetString("kosim_Speicherkonstante_Min_auto_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante_Konstant_2 ähnelt.
        /// </summary>
        internal static string kosim_SpeicherkonstanteKonstant2 {
            get {
                return ResourceManager.GetString("kosim_SpeicherkonstanteKonstant2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spez_Fremdwasseranfall ähnelt.
        /// </summary>
        internal static string kosim_Spez_Fremdwasseranfall {
            get {
                return ResourceManager.GetString("kosim_Spez_Fremdwasseranfall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spez_Wasserverbrauch ähnelt.
        /// </summary>
        internal static string kosim_Spez_Wasserverbrauch {
            get {
                return ResourceManager.GetString("kosim_Spez_Wasserverbrauch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standardbem_A128? ähnelt.
        /// </summary>
        internal static string kosim_Standardbem_A128 {
            get {
                return ResourceManager.GetString("kosim_Standardbem_A128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StatVolumenVerringerungQt24 ähnelt.
        /// </summary>
        internal static string kosim_StatVolumenVerringerungQt24 {
            get {
                return ResourceManager.GetString("kosim_StatVolumenVerringerungQt24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Strasse ähnelt.
        /// </summary>
        internal static string kosim_Strasse {
            get {
                return ResourceManager.GetString("kosim_Strasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T ähnelt.
        /// </summary>
        internal static string kosim_T {
            get {
                return ResourceManager.GetString("kosim_T", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_m ähnelt.
        /// </summary>
        internal static string kosim_T_m {
            get {
                return ResourceManager.GetString("kosim_T_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_m ähnelt.
        /// </summary>
        internal static string kosim_T_m_auto_1 {
            get {
                return ResourceManager.GetString("kosim_T_m_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tagesgang ähnelt.
        /// </summary>
        internal static string kosim_Tagesgang {
            get {
                return ResourceManager.GetString("kosim_Tagesgang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die teilbefestigt ähnelt.
        /// </summary>
        internal static string kosim_teilbefestigt {
            get {
                return ResourceManager.GetString("kosim_teilbefestigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die teilbefestigt ähnelt.
        /// </summary>
        internal static string kosim_teilbefestigt_auto_1 {
            get {
                return ResourceManager.GetString("kosim_teilbefestigt_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Telefon ähnelt.
        /// </summary>
        internal static string kosim_Telefon {
            get {
                return ResourceManager.GetString("kosim_Telefon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die tf ähnelt.
        /// </summary>
        internal static string kosim_tf {
            get {
                return ResourceManager.GetString("kosim_tf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Translation ähnelt.
        /// </summary>
        internal static string kosim_Translation {
            get {
                return ResourceManager.GetString("kosim_Translation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transportstrecke ähnelt.
        /// </summary>
        internal static string kosim_Transportstrecke {
            get {
                return ResourceManager.GetString("kosim_Transportstrecke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transporttyp ähnelt.
        /// </summary>
        internal static string kosim_Transporttyp {
            get {
                return ResourceManager.GetString("kosim_Transporttyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trennschärfe ähnelt.
        /// </summary>
        internal static string kosim_Trennschaerfe {
            get {
                return ResourceManager.GetString("kosim_Trennschaerfe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string kosim_Typ {
            get {
                return ResourceManager.GetString("kosim_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string kosim_typ_auto_1 {
            get {
                return ResourceManager.GetString("kosim_typ_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Ber_Speicherk ähnelt.
        /// </summary>
        internal static string kosim_Typ_Ber_Speicherk {
            get {
                return ResourceManager.GetString("kosim_Typ_Ber_Speicherk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Ber_Speicherk_k1 ähnelt.
        /// </summary>
        internal static string kosim_Typ_Ber_Speicherk_k1 {
            get {
                return ResourceManager.GetString("kosim_Typ_Ber_Speicherk_k1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Ber_Speicherk_k2 ähnelt.
        /// </summary>
        internal static string kosim_Typ_Ber_Speicherk_k2 {
            get {
                return ResourceManager.GetString("kosim_Typ_Ber_Speicherk_k2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Drosselabfluss ähnelt.
        /// </summary>
        internal static string kosim_Typ_Drosselabfluss {
            get {
                return ResourceManager.GetString("kosim_Typ_Drosselabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Drosselleistung ähnelt.
        /// </summary>
        internal static string kosim_Typ_Drosselleistung {
            get {
                return ResourceManager.GetString("kosim_Typ_Drosselleistung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Fliesszeit_Kanal ähnelt.
        /// </summary>
        internal static string kosim_Typ_Fliesszeit_Kanal {
            get {
                return ResourceManager.GetString("kosim_Typ_Fliesszeit_Kanal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Fliesszeit_Oberfläche ähnelt.
        /// </summary>
        internal static string kosim_Typ_Fliesszeit_Oberflaeche {
            get {
                return ResourceManager.GetString("kosim_Typ_Fliesszeit_Oberflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Fremdwasseranfall ähnelt.
        /// </summary>
        internal static string kosim_Typ_Fremdwasseranfall {
            get {
                return ResourceManager.GetString("kosim_Typ_Fremdwasseranfall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Länge ähnelt.
        /// </summary>
        internal static string kosim_Typ_Laenge {
            get {
                return ResourceManager.GetString("kosim_Typ_Laenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Max_Niederschlagsbed_Of ähnelt.
        /// </summary>
        internal static string kosim_Typ_Max_Niederschlagsbed_Of {
            get {
                return ResourceManager.GetString("kosim_Typ_Max_Niederschlagsbed_Of", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_max_Qf ähnelt.
        /// </summary>
        internal static string kosim_Typ_max_Qf {
            get {
                return ResourceManager.GetString("kosim_Typ_max_Qf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_max_Queb ähnelt.
        /// </summary>
        internal static string kosim_Typ_max_Queb {
            get {
                return ResourceManager.GetString("kosim_Typ_max_Queb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_max_Ueb ähnelt.
        /// </summary>
        internal static string kosim_Typ_max_Ueb {
            get {
                return ResourceManager.GetString("kosim_Typ_max_Ueb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Qab ähnelt.
        /// </summary>
        internal static string kosim_Typ_Qab {
            get {
                return ResourceManager.GetString("kosim_Typ_Qab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Qab ähnelt.
        /// </summary>
        internal static string kosim_Typ_Qab_1 {
            get {
                return ResourceManager.GetString("kosim_Typ_Qab_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Qab ähnelt.
        /// </summary>
        internal static string kosim_Typ_Qab_2 {
            get {
                return ResourceManager.GetString("kosim_Typ_Qab_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Qab ähnelt.
        /// </summary>
        internal static string kosim_Typ_Qab_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Typ_Qab_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Qkue_x ähnelt.
        /// </summary>
        internal static string kosim_Typ_Qkue_x {
            get {
                return ResourceManager.GetString("kosim_Typ_Qkue_x", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Spez_Fremdwasseranfall ähnelt.
        /// </summary>
        internal static string kosim_Typ_Spez_Fremdwasseranfall {
            get {
                return ResourceManager.GetString("kosim_Typ_Spez_Fremdwasseranfall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Spez_Wasserverbrauch ähnelt.
        /// </summary>
        internal static string kosim_Typ_Spez_Wasserverbrauch {
            get {
                return ResourceManager.GetString("kosim_Typ_Spez_Wasserverbrauch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Überlauf ähnelt.
        /// </summary>
        internal static string kosim_Typ_Ueberlauf {
            get {
                return ResourceManager.GetString("kosim_Typ_Ueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Wasserverbrauch ähnelt.
        /// </summary>
        internal static string kosim_Typ_Wasserverbrauch {
            get {
                return ResourceManager.GetString("kosim_Typ_Wasserverbrauch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TypBoden ähnelt.
        /// </summary>
        internal static string kosim_TypBoden {
            get {
                return ResourceManager.GetString("kosim_TypBoden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Einflusswert_Jahresniederschlags ähnelt.
        /// </summary>
        internal static string kosim_TypEinflusswertJahresniederschlags {
            get {
                return ResourceManager.GetString("kosim_TypEinflusswertJahresniederschlags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TypErgebnisdarstellung ähnelt.
        /// </summary>
        internal static string kosim_TypErgebnisdarstellung {
            get {
                return ResourceManager.GetString("kosim_TypErgebnisdarstellung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TypPeriodevorbelegt ähnelt.
        /// </summary>
        internal static string kosim_TypPeriodevorbelegt {
            get {
                return ResourceManager.GetString("kosim_TypPeriodevorbelegt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TypTranslation ähnelt.
        /// </summary>
        internal static string kosim_TypTranslation {
            get {
                return ResourceManager.GetString("kosim_TypTranslation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überlauf entkoppeln ähnelt.
        /// </summary>
        internal static string kosim_UeberlaufEntkoppeln {
            get {
                return ResourceManager.GetString("kosim_UeberlaufEntkoppeln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überlauf_entkoppeln_ ähnelt.
        /// </summary>
        internal static string kosim_UeberlaufEntkoppeln_auto_1 {
            get {
                return ResourceManager.GetString("kosim_UeberlaufEntkoppeln_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überlauf_entkoppeln_ ähnelt.
        /// </summary>
        internal static string kosim_UeberlaufEntkoppeln_auto_2 {
            get {
                return ResourceManager.GetString("kosim_UeberlaufEntkoppeln_auto_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überlauf_entkoppeln_ ähnelt.
        /// </summary>
        internal static string kosim_UeberlaufEntkoppeln_auto_3 {
            get {
                return ResourceManager.GetString("kosim_UeberlaufEntkoppeln_auto_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überlauf_entkoppeln_ ähnelt.
        /// </summary>
        internal static string kosim_UeberlaufEntkoppeln_auto_4 {
            get {
                return ResourceManager.GetString("kosim_UeberlaufEntkoppeln_auto_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ueberlaufkennlinie_benutzerdef ähnelt.
        /// </summary>
        internal static string kosim_Ueberlaufkennlinie_benutzerdef {
            get {
                return ResourceManager.GetString("kosim_Ueberlaufkennlinie_benutzerdef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überlaufkennlinie_Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_UeberlaufkennlinieBenutzerdefinier {
            get {
                return ResourceManager.GetString("kosim_UeberlaufkennlinieBenutzerdefinier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überlaufkennlinie_Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_UeberlaufkennlinieBenutzerdefinier_auto_1 {
            get {
                return ResourceManager.GetString("kosim_UeberlaufkennlinieBenutzerdefinier_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überlaufkennlinie_Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_UeberlaufkennlinieBenutzerdefinier_auto_2 {
            get {
                return ResourceManager.GetString("kosim_UeberlaufkennlinieBenutzerdefinier_auto_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überlaufkennlinie_Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_UeberlaufkennlinieBenutzerdefinier_auto_3 {
            get {
                return ResourceManager.GetString("kosim_UeberlaufkennlinieBenutzerdefinier_auto_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ueberregnung ähnelt.
        /// </summary>
        internal static string kosim_Ueberregnung {
            get {
                return ResourceManager.GetString("kosim_Ueberregnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unbefestigt ähnelt.
        /// </summary>
        internal static string kosim_unbefestigt {
            get {
                return ResourceManager.GetString("kosim_unbefestigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die undefiniert ähnelt.
        /// </summary>
        internal static string kosim_undefiniert {
            get {
                return ResourceManager.GetString("kosim_undefiniert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die undefiniert ähnelt.
        /// </summary>
        internal static string kosim_undefiniert_auto_1 {
            get {
                return ResourceManager.GetString("kosim_undefiniert_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die undefiniert ähnelt.
        /// </summary>
        internal static string kosim_undefiniert_auto_2 {
            get {
                return ResourceManager.GetString("kosim_undefiniert_auto_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ungleichmaessig ähnelt.
        /// </summary>
        internal static string kosim_ungleichmaessig {
            get {
                return ResourceManager.GetString("kosim_ungleichmaessig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_m ähnelt.
        /// </summary>
        internal static string kosim_V_m {
            get {
                return ResourceManager.GetString("kosim_V_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_m ähnelt.
        /// </summary>
        internal static string kosim_V_m_auto_1 {
            get {
                return ResourceManager.GetString("kosim_V_m_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_m ähnelt.
        /// </summary>
        internal static string kosim_V_m_auto_2 {
            get {
                return ResourceManager.GetString("kosim_V_m_auto_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_nutz_Rigole ähnelt.
        /// </summary>
        internal static string kosim_V_nutz_Rigole {
            get {
                return ResourceManager.GetString("kosim_V_nutz_Rigole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V0_m ähnelt.
        /// </summary>
        internal static string kosim_V0_m {
            get {
                return ResourceManager.GetString("kosim_V0_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V0_m ähnelt.
        /// </summary>
        internal static string kosim_V0_m_auto_1 {
            get {
                return ResourceManager.GetString("kosim_V0_m_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V0_m ähnelt.
        /// </summary>
        internal static string kosim_V0_m_auto_2 {
            get {
                return ResourceManager.GetString("kosim_V0_m_auto_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V0_m ähnelt.
        /// </summary>
        internal static string kosim_V0_m_auto_3 {
            get {
                return ResourceManager.GetString("kosim_V0_m_auto_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vd ähnelt.
        /// </summary>
        internal static string kosim_Vd {
            get {
                return ResourceManager.GetString("kosim_Vd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vd_bei_Regen ähnelt.
        /// </summary>
        internal static string kosim_Vd_bei_Regen {
            get {
                return ResourceManager.GetString("kosim_Vd_bei_Regen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vd_EE ähnelt.
        /// </summary>
        internal static string kosim_Vd_EE {
            get {
                return ResourceManager.GetString("kosim_Vd_EE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vd_Einh ähnelt.
        /// </summary>
        internal static string kosim_Vd_Einh {
            get {
                return ResourceManager.GetString("kosim_Vd_Einh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vd_Typ ähnelt.
        /// </summary>
        internal static string kosim_Vd_Typ {
            get {
                return ResourceManager.GetString("kosim_Vd_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindung ähnelt.
        /// </summary>
        internal static string kosim_Verbindung {
            get {
                return ResourceManager.GetString("kosim_Verbindung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verf_m ähnelt.
        /// </summary>
        internal static string kosim_Verf_m {
            get {
                return ResourceManager.GetString("kosim_Verf_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verf_m ähnelt.
        /// </summary>
        internal static string kosim_Verf_m_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Verf_m_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerungskennlinie_Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_VersickerungskennlinieBenutzerdefi {
            get {
                return ResourceManager.GetString("kosim_VersickerungskennlinieBenutzerdefi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerungskennlinie_Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_VersickerungskennlinieBenutzerdefi_auto_1 {
            get {
                return ResourceManager.GetString("kosim_VersickerungskennlinieBenutzerdefi_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerungskennlinie_Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_VersickerungskennlinieBenutzerdefi_auto_2 {
            get {
                return ResourceManager.GetString("kosim_VersickerungskennlinieBenutzerdefi_auto_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerungskennlinie_Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_VersickerungskennlinieBenutzerdefi_auto_3 {
            get {
                return ResourceManager.GetString("kosim_VersickerungskennlinieBenutzerdefi_auto_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vgw_m ähnelt.
        /// </summary>
        internal static string kosim_Vgw_m {
            get {
                return ResourceManager.GetString("kosim_Vgw_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vgw_uebernehmen ähnelt.
        /// </summary>
        internal static string kosim_Vgw_uebernehmen {
            get {
                return ResourceManager.GetString("kosim_Vgw_uebernehmen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vnutz_m ähnelt.
        /// </summary>
        internal static string kosim_Vnutz_m {
            get {
                return ResourceManager.GetString("kosim_Vnutz_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Voberhalb_m ähnelt.
        /// </summary>
        internal static string kosim_Voberhalb_m {
            get {
                return ResourceManager.GetString("kosim_Voberhalb_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen_Pumpensumpf ähnelt.
        /// </summary>
        internal static string kosim_Volumen_Pumpensumpf {
            get {
                return ResourceManager.GetString("kosim_Volumen_Pumpensumpf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenkennlinieBenutzerdef ähnelt.
        /// </summary>
        internal static string kosim_Volumenkennlinie_benutzerdef {
            get {
                return ResourceManager.GetString("kosim_Volumenkennlinie_benutzerdef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenkennlinieBenutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_VolumenkennlinieBenutzerdefiniert {
            get {
                return ResourceManager.GetString("kosim_VolumenkennlinieBenutzerdefiniert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenkennlinieBenutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_VolumenkennlinieBenutzerdefiniert_auto_1 {
            get {
                return ResourceManager.GetString("kosim_VolumenkennlinieBenutzerdefiniert_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenkennlinieBenutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_VolumenkennlinieBenutzerdefiniert_auto_2 {
            get {
                return ResourceManager.GetString("kosim_VolumenkennlinieBenutzerdefiniert_auto_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenkennlinieBenutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_VolumenkennlinieBenutzerdefiniert_auto_3 {
            get {
                return ResourceManager.GetString("kosim_VolumenkennlinieBenutzerdefiniert_auto_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenkennlinieBenutzerdefiniert ähnelt.
        /// </summary>
        internal static string kosim_VolumenkennlinieBenutzerdefiniert_auto_4 {
            get {
                return ResourceManager.GetString("kosim_VolumenkennlinieBenutzerdefiniert_auto_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die vorbelegt ähnelt.
        /// </summary>
        internal static string kosim_vorbelegt {
            get {
                return ResourceManager.GetString("kosim_vorbelegt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die vorbelegt ähnelt.
        /// </summary>
        internal static string kosim_vorbelegt_auto_1 {
            get {
                return ResourceManager.GetString("kosim_vorbelegt_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die vorbelegt ähnelt.
        /// </summary>
        internal static string kosim_vorbelegt_auto_2 {
            get {
                return ResourceManager.GetString("kosim_vorbelegt_auto_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorbelegt_auto_3 ähnelt.
        /// </summary>
        internal static string kosim_Vorbelegt_auto_3 {
            get {
                return ResourceManager.GetString("kosim_Vorbelegt_auto_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die vorbelegte_Ganglinie ähnelt.
        /// </summary>
        internal static string kosim_vorbelegte_Ganglinie {
            get {
                return ResourceManager.GetString("kosim_vorbelegte_Ganglinie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vret_m ähnelt.
        /// </summary>
        internal static string kosim_Vret_m {
            get {
                return ResourceManager.GetString("kosim_Vret_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vs_m ähnelt.
        /// </summary>
        internal static string kosim_Vs_m {
            get {
                return ResourceManager.GetString("kosim_Vs_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vvor_eintragen ähnelt.
        /// </summary>
        internal static string kosim_Vvor_eintragen {
            get {
                return ResourceManager.GetString("kosim_Vvor_eintragen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wandst_Draenrohr_mm ähnelt.
        /// </summary>
        internal static string kosim_Wandst_Draenrohr_mm {
            get {
                return ResourceManager.GetString("kosim_Wandst_Draenrohr_mm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserverbrauch ähnelt.
        /// </summary>
        internal static string kosim_Wasserverbrauch {
            get {
                return ResourceManager.GetString("kosim_Wasserverbrauch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wst0_m ähnelt.
        /// </summary>
        internal static string kosim_Wst0_m {
            get {
                return ResourceManager.GetString("kosim_Wst0_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die xWertTag ähnelt.
        /// </summary>
        internal static string kosim_XWertTag {
            get {
                return ResourceManager.GetString("kosim_XWertTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitreihe_Menge ähnelt.
        /// </summary>
        internal static string kosim_Zeitreihe_Menge {
            get {
                return ResourceManager.GetString("kosim_Zeitreihe_Menge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitreihe_Verschmutzung ähnelt.
        /// </summary>
        internal static string kosim_Zeitreihe_Verschmutzung {
            get {
                return ResourceManager.GetString("kosim_Zeitreihe_Verschmutzung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitreihenformat ähnelt.
        /// </summary>
        internal static string kosim_Zeitreihenformat {
            get {
                return ResourceManager.GetString("kosim_Zeitreihenformat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitreihenrichtung ähnelt.
        /// </summary>
        internal static string kosim_Zeitreihenrichtung {
            get {
                return ResourceManager.GetString("kosim_Zeitreihenrichtung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitreihenumfang ähnelt.
        /// </summary>
        internal static string kosim_Zeitreihenumfang {
            get {
                return ResourceManager.GetString("kosim_Zeitreihenumfang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitreihenverarbeitung ähnelt.
        /// </summary>
        internal static string kosim_Zeitreihenverarbeitung {
            get {
                return ResourceManager.GetString("kosim_Zeitreihenverarbeitung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitschritt ähnelt.
        /// </summary>
        internal static string kosim_Zeitschritt {
            get {
                return ResourceManager.GetString("kosim_Zeitschritt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulaufganglinie ähnelt.
        /// </summary>
        internal static string kosim_Zulaufganglinie {
            get {
                return ResourceManager.GetString("kosim_Zulaufganglinie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulaufganglinie ähnelt.
        /// </summary>
        internal static string kosim_Zulaufganglinie_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Zulaufganglinie_auto_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kreis ähnelt.
        /// </summary>
        internal static string Kreis {
            get {
                return ResourceManager.GetString("Kreis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Länge ähnelt.
        /// </summary>
        internal static string Laenge {
            get {
                return ResourceManager.GetString("Laenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lehm/Ton ähnelt.
        /// </summary>
        internal static string LehmTon {
            get {
                return ResourceManager.GetString("LehmTon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löß ähnelt.
        /// </summary>
        internal static string Loess {
            get {
                return ResourceManager.GetString("Loess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/s ähnelt.
        /// </summary>
        internal static string lProS {
            get {
                return ResourceManager.GetString("lProS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maul ähnelt.
        /// </summary>
        internal static string Maul {
            get {
                return ResourceManager.GetString("Maul", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mindestkonzentraton ähnelt.
        /// </summary>
        internal static string Mindestkonzentration {
            get {
                return ResourceManager.GetString("Mindestkonzentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mischgebiet ähnelt.
        /// </summary>
        internal static string Mischgebiet {
            get {
                return ResourceManager.GetString("Mischgebiet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mischwasserbauwerk_Absetzwirkung ähnelt.
        /// </summary>
        internal static string Mischwasserbauwerk_Absetzwirkung {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Absetzwirkung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MischwasserbauwerkAbsetzwirkungBeruecksichtigen ähnelt.
        /// </summary>
        internal static string Mischwasserbauwerk_AbsetzwirkungBeruecksichtigen {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_AbsetzwirkungBeruecksichtigen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mischwasserbauwerk_BeckenOffen ähnelt.
        /// </summary>
        internal static string Mischwasserbauwerk_BeckenOffen {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_BeckenOffen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MischwasserbauwerkBeckenueberlaufkennlinieBenDef ähnelt.
        /// </summary>
        internal static string Mischwasserbauwerk_BeckenueberlaufkennlinieBenDef {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_BeckenueberlaufkennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mischwasserbauwerk_Beschreibung ähnelt.
        /// </summary>
        internal static string Mischwasserbauwerk_Beschreibung {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mischwasserbauwerk_Bezeichnung ähnelt.
        /// </summary>
        internal static string Mischwasserbauwerk_Bezeichnung {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk_Bezeichnung", resourceCulture);
            }
        }
    }
}

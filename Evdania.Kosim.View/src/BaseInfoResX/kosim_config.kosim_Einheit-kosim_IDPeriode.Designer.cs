namespace Evdania.Kosim.View.BaseInfoResX {
    internal partial class kosim_config {
        
        internal static string kosim_Einheit_EW {
            get {
                return ResourceManager.GetString("kosim_Einheit_EW", resourceCulture);
            }
        }
        
        internal static string kosim_Einheit_Flaeche {
            get {
                return ResourceManager.GetString("kosim_Einheit_Flaeche", resourceCulture);
            }
        }
        
        internal static string kosim_Einheit_T {
            get {
                return ResourceManager.GetString("kosim_Einheit_T", resourceCulture);
            }
        }
        
        internal static string kosim_Einwohner {
            get {
                return ResourceManager.GetString("kosim_Einwohner", resourceCulture);
            }
        }
        
        internal static string kosim_Einwohner_ha {
            get {
                return ResourceManager.GetString("kosim_Einwohner_ha", resourceCulture);
            }
        }
        
        internal static string kosim_eMail {
            get {
                return ResourceManager.GetString("kosim_eMail", resourceCulture);
            }
        }
        
        internal static string kosim_Endinfiltrationsrate {
            get {
                return ResourceManager.GetString("kosim_Endinfiltrationsrate", resourceCulture);
            }
        }
        
        internal static string kosim_Entnahmerate_m_a {
            get {
                return ResourceManager.GetString("kosim_Entnahmerate_m_a", resourceCulture);
            }
        }
        
        internal static string kosim_Euler_Fuchs {
            get {
                return ResourceManager.GetString("kosim_Euler_Fuchs", resourceCulture);
            }
        }
        
        internal static string kosim_Euler_Fuchs_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Euler_Fuchs_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_EW {
            get {
                return ResourceManager.GetString("kosim_EW", resourceCulture);
            }
        }
        
        internal static string kosim_EW_auto_1 {
            get {
                return ResourceManager.GetString("kosim_EW_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_faa {
            get {
                return ResourceManager.GetString("kosim_faa", resourceCulture);
            }
        }
        
        internal static string kosim_Faktor_Speicherkonstante {
            get {
                return ResourceManager.GetString("kosim_Faktor_Speicherkonstante", resourceCulture);
            }
        }
        
        internal static string kosim_Faktor_Speicherkonstante_1 {
            get {
                return ResourceManager.GetString("kosim_Faktor_Speicherkonstante_1", resourceCulture);
            }
        }
        
        internal static string kosim_Faktor_Speicherkonstante_2 {
            get {
                return ResourceManager.GetString("kosim_Faktor_Speicherkonstante_2", resourceCulture);
            }
        }
        
        internal static string kosim_Faktor_Speicherkonstante_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Faktor_Speicherkonstante_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Fax {
            get {
                return ResourceManager.GetString("kosim_Fax", resourceCulture);
            }
        }
        
        internal static string kosim_FBH {
            get {
                return ResourceManager.GetString("kosim_FBH", resourceCulture);
            }
        }
        
        internal static string kosim_FBN {
            get {
                return ResourceManager.GetString("kosim_FBN", resourceCulture);
            }
        }
        
        internal static string kosim_fe0 {
            get {
                return ResourceManager.GetString("kosim_fe0", resourceCulture);
            }
        }
        
        internal static string kosim_Feinsand {
            get {
                return ResourceManager.GetString("kosim_Feinsand", resourceCulture);
            }
        }
        
        internal static string kosim_Fiktive_Flaeche {
            get {
                return ResourceManager.GetString("kosim_Fiktive_Flaeche", resourceCulture);
            }
        }
        
        internal static string kosim_Flaeche {
            get {
                return ResourceManager.GetString("kosim_Flaeche", resourceCulture);
            }
        }
        
        internal static string kosim_Flaeche_m {
            get {
                return ResourceManager.GetString("kosim_Flaeche_m", resourceCulture);
            }
        }
        
        internal static string kosim_Flaechentyp {
            get {
                return ResourceManager.GetString("kosim_Flaechentyp", resourceCulture);
            }
        }
        
        internal static string kosim_Flaechentyp_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Flaechentyp_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Fliesszeit {
            get {
                return ResourceManager.GetString("kosim_Fliesszeit", resourceCulture);
            }
        }
        
        internal static string kosim_Fliesszeit_berechnen {
            get {
                return ResourceManager.GetString("kosim_Fliesszeit_berechnen", resourceCulture);
            }
        }
        
        internal static string kosim_Fliesszeit_Kanal_min {
            get {
                return ResourceManager.GetString("kosim_Fliesszeit_Kanal_min", resourceCulture);
            }
        }
        
        internal static string kosim_Fliesszeit_Oberflaeche_min {
            get {
                return ResourceManager.GetString("kosim_Fliesszeit_Oberflaeche_min", resourceCulture);
            }
        }
        
        internal static string kosim_FliesszeitbeiVollfuellungBerechnen {
            get {
                return ResourceManager.GetString("kosim_FliesszeitbeiVollfuellungBerechnen", resourceCulture);
            }
        }
        
        internal static string kosim_Format {
            get {
                return ResourceManager.GetString("kosim_Format", resourceCulture);
            }
        }
        
        internal static string kosim_Frei {
            get {
                return ResourceManager.GetString("kosim_Frei", resourceCulture);
            }
        }
        
        internal static string kosim_Fremdgesteuert {
            get {
                return ResourceManager.GetString("kosim_Fremdgesteuert", resourceCulture);
            }
        }
        
        internal static string kosim_Fremdwasserabfluss {
            get {
                return ResourceManager.GetString("kosim_Fremdwasserabfluss", resourceCulture);
            }
        }
        
        internal static string kosim_Fremdwasseranfall {
            get {
                return ResourceManager.GetString("kosim_Fremdwasseranfall", resourceCulture);
            }
        }
        
        internal static string kosim_Gebiet {
            get {
                return ResourceManager.GetString("kosim_Gebiet", resourceCulture);
            }
        }
        
        internal static string kosim_Gebietstyp {
            get {
                return ResourceManager.GetString("kosim_Gebietstyp", resourceCulture);
            }
        }
        
        internal static string kosim_Gefaelle_Fliessgewaesser {
            get {
                return ResourceManager.GetString("kosim_Gefaelle_Fliessgewaesser", resourceCulture);
            }
        }
        
        internal static string kosim_GESIM {
            get {
                return ResourceManager.GetString("kosim_GESIM", resourceCulture);
            }
        }
        
        internal static string kosim_gesteuert_durch {
            get {
                return ResourceManager.GetString("kosim_gesteuert_durch", resourceCulture);
            }
        }
        
        internal static string kosim_gesteuert_durch_auto_1 {
            get {
                return ResourceManager.GetString("kosim_gesteuert_durch_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_gesteuert_durch_auto_2 {
            get {
                return ResourceManager.GetString("kosim_gesteuert_durch_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_gesteuert_durch_auto_3 {
            get {
                return ResourceManager.GetString("kosim_gesteuert_durch_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_gesteuert_durch_auto_4 {
            get {
                return ResourceManager.GetString("kosim_gesteuert_durch_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_gesteuert_durch_auto_5 {
            get {
                return ResourceManager.GetString("kosim_gesteuert_durch_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch {
            get {
                return ResourceManager.GetString("kosim_GKKHoch", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch_auto_1 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch_auto_10 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch_auto_10", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch_auto_2 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch_auto_3 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch_auto_4 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch_auto_5 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch_auto_6 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch_auto_6", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch_auto_7 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch_auto_7", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch_auto_8 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch_auto_8", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch_auto_9 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch_auto_9", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch0 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch0", resourceCulture);
            }
        }
        
        internal static string kosim_GKKHoch1 {
            get {
                return ResourceManager.GetString("kosim_GKKHoch1", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts {
            get {
                return ResourceManager.GetString("kosim_GKKRechts", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts_auto_1 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts_auto_10 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts_auto_10", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts_auto_2 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts_auto_3 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts_auto_4 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts_auto_5 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts_auto_6 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts_auto_6", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts_auto_7 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts_auto_7", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts_auto_8 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts_auto_8", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts_auto_9 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts_auto_9", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts0 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts0", resourceCulture);
            }
        }
        
        internal static string kosim_GKKRechts1 {
            get {
                return ResourceManager.GetString("kosim_GKKRechts1", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf_auto_1 {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf_auto_2 {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf_auto_3 {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf_auto_4 {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf_auto_5 {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf_auto_6 {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf_auto_6", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf_auto_7 {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf_auto_7", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf_auto_8 {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf_auto_8", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf_auto_9 {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf_auto_9", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf1 {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf1", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ablauf2 {
            get {
                return ResourceManager.GetString("kosim_GL_Ablauf2", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ausgabe {
            get {
                return ResourceManager.GetString("kosim_GL_Ausgabe", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ausgabe_Beginn {
            get {
                return ResourceManager.GetString("kosim_GL_Ausgabe_Beginn", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ausgabe_Ende {
            get {
                return ResourceManager.GetString("kosim_GL_Ausgabe_Ende", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Bueb {
            get {
                return ResourceManager.GetString("kosim_GL_Bueb", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Bueb_auto_1 {
            get {
                return ResourceManager.GetString("kosim_GL_Bueb_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Drossel {
            get {
                return ResourceManager.GetString("kosim_GL_Drossel", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Entnahme {
            get {
                return ResourceManager.GetString("kosim_GL_Entnahme", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Kue {
            get {
                return ResourceManager.GetString("kosim_GL_Kue", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Kueb {
            get {
                return ResourceManager.GetString("kosim_GL_Kueb", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ueberlauf {
            get {
                return ResourceManager.GetString("kosim_GL_Ueberlauf", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ueberlauf_auto_1 {
            get {
                return ResourceManager.GetString("kosim_GL_Ueberlauf_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ueberlauf_auto_2 {
            get {
                return ResourceManager.GetString("kosim_GL_Ueberlauf_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Ueberlauf_auto_3 {
            get {
                return ResourceManager.GetString("kosim_GL_Ueberlauf_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Versickerung {
            get {
                return ResourceManager.GetString("kosim_GL_Versickerung", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Versickerung_auto_1 {
            get {
                return ResourceManager.GetString("kosim_GL_Versickerung_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Versickerung_auto_2 {
            get {
                return ResourceManager.GetString("kosim_GL_Versickerung_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Zulauf {
            get {
                return ResourceManager.GetString("kosim_GL_Zulauf", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Zulauf_auto_1 {
            get {
                return ResourceManager.GetString("kosim_GL_Zulauf_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Zulauf_auto_10 {
            get {
                return ResourceManager.GetString("kosim_GL_Zulauf_auto_10", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Zulauf_auto_2 {
            get {
                return ResourceManager.GetString("kosim_GL_Zulauf_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Zulauf_auto_3 {
            get {
                return ResourceManager.GetString("kosim_GL_Zulauf_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Zulauf_auto_4 {
            get {
                return ResourceManager.GetString("kosim_GL_Zulauf_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Zulauf_auto_5 {
            get {
                return ResourceManager.GetString("kosim_GL_Zulauf_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Zulauf_auto_6 {
            get {
                return ResourceManager.GetString("kosim_GL_Zulauf_auto_6", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Zulauf_auto_7 {
            get {
                return ResourceManager.GetString("kosim_GL_Zulauf_auto_7", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Zulauf_auto_8 {
            get {
                return ResourceManager.GetString("kosim_GL_Zulauf_auto_8", resourceCulture);
            }
        }
        
        internal static string kosim_GL_Zulauf_auto_9 {
            get {
                return ResourceManager.GetString("kosim_GL_Zulauf_auto_9", resourceCulture);
            }
        }
        
        internal static string kosim_gleichmaessig {
            get {
                return ResourceManager.GetString("kosim_gleichmaessig", resourceCulture);
            }
        }
        
        internal static string kosim_H_m {
            get {
                return ResourceManager.GetString("kosim_H_m", resourceCulture);
            }
        }
        
        internal static string kosim_H_Pro_mm {
            get {
                return ResourceManager.GetString("kosim_H_Pro_mm", resourceCulture);
            }
        }
        
        internal static string kosim_H_Pro_mm_auto_1 {
            get {
                return ResourceManager.GetString("kosim_H_Pro_mm_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_H_Qab_1_ueber_So_m {
            get {
                return ResourceManager.GetString("kosim_H_Qab_1_ueber_So_m", resourceCulture);
            }
        }
        
        internal static string kosim_H_Qab_2_ueber_So_m {
            get {
                return ResourceManager.GetString("kosim_H_Qab_2_ueber_So_m", resourceCulture);
            }
        }
        
        internal static string kosim_H_x_m {
            get {
                return ResourceManager.GetString("kosim_H_x_m", resourceCulture);
            }
        }
        
        internal static string kosim_ha {
            get {
                return ResourceManager.GetString("kosim_ha", resourceCulture);
            }
        }
        
        internal static string kosim_Haltung {
            get {
                return ResourceManager.GetString("kosim_Haltung", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf1 {
            get {
                return ResourceManager.GetString("kosim_Hilf1", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf1_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Hilf1_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf1_auto_2 {
            get {
                return ResourceManager.GetString("kosim_Hilf1_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf1_auto_3 {
            get {
                return ResourceManager.GetString("kosim_Hilf1_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf1_auto_4 {
            get {
                return ResourceManager.GetString("kosim_Hilf1_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf1_auto_5 {
            get {
                return ResourceManager.GetString("kosim_Hilf1_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf1_auto_6 {
            get {
                return ResourceManager.GetString("kosim_Hilf1_auto_6", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf1_auto_7 {
            get {
                return ResourceManager.GetString("kosim_Hilf1_auto_7", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf1_auto_8 {
            get {
                return ResourceManager.GetString("kosim_Hilf1_auto_8", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf1_auto_9 {
            get {
                return ResourceManager.GetString("kosim_Hilf1_auto_9", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf2 {
            get {
                return ResourceManager.GetString("kosim_Hilf2", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf2_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Hilf2_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf2_auto_10 {
            get {
                return ResourceManager.GetString("kosim_Hilf2_auto_10", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf2_auto_2 {
            get {
                return ResourceManager.GetString("kosim_Hilf2_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf2_auto_3 {
            get {
                return ResourceManager.GetString("kosim_Hilf2_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf2_auto_4 {
            get {
                return ResourceManager.GetString("kosim_Hilf2_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf2_auto_5 {
            get {
                return ResourceManager.GetString("kosim_Hilf2_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf2_auto_6 {
            get {
                return ResourceManager.GetString("kosim_Hilf2_auto_6", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf2_auto_7 {
            get {
                return ResourceManager.GetString("kosim_Hilf2_auto_7", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf2_auto_8 {
            get {
                return ResourceManager.GetString("kosim_Hilf2_auto_8", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf2_auto_9 {
            get {
                return ResourceManager.GetString("kosim_Hilf2_auto_9", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf3 {
            get {
                return ResourceManager.GetString("kosim_Hilf3", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf3_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Hilf3_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf3_auto_2 {
            get {
                return ResourceManager.GetString("kosim_Hilf3_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf4 {
            get {
                return ResourceManager.GetString("kosim_Hilf4", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf4_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Hilf4_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf4_auto_2 {
            get {
                return ResourceManager.GetString("kosim_Hilf4_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf5 {
            get {
                return ResourceManager.GetString("kosim_Hilf5", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf5_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Hilf5_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf6 {
            get {
                return ResourceManager.GetString("kosim_Hilf6", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf6_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Hilf6_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf7 {
            get {
                return ResourceManager.GetString("kosim_Hilf7", resourceCulture);
            }
        }
        
        internal static string kosim_Hilf7_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Hilf7_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_hNA_aus_Zeitreihe {
            get {
                return ResourceManager.GetString("kosim_hNA_aus_Zeitreihe", resourceCulture);
            }
        }
        
        internal static string kosim_hNA_mm_a {
            get {
                return ResourceManager.GetString("kosim_hNA_mm_a", resourceCulture);
            }
        }
        
        internal static string kosim_hNA_mm_a_auto_1 {
            get {
                return ResourceManager.GetString("kosim_hNA_mm_a_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Hueb {
            get {
                return ResourceManager.GetString("kosim_Hueb", resourceCulture);
            }
        }
        
        internal static string kosim_Hueb_m {
            get {
                return ResourceManager.GetString("kosim_Hueb_m", resourceCulture);
            }
        }
        
        internal static string kosim_Hueb_m_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Hueb_m_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Hydraulischer_Durchmesser {
            get {
                return ResourceManager.GetString("kosim_Hydraulischer_Durchmesser", resourceCulture);
            }
        }
        
        internal static string kosim_Hystem {
            get {
                return ResourceManager.GetString("kosim_Hystem", resourceCulture);
            }
        }
        
        internal static string kosim_Hystem_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Hystem_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_I_So {
            get {
                return ResourceManager.GetString("kosim_I_So", resourceCulture);
            }
        }
        
        internal static string kosim_id {
            get {
                return ResourceManager.GetString("kosim_id", resourceCulture);
            }
        }
        
        internal static string kosim_id_auto_1 {
            get {
                return ResourceManager.GetString("kosim_id_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_id_auto_10 {
            get {
                return ResourceManager.GetString("kosim_id_auto_10", resourceCulture);
            }
        }
        
        internal static string kosim_id_auto_2 {
            get {
                return ResourceManager.GetString("kosim_id_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_id_auto_3 {
            get {
                return ResourceManager.GetString("kosim_id_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_id_auto_4 {
            get {
                return ResourceManager.GetString("kosim_id_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_id_auto_5 {
            get {
                return ResourceManager.GetString("kosim_id_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_id_auto_6 {
            get {
                return ResourceManager.GetString("kosim_id_auto_6", resourceCulture);
            }
        }
        
        internal static string kosim_id_auto_7 {
            get {
                return ResourceManager.GetString("kosim_id_auto_7", resourceCulture);
            }
        }
        
        internal static string kosim_id_auto_8 {
            get {
                return ResourceManager.GetString("kosim_id_auto_8", resourceCulture);
            }
        }
        
        internal static string kosim_id_auto_9 {
            get {
                return ResourceManager.GetString("kosim_id_auto_9", resourceCulture);
            }
        }
        
        internal static string kosim_IDBauwerk {
            get {
                return ResourceManager.GetString("kosim_IDBauwerk", resourceCulture);
            }
        }
        
        internal static string kosim_IDBauwerkSteuerung {
            get {
                return ResourceManager.GetString("kosim_IDBauwerkSteuerung", resourceCulture);
            }
        }
        
        internal static string kosim_IDBauwerkSteuerung_auto_1 {
            get {
                return ResourceManager.GetString("kosim_IDBauwerkSteuerung_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_IDBauwerkSteuerung_auto_2 {
            get {
                return ResourceManager.GetString("kosim_IDBauwerkSteuerung_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_IDBauwerkSteuerung_auto_3 {
            get {
                return ResourceManager.GetString("kosim_IDBauwerkSteuerung_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_IDBauwerkSteuerung_auto_4 {
            get {
                return ResourceManager.GetString("kosim_IDBauwerkSteuerung_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_IDBauwerkSteuerung_auto_5 {
            get {
                return ResourceManager.GetString("kosim_IDBauwerkSteuerung_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_IDBeckenueberlauf {
            get {
                return ResourceManager.GetString("kosim_IDBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string kosim_IDBeckenueberlauf_auto_1 {
            get {
                return ResourceManager.GetString("kosim_IDBeckenueberlauf_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_IDGebiet {
            get {
                return ResourceManager.GetString("kosim_IDGebiet", resourceCulture);
            }
        }
        
        internal static string kosim_IDGesteuertDurch {
            get {
                return ResourceManager.GetString("kosim_IDGesteuertDurch", resourceCulture);
            }
        }
        
        internal static string kosim_IDJahresgang {
            get {
                return ResourceManager.GetString("kosim_IDJahresgang", resourceCulture);
            }
        }
        
        internal static string kosim_IDKlaerueberlauf {
            get {
                return ResourceManager.GetString("kosim_IDKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string kosim_IDKlaerueberlauf_auto_1 {
            get {
                return ResourceManager.GetString("kosim_IDKlaerueberlauf_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_IDParametersatzAbfluss {
            get {
                return ResourceManager.GetString("kosim_IDParametersatzAbfluss", resourceCulture);
            }
        }
        
        internal static string kosim_IDParametersatzAbfluss_auto_1 {
            get {
                return ResourceManager.GetString("kosim_IDParametersatzAbfluss_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_IDParametersatzTWAbflussspende {
            get {
                return ResourceManager.GetString("kosim_IDParametersatzTWAbflussspende", resourceCulture);
            }
        }
        
        internal static string kosim_IDPeriodeEntnahme {
            get {
                return ResourceManager.GetString("kosim_IDPeriodeEntnahme", resourceCulture);
            }
        }
        
        internal static string kosim_IDPeriodeFremdwasseranfall {
            get {
                return ResourceManager.GetString("kosim_IDPeriodeFremdwasseranfall", resourceCulture);
            }
        }
        
        internal static string kosim_IDPeriodeFremdwasserganglinie {
            get {
                return ResourceManager.GetString("kosim_IDPeriodeFremdwasserganglinie", resourceCulture);
            }
        }
    }
}

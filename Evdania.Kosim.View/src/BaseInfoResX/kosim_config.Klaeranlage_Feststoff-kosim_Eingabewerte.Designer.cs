namespace Evdania.Kosim.View.BaseInfoResX {
    internal partial class kosim_config {
        
        internal static string Klaeranlage_FeststoffTropfkoerperAblauf {
            get {
                return ResourceManager.GetString("Klaeranlage_FeststoffTropfkoerperAblauf", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_FilterVorhanden {
            get {
                return ResourceManager.GetString("Klaeranlage_FilterVorhanden", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Klaeranlage_GanglinieAblauf", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Klaeranlage_GanglinieZulauf", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_GKKHoch {
            get {
                return ResourceManager.GetString("Klaeranlage_GKKHoch", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_GKKRechts {
            get {
                return ResourceManager.GetString("Klaeranlage_GKKRechts", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_GrundflaecheNachklaerbecken {
            get {
                return ResourceManager.GetString("Klaeranlage_GrundflaecheNachklaerbecken", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_GrundflaecheTropfkoerper {
            get {
                return ResourceManager.GetString("Klaeranlage_GrundflaecheTropfkoerper", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_GrundflaecheVorklaerbecken {
            get {
                return ResourceManager.GetString("Klaeranlage_GrundflaecheVorklaerbecken", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_Hilf2 {
            get {
                return ResourceManager.GetString("Klaeranlage_Hilf2", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_id {
            get {
                return ResourceManager.GetString("Klaeranlage_id", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_IDZiel {
            get {
                return ResourceManager.GetString("Klaeranlage_IDZiel", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_MaxAbsinkgeschwindigkeit {
            get {
                return ResourceManager.GetString("Klaeranlage_MaxAbsinkgeschwindigkeit", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_MitJahresgang {
            get {
                return ResourceManager.GetString("Klaeranlage_MitJahresgang", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_MittlereHoeheNachklaerbecken {
            get {
                return ResourceManager.GetString("Klaeranlage_MittlereHoeheNachklaerbecken", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_MittlereHoeheTropfkoerper {
            get {
                return ResourceManager.GetString("Klaeranlage_MittlereHoeheTropfkoerper", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_MittlereTemperaturBB {
            get {
                return ResourceManager.GetString("Klaeranlage_MittlereTemperaturBB", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_mNN {
            get {
                return ResourceManager.GetString("Klaeranlage_mNN", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_Modus {
            get {
                return ResourceManager.GetString("Klaeranlage_Modus", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_MonatsfaktorenJahresgang {
            get {
                return ResourceManager.GetString("Klaeranlage_MonatsfaktorenJahresgang", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_Qmax {
            get {
                return ResourceManager.GetString("Klaeranlage_Qmax", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_RelErhoehSchmutz {
            get {
                return ResourceManager.GetString("Klaeranlage_RelErhoehSchmutz", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_RelErhoehZufluss {
            get {
                return ResourceManager.GetString("Klaeranlage_RelErhoehZufluss", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_Ruecklaufschlammverhaeltnis {
            get {
                return ResourceManager.GetString("Klaeranlage_Ruecklaufschlammverhaeltnis", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_SchlammalterBelebung {
            get {
                return ResourceManager.GetString("Klaeranlage_SchlammalterBelebung", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_Schlammgehalt {
            get {
                return ResourceManager.GetString("Klaeranlage_Schlammgehalt", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_Schlammindex {
            get {
                return ResourceManager.GetString("Klaeranlage_Schlammindex", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_SpezBewuchsflaeche {
            get {
                return ResourceManager.GetString("Klaeranlage_SpezBewuchsflaeche", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_TiefeVorklaerbecken {
            get {
                return ResourceManager.GetString("Klaeranlage_TiefeVorklaerbecken", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_TropfkoerperVorhanden {
            get {
                return ResourceManager.GetString("Klaeranlage_TropfkoerperVorhanden", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_TSGehaltKAZulauf {
            get {
                return ResourceManager.GetString("Klaeranlage_TSGehaltKAZulauf", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_VerhaeltnisCSB_BSB {
            get {
                return ResourceManager.GetString("Klaeranlage_VerhaeltnisCSB_BSB", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_VerrFaktNH4_N {
            get {
                return ResourceManager.GetString("Klaeranlage_VerrFaktNH4_N", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_VerrFaktPhosphorAbflauf {
            get {
                return ResourceManager.GetString("Klaeranlage_VerrFaktPhosphorAbflauf", resourceCulture);
            }
        }
        
        internal static string Klaeranlage_VerrFaktTSAbtriebNB {
            get {
                return ResourceManager.GetString("Klaeranlage_VerrFaktTSAbtriebNB", resourceCulture);
            }
        }
        
        internal static string Klaerueberlauf {
            get {
                return ResourceManager.GetString("Klaerueberlauf", resourceCulture);
            }
        }
        
        internal static string Knoten_Beschreibung {
            get {
                return ResourceManager.GetString("Knoten_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Knoten_Bezeichnung {
            get {
                return ResourceManager.GetString("Knoten_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Knoten_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Knoten_GanglinieAblauf", resourceCulture);
            }
        }
        
        internal static string Knoten_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Knoten_GanglinieZulauf", resourceCulture);
            }
        }
        
        internal static string Knoten_GKKHoch {
            get {
                return ResourceManager.GetString("Knoten_GKKHoch", resourceCulture);
            }
        }
        
        internal static string Knoten_GKKRechts {
            get {
                return ResourceManager.GetString("Knoten_GKKRechts", resourceCulture);
            }
        }
        
        internal static string Knoten_id {
            get {
                return ResourceManager.GetString("Knoten_id", resourceCulture);
            }
        }
        
        internal static string Knoten_IDZiel {
            get {
                return ResourceManager.GetString("Knoten_IDZiel", resourceCulture);
            }
        }
        
        internal static string Knoten_mNN {
            get {
                return ResourceManager.GetString("Knoten_mNN", resourceCulture);
            }
        }
        
        internal static string konstant {
            get {
                return ResourceManager.GetString("konstant", resourceCulture);
            }
        }
        
        internal static string kosim_ {
            get {
                return ResourceManager.GetString("kosim_", resourceCulture);
            }
        }
        
        internal static string kosim__auto_1 {
            get {
                return ResourceManager.GetString("kosim__auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_1_T_erf_1_a {
            get {
                return ResourceManager.GetString("kosim_1_T_erf_1_a", resourceCulture);
            }
        }
        
        internal static string kosim_1_T_erf_1_a_auto_1 {
            get {
                return ResourceManager.GetString("kosim_1_T_erf_1_a_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_1_T_erf_1_a_auto_2 {
            get {
                return ResourceManager.GetString("kosim_1_T_erf_1_a_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_1_T_erf_1_a_auto_3 {
            get {
                return ResourceManager.GetString("kosim_1_T_erf_1_a_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_1_T_erf_1_a_auto_4 {
            get {
                return ResourceManager.GetString("kosim_1_T_erf_1_a_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_25_e0_75 {
            get {
                return ResourceManager.GetString("kosim_25_e0_75", resourceCulture);
            }
        }
        
        internal static string kosim_Abflussbeschraenkung {
            get {
                return ResourceManager.GetString("kosim_Abflussbeschraenkung", resourceCulture);
            }
        }
        
        internal static string kosim_Ablauf1 {
            get {
                return ResourceManager.GetString("kosim_Ablauf1", resourceCulture);
            }
        }
        
        internal static string kosim_Ablauf2 {
            get {
                return ResourceManager.GetString("kosim_Ablauf2", resourceCulture);
            }
        }
        
        internal static string kosim_Ablaufganglinie {
            get {
                return ResourceManager.GetString("kosim_Ablaufganglinie", resourceCulture);
            }
        }
        
        internal static string kosim_Ablaufganglinie_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Ablaufganglinie_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Ablaufkennlinie_Benutzerdefiniert {
            get {
                return ResourceManager.GetString("kosim_Ablaufkennlinie_Benutzerdefiniert", resourceCulture);
            }
        }
        
        internal static string kosim_Absetzwirkung {
            get {
                return ResourceManager.GetString("kosim_Absetzwirkung", resourceCulture);
            }
        }
        
        internal static string kosim_ac_min {
            get {
                return ResourceManager.GetString("kosim_ac_min", resourceCulture);
            }
        }
        
        internal static string kosim_ah {
            get {
                return ResourceManager.GetString("kosim_ah", resourceCulture);
            }
        }
        
        internal static string kosim_alle_Wochentage_gleich {
            get {
                return ResourceManager.GetString("kosim_alle_Wochentage_gleich", resourceCulture);
            }
        }
        
        internal static string kosim_Alphabetisch {
            get {
                return ResourceManager.GetString("kosim_Alphabetisch", resourceCulture);
            }
        }
        
        internal static string kosim_Anfangsinfiltrationsrate {
            get {
                return ResourceManager.GetString("kosim_Anfangsinfiltrationsrate", resourceCulture);
            }
        }
        
        internal static string kosim_Anfangsvolumen_Pumpensumpf {
            get {
                return ResourceManager.GetString("kosim_Anfangsvolumen_Pumpensumpf", resourceCulture);
            }
        }
        
        internal static string kosim_Anz_Speicher_n1 {
            get {
                return ResourceManager.GetString("kosim_Anz_Speicher_n1", resourceCulture);
            }
        }
        
        internal static string kosim_Anz_Speicher_n2 {
            get {
                return ResourceManager.GetString("kosim_Anz_Speicher_n2", resourceCulture);
            }
        }
        
        internal static string kosim_Anzahl_Schaltstufen {
            get {
                return ResourceManager.GetString("kosim_Anzahl_Schaltstufen", resourceCulture);
            }
        }
        
        internal static string kosim_Anzahl_Speicher {
            get {
                return ResourceManager.GetString("kosim_Anzahl_Speicher", resourceCulture);
            }
        }
        
        internal static string kosim_AnzahlSpeicherN {
            get {
                return ResourceManager.GetString("kosim_AnzahlSpeicherN", resourceCulture);
            }
        }
        
        internal static string kosim_Au {
            get {
                return ResourceManager.GetString("kosim_Au", resourceCulture);
            }
        }
        
        internal static string kosim_Aufteilung {
            get {
                return ResourceManager.GetString("kosim_Aufteilung", resourceCulture);
            }
        }
        
        internal static string kosim_Auftraggeber1 {
            get {
                return ResourceManager.GetString("kosim_Auftraggeber1", resourceCulture);
            }
        }
        
        internal static string kosim_Auftraggeber2 {
            get {
                return ResourceManager.GetString("kosim_Auftraggeber2", resourceCulture);
            }
        }
        
        internal static string kosim_aus_Flaechengeometrie {
            get {
                return ResourceManager.GetString("kosim_aus_Flaechengeometrie", resourceCulture);
            }
        }
        
        internal static string kosim_aus_Gebietsneigung {
            get {
                return ResourceManager.GetString("kosim_aus_Gebietsneigung", resourceCulture);
            }
        }
        
        internal static string kosim_aus_Jahresniederschlagshoehe {
            get {
                return ResourceManager.GetString("kosim_aus_Jahresniederschlagshoehe", resourceCulture);
            }
        }
        
        internal static string kosim_aus_Vollfuellleistung {
            get {
                return ResourceManager.GetString("kosim_aus_Vollfuellleistung", resourceCulture);
            }
        }
        
        internal static string kosim_Aussengebiet {
            get {
                return ResourceManager.GetString("kosim_Aussengebiet", resourceCulture);
            }
        }
        
        internal static string kosim_B_m {
            get {
                return ResourceManager.GetString("kosim_B_m", resourceCulture);
            }
        }
        
        internal static string kosim_B_m_auto_1 {
            get {
                return ResourceManager.GetString("kosim_B_m_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_B_m_auto_2 {
            get {
                return ResourceManager.GetString("kosim_B_m_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_B_m_auto_3 {
            get {
                return ResourceManager.GetString("kosim_B_m_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_B_Pro_mm {
            get {
                return ResourceManager.GetString("kosim_B_Pro_mm", resourceCulture);
            }
        }
        
        internal static string kosim_B_Pro_mm_auto_1 {
            get {
                return ResourceManager.GetString("kosim_B_Pro_mm_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Bauwerksdaten {
            get {
                return ResourceManager.GetString("kosim_Bauwerksdaten", resourceCulture);
            }
        }
        
        internal static string kosim_Bearbeiter {
            get {
                return ResourceManager.GetString("kosim_Bearbeiter", resourceCulture);
            }
        }
        
        internal static string kosim_Becken {
            get {
                return ResourceManager.GetString("kosim_Becken", resourceCulture);
            }
        }
        
        internal static string kosim_Beckentiefe_EE {
            get {
                return ResourceManager.GetString("kosim_Beckentiefe_EE", resourceCulture);
            }
        }
        
        internal static string kosim_BeckenueberlaufkennlinieBenutzerde {
            get {
                return ResourceManager.GetString("kosim_BeckenueberlaufkennlinieBenutzerde", resourceCulture);
            }
        }
        
        internal static string kosim_BeckenueberlaufkennlinieBenutzerde_auto_1 {
            get {
                return ResourceManager.GetString("kosim_BeckenueberlaufkennlinieBenutzerde_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_befestigt {
            get {
                return ResourceManager.GetString("kosim_befestigt", resourceCulture);
            }
        }
        
        internal static string kosim_befestigt_auto_1 {
            get {
                return ResourceManager.GetString("kosim_befestigt_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Benetzungspeicher {
            get {
                return ResourceManager.GetString("kosim_Benetzungspeicher", resourceCulture);
            }
        }
        
        internal static string kosim_Benetzungspeicher_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Benetzungspeicher_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Benetzungspeicher_auto_2 {
            get {
                return ResourceManager.GetString("kosim_Benetzungspeicher_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_Benetzungsverluste_mm {
            get {
                return ResourceManager.GetString("kosim_Benetzungsverluste_mm", resourceCulture);
            }
        }
        
        internal static string kosim_Benetzungsverluste_mm_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Benetzungsverluste_mm_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Benetzungsverluste_mm_auto_2 {
            get {
                return ResourceManager.GetString("kosim_Benetzungsverluste_mm_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_benutzerdefiniert {
            get {
                return ResourceManager.GetString("kosim_benutzerdefiniert", resourceCulture);
            }
        }
        
        internal static string kosim_Benutzerdefiniert_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Benutzerdefiniert_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_benutzerdefiniert_auto_2 {
            get {
                return ResourceManager.GetString("kosim_benutzerdefiniert_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_benutzerdefiniert_auto_3 {
            get {
                return ResourceManager.GetString("kosim_benutzerdefiniert_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_benutzerdefinierte_Ganglinien {
            get {
                return ResourceManager.GetString("kosim_benutzerdefinierte_Ganglinien", resourceCulture);
            }
        }
        
        internal static string kosim_ber {
            get {
                return ResourceManager.GetString("kosim_ber", resourceCulture);
            }
        }
        
        internal static string kosim_berechnete_Ganglinie {
            get {
                return ResourceManager.GetString("kosim_berechnete_Ganglinie", resourceCulture);
            }
        }
        
        internal static string kosim_Berechnung {
            get {
                return ResourceManager.GetString("kosim_Berechnung", resourceCulture);
            }
        }
        
        internal static string kosim_Berechnungsmodus {
            get {
                return ResourceManager.GetString("kosim_Berechnungsmodus", resourceCulture);
            }
        }
        
        internal static string kosim_Berechnungsparameter3Tag {
            get {
                return ResourceManager.GetString("kosim_Berechnungsparameter3Tag", resourceCulture);
            }
        }
        
        internal static string kosim_Berechnungsparameter4Woche {
            get {
                return ResourceManager.GetString("kosim_Berechnungsparameter4Woche", resourceCulture);
            }
        }
        
        internal static string kosim_Berechnungsparameter5Woche {
            get {
                return ResourceManager.GetString("kosim_Berechnungsparameter5Woche", resourceCulture);
            }
        }
        
        internal static string kosim_Berechnungsparameter6Woche {
            get {
                return ResourceManager.GetString("kosim_Berechnungsparameter6Woche", resourceCulture);
            }
        }
        
        internal static string kosim_Berechnungsparameter7Jahr {
            get {
                return ResourceManager.GetString("kosim_Berechnungsparameter7Jahr", resourceCulture);
            }
        }
        
        internal static string kosim_Berechnungsparameter8Jahr {
            get {
                return ResourceManager.GetString("kosim_Berechnungsparameter8Jahr", resourceCulture);
            }
        }
        
        internal static string kosim_Berechnungsparameter9Jahr {
            get {
                return ResourceManager.GetString("kosim_Berechnungsparameter9Jahr", resourceCulture);
            }
        }
        
        internal static string kosim_BerechnungSpeicherkonstante {
            get {
                return ResourceManager.GetString("kosim_BerechnungSpeicherkonstante", resourceCulture);
            }
        }
        
        internal static string kosim_Berechnungstyp {
            get {
                return ResourceManager.GetString("kosim_Berechnungstyp", resourceCulture);
            }
        }
        
        internal static string kosim_Berechnungsverfahren {
            get {
                return ResourceManager.GetString("kosim_Berechnungsverfahren", resourceCulture);
            }
        }
        
        internal static string kosim_Beschreibung {
            get {
                return ResourceManager.GetString("kosim_Beschreibung", resourceCulture);
            }
        }
        
        internal static string kosim_Beschreibung_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Beschreibung_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Beschreibung_auto_10 {
            get {
                return ResourceManager.GetString("kosim_Beschreibung_auto_10", resourceCulture);
            }
        }
        
        internal static string kosim_Beschreibung_auto_2 {
            get {
                return ResourceManager.GetString("kosim_Beschreibung_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_Beschreibung_auto_3 {
            get {
                return ResourceManager.GetString("kosim_Beschreibung_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_Beschreibung_auto_4 {
            get {
                return ResourceManager.GetString("kosim_Beschreibung_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_Beschreibung_auto_5 {
            get {
                return ResourceManager.GetString("kosim_Beschreibung_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_Beschreibung_auto_6 {
            get {
                return ResourceManager.GetString("kosim_Beschreibung_auto_6", resourceCulture);
            }
        }
        
        internal static string kosim_Beschreibung_auto_7 {
            get {
                return ResourceManager.GetString("kosim_Beschreibung_auto_7", resourceCulture);
            }
        }
        
        internal static string kosim_Beschreibung_auto_8 {
            get {
                return ResourceManager.GetString("kosim_Beschreibung_auto_8", resourceCulture);
            }
        }
        
        internal static string kosim_Beschreibung_auto_9 {
            get {
                return ResourceManager.GetString("kosim_Beschreibung_auto_9", resourceCulture);
            }
        }
        
        internal static string kosim_Betriebsrauheit_mm {
            get {
                return ResourceManager.GetString("kosim_Betriebsrauheit_mm", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung_auto_10 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung_auto_10", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung_auto_2 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung_auto_3 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung_auto_4 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung_auto_5 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung_auto_6 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung_auto_6", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung_auto_7 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung_auto_7", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung_auto_8 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung_auto_8", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung_auto_9 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung_auto_9", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung1 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung1", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung2 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung2", resourceCulture);
            }
        }
        
        internal static string kosim_Bezeichnung3 {
            get {
                return ResourceManager.GetString("kosim_Bezeichnung3", resourceCulture);
            }
        }
        
        internal static string kosim_Buero1 {
            get {
                return ResourceManager.GetString("kosim_Buero1", resourceCulture);
            }
        }
        
        internal static string kosim_Buero2 {
            get {
                return ResourceManager.GetString("kosim_Buero2", resourceCulture);
            }
        }
        
        internal static string kosim_Charakteristische_Regenspende {
            get {
                return ResourceManager.GetString("kosim_Charakteristische_Regenspende", resourceCulture);
            }
        }
        
        internal static string kosim_Charakteristische_Regenspende_1 {
            get {
                return ResourceManager.GetString("kosim_Charakteristische_Regenspende_1", resourceCulture);
            }
        }
        
        internal static string kosim_Charakteristische_Regenspende_2 {
            get {
                return ResourceManager.GetString("kosim_Charakteristische_Regenspende_2", resourceCulture);
            }
        }
        
        internal static string kosim_Charakteristische_Regenspende_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Charakteristische_Regenspende_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_ct_mg_l {
            get {
                return ResourceManager.GetString("kosim_ct_mg_l", resourceCulture);
            }
        }
        
        internal static string kosim_D_I {
            get {
                return ResourceManager.GetString("kosim_D_I", resourceCulture);
            }
        }
        
        internal static string kosim_D_I_aus_Kanalart_M177 {
            get {
                return ResourceManager.GetString("kosim_D_I_aus_Kanalart_M177", resourceCulture);
            }
        }
        
        internal static string kosim_D_I_auto_1 {
            get {
                return ResourceManager.GetString("kosim_D_I_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Datei {
            get {
                return ResourceManager.GetString("kosim_Datei", resourceCulture);
            }
        }
        
        internal static string kosim_Dateiname {
            get {
                return ResourceManager.GetString("kosim_Dateiname", resourceCulture);
            }
        }
        
        internal static string kosim_DBH {
            get {
                return ResourceManager.GetString("kosim_DBH", resourceCulture);
            }
        }
        
        internal static string kosim_DBN {
            get {
                return ResourceManager.GetString("kosim_DBN", resourceCulture);
            }
        }
        
        internal static string kosim_direkt {
            get {
                return ResourceManager.GetString("kosim_direkt", resourceCulture);
            }
        }
        
        internal static string kosim_direkt_auto_1 {
            get {
                return ResourceManager.GetString("kosim_direkt_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_direkt_auto_2 {
            get {
                return ResourceManager.GetString("kosim_direkt_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_direkt_auto_3 {
            get {
                return ResourceManager.GetString("kosim_direkt_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_direkt_auto_4 {
            get {
                return ResourceManager.GetString("kosim_direkt_auto_4", resourceCulture);
            }
        }
        
        internal static string kosim_direkt_auto_5 {
            get {
                return ResourceManager.GetString("kosim_direkt_auto_5", resourceCulture);
            }
        }
        
        internal static string kosim_direkt_auto_6 {
            get {
                return ResourceManager.GetString("kosim_direkt_auto_6", resourceCulture);
            }
        }
        
        internal static string kosim_DN_Draenrohr_mm {
            get {
                return ResourceManager.GetString("kosim_DN_Draenrohr_mm", resourceCulture);
            }
        }
        
        internal static string kosim_DN_Drossel_2_mm {
            get {
                return ResourceManager.GetString("kosim_DN_Drossel_2_mm", resourceCulture);
            }
        }
        
        internal static string kosim_DN_Qab_1_mm {
            get {
                return ResourceManager.GetString("kosim_DN_Qab_1_mm", resourceCulture);
            }
        }
        
        internal static string kosim_DN_Qab_mm {
            get {
                return ResourceManager.GetString("kosim_DN_Qab_mm", resourceCulture);
            }
        }
        
        internal static string kosim_Drosselkennlinie_benutzerdef {
            get {
                return ResourceManager.GetString("kosim_Drosselkennlinie_benutzerdef", resourceCulture);
            }
        }
        
        internal static string kosim_DrosselkennlinieBenutzerdefiniert {
            get {
                return ResourceManager.GetString("kosim_DrosselkennlinieBenutzerdefiniert", resourceCulture);
            }
        }
        
        internal static string kosim_DrosselkennlinieBenutzerdefiniert_auto_1 {
            get {
                return ResourceManager.GetString("kosim_DrosselkennlinieBenutzerdefiniert_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_DrosselkennlinieBenutzerdefiniert_auto_2 {
            get {
                return ResourceManager.GetString("kosim_DrosselkennlinieBenutzerdefiniert_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_DrosselkennlinieBenutzerdefiniert_auto_3 {
            get {
                return ResourceManager.GetString("kosim_DrosselkennlinieBenutzerdefiniert_auto_3", resourceCulture);
            }
        }
        
        internal static string kosim_DrosselkennlinieBenutzerdefiniert1 {
            get {
                return ResourceManager.GetString("kosim_DrosselkennlinieBenutzerdefiniert1", resourceCulture);
            }
        }
        
        internal static string kosim_DrosselkennlinieBenutzerdefiniert2 {
            get {
                return ResourceManager.GetString("kosim_DrosselkennlinieBenutzerdefiniert2", resourceCulture);
            }
        }
        
        internal static string kosim_druckabhaengig {
            get {
                return ResourceManager.GetString("kosim_druckabhaengig", resourceCulture);
            }
        }
        
        internal static string kosim_druckabhaengig_auto_1 {
            get {
                return ResourceManager.GetString("kosim_druckabhaengig_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_druckabhaengig_auto_2 {
            get {
                return ResourceManager.GetString("kosim_druckabhaengig_auto_2", resourceCulture);
            }
        }
        
        internal static string kosim_e0_l_s_ha {
            get {
                return ResourceManager.GetString("kosim_e0_l_s_ha", resourceCulture);
            }
        }
        
        internal static string kosim_Ei {
            get {
                return ResourceManager.GetString("kosim_Ei", resourceCulture);
            }
        }
        
        internal static string kosim_Ei_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Ei_auto_1", resourceCulture);
            }
        }
        
        internal static string kosim_Einflusswert_Kanalablagerung {
            get {
                return ResourceManager.GetString("kosim_Einflusswert_Kanalablagerung", resourceCulture);
            }
        }
        
        internal static string kosim_Eingabe {
            get {
                return ResourceManager.GetString("kosim_Eingabe", resourceCulture);
            }
        }
        
        internal static string kosim_Eingabewert {
            get {
                return ResourceManager.GetString("kosim_Eingabewert", resourceCulture);
            }
        }
        
        internal static string kosim_Eingabewerte {
            get {
                return ResourceManager.GetString("kosim_Eingabewerte", resourceCulture);
            }
        }
        
        internal static string kosim_Eingabewerte_auto_1 {
            get {
                return ResourceManager.GetString("kosim_Eingabewerte_auto_1", resourceCulture);
            }
        }
    }
}

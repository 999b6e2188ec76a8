namespace Evdania.Viewer.Core.Properties {
    using System;
    
    
    internal partial class ConfigRessources {
        
        internal static string TrockenwetterabflussKonstant {
            get {
                return ResourceManager.GetString("TrockenwetterabflussKonstant", resourceCulture);
            }
        }
        
        internal static string TrockenwetterabflussSchmutzwasser {
            get {
                return ResourceManager.GetString("TrockenwetterabflussSchmutzwasser", resourceCulture);
            }
        }
        
        internal static string TrockenwetterAusgabedatei {
            get {
                return ResourceManager.GetString("TrockenwetterAusgabedatei", resourceCulture);
            }
        }
        
        internal static string TrockenwetterausgabedateiDP {
            get {
                return ResourceManager.GetString("TrockenwetterausgabedateiDP", resourceCulture);
            }
        }
        
        internal static string Trockenwetterberechnung {
            get {
                return ResourceManager.GetString("Trockenwetterberechnung", resourceCulture);
            }
        }
        
        internal static string Trockenwetterdurchfluss {
            get {
                return ResourceManager.GetString("Trockenwetterdurchfluss", resourceCulture);
            }
        }
        
        internal static string TrockenwetterEingabedatei {
            get {
                return ResourceManager.GetString("TrockenwetterEingabedatei", resourceCulture);
            }
        }
        
        internal static string TrockenwettereingabedateiDP {
            get {
                return ResourceManager.GetString("TrockenwettereingabedateiDP", resourceCulture);
            }
        }
        
        internal static string TrockenwetterFurSonderBauwerke {
            get {
                return ResourceManager.GetString("TrockenwetterFurSonderBauwerke", resourceCulture);
            }
        }
        
        internal static string TrockenwetterGroessen {
            get {
                return ResourceManager.GetString("TrockenwetterGroessen", resourceCulture);
            }
        }
        
        internal static string TrockenwetterKonzentration {
            get {
                return ResourceManager.GetString("TrockenwetterKonzentration", resourceCulture);
            }
        }
        
        internal static string TrockenwetterKonzentration2 {
            get {
                return ResourceManager.GetString("TrockenwetterKonzentration2", resourceCulture);
            }
        }
        
        internal static string Trockenwetterkonzentrationen {
            get {
                return ResourceManager.GetString("Trockenwetterkonzentrationen", resourceCulture);
            }
        }
        
        internal static string Trockenwetterparameter {
            get {
                return ResourceManager.GetString("Trockenwetterparameter", resourceCulture);
            }
        }
        
        internal static string TrockenwetterVolumen {
            get {
                return ResourceManager.GetString("TrockenwetterVolumen", resourceCulture);
            }
        }
        
        internal static string TrockenwetterwerteFurHaltungen {
            get {
                return ResourceManager.GetString("TrockenwetterwerteFurHaltungen", resourceCulture);
            }
        }
        
        internal static string TrockenwetterwerteFurHaltungenGruppiertNachGruppen {
            get {
                return ResourceManager.GetString("TrockenwetterwerteFurHaltungenGruppiertNachGruppen", resourceCulture);
            }
        }
        
        internal static string TrockenwetterwerteFurHaltungenGruppiertNachStraßen {
            get {
                return ResourceManager.GetString("TrockenwetterwerteFurHaltungenGruppiertNachStraßen", resourceCulture);
            }
        }
        
        internal static string Trockenwetterzufluss {
            get {
                return ResourceManager.GetString("Trockenwetterzufluss", resourceCulture);
            }
        }
        
        internal static string TrockenwetterZufluss1 {
            get {
                return ResourceManager.GetString("TrockenwetterZufluss1", resourceCulture);
            }
        }
        
        internal static string TrockenwetterzuflussDP {
            get {
                return ResourceManager.GetString("TrockenwetterzuflussDP", resourceCulture);
            }
        }
        
        internal static string TrockenwetterZuflussfracht {
            get {
                return ResourceManager.GetString("TrockenwetterZuflussfracht", resourceCulture);
            }
        }
        
        internal static string Trockenzeit {
            get {
                return ResourceManager.GetString("Trockenzeit", resourceCulture);
            }
        }
        
        internal static string TT_AbflKanal {
            get {
                return ResourceManager.GetString("TT_AbflKanal", resourceCulture);
            }
        }
        
        internal static string TT_Abwasserart {
            get {
                return ResourceManager.GetString("TT_Abwasserart", resourceCulture);
            }
        }
        
        internal static string TT_AG {
            get {
                return ResourceManager.GetString("TT_AG", resourceCulture);
            }
        }
        
        internal static string TT_AnfangSt {
            get {
                return ResourceManager.GetString("TT_AnfangSt", resourceCulture);
            }
        }
        
        internal static string TT_Breite {
            get {
                return ResourceManager.GetString("TT_Breite", resourceCulture);
            }
        }
        
        internal static string TT_CNmitl {
            get {
                return ResourceManager.GetString("TT_CNmitl", resourceCulture);
            }
        }
        
        internal static string TT_DH {
            get {
                return ResourceManager.GetString("TT_DH", resourceCulture);
            }
        }
        
        internal static string TT_DN {
            get {
                return ResourceManager.GetString("TT_DN", resourceCulture);
            }
        }
        
        internal static string TT_DruckdichterDeckel {
            get {
                return ResourceManager.GetString("TT_DruckdichterDeckel", resourceCulture);
            }
        }
        
        internal static string TT_EEL {
            get {
                return ResourceManager.GetString("TT_EEL", resourceCulture);
            }
        }
        
        internal static string TT_Gefaelle {
            get {
                return ResourceManager.GetString("TT_Gefaelle", resourceCulture);
            }
        }
        
        internal static string TT_GH {
            get {
                return ResourceManager.GetString("TT_GH", resourceCulture);
            }
        }
        
        internal static string TT_H {
            get {
                return ResourceManager.GetString("TT_H", resourceCulture);
            }
        }
        
        internal static string TT_Haltung {
            get {
                return ResourceManager.GetString("TT_Haltung", resourceCulture);
            }
        }
        
        internal static string TT_Herkunft {
            get {
                return ResourceManager.GetString("TT_Herkunft", resourceCulture);
            }
        }
        
        internal static string TT_Hmax {
            get {
                return ResourceManager.GetString("TT_Hmax", resourceCulture);
            }
        }
        
        internal static string TT_Hoehe {
            get {
                return ResourceManager.GetString("TT_Hoehe", resourceCulture);
            }
        }
        
        internal static string TT_HT {
            get {
                return ResourceManager.GetString("TT_HT", resourceCulture);
            }
        }
        
        internal static string TT_HU {
            get {
                return ResourceManager.GetString("TT_HU", resourceCulture);
            }
        }
        
        internal static string TT_OW {
            get {
                return ResourceManager.GetString("TT_OW", resourceCulture);
            }
        }
        
        internal static string TT_Profil {
            get {
                return ResourceManager.GetString("TT_Profil", resourceCulture);
            }
        }
        
        internal static string TT_PumpTyp {
            get {
                return ResourceManager.GetString("TT_PumpTyp", resourceCulture);
            }
        }
        
        internal static string TT_PumpTypInfo1 {
            get {
                return ResourceManager.GetString("TT_PumpTypInfo1", resourceCulture);
            }
        }
        
        internal static string TT_PumpTypInfo2 {
            get {
                return ResourceManager.GetString("TT_PumpTypInfo2", resourceCulture);
            }
        }
        
        internal static string TT_PumpTypInfo3 {
            get {
                return ResourceManager.GetString("TT_PumpTypInfo3", resourceCulture);
            }
        }
        
        internal static string TT_PumpTypInfo4 {
            get {
                return ResourceManager.GetString("TT_PumpTypInfo4", resourceCulture);
            }
        }
        
        internal static string TT_PumpTypInfo5 {
            get {
                return ResourceManager.GetString("TT_PumpTypInfo5", resourceCulture);
            }
        }
        
        internal static string TT_Q {
            get {
                return ResourceManager.GetString("TT_Q", resourceCulture);
            }
        }
        
        internal static string TT_Qmax {
            get {
                return ResourceManager.GetString("TT_Qmax", resourceCulture);
            }
        }
        
        internal static string TT_Qr {
            get {
                return ResourceManager.GetString("TT_Qr", resourceCulture);
            }
        }
        
        internal static string TT_Qt {
            get {
                return ResourceManager.GetString("TT_Qt", resourceCulture);
            }
        }
        
        internal static string TT_QtInfo {
            get {
                return ResourceManager.GetString("TT_QtInfo", resourceCulture);
            }
        }
        
        internal static string TT_Qv {
            get {
                return ResourceManager.GetString("TT_Qv", resourceCulture);
            }
        }
        
        internal static string TT_Schacht {
            get {
                return ResourceManager.GetString("TT_Schacht", resourceCulture);
            }
        }
        
        internal static string TT_Schachtelement {
            get {
                return ResourceManager.GetString("TT_Schachtelement", resourceCulture);
            }
        }
        
        internal static string TT_SH {
            get {
                return ResourceManager.GetString("TT_SH", resourceCulture);
            }
        }
        
        internal static string TT_SL {
            get {
                return ResourceManager.GetString("TT_SL", resourceCulture);
            }
        }
        
        internal static string TT_SV {
            get {
                return ResourceManager.GetString("TT_SV", resourceCulture);
            }
        }
        
        internal static string TT_Tiefe {
            get {
                return ResourceManager.GetString("TT_Tiefe", resourceCulture);
            }
        }
        
        internal static string TT_Typ {
            get {
                return ResourceManager.GetString("TT_Typ", resourceCulture);
            }
        }
        
        internal static string TT_Vmax {
            get {
                return ResourceManager.GetString("TT_Vmax", resourceCulture);
            }
        }
        
        internal static string TT_Vuemax {
            get {
                return ResourceManager.GetString("TT_Vuemax", resourceCulture);
            }
        }
        
        internal static string TT_Vvoll {
            get {
                return ResourceManager.GetString("TT_Vvoll", resourceCulture);
            }
        }
        
        internal static string TT_ZM {
            get {
                return ResourceManager.GetString("TT_ZM", resourceCulture);
            }
        }
        
        internal static string TT_ZuflRwb {
            get {
                return ResourceManager.GetString("TT_ZuflRwb", resourceCulture);
            }
        }
        
        internal static string TW_Einzugsgebiet_ha {
            get {
                return ResourceManager.GetString("TW_Einzugsgebiet_ha", resourceCulture);
            }
        }
        
        internal static string TWAbflußEinzeleinleiterDirekt {
            get {
                return ResourceManager.GetString("TWAbflußEinzeleinleiterDirekt", resourceCulture);
            }
        }
        
        internal static string TWAbflußEinzeleinleiterEinwohner {
            get {
                return ResourceManager.GetString("TWAbflußEinzeleinleiterEinwohner", resourceCulture);
            }
        }
        
        internal static string TWAbflußEinzeleinleiterFrischwasser {
            get {
                return ResourceManager.GetString("TWAbflußEinzeleinleiterFrischwasser", resourceCulture);
            }
        }
        
        internal static string TWAbflußEinzeleinleiterSiedlungstyp {
            get {
                return ResourceManager.GetString("TWAbflußEinzeleinleiterSiedlungstyp", resourceCulture);
            }
        }
        
        internal static string TWAbflussFremdwasser {
            get {
                return ResourceManager.GetString("TWAbflussFremdwasser", resourceCulture);
            }
        }
        
        internal static string TWAbflussSchmutzwasser {
            get {
                return ResourceManager.GetString("TWAbflussSchmutzwasser", resourceCulture);
            }
        }
        
        internal static string TWEinzugsgebiete {
            get {
                return ResourceManager.GetString("TWEinzugsgebiete", resourceCulture);
            }
        }
        
        internal static string TWMitAbbruchkriterien {
            get {
                return ResourceManager.GetString("TWMitAbbruchkriterien", resourceCulture);
            }
        }
        
        internal static string Typ {
            get {
                return ResourceManager.GetString("Typ", resourceCulture);
            }
        }
        
        internal static string Typ_AusschalthoeheInfo1 {
            get {
                return ResourceManager.GetString("Typ_AusschalthoeheInfo1", resourceCulture);
            }
        }
        
        internal static string Typ_EinschalthoeheInfo1 {
            get {
                return ResourceManager.GetString("Typ_EinschalthoeheInfo1", resourceCulture);
            }
        }
        
        internal static string Typ_Tabellarisch_Funktional {
            get {
                return ResourceManager.GetString("Typ_Tabellarisch_Funktional", resourceCulture);
            }
        }
        
        internal static string Typ_TypDerPumpensteuerungInfo1 {
            get {
                return ResourceManager.GetString("Typ_TypDerPumpensteuerungInfo1", resourceCulture);
            }
        }
        
        internal static string TypAuswertung {
            get {
                return ResourceManager.GetString("TypAuswertung", resourceCulture);
            }
        }
        
        internal static string Uberfallbeiwert {
            get {
                return ResourceManager.GetString("Uberfallbeiwert", resourceCulture);
            }
        }
        
        internal static string UberfallbeiwertInfo {
            get {
                return ResourceManager.GetString("UberfallbeiwertInfo", resourceCulture);
            }
        }
        
        internal static string Uberfluss {
            get {
                return ResourceManager.GetString("Uberfluss", resourceCulture);
            }
        }
        
        internal static string Uberflutung {
            get {
                return ResourceManager.GetString("Uberflutung", resourceCulture);
            }
        }
        
        internal static string UberflutungAHA {
            get {
                return ResourceManager.GetString("UberflutungAHA", resourceCulture);
            }
        }
        
        internal static string UberflutungSchachtelement {
            get {
                return ResourceManager.GetString("UberflutungSchachtelement", resourceCulture);
            }
        }
        
        internal static string Uberflutungshaufigkeit {
            get {
                return ResourceManager.GetString("Uberflutungshaufigkeit", resourceCulture);
            }
        }
        
        internal static string Uberflutungsnachweis {
            get {
                return ResourceManager.GetString("Uberflutungsnachweis", resourceCulture);
            }
        }
        
        internal static string Uberflutungsprufung {
            get {
                return ResourceManager.GetString("Uberflutungsprufung", resourceCulture);
            }
        }
        
        internal static string UberflutungTransportelement {
            get {
                return ResourceManager.GetString("UberflutungTransportelement", resourceCulture);
            }
        }
        
        internal static string Uberschreitung {
            get {
                return ResourceManager.GetString("Uberschreitung", resourceCulture);
            }
        }
        
        internal static string UberSchreiTung2 {
            get {
                return ResourceManager.GetString("UberSchreiTung2", resourceCulture);
            }
        }
        
        internal static string UberschreiTung3 {
            get {
                return ResourceManager.GetString("UberschreiTung3", resourceCulture);
            }
        }
        
        internal static string UberschreitungSchachtelement {
            get {
                return ResourceManager.GetString("UberschreitungSchachtelement", resourceCulture);
            }
        }
        
        internal static string UberschreitungSchachtOben {
            get {
                return ResourceManager.GetString("UberschreitungSchachtOben", resourceCulture);
            }
        }
        
        internal static string UberschreitungTransportelementBeiSchachtOben {
            get {
                return ResourceManager.GetString("UberschreitungTransportelementBeiSchachtOben", resourceCulture);
            }
        }
        
        internal static string UberschreitungZulUeberflutungshaeufigkeit {
            get {
                return ResourceManager.GetString("UberschreitungZulUeberflutungshaeufigkeit", resourceCulture);
            }
        }
        
        internal static string UbersichtGerinne {
            get {
                return ResourceManager.GetString("UbersichtGerinne", resourceCulture);
            }
        }
        
        internal static string UbersichtGruppen {
            get {
                return ResourceManager.GetString("UbersichtGruppen", resourceCulture);
            }
        }
        
        internal static string UbersichtSonderprofile {
            get {
                return ResourceManager.GetString("UbersichtSonderprofile", resourceCulture);
            }
        }
        
        internal static string UbersichtStandardprofile {
            get {
                return ResourceManager.GetString("UbersichtStandardprofile", resourceCulture);
            }
        }
        
        internal static string UberspringeStabilenZustand {
            get {
                return ResourceManager.GetString("UberspringeStabilenZustand", resourceCulture);
            }
        }
        
        internal static string Uberstau {
            get {
                return ResourceManager.GetString("Uberstau", resourceCulture);
            }
        }
        
        internal static string UberstauCbm {
            get {
                return ResourceManager.GetString("UberstauCbm", resourceCulture);
            }
        }
        
        internal static string Uberstaudauer {
            get {
                return ResourceManager.GetString("Uberstaudauer", resourceCulture);
            }
        }
        
        internal static string UberstauDauer2 {
            get {
                return ResourceManager.GetString("UberstauDauer2", resourceCulture);
            }
        }
        
        internal static string UberstaudauerInfo {
            get {
                return ResourceManager.GetString("UberstaudauerInfo", resourceCulture);
            }
        }
        
        internal static string UberstauDWA_AHA {
            get {
                return ResourceManager.GetString("UberstauDWA_AHA", resourceCulture);
            }
        }
        
        internal static string Uberstauflache {
            get {
                return ResourceManager.GetString("Uberstauflache", resourceCulture);
            }
        }
        
        internal static string UberstauflacheInfo1 {
            get {
                return ResourceManager.GetString("UberstauflacheInfo1", resourceCulture);
            }
        }
        
        internal static string UberstauflacheInfo2 {
            get {
                return ResourceManager.GetString("UberstauflacheInfo2", resourceCulture);
            }
        }
        
        internal static string Uberstaufracht {
            get {
                return ResourceManager.GetString("Uberstaufracht", resourceCulture);
            }
        }
        
        internal static string UberstauGrBagatellgrenze {
            get {
                return ResourceManager.GetString("UberstauGrBagatellgrenze", resourceCulture);
            }
        }
        
        internal static string Uberstauhaufigkeit {
            get {
                return ResourceManager.GetString("Uberstauhaufigkeit", resourceCulture);
            }
        }
        
        internal static string UberstauKlBagatellgrenze {
            get {
                return ResourceManager.GetString("UberstauKlBagatellgrenze", resourceCulture);
            }
        }
        
        internal static string Uberstaunachweis {
            get {
                return ResourceManager.GetString("Uberstaunachweis", resourceCulture);
            }
        }
        
        internal static string UberstauSchachtelement {
            get {
                return ResourceManager.GetString("UberstauSchachtelement", resourceCulture);
            }
        }
        
        internal static string UberstauTransportelement {
            get {
                return ResourceManager.GetString("UberstauTransportelement", resourceCulture);
            }
        }
        
        internal static string ÜberstauUeberBagatellgrenze {
            get {
                return ResourceManager.GetString("ÜberstauUeberBagatellgrenze", resourceCulture);
            }
        }
        
        internal static string Uberstauvolumen {
            get {
                return ResourceManager.GetString("Uberstauvolumen", resourceCulture);
            }
        }
        
        internal static string UberstauvolumenAmBerechnungsende {
            get {
                return ResourceManager.GetString("UberstauvolumenAmBerechnungsende", resourceCulture);
            }
        }
        
        internal static string UberstauvolumenAmEnde {
            get {
                return ResourceManager.GetString("UberstauvolumenAmEnde", resourceCulture);
            }
        }
        
        internal static string UberstauvolumenAmEndeDP {
            get {
                return ResourceManager.GetString("UberstauvolumenAmEndeDP", resourceCulture);
            }
        }
        
        internal static string UberstauvolumenAmEndeInfo1 {
            get {
                return ResourceManager.GetString("UberstauvolumenAmEndeInfo1", resourceCulture);
            }
        }
        
        internal static string UberstauvolumenAmEndeInfo2 {
            get {
                return ResourceManager.GetString("UberstauvolumenAmEndeInfo2", resourceCulture);
            }
        }
        
        internal static string UberstauvolumenAn {
            get {
                return ResourceManager.GetString("UberstauvolumenAn", resourceCulture);
            }
        }
        
        internal static string UberstauvolumenMaxPu {
            get {
                return ResourceManager.GetString("UberstauvolumenMaxPu", resourceCulture);
            }
        }
        
        internal static string UberstauX {
            get {
                return ResourceManager.GetString("UberstauX", resourceCulture);
            }
        }
        
        internal static string UeberflutHaeufigkeit {
            get {
                return ResourceManager.GetString("UeberflutHaeufigkeit", resourceCulture);
            }
        }
        
        internal static string UebergangLinks {
            get {
                return ResourceManager.GetString("UebergangLinks", resourceCulture);
            }
        }
        
        internal static string UebergangRechts {
            get {
                return ResourceManager.GetString("UebergangRechts", resourceCulture);
            }
        }
        
        internal static string Ueberlauf {
            get {
                return ResourceManager.GetString("Ueberlauf", resourceCulture);
            }
        }
        
        internal static string UeberlaufInKanalnetz {
            get {
                return ResourceManager.GetString("UeberlaufInKanalnetz", resourceCulture);
            }
        }
        
        internal static string UeberlaufMuldeRigole {
            get {
                return ResourceManager.GetString("UeberlaufMuldeRigole", resourceCulture);
            }
        }
        
        internal static string UeberlaufOberflRWBs {
            get {
                return ResourceManager.GetString("UeberlaufOberflRWBs", resourceCulture);
            }
        }
        
        internal static string UeberschreitungBagatellgrenze {
            get {
                return ResourceManager.GetString("UeberschreitungBagatellgrenze", resourceCulture);
            }
        }
        
        internal static string UeberschreitungZulUeberstauvolumen {
            get {
                return ResourceManager.GetString("UeberschreitungZulUeberstauvolumen", resourceCulture);
            }
        }
        
        internal static string Uebersicht {
            get {
                return ResourceManager.GetString("Uebersicht", resourceCulture);
            }
        }
        
        internal static string UebersichtKanalart {
            get {
                return ResourceManager.GetString("UebersichtKanalart", resourceCulture);
            }
        }
        
        internal static string UebersichtStrasse {
            get {
                return ResourceManager.GetString("UebersichtStrasse", resourceCulture);
            }
        }
        
        internal static string UebersichtTrockenwetterzufluss {
            get {
                return ResourceManager.GetString("UebersichtTrockenwetterzufluss", resourceCulture);
            }
        }
        
        internal static string UeberstauHaeufigkeit {
            get {
                return ResourceManager.GetString("UeberstauHaeufigkeit", resourceCulture);
            }
        }
        
        internal static string Ueberstauvolumen {
            get {
                return ResourceManager.GetString("Ueberstauvolumen", resourceCulture);
            }
        }
        
        internal static string Unbefestigt {
            get {
                return ResourceManager.GetString("Unbefestigt", resourceCulture);
            }
        }
        
        internal static string UnbefestigteFlaeche_ha {
            get {
                return ResourceManager.GetString("UnbefestigteFlaeche_ha", resourceCulture);
            }
        }
        
        internal static string Unbekannt {
            get {
                return ResourceManager.GetString("Unbekannt", resourceCulture);
            }
        }
        
        internal static string UndgtSk14Pro {
            get {
                return ResourceManager.GetString("UndgtSk14Pro", resourceCulture);
            }
        }
        
        internal static string UndltSk1Pro {
            get {
                return ResourceManager.GetString("UndltSk1Pro", resourceCulture);
            }
        }
        
        internal static string Ungleichmaessig {
            get {
                return ResourceManager.GetString("Ungleichmaessig", resourceCulture);
            }
        }
        
        internal static string UnterirdischeVerkehrsanlagenKUnterfuhrungen {
            get {
                return ResourceManager.GetString("UnterirdischeVerkehrsanlagenKUnterfuhrungen", resourceCulture);
            }
        }
        
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        internal static string Update2 {
            get {
                return ResourceManager.GetString("Update2", resourceCulture);
            }
        }
        
        internal static string V {
            get {
                return ResourceManager.GetString("V", resourceCulture);
            }
        }
        
        internal static string V2 {
            get {
                return ResourceManager.GetString("V2", resourceCulture);
            }
        }
        
        internal static string VariablerSimulationszeitschrittDP {
            get {
                return ResourceManager.GetString("VariablerSimulationszeitschrittDP", resourceCulture);
            }
        }
        
        internal static string VariablerZeitschritt {
            get {
                return ResourceManager.GetString("VariablerZeitschritt", resourceCulture);
            }
        }
        
        internal static string VerdammtVerfullt {
            get {
                return ResourceManager.GetString("VerdammtVerfullt", resourceCulture);
            }
        }
        
        internal static string Verdunstung {
            get {
                return ResourceManager.GetString("Verdunstung", resourceCulture);
            }
        }
        
        internal static string VerdunstungBef {
            get {
                return ResourceManager.GetString("VerdunstungBef", resourceCulture);
            }
        }
        
        internal static string VerdunstungBeiRegen {
            get {
                return ResourceManager.GetString("VerdunstungBeiRegen", resourceCulture);
            }
        }
        
        internal static string VerdunstungDP {
            get {
                return ResourceManager.GetString("VerdunstungDP", resourceCulture);
            }
        }
        
        internal static string Verdunstungsart {
            get {
                return ResourceManager.GetString("Verdunstungsart", resourceCulture);
            }
        }
        
        internal static string Verdunstungsfaktor {
            get {
                return ResourceManager.GetString("Verdunstungsfaktor", resourceCulture);
            }
        }
        
        internal static string VerdunstungsfaktorInfo1 {
            get {
                return ResourceManager.GetString("VerdunstungsfaktorInfo1", resourceCulture);
            }
        }
        
        internal static string VerdunstungsfaktorInfo2 {
            get {
                return ResourceManager.GetString("VerdunstungsfaktorInfo2", resourceCulture);
            }
        }
        
        internal static string Verdunstungsrate {
            get {
                return ResourceManager.GetString("Verdunstungsrate", resourceCulture);
            }
        }
        
        internal static string Verdunstungsverlust {
            get {
                return ResourceManager.GetString("Verdunstungsverlust", resourceCulture);
            }
        }
        
        internal static string VerdunstungUnbef {
            get {
                return ResourceManager.GetString("VerdunstungUnbef", resourceCulture);
            }
        }
        
        internal static string VereinfachteBerechnung {
            get {
                return ResourceManager.GetString("VereinfachteBerechnung", resourceCulture);
            }
        }
        
        internal static string VereinfachteVorlandberechnung {
            get {
                return ResourceManager.GetString("VereinfachteVorlandberechnung", resourceCulture);
            }
        }
        
        internal static string Verfahrbar {
            get {
                return ResourceManager.GetString("Verfahrbar", resourceCulture);
            }
        }
        
        internal static string VerfahrbarInfo {
            get {
                return ResourceManager.GetString("VerfahrbarInfo", resourceCulture);
            }
        }
        
        internal static string VerfahrenAHA {
            get {
                return ResourceManager.GetString("VerfahrenAHA", resourceCulture);
            }
        }
        
        internal static string VerfahrenDP {
            get {
                return ResourceManager.GetString("VerfahrenDP", resourceCulture);
            }
        }
        
        internal static string VerfahrenDWA {
            get {
                return ResourceManager.GetString("VerfahrenDWA", resourceCulture);
            }
        }
        
        internal static string Verfahrgeschwindigkeit {
            get {
                return ResourceManager.GetString("Verfahrgeschwindigkeit", resourceCulture);
            }
        }
        
        internal static string VerfahrgeschwindigkeitInfo1 {
            get {
                return ResourceManager.GetString("VerfahrgeschwindigkeitInfo1", resourceCulture);
            }
        }
        
        internal static string VerfahrgeschwindigkeitInfo2 {
            get {
                return ResourceManager.GetString("VerfahrgeschwindigkeitInfo2", resourceCulture);
            }
        }
        
        internal static string Verlustbeiwert {
            get {
                return ResourceManager.GetString("Verlustbeiwert", resourceCulture);
            }
        }
        
        internal static string VerlustbeiwertInfo {
            get {
                return ResourceManager.GetString("VerlustbeiwertInfo", resourceCulture);
            }
        }
        
        internal static string VerlusteSonstigBef {
            get {
                return ResourceManager.GetString("VerlusteSonstigBef", resourceCulture);
            }
        }
        
        internal static string VerlusteSonstigUnbef {
            get {
                return ResourceManager.GetString("VerlusteSonstigUnbef", resourceCulture);
            }
        }
        
        internal static string Versickerung {
            get {
                return ResourceManager.GetString("Versickerung", resourceCulture);
            }
        }
        
        internal static string VersickerungDP {
            get {
                return ResourceManager.GetString("VersickerungDP", resourceCulture);
            }
        }
        
        internal static string VersickerungRwb {
            get {
                return ResourceManager.GetString("VersickerungRwb", resourceCulture);
            }
        }
        
        internal static string Versickerungsbecken {
            get {
                return ResourceManager.GetString("Versickerungsbecken", resourceCulture);
            }
        }
        
        internal static string Versickerungselement {
            get {
                return ResourceManager.GetString("Versickerungselement", resourceCulture);
            }
        }
        
        internal static string Versickerungselement_AnzahlUeberstauMaszgebend {
            get {
                return ResourceManager.GetString("Versickerungselement_AnzahlUeberstauMaszgebend", resourceCulture);
            }
        }
        
        internal static string Versickerungselement_MaxVolumenInfo {
            get {
                return ResourceManager.GetString("Versickerungselement_MaxVolumenInfo", resourceCulture);
            }
        }
        
        internal static string Versickerungselement_MaxWasserstundUnterGOKInfo {
            get {
                return ResourceManager.GetString("Versickerungselement_MaxWasserstundUnterGOKInfo", resourceCulture);
            }
        }
        
        internal static string Versickerungselement_SummeVersickerungInfo {
            get {
                return ResourceManager.GetString("Versickerungselement_SummeVersickerungInfo", resourceCulture);
            }
        }
        
        internal static string Versickerungselement_TW_Volumen_Info {
            get {
                return ResourceManager.GetString("Versickerungselement_TW_Volumen_Info", resourceCulture);
            }
        }
        
        internal static string Versickerungselement_TW_WasserstandUnterDOK_Info {
            get {
                return ResourceManager.GetString("Versickerungselement_TW_WasserstandUnterDOK_Info", resourceCulture);
            }
        }
        
        internal static string Versickerungselement_ZulUeberstauVolumenMaszgebendInfo {
            get {
                return ResourceManager.GetString("Versickerungselement_ZulUeberstauVolumenMaszgebendInfo", resourceCulture);
            }
        }
        
        internal static string Versickerungselemente {
            get {
                return ResourceManager.GetString("Versickerungselemente", resourceCulture);
            }
        }
        
        internal static string VersickerungselementtypInfo {
            get {
                return ResourceManager.GetString("VersickerungselementtypInfo", resourceCulture);
            }
        }
        
        internal static string Versickerungsmulde {
            get {
                return ResourceManager.GetString("Versickerungsmulde", resourceCulture);
            }
        }
        
        internal static string Versickerungsschacht {
            get {
                return ResourceManager.GetString("Versickerungsschacht", resourceCulture);
            }
        }
        
        internal static string Versickerungsverlust {
            get {
                return ResourceManager.GetString("Versickerungsverlust", resourceCulture);
            }
        }
        
        internal static string VersickerungUnbef {
            get {
                return ResourceManager.GetString("VersickerungUnbef", resourceCulture);
            }
        }
        
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        internal static string Verteilbauwerk {
            get {
                return ResourceManager.GetString("Verteilbauwerk", resourceCulture);
            }
        }
        
        internal static string VertikaleEllipse {
            get {
                return ResourceManager.GetString("VertikaleEllipse", resourceCulture);
            }
        }
        
        internal static string Verzeichnispfad {
            get {
                return ResourceManager.GetString("Verzeichnispfad", resourceCulture);
            }
        }
        
        internal static string VMax {
            get {
                return ResourceManager.GetString("VMax", resourceCulture);
            }
        }
        
        internal static string VMax_t {
            get {
                return ResourceManager.GetString("VMax_t", resourceCulture);
            }
        }
        
        internal static string VMaxInfo {
            get {
                return ResourceManager.GetString("VMaxInfo", resourceCulture);
            }
        }
        
        internal static string VMaxInfo1 {
            get {
                return ResourceManager.GetString("VMaxInfo1", resourceCulture);
            }
        }
        
        internal static string VMaxInfo2 {
            get {
                return ResourceManager.GetString("VMaxInfo2", resourceCulture);
            }
        }
        
        internal static string VolBruttoRegen {
            get {
                return ResourceManager.GetString("VolBruttoRegen", resourceCulture);
            }
        }
        
        internal static string VolBruttoRegenBericht {
            get {
                return ResourceManager.GetString("VolBruttoRegenBericht", resourceCulture);
            }
        }
        
        internal static string VollDurchlassig {
            get {
                return ResourceManager.GetString("VollDurchlassig", resourceCulture);
            }
        }
        
        internal static string VolNettoRegen {
            get {
                return ResourceManager.GetString("VolNettoRegen", resourceCulture);
            }
        }
    }
}

namespace Evdania.Kosim.View.BaseInfoResX {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class kosim_config {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal kosim_config() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.Kosim.View.BaseInfoResX.kosim_config", typeof(kosim_config).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string A128_AuGG {
            get {
                return ResourceManager.GetString("A128_AuGG", resourceCulture);
            }
        }

        internal static string A128_AuTG {
            get {
                return ResourceManager.GetString("A128_AuTG", resourceCulture);
            }
        }

        internal static string A128_Beschreibung {
            get {
                return ResourceManager.GetString("A128_Beschreibung", resourceCulture);
            }
        }

        internal static string A128_Bezeichnung {
            get {
                return ResourceManager.GetString("A128_Bezeichnung", resourceCulture);
            }
        }

        internal static string A128_CSB {
            get {
                return ResourceManager.GetString("A128_CSB", resourceCulture);
            }
        }

        internal static string A128_DmalI {
            get {
                return ResourceManager.GetString("A128_DmalI", resourceCulture);
            }
        }

        internal static string A128_Entlastungsrate {
            get {
                return ResourceManager.GetString("A128_Entlastungsrate", resourceCulture);
            }
        }

        internal static string A128_FliesszeitMax {
            get {
                return ResourceManager.GetString("A128_FliesszeitMax", resourceCulture);
            }
        }

        internal static string A128_GesamtvolumenErforderlich {
            get {
                return ResourceManager.GetString("A128_GesamtvolumenErforderlich", resourceCulture);
            }
        }

        internal static string A128_GewaehltesVolAlsVorhandenes {
            get {
                return ResourceManager.GetString("A128_GewaehltesVolAlsVorhandenes", resourceCulture);
            }
        }

        internal static string A128_GewaehltesVolumen {
            get {
                return ResourceManager.GetString("A128_GewaehltesVolumen", resourceCulture);
            }
        }

        internal static string A128_HNA {
            get {
                return ResourceManager.GetString("A128_HNA", resourceCulture);
            }
        }

        internal static string A128_id {
            get {
                return ResourceManager.GetString("A128_id", resourceCulture);
            }
        }

        internal static string A128_IDBauwerk {
            get {
                return ResourceManager.GetString("A128_IDBauwerk", resourceCulture);
            }
        }

        internal static string A128_IDRegenschreiber {
            get {
                return ResourceManager.GetString("A128_IDRegenschreiber", resourceCulture);
            }
        }

        internal static string A128_MNQ {
            get {
                return ResourceManager.GetString("A128_MNQ", resourceCulture);
            }
        }

        internal static string A128_NeigungMitt {
            get {
                return ResourceManager.GetString("A128_NeigungMitt", resourceCulture);
            }
        }

        internal static string A128_Qm {
            get {
                return ResourceManager.GetString("A128_Qm", resourceCulture);
            }
        }

        internal static string A128_qr {
            get {
                return ResourceManager.GetString("A128_qr", resourceCulture);
            }
        }

        internal static string A128_QrT24 {
            get {
                return ResourceManager.GetString("A128_QrT24", resourceCulture);
            }
        }

        internal static string A128_Qt24 {
            get {
                return ResourceManager.GetString("A128_Qt24", resourceCulture);
            }
        }

        internal static string A128_SpeichervolumenSpezifisch {
            get {
                return ResourceManager.GetString("A128_SpeichervolumenSpezifisch", resourceCulture);
            }
        }

        internal static string A128_typk {
            get {
                return ResourceManager.GetString("A128_typk", resourceCulture);
            }
        }

        internal static string A128_VolumenAnrechenbar {
            get {
                return ResourceManager.GetString("A128_VolumenAnrechenbar", resourceCulture);
            }
        }

        internal static string A128_VolumenErforderlich {
            get {
                return ResourceManager.GetString("A128_VolumenErforderlich", resourceCulture);
            }
        }

        internal static string A128Parameter_EinflusswertHNA {
            get {
                return ResourceManager.GetString("A128Parameter_EinflusswertHNA", resourceCulture);
            }
        }

        internal static string A128Parameter_EntlastungsrateGE25LE75 {
            get {
                return ResourceManager.GetString("A128Parameter_EntlastungsrateGE25LE75", resourceCulture);
            }
        }

        internal static string A128Parameter_FaktorEinflusswertKanalablager {
            get {
                return ResourceManager.GetString("A128Parameter_FaktorEinflusswertKanalablager", resourceCulture);
            }
        }

        internal static string A128Parameter_FaktorEntlastungsrate {
            get {
                return ResourceManager.GetString("A128Parameter_FaktorEntlastungsrate", resourceCulture);
            }
        }

        internal static string A128Parameter_GewaehltesVolAusVorhandenem {
            get {
                return ResourceManager.GetString("A128Parameter_GewaehltesVolAusVorhandenem", resourceCulture);
            }
        }

        internal static string A128Parameter_MaximaleRegenabflussspende {
            get {
                return ResourceManager.GetString("A128Parameter_MaximaleRegenabflussspende", resourceCulture);
            }
        }

        internal static string A128Parameter_MinEinflusswertStarkverschmutz {
            get {
                return ResourceManager.GetString("A128Parameter_MinEinflusswertStarkverschmutz", resourceCulture);
            }
        }

        internal static string A128Parameter_MittlereHNA {
            get {
                return ResourceManager.GetString("A128Parameter_MittlereHNA", resourceCulture);
            }
        }

        internal static string A128Parameter_MittlereHNAAusZeitreihe {
            get {
                return ResourceManager.GetString("A128Parameter_MittlereHNAAusZeitreihe", resourceCulture);
            }
        }

        internal static string A128Parameter_Niedrigwasserabfluss {
            get {
                return ResourceManager.GetString("A128Parameter_Niedrigwasserabfluss", resourceCulture);
            }
        }

        internal static string A128Parameter_StandardbemessungA128 {
            get {
                return ResourceManager.GetString("A128Parameter_StandardbemessungA128", resourceCulture);
            }
        }

        internal static string A128Parameter_TypEinflusswertHNA {
            get {
                return ResourceManager.GetString("A128Parameter_TypEinflusswertHNA", resourceCulture);
            }
        }

        internal static string Alphabetisch {
            get {
                return ResourceManager.GetString("Alphabetisch", resourceCulture);
            }
        }

        internal static string Ausgabegroessen {
            get {
                return ResourceManager.GetString("Ausgabegroessen", resourceCulture);
            }
        }

        internal static string Aussengebiet {
            get {
                return ResourceManager.GetString("Aussengebiet", resourceCulture);
            }
        }

        internal static string Aussengebiet_Beschreibung {
            get {
                return ResourceManager.GetString("Aussengebiet_Beschreibung", resourceCulture);
            }
        }

        internal static string Aussengebiet_Bezeichnung {
            get {
                return ResourceManager.GetString("Aussengebiet_Bezeichnung", resourceCulture);
            }
        }

        internal static string Aussengebiet_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Aussengebiet_GanglinieAblauf", resourceCulture);
            }
        }

        internal static string Aussengebiet_GanglinieAblaufNatuerlich {
            get {
                return ResourceManager.GetString("Aussengebiet_GanglinieAblaufNatuerlich", resourceCulture);
            }
        }

        internal static string Aussengebiet_GanglinieAblaufUrban {
            get {
                return ResourceManager.GetString("Aussengebiet_GanglinieAblaufUrban", resourceCulture);
            }
        }

        internal static string Aussengebiet_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Aussengebiet_GanglinieZulauf", resourceCulture);
            }
        }

        internal static string Aussengebiet_Gefaelle {
            get {
                return ResourceManager.GetString("Aussengebiet_Gefaelle", resourceCulture);
            }
        }

        internal static string Aussengebiet_GKKHoch {
            get {
                return ResourceManager.GetString("Aussengebiet_GKKHoch", resourceCulture);
            }
        }

        internal static string Aussengebiet_GKKRechts {
            get {
                return ResourceManager.GetString("Aussengebiet_GKKRechts", resourceCulture);
            }
        }

        internal static string Aussengebiet_HoeheOben {
            get {
                return ResourceManager.GetString("Aussengebiet_HoeheOben", resourceCulture);
            }
        }

        internal static string Aussengebiet_HoeheUnten {
            get {
                return ResourceManager.GetString("Aussengebiet_HoeheUnten", resourceCulture);
            }
        }

        internal static string Aussengebiet_id {
            get {
                return ResourceManager.GetString("Aussengebiet_id", resourceCulture);
            }
        }

        internal static string Aussengebiet_IDRegen {
            get {
                return ResourceManager.GetString("Aussengebiet_IDRegen", resourceCulture);
            }
        }

        internal static string Aussengebiet_IDZiel {
            get {
                return ResourceManager.GetString("Aussengebiet_IDZiel", resourceCulture);
            }
        }

        internal static string Aussengebiet_Laenge {
            get {
                return ResourceManager.GetString("Aussengebiet_Laenge", resourceCulture);
            }
        }

        internal static string Aussengebiet_mNN {
            get {
                return ResourceManager.GetString("Aussengebiet_mNN", resourceCulture);
            }
        }

        internal static string ausVollfuellleistung {
            get {
                return ResourceManager.GetString("ausVollfuellleistung", resourceCulture);
            }
        }

        internal static string Bauwerksdaten {
            get {
                return ResourceManager.GetString("Bauwerksdaten", resourceCulture);
            }
        }

        internal static string Beckenueberlauf {
            get {
                return ResourceManager.GetString("Beckenueberlauf", resourceCulture);
            }
        }

        internal static string befestigt {
            get {
                return ResourceManager.GetString("befestigt", resourceCulture);
            }
        }

        internal static string benutzerdefiniert {
            get {
                return ResourceManager.GetString("benutzerdefiniert", resourceCulture);
            }
        }

        internal static string benutzerdefinierteGanglinien {
            get {
                return ResourceManager.GetString("benutzerdefinierteGanglinien", resourceCulture);
            }
        }

        internal static string berechneteGanglinie {
            get {
                return ResourceManager.GetString("berechneteGanglinie", resourceCulture);
            }
        }

        internal static string Berechnung {
            get {
                return ResourceManager.GetString("Berechnung", resourceCulture);
            }
        }

        internal static string BodenBenutzerdefiniert {
            get {
                return ResourceManager.GetString("BodenBenutzerdefiniert", resourceCulture);
            }
        }

        internal static string Breite {
            get {
                return ResourceManager.GetString("Breite", resourceCulture);
            }
        }

        internal static string DFB {
            get {
                return ResourceManager.GetString("DFB", resourceCulture);
            }
        }

        internal static string DIausKanalartM117 {
            get {
                return ResourceManager.GetString("DIausKanalartM117", resourceCulture);
            }
        }

        internal static string direkt {
            get {
                return ResourceManager.GetString("direkt", resourceCulture);
            }
        }

        internal static string druckabhaengig {
            get {
                return ResourceManager.GetString("druckabhaengig", resourceCulture);
            }
        }

        internal static string Ei {
            get {
                return ResourceManager.GetString("Ei", resourceCulture);
            }
        }

        internal static string Eingabe {
            get {
                return ResourceManager.GetString("Eingabe", resourceCulture);
            }
        }

        internal static string Eingabewerte {
            get {
                return ResourceManager.GetString("Eingabewerte", resourceCulture);
            }
        }

        internal static string Einwohner {
            get {
                return ResourceManager.GetString("Einwohner", resourceCulture);
            }
        }

        internal static string EinwohnerProHa {
            get {
                return ResourceManager.GetString("EinwohnerProHa", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_Beschreibung {
            get {
                return ResourceManager.GetString("Einzeleinleiter_Beschreibung", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_Bezeichnung {
            get {
                return ResourceManager.GetString("Einzeleinleiter_Bezeichnung", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_EinleitungAlsZeitreiheMenge {
            get {
                return ResourceManager.GetString("Einzeleinleiter_EinleitungAlsZeitreiheMenge", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_EinleitungVerschmutzung {
            get {
                return ResourceManager.GetString("Einzeleinleiter_EinleitungVerschmutzung", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_Einwohnerwerte {
            get {
                return ResourceManager.GetString("Einzeleinleiter_Einwohnerwerte", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_FiktiveFlaeche {
            get {
                return ResourceManager.GetString("Einzeleinleiter_FiktiveFlaeche", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_Fremdwasseranfall {
            get {
                return ResourceManager.GetString("Einzeleinleiter_Fremdwasseranfall", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Einzeleinleiter_GanglinieAblauf", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Einzeleinleiter_GanglinieZulauf", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_GKKHoch {
            get {
                return ResourceManager.GetString("Einzeleinleiter_GKKHoch", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_GKKRechts {
            get {
                return ResourceManager.GetString("Einzeleinleiter_GKKRechts", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_id {
            get {
                return ResourceManager.GetString("Einzeleinleiter_id", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_IDParametersatzAbfluss {
            get {
                return ResourceManager.GetString("Einzeleinleiter_IDParametersatzAbfluss", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_IDPeriodeFremdwasseranfall {
            get {
                return ResourceManager.GetString("Einzeleinleiter_IDPeriodeFremdwasseranfall", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_IDPeriodeWasserverbrauch {
            get {
                return ResourceManager.GetString("Einzeleinleiter_IDPeriodeWasserverbrauch", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_IDRegen {
            get {
                return ResourceManager.GetString("Einzeleinleiter_IDRegen", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_IDZeitreiheMenge {
            get {
                return ResourceManager.GetString("Einzeleinleiter_IDZeitreiheMenge", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_IDZeitreiheVerschmutzung {
            get {
                return ResourceManager.GetString("Einzeleinleiter_IDZeitreiheVerschmutzung", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_IDZiel {
            get {
                return ResourceManager.GetString("Einzeleinleiter_IDZiel", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_MaxNiederschlagsbedingtesFW {
            get {
                return ResourceManager.GetString("Einzeleinleiter_MaxNiederschlagsbedingtesFW", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_mNN {
            get {
                return ResourceManager.GetString("Einzeleinleiter_mNN", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_NiederschlagsbedingtesFW {
            get {
                return ResourceManager.GetString("Einzeleinleiter_NiederschlagsbedingtesFW", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_PeriodischeEinleitung {
            get {
                return ResourceManager.GetString("Einzeleinleiter_PeriodischeEinleitung", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_Schwerpunktlaufzeit {
            get {
                return ResourceManager.GetString("Einzeleinleiter_Schwerpunktlaufzeit", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_TypFremdwasseranfall {
            get {
                return ResourceManager.GetString("Einzeleinleiter_TypFremdwasseranfall", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_TypMaxNiederschlagsbedingtesFW {
            get {
                return ResourceManager.GetString("Einzeleinleiter_TypMaxNiederschlagsbedingtesFW", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_TypWasserverbrauch {
            get {
                return ResourceManager.GetString("Einzeleinleiter_TypWasserverbrauch", resourceCulture);
            }
        }

        internal static string Einzeleinleiter_Wasserverbrauch {
            get {
                return ResourceManager.GetString("Einzeleinleiter_Wasserverbrauch", resourceCulture);
            }
        }

        internal static string EntleerungNachRegenende {
            get {
                return ResourceManager.GetString("EntleerungNachRegenende", resourceCulture);
            }
        }

        internal static string EulerFuchs {
            get {
                return ResourceManager.GetString("EulerFuchs", resourceCulture);
            }
        }

        internal static string Feinsand {
            get {
                return ResourceManager.GetString("Feinsand", resourceCulture);
            }
        }

        internal static string FFB {
            get {
                return ResourceManager.GetString("FFB", resourceCulture);
            }
        }

        internal static string Firmendaten_Bearbeiter {
            get {
                return ResourceManager.GetString("Firmendaten_Bearbeiter", resourceCulture);
            }
        }

        internal static string Firmendaten_Buero1 {
            get {
                return ResourceManager.GetString("Firmendaten_Buero1", resourceCulture);
            }
        }

        internal static string Firmendaten_Buero2 {
            get {
                return ResourceManager.GetString("Firmendaten_Buero2", resourceCulture);
            }
        }

        internal static string Firmendaten_eMail {
            get {
                return ResourceManager.GetString("Firmendaten_eMail", resourceCulture);
            }
        }

        internal static string Firmendaten_Fax {
            get {
                return ResourceManager.GetString("Firmendaten_Fax", resourceCulture);
            }
        }

        internal static string Firmendaten_Ort {
            get {
                return ResourceManager.GetString("Firmendaten_Ort", resourceCulture);
            }
        }

        internal static string Firmendaten_Strasse {
            get {
                return ResourceManager.GetString("Firmendaten_Strasse", resourceCulture);
            }
        }

        internal static string Firmendaten_Telefon {
            get {
                return ResourceManager.GetString("Firmendaten_Telefon", resourceCulture);
            }
        }

        internal static string Flaeche_AnzahlSpeicherN {
            get {
                return ResourceManager.GetString("Flaeche_AnzahlSpeicherN", resourceCulture);
            }
        }

        internal static string Flaeche_AnzahlSpeicherN1 {
            get {
                return ResourceManager.GetString("Flaeche_AnzahlSpeicherN1", resourceCulture);
            }
        }

        internal static string Flaeche_AnzahlSpeicherN2 {
            get {
                return ResourceManager.GetString("Flaeche_AnzahlSpeicherN2", resourceCulture);
            }
        }

        internal static string Flaeche_Beschreibung {
            get {
                return ResourceManager.GetString("Flaeche_Beschreibung", resourceCulture);
            }
        }

        internal static string Flaeche_Beta {
            get {
                return ResourceManager.GetString("Flaeche_Beta", resourceCulture);
            }
        }

        internal static string Flaeche_Bezeichnung {
            get {
                return ResourceManager.GetString("Flaeche_Bezeichnung", resourceCulture);
            }
        }

        internal static string Flaeche_Flaeche {
            get {
                return ResourceManager.GetString("Flaeche_Flaeche", resourceCulture);
            }
        }

        internal static string Flaeche_flaechentyp {
            get {
                return ResourceManager.GetString("Flaeche_flaechentyp", resourceCulture);
            }
        }

        internal static string Flaeche_Fliessgewaesserlaenge {
            get {
                return ResourceManager.GetString("Flaeche_Fliessgewaesserlaenge", resourceCulture);
            }
        }

        internal static string Flaeche_FliesszeitOberflaeche {
            get {
                return ResourceManager.GetString("Flaeche_FliesszeitOberflaeche", resourceCulture);
            }
        }

        internal static string Flaeche_Frei {
            get {
                return ResourceManager.GetString("Flaeche_Frei", resourceCulture);
            }
        }

        internal static string Flaeche_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Flaeche_GanglinieAblauf", resourceCulture);
            }
        }

        internal static string Flaeche_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Flaeche_GanglinieZulauf", resourceCulture);
            }
        }

        internal static string Flaeche_GefaelleFliessgewaesserlaenge {
            get {
                return ResourceManager.GetString("Flaeche_GefaelleFliessgewaesserlaenge", resourceCulture);
            }
        }

        internal static string Flaeche_GKKHoch {
            get {
                return ResourceManager.GetString("Flaeche_GKKHoch", resourceCulture);
            }
        }

        internal static string Flaeche_GKKRechts {
            get {
                return ResourceManager.GetString("Flaeche_GKKRechts", resourceCulture);
            }
        }

        internal static string Flaeche_HoeheOben {
            get {
                return ResourceManager.GetString("Flaeche_HoeheOben", resourceCulture);
            }
        }

        internal static string Flaeche_HoeheUnten {
            get {
                return ResourceManager.GetString("Flaeche_HoeheUnten", resourceCulture);
            }
        }

        internal static string Flaeche_id {
            get {
                return ResourceManager.GetString("Flaeche_id", resourceCulture);
            }
        }

        internal static string Flaeche_IDGebiet {
            get {
                return ResourceManager.GetString("Flaeche_IDGebiet", resourceCulture);
            }
        }

        internal static string Flaeche_IDParametersatzAbfluss {
            get {
                return ResourceManager.GetString("Flaeche_IDParametersatzAbfluss", resourceCulture);
            }
        }

        internal static string Flaeche_IDRegen {
            get {
                return ResourceManager.GetString("Flaeche_IDRegen", resourceCulture);
            }
        }

        internal static string Flaeche_IDZiel {
            get {
                return ResourceManager.GetString("Flaeche_IDZiel", resourceCulture);
            }
        }

        internal static string Flaeche_LaengsteFliesszeitKanal {
            get {
                return ResourceManager.GetString("Flaeche_LaengsteFliesszeitKanal", resourceCulture);
            }
        }

        internal static string Flaeche_mNN {
            get {
                return ResourceManager.GetString("Flaeche_mNN", resourceCulture);
            }
        }

        internal static string Flaeche_Regenabflussparameter {
            get {
                return ResourceManager.GetString("Flaeche_Regenabflussparameter", resourceCulture);
            }
        }

        internal static string Flaeche_Schwerpunktlaufzeit {
            get {
                return ResourceManager.GetString("Flaeche_Schwerpunktlaufzeit", resourceCulture);
            }
        }

        internal static string Flaeche_SLFZDirektabfluss {
            get {
                return ResourceManager.GetString("Flaeche_SLFZDirektabfluss", resourceCulture);
            }
        }

        internal static string Flaeche_SLFZVerzoegerterabfluss {
            get {
                return ResourceManager.GetString("Flaeche_SLFZVerzoegerterabfluss", resourceCulture);
            }
        }

        internal static string Flaeche_Speicherkonstante {
            get {
                return ResourceManager.GetString("Flaeche_Speicherkonstante", resourceCulture);
            }
        }

        internal static string Flaeche_Speicherkonstante1 {
            get {
                return ResourceManager.GetString("Flaeche_Speicherkonstante1", resourceCulture);
            }
        }

        internal static string Flaeche_Speicherkonstante2 {
            get {
                return ResourceManager.GetString("Flaeche_Speicherkonstante2", resourceCulture);
            }
        }

        internal static string Flaeche_TypBerechnungKNat1 {
            get {
                return ResourceManager.GetString("Flaeche_TypBerechnungKNat1", resourceCulture);
            }
        }

        internal static string Flaeche_TypBerechnungKNat2 {
            get {
                return ResourceManager.GetString("Flaeche_TypBerechnungKNat2", resourceCulture);
            }
        }

        internal static string Flaeche_TypBerechnungSpeicherkonstante {
            get {
                return ResourceManager.GetString("Flaeche_TypBerechnungSpeicherkonstante", resourceCulture);
            }
        }

        internal static string Flaeche_TypFlaeche {
            get {
                return ResourceManager.GetString("Flaeche_TypFlaeche", resourceCulture);
            }
        }

        internal static string Flaeche_TypFliesszeitOberflaeche {
            get {
                return ResourceManager.GetString("Flaeche_TypFliesszeitOberflaeche", resourceCulture);
            }
        }

        internal static string Flaeche_TypLaengsteFliesszeitKanal {
            get {
                return ResourceManager.GetString("Flaeche_TypLaengsteFliesszeitKanal", resourceCulture);
            }
        }

        internal static string Fliesszeiten {
            get {
                return ResourceManager.GetString("Fliesszeiten", resourceCulture);
            }
        }

        internal static string Fremdwasserabfluss {
            get {
                return ResourceManager.GetString("Fremdwasserabfluss", resourceCulture);
            }
        }

        internal static string Gebiet_Beschreibung {
            get {
                return ResourceManager.GetString("Gebiet_Beschreibung", resourceCulture);
            }
        }

        internal static string Gebiet_Bezeichnung {
            get {
                return ResourceManager.GetString("Gebiet_Bezeichnung", resourceCulture);
            }
        }

        internal static string Gebiet_DurchmesserGefaelle {
            get {
                return ResourceManager.GetString("Gebiet_DurchmesserGefaelle", resourceCulture);
            }
        }

        internal static string Gebiet_Einwohnerwerte {
            get {
                return ResourceManager.GetString("Gebiet_Einwohnerwerte", resourceCulture);
            }
        }

        internal static string Gebiet_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Gebiet_GanglinieAblauf", resourceCulture);
            }
        }

        internal static string Gebiet_GanglinieAblaufNatuerlich {
            get {
                return ResourceManager.GetString("Gebiet_GanglinieAblaufNatuerlich", resourceCulture);
            }
        }

        internal static string Gebiet_GanglinieAblaufTrockenwetter {
            get {
                return ResourceManager.GetString("Gebiet_GanglinieAblaufTrockenwetter", resourceCulture);
            }
        }

        internal static string Gebiet_GanglinieAblaufUrban {
            get {
                return ResourceManager.GetString("Gebiet_GanglinieAblaufUrban", resourceCulture);
            }
        }

        internal static string Gebiet_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Gebiet_GanglinieZulauf", resourceCulture);
            }
        }

        internal static string Gebiet_gebietstyp {
            get {
                return ResourceManager.GetString("Gebiet_gebietstyp", resourceCulture);
            }
        }

        internal static string Gebiet_Gesamtlaenge {
            get {
                return ResourceManager.GetString("Gebiet_Gesamtlaenge", resourceCulture);
            }
        }

        internal static string Gebiet_GKKHoch {
            get {
                return ResourceManager.GetString("Gebiet_GKKHoch", resourceCulture);
            }
        }

        internal static string Gebiet_GKKRechts {
            get {
                return ResourceManager.GetString("Gebiet_GKKRechts", resourceCulture);
            }
        }

        internal static string Gebiet_id {
            get {
                return ResourceManager.GetString("Gebiet_id", resourceCulture);
            }
        }

        internal static string Gebiet_IDParametersatzTWAbflussspende {
            get {
                return ResourceManager.GetString("Gebiet_IDParametersatzTWAbflussspende", resourceCulture);
            }
        }

        internal static string Gebiet_IDRegen {
            get {
                return ResourceManager.GetString("Gebiet_IDRegen", resourceCulture);
            }
        }

        internal static string Gebiet_IDZiel {
            get {
                return ResourceManager.GetString("Gebiet_IDZiel", resourceCulture);
            }
        }

        internal static string Gebiet_MaxNiederschlagsbedingteSFW {
            get {
                return ResourceManager.GetString("Gebiet_MaxNiederschlagsbedingteSFW", resourceCulture);
            }
        }

        internal static string Gebiet_mNN {
            get {
                return ResourceManager.GetString("Gebiet_mNN", resourceCulture);
            }
        }

        internal static string Gebiet_Neigungsgruppe {
            get {
                return ResourceManager.GetString("Gebiet_Neigungsgruppe", resourceCulture);
            }
        }

        internal static string Gebiet_NiederschlagsbedingtesFW {
            get {
                return ResourceManager.GetString("Gebiet_NiederschlagsbedingtesFW", resourceCulture);
            }
        }

        internal static string Gebiet_TypEinwohnerwerte {
            get {
                return ResourceManager.GetString("Gebiet_TypEinwohnerwerte", resourceCulture);
            }
        }

        internal static string Gebiet_TypMaxNiederschlagsbedingtesFW {
            get {
                return ResourceManager.GetString("Gebiet_TypMaxNiederschlagsbedingtesFW", resourceCulture);
            }
        }

        internal static string Gebiet_TypNeigungsberechnung {
            get {
                return ResourceManager.GetString("Gebiet_TypNeigungsberechnung", resourceCulture);
            }
        }

        internal static string gesteuertdurch {
            get {
                return ResourceManager.GetString("gesteuertdurch", resourceCulture);
            }
        }

        internal static string gleichmaessig {
            get {
                return ResourceManager.GetString("gleichmaessig", resourceCulture);
            }
        }

        internal static string Haltung {
            get {
                return ResourceManager.GetString("Haltung", resourceCulture);
            }
        }

        internal static string Hystem {
            get {
                return ResourceManager.GetString("Hystem", resourceCulture);
            }
        }

        internal static string Jahresganglinie {
            get {
                return ResourceManager.GetString("Jahresganglinie", resourceCulture);
            }
        }

        internal static string keine {
            get {
                return ResourceManager.GetString("keine", resourceCulture);
            }
        }

        internal static string keinStoffabbau {
            get {
                return ResourceManager.GetString("keinStoffabbau", resourceCulture);
            }
        }

        internal static string Kennlinie {
            get {
                return ResourceManager.GetString("Kennlinie", resourceCulture);
            }
        }

        internal static string Kies {
            get {
                return ResourceManager.GetString("Kies", resourceCulture);
            }
        }

        internal static string Klaeranlage__AnteilNH4NGesZulKA {
            get {
                return ResourceManager.GetString("Klaeranlage__AnteilNH4NGesZulKA", resourceCulture);
            }
        }

        internal static string Klaeranlage_Beschreibung {
            get {
                return ResourceManager.GetString("Klaeranlage_Beschreibung", resourceCulture);
            }
        }

        internal static string Klaeranlage_Bezeichnung {
            get {
                return ResourceManager.GetString("Klaeranlage_Bezeichnung", resourceCulture);
            }
        }

        internal static string Klaeranlage_FaktNO3Reduktion {
            get {
                return ResourceManager.GetString("Klaeranlage_FaktNO3Reduktion", resourceCulture);
            }
        }
    }
}

namespace Evdania.Kosim.View.BaseInfoResX {
    
    
    internal partial class kosim_config {
        
        internal static string ParametersatzAbflussUnbefestigt_SpeicherkonstanteKonstant {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_SpeicherkonstanteKonstant", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_SpeicherkonstanteMax {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_SpeicherkonstanteMax", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_SpeicherkonstanteMin {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_SpeicherkonstanteMin", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_StartwertBenetzungspeicher {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_StartwertBenetzungspeicher", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_StartwertInfiltrationsrate {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_StartwertInfiltrationsrate", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_StartwertMuldenauffuellgrad {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_StartwertMuldenauffuellgrad", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_TypBoden {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_TypBoden", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_VBen {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_VBen", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_VMuld {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_VMuld", resourceCulture);
            }
        }
        
        internal static string ParametersatzAbflussUnbefestigt_Vorbelegungstyp {
            get {
                return ResourceManager.GetString("ParametersatzAbflussUnbefestigt_Vorbelegungstyp", resourceCulture);
            }
        }
        
        internal static string ParametersatzTWAbflussspende_Beschreibung {
            get {
                return ResourceManager.GetString("ParametersatzTWAbflussspende_Beschreibung", resourceCulture);
            }
        }
        
        internal static string ParametersatzTWAbflussspende_Bezeichnung {
            get {
                return ResourceManager.GetString("ParametersatzTWAbflussspende_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string ParametersatzTWAbflussspende_id {
            get {
                return ResourceManager.GetString("ParametersatzTWAbflussspende_id", resourceCulture);
            }
        }
        
        internal static string ParametersatzTWAbflussspende_IDPeriodeFremdwasserganglinie {
            get {
                return ResourceManager.GetString("ParametersatzTWAbflussspende_IDPeriodeFremdwasserganglinie", resourceCulture);
            }
        }
        
        internal static string ParametersatzTWAbflussspende_IDPeriodeWasserverbrauch {
            get {
                return ResourceManager.GetString("ParametersatzTWAbflussspende_IDPeriodeWasserverbrauch", resourceCulture);
            }
        }
        
        internal static string ParametersatzTWAbflussspende_parametersatztyp {
            get {
                return ResourceManager.GetString("ParametersatzTWAbflussspende_parametersatztyp", resourceCulture);
            }
        }
        
        internal static string ParametersatzTWAbflussspende_SpezifischerFremdwasseranfall {
            get {
                return ResourceManager.GetString("ParametersatzTWAbflussspende_SpezifischerFremdwasseranfall", resourceCulture);
            }
        }
        
        internal static string ParametersatzTWAbflussspende_SpezifischerWasserverbrauch {
            get {
                return ResourceManager.GetString("ParametersatzTWAbflussspende_SpezifischerWasserverbrauch", resourceCulture);
            }
        }
        
        internal static string ParametersatzTWAbflussspende_TypSpezFremdwasseranfall {
            get {
                return ResourceManager.GetString("ParametersatzTWAbflussspende_TypSpezFremdwasseranfall", resourceCulture);
            }
        }
        
        internal static string ParametersatzTWAbflussspende_TypSpezifischerWasserverbrauch {
            get {
                return ResourceManager.GetString("ParametersatzTWAbflussspende_TypSpezifischerWasserverbrauch", resourceCulture);
            }
        }
        
        internal static string ParSatzTypBenDef {
            get {
                return ResourceManager.GetString("ParSatzTypBenDef", resourceCulture);
            }
        }
        
        internal static string ParSatzTypvorbelegt {
            get {
                return ResourceManager.GetString("ParSatzTypvorbelegt", resourceCulture);
            }
        }
        
        internal static string Periode_AlleWochentageGleich {
            get {
                return ResourceManager.GetString("Periode_AlleWochentageGleich", resourceCulture);
            }
        }
        
        internal static string Periode_Berechnungsparameter3Tag {
            get {
                return ResourceManager.GetString("Periode_Berechnungsparameter3Tag", resourceCulture);
            }
        }
        
        internal static string Periode_Berechnungsparameter4Woche {
            get {
                return ResourceManager.GetString("Periode_Berechnungsparameter4Woche", resourceCulture);
            }
        }
        
        internal static string Periode_Berechnungsparameter5Woche {
            get {
                return ResourceManager.GetString("Periode_Berechnungsparameter5Woche", resourceCulture);
            }
        }
        
        internal static string Periode_Berechnungsparameter6Woche {
            get {
                return ResourceManager.GetString("Periode_Berechnungsparameter6Woche", resourceCulture);
            }
        }
        
        internal static string Periode_Berechnungsparameter7Jahr {
            get {
                return ResourceManager.GetString("Periode_Berechnungsparameter7Jahr", resourceCulture);
            }
        }
        
        internal static string Periode_Berechnungsparameter8Jahr {
            get {
                return ResourceManager.GetString("Periode_Berechnungsparameter8Jahr", resourceCulture);
            }
        }
        
        internal static string Periode_Berechnungsparameter9Jahr {
            get {
                return ResourceManager.GetString("Periode_Berechnungsparameter9Jahr", resourceCulture);
            }
        }
        
        internal static string Periode_berechnungstyp {
            get {
                return ResourceManager.GetString("Periode_berechnungstyp", resourceCulture);
            }
        }
        
        internal static string Periode_Berechnungsverfahren {
            get {
                return ResourceManager.GetString("Periode_Berechnungsverfahren", resourceCulture);
            }
        }
        
        internal static string Periode_Beschreibung {
            get {
                return ResourceManager.GetString("Periode_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Periode_Bezeichnung {
            get {
                return ResourceManager.GetString("Periode_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Periode_id {
            get {
                return ResourceManager.GetString("Periode_id", resourceCulture);
            }
        }
        
        internal static string Periode_IDJahresgang {
            get {
                return ResourceManager.GetString("Periode_IDJahresgang", resourceCulture);
            }
        }
        
        internal static string Periode_IDTagesgangDienstag {
            get {
                return ResourceManager.GetString("Periode_IDTagesgangDienstag", resourceCulture);
            }
        }
        
        internal static string Periode_IDTagesgangDonnerstag {
            get {
                return ResourceManager.GetString("Periode_IDTagesgangDonnerstag", resourceCulture);
            }
        }
        
        internal static string Periode_IDTagesgangFreitag {
            get {
                return ResourceManager.GetString("Periode_IDTagesgangFreitag", resourceCulture);
            }
        }
        
        internal static string Periode_IDTagesgangGleich {
            get {
                return ResourceManager.GetString("Periode_IDTagesgangGleich", resourceCulture);
            }
        }
        
        internal static string Periode_IDTagesgangMittwoch {
            get {
                return ResourceManager.GetString("Periode_IDTagesgangMittwoch", resourceCulture);
            }
        }
        
        internal static string Periode_IDTagesgangMontag {
            get {
                return ResourceManager.GetString("Periode_IDTagesgangMontag", resourceCulture);
            }
        }
        
        internal static string Periode_IDTagesgangSamstag {
            get {
                return ResourceManager.GetString("Periode_IDTagesgangSamstag", resourceCulture);
            }
        }
        
        internal static string Periode_IDTagesgangSonntag {
            get {
                return ResourceManager.GetString("Periode_IDTagesgangSonntag", resourceCulture);
            }
        }
        
        internal static string Periode_Konstant {
            get {
                return ResourceManager.GetString("Periode_Konstant", resourceCulture);
            }
        }
        
        internal static string Periode_LagTag {
            get {
                return ResourceManager.GetString("Periode_LagTag", resourceCulture);
            }
        }
        
        internal static string Periode_periodentyp {
            get {
                return ResourceManager.GetString("Periode_periodentyp", resourceCulture);
            }
        }
        
        internal static string Periode_RelativfaktorDienstag {
            get {
                return ResourceManager.GetString("Periode_RelativfaktorDienstag", resourceCulture);
            }
        }
        
        internal static string Periode_RelativfaktorDonnerstag {
            get {
                return ResourceManager.GetString("Periode_RelativfaktorDonnerstag", resourceCulture);
            }
        }
        
        internal static string Periode_RelativfaktorFreitag {
            get {
                return ResourceManager.GetString("Periode_RelativfaktorFreitag", resourceCulture);
            }
        }
        
        internal static string Periode_RelativfaktorMittwoch {
            get {
                return ResourceManager.GetString("Periode_RelativfaktorMittwoch", resourceCulture);
            }
        }
        
        internal static string Periode_RelativfaktorMontag {
            get {
                return ResourceManager.GetString("Periode_RelativfaktorMontag", resourceCulture);
            }
        }
        
        internal static string Periode_RelativfaktorSamstag {
            get {
                return ResourceManager.GetString("Periode_RelativfaktorSamstag", resourceCulture);
            }
        }
        
        internal static string Periode_RelativfaktorSonntag {
            get {
                return ResourceManager.GetString("Periode_RelativfaktorSonntag", resourceCulture);
            }
        }
        
        internal static string Periode_TypPeriodeVorbelegt {
            get {
                return ResourceManager.GetString("Periode_TypPeriodeVorbelegt", resourceCulture);
            }
        }
        
        internal static string Periode_XWertTag {
            get {
                return ResourceManager.GetString("Periode_XWertTag", resourceCulture);
            }
        }
        
        internal static string periodisch {
            get {
                return ResourceManager.GetString("periodisch", resourceCulture);
            }
        }
        
        internal static string PGanglinie_Beschreibung {
            get {
                return ResourceManager.GetString("PGanglinie_Beschreibung", resourceCulture);
            }
        }
        
        internal static string PGanglinie_Bezeichnung {
            get {
                return ResourceManager.GetString("PGanglinie_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string PGanglinie_id {
            get {
                return ResourceManager.GetString("PGanglinie_id", resourceCulture);
            }
        }
        
        internal static string PGanglinie_pganglinietyp {
            get {
                return ResourceManager.GetString("PGanglinie_pganglinietyp", resourceCulture);
            }
        }
        
        internal static string PGanglinie_Vorbelegt {
            get {
                return ResourceManager.GetString("PGanglinie_Vorbelegt", resourceCulture);
            }
        }
        
        internal static string PGanglinie_zeitschritt {
            get {
                return ResourceManager.GetString("PGanglinie_zeitschritt", resourceCulture);
            }
        }
        
        internal static string Projektdaten_Auftraggeber1 {
            get {
                return ResourceManager.GetString("Projektdaten_Auftraggeber1", resourceCulture);
            }
        }
        
        internal static string Projektdaten_Auftraggeber2 {
            get {
                return ResourceManager.GetString("Projektdaten_Auftraggeber2", resourceCulture);
            }
        }
        
        internal static string Projektdaten_id {
            get {
                return ResourceManager.GetString("Projektdaten_id", resourceCulture);
            }
        }
        
        internal static string Projektdaten_Info1 {
            get {
                return ResourceManager.GetString("Projektdaten_Info1", resourceCulture);
            }
        }
        
        internal static string Projektdaten_Info2 {
            get {
                return ResourceManager.GetString("Projektdaten_Info2", resourceCulture);
            }
        }
        
        internal static string Projektdaten_Projekt1 {
            get {
                return ResourceManager.GetString("Projektdaten_Projekt1", resourceCulture);
            }
        }
        
        internal static string Projektdaten_Projekt2 {
            get {
                return ResourceManager.GetString("Projektdaten_Projekt2", resourceCulture);
            }
        }
        
        internal static string ProzentVonQsd {
            get {
                return ResourceManager.GetString("ProzentVonQsd", resourceCulture);
            }
        }
        
        internal static string ProzentVonQtd {
            get {
                return ResourceManager.GetString("ProzentVonQtd", resourceCulture);
            }
        }
        
        internal static string Pumpe_AnfangsvolumenPumpensumpf {
            get {
                return ResourceManager.GetString("Pumpe_AnfangsvolumenPumpensumpf", resourceCulture);
            }
        }
        
        internal static string Pumpe_AnzahlSchaltstufen {
            get {
                return ResourceManager.GetString("Pumpe_AnzahlSchaltstufen", resourceCulture);
            }
        }
        
        internal static string Pumpe_Beschreibung {
            get {
                return ResourceManager.GetString("Pumpe_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Pumpe_Bezeichnung {
            get {
                return ResourceManager.GetString("Pumpe_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Pumpe_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Pumpe_GanglinieAblauf", resourceCulture);
            }
        }
        
        internal static string Pumpe_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Pumpe_GanglinieZulauf", resourceCulture);
            }
        }
        
        internal static string Pumpe_GesteuertDurch {
            get {
                return ResourceManager.GetString("Pumpe_GesteuertDurch", resourceCulture);
            }
        }
        
        internal static string Pumpe_GKKHoch {
            get {
                return ResourceManager.GetString("Pumpe_GKKHoch", resourceCulture);
            }
        }
        
        internal static string Pumpe_GKKRechts {
            get {
                return ResourceManager.GetString("Pumpe_GKKRechts", resourceCulture);
            }
        }
        
        internal static string Pumpe_Hilf1 {
            get {
                return ResourceManager.GetString("Pumpe_Hilf1", resourceCulture);
            }
        }
        
        internal static string Pumpe_Hilf2 {
            get {
                return ResourceManager.GetString("Pumpe_Hilf2", resourceCulture);
            }
        }
        
        internal static string Pumpe_id {
            get {
                return ResourceManager.GetString("Pumpe_id", resourceCulture);
            }
        }
        
        internal static string Pumpe_IDGesteuertDurch {
            get {
                return ResourceManager.GetString("Pumpe_IDGesteuertDurch", resourceCulture);
            }
        }
        
        internal static string Pumpe_IDZiel {
            get {
                return ResourceManager.GetString("Pumpe_IDZiel", resourceCulture);
            }
        }
        
        internal static string Pumpe_mNN {
            get {
                return ResourceManager.GetString("Pumpe_mNN", resourceCulture);
            }
        }
        
        internal static string Pumpe_pumpentyp {
            get {
                return ResourceManager.GetString("Pumpe_pumpentyp", resourceCulture);
            }
        }
        
        internal static string Pumpe_SohlhoehePumpensumpf {
            get {
                return ResourceManager.GetString("Pumpe_SohlhoehePumpensumpf", resourceCulture);
            }
        }
        
        internal static string Pumpe_VolumenPumpensumpf {
            get {
                return ResourceManager.GetString("Pumpe_VolumenPumpensumpf", resourceCulture);
            }
        }
        
        internal static string Rechenlaufdaten_Bezeichnung1 {
            get {
                return ResourceManager.GetString("Rechenlaufdaten_Bezeichnung1", resourceCulture);
            }
        }
        
        internal static string Rechenlaufdaten_Bezeichnung2 {
            get {
                return ResourceManager.GetString("Rechenlaufdaten_Bezeichnung2", resourceCulture);
            }
        }
        
        internal static string Rechenlaufdaten_Bezeichnung3 {
            get {
                return ResourceManager.GetString("Rechenlaufdaten_Bezeichnung3", resourceCulture);
            }
        }
        
        internal static string Rechenlaufdaten_TypErgebnisdarstellung {
            get {
                return ResourceManager.GetString("Rechenlaufdaten_TypErgebnisdarstellung", resourceCulture);
            }
        }
        
        internal static string Rechteck {
            get {
                return ResourceManager.GetString("Rechteck", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_Anfangswasserstand {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_Anfangswasserstand", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_BeckenOffen {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_BeckenOffen", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_BeiwertDrossel1 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_BeiwertDrossel1", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_BeiwertDrossel2 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_BeiwertDrossel2", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_BemessungshaeufigkeitSoll {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_BemessungshaeufigkeitSoll", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_Beschreibung {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_Bezeichnung {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_Boeschungsneigung {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_Boeschungsneigung", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_Breite {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_Breite", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_DrosselkennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_DrosselkennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_DrosselkennlinieBenDef1 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_DrosselkennlinieBenDef1", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_DrosselkennlinieBenDef2 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_DrosselkennlinieBenDef2", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_DrosselleistungKonstantDrossel1 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_DrosselleistungKonstantDrossel1", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_DrosselleistungKonstantDrossel2 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_DrosselleistungKonstantDrossel2", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_DurchmesserDrossel1 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_DurchmesserDrossel1", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_DurchmesserDrossel2 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_DurchmesserDrossel2", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_GanglinieAblauf", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_GanglinieUeberlauf {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_GanglinieUeberlauf", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_GanglinieVersickerung {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_GanglinieVersickerung", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_GanglinieWasserstand {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_GanglinieWasserstand", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_GanglinieZulauf", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_GKKHoch {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_GKKHoch", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_GKKRechts {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_GKKRechts", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_Hilf1 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_Hilf1", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_Hilf2 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_Hilf2", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_id {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_id", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_IDBauwerkSteuerung {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_IDBauwerkSteuerung", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_IDUeberlauf {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_IDUeberlauf", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_IDZiel {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_IDZiel", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_KfWertBoeschung {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_KfWertBoeschung", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_KfWertSohle {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_KfWertSohle", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_Laenge {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_Laenge", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_LaengeSchwelleUe {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_LaengeSchwelleUe", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_mNN {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_mNN", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_QabDrosselArt1 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_QabDrosselArt1", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_QabDrosselArt2 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_QabDrosselArt2", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_RohrsohleUeberBeckensohleD1 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_RohrsohleUeberBeckensohleD1", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_RohrsohleUeberBeckensohleD2 {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_RohrsohleUeberBeckensohleD2", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_Rueckstaugefaehrdet {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_Rueckstaugefaehrdet", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_SohlhoeheSchwelle {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_SohlhoeheSchwelle", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_SohlhoeheTiefpunkt {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_SohlhoeheTiefpunkt", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_Tiefe {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_Tiefe", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_UeberfallbeiwertUe {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_UeberfallbeiwertUe", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_UeberlaufEntkoppeln {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_UeberlaufEntkoppeln", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_UeberlaufkennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_UeberlaufkennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_VersickerungskennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_VersickerungskennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_Volumen {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_Volumen", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken_VolumenkennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken_VolumenkennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Regenschreiber_Beschreibung {
            get {
                return ResourceManager.GetString("Regenschreiber_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Regenschreiber_Bezeichnung {
            get {
                return ResourceManager.GetString("Regenschreiber_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Regenschreiber_Dateiname {
            get {
                return ResourceManager.GetString("Regenschreiber_Dateiname", resourceCulture);
            }
        }
        
        internal static string Regenschreiber_id {
            get {
                return ResourceManager.GetString("Regenschreiber_id", resourceCulture);
            }
        }
        
        internal static string Regenschreiber_Intervallbreite {
            get {
                return ResourceManager.GetString("Regenschreiber_Intervallbreite", resourceCulture);
            }
        }
        
        internal static string Regenschreiber_Pfad {
            get {
                return ResourceManager.GetString("Regenschreiber_Pfad", resourceCulture);
            }
        }
        
        internal static string Regenschreiber_regenformat {
            get {
                return ResourceManager.GetString("Regenschreiber_regenformat", resourceCulture);
            }
        }
        
        internal static string Regenschreiber_Stationsname {
            get {
                return ResourceManager.GetString("Regenschreiber_Stationsname", resourceCulture);
            }
        }
        
        internal static string Regenschreiber_VorregenAnfang {
            get {
                return ResourceManager.GetString("Regenschreiber_VorregenAnfang", resourceCulture);
            }
        }
        
        internal static string Regenwasser {
            get {
                return ResourceManager.GetString("Regenwasser", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_Ablaufleistung {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Ablaufleistung", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_Anfangsvolumen {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Anfangsvolumen", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_BeckenOffen {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_BeckenOffen", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_BeckenueberlaufkennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_BeckenueberlaufkennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_BemessungshaeufigkeitSoll {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_BemessungshaeufigkeitSoll", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_Beschreibung {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_Bezeichnung {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_DrosselkennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_DrosselkennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_FaktorOberflaechenErhoehung {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_FaktorOberflaechenErhoehung", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_GanglinieAblauf", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_GanglinieBeckenueberlauf {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_GanglinieBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_GanglinieKlaerueberlauf {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_GanglinieKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_GanglinieWasserstand {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_GanglinieWasserstand", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_GanglinieZulauf", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_GKKHoch {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_GKKHoch", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_GKKRechts {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_GKKRechts", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_Hilf1 {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Hilf1", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_Hilf2 {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Hilf2", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung_Hilf3 {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Hilf3", resourceCulture);
            }
        }
    }
}

namespace Evdania.Viewer.Core.Properties {
    partial class ConfigRessources {

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolNettoRegenBericht ähnelt.
        /// </summary>
        internal static string VolNettoRegenBericht {
            get {
                return ResourceManager.GetString("VolNettoRegenBericht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolRegenereignisWehr ähnelt.
        /// </summary>
        internal static string VolRegenereignisWehr {
            get {
                return ResourceManager.GetString("VolRegenereignisWehr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolSchneeEntfernt ähnelt.
        /// </summary>
        internal static string VolSchneeEntfernt {
            get {
                return ResourceManager.GetString("VolSchneeEntfernt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolSchneehoehe ähnelt.
        /// </summary>
        internal static string VolSchneehoehe {
            get {
                return ResourceManager.GetString("VolSchneehoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolSonstVerluste ähnelt.
        /// </summary>
        internal static string VolSonstVerluste {
            get {
                return ResourceManager.GetString("VolSonstVerluste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen ähnelt.
        /// </summary>
        internal static string Volumen {
            get {
                return ResourceManager.GetString("Volumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen ähnelt.
        /// </summary>
        internal static string Volumen1 {
            get {
                return ResourceManager.GetString("Volumen1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen ähnelt.
        /// </summary>
        internal static string Volumen2 {
            get {
                return ResourceManager.GetString("Volumen2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenabweichung ähnelt.
        /// </summary>
        internal static string Volumenabweichung {
            get {
                return ResourceManager.GetString("Volumenabweichung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenAmEnde ähnelt.
        /// </summary>
        internal static string VolumenAmEnde {
            get {
                return ResourceManager.GetString("VolumenAmEnde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenBauwerk ähnelt.
        /// </summary>
        internal static string VolumenBauwerk {
            get {
                return ResourceManager.GetString("VolumenBauwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenBeckenueberlauf ähnelt.
        /// </summary>
        internal static string VolumenBeckenueberlauf {
            get {
                return ResourceManager.GetString("VolumenBeckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenBeiWiederkehrzeit ähnelt.
        /// </summary>
        internal static string VolumenBeiWiederkehrzeit {
            get {
                return ResourceManager.GetString("VolumenBeiWiederkehrzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenbilanz ähnelt.
        /// </summary>
        internal static string Volumenbilanz {
            get {
                return ResourceManager.GetString("Volumenbilanz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenbilanz ähnelt.
        /// </summary>
        internal static string Volumenbilanz2D {
            get {
                return ResourceManager.GetString("Volumenbilanz2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumendifferenz ähnelt.
        /// </summary>
        internal static string Volumendifferenz {
            get {
                return ResourceManager.GetString("Volumendifferenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenDrossel ähnelt.
        /// </summary>
        internal static string VolumenDrossel {
            get {
                return ResourceManager.GetString("VolumenDrossel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenDrosselabfluss ähnelt.
        /// </summary>
        internal static string VolumenDrosselabfluss {
            get {
                return ResourceManager.GetString("VolumenDrosselabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenfehler ähnelt.
        /// </summary>
        internal static string Volumenfehler {
            get {
                return ResourceManager.GetString("Volumenfehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenfehlerBetragPro ähnelt.
        /// </summary>
        internal static string VolumenfehlerBetragPro {
            get {
                return ResourceManager.GetString("VolumenfehlerBetragPro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenfehlerDP ähnelt.
        /// </summary>
        internal static string VolumenfehlerDP {
            get {
                return ResourceManager.GetString("VolumenfehlerDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenfehlerInfo ähnelt.
        /// </summary>
        internal static string VolumenfehlerInfo {
            get {
                return ResourceManager.GetString("VolumenfehlerInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenfehlerTrockenwetter ähnelt.
        /// </summary>
        internal static string VolumenfehlerTrockenwetter {
            get {
                return ResourceManager.GetString("VolumenfehlerTrockenwetter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenGesamt ähnelt.
        /// </summary>
        internal static string VolumenGesamt {
            get {
                return ResourceManager.GetString("VolumenGesamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenInHaltungen ähnelt.
        /// </summary>
        internal static string VolumenInHaltungen {
            get {
                return ResourceManager.GetString("VolumenInHaltungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenKanalnetz ähnelt.
        /// </summary>
        internal static string VolumenKanalnetz {
            get {
                return ResourceManager.GetString("VolumenKanalnetz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenKlaerueberlauf ähnelt.
        /// </summary>
        internal static string VolumenKlaerueberlauf {
            get {
                return ResourceManager.GetString("VolumenKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenMulde ähnelt.
        /// </summary>
        internal static string VolumenMulde {
            get {
                return ResourceManager.GetString("VolumenMulde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenOnlineAnpassung ähnelt.
        /// </summary>
        internal static string VolumenOnlineAnpassung {
            get {
                return ResourceManager.GetString("VolumenOnlineAnpassung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenRigole ähnelt.
        /// </summary>
        internal static string VolumenRigole {
            get {
                return ResourceManager.GetString("VolumenRigole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenStart ähnelt.
        /// </summary>
        internal static string VolumenStart {
            get {
                return ResourceManager.GetString("VolumenStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenTrocken ähnelt.
        /// </summary>
        internal static string VolumenTrocken {
            get {
                return ResourceManager.GetString("VolumenTrocken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenTrockenInfo ähnelt.
        /// </summary>
        internal static string VolumenTrockenInfo {
            get {
                return ResourceManager.GetString("VolumenTrockenInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenVersickerung ähnelt.
        /// </summary>
        internal static string VolumenVersickerung {
            get {
                return ResourceManager.GetString("VolumenVersickerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenVollfullung ähnelt.
        /// </summary>
        internal static string VolumenVollfullung {
            get {
                return ResourceManager.GetString("VolumenVollfullung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenVollfullungInfo ähnelt.
        /// </summary>
        internal static string VolumenVollfullungInfo {
            get {
                return ResourceManager.GetString("VolumenVollfullungInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenWKZ ähnelt.
        /// </summary>
        internal static string VolumenWKZ {
            get {
                return ResourceManager.GetString("VolumenWKZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenZulauf ähnelt.
        /// </summary>
        internal static string VolumenZulauf {
            get {
                return ResourceManager.GetString("VolumenZulauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolVerdunstung ähnelt.
        /// </summary>
        internal static string VolVerdunstung {
            get {
                return ResourceManager.GetString("VolVerdunstung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolVersickerung ähnelt.
        /// </summary>
        internal static string VolVersickerung {
            get {
                return ResourceManager.GetString("VolVersickerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VonSkBis ähnelt.
        /// </summary>
        internal static string VonSkBis {
            get {
                return ResourceManager.GetString("VonSkBis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorhanden ähnelt.
        /// </summary>
        internal static string Vorhanden {
            get {
                return ResourceManager.GetString("Vorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VorhPuEinstauhaufigkeit ähnelt.
        /// </summary>
        internal static string VorhPuEinstauhaufigkeit {
            get {
                return ResourceManager.GetString("VorhPuEinstauhaufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VorhPuEinstauHaufigkeit2 ähnelt.
        /// </summary>
        internal static string VorhPuEinstauHaufigkeit2 {
            get {
                return ResourceManager.GetString("VorhPuEinstauHaufigkeit2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VorhPuUberFlutungsHaufigkeit ähnelt.
        /// </summary>
        internal static string VorhPuUberFlutungsHaufigkeit {
            get {
                return ResourceManager.GetString("VorhPuUberFlutungsHaufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VorhPuUberflutungshaufigkeit1 ähnelt.
        /// </summary>
        internal static string VorhPuUberflutungshaufigkeit1 {
            get {
                return ResourceManager.GetString("VorhPuUberflutungshaufigkeit1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VorhPuUberflutungsHaufigkeit2 ähnelt.
        /// </summary>
        internal static string VorhPuUberflutungsHaufigkeit2 {
            get {
                return ResourceManager.GetString("VorhPuUberflutungsHaufigkeit2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VorhPuUberstauhaufigkeit ähnelt.
        /// </summary>
        internal static string VorhPuUberstauhaufigkeit {
            get {
                return ResourceManager.GetString("VorhPuUberstauhaufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VorhPuUberStauHaufigkeit2 ähnelt.
        /// </summary>
        internal static string VorhPuUberStauHaufigkeit2 {
            get {
                return ResourceManager.GetString("VorhPuUberStauHaufigkeit2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VorhPuUberstauhaufigkeitInfo ähnelt.
        /// </summary>
        internal static string VorhPuUberstauhaufigkeitInfo {
            get {
                return ResourceManager.GetString("VorhPuUberstauhaufigkeitInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlauf ähnelt.
        /// </summary>
        internal static string Vorlauf {
            get {
                return ResourceManager.GetString("Vorlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VorlaufDP ähnelt.
        /// </summary>
        internal static string VorlaufDP {
            get {
                return ResourceManager.GetString("VorlaufDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlaufzeit ähnelt.
        /// </summary>
        internal static string Vorlaufzeit {
            get {
                return ResourceManager.GetString("Vorlaufzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorregen ähnelt.
        /// </summary>
        internal static string Vorregen {
            get {
                return ResourceManager.GetString("Vorregen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VorregenInfo ähnelt.
        /// </summary>
        internal static string VorregenInfo {
            get {
                return ResourceManager.GetString("VorregenInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VT ähnelt.
        /// </summary>
        internal static string VT {
            get {
                return ResourceManager.GetString("VT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VT3 ähnelt.
        /// </summary>
        internal static string VT3 {
            get {
                return ResourceManager.GetString("VT3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VTrocken ähnelt.
        /// </summary>
        internal static string VTrocken {
            get {
                return ResourceManager.GetString("VTrocken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VTrocken3 ähnelt.
        /// </summary>
        internal static string VTrocken3 {
            get {
                return ResourceManager.GetString("VTrocken3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VTrockenStationar ähnelt.
        /// </summary>
        internal static string VTrockenStationar {
            get {
                return ResourceManager.GetString("VTrockenStationar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VVoll ähnelt.
        /// </summary>
        internal static string VVoll {
            get {
                return ResourceManager.GetString("VVoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VVollfullung ähnelt.
        /// </summary>
        internal static string VVollfullung {
            get {
                return ResourceManager.GetString("VVollfullung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VVollInfo ähnelt.
        /// </summary>
        internal static string VVollInfo {
            get {
                return ResourceManager.GetString("VVollInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VVollStationar ähnelt.
        /// </summary>
        internal static string VVollStationar {
            get {
                return ResourceManager.GetString("VVollStationar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VVollStationar_t ähnelt.
        /// </summary>
        internal static string VVollStationar_t {
            get {
                return ResourceManager.GetString("VVollStationar_t", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wandschubspannungen ähnelt.
        /// </summary>
        internal static string Wandschubspannungen {
            get {
                return ResourceManager.GetString("Wandschubspannungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WandschubspannungVorhPuAmEnde ähnelt.
        /// </summary>
        internal static string WandschubspannungVorhPuAmEnde {
            get {
                return ResourceManager.GetString("WandschubspannungVorhPuAmEnde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WandschubspannungVorhPuWandschubspannungMinPu ähnelt.
        /// </summary>
        internal static string WandschubspannungVorhPuWandschubspannungMinPu {
            get {
                return ResourceManager.GetString("WandschubspannungVorhPuWandschubspannungMinPu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warnung ähnelt.
        /// </summary>
        internal static string Warnung {
            get {
                return ResourceManager.GetString("Warnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WarnungenUndFehler ähnelt.
        /// </summary>
        internal static string WarnungenUndFehler {
            get {
                return ResourceManager.GetString("WarnungenUndFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserBilanzFlaeche ähnelt.
        /// </summary>
        internal static string WasserBilanzFlaeche {
            get {
                return ResourceManager.GetString("WasserBilanzFlaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserbilanzHaltung ähnelt.
        /// </summary>
        internal static string WasserbilanzHaltung {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserbilanzParameter ähnelt.
        /// </summary>
        internal static string WasserbilanzParameter {
            get {
                return ResourceManager.GetString("WasserbilanzParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserruckfuhrungNachUberstau ähnelt.
        /// </summary>
        internal static string WasserruckfuhrungNachUberstau {
            get {
                return ResourceManager.GetString("WasserruckfuhrungNachUberstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserruckfuhrungNachUberstauDP ähnelt.
        /// </summary>
        internal static string WasserruckfuhrungNachUberstauDP {
            get {
                return ResourceManager.GetString("WasserruckfuhrungNachUberstauDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        internal static string Wasserstand {
            get {
                return ResourceManager.GetString("Wasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        internal static string Wasserstand1 {
            get {
                return ResourceManager.GetString("Wasserstand1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        internal static string Wasserstand2 {
            get {
                return ResourceManager.GetString("Wasserstand2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand2D ähnelt.
        /// </summary>
        internal static string Wasserstand2D {
            get {
                return ResourceManager.GetString("Wasserstand2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        internal static string Wasserstand3 {
            get {
                return ResourceManager.GetString("Wasserstand3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &lt;Wasserstand&gt; ähnelt.
        /// </summary>
        internal static string Wasserstand4 {
            get {
                return ResourceManager.GetString("Wasserstand4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &lt;Wasserstand&gt; ähnelt.
        /// </summary>
        internal static string Wasserstand5 {
            get {
                return ResourceManager.GetString("Wasserstand5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandeAnElementenOben ähnelt.
        /// </summary>
        internal static string WasserstandeAnElementenOben {
            get {
                return ResourceManager.GetString("WasserstandeAnElementenOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandeAnElementenUnten ähnelt.
        /// </summary>
        internal static string WasserstandeAnElementenUnten {
            get {
                return ResourceManager.GetString("WasserstandeAnElementenUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandEinstauhoehe ähnelt.
        /// </summary>
        internal static string WasserstandEinstauhoehe {
            get {
                return ResourceManager.GetString("WasserstandEinstauhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandOben ähnelt.
        /// </summary>
        internal static string WasserstandOben {
            get {
                return ResourceManager.GetString("WasserstandOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandOben ähnelt.
        /// </summary>
        internal static string WasserstandOben3 {
            get {
                return ResourceManager.GetString("WasserstandOben3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandObenMNN ähnelt.
        /// </summary>
        internal static string WasserstandObenMNN {
            get {
                return ResourceManager.GetString("WasserstandObenMNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandOberflaeche2D ähnelt.
        /// </summary>
        internal static string WasserstandOberflaeche2D {
            get {
                return ResourceManager.GetString("WasserstandOberflaeche2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstandsdifferenz ähnelt.
        /// </summary>
        internal static string Wasserstandsdifferenz {
            get {
                return ResourceManager.GetString("Wasserstandsdifferenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandTrocken ähnelt.
        /// </summary>
        internal static string WasserstandTrocken {
            get {
                return ResourceManager.GetString("WasserstandTrocken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandTrockenInfo ähnelt.
        /// </summary>
        internal static string WasserstandTrockenInfo {
            get {
                return ResourceManager.GetString("WasserstandTrockenInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandTrockenSohle ähnelt.
        /// </summary>
        internal static string WasserstandTrockenSohle {
            get {
                return ResourceManager.GetString("WasserstandTrockenSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandTrockenSohleInfo ähnelt.
        /// </summary>
        internal static string WasserstandTrockenSohleInfo {
            get {
                return ResourceManager.GetString("WasserstandTrockenSohleInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandUberSohle ähnelt.
        /// </summary>
        internal static string WasserstandUberSohle {
            get {
                return ResourceManager.GetString("WasserstandUberSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandUberSohleM ähnelt.
        /// </summary>
        internal static string WasserstandUberSohleM {
            get {
                return ResourceManager.GetString("WasserstandUberSohleM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandUnten ähnelt.
        /// </summary>
        internal static string WasserstandUnten {
            get {
                return ResourceManager.GetString("WasserstandUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandUnten ähnelt.
        /// </summary>
        internal static string WasserstandUnten3 {
            get {
                return ResourceManager.GetString("WasserstandUnten3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandUntenMNN ähnelt.
        /// </summary>
        internal static string WasserstandUntenMNN {
            get {
                return ResourceManager.GetString("WasserstandUntenMNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandUnterDeckelM ähnelt.
        /// </summary>
        internal static string WasserstandUnterDeckelM {
            get {
                return ResourceManager.GetString("WasserstandUnterDeckelM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandUnterGelandeM ähnelt.
        /// </summary>
        internal static string WasserstandUnterGelandeM {
            get {
                return ResourceManager.GetString("WasserstandUnterGelandeM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandUnterGOK ähnelt.
        /// </summary>
        internal static string WasserstandUnterGOK {
            get {
                return ResourceManager.GetString("WasserstandUnterGOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandWKZ ähnelt.
        /// </summary>
        internal static string WasserstandWKZ {
            get {
                return ResourceManager.GetString("WasserstandWKZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserverbrauch ähnelt.
        /// </summary>
        internal static string Wasserverbrauch {
            get {
                return ResourceManager.GetString("Wasserverbrauch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserVerbrauch2 ähnelt.
        /// </summary>
        internal static string WasserVerbrauch2 {
            get {
                return ResourceManager.GetString("WasserVerbrauch2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserverbrauchInfo ähnelt.
        /// </summary>
        internal static string WasserverbrauchInfo {
            get {
                return ResourceManager.GetString("WasserverbrauchInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wehr ähnelt.
        /// </summary>
        internal static string Wehr {
            get {
                return ResourceManager.GetString("Wehr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wehre ähnelt.
        /// </summary>
        internal static string Wehre {
            get {
                return ResourceManager.GetString("Wehre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wehrhohe ähnelt.
        /// </summary>
        internal static string Wehrhohe {
            get {
                return ResourceManager.GetString("Wehrhohe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Welle ähnelt.
        /// </summary>
        internal static string Welle {
            get {
                return ResourceManager.GetString("Welle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WelleExportierenPp ähnelt.
        /// </summary>
        internal static string WelleExportierenPp {
            get {
                return ResourceManager.GetString("WelleExportierenPp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WelleKopf ähnelt.
        /// </summary>
        internal static string WelleKopf {
            get {
                return ResourceManager.GetString("WelleKopf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wellendatei ähnelt.
        /// </summary>
        internal static string Wellendatei {
            get {
                return ResourceManager.GetString("Wellendatei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WellendateiDP ähnelt.
        /// </summary>
        internal static string WellendateiDP {
            get {
                return ResourceManager.GetString("WellendateiDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wellendateien ähnelt.
        /// </summary>
        internal static string Wellendateien {
            get {
                return ResourceManager.GetString("Wellendateien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WelleZeitschritt ähnelt.
        /// </summary>
        internal static string WelleZeitschritt {
            get {
                return ResourceManager.GetString("WelleZeitschritt", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert ähnelt.
        /// </summary>
        internal static string Wert {
            get {
                return ResourceManager.GetString("Wert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string Wiederkehrzeit {
            get {
                return ResourceManager.GetString("Wiederkehrzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string Wiederkehrzeit_T {
            get {
                return ResourceManager.GetString("Wiederkehrzeit_T", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe10Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe10Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe120Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe120Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe1440Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe1440Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe15Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe15Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe180Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe180Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe20Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe20Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe240Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe240Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe30Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe30Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe360Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe360Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe45Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe45Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe480Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe480Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WiederkehrzeitDauerstufe5Min ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe5Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe5Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WiederkehrzeitDauerstufe60Min ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe60Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe60Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WiederkehrzeitDauerstufe720Min ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe720Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe720Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string WiederkehrzeitDauerstufe90Min {
            get {
                return ResourceManager.GetString("WiederkehrzeitDauerstufe90Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeiten ähnelt.
        /// </summary>
        internal static string Wiederkehrzeiten {
            get {
                return ResourceManager.GetString("Wiederkehrzeiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wochentag ähnelt.
        /// </summary>
        internal static string Wochentag {
            get {
                return ResourceManager.GetString("Wochentag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wohngebiete ähnelt.
        /// </summary>
        internal static string Wohngebiete {
            get {
                return ResourceManager.GetString("Wohngebiete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X ähnelt.
        /// </summary>
        internal static string X {
            get {
                return ResourceManager.GetString("X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X10Pro14Pro ähnelt.
        /// </summary>
        internal static string X10Pro14Pro {
            get {
                return ResourceManager.GetString("X10Pro14Pro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X1Pro4Pro ähnelt.
        /// </summary>
        internal static string X1Pro4Pro {
            get {
                return ResourceManager.GetString("X1Pro4Pro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X4Pro10Pro ähnelt.
        /// </summary>
        internal static string X4Pro10Pro {
            get {
                return ResourceManager.GetString("X4Pro10Pro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die x-Koordinate ähnelt.
        /// </summary>
        internal static string XKoordinate {
            get {
                return ResourceManager.GetString("XKoordinate", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to XML.
        /// </summary>
        internal static string XML {
            get {
                return ResourceManager.GetString("XML", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XMLValidierung ähnelt.
        /// </summary>
        internal static string XMLValidierung {
            get {
                return ResourceManager.GetString("XMLValidierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XMLValidierung ähnelt.
        /// </summary>
        internal static string XMLValidierung3 {
            get {
                return ResourceManager.GetString("XMLValidierung3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XMLValidierungPp ähnelt.
        /// </summary>
        internal static string XMLValidierungPp {
            get {
                return ResourceManager.GetString("XMLValidierungPp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XVerschiebung ähnelt.
        /// </summary>
        internal static string XVerschiebung {
            get {
                return ResourceManager.GetString("XVerschiebung", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Y ähnelt.
        /// </summary>
        internal static string Y {
            get {
                return ResourceManager.GetString("Y", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die y-Koordinate ähnelt.
        /// </summary>
        internal static string YKoordinate {
            get {
                return ResourceManager.GetString("YKoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YVerschiebung ähnelt.
        /// </summary>
        internal static string YVerschiebung {
            get {
                return ResourceManager.GetString("YVerschiebung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZEBEV ähnelt.
        /// </summary>
        internal static string ZEBEV {
            get {
                return ResourceManager.GetString("ZEBEV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZEBEV_Ergebnisse ähnelt.
        /// </summary>
        internal static string ZEBEV_Ergebnisse {
            get {
                return ResourceManager.GetString("ZEBEV_Ergebnisse", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zebev2 ähnelt.
        /// </summary>
        internal static string Zebev2 {
            get {
                return ResourceManager.GetString("Zebev2", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZEBEVAusgabedateiCSVDP ähnelt.
        /// </summary>
        internal static string ZEBEVAusgabedateiCSVDP {
            get {
                return ResourceManager.GetString("ZEBEVAusgabedateiCSVDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZEBEVErgebnisbericht ähnelt.
        /// </summary>
        internal static string ZEBEVErgebnisbericht {
            get {
                return ResourceManager.GetString("ZEBEVErgebnisbericht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZEBEVErgebnisse ähnelt.
        /// </summary>
        internal static string ZEBEVErgebnisse {
            get {
                return ResourceManager.GetString("ZEBEVErgebnisse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZEBEVErgebnisseFurHaltungen ähnelt.
        /// </summary>
        internal static string ZEBEVErgebnisseFurHaltungen {
            get {
                return ResourceManager.GetString("ZEBEVErgebnisseFurHaltungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZebevLangzeitparameter ähnelt.
        /// </summary>
        internal static string ZebevLangzeitparameter {
            get {
                return ResourceManager.GetString("ZebevLangzeitparameter", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZEBEVParameter ähnelt.
        /// </summary>
        internal static string ZEBEVParameter {
            get {
                return ResourceManager.GetString("ZEBEVParameter", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to ZEBEV_Stammdaten.
        /// </summary>
        internal static string ZEBEVStammdaten {
            get {
                return ResourceManager.GetString("ZEBEVStammdaten", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZEBEVStammdaten3 ähnelt.
        /// </summary>
        internal static string ZEBEVStammdaten3 {
            get {
                return ResourceManager.GetString("ZEBEVStammdaten3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeile ähnelt.
        /// </summary>
        internal static string Zeile {
            get {
                return ResourceManager.GetString("Zeile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit ähnelt.
        /// </summary>
        internal static string Zeit {
            get {
                return ResourceManager.GetString("Zeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitbeiwert ähnelt.
        /// </summary>
        internal static string Zeitbeiwert {
            get {
                return ResourceManager.GetString("Zeitbeiwert", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitbeiWert4 ähnelt.
        /// </summary>
        internal static string ZeitbeiWert4 {
            get {
                return ResourceManager.GetString("ZeitbeiWert4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitMitAblagerung ähnelt.
        /// </summary>
        internal static string ZeitMitAblagerung {
            get {
                return ResourceManager.GetString("ZeitMitAblagerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitMitAblagerungProzent ähnelt.
        /// </summary>
        internal static string ZeitMitAblagerungProzent {
            get {
                return ResourceManager.GetString("ZeitMitAblagerungProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster ähnelt.
        /// </summary>
        internal static string Zeitmuster {
            get {
                return ResourceManager.GetString("Zeitmuster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster_Monat ähnelt.
        /// </summary>
        internal static string ZeitmusterMonat {
            get {
                return ResourceManager.GetString("ZeitmusterMonat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster_Stunde ähnelt.
        /// </summary>
        internal static string ZeitmusterStunde {
            get {
                return ResourceManager.GetString("ZeitmusterStunde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster_Verdunstung ähnelt.
        /// </summary>
        internal static string ZeitmusterVerdunstung {
            get {
                return ResourceManager.GetString("ZeitmusterVerdunstung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster_Verdunstung_Info1 ähnelt.
        /// </summary>
        internal static string ZeitmusterVerdunstungInfo1 {
            get {
                return ResourceManager.GetString("ZeitmusterVerdunstungInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster_Verdunstung_Info2 ähnelt.
        /// </summary>
        internal static string ZeitmusterVerdunstungInfo2 {
            get {
                return ResourceManager.GetString("ZeitmusterVerdunstungInfo2", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster_Wochenende ähnelt.
        /// </summary>
        internal static string ZeitmusterWochenende {
            get {
                return ResourceManager.GetString("ZeitmusterWochenende", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster_Wochentag ähnelt.
        /// </summary>
        internal static string ZeitmusterWochentag {
            get {
                return ResourceManager.GetString("ZeitmusterWochentag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster_Zufluss ähnelt.
        /// </summary>
        internal static string ZeitmusterZufluss {
            get {
                return ResourceManager.GetString("ZeitmusterZufluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitOhneAblagerung ähnelt.
        /// </summary>
        internal static string ZeitOhneAblagerung {
            get {
                return ResourceManager.GetString("ZeitOhneAblagerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitpunkt ähnelt.
        /// </summary>
        internal static string Zeitpunkt {
            get {
                return ResourceManager.GetString("Zeitpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktAnfang ähnelt.
        /// </summary>
        internal static string ZeitpunktAnfang {
            get {
                return ResourceManager.GetString("ZeitpunktAnfang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktEnde ähnelt.
        /// </summary>
        internal static string ZeitpunktEnde {
            get {
                return ResourceManager.GetString("ZeitpunktEnde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktMaxVolumen ähnelt.
        /// </summary>
        internal static string ZeitpunktMaxVolumen {
            get {
                return ResourceManager.GetString("ZeitpunktMaxVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktQMax ähnelt.
        /// </summary>
        internal static string ZeitpunktQMax {
            get {
                return ResourceManager.GetString("ZeitpunktQMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktQMaxInfo1 ähnelt.
        /// </summary>
        internal static string ZeitpunktQMaxInfo1 {
            get {
                return ResourceManager.GetString("ZeitpunktQMaxInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktQMaxInfo2 ähnelt.
        /// </summary>
        internal static string ZeitpunktQMaxInfo2 {
            get {
                return ResourceManager.GetString("ZeitpunktQMaxInfo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktUeberstauvolumen ähnelt.
        /// </summary>
        internal static string ZeitpunktUeberstauvolumen {
            get {
                return ResourceManager.GetString("ZeitpunktUeberstauvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktVMax ähnelt.
        /// </summary>
        internal static string ZeitpunktVMax {
            get {
                return ResourceManager.GetString("ZeitpunktVMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktWasserstand ähnelt.
        /// </summary>
        internal static string ZeitpunktWasserstand {
            get {
                return ResourceManager.GetString("ZeitpunktWasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktWasserstandOben ähnelt.
        /// </summary>
        internal static string ZeitpunktWasserstandOben {
            get {
                return ResourceManager.GetString("ZeitpunktWasserstandOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktWasserstandUnten ähnelt.
        /// </summary>
        internal static string ZeitpunktWasserstandUnten {
            get {
                return ResourceManager.GetString("ZeitpunktWasserstandUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitschritt ähnelt.
        /// </summary>
        internal static string Zeitschritt {
            get {
                return ResourceManager.GetString("Zeitschritt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitschrittHaltungsverlangerung ähnelt.
        /// </summary>
        internal static string ZeitschrittHaltungsverlangerung {
            get {
                return ResourceManager.GetString("ZeitschrittHaltungsverlangerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitschrittHaltungsverlangerungDP ähnelt.
        /// </summary>
        internal static string ZeitschrittHaltungsverlangerungDP {
            get {
                return ResourceManager.GetString("ZeitschrittHaltungsverlangerungDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitschrittlange ähnelt.
        /// </summary>
        internal static string Zeitschrittlange {
            get {
                return ResourceManager.GetString("Zeitschrittlange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitschrittlangeDP ähnelt.
        /// </summary>
        internal static string ZeitschrittlangeDP {
            get {
                return ResourceManager.GetString("ZeitschrittlangeDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitschrittRohrverlangerungt ähnelt.
        /// </summary>
        internal static string ZeitschrittRohrverlangerungt {
            get {
                return ResourceManager.GetString("ZeitschrittRohrverlangerungt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zellengroße ähnelt.
        /// </summary>
        internal static string Zellengroße {
            get {
                return ResourceManager.GetString("Zellengroße", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zu ähnelt.
        /// </summary>
        internal static string Zu {
            get {
                return ResourceManager.GetString("Zu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuBeginnDerMuldenauffullphaseDP ähnelt.
        /// </summary>
        internal static string ZuBeginnDerMuldenauffullphaseDP {
            get {
                return ResourceManager.GetString("ZuBeginnDerMuldenauffullphaseDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss ähnelt.
        /// </summary>
        internal static string Zufluss {
            get {
                return ResourceManager.GetString("Zufluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss2D ähnelt.
        /// </summary>
        internal static string Zufluss2D {
            get {
                return ResourceManager.GetString("Zufluss2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss2D_cbm ähnelt.
        /// </summary>
        internal static string Zufluss2Dcbm {
            get {
                return ResourceManager.GetString("Zufluss2Dcbm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss2D_CBM_S ähnelt.
        /// </summary>
        internal static string Zufluss2DCBM_S {
            get {
                return ResourceManager.GetString("Zufluss2DCBM_S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss2D_direkt ähnelt.
        /// </summary>
        internal static string Zufluss2DDirekt {
            get {
                return ResourceManager.GetString("Zufluss2DDirekt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss2D_direkt_cbm ähnelt.
        /// </summary>
        internal static string Zufluss2DDirekt_cbm {
            get {
                return ResourceManager.GetString("Zufluss2DDirekt_cbm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflussanteilSchachtOben ähnelt.
        /// </summary>
        internal static string ZuflussanteilSchachtObenDP {
            get {
                return ResourceManager.GetString("ZuflussanteilSchachtObenDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflussanteilSchachtUnten ähnelt.
        /// </summary>
        internal static string ZuflussanteilSchachtUnten {
            get {
                return ResourceManager.GetString("ZuflussanteilSchachtUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflussanteilSchachtUnten ähnelt.
        /// </summary>
        internal static string ZuflussanteilSchachtUntenDP {
            get {
                return ResourceManager.GetString("ZuflussanteilSchachtUntenDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflussAus2DOberflachenabflusmodell ähnelt.
        /// </summary>
        internal static string ZuflussAus2DOberflachenabflusmodell {
            get {
                return ResourceManager.GetString("ZuflussAus2DOberflachenabflusmodell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflussAus2DOberflachenabflusmodell_DP ähnelt.
        /// </summary>
        internal static string ZuflussAus2DOberflachenabflusmodellDP {
            get {
                return ResourceManager.GetString("ZuflussAus2DOberflachenabflusmodellDP", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflussAusKanalnetz ähnelt.
        /// </summary>
        internal static string ZuflussAusKanalnetz {
            get {
                return ResourceManager.GetString("ZuflussAusKanalnetz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflusseAnSchachten ähnelt.
        /// </summary>
        internal static string ZuflusseAnSchachten {
            get {
                return ResourceManager.GetString("ZuflusseAnSchachten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss_je_Siedlungstyp ähnelt.
        /// </summary>
        internal static string ZuflussJeSiedlungstyp {
            get {
                return ResourceManager.GetString("ZuflussJeSiedlungstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflussModell ähnelt.
        /// </summary>
        internal static string ZuflussModell {
            get {
                return ResourceManager.GetString("ZuflussModell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflussModell_Info ähnelt.
        /// </summary>
        internal static string ZuflussModellInfo {
            get {
                return ResourceManager.GetString("ZuflussModellInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflussOberererSchacht ähnelt.
        /// </summary>
        internal static string ZuflussObererSchacht {
            get {
                return ResourceManager.GetString("ZuflussObererSchacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflussOberererSchacht_Info ähnelt.
        /// </summary>
        internal static string ZuflussObererSchachtInfo {
            get {
                return ResourceManager.GetString("ZuflussObererSchachtInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZuflussRWBs ähnelt.
        /// </summary>
        internal static string ZuflussRWBs {
            get {
                return ResourceManager.GetString("ZuflussRWBs", resourceCulture);
            }
        }
    }
}

namespace Evdania.Viewer.Core.Properties {
    internal partial class ConfigRessources {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge für ProfTypTR.
        /// </summary>
        internal static string ProfTypTR {
            get {
                return ResourceManager.GetString("ProfTypTR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NStO ähnelt.
        /// </summary>
        internal static string Programm {
            get {
                return ResourceManager.GetString("Programm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt ähnelt.
        /// </summary>
        internal static string Projekt {
            get {
                return ResourceManager.GetString("Projekt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektbezeichnung ähnelt.
        /// </summary>
        internal static string ProjektbezeichnungDP {
            get {
                return ResourceManager.GetString("ProjektbezeichnungDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prüfverfahren ähnelt.
        /// </summary>
        internal static string PrufverfahrenDP {
            get {
                return ResourceManager.GetString("PrufverfahrenDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Psi/s ähnelt.
        /// </summary>
        internal static string PsiS {
            get {
                return ResourceManager.GetString("PsiS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpe ähnelt.
        /// </summary>
        internal static string Pumpe {
            get {
                return ResourceManager.GetString("Pumpe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpen ähnelt.
        /// </summary>
        internal static string Pumpen {
            get {
                return ResourceManager.GetString("Pumpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpenkennlinie ähnelt.
        /// </summary>
        internal static string Pumpenkennlinie {
            get {
                return ResourceManager.GetString("Pumpenkennlinie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpenkennlinien ähnelt.
        /// </summary>
        internal static string Pumpenkennlinien {
            get {
                return ResourceManager.GetString("Pumpenkennlinien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpenlaufzeiten und Volumina ähnelt.
        /// </summary>
        internal static string PumpenlaufzeitenUndVolumina {
            get {
                return ResourceManager.GetString("PumpenlaufzeitenUndVolumina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpenname ähnelt.
        /// </summary>
        internal static string Pumpenname {
            get {
                return ResourceManager.GetString("Pumpenname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpsteuerung aus *.lst Datei ähnelt.
        /// </summary>
        internal static string PuWellendateiDP {
            get {
                return ResourceManager.GetString("PuWellendateiDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q ähnelt.
        /// </summary>
        internal static string Q {
            get {
                return ResourceManager.GetString("Q", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitpunkt Qmax tQmax in Minuten ab Simulationsstart ähnelt.
        /// </summary>
        internal static string QF_t {
            get {
                return ResourceManager.GetString("QF_t", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q Max ähnelt.
        /// </summary>
        internal static string QMax {
            get {
                return ResourceManager.GetString("QMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die t (min) in EtagenkennwerteSchmutz ähnelt.
        /// </summary>
        internal static string QMax_t {
            get {
                return ResourceManager.GetString("QMax_t", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QMax1 ähnelt.
        /// </summary>
        internal static string QMax1 {
            get {
                return ResourceManager.GetString("QMax1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QMax2 ähnelt.
        /// </summary>
        internal static string QMax2 {
            get {
                return ResourceManager.GetString("QMax2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QMax3 ähnelt.
        /// </summary>
        internal static string QMax3 {
            get {
                return ResourceManager.GetString("QMax3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QMax4 ähnelt.
        /// </summary>
        internal static string QMax4 {
            get {
                return ResourceManager.GetString("QMax4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QMax5 ähnelt.
        /// </summary>
        internal static string QMax5 {
            get {
                return ResourceManager.GetString("QMax5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qmaximal ähnelt.
        /// </summary>
        internal static string QMaximal {
            get {
                return ResourceManager.GetString("QMaximal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qmax. Kanalabfluss (l/s) SchachtKanalMaxQ ähnelt.
        /// </summary>
        internal static string QMaxInfo {
            get {
                return ResourceManager.GetString("QMaxInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qmax ähnelt.
        /// </summary>
        internal static string QMaxQ {
            get {
                return ResourceManager.GetString("QMaxQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qmax/Qvoll ähnelt.
        /// </summary>
        internal static string QMaxQVoll {
            get {
                return ResourceManager.GetString("QMaxQVoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die t QmaxQvoll ähnelt.
        /// </summary>
        internal static string QMaxQVoll_t {
            get {
                return ResourceManager.GetString("QMaxQVoll_t", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QmaxQvoll2 ähnelt.
        /// </summary>
        internal static string QmaxQvoll2 {
            get {
                return ResourceManager.GetString("QmaxQvoll2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qmax/Qvoll (Betrag) ähnelt.
        /// </summary>
        internal static string QMaxQVollBetrag {
            get {
                return ResourceManager.GetString("QMaxQVollBetrag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximum aus Qmax / Qvoll ähnelt.
        /// </summary>
        internal static string QMaxQVollInfo {
            get {
                return ResourceManager.GetString("QMaxQVollInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenabfluss ähnelt.
        /// </summary>
        internal static string QRegen {
            get {
                return ResourceManager.GetString("QRegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenabfluss (m³) ähnelt.
        /// </summary>
        internal static string QRegenSumme {
            get {
                return ResourceManager.GetString("QRegenSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QRegler ähnelt.
        /// </summary>
        internal static string QRegler {
            get {
                return ResourceManager.GetString("QRegler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit QS in Minuten ab Simulationsstart ähnelt.
        /// </summary>
        internal static string QS_t {
            get {
                return ResourceManager.GetString("QS_t", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzabfluss ähnelt.
        /// </summary>
        internal static string QSchmutz {
            get {
                return ResourceManager.GetString("QSchmutz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzabfluss (m³) ähnelt.
        /// </summary>
        internal static string QSchmutzSumme {
            get {
                return ResourceManager.GetString("QSchmutzSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qt Gesamt (l/s) ähnelt.
        /// </summary>
        internal static string Qt_Gesamt_ls {
            get {
                return ResourceManager.GetString("Qt_Gesamt_ls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QtEinzeleinleiter ähnelt.
        /// </summary>
        internal static string QtEinzeleinleiter {
            get {
                return ResourceManager.GetString("QtEinzeleinleiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamtabfluss ähnelt.
        /// </summary>
        internal static string QtGesamt {
            get {
                return ResourceManager.GetString("QtGesamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterabfluss ähnelt.
        /// </summary>
        internal static string QTrocken {
            get {
                return ResourceManager.GetString("QTrocken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qtr-Zufluss in [l/s] reglerbezogen mit NaN falls konstant ähnelt.
        /// </summary>
        internal static string QTrockenInfo {
            get {
                return ResourceManager.GetString("QTrockenInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QTrockenQ ähnelt.
        /// </summary>
        internal static string QTrockenQ {
            get {
                return ResourceManager.GetString("QTrockenQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QTrockenTrockenQVoll ähnelt.
        /// </summary>
        internal static string QTrockenQVoll {
            get {
                return ResourceManager.GetString("QTrockenQVoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QTrockenQVoll2 ähnelt.
        /// </summary>
        internal static string QTrockenQVoll1 {
            get {
                return ResourceManager.GetString("QTrockenQVoll1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QVollStationar ähnelt.
        /// </summary>
        internal static string QTrockenStationar {
            get {
                return ResourceManager.GetString("QTrockenStationar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QtSiedlungstyp ähnelt.
        /// </summary>
        internal static string QtSiedlungstyp {
            get {
                return ResourceManager.GetString("QtSiedlungstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quelle ähnelt.
        /// </summary>
        internal static string Quelle {
            get {
                return ResourceManager.GetString("Quelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximaler Wasserstand über Kanalsohle der Quellkante im Maximum der Berechnungsreihe [m] ähnelt.
        /// </summary>
        internal static string QuelleAbweichungKante {
            get {
                return ResourceManager.GetString("QuelleAbweichungKante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximaler Wasserstand im Zustandsschacht im Maximum der Berechnungsreihe [m&#xD;&#xA;] ähnelt.
        /// </summary>
        internal static string QuelleAbweichungKnoten {
            get {
                return ResourceManager.GetString("QuelleAbweichungKnoten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kante mit maximalem Wert ähnelt.
        /// </summary>
        internal static string QuelleMaxKante {
            get {
                return ResourceManager.GetString("QuelleMaxKante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht mit maximalem Wert ähnelt.
        /// </summary>
        internal static string QuelleMaxSchaechte {
            get {
                return ResourceManager.GetString("QuelleMaxSchaechte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Querschnitt ähnelt.
        /// </summary>
        internal static string Querschnitt {
            get {
                return ResourceManager.GetString("Querschnitt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Querschnitt (m²) ähnelt.
        /// </summary>
        internal static string Querschnitt_qm {
            get {
                return ResourceManager.GetString("Querschnitt_qm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Querschnittdes Kanals wird für den Schacht aus dem Kanal abgefragt ähnelt.
        /// </summary>
        internal static string QuerschnittInfo {
            get {
                return ResourceManager.GetString("QuerschnittInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QuerSchnittsFlache ähnelt.
        /// </summary>
        internal static string QuerSchnittsFlache {
            get {
                return ResourceManager.GetString("QuerSchnittsFlache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QuerschnittsFlache1 ähnelt.
        /// </summary>
        internal static string QuerschnittsFlache1 {
            get {
                return ResourceManager.GetString("QuerschnittsFlache1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Querwehr ähnelt.
        /// </summary>
        internal static string Querwehr {
            get {
                return ResourceManager.GetString("Querwehr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quotient ähnelt.
        /// </summary>
        internal static string Quotient {
            get {
                return ResourceManager.GetString("Quotient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qvoll ähnelt.
        /// </summary>
        internal static string QVoll {
            get {
                return ResourceManager.GetString("QVoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qvoll [l/s] ähnelt.
        /// </summary>
        internal static string QVollInfo {
            get {
                return ResourceManager.GetString("QVollInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QVollStationar ähnelt.
        /// </summary>
        internal static string QVollStationar {
            get {
                return ResourceManager.GetString("QVollStationar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die tQVollstationar ähnelt.
        /// </summary>
        internal static string QVollStationar_t {
            get {
                return ResourceManager.GetString("QVollStationar_t", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die R2 ähnelt.
        /// </summary>
        internal static string R2 {
            get {
                return ResourceManager.GetString("R2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme [l/m²] im Raster mit gewichteten Mittel ähnelt.
        /// </summary>
        internal static string RasterRegensummeGewMittel {
            get {
                return ResourceManager.GetString("RasterRegensummeGewMittel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme [l/m²] im Raster mit Maximum ähnelt.
        /// </summary>
        internal static string RasterRegensummeMax {
            get {
                return ResourceManager.GetString("RasterRegensummeMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme [l/m²] im Raster mit Mittel ähnelt.
        /// </summary>
        internal static string RasterRegensummeMittel {
            get {
                return ResourceManager.GetString("RasterRegensummeMittel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rauhigkeitsansatz ähnelt.
        /// </summary>
        internal static string Rauheitsansatz {
            get {
                return ResourceManager.GetString("Rauheitsansatz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rauhigkeitsansatz ähnelt.
        /// </summary>
        internal static string RauheitsAnsatz0 {
            get {
                return ResourceManager.GetString("RauheitsAnsatz0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rauhigkeitsansatz auf der Kanalsohle im Berechnungszeitpunkt [1=Stricklerbeiwert (Prandtl-Colebrook) oder &gt;1=Absolute Wandrauhigkeit Betriebszustand k_s in mm (Prandtl-Colebrook)] ähnelt.
        /// </summary>
        internal static string RauheitsansatzInfo {
            get {
                return ResourceManager.GetString("RauheitsansatzInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rauhigkeitsbeiwert ähnelt.
        /// </summary>
        internal static string RauheitsBeiwert {
            get {
                return ResourceManager.GetString("RauheitsBeiwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rauhigkeitsbeiwert in mm ähnelt.
        /// </summary>
        internal static string Rauheitsbeiwert0 {
            get {
                return ResourceManager.GetString("Rauheitsbeiwert0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absolute Wandrauhigkeit im Zeitpunkt minimaler Wasserführung [mm] ähnelt.
        /// </summary>
        internal static string Rauheitsbeiwert0Info {
            get {
                return ResourceManager.GetString("Rauheitsbeiwert0Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rauhigkeitsbeiwert des Hauptgerinnes kst_h ähnelt.
        /// </summary>
        internal static string RauheitsbeiwertHauptgerinne {
            get {
                return ResourceManager.GetString("RauheitsbeiwertHauptgerinne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rauhigkeitsbeiwert im linken Vorland kst_vl ähnelt.
        /// </summary>
        internal static string RauheitsbeiwertLinks {
            get {
                return ResourceManager.GetString("RauheitsbeiwertLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rauhigkeitsbeiwert im rechten Vorland kst_vr ähnelt.
        /// </summary>
        internal static string RauheitsbeiwertRechts {
            get {
                return ResourceManager.GetString("RauheitsbeiwertRechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absolute Wandrauhigkeit [mm] ähnelt.
        /// </summary>
        internal static string RauhigkeitAnzeigeMM {
            get {
                return ResourceManager.GetString("RauhigkeitAnzeigeMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechenlauf ähnelt.
        /// </summary>
        internal static string Rechenlauf {
            get {
                return ResourceManager.GetString("Rechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechenlaufgroßen ähnelt.
        /// </summary>
        internal static string Rechenlaufgroßen {
            get {
                return ResourceManager.GetString("Rechenlaufgroßen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Recherche ähnelt.
        /// </summary>
        internal static string Recherche {
            get {
                return ResourceManager.GetString("Recherche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnerische Entleerdauer ähnelt.
        /// </summary>
        internal static string RechnerischeEntleerdauer {
            get {
                return ResourceManager.GetString("RechnerischeEntleerdauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck geschlossen ähnelt.
        /// </summary>
        internal static string RechteckGeschlossen {
            get {
                return ResourceManager.GetString("RechteckGeschlossen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit geneigter Sohle ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterSohle {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Index (Zustandsspalte) EI, ES, e1, e2, e3, e4, K, 01, 02, Y1, Y10 ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterSohleBDPHEqu1DP1 {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterSohleBDPHEqu1DP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Index (Übersichtstabelle) 1, 2, 3, 4, 5, 6, 7, 8, 9 ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterSohleBDPHEqu1DP2 {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterSohleBDPHEqu1DP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Index (Zustandsspalte) S1, S2, S3, S4 ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterSohleBDPHEqu2DP1 {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterSohleBDPHEqu2DP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Index (Zustandsspalte) EI, ES, e1, e2, e3, e4, K, 01, 02, Y1, Y10 ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP1KbEqu0Pu2B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP1KbEqu0Pu2B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Index (Zustandsspalte) EI, ES, e1, e2, e3, e4, K, 01, 02, Y1, Y2, Y3, Y4, Y5, Y6, Y7, Y8, Y9, Y10 ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP1KbEqu0Pu4B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP1KbEqu0Pu4B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Index (Übersichtstabelle) 1, 2, 3, 4, 5, 6, 7, 8, 12, 13, 14, 15, 16 ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP2KbEqu0Pu2B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP2KbEqu0Pu2B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Index (Übersichtstabelle) 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP2KbEqu0Pu4B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP2KbEqu0Pu4B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Index (Zustandsspalte) S1, S2, S3, S4 ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu2DP1KbEqu0Pu2B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu2DP1KbEqu0Pu2B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Index (Zustandsspalte) S1, S2, S3, S4, S5, S6, S7, S8, S9, S10, S11, S12, S13, S14, S15, S16, S17, S18, S19 ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu2DP1KbEqu0Pu4B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu2DP1KbEqu0Pu4B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit runder Sohle ähnelt.
        /// </summary>
        internal static string RechteckMitRunderSohle {
            get {
                return ResourceManager.GetString("RechteckMitRunderSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die gesamte Reduktion der Aufstands- bzw. Auflagerflächen der Steine ähnelt.
        /// </summary>
        internal static string Reduktion {
            get {
                return ResourceManager.GetString("Reduktion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regel ähnelt.
        /// </summary>
        internal static string Regel {
            get {
                return ResourceManager.GetString("Regel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regelbeschreibung ähnelt.
        /// </summary>
        internal static string Regeln {
            get {
                return ResourceManager.GetString("Regeln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regelstatus ähnelt.
        /// </summary>
        internal static string Regelstatus {
            get {
                return ResourceManager.GetString("Regelstatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regeltext ähnelt.
        /// </summary>
        internal static string Regeltext {
            get {
                return ResourceManager.GetString("Regeltext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regen ähnelt.
        /// </summary>
        internal static string Regen {
            get {
                return ResourceManager.GetString("Regen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beginn des Regenereignisses ähnelt.
        /// </summary>
        internal static string Regenbeginn {
            get {
                return ResourceManager.GetString("Regenbeginn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brutto-Regen ähnelt.
        /// </summary>
        internal static string RegenBrutto {
            get {
                return ResourceManager.GetString("RegenBrutto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regendatei ähnelt.
        /// </summary>
        internal static string Regendatei {
            get {
                return ResourceManager.GetString("Regendatei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regendateien ähnelt.
        /// </summary>
        internal static string Regendateien {
            get {
                return ResourceManager.GetString("Regendateien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regendiagramme ähnelt.
        /// </summary>
        internal static string Regendiagramme {
            get {
                return ResourceManager.GetString("Regendiagramme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende des Regenereignisses ähnelt.
        /// </summary>
        internal static string Regenende {
            get {
                return ResourceManager.GetString("Regenende", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenerationskonstante ähnelt.
        /// </summary>
        internal static string Regenerationskonstante {
            get {
                return ResourceManager.GetString("Regenerationskonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenhaeufigkeit ähnelt.
        /// </summary>
        internal static string Regenhaeufigkeit {
            get {
                return ResourceManager.GetString("Regenhaeufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenhaufigkeitNDP ähnelt.
        /// </summary>
        internal static string RegenhaufigkeitNDP {
            get {
                return ResourceManager.GetString("RegenhaufigkeitNDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenhöhe15_1 ähnelt.
        /// </summary>
        internal static string Regenhohe151 {
            get {
                return ResourceManager.GetString("Regenhohe151", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenhoehe_15_100 ähnelt.
        /// </summary>
        internal static string Regenhohe15100 {
            get {
                return ResourceManager.GetString("Regenhohe15100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenhöhe60_1 ähnelt.
        /// </summary>
        internal static string Regenhohe601 {
            get {
                return ResourceManager.GetString("Regenhohe601", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenhoehe_60_100 ähnelt.
        /// </summary>
        internal static string Regenhohe60100 {
            get {
                return ResourceManager.GetString("Regenhohe60100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenhoehe_720_1 ähnelt.
        /// </summary>
        internal static string Regenhohe7201 {
            get {
                return ResourceManager.GetString("Regenhohe7201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenhoehe_720_100 ähnelt.
        /// </summary>
        internal static string Regenhohe720100 {
            get {
                return ResourceManager.GetString("Regenhohe720100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netto-Regen ähnelt.
        /// </summary>
        internal static string RegenNetto {
            get {
                return ResourceManager.GetString("RegenNetto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regen-zu-Abflusss-Beiwert ähnelt.
        /// </summary>
        internal static string RegenPp {
            get {
                return ResourceManager.GetString("RegenPp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regen-zu-Abflusss-Beiwert Psi_m ähnelt.
        /// </summary>
        internal static string RegenPp2 {
            get {
                return ResourceManager.GetString("RegenPp2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenraster ähnelt.
        /// </summary>
        internal static string Regenraster {
            get {
                return ResourceManager.GetString("Regenraster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenreihe ähnelt.
        /// </summary>
        internal static string Regenreihe {
            get {
                return ResourceManager.GetString("Regenreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenreihen ähnelt.
        /// </summary>
        internal static string Regenreihen {
            get {
                return ResourceManager.GetString("Regenreihen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenschreiber ähnelt.
        /// </summary>
        internal static string Regenschreiber {
            get {
                return ResourceManager.GetString("Regenschreiber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenSchreiber2 ähnelt.
        /// </summary>
        internal static string RegenSchreiber2 {
            get {
                return ResourceManager.GetString("RegenSchreiber2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beaufschlagter Teileinzugsgebiete in psiStunde.dbf ähnelt.
        /// </summary>
        internal static string RegenschreiberInfo {
            get {
                return ResourceManager.GetString("RegenschreiberInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messgeräte im Projektion ähnelt.
        /// </summary>
        internal static string RegenschreiberNummer {
            get {
                return ResourceManager.GetString("RegenschreiberNummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenspende ähnelt.
        /// </summary>
        internal static string Regenspende {
            get {
                return ResourceManager.GetString("Regenspende", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme ähnelt.
        /// </summary>
        internal static string Regensumme {
            get {
                return ResourceManager.GetString("Regensumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 10 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe10Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe10Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 120 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe120Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe120Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 1440 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe1440Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe1440Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 15 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe15Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe15Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 180 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe180Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe180Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 20 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe20Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe20Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 240 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe240Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe240Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 30 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe30Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe30Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 360 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe360Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe360Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 45 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe45Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe45Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 480 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe480Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe480Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 5 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe5Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe5Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 60 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe60Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe60Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 720 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe720Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe720Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme Dauerstufe 90 Min ähnelt.
        /// </summary>
        internal static string RegensummeDauerstufe90Min {
            get {
                return ResourceManager.GetString("RegensummeDauerstufe90Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensummen ähnelt.
        /// </summary>
        internal static string Regensummen {
            get {
                return ResourceManager.GetString("Regensummen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenvorhersage ähnelt.
        /// </summary>
        internal static string Regenvorhersage {
            get {
                return ResourceManager.GetString("Regenvorhersage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasser ähnelt.
        /// </summary>
        internal static string Regenwasser {
            get {
                return ResourceManager.GetString("Regenwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasser-Behandlung ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserkonzentration ähnelt.
        /// </summary>
        internal static string RegenwasserKonzentration {
            get {
                return ResourceManager.GetString("RegenwasserKonzentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserkonzentration2 ähnelt.
        /// </summary>
        internal static string Regenwasserkonzentration2 {
            get {
                return ResourceManager.GetString("Regenwasserkonzentration2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserkonzentration ähnelt.
        /// </summary>
        internal static string RegenwasserKR {
            get {
                return ResourceManager.GetString("RegenwasserKR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassersystem ähnelt.
        /// </summary>
        internal static string Regenwassersystem {
            get {
                return ResourceManager.GetString("Regenwassersystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reihen ähnelt.
        /// </summary>
        internal static string Reihen {
            get {
                return ResourceManager.GetString("Reihen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reihenfolge ähnelt.
        /// </summary>
        internal static string Reihenfolge {
            get {
                return ResourceManager.GetString("Reihenfolge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reine Translation ähnelt.
        /// </summary>
        internal static string ReineTranslation {
            get {
                return ResourceManager.GetString("ReineTranslation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LZ-Serie Bilanzierung ähnelt.
        /// </summary>
        internal static string ReportLzSerieBilanz {
            get {
                return ResourceManager.GetString("ReportLzSerieBilanz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serien Nachrechnung DWA-A 118 ähnelt.
        /// </summary>
        internal static string ReportSerieNachrechnungDWA {
            get {
                return ResourceManager.GetString("ReportSerieNachrechnungDWA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serien Überstaunachweis DWA-M 153 ähnelt.
        /// </summary>
        internal static string ReportSerieUeberstauDWA {
            get {
                return ResourceManager.GetString("ReportSerieUeberstauDWA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serien Zustandsanalyse AHA ähnelt.
        /// </summary>
        internal static string ReportSerieZustandAHA {
            get {
                return ResourceManager.GetString("ReportSerieZustandAHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serien Zustandsanalyse AHA ähnelt.
        /// </summary>
        internal static string ReportSerieZustandZebevAHA {
            get {
                return ResourceManager.GetString("ReportSerieZustandZebevAHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restfracht ähnelt.
        /// </summary>
        internal static string Restfracht {
            get {
                return ResourceManager.GetString("Restfracht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restvolumen ähnelt.
        /// </summary>
        internal static string RestVolumen {
            get {
                return ResourceManager.GetString("RestVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restvolumen im System ähnelt.
        /// </summary>
        internal static string RestvolumenImSystemDP {
            get {
                return ResourceManager.GetString("RestvolumenImSystemDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole ähnelt.
        /// </summary>
        internal static string Rigole {
            get {
                return ResourceManager.GetString("Rigole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 1: unbedenklich; 2: verstärkte Beobachtung; 3: hydraulische Überlastung ähnelt.
        /// </summary>
        internal static string Risikoklasse {
            get {
                return ResourceManager.GetString("Risikoklasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Risikoklassen (nur bei Zustandsberechnungen) ähnelt.
        /// </summary>
        internal static string Risikoklassen {
            get {
                return ResourceManager.GetString("Risikoklassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rohrgefälle ähnelt.
        /// </summary>
        internal static string Rohrgefalle {
            get {
                return ResourceManager.GetString("Rohrgefalle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rohrgefälle - Maximum ähnelt.
        /// </summary>
        internal static string RohrgefalleMaximum {
            get {
                return ResourceManager.GetString("RohrgefalleMaximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rohrgefaelle - Minimum ähnelt.
        /// </summary>
        internal static string RohrgefalleMinimum {
            get {
                return ResourceManager.GetString("RohrgefalleMinimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rohrlänge - Maximum ähnelt.
        /// </summary>
        internal static string RohrlangeMaximum {
            get {
                return ResourceManager.GetString("RohrlangeMaximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rohrlänge - Minimum ähnelt.
        /// </summary>
        internal static string RohrlangeMinimum {
            get {
                return ResourceManager.GetString("RohrlangeMinimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rohrlängen ähnelt.
        /// </summary>
        internal static string Rohrlangen {
            get {
                return ResourceManager.GetString("Rohrlangen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximale Schachtsohle ähnelt.
        /// </summary>
        internal static string RohrsohleMaximum {
            get {
                return ResourceManager.GetString("RohrsohleMaximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RohrsohleMinimum ähnelt.
        /// </summary>
        internal static string RohrsohleMinimum {
            get {
                return ResourceManager.GetString("RohrsohleMinimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rohrsohlen ähnelt.
        /// </summary>
        internal static string Rohrsohlen {
            get {
                return ResourceManager.GetString("Rohrsohlen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoutingModel ähnelt.
        /// </summary>
        internal static string RoutingModel {
            get {
                return ResourceManager.GetString("RoutingModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückgangskonstante ähnelt.
        /// </summary>
        internal static string Ruckgangskonstante {
            get {
                return ResourceManager.GetString("Ruckgangskonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückhalteparameter ähnelt.
        /// </summary>
        internal static string Ruckhalteparameter {
            get {
                return ResourceManager.GetString("Ruckhalteparameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückschlagklappe ähnelt.
        /// </summary>
        internal static string Ruckschlagklappe {
            get {
                return ResourceManager.GetString("Ruckschlagklappe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulaufvariante zu neuem Kanalabschnitt mit Rückstau aus dem Auslassbauwerk erzeugen ähnelt.
        /// </summary>
        internal static string RuckschlagklappeInfo1 {
            get {
                return ResourceManager.GetString("RuckschlagklappeInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Druckleitungsvariante zu neuem Kanalabschnitt ohne Rückstau aus dem Auslassbauwerk erzeugen ähnelt.
        /// </summary>
        internal static string RuckschlagklappeInfo2 {
            get {
                return ResourceManager.GetString("RuckschlagklappeInfo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulaufvariante zu vorhandenen Kanalabschnitt mit Rückstau aus dem Auslassbauwerk erzeugen ähnelt.
        /// </summary>
        internal static string RuckschlagklappeInfo3 {
            get {
                return ResourceManager.GetString("RuckschlagklappeInfo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Druckleitungsvariante zu vorhandenen Kanalabschnitt ohne Rückstau aus dem Auslassbauwerk erzeugen ähnelt.
        /// </summary>
        internal static string RuckschlagklappeInfo4 {
            get {
                return ResourceManager.GetString("RuckschlagklappeInfo4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RWB ähnelt.
        /// </summary>
        internal static string RWB {
            get {
                return ResourceManager.GetString("RWB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RWB_Volumen_WKZ ähnelt.
        /// </summary>
        internal static string RwbVolumenWKZ {
            get {
                return ResourceManager.GetString("RwbVolumenWKZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche [ha] ähnelt.
        /// </summary>
        internal static string RWFlaeche {
            get {
                return ResourceManager.GetString("RWFlaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befestigte Flächen [ha] ähnelt.
        /// </summary>
        internal static string RWFlaecheBefestigt {
            get {
                return ResourceManager.GetString("RWFlaecheBefestigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamte Fläche [ha] ähnelt.
        /// </summary>
        internal static string RWFlaecheGesamt {
            get {
                return ResourceManager.GetString("RWFlaecheGesamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbefestigte Flächen [ha] ähnelt.
        /// </summary>
        internal static string RWFlaecheUnbefestigt {
            get {
                return ResourceManager.GetString("RWFlaecheUnbefestigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RWKonzentrationKat1 ähnelt.
        /// </summary>
        internal static string RWKonzentrationKat1 {
            get {
                return ResourceManager.GetString("RWKonzentrationKat1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RWKonzentrationKat2 ähnelt.
        /// </summary>
        internal static string RWKonzentrationKat2 {
            get {
                return ResourceManager.GetString("RWKonzentrationKat2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RWKonzentrationKat3 ähnelt.
        /// </summary>
        internal static string RWKonzentrationKat3 {
            get {
                return ResourceManager.GetString("RWKonzentrationKat3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S ähnelt.
        /// </summary>
        internal static string S {
            get {
                return ResourceManager.GetString("S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S3 ähnelt.
        /// </summary>
        internal static string S3 {
            get {
                return ResourceManager.GetString("S3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sand ähnelt.
        /// </summary>
        internal static string Sand {
            get {
                return ResourceManager.GetString("Sand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sandiger Lehm/L ii skandinavischer Ton ähnelt.
        /// </summary>
        internal static string SandigerLehmKLehmigerSand {
            get {
                return ResourceManager.GetString("SandigerLehmKLehmigerSand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht ähnelt.
        /// </summary>
        internal static string Schacht {
            get {
                return ResourceManager.GetString("Schacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht-Stoff ähnelt.
        /// </summary>
        internal static string Schacht_Stoff {
            get {
                return ResourceManager.GetString("Schacht_Stoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtabfluß ähnelt.
        /// </summary>
        internal static string SchachtAbfluss {
            get {
                return ResourceManager.GetString("SchachtAbfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtdaten ähnelt.
        /// </summary>
        internal static string Schachtdaten {
            get {
                return ResourceManager.GetString("Schachtdaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtdurchfluß ähnelt.
        /// </summary>
        internal static string SchachtDurchfluss {
            get {
                return ResourceManager.GetString("SchachtDurchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SchachtElementenskizzen ähnelt.
        /// </summary>
        internal static string Schachte {
            get {
                return ResourceManager.GetString("Schachte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schächte der Klasse 0 ähnelt.
        /// </summary>
        internal static string SchachteKlasse0 {
            get {
                return ResourceManager.GetString("SchachteKlasse0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schächte der Klasse 1 ähnelt.
        /// </summary>
        internal static string SchachteKlasse1 {
            get {
                return ResourceManager.GetString("SchachteKlasse1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schächte der Klasse 2 ähnelt.
        /// </summary>
        internal static string SchachteKlasse2 {
            get {
                return ResourceManager.GetString("SchachteKlasse2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schächte der Klasse 3 ähnelt.
        /// </summary>
        internal static string SchachteKlasse3 {
            get {
                return ResourceManager.GetString("SchachteKlasse3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schächte der Klasse 4 ähnelt.
        /// </summary>
        internal static string SchachteKlasse4 {
            get {
                return ResourceManager.GetString("SchachteKlasse4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schächte der Klasse 5 ähnelt.
        /// </summary>
        internal static string SchachteKlasse5 {
            get {
                return ResourceManager.GetString("SchachteKlasse5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtelement ähnelt.
        /// </summary>
        internal static string Schachtelement {
            get {
                return ResourceManager.GetString("Schachtelement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtelemente ähnelt.
        /// </summary>
        internal static string Schachtelemente {
            get {
                return ResourceManager.GetString("Schachtelemente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachwasserbilanzierung ähnelt.
        /// </summary>
        internal static string SchachtelementeBilanz {
            get {
                return ResourceManager.GetString("SchachtelementeBilanz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtelementen ähnelt.
        /// </summary>
        internal static string Schachtelementen {
            get {
                return ResourceManager.GetString("Schachtelementen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  Schachtelementen wurden verwendet ähnelt.
        /// </summary>
        internal static string Schachtelementen3 {
            get {
                return ResourceManager.GetString("Schachtelementen3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SchachteMitEinstau ähnelt.
        /// </summary>
        internal static string SchachteMitEinstau {
            get {
                return ResourceManager.GetString("SchachteMitEinstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SchachteMitÜberstau ähnelt.
        /// </summary>
        internal static string SchachteMitUberstau {
            get {
                return ResourceManager.GetString("SchachteMitUberstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtoberkante [m NN] ähnelt.
        /// </summary>
        internal static string SchachthoheM {
            get {
                return ResourceManager.GetString("SchachthoheM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtdaten ähnelt.
        /// </summary>
        internal static string SchachtInfo {
            get {
                return ResourceManager.GetString("SchachtInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SchachtMitMaxPuUberstauvolumen ähnelt.
        /// </summary>
        internal static string SchachtMitMaxPuUberstauvolumen {
            get {
                return ResourceManager.GetString("SchachtMitMaxPuUberstauvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht von ähnelt.
        /// </summary>
        internal static string SchachtOben {
            get {
                return ResourceManager.GetString("SchachtOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht Q Ablauf (1/s) ähnelt.
        /// </summary>
        internal static string SchachtObenInfo1 {
            get {
                return ResourceManager.GetString("SchachtObenInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht m - Minimum ähnelt.
        /// </summary>
        internal static string SchachtObenInfo2 {
            get {
                return ResourceManager.GetString("SchachtObenInfo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q Ablauf (1/s) ähnelt.
        /// </summary>
        internal static string SchachtObenInfo3 {
            get {
                return ResourceManager.GetString("SchachtObenInfo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m - Minimum ähnelt.
        /// </summary>
        internal static string SchachtObenInfo4 {
            get {
                return ResourceManager.GetString("SchachtObenInfo4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sammler ähnelt.
        /// </summary>
        internal static string SchachtObenInfo5 {
            get {
                return ResourceManager.GetString("SchachtObenInfo5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtoberfläche ähnelt.
        /// </summary>
        internal static string SchachtOberflache {
            get {
                return ResourceManager.GetString("SchachtOberflache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtoberflächenberechnung ähnelt.
        /// </summary>
        internal static string Schachtoberflachenberechnung {
            get {
                return ResourceManager.GetString("Schachtoberflachenberechnung", resourceCulture);
            }
        }
    }
}

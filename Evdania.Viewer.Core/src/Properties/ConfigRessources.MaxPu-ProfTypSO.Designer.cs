namespace Evdania.Viewer.Core.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    internal partial class ConfigRessources {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxPuWasserstandUntenMNN ähnelt.
        /// </summary>
        internal static string MaxPuWasserstandUntenMNN {
            get {
                return ResourceManager.GetString("MaxPuWasserstandUntenMNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxPuWasserstandUntenUnterGelandeM ähnelt.
        /// </summary>
        internal static string MaxPuWasserstandUntenUnterGelandeM {
            get {
                return ResourceManager.GetString("MaxPuWasserstandUntenUnterGelandeM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxRegenhoeheImIntervall ähnelt.
        /// </summary>
        internal static string MaxRegenhoeheImIntervall {
            get {
                return ResourceManager.GetString("MaxRegenhoeheImIntervall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxVolumen ähnelt.
        /// </summary>
        internal static string MaxVolumen {
            get {
                return ResourceManager.GetString("MaxVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxVolumenWaehrendSim ähnelt.
        /// </summary>
        internal static string MaxVolumenWaehrendSim {
            get {
                return ResourceManager.GetString("MaxVolumenWaehrendSim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxWasserstandObenUeberScheitel ähnelt.
        /// </summary>
        internal static string MaxWasserstandObenUeberScheitel {
            get {
                return ResourceManager.GetString("MaxWasserstandObenUeberScheitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxWasserstandUntenUeberScheitel ähnelt.
        /// </summary>
        internal static string MaxWasserstandUntenUeberScheitel {
            get {
                return ResourceManager.GetString("MaxWasserstandUntenUeberScheitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maxwerte im Schacht ähnelt.
        /// </summary>
        internal static string MaxwerteSchachte {
            get {
                return ResourceManager.GetString("MaxwerteSchachte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Meldungstext ähnelt.
        /// </summary>
        internal static string Meldungstext {
            get {
                return ResourceManager.GetString("Meldungstext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten ähnelt.
        /// </summary>
        internal static string Messdaten {
            get {
                return ResourceManager.GetString("Messdaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten Bericht ähnelt.
        /// </summary>
        internal static string MessdatenBericht {
            get {
                return ResourceManager.GetString("MessdatenBericht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdatendiagramme ähnelt.
        /// </summary>
        internal static string Messdatendiagramme {
            get {
                return ResourceManager.GetString("Messdatendiagramme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten-Importhistorie [Pp15WB] ähnelt.
        /// </summary>
        internal static string MessdatenImporthistoriePp {
            get {
                return ResourceManager.GetString("MessdatenImporthistoriePp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten importieren ähnelt.
        /// </summary>
        internal static string MessdatenImportieren {
            get {
                return ResourceManager.GetString("MessdatenImportieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten importieren [ &lt;=2019] ähnelt.
        /// </summary>
        internal static string MessdatenImportierenPp {
            get {
                return ResourceManager.GetString("MessdatenImportierenPp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten importieren [&gt;2019] ähnelt.
        /// </summary>
        internal static string MessdatenImportierenPp3 {
            get {
                return ResourceManager.GetString("MessdatenImportierenPp3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten importieren [&gt;= 2019-04] ähnelt.
        /// </summary>
        internal static string MessdatenImportierenPp44 {
            get {
                return ResourceManager.GetString("MessdatenImportierenPp44", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei Belegung mit CE [PROG->CE] werden die werkseigenen Tabellen für die Modellierung eines Sensor nur geändert am Ende der Simulation geschrieben. Nach drücken des jeweiligen Buttons (.. 1) wird die gewählte Datei von Ordner &quot;temp&quot; in den Pfad des Modells kopiert und durch die Analyse geladen.  ähnelt.
        /// </summary>
        internal static string MessdatenInfo1 {
            get {
                return ResourceManager.GetString("MessdatenInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ...2 Bei Belegung mit STATE [PROG-&gt;STATE] wird für die Modellierung eines Sensor die aktuellen Werte am Ende der Simulation geschrieben, so dass bei einer Neusimulation und erneuten Analyse der Fehlerzustand berechnet werden kann.  ähnelt.
        /// </summary>
        internal static string MessdatenInfo2 {
            get {
                return ResourceManager.GetString("MessdatenInfo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten Kante ähnelt.
        /// </summary>
        internal static string MessdatenKante {
            get {
                return ResourceManager.GetString("MessdatenKante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten Kantendiagramme ähnelt.
        /// </summary>
        internal static string MessdatenKantendiagramme {
            get {
                return ResourceManager.GetString("MessdatenKantendiagramme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten Knoten ähnelt.
        /// </summary>
        internal static string MessdatenKnoten {
            get {
                return ResourceManager.GetString("MessdatenKnoten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten Knotendiagramme ähnelt.
        /// </summary>
        internal static string MessdatenKnotendiagramme {
            get {
                return ResourceManager.GetString("MessdatenKnotendiagramme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten Pp16A ähnelt.
        /// </summary>
        internal static string MessdatenPp {
            get {
                return ResourceManager.GetString("MessdatenPp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Methode ähnelt.
        /// </summary>
        internal static string Methode {
            get {
                return ResourceManager.GetString("Methode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mindestdurchmesser ähnelt.
        /// </summary>
        internal static string Mindestdurchmesser {
            get {
                return ResourceManager.GetString("Mindestdurchmesser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mindesthaltungslänge ähnelt.
        /// </summary>
        internal static string Mindesthaltungslange {
            get {
                return ResourceManager.GetString("Mindesthaltungslange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mindesthaltungslänge DP ähnelt.
        /// </summary>
        internal static string MindesthaltungslangeDP {
            get {
                return ResourceManager.GetString("MindesthaltungslangeDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mindestregensumme ähnelt.
        /// </summary>
        internal static string Mindestregensumme {
            get {
                return ResourceManager.GetString("Mindestregensumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mindestwasserstand ähnelt.
        /// </summary>
        internal static string Mindestwasserstand {
            get {
                return ResourceManager.GetString("Mindestwasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min. Drosselleistung in L/s ähnelt.
        /// </summary>
        internal static string MinDrosselleistung {
            get {
                return ResourceManager.GetString("MinDrosselleistung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimaler Zeitschritt ähnelt.
        /// </summary>
        internal static string MinimalerAustauschZeitschritt {
            get {
                return ResourceManager.GetString("MinimalerAustauschZeitschritt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimaler Simulationszeitschritt DP ähnelt.
        /// </summary>
        internal static string MinimalerSimulationszeitschrittDP {
            get {
                return ResourceManager.GetString("MinimalerSimulationszeitschrittDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min. Abflussbeiwert ähnelt.
        /// </summary>
        internal static string MinimalerSpitzenabflussbeiwert {
            get {
                return ResourceManager.GetString("MinimalerSpitzenabflussbeiwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min. Abflussbeiwert DP ähnelt.
        /// </summary>
        internal static string MinimalerSpitzenabflussbeiwertDP {
            get {
                return ResourceManager.GetString("MinimalerSpitzenabflussbeiwertDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimaler berechneter Zeitschritt in s ähnelt.
        /// </summary>
        internal static string MinimalerZeitschritt {
            get {
                return ResourceManager.GetString("MinimalerZeitschritt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min. simulationszeitschritt Extran-Parametersatz DP &lt; dt.Min  ähnelt.
        /// </summary>
        internal static string MinimalerZeitschrittExtranParametersatz {
            get {
                return ResourceManager.GetString("MinimalerZeitschrittExtranParametersatz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bei der Berechnung verwendeter Entwässerungssystem-Typ. &quot;Minimum/Maximum&quot; ähnelt.
        /// </summary>
        internal static string MinimalMaximalwerte {
            get {
                return ResourceManager.GetString("MinimalMaximalwerte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimum ähnelt.
        /// </summary>
        internal static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MinPuDurchflussanderung ähnelt.
        /// </summary>
        internal static string MinPuDurchflussanderung {
            get {
                return ResourceManager.GetString("MinPuDurchflussanderung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MinPuWandschubspannungAmEnde ähnelt.
        /// </summary>
        internal static string MinPuWandschubspannungAmEnde {
            get {
                return ResourceManager.GetString("MinPuWandschubspannungAmEnde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mischsystem ähnelt.
        /// </summary>
        internal static string Mischsystem {
            get {
                return ResourceManager.GetString("Mischsystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mischverhältnis ähnelt.
        /// </summary>
        internal static string Mischverhaeltnis {
            get {
                return ResourceManager.GetString("Mischverhaeltnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MW ähnelt.
        /// </summary>
        internal static string Mischwasser {
            get {
                return ResourceManager.GetString("Mischwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mischwasserabfluß zur Kläranlage ähnelt.
        /// </summary>
        internal static string MischwasserabflussZurKlaeranl {
            get {
                return ResourceManager.GetString("MischwasserabflussZurKlaeranl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MW (km) ähnelt.
        /// </summary>
        internal static string MischwasserKM {
            get {
                return ResourceManager.GetString("MischwasserKM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mit ähnelt.
        /// </summary>
        internal static string Mit {
            get {
                return ResourceManager.GetString("Mit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mit Schmutzfrachtberechnung ähnelt.
        /// </summary>
        internal static string MitSchmutzfrachtberechnung {
            get {
                return ResourceManager.GetString("MitSchmutzfrachtberechnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mittlere ähnelt.
        /// </summary>
        internal static string Mittlere {
            get {
                return ResourceManager.GetString("Mittlere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuEinstaudauer ähnelt.
        /// </summary>
        internal static string MittlPuEinstaudauer {
            get {
                return ResourceManager.GetString("MittlPuEinstaudauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuEinstauDauer2 ähnelt.
        /// </summary>
        internal static string MittlPuEinstauDauer2 {
            get {
                return ResourceManager.GetString("MittlPuEinstauDauer2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuEinstaudauerInfo ähnelt.
        /// </summary>
        internal static string MittlPuEinstaudauerInfo {
            get {
                return ResourceManager.GetString("MittlPuEinstaudauerInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuEinstaudauerMin ähnelt.
        /// </summary>
        internal static string MittlPuEinstaudauerMin {
            get {
                return ResourceManager.GetString("MittlPuEinstaudauerMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuUberflutungsVolumen ähnelt.
        /// </summary>
        internal static string MittlPuUberflutungsVolumen {
            get {
                return ResourceManager.GetString("MittlPuUberflutungsVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuUberflutungsvolumen2 ähnelt.
        /// </summary>
        internal static string MittlPuUberflutungsvolumen2 {
            get {
                return ResourceManager.GetString("MittlPuUberflutungsvolumen2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuUberstaudauer ähnelt.
        /// </summary>
        internal static string MittlPuUberstaudauer {
            get {
                return ResourceManager.GetString("MittlPuUberstaudauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuUberstauDauer2 ähnelt.
        /// </summary>
        internal static string MittlPuUberstauDauer2 {
            get {
                return ResourceManager.GetString("MittlPuUberstauDauer2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuUberstaudauerInfo ähnelt.
        /// </summary>
        internal static string MittlPuUberstaudauerInfo {
            get {
                return ResourceManager.GetString("MittlPuUberstaudauerInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuUberstauvolumen ähnelt.
        /// </summary>
        internal static string MittlPuUberstauvolumen {
            get {
                return ResourceManager.GetString("MittlPuUberstauvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuUberstauVolumen2 ähnelt.
        /// </summary>
        internal static string MittlPuUberstauVolumen2 {
            get {
                return ResourceManager.GetString("MittlPuUberstauVolumen2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuUberstauvolumenCbm ähnelt.
        /// </summary>
        internal static string MittlPuUberstauvolumenCbm {
            get {
                return ResourceManager.GetString("MittlPuUberstauvolumenCbm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MittlPuUberstauvolumenInfo ähnelt.
        /// </summary>
        internal static string MittlPuUberstauvolumenInfo {
            get {
                return ResourceManager.GetString("MittlPuUberstauvolumenInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mit Trockenwetterzufluß ähnelt.
        /// </summary>
        internal static string MitTrockenwetterzufluss {
            get {
                return ResourceManager.GetString("MitTrockenwetterzufluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mit Trockenwetterzufluß DP ähnelt.
        /// </summary>
        internal static string MitTrockenwetterzuflussDP {
            get {
                return ResourceManager.GetString("MitTrockenwetterzuflussDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MitWandschubspannung ähnelt.
        /// </summary>
        internal static string MitWandschubspannung {
            get {
                return ResourceManager.GetString("MitWandschubspannung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mit Zeitmuster ähnelt.
        /// </summary>
        internal static string MitZeitmuster {
            get {
                return ResourceManager.GetString("MitZeitmuster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kanalnetz ähnelt.
        /// </summary>
        internal static string Modell_Kanalnetz {
            get {
                return ResourceManager.GetString("Modell_Kanalnetz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflächenabfluss ähnelt.
        /// </summary>
        internal static string Modell_Oberflaechenabfluss {
            get {
                return ResourceManager.GetString("Modell_Oberflaechenabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parametersatz ähnelt.
        /// </summary>
        internal static string Modell_Parametersatz {
            get {
                return ResourceManager.GetString("Modell_Parametersatz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonstiges ähnelt.
        /// </summary>
        internal static string Modell_Sonstiges {
            get {
                return ResourceManager.GetString("Modell_Sonstiges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterabfluss ähnelt.
        /// </summary>
        internal static string Modell_Trockenwetterabfluss {
            get {
                return ResourceManager.GetString("Modell_Trockenwetterabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modelldatenbank ähnelt.
        /// </summary>
        internal static string Modelldatenbank {
            get {
                return ResourceManager.GetString("Modelldatenbank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modelldatenbank DP ähnelt.
        /// </summary>
        internal static string ModelldatenbankDP {
            get {
                return ResourceManager.GetString("ModelldatenbankDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modellregen ähnelt.
        /// </summary>
        internal static string Modellregen {
            get {
                return ResourceManager.GetString("Modellregen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modelname 2D ähnelt.
        /// </summary>
        internal static string Modelname2D {
            get {
                return ResourceManager.GetString("Modelname2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modified Baskethandle-Maul mit horizontaler Sohle ähnelt.
        /// </summary>
        internal static string ModifiedBaskethandleMaulMitHorizontalerSohle {
            get {
                return ResourceManager.GetString("ModifiedBaskethandleMaulMitHorizontalerSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modulobjektname ähnelt.
        /// </summary>
        internal static string ModulObjektname {
            get {
                return ResourceManager.GetString("ModulObjektname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modus ähnelt.
        /// </summary>
        internal static string Modus {
            get {
                return ResourceManager.GetString("Modus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monat ähnelt.
        /// </summary>
        internal static string Monat {
            get {
                return ResourceManager.GetString("Monat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mulde ähnelt.
        /// </summary>
        internal static string Mulde {
            get {
                return ResourceManager.GetString("Mulde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Muldenauffüllgrad Start ähnelt.
        /// </summary>
        internal static string MuldenauffuellgradStart {
            get {
                return ResourceManager.GetString("MuldenauffuellgradStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MuldenauffuellgradStart2 ähnelt.
        /// </summary>
        internal static string MuldenauffuellgradStart2 {
            get {
                return ResourceManager.GetString("MuldenauffuellgradStart2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mulden-Rigolen-System ähnelt.
        /// </summary>
        internal static string MuldenRigolenSystem {
            get {
                return ResourceManager.GetString("MuldenRigolenSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Muldenverlust ähnelt.
        /// </summary>
        internal static string Muldenverlust {
            get {
                return ResourceManager.GetString("Muldenverlust", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MuldenverlusteBefestigteFlache ähnelt.
        /// </summary>
        internal static string MuldenverlusteBefestigteFlache {
            get {
                return ResourceManager.GetString("MuldenverlusteBefestigteFlache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MuldenverlusteDP ähnelt.
        /// </summary>
        internal static string MuldenverlusteDP {
            get {
                return ResourceManager.GetString("MuldenverlusteDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MuldenverlusteDP5 ähnelt.
        /// </summary>
        internal static string MuldenverlusteDP5 {
            get {
                return ResourceManager.GetString("MuldenverlusteDP5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MuldenverlusteVmuld ähnelt.
        /// </summary>
        internal static string MuldenverlusteVmuld {
            get {
                return ResourceManager.GetString("MuldenverlusteVmuld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Muldenverlust K befestigt ähnelt.
        /// </summary>
        internal static string MuldenverlustKBefestigt {
            get {
                return ResourceManager.GetString("MuldenverlustKBefestigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Muldenverlust K nicht befestigt ähnelt.
        /// </summary>
        internal static string MuldenverlustKNichtBefestigt {
            get {
                return ResourceManager.GetString("MuldenverlustKNichtBefestigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NachKostra ähnelt.
        /// </summary>
        internal static string NachKostra {
            get {
                return ResourceManager.GetString("NachKostra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachlaufzeit ähnelt.
        /// </summary>
        internal static string Nachlaufzeit {
            get {
                return ResourceManager.GetString("Nachlaufzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachrechnung ähnelt.
        /// </summary>
        internal static string Nachrechnung {
            get {
                return ResourceManager.GetString("Nachrechnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachweisverfahren DP ähnelt.
        /// </summary>
        internal static string NachweisverfahrenDP {
            get {
                return ResourceManager.GetString("NachweisverfahrenDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name der Batchdatei ähnelt.
        /// </summary>
        internal static string NameDerBatchdatei {
            get {
                return ResourceManager.GetString("NameDerBatchdatei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Ergebnisdatenbank DP ähnelt.
        /// </summary>
        internal static string NameDerErgebnisdatenbankDP {
            get {
                return ResourceManager.GetString("NameDerErgebnisdatenbankDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Modelldatenbank DP ähnelt.
        /// </summary>
        internal static string NameDerModelldatenbankDP {
            get {
                return ResourceManager.GetString("NameDerModelldatenbankDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NameDerTabelle ähnelt.
        /// </summary>
        internal static string NameDerTabelle {
            get {
                return ResourceManager.GetString("NameDerTabelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NameEqu2 ähnelt.
        /// </summary>
        internal static string NameEqu {
            get {
                return ResourceManager.GetString("NameEqu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NameEqu3 ähnelt.
        /// </summary>
        internal static string NameEqu3 {
            get {
                return ResourceManager.GetString("NameEqu3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NameInfo1 ähnelt.
        /// </summary>
        internal static string NameInfo1 {
            get {
                return ResourceManager.GetString("NameInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NameInfo2 ähnelt.
        /// </summary>
        internal static string NameInfo2 {
            get {
                return ResourceManager.GetString("NameInfo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NameWehr ähnelt.
        /// </summary>
        internal static string NameWehr {
            get {
                return ResourceManager.GetString("NameWehr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NashSutcliffe ähnelt.
        /// </summary>
        internal static string NashSutcliffe {
            get {
                return ResourceManager.GetString("NashSutcliffe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Naturlich ähnelt.
        /// </summary>
        internal static string Naturlich {
            get {
                return ResourceManager.GetString("Naturlich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NBruttoMm ähnelt.
        /// </summary>
        internal static string NBruttoMm {
            get {
                return ResourceManager.GetString("NBruttoMm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigung ähnelt.
        /// </summary>
        internal static string Neigung {
            get {
                return ResourceManager.GetString("Neigung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigungsklasse ähnelt.
        /// </summary>
        internal static string Neigungsklasse {
            get {
                return ResourceManager.GetString("Neigungsklasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        internal static string Nein {
            get {
                return ResourceManager.GetString("Nein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nettoabfluss 2D ähnelt.
        /// </summary>
        internal static string Nettoabfluss2D {
            get {
                return ResourceManager.GetString("Nettoabfluss2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nettoabfluss 2D [cbm] ähnelt.
        /// </summary>
        internal static string Nettoabfluss2Dcbm {
            get {
                return ResourceManager.GetString("Nettoabfluss2Dcbm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nettoabfluss 2D Max ähnelt.
        /// </summary>
        internal static string Nettoabfluss2DMax {
            get {
                return ResourceManager.GetString("Nettoabfluss2DMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nettoabfluss 2D Max [cbm] ähnelt.
        /// </summary>
        internal static string Nettoabfluss2DMax_cbm {
            get {
                return ResourceManager.GetString("Nettoabfluss2DMax_cbm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nettoabfluss 2D Min ähnelt.
        /// </summary>
        internal static string Nettoabfluss2DMin {
            get {
                return ResourceManager.GetString("Nettoabfluss2DMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nettoabfluss 2D Min [cbm] ähnelt.
        /// </summary>
        internal static string Nettoabfluss2DMin_cbm {
            get {
                return ResourceManager.GetString("Nettoabfluss2DMin_cbm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NettoRegen ähnelt.
        /// </summary>
        internal static string NettoRegen {
            get {
                return ResourceManager.GetString("NettoRegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzstatistik ähnelt.
        /// </summary>
        internal static string Netzstatistik {
            get {
                return ResourceManager.GetString("Netzstatistik", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neubemessung ähnelt.
        /// </summary>
        internal static string Neubemessung {
            get {
                return ResourceManager.GetString("Neubemessung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neubemessung DP ähnelt.
        /// </summary>
        internal static string NeubemessungDP {
            get {
                return ResourceManager.GetString("NeubemessungDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuplanung ähnelt.
        /// </summary>
        internal static string Neuplanung {
            get {
                return ResourceManager.GetString("Neuplanung", resourceCulture);
            }
        }
        
        internal static string Nicht {
            get {
                return ResourceManager.GetString("Nicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NichtBefestigt ähnelt.
        /// </summary>
        internal static string NichtBefestigt {
            get {
                return ResourceManager.GetString("NichtBefestigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht befestigte Fläche ähnelt.
        /// </summary>
        internal static string NichtBefestigteFlache {
            get {
                return ResourceManager.GetString("NichtBefestigteFlache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche in Hektar, die NICHT befestigt ist ähnelt.
        /// </summary>
        internal static string NichtBefestigteFlacheInfo {
            get {
                return ResourceManager.GetString("NichtBefestigteFlacheInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die nicht definiert! ähnelt.
        /// </summary>
        internal static string NichtDefiniert {
            get {
                return ResourceManager.GetString("NichtDefiniert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die niederschlag ähnelt.
        /// </summary>
        internal static string niederschlag {
            get {
                return ResourceManager.GetString("niederschlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NNettoMm ähnelt.
        /// </summary>
        internal static string NNettoMm {
            get {
                return ResourceManager.GetString("NNettoMm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Normaler Auslass ohne Grenzwassertie ähnelt.
        /// </summary>
        internal static string NormalerAuslassOhneGrenzwassertiefe {
            get {
                return ResourceManager.GetString("NormalerAuslassOhneGrenzwassertiefe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Notiz ähnelt.
        /// </summary>
        internal static string Notiz {
            get {
                return ResourceManager.GetString("Notiz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Notizen ähnelt.
        /// </summary>
        internal static string Notizen {
            get {
                return ResourceManager.GetString("Notizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nr ähnelt.
        /// </summary>
        internal static string Nr {
            get {
                return ResourceManager.GetString("Nr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NrPu ähnelt.
        /// </summary>
        internal static string NrPu {
            get {
                return ResourceManager.GetString("NrPu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NrRegenereignisLangzeitSim ähnelt.
        /// </summary>
        internal static string NrRegenereignisLangzeitSim {
            get {
                return ResourceManager.GetString("NrRegenereignisLangzeitSim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überstauhäufigkeit (Knoten Nr.) ähnelt.
        /// </summary>
        internal static string Nummer {
            get {
                return ResourceManager.GetString("Nummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NurTrockenwetterinitialisierung ähnelt.
        /// </summary>
        internal static string NurTrockenwetterinitialisierung {
            get {
                return ResourceManager.GetString("NurTrockenwetterinitialisierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NurTrockenwetterzufluss ähnelt.
        /// </summary>
        internal static string NurTrockenwetterzufluss {
            get {
                return ResourceManager.GetString("NurTrockenwetterzufluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OberererSchachtWehr ähnelt.
        /// </summary>
        internal static string ObererSchachtWehr {
            get {
                return ResourceManager.GetString("ObererSchachtWehr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberfläche ähnelt.
        /// </summary>
        internal static string Oberflache {
            get {
                return ResourceManager.GetString("Oberflache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OberflachenAbfluss ähnelt.
        /// </summary>
        internal static string OberflachenAbfluss {
            get {
                return ResourceManager.GetString("OberflachenAbfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflächenabfluss ähnelt.
        /// </summary>
        internal static string OberflachenAbflussfracht {
            get {
                return ResourceManager.GetString("OberflachenAbflussfracht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflachenabflussfracht ähnelt.
        /// </summary>
        internal static string Oberflachenabflussfracht2 {
            get {
                return ResourceManager.GetString("Oberflachenabflussfracht2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OberflachenVolumen ähnelt.
        /// </summary>
        internal static string OberflachenVolumen {
            get {
                return ResourceManager.GetString("OberflachenVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflächenwelle ähnelt.
        /// </summary>
        internal static string Oberflachenwelle {
            get {
                return ResourceManager.GetString("Oberflachenwelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflachenwellendiagramm ähnelt.
        /// </summary>
        internal static string Oberflachenwellendiagramm {
            get {
                return ResourceManager.GetString("Oberflachenwellendiagramm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflachenwelle Pp ähnelt.
        /// </summary>
        internal static string OberflachenwellePp {
            get {
                return ResourceManager.GetString("OberflachenwellePp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflaechenzufluss ähnelt.
        /// </summary>
        internal static string Oberflachenzufluss {
            get {
                return ResourceManager.GetString("Oberflachenzufluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflächenzufluss am oberen Schacht DP ähnelt.
        /// </summary>
        internal static string OberflachenzuflussAmOberenSchachtDP {
            get {
                return ResourceManager.GetString("OberflachenzuflussAmOberenSchachtDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflächenzufluß am unteren Schacht ähnelt.
        /// </summary>
        internal static string OberflachenzuflussAmUnterenSchacht {
            get {
                return ResourceManager.GetString("OberflachenzuflussAmUnterenSchacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflächenzufluss am unterer Schacht DP ähnelt.
        /// </summary>
        internal static string OberflachenzuflussAmUnterenSchachtDP {
            get {
                return ResourceManager.GetString("OberflachenzuflussAmUnterenSchachtDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflächenzufluss DP ähnelt.
        /// </summary>
        internal static string OberflachenzuflussDP {
            get {
                return ResourceManager.GetString("OberflachenzuflussDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OberflächenzuflussUntererSchacht ähnelt.
        /// </summary>
        internal static string OberflachenzuflussUntererSchacht {
            get {
                return ResourceManager.GetString("OberflachenzuflussUntererSchacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Objekttyp ähnelt.
        /// </summary>
        internal static string Objekttyp {
            get {
                return ResourceManager.GetString("Objekttyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Offenes Gerinne ähnelt.
        /// </summary>
        internal static string OffenesGerinne {
            get {
                return ResourceManager.GetString("OffenesGerinne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit horizontaler Sohle ähnelt.
        /// </summary>
        internal static string OffenesRechteckMitHorizontalerSohle {
            get {
                return ResourceManager.GetString("OffenesRechteckMitHorizontalerSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Offline ähnelt.
        /// </summary>
        internal static string Offline {
            get {
                return ResourceManager.GetString("Offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Öfnungsweite ähnelt.
        /// </summary>
        internal static string Offnungsweite {
            get {
                return ResourceManager.GetString("Offnungsweite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Öfnungsweite ähnelt.
        /// </summary>
        internal static string OffnungsweiteInfo {
            get {
                return ResourceManager.GetString("OffnungsweiteInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Öfnungszeit ähnelt.
        /// </summary>
        internal static string Offnungszeit {
            get {
                return ResourceManager.GetString("Offnungszeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitschrittdifferenz von SIM zu Messdaten ähnelt.
        /// </summary>
        internal static string OffnungszeitInfo {
            get {
                return ResourceManager.GetString("OffnungszeitInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Offset Messdaten ähnelt.
        /// </summary>
        internal static string OffsetMessdaten {
            get {
                return ResourceManager.GetString("OffsetMessdaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OffsetZeit ähnelt.
        /// </summary>
        internal static string OffsetZeit {
            get {
                return ResourceManager.GetString("OffsetZeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ohne Abfluss ähnelt.
        /// </summary>
        internal static string ohneAbfluss {
            get {
                return ResourceManager.GetString("ohneAbfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne Bagatellüberstau ähnelt.
        /// </summary>
        internal static string OhneBagatellUeberstau {
            get {
                return ResourceManager.GetString("OhneBagatellUeberstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne Schachtüberstaufläche ähnelt.
        /// </summary>
        internal static string OhneSchachtuberstauflache {
            get {
                return ResourceManager.GetString("OhneSchachtuberstauflache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OhneZeitmuster ähnelt.
        /// </summary>
        internal static string OhneZeitmuster {
            get {
                return ResourceManager.GetString("OhneZeitmuster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oktober bis April ähnelt.
        /// </summary>
        internal static string OktoberBisApril {
            get {
                return ResourceManager.GetString("OktoberBisApril", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Online Anpassung ähnelt.
        /// </summary>
        internal static string OnlineAnpassung {
            get {
                return ResourceManager.GetString("OnlineAnpassung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OnlineAnpassungDauer ähnelt.
        /// </summary>
        internal static string OnlineAnpassungDauer {
            get {
                return ResourceManager.GetString("OnlineAnpassungDauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OnlineKennlinie ähnelt.
        /// </summary>
        internal static string OnlineKennlinie {
            get {
                return ResourceManager.GetString("OnlineKennlinie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OnlineSchaltstufen ähnelt.
        /// </summary>
        internal static string OnlineSchaltstufen {
            get {
                return ResourceManager.GetString("OnlineSchaltstufen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Online Wasserstandsdifferenz ähnelt.
        /// </summary>
        internal static string OnlineWasserstandsdifferenz {
            get {
                return ResourceManager.GetString("OnlineWasserstandsdifferenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Option ähnelt.
        /// </summary>
        internal static string Option {
            get {
                return ResourceManager.GetString("Option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Orientierung ähnelt.
        /// </summary>
        internal static string Orientierung {
            get {
                return ResourceManager.GetString("Orientierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OrohydrografischerFaktor ähnelt.
        /// </summary>
        internal static string OrohydrografischerFaktor {
            get {
                return ResourceManager.GetString("OrohydrografischerFaktor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die - ORO-hydrographischer Faktor 													(Typ KP38) ähnelt.
        /// </summary>
        internal static string OrohydrografischerFaktorInfo {
            get {
                return ResourceManager.GetString("OrohydrografischerFaktorInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ort ähnelt.
        /// </summary>
        internal static string Ort {
            get {
                return ResourceManager.GetString("Ort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Otter-Koeniger ähnelt.
        /// </summary>
        internal static string OtterKoeniger {
            get {
                return ResourceManager.GetString("OtterKoeniger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OtterKoenigerEreignis ähnelt.
        /// </summary>
        internal static string OtterKoenigerEreignis {
            get {
                return ResourceManager.GetString("OtterKoenigerEreignis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OtterKönigerParameter ähnelt.
        /// </summary>
        internal static string OtterKoenigerParameter {
            get {
                return ResourceManager.GetString("OtterKoenigerParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ParabelBDPHEqu2DP2 ähnelt.
        /// </summary>
        internal static string ParabelBDPHEqu2DP2 {
            get {
                return ResourceManager.GetString("ParabelBDPHEqu2DP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parabolisch ähnelt.
        /// </summary>
        internal static string Parabolisch {
            get {
                return ResourceManager.GetString("Parabolisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameterdatei ähnelt.
        /// </summary>
        internal static string Parameterdatei {
            get {
                return ResourceManager.GetString("Parameterdatei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameterdatei DP ähnelt.
        /// </summary>
        internal static string ParameterdateiDP {
            get {
                return ResourceManager.GetString("ParameterdateiDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ParameterFurBefestigteFlachen ähnelt.
        /// </summary>
        internal static string ParameterFurBefestigteFlachen {
            get {
                return ResourceManager.GetString("ParameterFurBefestigteFlachen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ParameterFurNichtBefestigteFlachen ähnelt.
        /// </summary>
        internal static string ParameterFurNichtBefestigteFlachen {
            get {
                return ResourceManager.GetString("ParameterFurNichtBefestigteFlachen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parametersatz ähnelt.
        /// </summary>
        internal static string ParameterSatz {
            get {
                return ResourceManager.GetString("ParameterSatz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parametersatz ähnelt.
        /// </summary>
        internal static string Parametersatz2 {
            get {
                return ResourceManager.GetString("Parametersatz2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parametersatz DP ähnelt.
        /// </summary>
        internal static string ParametersatzDP {
            get {
                return ResourceManager.GetString("ParametersatzDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Periodisch ähnelt.
        /// </summary>
        internal static string Periodisch {
            get {
                return ResourceManager.GetString("Periodisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Planungsstatus ähnelt.
        /// </summary>
        internal static string Planungsstatus {
            get {
                return ResourceManager.GetString("Planungsstatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PlanungsstatusInfo ähnelt.
        /// </summary>
        internal static string PlanungsstatusInfo {
            get {
                return ResourceManager.GetString("PlanungsstatusInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Polygonflaeche ähnelt.
        /// </summary>
        internal static string Polygonflaeche {
            get {
                return ResourceManager.GetString("Polygonflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PowerExponentiell ähnelt.
        /// </summary>
        internal static string PowerExponentiell {
            get {
                return ResourceManager.GetString("PowerExponentiell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Präfix:Bauwerkelemente ähnelt.
        /// </summary>
        internal static string PraefixBauwerkelemente {
            get {
                return ResourceManager.GetString("PraefixBauwerkelemente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prandtl-Colebrook ähnelt.
        /// </summary>
        internal static string PrandtlColebrook {
            get {
                return ResourceManager.GetString("PrandtlColebrook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preissmann-Slot ähnelt.
        /// </summary>
        internal static string PreissmannSlot {
            get {
                return ResourceManager.GetString("PreissmannSlot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preissmann-Slot DP ähnelt.
        /// </summary>
        internal static string PreissmannSlotDP {
            get {
                return ResourceManager.GetString("PreissmannSlotDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Priorität ähnelt.
        /// </summary>
        internal static string Prioritat {
            get {
                return ResourceManager.GetString("Prioritat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die pro ähnelt.
        /// </summary>
        internal static string Pro {
            get {
                return ResourceManager.GetString("Pro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die pro3 ähnelt.
        /// </summary>
        internal static string Pro3 {
            get {
                return ResourceManager.GetString("Pro3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilbreite ähnelt.
        /// </summary>
        internal static string Profilbreite {
            get {
                return ResourceManager.GetString("Profilbreite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilbreite ähnelt.
        /// </summary>
        internal static string ProfilbreiteInfo {
            get {
                return ResourceManager.GetString("ProfilbreiteInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profildaten ähnelt.
        /// </summary>
        internal static string Profildaten {
            get {
                return ResourceManager.GetString("Profildaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilhöhe ähnelt.
        /// </summary>
        internal static string Profilhohe {
            get {
                return ResourceManager.GetString("Profilhohe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilhöhe ähnelt.
        /// </summary>
        internal static string ProfilHohe2 {
            get {
                return ResourceManager.GetString("ProfilHohe2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ProfilhoheInfo ähnelt.
        /// </summary>
        internal static string ProfilhoheInfo {
            get {
                return ResourceManager.GetString("ProfilhoheInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilliste ähnelt.
        /// </summary>
        internal static string Profilliste {
            get {
                return ResourceManager.GetString("Profilliste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilnummer ähnelt.
        /// </summary>
        internal static string Profilnummer {
            get {
                return ResourceManager.GetString("Profilnummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profiltyp ähnelt.
        /// </summary>
        internal static string Profiltyp {
            get {
                return ResourceManager.GetString("Profiltyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ProfiltypInfo1 ähnelt.
        /// </summary>
        internal static string ProfiltypInfo1 {
            get {
                return ResourceManager.GetString("ProfiltypInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ProfiltypInfo2 ähnelt.
        /// </summary>
        internal static string ProfiltypInfo2 {
            get {
                return ResourceManager.GetString("ProfiltypInfo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DL ähnelt.
        /// </summary>
        internal static string ProfTypDL {
            get {
                return ResourceManager.GetString("ProfTypDL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DN ähnelt.
        /// </summary>
        internal static string ProfTypDN {
            get {
                return ResourceManager.GetString("ProfTypDN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DR ähnelt.
        /// </summary>
        internal static string ProfTypDR {
            get {
                return ResourceManager.GetString("ProfTypDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EI ähnelt.
        /// </summary>
        internal static string ProfTypEI {
            get {
                return ResourceManager.GetString("ProfTypEI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GR ähnelt.
        /// </summary>
        internal static string ProfTypGR {
            get {
                return ResourceManager.GetString("ProfTypGR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HS ähnelt.
        /// </summary>
        internal static string ProfTypHS {
            get {
                return ResourceManager.GetString("ProfTypHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kg ähnelt.
        /// </summary>
        internal static string ProfTypKg {
            get {
                return ResourceManager.GetString("ProfTypKg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kue ähnelt.
        /// </summary>
        internal static string ProfTypKue {
            get {
                return ResourceManager.GetString("ProfTypKue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MA ähnelt.
        /// </summary>
        internal static string ProfTypMA {
            get {
                return ResourceManager.GetString("ProfTypMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RE ähnelt.
        /// </summary>
        internal static string ProfTypRE {
            get {
                return ResourceManager.GetString("ProfTypRE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MA ähnelt.
        /// </summary>
        internal static string ProfTypSO {
            get {
                return ResourceManager.GetString("ProfTypSO", resourceCulture);
            }
        }
    }
}

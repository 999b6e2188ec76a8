namespace Evdania.Viewer.Core.Properties {
    internal partial class ConfigRessources {

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuflussspende ähnelt.
        /// </summary>
        internal static string Zuflussspende {
            get {
                return ResourceManager.GetString("Zuflussspende", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuflussspende ähnelt.
        /// </summary>
        internal static string Zuflussspende1 {
            get {
                return ResourceManager.GetString("Zuflussspende1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss über Modellrand ähnelt.
        /// </summary>
        internal static string ZuflussUberModellrand {
            get {
                return ResourceManager.GetString("ZuflussUberModellrand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuflussvolumen 2D ähnelt.
        /// </summary>
        internal static string Zuflussvolumen2D {
            get {
                return ResourceManager.GetString("Zuflussvolumen2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuflussvolumen 2D (cbm) ähnelt.
        /// </summary>
        internal static string Zuflussvolumen2Dcbm {
            get {
                return ResourceManager.GetString("Zuflussvolumen2Dcbm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuflusswelle ähnelt.
        /// </summary>
        internal static string Zuflusswelle {
            get {
                return ResourceManager.GetString("Zuflusswelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuflusswelle[pp] ähnelt.
        /// </summary>
        internal static string ZuflusswellePp {
            get {
                return ResourceManager.GetString("ZuflusswellePp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuflusswelle[pp] ähnelt.
        /// </summary>
        internal static string ZuflusswellePp2 {
            get {
                return ResourceManager.GetString("ZuflusswellePp2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulauf ähnelt.
        /// </summary>
        internal static string Zulauf {
            get {
                return ResourceManager.GetString("Zulauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulauf-Pumpe ähnelt.
        /// </summary>
        internal static string ZulPu {
            get {
                return ResourceManager.GetString("ZulPu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulauf-Pumpe Überflutungshäufigkeit ähnelt.
        /// </summary>
        internal static string ZulPuUberFlutungsHaufigkeit {
            get {
                return ResourceManager.GetString("ZulPuUberFlutungsHaufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulauf-Pumpe Überflutungshäufigkeit ähnelt.
        /// </summary>
        internal static string ZulPuUberflutungshaufigkeit1 {
            get {
                return ResourceManager.GetString("ZulPuUberflutungshaufigkeit1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ->Zeitschritt, blieb bis Simulationsende geschlossen ähnelt.
        /// </summary>
        internal static string ZulPuUberflutungshaufigkeit1Info1 {
            get {
                return ResourceManager.GetString("ZulPuUberflutungshaufigkeit1Info1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ->Zeitschritt, wurde noch nicht erreicht ähnelt.
        /// </summary>
        internal static string ZulPuUberflutungshaufigkeit1Info2 {
            get {
                return ResourceManager.GetString("ZulPuUberflutungshaufigkeit1Info2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Faktor zeitliche Überflutung (Stunden) ähnelt.
        /// </summary>
        internal static string ZulPuUberflutungsHaufigkeit2 {
            get {
                return ResourceManager.GetString("ZulPuUberflutungsHaufigkeit2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulauf-Pumpe Überstauhäufigkeit ähnelt.
        /// </summary>
        internal static string ZulPuUberstauhaufigkeit {
            get {
                return ResourceManager.GetString("ZulPuUberstauhaufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Faktor zeitlicher Überstau (Stunden) ähnelt.
        /// </summary>
        internal static string ZulPuUberstauHaufigkeit2 {
            get {
                return ResourceManager.GetString("ZulPuUberstauHaufigkeit2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ->Zeitschritt, blieb bis Simulationsende geschlossen ähnelt.
        /// </summary>
        internal static string ZulPuUberstauhaufigkeitInfo1 {
            get {
                return ResourceManager.GetString("ZulPuUberstauhaufigkeitInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ->Zeitschritt, wurde noch nicht erreicht ähnelt.
        /// </summary>
        internal static string ZulPuUberstauhaufigkeitInfo2 {
            get {
                return ResourceManager.GetString("ZulPuUberstauhaufigkeitInfo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulauf-Pumpe Überstauvolumen ähnelt.
        /// </summary>
        internal static string ZulPuUberstauvolumen {
            get {
                return ResourceManager.GetString("ZulPuUberstauvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ->Zeitschritt, blieb bis Simulationsende geschlossen ähnelt.
        /// </summary>
        internal static string ZulPuUberstauVolumen1 {
            get {
                return ResourceManager.GetString("ZulPuUberstauVolumen1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ->Zeitschritt, blieb bis Simulationsende geschlossen ähnelt.
        /// </summary>
        internal static string ZulPuUberstauvolumenInfo1 {
            get {
                return ResourceManager.GetString("ZulPuUberstauvolumenInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ->Zeitschritt, wurde noch nicht erreicht ähnelt.
        /// </summary>
        internal static string ZulPuUberstauvolumenInfo2 {
            get {
                return ResourceManager.GetString("ZulPuUberstauvolumenInfo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ->Zeitschritt, blieb bis Simulationsende geschlossen ähnelt.
        /// </summary>
        internal static string ZulPuUberstauvolumenInfo3 {
            get {
                return ResourceManager.GetString("ZulPuUberstauvolumenInfo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ->Zeitschritt, wurde noch nicht erreicht ähnelt.
        /// </summary>
        internal static string ZulPuUberstauvolumenInfo4 {
            get {
                return ResourceManager.GetString("ZulPuUberstauvolumenInfo4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulauf-Pumpe Überstauvolumen[ZA-Abfluss] ähnelt.
        /// </summary>
        internal static string ZulPuUberstauvolumenSchacht {
            get {
                return ResourceManager.GetString("ZulPuUberstauvolumenSchacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überstau am Schacht in Abhängigkeit der max. Wasseroberflächenhöhe. ähnelt.
        /// </summary>
        internal static string ZulPuUberstauvolumenSchachtInfo {
            get {
                return ResourceManager.GetString("ZulPuUberstauvolumenSchachtInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulauf-Schacht Überstauvolumen ähnelt.
        /// </summary>
        internal static string ZulSchachtUeberstauVolumen {
            get {
                return ResourceManager.GetString("ZulSchachtUeberstauVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulauf-Überstauvolumen ähnelt.
        /// </summary>
        internal static string ZulUeberstauvolumen {
            get {
                return ResourceManager.GetString("ZulUeberstauvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuordnung gesperrt ähnelt.
        /// </summary>
        internal static string ZuordnungGesperrt {
            get {
                return ResourceManager.GetString("ZuordnungGesperrt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuordnung unabhängig vom Einzugsgebiet ähnelt.
        /// </summary>
        internal static string ZuordnungUnabhangigVomEinzugsgebiet {
            get {
                return ResourceManager.GetString("ZuordnungUnabhangigVomEinzugsgebiet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zurückgehaltene Fracht ähnelt.
        /// </summary>
        internal static string ZurueckGehalteneFracht {
            get {
                return ResourceManager.GetString("ZurueckGehalteneFracht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusatztext1 ähnelt.
        /// </summary>
        internal static string Zusatztext1 {
            get {
                return ResourceManager.GetString("Zusatztext1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusatztext2 ähnelt.
        /// </summary>
        internal static string Zusatztext2 {
            get {
                return ResourceManager.GetString("Zusatztext2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustandsklasse Überflutung ähnelt.
        /// </summary>
        internal static string ZustandsklasseUberflutung {
            get {
                return ResourceManager.GetString("ZustandsklasseUberflutung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustandsklasse Überstau ähnelt.
        /// </summary>
        internal static string ZustandsklasseUberstau {
            get {
                return ResourceManager.GetString("ZustandsklasseUberstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustand Überstau ähnelt.
        /// </summary>
        internal static string ZustandUberstau {
            get {
                return ResourceManager.GetString("ZustandUberstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 2D-Bilanz ähnelt.
        /// </summary>
        internal static string ZweiDBilanz {
            get {
                return ResourceManager.GetString("ZweiDBilanz", resourceCulture);
            }
        }
    }
}

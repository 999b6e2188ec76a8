namespace Evdania.Kosim.View.BaseInfoResX {
    internal partial class kosim_config {

        internal static string Transportstrecke {
            get {
                return ResourceManager.GetString("Transportstrecke", resourceCulture);
            }
        }
        
        internal static string TWAbflussspende {
            get {
                return ResourceManager.GetString("TWAbflussspende", resourceCulture);
            }
        }
        
        internal static string TypAusgabeEinstau {
            get {
                return ResourceManager.GetString("TypAusgabeEinstau", resourceCulture);
            }
        }
        
        internal static string TypAusgabeEinstauCSV {
            get {
                return ResourceManager.GetString("TypAusgabeEinstauCSV", resourceCulture);
            }
        }
        
        internal static string TypAusgabeEinstauKeine {
            get {
                return ResourceManager.GetString("TypAusgabeEinstauKeine", resourceCulture);
            }
        }
        
        internal static string TypAusgabeEinstauText {
            get {
                return ResourceManager.GetString("TypAusgabeEinstauText", resourceCulture);
            }
        }
        
        internal static string unbefestigt {
            get {
                return ResourceManager.GetString("unbefestigt", resourceCulture);
            }
        }
        
        internal static string ungleichmaessig {
            get {
                return ResourceManager.GetString("ungleichmaessig", resourceCulture);
            }
        }
        
        internal static string variabel {
            get {
                return ResourceManager.GetString("variabel", resourceCulture);
            }
        }
        
        internal static string Verdunstung_Beschreibung {
            get {
                return ResourceManager.GetString("Verdunstung_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Verdunstung_Bezeichnung {
            get {
                return ResourceManager.GetString("Verdunstung_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Verdunstung_Einheit {
            get {
                return ResourceManager.GetString("Verdunstung_Einheit", resourceCulture);
            }
        }
        
        internal static string Verdunstung_id {
            get {
                return ResourceManager.GetString("Verdunstung_id", resourceCulture);
            }
        }
        
        internal static string Verdunstung_Jahresgang {
            get {
                return ResourceManager.GetString("Verdunstung_Jahresgang", resourceCulture);
            }
        }
        
        internal static string Verdunstung_Tagesgang {
            get {
                return ResourceManager.GetString("Verdunstung_Tagesgang", resourceCulture);
            }
        }
        
        internal static string Verdunstung_Verdunstung {
            get {
                return ResourceManager.GetString("Verdunstung_Verdunstung", resourceCulture);
            }
        }
        
        internal static string Verdunstung_VerdunstungBeiRegen {
            get {
                return ResourceManager.GetString("Verdunstung_VerdunstungBeiRegen", resourceCulture);
            }
        }
        
        internal static string Verdunstung_verdunstungstyp {
            get {
                return ResourceManager.GetString("Verdunstung_verdunstungstyp", resourceCulture);
            }
        }
        
        internal static string Verknuepfung {
            get {
                return ResourceManager.GetString("Verknuepfung", resourceCulture);
            }
        }
        
        internal static string Verknüpfung {
            get {
                return ResourceManager.GetString("Verknüpfung", resourceCulture);
            }
        }
        
        internal static string Verzweigung_Ablauf1 {
            get {
                return ResourceManager.GetString("Verzweigung_Ablauf1", resourceCulture);
            }
        }
        
        internal static string Verzweigung_Ablauf2 {
            get {
                return ResourceManager.GetString("Verzweigung_Ablauf2", resourceCulture);
            }
        }
        
        internal static string Verzweigung_AblaufkennlinieBenDef {
            get {
                return ResourceManager.GetString("Verzweigung_AblaufkennlinieBenDef", resourceCulture);
            }
        }
        
        internal static string Verzweigung_Beschreibung {
            get {
                return ResourceManager.GetString("Verzweigung_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Verzweigung_Bezeichnung {
            get {
                return ResourceManager.GetString("Verzweigung_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Verzweigung_GanglinieAblauf1 {
            get {
                return ResourceManager.GetString("Verzweigung_GanglinieAblauf1", resourceCulture);
            }
        }
        
        internal static string Verzweigung_GanglinieAblauf2 {
            get {
                return ResourceManager.GetString("Verzweigung_GanglinieAblauf2", resourceCulture);
            }
        }
        
        internal static string Verzweigung_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Verzweigung_GanglinieZulauf", resourceCulture);
            }
        }
        
        internal static string Verzweigung_GKKHoch {
            get {
                return ResourceManager.GetString("Verzweigung_GKKHoch", resourceCulture);
            }
        }
        
        internal static string Verzweigung_GKKRechts {
            get {
                return ResourceManager.GetString("Verzweigung_GKKRechts", resourceCulture);
            }
        }
        
        internal static string Verzweigung_Hilf1 {
            get {
                return ResourceManager.GetString("Verzweigung_Hilf1", resourceCulture);
            }
        }
        
        internal static string Verzweigung_Hilf2 {
            get {
                return ResourceManager.GetString("Verzweigung_Hilf2", resourceCulture);
            }
        }
        
        internal static string Verzweigung_id {
            get {
                return ResourceManager.GetString("Verzweigung_id", resourceCulture);
            }
        }
        
        internal static string Verzweigung_IDZiel1 {
            get {
                return ResourceManager.GetString("Verzweigung_IDZiel1", resourceCulture);
            }
        }
        
        internal static string Verzweigung_IDZiel2 {
            get {
                return ResourceManager.GetString("Verzweigung_IDZiel2", resourceCulture);
            }
        }
        
        internal static string Verzweigung_mNN {
            get {
                return ResourceManager.GetString("Verzweigung_mNN", resourceCulture);
            }
        }
        
        internal static string vorbelegt {
            get {
                return ResourceManager.GetString("vorbelegt", resourceCulture);
            }
        }
        
        internal static string vorbelegteGanglinie {
            get {
                return ResourceManager.GetString("vorbelegteGanglinie", resourceCulture);
            }
        }
        
        internal static string Zeitreihe_Beschreibung {
            get {
                return ResourceManager.GetString("Zeitreihe_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Zeitreihe_Bezeichnung {
            get {
                return ResourceManager.GetString("Zeitreihe_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Zeitreihe_Datei {
            get {
                return ResourceManager.GetString("Zeitreihe_Datei", resourceCulture);
            }
        }
        
        internal static string Zeitreihe_id {
            get {
                return ResourceManager.GetString("Zeitreihe_id", resourceCulture);
            }
        }
        
        internal static string Zeitreihe_zeitreihenformat {
            get {
                return ResourceManager.GetString("Zeitreihe_zeitreihenformat", resourceCulture);
            }
        }
        
        internal static string Zeitreihe_zeitreihenrichtung {
            get {
                return ResourceManager.GetString("Zeitreihe_zeitreihenrichtung", resourceCulture);
            }
        }
        
        internal static string Zeitreihe_zeitreihenumfang {
            get {
                return ResourceManager.GetString("Zeitreihe_zeitreihenumfang", resourceCulture);
            }
        }
        
        internal static string Zeitreihe_zeitreihenverarbeitung {
            get {
                return ResourceManager.GetString("Zeitreihe_zeitreihenverarbeitung", resourceCulture);
            }
        }
    }
}

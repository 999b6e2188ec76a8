namespace Evdania.Kosim.View.BaseInfoResX {
    
    
    internal partial class kosim_config {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_Hilf4 ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_Hilf4 {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Hilf4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_Hilf5 ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_Hilf5 {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Hilf5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_Hilf6 ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_Hilf6 {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Hilf6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_Hilf7 ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_Hilf7 {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Hilf7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_HoeheDauerstau ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_HoeheDauerstau {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_HoeheDauerstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_id ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_id {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_IDBauwerkSteuerung ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_IDBauwerkSteuerung {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_IDBauwerkSteuerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_IDBeckenueberlauf ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_IDBeckenueberlauf {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_IDBeckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_IDKlaerueberlauf ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_IDKlaerueberlauf {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_IDKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_IDZiel ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_IDZiel {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_IDZiel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_KfWert ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_KfWert {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_KfWert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_KlaerueberlaufkennlinieBenDef ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_KlaerueberlaufkennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_KlaerueberlaufkennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_MaxAbflussKlaerueberlauf ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_MaxAbflussKlaerueberlauf {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_MaxAbflussKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_MaxEinstauhoehe ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_MaxEinstauhoehe {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_MaxEinstauhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_mNN ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_mNN {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_mNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_OberhalbDB ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_OberhalbDB {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_OberhalbDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_TiefeRKB ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_TiefeRKB {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_TiefeRKB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_TypAblaufleistung ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_TypAblaufleistung {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_TypAblaufleistung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_TypMaxAbflussKlaerueberlauf ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_TypMaxAbflussKlaerueberlauf {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_TypMaxAbflussKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_TypUeberlauf ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_TypUeberlauf {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_TypUeberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_UeberlaufEntkoppeln ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_UeberlaufEntkoppeln {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_UeberlaufEntkoppeln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_UeberlaufkennlinieBenDef ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_UeberlaufkennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_UeberlaufkennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_VersickerungskennlinieBenDef ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_VersickerungskennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_VersickerungskennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_Volumen ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_Volumen {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_Volumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung_VolumenkennlinieBenDef ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung_VolumenkennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung_VolumenkennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung ähnelt.
        /// </summary>
        internal static string Regenwassernutzung {
            get {
                return ResourceManager.GetString("Regenwassernutzung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Anfangsvolumen ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Anfangsvolumen {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Anfangsvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_BeckenOffen ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_BeckenOffen {
            get {
                return ResourceManager.GetString("Regenwassernutzung_BeckenOffen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_BemessungshaeufigkeitSoll ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_BemessungshaeufigkeitSoll {
            get {
                return ResourceManager.GetString("Regenwassernutzung_BemessungshaeufigkeitSoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Beschreibung ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Beschreibung {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Bezeichnung ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Bezeichnung {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_DrosselkennlinieBenDef ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_DrosselkennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenwassernutzung_DrosselkennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Drosselleistung ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Drosselleistung {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Drosselleistung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_GanglinieAblauf ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Regenwassernutzung_GanglinieAblauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_GanglinieEntnahme ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_GanglinieEntnahme {
            get {
                return ResourceManager.GetString("Regenwassernutzung_GanglinieEntnahme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_GanglinieUeberlauf ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_GanglinieUeberlauf {
            get {
                return ResourceManager.GetString("Regenwassernutzung_GanglinieUeberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_GanglinieWasserstand ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_GanglinieWasserstand {
            get {
                return ResourceManager.GetString("Regenwassernutzung_GanglinieWasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_GanglinieZulauf ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Regenwassernutzung_GanglinieZulauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_GKKHoch ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_GKKHoch {
            get {
                return ResourceManager.GetString("Regenwassernutzung_GKKHoch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_GKKRechts ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_GKKRechts {
            get {
                return ResourceManager.GetString("Regenwassernutzung_GKKRechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Hilf1 ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Hilf1 {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Hilf1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Hilf2 ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Hilf2 {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Hilf2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Hilf3 ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Hilf3 {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Hilf3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Hilf4 ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Hilf4 {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Hilf4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Hilf5 ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Hilf5 {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Hilf5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Hilf6 ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Hilf6 {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Hilf6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Hilf7 ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Hilf7 {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Hilf7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_id ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_id {
            get {
                return ResourceManager.GetString("Regenwassernutzung_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_IDBauwerkSteuerung ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_IDBauwerkSteuerung {
            get {
                return ResourceManager.GetString("Regenwassernutzung_IDBauwerkSteuerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_IDPeriodeEntnahme ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_IDPeriodeEntnahme {
            get {
                return ResourceManager.GetString("Regenwassernutzung_IDPeriodeEntnahme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_IDUeberlauf ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_IDUeberlauf {
            get {
                return ResourceManager.GetString("Regenwassernutzung_IDUeberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_IDZiel ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_IDZiel {
            get {
                return ResourceManager.GetString("Regenwassernutzung_IDZiel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_MittlereEntnahmerate ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_MittlereEntnahmerate {
            get {
                return ResourceManager.GetString("Regenwassernutzung_MittlereEntnahmerate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_mNN ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_mNN {
            get {
                return ResourceManager.GetString("Regenwassernutzung_mNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Nutzungsvolumen ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Nutzungsvolumen {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Nutzungsvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_Retentionsvolumen ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_Retentionsvolumen {
            get {
                return ResourceManager.GetString("Regenwassernutzung_Retentionsvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_TypDrosselleistung ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_TypDrosselleistung {
            get {
                return ResourceManager.GetString("Regenwassernutzung_TypDrosselleistung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_UeberlaufEntkoppeln ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_UeberlaufEntkoppeln {
            get {
                return ResourceManager.GetString("Regenwassernutzung_UeberlaufEntkoppeln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_UeberlaufkennlinieBenDef ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_UeberlaufkennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenwassernutzung_UeberlaufkennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung_VolumenkennlinieBenDef ähnelt.
        /// </summary>
        internal static string Regenwassernutzung_VolumenkennlinieBenDef {
            get {
                return ResourceManager.GetString("Regenwassernutzung_VolumenkennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Retention ähnelt.
        /// </summary>
        internal static string Retention {
            get {
                return ResourceManager.GetString("Retention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RetentionMitRueckstau ähnelt.
        /// </summary>
        internal static string RetentionMitRueckstau {
            get {
                return ResourceManager.GetString("RetentionMitRueckstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_Anfangsvolumen ähnelt.
        /// </summary>
        internal static string Rigole_Anfangsvolumen {
            get {
                return ResourceManager.GetString("Rigole_Anfangsvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_BeckenOffen ähnelt.
        /// </summary>
        internal static string Rigole_BeckenOffen {
            get {
                return ResourceManager.GetString("Rigole_BeckenOffen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_BemessungshaeufigkeitSoll ähnelt.
        /// </summary>
        internal static string Rigole_BemessungshaeufigkeitSoll {
            get {
                return ResourceManager.GetString("Rigole_BemessungshaeufigkeitSoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_Beschreibung ähnelt.
        /// </summary>
        internal static string Rigole_Beschreibung {
            get {
                return ResourceManager.GetString("Rigole_Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_Bezeichnung ähnelt.
        /// </summary>
        internal static string Rigole_Bezeichnung {
            get {
                return ResourceManager.GetString("Rigole_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_Breite ähnelt.
        /// </summary>
        internal static string Rigole_Breite {
            get {
                return ResourceManager.GetString("Rigole_Breite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_DraenrohrsohleUeberRigolensohle ähnelt.
        /// </summary>
        internal static string Rigole_DraenrohrsohleUeberRigolensohle {
            get {
                return ResourceManager.GetString("Rigole_DraenrohrsohleUeberRigolensohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_DrosselkennlinieBenDef ähnelt.
        /// </summary>
        internal static string Rigole_DrosselkennlinieBenDef {
            get {
                return ResourceManager.GetString("Rigole_DrosselkennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_Drosselleistung ähnelt.
        /// </summary>
        internal static string Rigole_Drosselleistung {
            get {
                return ResourceManager.GetString("Rigole_Drosselleistung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_DurchmesserDraenrohr ähnelt.
        /// </summary>
        internal static string Rigole_DurchmesserDraenrohr {
            get {
                return ResourceManager.GetString("Rigole_DurchmesserDraenrohr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_GanglinieDrossel ähnelt.
        /// </summary>
        internal static string Rigole_GanglinieDrossel {
            get {
                return ResourceManager.GetString("Rigole_GanglinieDrossel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_GanglinieUeberlauf ähnelt.
        /// </summary>
        internal static string Rigole_GanglinieUeberlauf {
            get {
                return ResourceManager.GetString("Rigole_GanglinieUeberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_GanglinieVersickerung ähnelt.
        /// </summary>
        internal static string Rigole_GanglinieVersickerung {
            get {
                return ResourceManager.GetString("Rigole_GanglinieVersickerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_GanglinieWasserstand ähnelt.
        /// </summary>
        internal static string Rigole_GanglinieWasserstand {
            get {
                return ResourceManager.GetString("Rigole_GanglinieWasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_GanglinieZulauf ähnelt.
        /// </summary>
        internal static string Rigole_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Rigole_GanglinieZulauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_GKKHoch ähnelt.
        /// </summary>
        internal static string Rigole_GKKHoch {
            get {
                return ResourceManager.GetString("Rigole_GKKHoch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_GKKRechts ähnelt.
        /// </summary>
        internal static string Rigole_GKKRechts {
            get {
                return ResourceManager.GetString("Rigole_GKKRechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_Hilf1 ähnelt.
        /// </summary>
        internal static string Rigole_Hilf1 {
            get {
                return ResourceManager.GetString("Rigole_Hilf1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_Hilf2 ähnelt.
        /// </summary>
        internal static string Rigole_Hilf2 {
            get {
                return ResourceManager.GetString("Rigole_Hilf2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_Hoehe ähnelt.
        /// </summary>
        internal static string Rigole_Hoehe {
            get {
                return ResourceManager.GetString("Rigole_Hoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_id ähnelt.
        /// </summary>
        internal static string Rigole_id {
            get {
                return ResourceManager.GetString("Rigole_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_IDBauwerkSteuerung ähnelt.
        /// </summary>
        internal static string Rigole_IDBauwerkSteuerung {
            get {
                return ResourceManager.GetString("Rigole_IDBauwerkSteuerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_IDUeberlauf ähnelt.
        /// </summary>
        internal static string Rigole_IDUeberlauf {
            get {
                return ResourceManager.GetString("Rigole_IDUeberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_IDZiel ähnelt.
        /// </summary>
        internal static string Rigole_IDZiel {
            get {
                return ResourceManager.GetString("Rigole_IDZiel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_KfWert ähnelt.
        /// </summary>
        internal static string Rigole_KfWert {
            get {
                return ResourceManager.GetString("Rigole_KfWert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_Laenge ähnelt.
        /// </summary>
        internal static string Rigole_Laenge {
            get {
                return ResourceManager.GetString("Rigole_Laenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_MaxUeberlauf ähnelt.
        /// </summary>
        internal static string Rigole_MaxUeberlauf {
            get {
                return ResourceManager.GetString("Rigole_MaxUeberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_mNN ähnelt.
        /// </summary>
        internal static string Rigole_mNN {
            get {
                return ResourceManager.GetString("Rigole_mNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_NutzbaresMuldenvolumen ähnelt.
        /// </summary>
        internal static string Rigole_NutzbaresMuldenvolumen {
            get {
                return ResourceManager.GetString("Rigole_NutzbaresMuldenvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_Porenanteil ähnelt.
        /// </summary>
        internal static string Rigole_Porenanteil {
            get {
                return ResourceManager.GetString("Rigole_Porenanteil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_TypMaxUeberlauf ähnelt.
        /// </summary>
        internal static string Rigole_TypMaxUeberlauf {
            get {
                return ResourceManager.GetString("Rigole_TypMaxUeberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_TypQabDrossel ähnelt.
        /// </summary>
        internal static string Rigole_TypQabDrossel {
            get {
                return ResourceManager.GetString("Rigole_TypQabDrossel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_UeberlaufEntkoppeln ähnelt.
        /// </summary>
        internal static string Rigole_UeberlaufEntkoppeln {
            get {
                return ResourceManager.GetString("Rigole_UeberlaufEntkoppeln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_UeberlaufkennlinieBenDef ähnelt.
        /// </summary>
        internal static string Rigole_UeberlaufkennlinieBenDef {
            get {
                return ResourceManager.GetString("Rigole_UeberlaufkennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_VersickerungskennlinieBenDef ähnelt.
        /// </summary>
        internal static string Rigole_VersickerungskennlinieBenDef {
            get {
                return ResourceManager.GetString("Rigole_VersickerungskennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_VolumenkennlinieBenDef ähnelt.
        /// </summary>
        internal static string Rigole_VolumenkennlinieBenDef {
            get {
                return ResourceManager.GetString("Rigole_VolumenkennlinieBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole_WandstaerkeDraenrohr ähnelt.
        /// </summary>
        internal static string Rigole_WandstaerkeDraenrohr {
            get {
                return ResourceManager.GetString("Rigole_WandstaerkeDraenrohr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RKBmitDauerstau ähnelt.
        /// </summary>
        internal static string RKBmitDauerstau {
            get {
                return ResourceManager.GetString("RKBmitDauerstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RKBohneDauerstau ähnelt.
        /// </summary>
        internal static string RKBohneDauerstau {
            get {
                return ResourceManager.GetString("RKBohneDauerstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_Beschreibung ähnelt.
        /// </summary>
        internal static string Schacht_Beschreibung {
            get {
                return ResourceManager.GetString("Schacht_Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_Bezeichnung ähnelt.
        /// </summary>
        internal static string Schacht_Bezeichnung {
            get {
                return ResourceManager.GetString("Schacht_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_GanglinieAblauf ähnelt.
        /// </summary>
        internal static string Schacht_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Schacht_GanglinieAblauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_GanglinieZulauf ähnelt.
        /// </summary>
        internal static string Schacht_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Schacht_GanglinieZulauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_GKKHoch ähnelt.
        /// </summary>
        internal static string Schacht_GKKHoch {
            get {
                return ResourceManager.GetString("Schacht_GKKHoch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_GKKRechts ähnelt.
        /// </summary>
        internal static string Schacht_GKKRechts {
            get {
                return ResourceManager.GetString("Schacht_GKKRechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_Hilf1 ähnelt.
        /// </summary>
        internal static string Schacht_Hilf1 {
            get {
                return ResourceManager.GetString("Schacht_Hilf1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_Hilf2 ähnelt.
        /// </summary>
        internal static string Schacht_Hilf2 {
            get {
                return ResourceManager.GetString("Schacht_Hilf2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_id ähnelt.
        /// </summary>
        internal static string Schacht_id {
            get {
                return ResourceManager.GetString("Schacht_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_IDGebiet ähnelt.
        /// </summary>
        internal static string Schacht_IDGebiet {
            get {
                return ResourceManager.GetString("Schacht_IDGebiet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_IDZiel ähnelt.
        /// </summary>
        internal static string Schacht_IDZiel {
            get {
                return ResourceManager.GetString("Schacht_IDZiel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_mNN ähnelt.
        /// </summary>
        internal static string Schacht_mNN {
            get {
                return ResourceManager.GetString("Schacht_mNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht_SohlhoeheTiefpunkt ähnelt.
        /// </summary>
        internal static string Schacht_SohlhoeheTiefpunkt {
            get {
                return ResourceManager.GetString("Schacht_SohlhoeheTiefpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schaltstufen ähnelt.
        /// </summary>
        internal static string Schaltstufen {
            get {
                return ResourceManager.GetString("Schaltstufen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzwasser ähnelt.
        /// </summary>
        internal static string Schmutzwasser {
            get {
                return ResourceManager.GetString("Schmutzwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzwasserabfluss ähnelt.
        /// </summary>
        internal static string Schmutzwasserabfluss {
            get {
                return ResourceManager.GetString("Schmutzwasserabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzwasserfrachten ähnelt.
        /// </summary>
        internal static string Schmutzwasserfrachten {
            get {
                return ResourceManager.GetString("Schmutzwasserfrachten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SchmutzwasserMitFW ähnelt.
        /// </summary>
        internal static string SchmutzwasserMitFW {
            get {
                return ResourceManager.GetString("SchmutzwasserMitFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schraegklaerer ähnelt.
        /// </summary>
        internal static string Schraegklaerer {
            get {
                return ResourceManager.GetString("Schraegklaerer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwerpunktlaufzeit ähnelt.
        /// </summary>
        internal static string Schwerpunktlaufzeit {
            get {
                return ResourceManager.GetString("Schwerpunktlaufzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_BemessungsgroesseKlaeranlage ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_BemessungsgroesseKlaeranlage {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_BemessungsgroesseKlaeranlage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_DeltaT ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_DeltaT {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_DeltaT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_Ganglinienausgabe ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_Ganglinienausgabe {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_Ganglinienausgabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_Ganglinienbeginn ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_Ganglinienbeginn {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_Ganglinienbeginn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_Ganglinienende ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_Ganglinienende {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_Ganglinienende", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_id ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_id {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_IDRegen ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_IDRegen {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_IDRegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_MindestDNBeiRueckstau ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_MindestDNBeiRueckstau {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_MindestDNBeiRueckstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_ProzentEinstauwasserstand ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_ProzentEinstauwasserstand {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_ProzentEinstauwasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_Regenintensitaet ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_Regenintensitaet {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_Regenintensitaet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_Retentionsberechnung ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_Retentionsberechnung {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_Retentionsberechnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_Simulationsbeginn ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_Simulationsbeginn {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_Simulationsbeginn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_Simulationsende ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_Simulationsende {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_Simulationsende", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_StatRueckstauInHaltung ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_StatRueckstauInHaltung {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_StatRueckstauInHaltung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_StatVolumenVerringerungQt24 ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_StatVolumenVerringerungQt24 {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_StatVolumenVerringerungQt24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_TypDeltaT ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_TypDeltaT {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_TypDeltaT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_TypUeberregnung ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_TypUeberregnung {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_TypUeberregnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgrunddaten_VerdunstungBeiEreignis ähnelt.
        /// </summary>
        internal static string Simulationsgrunddaten_VerdunstungBeiEreignis {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten_VerdunstungBeiEreignis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante ähnelt.
        /// </summary>
        internal static string Speicherkonstante {
            get {
                return ResourceManager.GetString("Speicherkonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgroessen_Beschreibung ähnelt.
        /// </summary>
        internal static string Stoffgroessen_Beschreibung {
            get {
                return ResourceManager.GetString("Stoffgroessen_Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgroessen_Bezeichnung ähnelt.
        /// </summary>
        internal static string Stoffgroessen_Bezeichnung {
            get {
                return ResourceManager.GetString("Stoffgroessen_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgroessen_id ähnelt.
        /// </summary>
        internal static string Stoffgroessen_id {
            get {
                return ResourceManager.GetString("Stoffgroessen_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tagesganglinie ähnelt.
        /// </summary>
        internal static string Tagesganglinie {
            get {
                return ResourceManager.GetString("Tagesganglinie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die teilbefestigt ähnelt.
        /// </summary>
        internal static string teilbefestigt {
            get {
                return ResourceManager.GetString("teilbefestigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Translation ähnelt.
        /// </summary>
        internal static string Translation {
            get {
                return ResourceManager.GetString("Translation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_AnzahlSpeicherN ähnelt.
        /// </summary>
        internal static string Transport_AnzahlSpeicherN {
            get {
                return ResourceManager.GetString("Transport_AnzahlSpeicherN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_BerechnungSpeicherkonstante ähnelt.
        /// </summary>
        internal static string Transport_BerechnungSpeicherkonstante {
            get {
                return ResourceManager.GetString("Transport_BerechnungSpeicherkonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Beschreibung ähnelt.
        /// </summary>
        internal static string Transport_Beschreibung {
            get {
                return ResourceManager.GetString("Transport_Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Betriebsrauheit ähnelt.
        /// </summary>
        internal static string Transport_Betriebsrauheit {
            get {
                return ResourceManager.GetString("Transport_Betriebsrauheit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Bezeichnung ähnelt.
        /// </summary>
        internal static string Transport_Bezeichnung {
            get {
                return ResourceManager.GetString("Transport_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Breite ähnelt.
        /// </summary>
        internal static string Transport_Breite {
            get {
                return ResourceManager.GetString("Transport_Breite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Flaeche ähnelt.
        /// </summary>
        internal static string Transport_Flaeche {
            get {
                return ResourceManager.GetString("Transport_Flaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Fliesszeit ähnelt.
        /// </summary>
        internal static string Transport_Fliesszeit {
            get {
                return ResourceManager.GetString("Transport_Fliesszeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_FliesszeitbeiVollfuellungBerech ähnelt.
        /// </summary>
        internal static string Transport_FliesszeitbeiVollfuellungBerech {
            get {
                return ResourceManager.GetString("Transport_FliesszeitbeiVollfuellungBerech", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_FliesszeitBerechnen ähnelt.
        /// </summary>
        internal static string Transport_FliesszeitBerechnen {
            get {
                return ResourceManager.GetString("Transport_FliesszeitBerechnen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_GanglinieAblauf ähnelt.
        /// </summary>
        internal static string Transport_GanglinieAblauf {
            get {
                return ResourceManager.GetString("Transport_GanglinieAblauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_GanglinieZulauf ähnelt.
        /// </summary>
        internal static string Transport_GanglinieZulauf {
            get {
                return ResourceManager.GetString("Transport_GanglinieZulauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_GKKHoch1 ähnelt.
        /// </summary>
        internal static string Transport_GKKHoch1 {
            get {
                return ResourceManager.GetString("Transport_GKKHoch1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_GKKHoch2 ähnelt.
        /// </summary>
        internal static string Transport_GKKHoch2 {
            get {
                return ResourceManager.GetString("Transport_GKKHoch2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_GKKRechts1 ähnelt.
        /// </summary>
        internal static string Transport_GKKRechts1 {
            get {
                return ResourceManager.GetString("Transport_GKKRechts1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_GKKRechts2 ähnelt.
        /// </summary>
        internal static string Transport_GKKRechts2 {
            get {
                return ResourceManager.GetString("Transport_GKKRechts2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Hilf1 ähnelt.
        /// </summary>
        internal static string Transport_Hilf1 {
            get {
                return ResourceManager.GetString("Transport_Hilf1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Hilf2 ähnelt.
        /// </summary>
        internal static string Transport_Hilf2 {
            get {
                return ResourceManager.GetString("Transport_Hilf2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Hilf3 ähnelt.
        /// </summary>
        internal static string Transport_Hilf3 {
            get {
                return ResourceManager.GetString("Transport_Hilf3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Hilf4 ähnelt.
        /// </summary>
        internal static string Transport_Hilf4 {
            get {
                return ResourceManager.GetString("Transport_Hilf4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_HydraulischerDurchmesser ähnelt.
        /// </summary>
        internal static string Transport_HydraulischerDurchmesser {
            get {
                return ResourceManager.GetString("Transport_HydraulischerDurchmesser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_id ähnelt.
        /// </summary>
        internal static string Transport_id {
            get {
                return ResourceManager.GetString("Transport_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_IDZiel ähnelt.
        /// </summary>
        internal static string Transport_IDZiel {
            get {
                return ResourceManager.GetString("Transport_IDZiel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Laenge ähnelt.
        /// </summary>
        internal static string Transport_Laenge {
            get {
                return ResourceManager.GetString("Transport_Laenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_mNN1 ähnelt.
        /// </summary>
        internal static string Transport_mNN1 {
            get {
                return ResourceManager.GetString("Transport_mNN1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_mNN2 ähnelt.
        /// </summary>
        internal static string Transport_mNN2 {
            get {
                return ResourceManager.GetString("Transport_mNN2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Profilbreite ähnelt.
        /// </summary>
        internal static string Transport_Profilbreite {
            get {
                return ResourceManager.GetString("Transport_Profilbreite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Profilhoehe ähnelt.
        /// </summary>
        internal static string Transport_Profilhoehe {
            get {
                return ResourceManager.GetString("Transport_Profilhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Profiltyp ähnelt.
        /// </summary>
        internal static string Transport_Profiltyp {
            get {
                return ResourceManager.GetString("Transport_Profiltyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Qmax ähnelt.
        /// </summary>
        internal static string Transport_Qmax {
            get {
                return ResourceManager.GetString("Transport_Qmax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_QmaxQVoll ähnelt.
        /// </summary>
        internal static string Transport_QmaxQVoll {
            get {
                return ResourceManager.GetString("Transport_QmaxQVoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_QVoll ähnelt.
        /// </summary>
        internal static string Transport_QVoll {
            get {
                return ResourceManager.GetString("Transport_QVoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Rueckstaugefaehrdet ähnelt.
        /// </summary>
        internal static string Transport_Rueckstaugefaehrdet {
            get {
                return ResourceManager.GetString("Transport_Rueckstaugefaehrdet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Sohlgefaelle ähnelt.
        /// </summary>
        internal static string Transport_Sohlgefaelle {
            get {
                return ResourceManager.GetString("Transport_Sohlgefaelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_SohlgefaelleBerechnen ähnelt.
        /// </summary>
        internal static string Transport_SohlgefaelleBerechnen {
            get {
                return ResourceManager.GetString("Transport_SohlgefaelleBerechnen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_SohlhoeheAnfang ähnelt.
        /// </summary>
        internal static string Transport_SohlhoeheAnfang {
            get {
                return ResourceManager.GetString("Transport_SohlhoeheAnfang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_SohlhoeheEnde ähnelt.
        /// </summary>
        internal static string Transport_SohlhoeheEnde {
            get {
                return ResourceManager.GetString("Transport_SohlhoeheEnde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_Speicherkonstante ähnelt.
        /// </summary>
        internal static string Transport_Speicherkonstante {
            get {
                return ResourceManager.GetString("Transport_Speicherkonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_transportmodus ähnelt.
        /// </summary>
        internal static string Transport_transportmodus {
            get {
                return ResourceManager.GetString("Transport_transportmodus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_transporttyp ähnelt.
        /// </summary>
        internal static string Transport_transporttyp {
            get {
                return ResourceManager.GetString("Transport_transporttyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_TypLaenge ähnelt.
        /// </summary>
        internal static string Transport_TypLaenge {
            get {
                return ResourceManager.GetString("Transport_TypLaenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_TypQmax ähnelt.
        /// </summary>
        internal static string Transport_TypQmax {
            get {
                return ResourceManager.GetString("Transport_TypQmax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transport_TypTranslation ähnelt.
        /// </summary>
        internal static string Transport_TypTranslation {
            get {
                return ResourceManager.GetString("Transport_TypTranslation", resourceCulture);
            }
        }
    }
}

namespace Evdania.Kosim.Data.Process {
    internal partial class ResxStrings {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehlhöhe Ende ähnelt.
        /// </summary>
        internal static string SchachtBilanz_VolFehler {
            get {
                return ResourceManager.GetString("SchachtBilanz_VolFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQab ähnelt.
        /// </summary>
        internal static string SchachtBilanz_VQab {
            get {
                return ResourceManager.GetString("SchachtBilanz_VQab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQzu ähnelt.
        /// </summary>
        internal static string SchachtBilanz_VQzu {
            get {
                return ResourceManager.GetString("SchachtBilanz_VQzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string SchachtJahr_Bezeichnung {
            get {
                return ResourceManager.GetString("SchachtJahr_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crab ähnelt.
        /// </summary>
        internal static string SchachtJahr_Crab {
            get {
                return ResourceManager.GetString("SchachtJahr_Crab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crzu ähnelt.
        /// </summary>
        internal static string SchachtJahr_Crzu {
            get {
                return ResourceManager.GetString("SchachtJahr_Crzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die d_id ähnelt.
        /// </summary>
        internal static string SchachtJahr_ID {
            get {
                return ResourceManager.GetString("SchachtJahr_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Rechenlauf ähnelt.
        /// </summary>
        internal static string SchachtJahr_IDRechenlauf {
            get {
                return ResourceManager.GetString("SchachtJahr_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Schachtstoff ähnelt.
        /// </summary>
        internal static string SchachtJahr_IDStoffgroesse {
            get {
                return ResourceManager.GetString("SchachtJahr_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahr ähnelt.
        /// </summary>
        internal static string SchachtJahr_Jahr {
            get {
                return ResourceManager.GetString("SchachtJahr_Jahr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffabsolutFließ ähnelt.
        /// </summary>
        internal static string SchachtJahr_SFab {
            get {
                return ResourceManager.GetString("SchachtJahr_SFab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stofffehler% ähnelt.
        /// </summary>
        internal static string SchachtJahr_SFFehler {
            get {
                return ResourceManager.GetString("SchachtJahr_SFFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffzufInBehälter ähnelt.
        /// </summary>
        internal static string SchachtJahr_SFzu {
            get {
                return ResourceManager.GetString("SchachtJahr_SFzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string SchachtJahr_Simulationstyp {
            get {
                return ResourceManager.GetString("SchachtJahr_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string SchachtJahr_Stoffgroesse {
            get {
                return ResourceManager.GetString("SchachtJahr_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string SchachtJahr_Typ {
            get {
                return ResourceManager.GetString("SchachtJahr_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehlhöhe Ende ähnelt.
        /// </summary>
        internal static string SchachtJahr_VolFehler {
            get {
                return ResourceManager.GetString("SchachtJahr_VolFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQab ähnelt.
        /// </summary>
        internal static string SchachtJahr_VQab {
            get {
                return ResourceManager.GetString("SchachtJahr_VQab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQzu ähnelt.
        /// </summary>
        internal static string SchachtJahr_VQzu {
            get {
                return ResourceManager.GetString("SchachtJahr_VQzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string SchachtLFZ_Bezeichnung {
            get {
                return ResourceManager.GetString("SchachtLFZ_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crab ähnelt.
        /// </summary>
        internal static string SchachtLFZ_Crab {
            get {
                return ResourceManager.GetString("SchachtLFZ_Crab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crzu ähnelt.
        /// </summary>
        internal static string SchachtLFZ_Crzu {
            get {
                return ResourceManager.GetString("SchachtLFZ_Crzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die d_id ähnelt.
        /// </summary>
        internal static string SchachtLFZ_ID {
            get {
                return ResourceManager.GetString("SchachtLFZ_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Rechenlauf ähnelt.
        /// </summary>
        internal static string SchachtLFZ_IDRechenlauf {
            get {
                return ResourceManager.GetString("SchachtLFZ_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Schachtstoff ähnelt.
        /// </summary>
        internal static string SchachtLFZ_IDStoffgroesse {
            get {
                return ResourceManager.GetString("SchachtLFZ_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffabsolutFließ ähnelt.
        /// </summary>
        internal static string SchachtLFZ_SFab {
            get {
                return ResourceManager.GetString("SchachtLFZ_SFab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stofffehler% ähnelt.
        /// </summary>
        internal static string SchachtLFZ_SFFehler {
            get {
                return ResourceManager.GetString("SchachtLFZ_SFFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffzufInBehälter ähnelt.
        /// </summary>
        internal static string SchachtLFZ_SFzu {
            get {
                return ResourceManager.GetString("SchachtLFZ_SFzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string SchachtLFZ_Simulationstyp {
            get {
                return ResourceManager.GetString("SchachtLFZ_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string SchachtLFZ_Stoffgroesse {
            get {
                return ResourceManager.GetString("SchachtLFZ_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string SchachtLFZ_Typ {
            get {
                return ResourceManager.GetString("SchachtLFZ_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehlhöhe Ende ähnelt.
        /// </summary>
        internal static string SchachtLFZ_VolFehler {
            get {
                return ResourceManager.GetString("SchachtLFZ_VolFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQab ähnelt.
        /// </summary>
        internal static string SchachtLFZ_VQab {
            get {
                return ResourceManager.GetString("SchachtLFZ_VQab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQzu ähnelt.
        /// </summary>
        internal static string SchachtLFZ_VQzu {
            get {
                return ResourceManager.GetString("SchachtLFZ_VQzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string SchachtMJW_Bezeichnung {
            get {
                return ResourceManager.GetString("SchachtMJW_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crab ähnelt.
        /// </summary>
        internal static string SchachtMJW_Crab {
            get {
                return ResourceManager.GetString("SchachtMJW_Crab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crzu ähnelt.
        /// </summary>
        internal static string SchachtMJW_Crzu {
            get {
                return ResourceManager.GetString("SchachtMJW_Crzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die d_id ähnelt.
        /// </summary>
        internal static string SchachtMJW_ID {
            get {
                return ResourceManager.GetString("SchachtMJW_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Rechenlauf ähnelt.
        /// </summary>
        internal static string SchachtMJW_IDRechenlauf {
            get {
                return ResourceManager.GetString("SchachtMJW_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Schachtstoff ähnelt.
        /// </summary>
        internal static string SchachtMJW_IDStoffgroesse {
            get {
                return ResourceManager.GetString("SchachtMJW_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffabsolutFließ ähnelt.
        /// </summary>
        internal static string SchachtMJW_SFab {
            get {
                return ResourceManager.GetString("SchachtMJW_SFab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stofffehler% ähnelt.
        /// </summary>
        internal static string SchachtMJW_SFFehler {
            get {
                return ResourceManager.GetString("SchachtMJW_SFFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffzufInBehälter ähnelt.
        /// </summary>
        internal static string SchachtMJW_SFzu {
            get {
                return ResourceManager.GetString("SchachtMJW_SFzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string SchachtMJW_Simulationstyp {
            get {
                return ResourceManager.GetString("SchachtMJW_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string SchachtMJW_Stoffgroesse {
            get {
                return ResourceManager.GetString("SchachtMJW_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string SchachtMJW_Typ {
            get {
                return ResourceManager.GetString("SchachtMJW_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehlhöhe Ende ähnelt.
        /// </summary>
        internal static string SchachtMJW_VolFehler {
            get {
                return ResourceManager.GetString("SchachtMJW_VolFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQab ähnelt.
        /// </summary>
        internal static string SchachtMJW_VQab {
            get {
                return ResourceManager.GetString("SchachtMJW_VQab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQzu ähnelt.
        /// </summary>
        internal static string SchachtMJW_VQzu {
            get {
                return ResourceManager.GetString("SchachtMJW_VQzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schreibfehler ähnelt.
        /// </summary>
        internal static string Schreibfehler {
            get {
                return ResourceManager.GetString("Schreibfehler", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die SFue ähnelt.
        /// </summary>
        internal static string SFue {
            get {
                return ResourceManager.GetString("SFue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestand ähnelt.
        /// </summary>
        internal static string SG_Bestand {
            get {
                return ResourceManager.GetString("SG_Bestand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string SG_Bezeichnung {
            get {
                return ResourceManager.GetString("SG_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die d_id ähnelt.
        /// </summary>
        internal static string SG_ID {
            get {
                return ResourceManager.GetString("SG_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string SG_Simulationstyp {
            get {
                return ResourceManager.GetString("SG_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string SG_Typ {
            get {
                return ResourceManager.GetString("SG_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationen je Zyklus ähnelt.
        /// </summary>
        internal static string SimulationenJeZyklen {
            get {
                return ResourceManager.GetString("SimulationenJeZyklen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante_direkt ähnelt.
        /// </summary>
        internal static string SpeicherkonstanteDirekt {
            get {
                return ResourceManager.GetString("SpeicherkonstanteDirekt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stand ähnelt.
        /// </summary>
        internal static string Stand {
            get {
                return ResourceManager.GetString("Stand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Startwert ähnelt.
        /// </summary>
        internal static string Startwert {
            get {
                return ResourceManager.GetString("Startwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Statistische Auswertung ähnelt.
        /// </summary>
        internal static string StatistischeAuswertung {
            get {
                return ResourceManager.GetString("StatistischeAuswertung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mehrjahreswasserbilanz ähnelt.
        /// </summary>
        internal static string StatistischeAuswertungMWB {
            get {
                return ResourceManager.GetString("StatistischeAuswertungMWB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenereignisbilanz ähnelt.
        /// </summary>
        internal static string StatistischeAuswertungRWB {
            get {
                return ResourceManager.GetString("StatistischeAuswertungRWB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OL ähnelt.
        /// </summary>
        internal static string STAURAUMKANAL_OBENLIEGENDEENTLASTUNG {
            get {
                return ResourceManager.GetString("STAURAUMKANAL_OBENLIEGENDEENTLASTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UL ähnelt.
        /// </summary>
        internal static string STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG {
            get {
                return ResourceManager.GetString("STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string Stoffgroesse {
            get {
                return ResourceManager.GetString("Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SK-Abtrag ähnelt.
        /// </summary>
        internal static string StoffRW_AbtragK2 {
            get {
                return ResourceManager.GetString("StoffRW_AbtragK2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SK-Akku ähnelt.
        /// </summary>
        internal static string StoffRW_AkkuK1 {
            get {
                return ResourceManager.GetString("StoffRW_AkkuK1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestand ähnelt.
        /// </summary>
        internal static string StoffRW_Bestand {
            get {
                return ResourceManager.GetString("StoffRW_Bestand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cr ähnelt.
        /// </summary>
        internal static string StoffRW_CrConst {
            get {
                return ResourceManager.GetString("StoffRW_CrConst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die d_id ähnelt.
        /// </summary>
        internal static string StoffRW_ID {
            get {
                return ResourceManager.GetString("StoffRW_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Rechenlauf ähnelt.
        /// </summary>
        internal static string StoffRW_IDRechenlauf {
            get {
                return ResourceManager.GetString("StoffRW_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die d_id_RWObjekt ähnelt.
        /// </summary>
        internal static string StoffRW_IDRWObjekt {
            get {
                return ResourceManager.GetString("StoffRW_IDRWObjekt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Schachtstoff ähnelt.
        /// </summary>
        internal static string StoffRW_IDStoffgroesse {
            get {
                return ResourceManager.GetString("StoffRW_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_StoffRW ähnelt.
        /// </summary>
        internal static string StoffRW_IDStoffRW {
            get {
                return ResourceManager.GetString("StoffRW_IDStoffRW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modus ähnelt.
        /// </summary>
        internal static string StoffRW_Modus {
            get {
                return ResourceManager.GetString("StoffRW_Modus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pab_Ein ähnelt.
        /// </summary>
        internal static string StoffRW_PabEin {
            get {
                return ResourceManager.GetString("StoffRW_PabEin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pmax_Ein ähnelt.
        /// </summary>
        internal static string StoffRW_PmaxEin {
            get {
                return ResourceManager.GetString("StoffRW_PmaxEin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pvt0 ähnelt.
        /// </summary>
        internal static string StoffRW_PvtNull {
            get {
                return ResourceManager.GetString("StoffRW_PvtNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string StoffRW_Simulationstyp {
            get {
                return ResourceManager.GetString("StoffRW_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string StoffRW_Stoffgroesse {
            get {
                return ResourceManager.GetString("StoffRW_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string StoffRW_Typ {
            get {
                return ResourceManager.GetString("StoffRW_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die - ähnelt.
        /// </summary>
        internal static string strich {
            get {
                return ResourceManager.GetString("strich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SW ähnelt.
        /// </summary>
        internal static string SW {
            get {
                return ResourceManager.GetString("SW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N-FW ähnelt.
        /// </summary>
        internal static string SW_NFW {
            get {
                return ResourceManager.GetString("SW_NFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemoptimierung ähnelt.
        /// </summary>
        internal static string SystemoptimierungEingabewerte {
            get {
                return ResourceManager.GetString("SystemoptimierungEingabewerte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemoptimierung ähnelt.
        /// </summary>
        internal static string SystemoptimierungErgebniswerte {
            get {
                return ResourceManager.GetString("SystemoptimierungErgebniswerte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemoptimierung ähnelt.
        /// </summary>
        internal static string SystemoptimierungZusammenfassung {
            get {
                return ResourceManager.GetString("SystemoptimierungZusammenfassung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T ähnelt.
        /// </summary>
        internal static string T {
            get {
                return ResourceManager.GetString("T", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variablen ähnelt.
        /// </summary>
        internal static string Teil1Variablen {
            get {
                return ResourceManager.GetString("Teil1Variablen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Indizes ähnelt.
        /// </summary>
        internal static string Teil2Indizies {
            get {
                return ResourceManager.GetString("Teil2Indizies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Teilbefestigte Flächen ähnelt.
        /// </summary>
        internal static string TeilbefestigteFlaechen {
            get {
                return ResourceManager.GetString("TeilbefestigteFlaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TeilbefestigteFlächen ähnelt.
        /// </summary>
        internal static string TeilbefestigteFlaechen_PDF {
            get {
                return ResourceManager.GetString("TeilbefestigteFlaechen_PDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tein ähnelt.
        /// </summary>
        internal static string Tein {
            get {
                return ResourceManager.GetString("Tein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tel ähnelt.
        /// </summary>
        internal static string Tel {
            get {
                return ResourceManager.GetString("Tel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tenelsen ähnelt.
        /// </summary>
        internal static string Tenelsen {
            get {
                return ResourceManager.GetString("Tenelsen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TERF extrapoliert ähnelt.
        /// </summary>
        internal static string TerfExtrapoliert {
            get {
                return ResourceManager.GetString("TerfExtrapoliert", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl Speicher ähnelt.
        /// </summary>
        internal static string Transport_AnzahlSpeicherN {
            get {
                return ResourceManager.GetString("Transport_AnzahlSpeicherN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        internal static string Transport_Beschreibung {
            get {
                return ResourceManager.GetString("Transport_Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestand ähnelt.
        /// </summary>
        internal static string Transport_Bestand {
            get {
                return ResourceManager.GetString("Transport_Bestand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betriebsrauheit ähnelt.
        /// </summary>
        internal static string Transport_Betriebsrauheit {
            get {
                return ResourceManager.GetString("Transport_Betriebsrauheit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string Transport_Bezeichnung {
            get {
                return ResourceManager.GetString("Transport_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bilanz ähnelt.
        /// </summary>
        internal static string Transport_Bilanz {
            get {
                return ResourceManager.GetString("Transport_Bilanz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche ähnelt.
        /// </summary>
        internal static string Transport_Flaeche {
            get {
                return ResourceManager.GetString("Transport_Flaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fliesszeit ähnelt.
        /// </summary>
        internal static string Transport_Fliesszeit {
            get {
                return ResourceManager.GetString("Transport_Fliesszeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fliesszeit (Gesamt) ähnelt.
        /// </summary>
        internal static string Transport_FliesszeitGesamt {
            get {
                return ResourceManager.GetString("Transport_FliesszeitGesamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GKK[Hoch] ähnelt.
        /// </summary>
        internal static string Transport_GKKHoch {
            get {
                return ResourceManager.GetString("Transport_GKKHoch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GKK_Hoch_2 ähnelt.
        /// </summary>
        internal static string Transport_GKKHoch2 {
            get {
                return ResourceManager.GetString("Transport_GKKHoch2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  GKK[Rechts] ähnelt.
        /// </summary>
        internal static string Transport_GKKRechts {
            get {
                return ResourceManager.GetString("Transport_GKKRechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GKK_Rechts_2 ähnelt.
        /// </summary>
        internal static string Transport_GKKRechts2 {
            get {
                return ResourceManager.GetString("Transport_GKKRechts2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die hydr. Durchmesser ähnelt.
        /// </summary>
        internal static string Transport_HydraulischerDurchmesser {
            get {
                return ResourceManager.GetString("Transport_HydraulischerDurchmesser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die d_id ähnelt.
        /// </summary>
        internal static string Transport_ID {
            get {
                return ResourceManager.GetString("Transport_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Rechenlauf ähnelt.
        /// </summary>
        internal static string Transport_IDRechenlauf {
            get {
                return ResourceManager.GetString("Transport_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die d_id_State ähnelt.
        /// </summary>
        internal static string Transport_IDZiel {
            get {
                return ResourceManager.GetString("Transport_IDZiel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahr ähnelt.
        /// </summary>
        internal static string Transport_Jahr {
            get {
                return ResourceManager.GetString("Transport_Jahr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Haltung ähnelt.
        /// </summary>
        internal static string Transport_Laenge {
            get {
                return ResourceManager.GetString("Transport_Laenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LFZ ähnelt.
        /// </summary>
        internal static string Transport_LFZ {
            get {
                return ResourceManager.GetString("Transport_LFZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxStau ähnelt.
        /// </summary>
        internal static string Transport_MaxEinstauvolumenBeiRueckstau {
            get {
                return ResourceManager.GetString("Transport_MaxEinstauvolumenBeiRueckstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MJW ähnelt.
        /// </summary>
        internal static string Transport_MJW {
            get {
                return ResourceManager.GetString("Transport_MJW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mNN ähnelt.
        /// </summary>
        internal static string Transport_mNN {
            get {
                return ResourceManager.GetString("Transport_mNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mNN_2 ähnelt.
        /// </summary>
        internal static string Transport_mNN2 {
            get {
                return ResourceManager.GetString("Transport_mNN2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kanalstrang ähnelt.
        /// </summary>
        internal static string Transport_PDF {
            get {
                return ResourceManager.GetString("Transport_PDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilbreite ähnelt.
        /// </summary>
        internal static string Transport_Profilbreite {
            get {
                return ResourceManager.GetString("Transport_Profilbreite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilhöhe ähnelt.
        /// </summary>
        internal static string Transport_Profilhoehe {
            get {
                return ResourceManager.GetString("Transport_Profilhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profiltyp ähnelt.
        /// </summary>
        internal static string Transport_Profiltyp {
            get {
                return ResourceManager.GetString("Transport_Profiltyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profiltyp ähnelt.
        /// </summary>
        internal static string Transport_ProfiltypAsString {
            get {
                return ResourceManager.GetString("Transport_ProfiltypAsString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qmax ähnelt.
        /// </summary>
        internal static string Transport_Qmax {
            get {
                return ResourceManager.GetString("Transport_Qmax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qmax/QVoll ähnelt.
        /// </summary>
        internal static string Transport_QmaxQVoll {
            get {
                return ResourceManager.GetString("Transport_QmaxQVoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QVoll ähnelt.
        /// </summary>
        internal static string Transport_Qvoll {
            get {
                return ResourceManager.GetString("Transport_Qvoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückstaugefährdet ähnelt.
        /// </summary>
        internal static string Transport_Rueckstaugefaehrdet {
            get {
                return ResourceManager.GetString("Transport_Rueckstaugefaehrdet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string Transport_Simulationstyp {
            get {
                return ResourceManager.GetString("Transport_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die I ähnelt.
        /// </summary>
        internal static string Transport_Sohlgefaelle {
            get {
                return ResourceManager.GetString("Transport_Sohlgefaelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SohlhoeheAnfang ähnelt.
        /// </summary>
        internal static string Transport_SohlhoeheAnfang {
            get {
                return ResourceManager.GetString("Transport_SohlhoeheAnfang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlhoehe_Ende ähnelt.
        /// </summary>
        internal static string Transport_SohlhoeheEnde {
            get {
                return ResourceManager.GetString("Transport_SohlhoeheEnde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante ähnelt.
        /// </summary>
        internal static string Transport_Speicherkonstante {
            get {
                return ResourceManager.GetString("Transport_Speicherkonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transportmodus ähnelt.
        /// </summary>
        internal static string Transport_Transportmodus {
            get {
                return ResourceManager.GetString("Transport_Transportmodus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transportmodus ähnelt.
        /// </summary>
        internal static string Transport_TransportmodusAsString {
            get {
                return ResourceManager.GetString("Transport_TransportmodusAsString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transporttyp ähnelt.
        /// </summary>
        internal static string Transport_Transporttyp {
            get {
                return ResourceManager.GetString("Transport_Transporttyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transporttyp ähnelt.
        /// </summary>
        internal static string Transport_TransporttypAsString {
            get {
                return ResourceManager.GetString("Transport_TransporttypAsString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string Transport_Typ {
            get {
                return ResourceManager.GetString("Transport_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Berechnung_Speicherkonstante ähnelt.
        /// </summary>
        internal static string Transport_TypBerechnungSpeicherkonstante {
            get {
                return ResourceManager.GetString("Transport_TypBerechnungSpeicherkonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Berechnung_Speicherkonstante ähnelt.
        /// </summary>
        internal static string Transport_TypBerechnungSpeicherkonstanteAsString {
            get {
                return ResourceManager.GetString("Transport_TypBerechnungSpeicherkonstanteAsString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Berechnung_Länge ähnelt.
        /// </summary>
        internal static string Transport_TypLaenge {
            get {
                return ResourceManager.GetString("Transport_TypLaenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Berechnung_Länge ähnelt.
        /// </summary>
        internal static string Transport_TypLaengeAsString {
            get {
                return ResourceManager.GetString("Transport_TypLaengeAsString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Berechnung_Qmax ähnelt.
        /// </summary>
        internal static string Transport_TypQmax {
            get {
                return ResourceManager.GetString("Transport_TypQmax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Berechnung_Qmax ähnelt.
        /// </summary>
        internal static string Transport_TypQmaxAsString {
            get {
                return ResourceManager.GetString("Transport_TypQmaxAsString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ziel ähnelt.
        /// </summary>
        internal static string Transport_Ziel {
            get {
                return ResourceManager.GetString("Transport_Ziel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AnzahlSpeicherN ähnelt.
        /// </summary>
        internal static string TransportBilanz_AnzahlSpeicherN {
            get {
                return ResourceManager.GetString("TransportBilanz_AnzahlSpeicherN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betriebsrauheit ähnelt.
        /// </summary>
        internal static string TransportBilanz_Betriebsrauheit {
            get {
                return ResourceManager.GetString("TransportBilanz_Betriebsrauheit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crab ähnelt.
        /// </summary>
        internal static string TransportBilanz_Crab {
            get {
                return ResourceManager.GetString("TransportBilanz_Crab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crzu ähnelt.
        /// </summary>
        internal static string TransportBilanz_Crzu {
            get {
                return ResourceManager.GetString("TransportBilanz_Crzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche ähnelt.
        /// </summary>
        internal static string TransportBilanz_Flaeche {
            get {
                return ResourceManager.GetString("TransportBilanz_Flaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fliesszeit ähnelt.
        /// </summary>
        internal static string TransportBilanz_Fliesszeit {
            get {
                return ResourceManager.GetString("TransportBilanz_Fliesszeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fliesszeit (Gesamt) ähnelt.
        /// </summary>
        internal static string TransportBilanz_FliesszeitGesamt {
            get {
                return ResourceManager.GetString("TransportBilanz_FliesszeitGesamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hydr. Durchmesser ähnelt.
        /// </summary>
        internal static string TransportBilanz_HydraulischerDurchmesser {
            get {
                return ResourceManager.GetString("TransportBilanz_HydraulischerDurchmesser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Rechenlauf ähnelt.
        /// </summary>
        internal static string TransportBilanz_IDRechenlauf {
            get {
                return ResourceManager.GetString("TransportBilanz_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Stoffgroesse ähnelt.
        /// </summary>
        internal static string TransportBilanz_IDStoffgroesse {
            get {
                return ResourceManager.GetString("TransportBilanz_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Länge ähnelt.
        /// </summary>
        internal static string TransportBilanz_Laenge {
            get {
                return ResourceManager.GetString("TransportBilanz_Laenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxStau ähnelt.
        /// </summary>
        internal static string TransportBilanz_MaxEinstauvolumenBeiRueckstau {
            get {
                return ResourceManager.GetString("TransportBilanz_MaxEinstauvolumenBeiRueckstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilbreite ähnelt.
        /// </summary>
        internal static string TransportBilanz_Profilbreite {
            get {
                return ResourceManager.GetString("TransportBilanz_Profilbreite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilhöhe ähnelt.
        /// </summary>
        internal static string TransportBilanz_Profilhoehe {
            get {
                return ResourceManager.GetString("TransportBilanz_Profilhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profiltyp ähnelt.
        /// </summary>
        internal static string TransportBilanz_Profiltyp {
            get {
                return ResourceManager.GetString("TransportBilanz_Profiltyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Prozesstyp ähnelt.
        /// </summary>
        internal static string TransportBilanz_Prozesstyp {
            get {
                return ResourceManager.GetString("TransportBilanz_Prozesstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qmax ähnelt.
        /// </summary>
        internal static string TransportBilanz_Qmax {
            get {
                return ResourceManager.GetString("TransportBilanz_Qmax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qmax/QVoll ähnelt.
        /// </summary>
        internal static string TransportBilanz_QmaxQVoll {
            get {
                return ResourceManager.GetString("TransportBilanz_QmaxQVoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QVoll ähnelt.
        /// </summary>
        internal static string TransportBilanz_Qvoll {
            get {
                return ResourceManager.GetString("TransportBilanz_Qvoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffabfluss ähnelt.
        /// </summary>
        internal static string TransportBilanz_SFab {
            get {
                return ResourceManager.GetString("TransportBilanz_SFab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffFehler ähnelt.
        /// </summary>
        internal static string TransportBilanz_SFFehlerProzent {
            get {
                return ResourceManager.GetString("TransportBilanz_SFFehlerProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffzufInBehälter ähnelt.
        /// </summary>
        internal static string TransportBilanz_SFzu {
            get {
                return ResourceManager.GetString("TransportBilanz_SFzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string TransportBilanz_Simulationstyp {
            get {
                return ResourceManager.GetString("TransportBilanz_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlefälle ähnelt.
        /// </summary>
        internal static string TransportBilanz_Sohlgefaelle {
            get {
                return ResourceManager.GetString("TransportBilanz_Sohlgefaelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlhoehe Anfang ähnelt.
        /// </summary>
        internal static string TransportBilanz_SohlhoeheAnfang {
            get {
                return ResourceManager.GetString("TransportBilanz_SohlhoeheAnfang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlhoehe_Ende ähnelt.
        /// </summary>
        internal static string TransportBilanz_SohlhoeheEnde {
            get {
                return ResourceManager.GetString("TransportBilanz_SohlhoeheEnde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkonstante ähnelt.
        /// </summary>
        internal static string TransportBilanz_Speicherkonstante {
            get {
                return ResourceManager.GetString("TransportBilanz_Speicherkonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string TransportBilanz_Stoffgroesse {
            get {
                return ResourceManager.GetString("TransportBilanz_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TransportMode ähnelt.
        /// </summary>
        internal static string TransportBilanz_Transportmodus {
            get {
                return ResourceManager.GetString("TransportBilanz_Transportmodus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TransportType ähnelt.
        /// </summary>
        internal static string TransportBilanz_Transporttyp {
            get {
                return ResourceManager.GetString("TransportBilanz_Transporttyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string TransportBilanz_Typ {
            get {
                return ResourceManager.GetString("TransportBilanz_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Berechnung_Speicherkonstante ähnelt.
        /// </summary>
        internal static string TransportBilanz_TypBerechnungSpeicherkonstante {
            get {
                return ResourceManager.GetString("TransportBilanz_TypBerechnungSpeicherkonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Berechnung_Länge ähnelt.
        /// </summary>
        internal static string TransportBilanz_TypLaenge {
            get {
                return ResourceManager.GetString("TransportBilanz_TypLaenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ_Berechnung_Qmax ähnelt.
        /// </summary>
        internal static string TransportBilanz_TypQmax {
            get {
                return ResourceManager.GetString("TransportBilanz_TypQmax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolFehler ähnelt.
        /// </summary>
        internal static string TransportBilanz_VolFehlerProzent {
            get {
                return ResourceManager.GetString("TransportBilanz_VolFehlerProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQab ähnelt.
        /// </summary>
        internal static string TransportBilanz_VQab {
            get {
                return ResourceManager.GetString("TransportBilanz_VQab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQzu ähnelt.
        /// </summary>
        internal static string TransportBilanz_VQzu {
            get {
                return ResourceManager.GetString("TransportBilanz_VQzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string TransportJahr_Bezeichnung {
            get {
                return ResourceManager.GetString("TransportJahr_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crab ähnelt.
        /// </summary>
        internal static string TransportJahr_Crab {
            get {
                return ResourceManager.GetString("TransportJahr_Crab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crzu ähnelt.
        /// </summary>
        internal static string TransportJahr_Crzu {
            get {
                return ResourceManager.GetString("TransportJahr_Crzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die d_id ähnelt.
        /// </summary>
        internal static string TransportJahr_ID {
            get {
                return ResourceManager.GetString("TransportJahr_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Rechenlauf ähnelt.
        /// </summary>
        internal static string TransportJahr_IDRechenlauf {
            get {
                return ResourceManager.GetString("TransportJahr_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die id_Stoffgroesse ähnelt.
        /// </summary>
        internal static string TransportJahr_IDStoffgroesse {
            get {
                return ResourceManager.GetString("TransportJahr_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahr ähnelt.
        /// </summary>
        internal static string TransportJahr_Jahr {
            get {
                return ResourceManager.GetString("TransportJahr_Jahr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffabsolutFließ ähnelt.
        /// </summary>
        internal static string TransportJahr_SFab {
            get {
                return ResourceManager.GetString("TransportJahr_SFab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoff_%_Fehler ähnelt.
        /// </summary>
        internal static string TransportJahr_SFFehlerProzent {
            get {
                return ResourceManager.GetString("TransportJahr_SFFehlerProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffzulauf ähnelt.
        /// </summary>
        internal static string TransportJahr_SFzu {
            get {
                return ResourceManager.GetString("TransportJahr_SFzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string TransportJahr_Simulationstyp {
            get {
                return ResourceManager.GetString("TransportJahr_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string TransportJahr_Stoffgroesse {
            get {
                return ResourceManager.GetString("TransportJahr_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string TransportJahr_Typ {
            get {
                return ResourceManager.GetString("TransportJahr_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  Fehlvolumen% ähnelt.
        /// </summary>
        internal static string TransportJahr_VolFehlerProzent {
            get {
                return ResourceManager.GetString("TransportJahr_VolFehlerProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volab ähnelt.
        /// </summary>
        internal static string TransportJahr_VQab {
            get {
                return ResourceManager.GetString("TransportJahr_VQab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volzu ähnelt.
        /// </summary>
        internal static string TransportJahr_VQzu {
            get {
                return ResourceManager.GetString("TransportJahr_VQzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string TransportLFZ_Bezeichnung {
            get {
                return ResourceManager.GetString("TransportLFZ_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crab ähnelt.
        /// </summary>
        internal static string TransportLFZ_Crab {
            get {
                return ResourceManager.GetString("TransportLFZ_Crab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Crzu ähnelt.
        /// </summary>
        internal static string TransportLFZ_Crzu {
            get {
                return ResourceManager.GetString("TransportLFZ_Crzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die d_id ähnelt.
        /// </summary>
        internal static string TransportLFZ_ID {
            get {
                return ResourceManager.GetString("TransportLFZ_ID", resourceCulture);
            }
        }
    }
}

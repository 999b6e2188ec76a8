namespace Evdania.Kosim.View {
    
    /// <summary>
    /// Kosim-Programm Modus
    /// </summary>
    public enum ModusKind {
        ///<summary>
        /// Normaler Simulationslauf
        ///</summary>
        NachweisLangzeitsimulation = 8,
        ///<summary>
        /// Calculation of residual capacity
        ///</summary>
        NachweisFiktivesZentralbecken = 9,
        ///<summary>
        /// Hydraulische Bemessung
        ///</summary>
        Bemessung = 10,         //Hydraulische Bemessung
        ///<summary>
        /// Digitales Planformblatt
        ///</summary>
        DigitalesFormblatt = 11,
        ///<summary>
        /// Simulationslauf mit Sensitivitätsuntersuchungen
        ///</summary>
        Sensitivitaetsuntersuchungen = 12,
        ///<summary>
        /// Variantenuntersuchungen zur Systemoptimierung 
        ///</summary>
        Systemoptimierung = 13,
        ///<summary>
        /// Monte-Carlo-Simulation
        ///</summary>
        MonteCarloSimulation = 14
    }
    
    ///<summary> Mögliche FilterAuswahl Formulare
    ///</summary>
    public enum OptionsFormKind{
        ///<summary> Beinhaltet alle Optionen
        ///</summary>
        Komplett,

        ///<summary> Beinhaltet allgemeine Optionen
        ///</summary>
        Allgemein,

        ///<summary>
        /// Beinhaltet Optionen beim Normaller Simulationslauf 
        ///</summary>
        Nachweis,

        ///<summary>
        /// Beinhaltet Optionen für Hydraulische Bemessung
        ///</summary>
        Bemessung,
        
        ///<summary>
        /// Beinhaltet Optionen für Hydraulische BemessungA102
        ///</summary>
        BemessungA102,

        ///<summary>
        /// Beinhaltet Optionen für Calculation of residual capacity
        ///</summary>
        FiktivesZentralbecken,

        ///<summary>
        /// Beinhaltet Optionen für Calculation of residual capacity A102
        ///</summary>
        FiktivesZentralbeckenA102,

        ///<summary>
        /// Beinhaltet Optionen für Optimierung
        ///</summary>
        Optimierung,

        ///<summary>
        /// Firmendaten
        ///</summary>
        Firmendaten,

        ///<summary>
        /// Beinhaltet Optionen für Laengsschnitt
        ///</summary>
        Laengsschnitt
    }

    ///<summary> Mögliche Kennungen für Kommunikation mit Server-Client 
    ///</summary>
    public enum KennungSimulationsclient {
        //Char wird als int gesendet
        /// <summary>
        /// 1
        /// </summary>
        Simulationsbeginn = 1,
        /// <summary>
        /// 2
        /// </summary>
        Simulationsende = 2,
        /// <summary>
        /// 3 
        /// </summary>
        AktuellerZeitpunkt = 3,

        //Double
        /// <summary>
        /// 10
        /// </summary>
        MinimumwertProgressbar = 10,
        /// <summary>
        /// 11
        /// </summary>
        MaximumwertProgressbar = 11,
        /// <summary>
        /// 12
        /// </summary>
        StepProgressbar = 12,
        /// <summary>
        /// 13
        /// </summary>
        AktuellerWertProgressbar = 13,

        //Int
        /// <summary>
        /// 20
        /// </summary>
        RechenlaufAktuell = 20,
        /// <summary>
        /// 21
        /// </summary>
        RechenlaufMax = 21,

        //String
        /// <summary>
        /// 30
        /// </summary>
        Statustext = 30,

        //Int
        /// <summary>
        /// 40                    
        /// </summary>
        Modus = 40,

        //String
        /// <summary>
        /// 50                          
        /// </summary>
        Protokoll = 50,

        //************* Neu für Optimierung, Sensitivität
        //Int
        /// <summary>
        /// 120
        /// </summary>
        ZyklusAktuell = 120,
        /// <summary>
        /// 121
        /// </summary>
        ZyklusMax = 121,
        /// <summary>
        /// 122
        /// </summary>
        AnzahlErfolgloseSimulationen = 122,

        /// <summary>
        /// 130
        /// </summary>
        VerbesserungFitnessAusgang = 130,
        /// <summary>
        /// 131
        /// </summary>
        VerbesserungFitnessZyklus = 131,  

        /// <summary>
        /// Abbruch der letzt aktiven Aufgabe
        /// </summary>
        Abbruch = 999
    }
           
    /// <summary>
    /// Mögliche Dateiformate
    /// </summary>
    public enum FileTypeKind {
        //Inventory

        /// <summary>
        /// 0
        /// </summary>
        Inventory_Binaer,
        /// <summary>
        /// 1
        /// </summary>
        Inventory_XML,
        /// <summary>
        /// 2
        /// </summary>
        Inventory_CSV,

        /// <summary>
        /// 3
        /// </summary>
        Inventory_SQlite,

        /// <summary>
        /// 4
        /// </summary>
        Inventory_Firebird,

        //Simulation
        /// <summary>
        /// 11
        /// </summary>
        Simulation_XML = 11,

        //Prozess
        /// <summary>
        /// 20
        /// </summary>
        Prozess_Binaer = 20,
        /// <summary>
        /// 22
        /// </summary>
        Prozess_CSV = 22,
        /// <summary>
        /// 23
        /// </summary>
        ProzessTemp_Binaer = 23,
        /// <summary>
        /// 24
        /// </summary>
        ProzessTemp_CSV = 24,
        /// <summary>
        /// 25
        /// </summary>
        Prozess_PDF = 25,
        /// <summary>
        /// 26
        /// </summary>
        Prozess_HTML = 26,
        /// <summary>
        /// 27
        /// </summary>
        Prozess_XML = 27,

        //Standardganglinien
        /// <summary>
        /// 30
        /// </summary>
        Standardganglinie_Binaer = 30,
        /// <summary>
        /// 32
        /// </summary>
        Standardganglinie_CSV = 32
        }

    /// <summary>
    /// Prioritaeten
    /// </summary>
    enum Prioritaet {
        /// <summary>
        /// 0
        /// </summary>
        Info,

        /// <summary>
        /// 1
        /// </summary>
        Warnung,

        /// <summary>
        /// 2
        /// </summary>
        Fehler,

        /// <summary>
        /// 3
        /// </summary>
        FatalerFehler
    }

    /// <summary>
    /// Laufwerkstypen
    /// </summary>
    public enum Drives {
        /// <summary>
        /// 2
        /// </summary>
        Disk = 2,

        /// <summary>
        /// 3
        /// </summary>
        Local = 3,

        /// <summary>
        /// 4
        /// </summary>
        Network = 4,

        /// <summary>
        /// 5 
        /// </summary>
        CD = 5
    }
}

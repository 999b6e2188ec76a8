namespace Evdania.Viewer.Core.Properties
{
    internal partial class ConfigRessources
    {

        internal static string Geschlossen
        {
            get
            {
                return ResourceManager.GetString("Geschlossen", resourceCulture);
            }
        }

        internal static string Geschwindigkeit
        {
            get
            {
                return ResourceManager.GetString("Geschwindigkeit", resourceCulture);
            }
        }

        internal static string GeschwindigkeitBetragMS
        {
            get
            {
                return ResourceManager.GetString("GeschwindigkeitBetragMS", resourceCulture);
            }
        }

        internal static string GeschwindigkeitenAnElementen
        {
            get
            {
                return ResourceManager.GetString("GeschwindigkeitenAnElementen", resourceCulture);
            }
        }

        internal static string GeschwindigkeitMS
        {
            get
            {
                return ResourceManager.GetString("GeschwindigkeitMS", resourceCulture);
            }
        }

        internal static string GespeicherterSystemzustandDateiname
        {
            get
            {
                return ResourceManager.GetString("GespeicherterSystemzustandDateiname", resourceCulture);
            }
        }

        internal static string Gewaesserflaeche
        {
            get
            {
                return ResourceManager.GetString("Gewaesserflaeche", resourceCulture);
            }
        }

        internal static string Gewerblich
        {
            get
            {
                return ResourceManager.GetString("Gewerblich", resourceCulture);
            }
        }

        internal static string Gleichmaessig
        {
            get
            {
                return ResourceManager.GetString("Gleichmaessig", resourceCulture);
            }
        }

        internal static string Gleichung18
        {
            get
            {
                return ResourceManager.GetString("Gleichung18", resourceCulture);
            }
        }

        internal static string GlobaleSchachtoberflache
        {
            get
            {
                return ResourceManager.GetString("GlobaleSchachtoberflache", resourceCulture);
            }
        }

        internal static string GlobaleSchachtuberstauflache
        {
            get
            {
                return ResourceManager.GetString("GlobaleSchachtuberstauflache", resourceCulture);
            }
        }

        internal static string GlobaleSchachtuberstauflacheDP
        {
            get
            {
                return ResourceManager.GetString("GlobaleSchachtuberstauflacheDP", resourceCulture);
            }
        }

        internal static string GlobaleVorgabe
        {
            get
            {
                return ResourceManager.GetString("GlobaleVorgabe", resourceCulture);
            }
        }

        internal static string Gotisch
        {
            get
            {
                return ResourceManager.GetString("Gotisch", resourceCulture);
            }
        }

        internal static string Grenzabflusskriterium
        {
            get
            {
                return ResourceManager.GetString("Grenzabflusskriterium", resourceCulture);
            }
        }

        internal static string Grenzwertmethode
        {
            get
            {
                return ResourceManager.GetString("Grenzwertmethode", resourceCulture);
            }
        }

        internal static string Groesse
        {
            get
            {
                return ResourceManager.GetString("Groesse", resourceCulture);
            }
        }

        internal static string Gruenflaeche
        {
            get
            {
                return ResourceManager.GetString("Gruenflaeche", resourceCulture);
            }
        }

        internal static string Grundauslass
        {
            get
            {
                return ResourceManager.GetString("Grundauslass", resourceCulture);
            }
        }

        internal static string GrundSeitenauslass
        {
            get
            {
                return ResourceManager.GetString("GrundSeitenauslass", resourceCulture);
            }
        }

        internal static string Grundseitenauslass1
        {
            get
            {
                return ResourceManager.GetString("Grundseitenauslass1", resourceCulture);
            }
        }

        internal static string GrundSeitenauslasse
        {
            get
            {
                return ResourceManager.GetString("GrundSeitenauslasse", resourceCulture);
            }
        }

        internal static string Gruppe
        {
            get
            {
                return ResourceManager.GetString("Gruppe", resourceCulture);
            }
        }

        internal static string Gruppen
        {
            get
            {
                return ResourceManager.GetString("Gruppen", resourceCulture);
            }
        }

        internal static string GruppendefImportieren
        {
            get
            {
                return ResourceManager.GetString("GruppendefImportieren", resourceCulture);
            }
        }

        internal static string GSAuslass
        {
            get
            {
                return ResourceManager.GetString("GSAuslass", resourceCulture);
            }
        }

        internal static string H
        {
            get
            {
                return ResourceManager.GetString("H", resourceCulture);
            }
        }

        internal static string Ha
        {
            get
            {
                return ResourceManager.GetString("Ha", resourceCulture);
            }
        }

        internal static string Ha3
        {
            get
            {
                return ResourceManager.GetString("Ha3", resourceCulture);
            }
        }

        internal static string HAbsolutOben
        {
            get
            {
                return ResourceManager.GetString("HAbsolutOben", resourceCulture);
            }
        }

        internal static string HAbsolutUnten
        {
            get
            {
                return ResourceManager.GetString("HAbsolutUnten", resourceCulture);
            }
        }

        internal static string HaeufigkeitBezugsniveau
        {
            get
            {
                return ResourceManager.GetString("HaeufigkeitBezugsniveau", resourceCulture);
            }
        }

        internal static string HalbschaleOffenBDPHEqu2DP1
        {
            get
            {
                return ResourceManager.GetString("HalbschaleOffenBDPHEqu2DP1", resourceCulture);
            }
        }

        internal static string Haltung
        {
            get
            {
                return ResourceManager.GetString("Haltung", resourceCulture);
            }
        }

        internal static string Haltung_Anzahl_Rohre
        {
            get
            {
                return ResourceManager.GetString("Haltung_Anzahl_Rohre", resourceCulture);
            }
        }

        internal static string Haltung_Anzahl_RohreInfo
        {
            get
            {
                return ResourceManager.GetString("Haltung_Anzahl_RohreInfo", resourceCulture);
            }
        }

        internal static string Haltung_vt
        {
            get
            {
                return ResourceManager.GetString("Haltung_vt", resourceCulture);
            }
        }

        internal static string Haltung_vt_info
        {
            get
            {
                return ResourceManager.GetString("Haltung_vt_info", resourceCulture);
            }
        }

        internal static string Haltung_ZeitpunktQMAXInfo
        {
            get
            {
                return ResourceManager.GetString("Haltung_ZeitpunktQMAXInfo", resourceCulture);
            }
        }

        internal static string Haltungen
        {
            get
            {
                return ResourceManager.GetString("Haltungen", resourceCulture);
            }
        }

        internal static string HaltungenGruppiertNachStraßen
        {
            get
            {
                return ResourceManager.GetString("HaltungenGruppiertNachStraßen", resourceCulture);
            }
        }

        internal static string HaltungenKlasse0
        {
            get
            {
                return ResourceManager.GetString("HaltungenKlasse0", resourceCulture);
            }
        }

        internal static string HaltungenKlasse1
        {
            get
            {
                return ResourceManager.GetString("HaltungenKlasse1", resourceCulture);
            }
        }

        internal static string HaltungenKlasse2
        {
            get
            {
                return ResourceManager.GetString("HaltungenKlasse2", resourceCulture);
            }
        }

        internal static string HaltungenKlasse3
        {
            get
            {
                return ResourceManager.GetString("HaltungenKlasse3", resourceCulture);
            }
        }

        internal static string HaltungenKlasse4
        {
            get
            {
                return ResourceManager.GetString("HaltungenKlasse4", resourceCulture);
            }
        }

        internal static string HaltungenKlasse5
        {
            get
            {
                return ResourceManager.GetString("HaltungenKlasse5", resourceCulture);
            }
        }

        internal static string HaltungHYSTEM
        {
            get
            {
                return ResourceManager.GetString("HaltungHYSTEM", resourceCulture);
            }
        }

        internal static string HaltungInfo
        {
            get
            {
                return ResourceManager.GetString("HaltungInfo", resourceCulture);
            }
        }

        internal static string Haltungsdaten
        {
            get
            {
                return ResourceManager.GetString("Haltungsdaten", resourceCulture);
            }
        }

        internal static string Haltungsflache
        {
            get
            {
                return ResourceManager.GetString("Haltungsflache", resourceCulture);
            }
        }

        internal static string Haltungsname
        {
            get
            {
                return ResourceManager.GetString("Haltungsname", resourceCulture);
            }
        }

        internal static string HaltungsName1
        {
            get
            {
                return ResourceManager.GetString("HaltungsName1", resourceCulture);
            }
        }

        internal static string HaubeBDPHEqu2DP2Pu5
        {
            get
            {
                return ResourceManager.GetString("HaubeBDPHEqu2DP2Pu5", resourceCulture);
            }
        }

        internal static string Hauslich
        {
            get
            {
                return ResourceManager.GetString("Hauslich", resourceCulture);
            }
        }

        internal static string HausNummer
        {
            get
            {
                return ResourceManager.GetString("HausNummer", resourceCulture);
            }
        }

        internal static string Hausnummer2
        {
            get
            {
                return ResourceManager.GetString("Hausnummer2", resourceCulture);
            }
        }

        internal static string Hausnummer2Info
        {
            get
            {
                return ResourceManager.GetString("Hausnummer2Info", resourceCulture);
            }
        }

        internal static string HE
        {
            get
            {
                return ResourceManager.GetString("HE", resourceCulture);
            }
        }

        internal static string HEEditor
        {
            get
            {
                return ResourceManager.GetString("HEEditor", resourceCulture);
            }
        }

        internal static string HEEditorPp
        {
            get
            {
                return ResourceManager.GetString("HEEditorPp", resourceCulture);
            }
        }

        internal static string HEEinzelereignis
        {
            get
            {
                return ResourceManager.GetString("HEEinzelereignis", resourceCulture);
            }
        }

        internal static string HEModellStammdaten
        {
            get
            {
                return ResourceManager.GetString("HEModellStammdaten", resourceCulture);
            }
        }

        internal static string Herkunft
        {
            get
            {
                return ResourceManager.GetString("Herkunft", resourceCulture);
            }
        }

        internal static string HerkunftDirekt
        {
            get
            {
                return ResourceManager.GetString("HerkunftDirekt", resourceCulture);
            }
        }

        internal static string HerkunftEinwohner
        {
            get
            {
                return ResourceManager.GetString("HerkunftEinwohner", resourceCulture);
            }
        }

        internal static string HerkunftFrischwasserverbrauch
        {
            get
            {
                return ResourceManager.GetString("HerkunftFrischwasserverbrauch", resourceCulture);
            }
        }

        internal static string HerkunftInfo
        {
            get
            {
                return ResourceManager.GetString("HerkunftInfo", resourceCulture);
            }
        }

        internal static string HerkunftMessdaten
        {
            get
            {
                return ResourceManager.GetString("HerkunftMessdaten", resourceCulture);
            }
        }

        internal static string HESerie
        {
            get
            {
                return ResourceManager.GetString("HESerie", resourceCulture);
            }
        }

        internal static string HMax
        {
            get
            {
                return ResourceManager.GetString("HMax", resourceCulture);
            }
        }

        internal static string HMaxRelativ
        {
            get
            {
                return ResourceManager.GetString("HMaxRelativ", resourceCulture);
            }
        }

        internal static string HMaxUnterGelande
        {
            get
            {
                return ResourceManager.GetString("HMaxUnterGelande", resourceCulture);
            }
        }

        internal static string HOben
        {
            get
            {
                return ResourceManager.GetString("HOben", resourceCulture);
            }
        }

        internal static string HochsterRohrscheitel
        {
            get
            {
                return ResourceManager.GetString("HochsterRohrscheitel", resourceCulture);
            }
        }

        internal static string HoeheMNN
        {
            get
            {
                return ResourceManager.GetString("HoeheMNN", resourceCulture);
            }
        }

        internal static string Hoeheoben
        {
            get
            {
                return ResourceManager.GetString("Hoeheoben", resourceCulture);
            }
        }

        internal static string HoeheobenInfo
        {
            get
            {
                return ResourceManager.GetString("HoeheobenInfo", resourceCulture);
            }
        }

        internal static string Hoeheunten
        {
            get
            {
                return ResourceManager.GetString("Hoeheunten", resourceCulture);
            }
        }

        internal static string HoeheuntenInfo
        {
            get
            {
                return ResourceManager.GetString("HoeheuntenInfo", resourceCulture);
            }
        }

        internal static string Hohe
        {
            get
            {
                return ResourceManager.GetString("Hohe", resourceCulture);
            }
        }

        internal static string Hohe2
        {
            get
            {
                return ResourceManager.GetString("Hohe2", resourceCulture);
            }
        }

        internal static string HohendifferenzEinstauIteration
        {
            get
            {
                return ResourceManager.GetString("HohendifferenzEinstauIteration", resourceCulture);
            }
        }

        internal static string HoheUnterkante
        {
            get
            {
                return ResourceManager.GetString("HoheUnterkante", resourceCulture);
            }
        }

        internal static string HoheUnterkanteInfo
        {
            get
            {
                return ResourceManager.GetString("HoheUnterkanteInfo", resourceCulture);
            }
        }

        internal static string HoheVollfullung
        {
            get
            {
                return ResourceManager.GetString("HoheVollfullung", resourceCulture);
            }
        }

        internal static string HoheVollfullungInfo
        {
            get
            {
                return ResourceManager.GetString("HoheVollfullungInfo", resourceCulture);
            }
        }

        internal static string HorizontaleEllipse
        {
            get
            {
                return ResourceManager.GetString("HorizontaleEllipse", resourceCulture);
            }
        }

        internal static string HRegler
        {
            get
            {
                return ResourceManager.GetString("HRegler", resourceCulture);
            }
        }

        internal static string HReglerMaxWasserstandUntenInfo
        {
            get
            {
                return ResourceManager.GetString("HReglerMaxWasserstandUntenInfo", resourceCulture);
            }
        }

        internal static string HRelativOben
        {
            get
            {
                return ResourceManager.GetString("HRelativOben", resourceCulture);
            }
        }

        internal static string HRelativUnten
        {
            get
            {
                return ResourceManager.GetString("HRelativUnten", resourceCulture);
            }
        }

        internal static string HTrocken
        {
            get
            {
                return ResourceManager.GetString("HTrocken", resourceCulture);
            }
        }

        internal static string HTrockenRelativ
        {
            get
            {
                return ResourceManager.GetString("HTrockenRelativ", resourceCulture);
            }
        }

        internal static string HTrockenUnterGelande
        {
            get
            {
                return ResourceManager.GetString("HTrockenUnterGelande", resourceCulture);
            }
        }

        internal static string Hufeisen
        {
            get
            {
                return ResourceManager.GetString("Hufeisen", resourceCulture);
            }
        }

        internal static string HUnten
        {
            get
            {
                return ResourceManager.GetString("HUnten", resourceCulture);
            }
        }

        internal static string HUnterGelandeOben
        {
            get
            {
                return ResourceManager.GetString("HUnterGelandeOben", resourceCulture);
            }
        }

        internal static string HUnterGelandeUnten
        {
            get
            {
                return ResourceManager.GetString("HUnterGelandeUnten", resourceCulture);
            }
        }

        internal static string HVollfullung
        {
            get
            {
                return ResourceManager.GetString("HVollfullung", resourceCulture);
            }
        }

        internal static string HydraulischeZustandsklassifizierungNachAHA_Modellregen_Einzelsim
        {
            get
            {
                return ResourceManager.GetString("HydraulischeZustandsklassifizierungNachAHA_Modellregen_Einzelsim", resourceCulture);
            }
        }

        internal static string HydrLeitfaehigkeit
        {
            get
            {
                return ResourceManager.GetString("HydrLeitfaehigkeit", resourceCulture);
            }
        }

        internal static string HydrLeitfaehigkeit1
        {
            get
            {
                return ResourceManager.GetString("HydrLeitfaehigkeit1", resourceCulture);
            }
        }

        internal static string HydrLeitfaehigkeit2
        {
            get
            {
                return ResourceManager.GetString("HydrLeitfaehigkeit2", resourceCulture);
            }
        }

        internal static string HydrLeitfaehigkeitInfo
        {
            get
            {
                return ResourceManager.GetString("HydrLeitfaehigkeitInfo", resourceCulture);
            }
        }

        internal static string HydrLeitfaehigkeitMulde
        {
            get
            {
                return ResourceManager.GetString("HydrLeitfaehigkeitMulde", resourceCulture);
            }
        }

        internal static string HydrLeitfaehigkeitRigole
        {
            get
            {
                return ResourceManager.GetString("HydrLeitfaehigkeitRigole", resourceCulture);
            }
        }

        internal static string HydrPu
        {
            get
            {
                return ResourceManager.GetString("HydrPu", resourceCulture);
            }
        }

        internal static string HydrPuBewertung
        {
            get
            {
                return ResourceManager.GetString("HydrPuBewertung", resourceCulture);
            }
        }

        internal static string HydrPuBewertungISYBAU2006ExportierenPp
        {
            get
            {
                return ResourceManager.GetString("HydrPuBewertungISYBAU2006ExportierenPp", resourceCulture);
            }
        }

        internal static string HydrPuZustandsklasse
        {
            get
            {
                return ResourceManager.GetString("HydrPuZustandsklasse", resourceCulture);
            }
        }

        internal static string HydrPuZustandsKlasse2
        {
            get
            {
                return ResourceManager.GetString("HydrPuZustandsKlasse2", resourceCulture);
            }
        }

        internal static string HydrPuZustandsklasseUberstau
        {
            get
            {
                return ResourceManager.GetString("HydrPuZustandsklasseUberstau", resourceCulture);
            }
        }

        internal static string Hystem
        {
            get
            {
                return ResourceManager.GetString("Hystem", resourceCulture);
            }
        }

        internal static string HYSTEM7Ergebnisbericht
        {
            get
            {
                return ResourceManager.GetString("HYSTEM7Ergebnisbericht", resourceCulture);
            }
        }

        internal static string Hystem7Ergebnisse
        {
            get
            {
                return ResourceManager.GetString("Hystem7Ergebnisse", resourceCulture);
            }
        }

        internal static string HYSTEMBilanz
        {
            get
            {
                return ResourceManager.GetString("HYSTEMBilanz", resourceCulture);
            }
        }

        internal static string HystemErgebnisse
        {
            get
            {
                return ResourceManager.GetString("HystemErgebnisse", resourceCulture);
            }
        }

        internal static string HYSTEMParameter
        {
            get
            {
                return ResourceManager.GetString("HYSTEMParameter", resourceCulture);
            }
        }

        internal static string HYSTEMParameterAlt
        {
            get
            {
                return ResourceManager.GetString("HYSTEMParameterAlt", resourceCulture);
            }
        }

        internal static string HystemParametersatz
        {
            get
            {
                return ResourceManager.GetString("HystemParametersatz", resourceCulture);
            }
        }

        internal static string HYSTEMParametersatzAlt
        {
            get
            {
                return ResourceManager.GetString("HYSTEMParametersatzAlt", resourceCulture);
            }
        }

        internal static string Hystemvorlauf
        {
            get
            {
                return ResourceManager.GetString("Hystemvorlauf", resourceCulture);
            }
        }

        internal static string Ideal
        {
            get
            {
                return ResourceManager.GetString("Ideal", resourceCulture);
            }
        }

        internal static string IdealePumpen
        {
            get
            {
                return ResourceManager.GetString("IdealePumpen", resourceCulture);
            }
        }

        internal static string IndividuelleVorgabe
        {
            get
            {
                return ResourceManager.GetString("IndividuelleVorgabe", resourceCulture);
            }
        }

        internal static string Industriell
        {
            get
            {
                return ResourceManager.GetString("Industriell", resourceCulture);
            }
        }

        internal static string InfiltrationsrateAnfang
        {
            get
            {
                return ResourceManager.GetString("InfiltrationsrateAnfang", resourceCulture);
            }
        }

        internal static string InfiltrationsrateEnde
        {
            get
            {
                return ResourceManager.GetString("InfiltrationsrateEnde", resourceCulture);
            }
        }

        internal static string InfiltrationsrateStart
        {
            get
            {
                return ResourceManager.GetString("InfiltrationsrateStart", resourceCulture);
            }
        }

        internal static string Info
        {
            get
            {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }

        internal static string InfoGelaendehoehe
        {
            get
            {
                return ResourceManager.GetString("InfoGelaendehoehe", resourceCulture);
            }
        }

        internal static string Information
        {
            get
            {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }

        internal static string InformationZumAuslassschacht
        {
            get
            {
                return ResourceManager.GetString("InformationZumAuslassschacht", resourceCulture);
            }
        }

        internal static string InformationZumAussengebiet
        {
            get
            {
                return ResourceManager.GetString("InformationZumAussengebiet", resourceCulture);
            }
        }

        internal static string InformationZumBauwerk
        {
            get
            {
                return ResourceManager.GetString("InformationZumBauwerk", resourceCulture);
            }
        }

        internal static string InformationZumEinzeleinleiter
        {
            get
            {
                return ResourceManager.GetString("InformationZumEinzeleinleiter", resourceCulture);
            }
        }

        internal static string InformationZumFlurstueck
        {
            get
            {
                return ResourceManager.GetString("InformationZumFlurstueck", resourceCulture);
            }
        }

        internal static string InformationZumGSAuslass
        {
            get
            {
                return ResourceManager.GetString("InformationZumGSAuslass", resourceCulture);
            }
        }

        internal static string InformationZumHRegler
        {
            get
            {
                return ResourceManager.GetString("InformationZumHRegler", resourceCulture);
            }
        }

        internal static string InformationZumQRegler
        {
            get
            {
                return ResourceManager.GetString("InformationZumQRegler", resourceCulture);
            }
        }

        internal static string InformationZumRegenschreiber
        {
            get
            {
                return ResourceManager.GetString("InformationZumRegenschreiber", resourceCulture);
            }
        }

        internal static string InformationZumSchacht
        {
            get
            {
                return ResourceManager.GetString("InformationZumSchacht", resourceCulture);
            }
        }

        internal static string InformationZumSchieber
        {
            get
            {
                return ResourceManager.GetString("InformationZumSchieber", resourceCulture);
            }
        }

        internal static string InformationZumSpeicherschacht
        {
            get
            {
                return ResourceManager.GetString("InformationZumSpeicherschacht", resourceCulture);
            }
        }

        internal static string InformationZumStrassenablauf
        {
            get
            {
                return ResourceManager.GetString("InformationZumStrassenablauf", resourceCulture);
            }
        }

        internal static string InformationZumVersickerungselement
        {
            get
            {
                return ResourceManager.GetString("InformationZumVersickerungselement", resourceCulture);
            }
        }

        internal static string InformationZumWehr
        {
            get
            {
                return ResourceManager.GetString("InformationZumWehr", resourceCulture);
            }
        }

        internal static string InformationZurDrossel
        {
            get
            {
                return ResourceManager.GetString("InformationZurDrossel", resourceCulture);
            }
        }

        internal static string InformationZurEinzelflaeche
        {
            get
            {
                return ResourceManager.GetString("InformationZurEinzelflaeche", resourceCulture);
            }
        }

        internal static string InformationZurEinzugsflaeche
        {
            get
            {
                return ResourceManager.GetString("InformationZurEinzugsflaeche", resourceCulture);
            }
        }

        internal static string InformationZurHaltung
        {
            get
            {
                return ResourceManager.GetString("InformationZurHaltung", resourceCulture);
            }
        }

        internal static string InformationZurNotiz
        {
            get
            {
                return ResourceManager.GetString("InformationZurNotiz", resourceCulture);
            }
        }

        internal static string InformationZurPumpe
        {
            get
            {
                return ResourceManager.GetString("InformationZurPumpe", resourceCulture);
            }
        }

        internal static string InformationZurRegenwasserbehandlung
        {
            get
            {
                return ResourceManager.GetString("InformationZurRegenwasserbehandlung", resourceCulture);
            }
        }

        internal static string Intervallbreite
        {
            get
            {
                return ResourceManager.GetString("Intervallbreite", resourceCulture);
            }
        }

        internal static string IntervallSystemzustand
        {
            get
            {
                return ResourceManager.GetString("IntervallSystemzustand", resourceCulture);
            }
        }

        internal static string IstEinzugsflaeche
        {
            get
            {
                return ResourceManager.GetString("IstEinzugsflaeche", resourceCulture);
            }
        }

        internal static string IstHaltungsflaeche
        {
            get
            {
                return ResourceManager.GetString("IstHaltungsflaeche", resourceCulture);
            }
        }

        internal static string IstTwEinzugsfläche
        {
            get
            {
                return ResourceManager.GetString("IstTwEinzugsfläche", resourceCulture);
            }
        }

        internal static string ISYBAU
        {
            get
            {
                return ResourceManager.GetString("ISYBAU", resourceCulture);
            }
        }

        internal static string ISYBAU2006BestandsdatenImportierenPp
        {
            get
            {
                return ResourceManager.GetString("ISYBAU2006BestandsdatenImportierenPp", resourceCulture);
            }
        }

        internal static string Isybau2006Importieren
        {
            get
            {
                return ResourceManager.GetString("Isybau2006Importieren", resourceCulture);
            }
        }

        internal static string EvdaniaStandardprofile
        {
            get
            {
                return ResourceManager.GetString("EvdaniaStandardprofile", resourceCulture);
            }
        }

        internal static string Ja
        {
            get
            {
                return ResourceManager.GetString("Ja", resourceCulture);
            }
        }

        internal static string JahreRegenreihe
        {
            get
            {
                return ResourceManager.GetString("JahreRegenreihe", resourceCulture);
            }
        }

        internal static string Jahresabschnitt
        {
            get
            {
                return ResourceManager.GetString("Jahresabschnitt", resourceCulture);
            }
        }

        internal static string Jahresgang
        {
            get
            {
                return ResourceManager.GetString("Jahresgang", resourceCulture);
            }
        }

        internal static string JahresgangVerluste
        {
            get
            {
                return ResourceManager.GetString("JahresgangVerluste", resourceCulture);
            }
        }

        internal static string JanuarBisDezember
        {
            get
            {
                return ResourceManager.GetString("JanuarBisDezember", resourceCulture);
            }
        }

        internal static string Kalendertage
        {
            get
            {
                return ResourceManager.GetString("Kalendertage", resourceCulture);
            }
        }

        internal static string KalendertageBeckenueberlauf
        {
            get
            {
                return ResourceManager.GetString("KalendertageBeckenueberlauf", resourceCulture);
            }
        }

        internal static string KalendertageEntlastung
        {
            get
            {
                return ResourceManager.GetString("KalendertageEntlastung", resourceCulture);
            }
        }

        internal static string KalendertageInfo
        {
            get
            {
                return ResourceManager.GetString("KalendertageInfo", resourceCulture);
            }
        }

        internal static string KalendertageKlaerueberlauf
        {
            get
            {
                return ResourceManager.GetString("KalendertageKlaerueberlauf", resourceCulture);
            }
        }

        internal static string KalendertageUeberlauf
        {
            get
            {
                return ResourceManager.GetString("KalendertageUeberlauf", resourceCulture);
            }
        }

        internal static string Kanalart
        {
            get
            {
                return ResourceManager.GetString("Kanalart", resourceCulture);
            }
        }

        internal static string KanalartInfo
        {
            get
            {
                return ResourceManager.GetString("KanalartInfo", resourceCulture);
            }
        }

        internal static string Kanalnetz
        {
            get
            {
                return ResourceManager.GetString("Kanalnetz", resourceCulture);
            }
        }

        internal static string Kanalnetzdatei
        {
            get
            {
                return ResourceManager.GetString("Kanalnetzdatei", resourceCulture);
            }
        }

        internal static string KanalnetzdateiAusgabe
        {
            get
            {
                return ResourceManager.GetString("KanalnetzdateiAusgabe", resourceCulture);
            }
        }

        internal static string KanalnetzdateiDP
        {
            get
            {
                return ResourceManager.GetString("KanalnetzdateiDP", resourceCulture);
            }
        }

        internal static string KanalnetzExportieren
        {
            get
            {
                return ResourceManager.GetString("KanalnetzExportieren", resourceCulture);
            }
        }

        internal static string KanalnetzExportierenPp
        {
            get
            {
                return ResourceManager.GetString("KanalnetzExportierenPp", resourceCulture);
            }
        }

        internal static string KanalnetzExportierenPp3
        {
            get
            {
                return ResourceManager.GetString("KanalnetzExportierenPp3", resourceCulture);
            }
        }

        internal static string KANTE
        {
            get
            {
                return ResourceManager.GetString("KANTE", resourceCulture);
            }
        }

        internal static string KanteStoff
        {
            get
            {
                return ResourceManager.GetString("KanteStoff", resourceCulture);
            }
        }

        internal static string Kategorie
        {
            get
            {
                return ResourceManager.GetString("Kategorie", resourceCulture);
            }
        }

        internal static string Keine
        {
            get
            {
                return ResourceManager.GetString("Keine", resourceCulture);
            }
        }

        internal static string Keine2
        {
            get
            {
                return ResourceManager.GetString("Keine2", resourceCulture);
            }
        }

        internal static string KeineAngabe
        {
            get
            {
                return ResourceManager.GetString("KeineAngabe", resourceCulture);
            }
        }

        internal static string KeineWellenausgabe
        {
            get
            {
                return ResourceManager.GetString("KeineWellenausgabe", resourceCulture);
            }
        }

        internal static string KinematischeWelle
        {
            get
            {
                return ResourceManager.GetString("KinematischeWelle", resourceCulture);
            }
        }

        internal static string Klaeranlage
        {
            get
            {
                return ResourceManager.GetString("Klaeranlage", resourceCulture);
            }
        }

        internal static string Klaerueberlauf
        {
            get
            {
                return ResourceManager.GetString("Klaerueberlauf", resourceCulture);
            }
        }

        internal static string Klasse0DP
        {
            get
            {
                return ResourceManager.GetString("Klasse0DP", resourceCulture);
            }
        }

        internal static string Klasse1DP
        {
            get
            {
                return ResourceManager.GetString("Klasse1DP", resourceCulture);
            }
        }

        internal static string Klasse2DP
        {
            get
            {
                return ResourceManager.GetString("Klasse2DP", resourceCulture);
            }
        }

        internal static string Klasse3DP
        {
            get
            {
                return ResourceManager.GetString("Klasse3DP", resourceCulture);
            }
        }

        internal static string Klasse4DP
        {
            get
            {
                return ResourceManager.GetString("Klasse4DP", resourceCulture);
            }
        }

        internal static string Klasse5DP
        {
            get
            {
                return ResourceManager.GetString("Klasse5DP", resourceCulture);
            }
        }

        internal static string Klassenwerte_hn_mm
        {
            get
            {
                return ResourceManager.GetString("Klassenwerte_hn_mm", resourceCulture);
            }
        }

        internal static string Knoten
        {
            get
            {
                return ResourceManager.GetString("Knoten", resourceCulture);
            }
        }

        internal static string KnotenSohlhohen
        {
            get
            {
                return ResourceManager.GetString("KnotenSohlhohen", resourceCulture);
            }
        }

        internal static string Koeffizient
        {
            get
            {
                return ResourceManager.GetString("Koeffizient", resourceCulture);
            }
        }

        internal static string KoeffizientInfo
        {
            get
            {
                return ResourceManager.GetString("KoeffizientInfo", resourceCulture);
            }
        }

        internal static string KombinierterRechenlauf
        {
            get
            {
                return ResourceManager.GetString("KombinierterRechenlauf", resourceCulture);
            }
        }

        internal static string Kommentar
        {
            get
            {
                return ResourceManager.GetString("Kommentar", resourceCulture);
            }
        }

        internal static string Kommentar1
        {
            get
            {
                return ResourceManager.GetString("Kommentar1", resourceCulture);
            }
        }

        internal static string Kommentar1DP
        {
            get
            {
                return ResourceManager.GetString("Kommentar1DP", resourceCulture);
            }
        }

        internal static string Kommentar2
        {
            get
            {
                return ResourceManager.GetString("Kommentar2", resourceCulture);
            }
        }

        internal static string Kommentar2DP
        {
            get
            {
                return ResourceManager.GetString("Kommentar2DP", resourceCulture);
            }
        }

        internal static string KommentarDP
        {
            get
            {
                return ResourceManager.GetString("KommentarDP", resourceCulture);
            }
        }

        internal static string KommentarInfo
        {
            get
            {
                return ResourceManager.GetString("KommentarInfo", resourceCulture);
            }
        }

        internal static string KompletteAusgabe
        {
            get
            {
                return ResourceManager.GetString("KompletteAusgabe", resourceCulture);
            }
        }

        internal static string Konstant
        {
            get
            {
                return ResourceManager.GetString("Konstant", resourceCulture);
            }
        }

        internal static string KonstantDP
        {
            get
            {
                return ResourceManager.GetString("KonstantDP", resourceCulture);
            }
        }

        internal static string Konstante
        {
            get
            {
                return ResourceManager.GetString("Konstante", resourceCulture);
            }
        }

        internal static string KonstanterWasserspiegel
        {
            get
            {
                return ResourceManager.GetString("KonstanterWasserspiegel", resourceCulture);
            }
        }

        internal static string KonstanterWasserspiegelInfo
        {
            get
            {
                return ResourceManager.GetString("KonstanterWasserspiegelInfo", resourceCulture);
            }
        }

        internal static string KonstanterWasserspiegelUberSohle
        {
            get
            {
                return ResourceManager.GetString("KonstanterWasserspiegelUberSohle", resourceCulture);
            }
        }

        internal static string KonstanterZufluss
        {
            get
            {
                return ResourceManager.GetString("KonstanterZufluss", resourceCulture);
            }
        }

        internal static string KonstanterZuflussEEL
        {
            get
            {
                return ResourceManager.GetString("KonstanterZuflussEEL", resourceCulture);
            }
        }

        internal static string KonstanterZuflussEELInfo
        {
            get
            {
                return ResourceManager.GetString("KonstanterZuflussEELInfo", resourceCulture);
            }
        }

        internal static string KonstanterZuflussTezg
        {
            get
            {
                return ResourceManager.GetString("KonstanterZuflussTezg", resourceCulture);
            }
        }
    }
}

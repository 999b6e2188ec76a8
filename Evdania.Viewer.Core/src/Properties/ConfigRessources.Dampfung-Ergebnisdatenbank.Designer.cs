namespace Evdania.Viewer.Core.Properties {
    internal partial class ConfigRessources {

        internal static string DampfungDerBeschleunigung {
            get {
                return ResourceManager.GetString("DampfungDerBeschleunigung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dampfung der Beschleunigungsterme ähnelt.
        /// </summary>
        internal static string DampfungDerBeschleunigungstermeDP {
            get {
                return ResourceManager.GetString("DampfungDerBeschleunigungstermeDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateien ähnelt.
        /// </summary>
        internal static string Dateien {
            get {
                return ResourceManager.GetString("Dateien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei für ISYBAU-Format EY ähnelt.
        /// </summary>
        internal static string DateiFurISYBAUFormatEY {
            get {
                return ResourceManager.GetString("DateiFurISYBAUFormatEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei für ISYBAU-Format EY ähnelt.
        /// </summary>
        internal static string DateiFurISYBAUFormatEYDP {
            get {
                return ResourceManager.GetString("DateiFurISYBAUFormatEYDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateiname ähnelt.
        /// </summary>
        internal static string Dateiname {
            get {
                return ResourceManager.GetString("Dateiname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datengrundlage ähnelt.
        /// </summary>
        internal static string Datengrundlage {
            get {
                return ResourceManager.GetString("Datengrundlage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum ähnelt.
        /// </summary>
        internal static string Datum1 {
            get {
                return ResourceManager.GetString("Datum1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum ähnelt.
        /// </summary>
        internal static string Datum2 {
            get {
                return ResourceManager.GetString("Datum2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer ähnelt.
        /// </summary>
        internal static string Dauer {
            get {
                return ResourceManager.GetString("Dauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer Beckenüberlauf ähnelt.
        /// </summary>
        internal static string DauerBeckenueberlauf {
            get {
                return ResourceManager.GetString("DauerBeckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer der Entlastung ähnelt.
        /// </summary>
        internal static string DauerDerEntlastung {
            get {
                return ResourceManager.GetString("DauerDerEntlastung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer des Abflusses ähnelt.
        /// </summary>
        internal static string DauerDesAbflusses {
            get {
                return ResourceManager.GetString("DauerDesAbflusses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer Drosselabfluss ähnelt.
        /// </summary>
        internal static string DauerDrosselabfluss {
            get {
                return ResourceManager.GetString("DauerDrosselabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer Entlastung ähnelt.
        /// </summary>
        internal static string DauerEntlastung {
            get {
                return ResourceManager.GetString("DauerEntlastung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer: [h] ähnelt.
        /// </summary>
        internal static string DauerInfo {
            get {
                return ResourceManager.GetString("DauerInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer Klärüberlauf ähnelt.
        /// </summary>
        internal static string DauerKlaerueberlauf {
            get {
                return ResourceManager.GetString("DauerKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer Modellregen ähnelt.
        /// </summary>
        internal static string DauerModellregen {
            get {
                return ResourceManager.GetString("DauerModellregen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauerstufe ähnelt.
        /// </summary>
        internal static string Dauerstufe {
            get {
                return ResourceManager.GetString("Dauerstufe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 10 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe10Min {
            get {
                return ResourceManager.GetString("Dauerstufe10Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 120 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe120Min {
            get {
                return ResourceManager.GetString("Dauerstufe120Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 1440 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe1440Min {
            get {
                return ResourceManager.GetString("Dauerstufe1440Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 15 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe15Min {
            get {
                return ResourceManager.GetString("Dauerstufe15Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 180 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe180Min {
            get {
                return ResourceManager.GetString("Dauerstufe180Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 20 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe20Min {
            get {
                return ResourceManager.GetString("Dauerstufe20Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 240 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe240Min {
            get {
                return ResourceManager.GetString("Dauerstufe240Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 30 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe30Min {
            get {
                return ResourceManager.GetString("Dauerstufe30Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 360 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe360Min {
            get {
                return ResourceManager.GetString("Dauerstufe360Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 45 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe45Min {
            get {
                return ResourceManager.GetString("Dauerstufe45Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 480 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe480Min {
            get {
                return ResourceManager.GetString("Dauerstufe480Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 5 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe5Min {
            get {
                return ResourceManager.GetString("Dauerstufe5Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 60 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe60Min {
            get {
                return ResourceManager.GetString("Dauerstufe60Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 720 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe720Min {
            get {
                return ResourceManager.GetString("Dauerstufe720Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 90 Minuten ähnelt.
        /// </summary>
        internal static string Dauerstufe90Min {
            get {
                return ResourceManager.GetString("Dauerstufe90Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 30 Tage ähnelt.
        /// </summary>
        internal static string DauerstufeMaxWiederkehrzeit {
            get {
                return ResourceManager.GetString("DauerstufeMaxWiederkehrzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer Überlauf ähnelt.
        /// </summary>
        internal static string DauerUeberlauf {
            get {
                return ResourceManager.GetString("DauerUeberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer Zulauf ähnelt.
        /// </summary>
        internal static string DauerZulauf {
            get {
                return ResourceManager.GetString("DauerZulauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die davon: mit Einzeleinleiter ähnelt.
        /// </summary>
        internal static string DavonMitEinzeleinleiter {
            get {
                return ResourceManager.GetString("DavonMitEinzeleinleiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die davon: ohne Einzeleinleiter ähnelt.
        /// </summary>
        internal static string DavonOhneEinzeleinleiter {
            get {
                return ResourceManager.GetString("DavonOhneEinzeleinleiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deckelhöhe ähnelt.
        /// </summary>
        internal static string Deckelhohe {
            get {
                return ResourceManager.GetString("Deckelhohe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deckelhöhe eingestellt: [m] ähnelt.
        /// </summary>
        internal static string DeckelhoheInfo {
            get {
                return ResourceManager.GetString("DeckelhoheInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deckelhoehe [m] ähnelt.
        /// </summary>
        internal static string DeckelhoheM {
            get {
                return ResourceManager.GetString("DeckelhoheM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deckelhöhe [m ü.NN] ähnelt.
        /// </summary>
        internal static string DeckelhoheMNN {
            get {
                return ResourceManager.GetString("DeckelhoheMNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 12H ähnelt.
        /// </summary>
        internal static string DEqu12H {
            get {
                return ResourceManager.GetString("DEqu12H", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 12H_100a ähnelt.
        /// </summary>
        internal static string DEqu12H100a {
            get {
                return ResourceManager.GetString("DEqu12H100a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 15Min ähnelt.
        /// </summary>
        internal static string DEqu15Min {
            get {
                return ResourceManager.GetString("DEqu15Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 15Min_100a ähnelt.
        /// </summary>
        internal static string DEqu15Min100a {
            get {
                return ResourceManager.GetString("DEqu15Min100a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 24H ähnelt.
        /// </summary>
        internal static string DEqu24H {
            get {
                return ResourceManager.GetString("DEqu24H", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 24H_100a ähnelt.
        /// </summary>
        internal static string DEqu24H100a {
            get {
                return ResourceManager.GetString("DEqu24H100a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 48H ähnelt.
        /// </summary>
        internal static string DEqu48H {
            get {
                return ResourceManager.GetString("DEqu48H", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 48H_100a ähnelt.
        /// </summary>
        internal static string DEqu48H100a {
            get {
                return ResourceManager.GetString("DEqu48H100a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 60Min ähnelt.
        /// </summary>
        internal static string DEqu60Min {
            get {
                return ResourceManager.GetString("DEqu60Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 60Min_100a ähnelt.
        /// </summary>
        internal static string DEqu60Min100a {
            get {
                return ResourceManager.GetString("DEqu60Min100a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 72H ähnelt.
        /// </summary>
        internal static string DEqu72H {
            get {
                return ResourceManager.GetString("DEqu72H", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D-Äqu 72H_100a ähnelt.
        /// </summary>
        internal static string DEqu72H100a {
            get {
                return ResourceManager.GetString("DEqu72H100a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diagramm ähnelt.
        /// </summary>
        internal static string Diagramm {
            get {
                return ResourceManager.GetString("Diagramm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diagramme ähnelt.
        /// </summary>
        internal static string Diagramme {
            get {
                return ResourceManager.GetString("Diagramme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Differenz ähnelt.
        /// </summary>
        internal static string Differenz {
            get {
                return ResourceManager.GetString("Differenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Direkt ähnelt.
        /// </summary>
        internal static string Direkt {
            get {
                return ResourceManager.GetString("Direkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Doppeltrapez_offen ähnelt.
        /// </summary>
        internal static string DoppeltrapezOffen {
            get {
                return ResourceManager.GetString("DoppeltrapezOffen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DrachenBD-P HEqu 2 DP 2 ähnelt.
        /// </summary>
        internal static string DrachenBDPHEqu2DP2 {
            get {
                return ResourceManager.GetString("DrachenBDPHEqu2DP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drainage ähnelt.
        /// </summary>
        internal static string Drainage {
            get {
                return ResourceManager.GetString("Drainage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dreieck ähnelt.
        /// </summary>
        internal static string Dreieck {
            get {
                return ResourceManager.GetString("Dreieck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drossel ähnelt.
        /// </summary>
        internal static string Drossel {
            get {
                return ResourceManager.GetString("Drossel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drosselabfluss ähnelt.
        /// </summary>
        internal static string Drosselabfluss {
            get {
                return ResourceManager.GetString("Drosselabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drosselabfluss bei Entlastung ähnelt.
        /// </summary>
        internal static string DrosselabflussEntlastung {
            get {
                return ResourceManager.GetString("DrosselabflussEntlastung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drosselabfluss bei Entlastungsbeginn ähnelt.
        /// </summary>
        internal static string DrosselabflussEntlastungStart {
            get {
                return ResourceManager.GetString("DrosselabflussEntlastungStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drosselabfluss beim Maximum des Elementabflusses ähnelt.
        /// </summary>
        internal static string DrosselabflussMaximum {
            get {
                return ResourceManager.GetString("DrosselabflussMaximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drosselleistung ähnelt.
        /// </summary>
        internal static string Drosselleistung {
            get {
                return ResourceManager.GetString("Drosselleistung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drosseln ähnelt.
        /// </summary>
        internal static string Drosseln {
            get {
                return ResourceManager.GetString("Drosseln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstandtyp für Drosselkennlinie ähnelt.
        /// </summary>
        internal static string DrosselWasserstandtyp {
            get {
                return ResourceManager.GetString("DrosselWasserstandtyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Druckabfluss ähnelt.
        /// </summary>
        internal static string Druckabfluss {
            get {
                return ResourceManager.GetString("Druckabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Druckdichter Deckel ähnelt.
        /// </summary>
        internal static string DruckdichterDeckel {
            get {
                return ResourceManager.GetString("DruckdichterDeckel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Druckdichter Deckel eingestellt: [m] ähnelt.
        /// </summary>
        internal static string DruckdichterDeckelInfo {
            get {
                return ResourceManager.GetString("DruckdichterDeckelInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Druckdifferenz ähnelt.
        /// </summary>
        internal static string Druckdifferenz {
            get {
                return ResourceManager.GetString("Druckdifferenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss ähnelt.
        /// </summary>
        internal static string Durchfluss {
            get {
                return ResourceManager.GetString("Durchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss am Modellauslass [l/s] ähnelt.
        /// </summary>
        internal static string DurchflussBetragCBMS {
            get {
                return ResourceManager.GetString("DurchflussBetragCBMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss am Modellauslass [m³/s] ähnelt.
        /// </summary>
        internal static string DurchflussCBMS {
            get {
                return ResourceManager.GetString("DurchflussCBMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss an Elementen ähnelt.
        /// </summary>
        internal static string DurchflusseAnElementen {
            get {
                return ResourceManager.GetString("DurchflusseAnElementen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss max Pu ähnelt.
        /// </summary>
        internal static string DurchflussMaxPu {
            get {
                return ResourceManager.GetString("DurchflussMaxPu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchflussvolumen ähnelt.
        /// </summary>
        internal static string Durchflussvolumen {
            get {
                return ResourceManager.GetString("Durchflussvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchflussvolumen am Modellauslass ähnelt.
        /// </summary>
        internal static string DurchflussvolumenAmEnde {
            get {
                return ResourceManager.GetString("DurchflussvolumenAmEnde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchflussvolumen am Ende [m³] ähnelt.
        /// </summary>
        internal static string DurchflussvolumenAmEnde2 {
            get {
                return ResourceManager.GetString("DurchflussvolumenAmEnde2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchflussvolumen am Modellauslass  [l] ähnelt.
        /// </summary>
        internal static string DurchflussvolumenAmEndeBetragCbm {
            get {
                return ResourceManager.GetString("DurchflussvolumenAmEndeBetragCbm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchflussvolumen am Modellauslass [m³] ähnelt.
        /// </summary>
        internal static string DurchflussvolumenAmEndeCbm {
            get {
                return ResourceManager.GetString("DurchflussvolumenAmEndeCbm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchflussvolumina an Elementen ähnelt.
        /// </summary>
        internal static string DurchflussvoluminaAnElementen {
            get {
                return ResourceManager.GetString("DurchflussvoluminaAnElementen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss WKZ ähnelt.
        /// </summary>
        internal static string DurchflussWKZ {
            get {
                return ResourceManager.GetString("DurchflussWKZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchmesser ähnelt.
        /// </summary>
        internal static string Durchmesser {
            get {
                return ResourceManager.GetString("Durchmesser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchmesser Mm ähnelt.
        /// </summary>
        internal static string DurchmesserMm {
            get {
                return ResourceManager.GetString("DurchmesserMm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DWA ähnelt.
        /// </summary>
        internal static string DWA {
            get {
                return ResourceManager.GetString("DWA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dynamische Welle ähnelt.
        /// </summary>
        internal static string DynamischeWelle {
            get {
                return ResourceManager.GetString("DynamischeWelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abwasser gewerblich ähnelt.
        /// </summary>
        internal static string EELAbwasserGewerblich {
            get {
                return ResourceManager.GetString("EELAbwasserGewerblich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abwasser häuslich ähnelt.
        /// </summary>
        internal static string EELAbwasserHaeuslich {
            get {
                return ResourceManager.GetString("EELAbwasserHaeuslich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abwasser Industrie ähnelt.
        /// </summary>
        internal static string EELAbwasserIndustrie {
            get {
                return ResourceManager.GetString("EELAbwasserIndustrie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abwasser Regen ähnelt.
        /// </summary>
        internal static string EELAbwasserRegen {
            get {
                return ResourceManager.GetString("EELAbwasserRegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamtanzahl alle ähnelt.
        /// </summary>
        internal static string EELGesamtanzahlAlle {
            get {
                return ResourceManager.GetString("EELGesamtanzahlAlle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamtanzahl MW ähnelt.
        /// </summary>
        internal static string EELGesamtanzahlMW {
            get {
                return ResourceManager.GetString("EELGesamtanzahlMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamtanzahl RW ähnelt.
        /// </summary>
        internal static string EELGesamtanzahlRW {
            get {
                return ResourceManager.GetString("EELGesamtanzahlRW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamtanzahl SW ähnelt.
        /// </summary>
        internal static string EELGesamtanzahlSW {
            get {
                return ResourceManager.GetString("EELGesamtanzahlSW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herkunft alle ähnelt.
        /// </summary>
        internal static string EELHerkunftAlle {
            get {
                return ResourceManager.GetString("EELHerkunftAlle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herkunft MW ähnelt.
        /// </summary>
        internal static string EELHerkunftMW {
            get {
                return ResourceManager.GetString("EELHerkunftMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herkunft RW ähnelt.
        /// </summary>
        internal static string EELHerkunftRW {
            get {
                return ResourceManager.GetString("EELHerkunftRW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herkunft SW ähnelt.
        /// </summary>
        internal static string EELHerkunftSW {
            get {
                return ResourceManager.GetString("EELHerkunftSW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Effektiver Regen ähnelt.
        /// </summary>
        internal static string EffektiverRegen {
            get {
                return ResourceManager.GetString("EffektiverRegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Effektivregen ähnelt.
        /// </summary>
        internal static string EffektivRegen {
            get {
                return ResourceManager.GetString("EffektivRegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ei-BD-P HEqu 2 DP 3 ähnelt.
        /// </summary>
        internal static string EiBDPHEqu2DP3 {
            get {
                return ResourceManager.GetString("EiBDPHEqu2DP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ei-breit-BD-P HEqu 2 DP 2 Pu 5 ähnelt.
        /// </summary>
        internal static string EiBreitBDPHEqu2DP2Pu5 {
            get {
                return ResourceManager.GetString("EiBreitBDPHEqu2DP2Pu5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ei-gedrückt-BD-P HEqu 2 DP 2 ähnelt.
        /// </summary>
        internal static string EiGedrucktBDPHEqu2DP2 {
            get {
                return ResourceManager.GetString("EiGedrucktBDPHEqu2DP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigenschaft ähnelt.
        /// </summary>
        internal static string Eigenschaft {
            get {
                return ResourceManager.GetString("Eigenschaft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitbegrenzung ähnelt.
        /// </summary>
        internal static string Einleitbegrenzung {
            get {
                return ResourceManager.GetString("Einleitbegrenzung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einschalthöhe ähnelt.
        /// </summary>
        internal static string Einschalthohe {
            get {
                return ResourceManager.GetString("Einschalthohe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einschalthöhe: [m] ähnelt.
        /// </summary>
        internal static string EinschalthoheInfo {
            get {
                return ResourceManager.GetString("EinschalthoheInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau ähnelt.
        /// </summary>
        internal static string Einstau {
            get {
                return ResourceManager.GetString("Einstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau an ähnelt.
        /// </summary>
        internal static string EinstauAn {
            get {
                return ResourceManager.GetString("EinstauAn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstaudauer ähnelt.
        /// </summary>
        internal static string Einstaudauer {
            get {
                return ResourceManager.GetString("Einstaudauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstaudauer ähnelt.
        /// </summary>
        internal static string EinstauDauer2 {
            get {
                return ResourceManager.GetString("EinstauDauer2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstaudauer: [min] ähnelt.
        /// </summary>
        internal static string EinstaudauerInfo {
            get {
                return ResourceManager.GetString("EinstaudauerInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstaudauer (min) ähnelt.
        /// </summary>
        internal static string EinstaudauerMin {
            get {
                return ResourceManager.GetString("EinstaudauerMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstauhäufigkeit ähnelt.
        /// </summary>
        internal static string Einstauhaufigkeit {
            get {
                return ResourceManager.GetString("Einstauhaufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau über Überstau ähnelt.
        /// </summary>
        internal static string EinstauKUberstau {
            get {
                return ResourceManager.GetString("EinstauKUberstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau über Überstau ähnelt.
        /// </summary>
        internal static string EinstauÜberstau {
            get {
                return ResourceManager.GetString("EinstauÜberstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau über Überstau über Bagatellgrenze ähnelt.
        /// </summary>
        internal static string EinstauÜberstauUeberBagatellgrenze {
            get {
                return ResourceManager.GetString("EinstauÜberstauUeberBagatellgrenze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau über Überstau ähnelt.
        /// </summary>
        internal static string EinstauUeberstau {
            get {
                return ResourceManager.GetString("EinstauUeberstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau X ähnelt.
        /// </summary>
        internal static string EinstauX {
            get {
                return ResourceManager.GetString("EinstauX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einwohner ähnelt.
        /// </summary>
        internal static string Einwohner {
            get {
                return ResourceManager.GetString("Einwohner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einwohnerdichte ähnelt.
        /// </summary>
        internal static string Einwohnerdichte {
            get {
                return ResourceManager.GetString("Einwohnerdichte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einwohnerdichte ähnelt.
        /// </summary>
        internal static string EinwohnerDichte2 {
            get {
                return ResourceManager.GetString("EinwohnerDichte2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einwohner gesamt ähnelt.
        /// </summary>
        internal static string EinwohnerGesamt {
            get {
                return ResourceManager.GetString("EinwohnerGesamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einwohner: EW ähnelt.
        /// </summary>
        internal static string EinwohnerInfo {
            get {
                return ResourceManager.GetString("EinwohnerInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter ähnelt.
        /// </summary>
        internal static string Einzeleinleiter {
            get {
                return ResourceManager.GetString("Einzeleinleiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter direkt ähnelt.
        /// </summary>
        internal static string EinzeleinleiterDirekt {
            get {
                return ResourceManager.GetString("EinzeleinleiterDirekt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter direkt ähnelt.
        /// </summary>
        internal static string EinzeleinleiterDirekt10 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDirekt10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter Einwohner ähnelt.
        /// </summary>
        internal static string EinzeleinleiterEinwohner {
            get {
                return ResourceManager.GetString("EinzeleinleiterEinwohner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter EW ähnelt.
        /// </summary>
        internal static string EinzeleinleiterEinwohner10 {
            get {
                return ResourceManager.GetString("EinzeleinleiterEinwohner10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter Frischwasser ähnelt.
        /// </summary>
        internal static string EinzeleinleiterFrischwasser {
            get {
                return ResourceManager.GetString("EinzeleinleiterFrischwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter Frischwasser Max ähnelt.
        /// </summary>
        internal static string EinzeleinleiterFrischwasser10 {
            get {
                return ResourceManager.GetString("EinzeleinleiterFrischwasser10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter Herkunft ähnelt.
        /// </summary>
        internal static string EinzeleinleiterHerkunft {
            get {
                return ResourceManager.GetString("EinzeleinleiterHerkunft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter Siedlungstyp ähnelt.
        /// </summary>
        internal static string EinzeleinleiterSiedlungstyp {
            get {
                return ResourceManager.GetString("EinzeleinleiterSiedlungstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter Siedlungstyp ähnelt.
        /// </summary>
        internal static string EinzeleinleiterSiedlungstyp10 {
            get {
                return ResourceManager.GetString("EinzeleinleiterSiedlungstyp10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter Übersicht Haltungen ähnelt.
        /// </summary>
        internal static string EinzeleinleiterUbersichtHaltungen {
            get {
                return ResourceManager.GetString("EinzeleinleiterUbersichtHaltungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter Zufluss ähnelt.
        /// </summary>
        internal static string EinzeleinleiterZufluss {
            get {
                return ResourceManager.GetString("EinzeleinleiterZufluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzelereignis ähnelt.
        /// </summary>
        internal static string Einzelereignis {
            get {
                return ResourceManager.GetString("Einzelereignis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzelfläche ähnelt.
        /// </summary>
        internal static string Einzelflaeche {
            get {
                return ResourceManager.GetString("Einzelflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzel-Langzeitparameter ähnelt.
        /// </summary>
        internal static string EinzelLangzeitparameter {
            get {
                return ResourceManager.GetString("EinzelLangzeitparameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsfläche ähnelt.
        /// </summary>
        internal static string Einzugsflaeche {
            get {
                return ResourceManager.GetString("Einzugsflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsflächen Abflussbeiwert [%] ähnelt.
        /// </summary>
        internal static string EinzugsFlaecheAbflussbeiwertProz {
            get {
                return ResourceManager.GetString("EinzugsFlaecheAbflussbeiwertProz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsflächen Abfluss [mm] ähnelt.
        /// </summary>
        internal static string EinzugsFlaecheAbflussMm {
            get {
                return ResourceManager.GetString("EinzugsFlaecheAbflussMm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsflächen Brutto-Ns [mm] ähnelt.
        /// </summary>
        internal static string EinzugsFlaecheBruttoNsMm {
            get {
                return ResourceManager.GetString("EinzugsFlaecheBruttoNsMm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsgebiet ähnelt.
        /// </summary>
        internal static string Einzugsgebiet {
            get {
                return ResourceManager.GetString("Einzugsgebiet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsgebiet ähnelt.
        /// </summary>
        internal static string Einzugsgebiet1 {
            get {
                return ResourceManager.GetString("Einzugsgebiet1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsgebiet Bauwerk ähnelt.
        /// </summary>
        internal static string EinzugsgebietBauwerk {
            get {
                return ResourceManager.GetString("EinzugsgebietBauwerk", resourceCulture);
            }
        }
        
        internal static string EinzugsgebietInfo {
            get {
                return ResourceManager.GetString("EinzugsgebietInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ei--überhöht- BD-P HEqu 2 DP 3 Pu 5 ähnelt.
        /// </summary>
        internal static string EiUberhohtBDPHEqu2DP3Pu5 {
            get {
                return ResourceManager.GetString("EiUberhohtBDPHEqu2DP3Pu5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Langzeit-relevanter Wert ähnelt.
        /// </summary>
        internal static string ELangzeitRelevanterWert {
            get {
                return ResourceManager.GetString("ELangzeitRelevanterWert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Element ähnelt.
        /// </summary>
        internal static string Element {
            get {
                return ResourceManager.GetString("Element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss im Elementauslass ähnelt.
        /// </summary>
        internal static string ElementDurchfluss {
            get {
                return ResourceManager.GetString("ElementDurchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchflussvolumen am Elementauslass ähnelt.
        /// </summary>
        internal static string ElementDurchflussvolumen {
            get {
                return ResourceManager.GetString("ElementDurchflussvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauwerke ähnelt.
        /// </summary>
        internal static string ElementeBauwerke {
            get {
                return ResourceManager.GetString("ElementeBauwerke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geschwindigkeit im Elementauslass ähnelt.
        /// </summary>
        internal static string ElementGeschwindigkeit {
            get {
                return ResourceManager.GetString("ElementGeschwindigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Element-Name ähnelt.
        /// </summary>
        internal static string Elementname {
            get {
                return ResourceManager.GetString("Elementname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Elementtyp ähnelt.
        /// </summary>
        internal static string Elementtyp {
            get {
                return ResourceManager.GetString("Elementtyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand im Elementauslass ähnelt.
        /// </summary>
        internal static string ElementWasserstandOben {
            get {
                return ResourceManager.GetString("ElementWasserstandOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand am Elementeinlass ähnelt.
        /// </summary>
        internal static string ElementWasserstandUnten {
            get {
                return ResourceManager.GetString("ElementWasserstandUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende ähnelt.
        /// </summary>
        internal static string Ende {
            get {
                return ResourceManager.GetString("Ende", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende Beckenüberlauf ähnelt.
        /// </summary>
        internal static string EndeBeckenueberlauf {
            get {
                return ResourceManager.GetString("EndeBeckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende der Simulation ähnelt.
        /// </summary>
        internal static string EndeDerSimulation {
            get {
                return ResourceManager.GetString("EndeDerSimulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende Drosselabfluss ähnelt.
        /// </summary>
        internal static string EndeDrosselabfluss {
            get {
                return ResourceManager.GetString("EndeDrosselabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende Durchfluss ähnelt.
        /// </summary>
        internal static string EndeDurchfluss {
            get {
                return ResourceManager.GetString("EndeDurchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende Durchfluss 
        ///[Simulationszeitschritte] ähnelt.
        /// </summary>
        internal static string EndeDurchflussInfo {
            get {
                return ResourceManager.GetString("EndeDurchflussInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende Klärüberlauf ähnelt.
        /// </summary>
        internal static string EndeKlaerueberlauf {
            get {
                return ResourceManager.GetString("EndeKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende des Regenereignisses ähnelt.
        /// </summary>
        internal static string EndeRegenereignis {
            get {
                return ResourceManager.GetString("EndeRegenereignis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende des Regenzeitraums ähnelt.
        /// </summary>
        internal static string EndeRegenzeitraum {
            get {
                return ResourceManager.GetString("EndeRegenzeitraum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende des Regenzeitraums  [ddmmjjjj] ähnelt.
        /// </summary>
        internal static string EndeRegenzeitraumDP {
            get {
                return ResourceManager.GetString("EndeRegenzeitraumDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende Zulauf ähnelt.
        /// </summary>
        internal static string EndeZulauf {
            get {
                return ResourceManager.GetString("EndeZulauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entlastung ähnelt.
        /// </summary>
        internal static string Entlastung {
            get {
                return ResourceManager.GetString("Entlastung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entlastungsdauer ähnelt.
        /// </summary>
        internal static string Entlastungsdauer {
            get {
                return ResourceManager.GetString("Entlastungsdauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entlastungsfracht ähnelt.
        /// </summary>
        internal static string Entlastungsfracht {
            get {
                return ResourceManager.GetString("Entlastungsfracht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entlastungsvolumen ähnelt.
        /// </summary>
        internal static string Entlastungsvolumen {
            get {
                return ResourceManager.GetString("Entlastungsvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisanfang ähnelt.
        /// </summary>
        internal static string Ereignisanfang {
            get {
                return ResourceManager.GetString("Ereignisanfang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisbilanz ähnelt.
        /// </summary>
        internal static string Ereignisbilanz {
            get {
                return ResourceManager.GetString("Ereignisbilanz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisbilanz Bauwerke ähnelt.
        /// </summary>
        internal static string EreignisbilanzBauwerke {
            get {
                return ResourceManager.GetString("EreignisbilanzBauwerke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisbilanz Gesamtfracht ähnelt.
        /// </summary>
        internal static string EreignisbilanzGesamtfracht {
            get {
                return ResourceManager.GetString("EreignisbilanzGesamtfracht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisbilanz Häufigkeiten ähnelt.
        /// </summary>
        internal static string EreignisbilanzHaeufigkeiten {
            get {
                return ResourceManager.GetString("EreignisbilanzHaeufigkeiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisbilanz Häufigkeiten Bauwerke ähnelt.
        /// </summary>
        internal static string EreignisbilanzHaeufigkeitenBauwerke {
            get {
                return ResourceManager.GetString("EreignisbilanzHaeufigkeitenBauwerke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisbilanzierung ähnelt.
        /// </summary>
        internal static string Ereignisbilanzierung {
            get {
                return ResourceManager.GetString("Ereignisbilanzierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisbilanzierung individuell ähnelt.
        /// </summary>
        internal static string EreignisbilanzierungIndividuell {
            get {
                return ResourceManager.GetString("EreignisbilanzierungIndividuell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisbilanzierung individuell: Ereignis zwischen Datum1 und Datum2  ähnelt.
        /// </summary>
        internal static string EreignisbilanzierungIndividuellInfo1 {
            get {
                return ResourceManager.GetString("EreignisbilanzierungIndividuellInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisbilanzierung: Ereignis zwischen Anfang_Regenzeitraum und Ende_Regenzeitraum  ähnelt.
        /// </summary>
        internal static string EreignisbilanzierungInfo1 {
            get {
                return ResourceManager.GetString("EreignisbilanzierungInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisbilanzparameter ähnelt.
        /// </summary>
        internal static string EreignisbilanzParameter {
            get {
                return ResourceManager.GetString("EreignisbilanzParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoff im Ereignissbilanz ähnelt.
        /// </summary>
        internal static string EreignisbilanzStoff {
            get {
                return ResourceManager.GetString("EreignisbilanzStoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisdaten, bezogen auf Haltungen ähnelt.
        /// </summary>
        internal static string Ereignisdaten {
            get {
                return ResourceManager.GetString("Ereignisdaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisdaten, bezogen auf Bauwerke und Haltungen ähnelt.
        /// </summary>
        internal static string EreignisdatenDerHaltungen {
            get {
                return ResourceManager.GetString("EreignisdatenDerHaltungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisende: [d.M.yyyy] ähnelt.
        /// </summary>
        internal static string Ereignisende {
            get {
                return ResourceManager.GetString("Ereignisende", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisende (dd.mm.jjjj) ähnelt.
        /// </summary>
        internal static string Ereignisende2 {
            get {
                return ResourceManager.GetString("Ereignisende2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignis: [dd.MM.yyyy] ähnelt.
        /// </summary>
        internal static string EreignisIndividuell {
            get {
                return ResourceManager.GetString("EreignisIndividuell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignis Nr. ähnelt.
        /// </summary>
        internal static string EreignisNr {
            get {
                return ResourceManager.GetString("EreignisNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignis-Nr. ähnelt.
        /// </summary>
        internal static string EreignisNrPu {
            get {
                return ResourceManager.GetString("EreignisNrPu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisse ähnelt.
        /// </summary>
        internal static string Ereignisse {
            get {
                return ResourceManager.GetString("Ereignisse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisse Beckenüberlauf ähnelt.
        /// </summary>
        internal static string EreignisseBeckenueberlauf {
            get {
                return ResourceManager.GetString("EreignisseBeckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisse Entlastung ähnelt.
        /// </summary>
        internal static string EreignisseEntlastung {
            get {
                return ResourceManager.GetString("EreignisseEntlastung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisse Klärüberlauf ähnelt.
        /// </summary>
        internal static string EreignisseKlaerueberlauf {
            get {
                return ResourceManager.GetString("EreignisseKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisse Überlauf ähnelt.
        /// </summary>
        internal static string EreignisseUeberlauf {
            get {
                return ResourceManager.GetString("EreignisseUeberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erforderliches Gesamtvolumen ähnelt.
        /// </summary>
        internal static string ErforderlichesGesamtvolumen {
            get {
                return ResourceManager.GetString("ErforderlichesGesamtvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnis ähnelt.
        /// </summary>
        internal static string Ergebnis {
            get {
                return ResourceManager.GetString("Ergebnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei ähnelt.
        /// </summary>
        internal static string Ergebnisdatei {
            get {
                return ResourceManager.GetString("Ergebnisdatei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei im CSV-Format ähnelt.
        /// </summary>
        internal static string ErgebnisdateiImCSVFormat {
            get {
                return ResourceManager.GetString("ErgebnisdateiImCSVFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei von EXTRAN ähnelt.
        /// </summary>
        internal static string ErgebnisdateiVonEXTRAN {
            get {
                return ResourceManager.GetString("ErgebnisdateiVonEXTRAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei von EXTRAN-Datenpool ähnelt.
        /// </summary>
        internal static string ErgebnisdateiVonEXTRANDP {
            get {
                return ResourceManager.GetString("ErgebnisdateiVonEXTRANDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei von EXTRAN-V-Datenpools ähnelt.
        /// </summary>
        internal static string ErgebnisdateiVonEXTRAVDP {
            get {
                return ResourceManager.GetString("ErgebnisdateiVonEXTRAVDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei von HYSTEM ähnelt.
        /// </summary>
        internal static string ErgebnisdateiVonHYSTEM {
            get {
                return ResourceManager.GetString("ErgebnisdateiVonHYSTEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei von HYSTEM-Datenpool ähnelt.
        /// </summary>
        internal static string ErgebnisdateiVonHYSTEMDP {
            get {
                return ResourceManager.GetString("ErgebnisdateiVonHYSTEMDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei von HYSTEM im CSV-Format ähnelt.
        /// </summary>
        internal static string ErgebnisdateiVonHYSTEMImCSVFormat {
            get {
                return ResourceManager.GetString("ErgebnisdateiVonHYSTEMImCSVFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei von HYSTEM im CSV-Format ähnelt.
        /// </summary>
        internal static string ErgebnisdateiVonHYSTEMImCSVFormatDP {
            get {
                return ResourceManager.GetString("ErgebnisdateiVonHYSTEMImCSVFormatDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei von ZEBEV ähnelt.
        /// </summary>
        internal static string ErgebnisdateiVonZEBEV {
            get {
                return ResourceManager.GetString("ErgebnisdateiVonZEBEV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei von ZEBEV-Datenpool ähnelt.
        /// </summary>
        internal static string ErgebnisdateiVonZEBEVDP {
            get {
                return ResourceManager.GetString("ErgebnisdateiVonZEBEVDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatei Vorprogramm ähnelt.
        /// </summary>
        internal static string ErgebnisdateiVorprogramm {
            get {
                return ResourceManager.GetString("ErgebnisdateiVorprogramm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisdatenbank ähnelt.
        /// </summary>
        internal static string Ergebnisdatenbank {
            get {
                return ResourceManager.GetString("Ergebnisdatenbank", resourceCulture);
            }
        }
    }
}

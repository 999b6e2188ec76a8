namespace Evdania.Kosim.View.BaseInfoResX {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
  "System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class A102Info {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal A102Info() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.Kosim.View.BaseInfoResX.A102Info", typeof(A102Info).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen mit Hilfe dieser stark typisierten Ressourcenklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AbgeminderteFläche ähnelt.
        /// </summary>
        internal static string AbgeminderteFlaeche {
            get {
                return ResourceManager.GetString("AbgeminderteFlaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abflussparameter ähnelt.
        /// </summary>
        internal static string AbgeminderteFlaecheCategory {
            get {
                return ResourceManager.GetString("AbgeminderteFlaecheCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abgeminderte befestigte Fläche der gewählte befestigte Fläche gemäß DWA-A 117 ähnelt.
        ///{formelzeichen}.
        /// </summary>
        internal static string AbgeminderteFlaecheDescription {
            get {
                return ResourceManager.GetString("AbgeminderteFlaecheDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AbmindFaktorFD ähnelt.
        /// </summary>
        internal static string AbmindFaktorFD {
            get {
                return ResourceManager.GetString("AbmindFaktorFD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abflussparameter ähnelt.
        /// </summary>
        internal static string AbmindFaktorFDCategory {
            get {
                return ResourceManager.GetString("AbmindFaktorFDCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ ] ähnelt.
        /// </summary>
        internal static string AbmindFaktorFDDescription {
            get {
                return ResourceManager.GetString("AbmindFaktorFDDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AFSRW ähnelt.
        /// </summary>
        internal static string AFSRW {
            get {
                return ResourceManager.GetString("AFSRW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter zur Stoffberechnung ähnelt.
        /// </summary>
        internal static string AFSRWCategory {
            get {
                return ResourceManager.GetString("AFSRWCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Teilchengrößenverteilung für Abwasser ähnelt.
        /// </summary>
        internal static string AFSRWDescription {
            get {
                return ResourceManager.GetString("AFSRWDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AFSTW ähnelt.
        /// </summary>
        internal static string AFSTW {
            get {
                return ResourceManager.GetString("AFSTW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter zur Stoffberechnung ähnelt.
        /// </summary>
        internal static string AFSTWCategory {
            get {
                return ResourceManager.GetString("AFSTWCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die abfs konzentration im trockenwetter ähnelt.
        /// </summary>
        internal static string AFSTWDescription {
            get {
                return ResourceManager.GetString("AFSTWDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AnteilBelastungsKategorie1 ähnelt.
        /// </summary>
        internal static string AnteilBelastungsKategorie1 {
            get {
                return ResourceManager.GetString("AnteilBelastungsKategorie1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingansbelastung ähnelt.
        /// </summary>
        internal static string AnteilBelastungsKategorie1Category {
            get {
                return ResourceManager.GetString("AnteilBelastungsKategorie1Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ ] ähnelt.
        /// </summary>
        internal static string AnteilBelastungsKategorie1Description {
            get {
                return ResourceManager.GetString("AnteilBelastungsKategorie1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KAAnteilBelastungsKategorie2 ähnelt.
        /// </summary>
        internal static string AnteilBelastungsKategorie2 {
            get {
                return ResourceManager.GetString("AnteilBelastungsKategorie2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingansbelastung ähnelt.
        /// </summary>
        internal static string AnteilBelastungsKategorie2Category {
            get {
                return ResourceManager.GetString("AnteilBelastungsKategorie2Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ ] ähnelt.
        /// </summary>
        internal static string AnteilBelastungsKategorie2Description {
            get {
                return ResourceManager.GetString("AnteilBelastungsKategorie2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KAAnteilBelastungsKategorie3 ähnelt.
        /// </summary>
        internal static string AnteilBelastungsKategorie3 {
            get {
                return ResourceManager.GetString("AnteilBelastungsKategorie3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingansbelastung ähnelt.
        /// </summary>
        internal static string AnteilBelastungsKategorie3Category {
            get {
                return ResourceManager.GetString("AnteilBelastungsKategorie3Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ ] ähnelt.
        /// </summary>
        internal static string AnteilBelastungsKategorie3Description {
            get {
                return ResourceManager.GetString("AnteilBelastungsKategorie3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Au ähnelt.
        /// </summary>
        internal static string Au {
            get {
                return ResourceManager.GetString("Au", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter zur Schlammbildung und Konzentration ähnelt.
        /// </summary>
        internal static string AuCategory {
            get {
                return ResourceManager.GetString("AuCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Faulraumausnutzung ähnelt.
        /// </summary>
        internal static string AuDescription {
            get {
                return ResourceManager.GetString("AuDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        internal static string Beschreibung {
            get {
                return ResourceManager.GetString("Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kategorie ähnelt.
        /// </summary>
        internal static string BeschreibungCategory {
            get {
                return ResourceManager.GetString("BeschreibungCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        internal static string BeschreibungDescription {
            get {
                return ResourceManager.GetString("BeschreibungDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string Bezeichnung {
            get {
                return ResourceManager.GetString("Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kategorie ähnelt.
        /// </summary>
        internal static string BezeichnungCategory {
            get {
                return ResourceManager.GetString("BezeichnungCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string BezeichnungDescription {
            get {
                return ResourceManager.GetString("BezeichnungDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BRAFS ähnelt.
        /// </summary>
        internal static string BRAFS {
            get {
                return ResourceManager.GetString("BRAFS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter zur Schlammbildung und Konzentration ähnelt.
        /// </summary>
        internal static string BRAFSCategory {
            get {
                return ResourceManager.GetString("BRAFSCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Faktor zur Zugabe von biologischem Schlamm ähnelt.
        /// </summary>
        internal static string BRAFSDescription {
            get {
                return ResourceManager.GetString("BRAFSDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CSB ähnelt.
        /// </summary>
        internal static string CSB {
            get {
                return ResourceManager.GetString("CSB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter zur Schlammbildung und Konzentration ähnelt.
        /// </summary>
        internal static string CSBCategory {
            get {
                return ResourceManager.GetString("CSBCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Biomasseertrag ähnelt.
        /// </summary>
        internal static string CSBDescription {
            get {
                return ResourceManager.GetString("CSBDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CsbEntlKonzentration ähnelt.
        /// </summary>
        internal static string CsbEntlKonzentration {
            get {
                return ResourceManager.GetString("CsbEntlKonzentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abwasserbehandlung im Mischsystem S. 215 Aufgabe 2.17 ähnelt.
        /// </summary>
        internal static string CsbEntlKonzentrationCategory {
            get {
                return ResourceManager.GetString("CsbEntlKonzentrationCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ ] ähnelt.
        /// </summary>
        internal static string CsbEntlKonzentrationDescription {
            get {
                return ResourceManager.GetString("CsbEntlKonzentrationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DmalI ähnelt.
        /// </summary>
        internal static string DmalI {
            get {
                return ResourceManager.GetString("DmalI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherparameter ähnelt.
        /// </summary>
        internal static string DmalICategory {
            get {
                return ResourceManager.GetString("DmalICategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ ] ähnelt.
        /// </summary>
        internal static string DmalIDescription {
            get {
                return ResourceManager.GetString("DmalIDescription", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die EntlastungsfrachtAFS ähnelt.
        /// </summary>
        internal static string EntlastungsfrachtAFS {
            get {
                return ResourceManager.GetString("EntlastungsfrachtAFS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffentlastung ähnelt.
        /// </summary>
        internal static string EntlastungsfrachtAFSCategory {
            get {
                return ResourceManager.GetString("EntlastungsfrachtAFSCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffaustrag [g/E,d] ähnelt.
        /// </summary>
        internal static string EntlastungsfrachtAFSDescription {
            get {
                return ResourceManager.GetString("EntlastungsfrachtAFSDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entlastungsfracht ähnelt.
        /// </summary>
        internal static string EntlastungsfrachtCategory {
            get {
                return ResourceManager.GetString("EntlastungsfrachtCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [g/E,d]	 ähnelt.
        /// </summary>
        internal static string EntlastungsfrachtDescription {
            get {
                return ResourceManager.GetString("EntlastungsfrachtDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entlastungsrate ähnelt.
        /// </summary>
        internal static string Entlastungsrate {
            get {
                return ResourceManager.GetString("Entlastungsrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abgleichparameter der Modelle ähnelt.
        /// </summary>
        internal static string EntlastungsrateCategory {
            get {
                return ResourceManager.GetString("EntlastungsrateCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entlastungsrate [werte] ähnelt.
        /// </summary>
        internal static string EntlastungsrateDescription {
            get {
                return ResourceManager.GetString("EntlastungsrateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FliesszeitMax ähnelt.
        /// </summary>
        internal static string FliesszeitMax {
            get {
                return ResourceManager.GetString("FliesszeitMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterparameter ähnelt.
        /// </summary>
        internal static string FliesszeitMaxCategory {
            get {
                return ResourceManager.GetString("FliesszeitMaxCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fliesszeit netzwerk ähnelt.
        /// </summary>
        internal static string FliesszeitMaxDescription {
            get {
                return ResourceManager.GetString("FliesszeitMaxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GesamtStoffaustragWGA ähnelt.
        /// </summary>
        internal static string GesamtStoffaustragWGA {
            get {
                return ResourceManager.GetString("GesamtStoffaustragWGA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter zur Stoffberechnung ähnelt.
        /// </summary>
        internal static string GesamtStoffaustragWGACategory {
            get {
                return ResourceManager.GetString("GesamtStoffaustragWGACategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WGA 1 Gesamtstoffabsenkung durch im Zulauf zu Regenbecken geplante Maßnahmen: Einrichtungen 1. Art nach Aufstellungsrichtlinie Gesamtstoffabsenkung ähnelt.
        /// </summary>
        internal static string GesamtStoffaustragWGADescription {
            get {
                return ResourceManager.GetString("GesamtStoffaustragWGADescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GesamtvolumenErforderlich ähnelt.
        /// </summary>
        internal static string GesamtvolumenErforderlich {
            get {
                return ResourceManager.GetString("GesamtvolumenErforderlich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GesamtvolumenErforderlich ähnelt.
        /// </summary>
        internal static string GesamtvolumenErforderlichCategory {
            get {
                return ResourceManager.GetString("GesamtvolumenErforderlichCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamtvolumen erforderlich ähnelt.
        /// </summary>
        internal static string GesamtvolumenErforderlichDescription {
            get {
                return ResourceManager.GetString("GesamtvolumenErforderlichDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GewaehltesVolumen ähnelt.
        /// </summary>
        internal static string GewaehltesVolumen {
            get {
                return ResourceManager.GetString("GewaehltesVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anrechenbares Volumen: Ausgewähltes Volumen aus der Bauwerkstypauswahl ist kleiner als das erforderliche Volumen. ähnelt.
        /// </summary>
        internal static string GewaehltesVolumenAlsVorhandenesEintragen {
            get {
                return ResourceManager.GetString("GewaehltesVolumenAlsVorhandenesEintragen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenbemessung ähnelt.
        /// </summary>
        internal static string GewaehltesVolumenAlsVorhandenesEintragenCategory {
            get {
                return ResourceManager.GetString("GewaehltesVolumenAlsVorhandenesEintragenCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anrechenbares Volumen: Ausgewähltes Volumen aus der Bauwerkstypauswahl ist kleiner als das erforderliche Volumen. ähnelt.
        /// </summary>
        internal static string GewaehltesVolumenAlsVorhandenesEintragenDescription {
            get {
                return ResourceManager.GetString("GewaehltesVolumenAlsVorhandenesEintragenDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GewaehltesVolumen ähnelt.
        /// </summary>
        internal static string GewaehltesVolumenCategory {
            get {
                return ResourceManager.GetString("GewaehltesVolumenCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aus der Bauwerkstypauswahl gewähltes Volumen [V] ähnelt.
        /// </summary>
        internal static string GewaehltesVolumenDescription {
            get {
                return ResourceManager.GetString("GewaehltesVolumenDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HNA ähnelt.
        /// </summary>
        internal static string HNA {
            get {
                return ResourceManager.GetString("HNA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserspiegellagen im Regenbecken und im Unterwasser ähnelt.
        /// </summary>
        internal static string HNACategory {
            get {
                return ResourceManager.GetString("HNACategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hydraulische Nachweis ähnelt.
        /// </summary>
        internal static string HNADescription {
            get {
                return ResourceManager.GetString("HNADescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MwbwTyp ähnelt.
        /// </summary>
        internal static string Mischwasserbauwerktyp {
            get {
                return ResourceManager.GetString("Mischwasserbauwerktyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string MischwasserbauwerktypCategory {
            get {
                return ResourceManager.GetString("MischwasserbauwerktypCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stauraumkanal mit Drosselschacht U-förmig mit Fangrechen am Drosselschacht-Einlauf ähnelt.
        /// </summary>
        internal static string MischwasserbauwerktypDescription {
            get {
                return ResourceManager.GetString("MischwasserbauwerktypDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MNQ ähnelt.
        /// </summary>
        internal static string MNQ {
            get {
                return ResourceManager.GetString("MNQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterparameter ähnelt.
        /// </summary>
        internal static string MNQCategory {
            get {
                return ResourceManager.GetString("MNQCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mittlerer Trockenwetterabfluss ähnelt.
        /// </summary>
        internal static string MNQDescription {
            get {
                return ResourceManager.GetString("MNQDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MNQOhneBeruecksichtigung ähnelt.
        /// </summary>
        internal static string MNQOhneBeruecksichtigung {
            get {
                return ResourceManager.GetString("MNQOhneBeruecksichtigung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bemessung nach DWA-A 128 ähnelt.
        /// </summary>
        internal static string MNQOhneBeruecksichtigungCategory {
            get {
                return ResourceManager.GetString("MNQOhneBeruecksichtigungCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MNQO ist der mittlere Trockenwetterabfluss im Zu- bzw. Prüfkanal unmittelbar oberhalb des Drosselschachts. U [m/s] ähnelt.
        /// </summary>
        internal static string MNQOhneBeruecksichtigungDescription {
            get {
                return ResourceManager.GetString("MNQOhneBeruecksichtigungDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ModelSpezStoffaustragWGA ähnelt.
        /// </summary>
        internal static string ModelSpezStoffaustragWGA {
            get {
                return ResourceManager.GetString("ModelSpezStoffaustragWGA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter zur Stoffberechnung ähnelt.
        /// </summary>
        internal static string ModelSpezStoffaustragWGACategory {
            get {
                return ResourceManager.GetString("ModelSpezStoffaustragWGACategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WGA 1 Modellierte Gesamtstoffabsenkung ähnelt.
        /// </summary>
        internal static string ModelSpezStoffaustragWGADescription {
            get {
                return ResourceManager.GetString("ModelSpezStoffaustragWGADescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NeigungMitt ähnelt.
        /// </summary>
        internal static string NeigungMitt {
            get {
                return ResourceManager.GetString("NeigungMitt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherparameter ähnelt.
        /// </summary>
        internal static string NeigungMittCategory {
            get {
                return ResourceManager.GetString("NeigungMittCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ ] ähnelt.
        /// </summary>
        internal static string NeigungMittDescription {
            get {
                return ResourceManager.GetString("NeigungMittDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qf24 ähnelt.
        /// </summary>
        internal static string Qf24 {
            get {
                return ResourceManager.GetString("Qf24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterparameter ähnelt.
        /// </summary>
        internal static string Qf24Category {
            get {
                return ResourceManager.GetString("Qf24Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Anbindung einer SBR-Anlage. ähnelt.
        /// </summary>
        internal static string Qf24Description {
            get {
                return ResourceManager.GetString("Qf24Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qm ähnelt.
        /// </summary>
        internal static string Qm {
            get {
                return ResourceManager.GetString("Qm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterparameter ähnelt.
        /// </summary>
        internal static string QmCategory {
            get {
                return ResourceManager.GetString("QmCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bemessungsabfluss im Trennsystem ähnelt.
        /// </summary>
        internal static string QmDescription {
            get {
                return ResourceManager.GetString("QmDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qr ähnelt.
        /// </summary>
        internal static string Qr {
            get {
                return ResourceManager.GetString("Qr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherparameter ähnelt.
        /// </summary>
        internal static string QrCategory {
            get {
                return ResourceManager.GetString("QrCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qr Fließgeschwindigkeit ähnelt.
        /// </summary>
        internal static string QrDescription {
            get {
                return ResourceManager.GetString("QrDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qrt24 ähnelt.
        /// </summary>
        internal static string Qrt24 {
            get {
                return ResourceManager.GetString("Qrt24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterparameter ähnelt.
        /// </summary>
        internal static string Qrt24Category {
            get {
                return ResourceManager.GetString("Qrt24Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterabfluss maximal ähnelt.
        /// </summary>
        internal static string Qrt24Description {
            get {
                return ResourceManager.GetString("Qrt24Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qt24 ähnelt.
        /// </summary>
        internal static string Qt24 {
            get {
                return ResourceManager.GetString("Qt24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterparameter ähnelt.
        /// </summary>
        internal static string Qt24Category {
            get {
                return ResourceManager.GetString("Qt24Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  ähnelt.
        /// </summary>
        internal static string Qt24Description {
            get {
                return ResourceManager.GetString("Qt24Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qtx ähnelt.
        /// </summary>
        internal static string Qtx {
            get {
                return ResourceManager.GetString("Qtx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abflussparameter ähnelt.
        /// </summary>
        internal static string QtxCategory {
            get {
                return ResourceManager.GetString("QtxCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterabfluss aktuell ähnelt.
        /// </summary>
        internal static string QtxDescription {
            get {
                return ResourceManager.GetString("QtxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SpeichervolumenSpezifisch ähnelt.
        /// </summary>
        internal static string SpeichervolumenSpezifisch {
            get {
                return ResourceManager.GetString("SpeichervolumenSpezifisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherparameter ähnelt.
        /// </summary>
        internal static string SpeichervolumenSpezifischCategory {
            get {
                return ResourceManager.GetString("SpeichervolumenSpezifischCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichervolumen [ ] ähnelt.
        /// </summary>
        internal static string SpeichervolumenSpezifischDescription {
            get {
                return ResourceManager.GetString("SpeichervolumenSpezifischDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffaustragGesamtAFS ähnelt.
        /// </summary>
        internal static string StoffaustragGesamtAFS {
            get {
                return ResourceManager.GetString("StoffaustragGesamtAFS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bemessung nach ATV-A 128ML ähnelt.
        /// </summary>
        internal static string StoffaustragGesamtAFSCategory {
            get {
                return ResourceManager.GetString("StoffaustragGesamtAFSCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffaustrag Gesamt [kg/E] ähnelt.
        /// </summary>
        internal static string StoffaustragGesamtAFSDescription {
            get {
                return ResourceManager.GetString("StoffaustragGesamtAFSDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffaustragKaAblaufAFS ähnelt.
        /// </summary>
        internal static string StoffaustragKaAblaufAFS {
            get {
                return ResourceManager.GetString("StoffaustragKaAblaufAFS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bemessung nach ATV-A 128ML ähnelt.
        /// </summary>
        internal static string StoffaustragKaAblaufAFSCategory {
            get {
                return ResourceManager.GetString("StoffaustragKaAblaufAFSCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffaustrag KA Ablauf [g/E,d] ähnelt.
        /// </summary>
        internal static string StoffaustragKaAblaufAFSDescription {
            get {
                return ResourceManager.GetString("StoffaustragKaAblaufAFSDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vmin ähnelt.
        /// </summary>
        internal static string Vmin {
            get {
                return ResourceManager.GetString("Vmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abflussparameter ähnelt.
        /// </summary>
        internal static string VminCategory {
            get {
                return ResourceManager.GetString("VminCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ ] ähnelt.
        /// </summary>
        internal static string VminDescription {
            get {
                return ResourceManager.GetString("VminDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenAnrechenbar ähnelt.
        /// </summary>
        internal static string VolumenAnrechenbar {
            get {
                return ResourceManager.GetString("VolumenAnrechenbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenbemessung ähnelt.
        /// </summary>
        internal static string VolumenAnrechenbarCategory {
            get {
                return ResourceManager.GetString("VolumenAnrechenbarCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anrechenbares Volumen: Ausgewähltes Volumen aus der Bauwerkstypauswahl ist kleiner als das erforderliche Volumen. ähnelt.
        /// </summary>
        internal static string VolumenAnrechenbarDescription {
            get {
                return ResourceManager.GetString("VolumenAnrechenbarDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenErforderlich ähnelt.
        /// </summary>
        internal static string VolumenErforderlich {
            get {
                return ResourceManager.GetString("VolumenErforderlich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenbemessung ähnelt.
        /// </summary>
        internal static string VolumenErforderlichCategory {
            get {
                return ResourceManager.GetString("VolumenErforderlichCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen erforderlich ähnelt.
        /// </summary>
        internal static string VolumenErforderlichDescription {
            get {
                return ResourceManager.GetString("VolumenErforderlichDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolumenVorhanden ähnelt.
        /// </summary>
        internal static string VolumenVorhanden {
            get {
                return ResourceManager.GetString("VolumenVorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenbemessung ähnelt.
        /// </summary>
        internal static string VolumenVorhandenCategory {
            get {
                return ResourceManager.GetString("VolumenVorhandenCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen vorhanden ähnelt.
        /// </summary>
        internal static string VolumenVorhandenDescription {
            get {
                return ResourceManager.GetString("VolumenVorhandenDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vsmin ähnelt.
        /// </summary>
        internal static string Vsmin {
            get {
                return ResourceManager.GetString("Vsmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abflussparameter ähnelt.
        /// </summary>
        internal static string VsminCategory {
            get {
                return ResourceManager.GetString("VsminCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ ] ähnelt.
        /// </summary>
        internal static string VsminDescription {
            get {
                return ResourceManager.GetString("VsminDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuschlag ähnelt.
        /// </summary>
        internal static string Zuschlag {
            get {
                return ResourceManager.GetString("Zuschlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter zum Modell der Grundlast ähnelt.
        /// </summary>
        internal static string ZuschlagCategory {
            get {
                return ResourceManager.GetString("ZuschlagCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ ] ähnelt.
        /// </summary>
        internal static string ZuschlagDescription {
            get {
                return ResourceManager.GetString("ZuschlagDescription", resourceCulture);
            }
        }
    }
}

namespace Evdania.Kosim.View.BaseInfoResX {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class A128Info {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal A128Info() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.Kosim.View.BaseInfoResX.A128Info", typeof(A128Info).Assembly);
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
        
        internal static string Au {
            get {
                return ResourceManager.GetString("Au", resourceCulture);
            }
        }
        
        internal static string AuCategory {
            get {
                return ResourceManager.GetString("AuCategory", resourceCulture);
            }
        }
        
        internal static string AuDescription {
            get {
                return ResourceManager.GetString("AuDescription", resourceCulture);
            }
        }
        
        internal static string Beschreibung {
            get {
                return ResourceManager.GetString("Beschreibung", resourceCulture);
            }
        }
        
        internal static string BeschreibungCategory {
            get {
                return ResourceManager.GetString("BeschreibungCategory", resourceCulture);
            }
        }
        
        internal static string BeschreibungDescription {
            get {
                return ResourceManager.GetString("BeschreibungDescription", resourceCulture);
            }
        }
        
        internal static string Bezeichnung {
            get {
                return ResourceManager.GetString("Bezeichnung", resourceCulture);
            }
        }
        
        internal static string BezeichnungCategory {
            get {
                return ResourceManager.GetString("BezeichnungCategory", resourceCulture);
            }
        }
        
        internal static string BezeichnungDescription {
            get {
                return ResourceManager.GetString("BezeichnungDescription", resourceCulture);
            }
        }
        
        internal static string CSB {
            get {
                return ResourceManager.GetString("CSB", resourceCulture);
            }
        }
        
        internal static string CSBCategory {
            get {
                return ResourceManager.GetString("CSBCategory", resourceCulture);
            }
        }
        
        internal static string CSBDescription {
            get {
                return ResourceManager.GetString("CSBDescription", resourceCulture);
            }
        }
        
        internal static string DmalI {
            get {
                return ResourceManager.GetString("DmalI", resourceCulture);
            }
        }
        
        internal static string DmalICategory {
            get {
                return ResourceManager.GetString("DmalICategory", resourceCulture);
            }
        }
        
        internal static string DmalIDescription {
            get {
                return ResourceManager.GetString("DmalIDescription", resourceCulture);
            }
        }
        
        internal static string Entlastungsfracht {
            get {
                return ResourceManager.GetString("Entlastungsfracht", resourceCulture);
            }
        }
        
        internal static string EntlastungsfrachtCategory {
            get {
                return ResourceManager.GetString("EntlastungsfrachtCategory", resourceCulture);
            }
        }
        
        internal static string EntlastungsfrachtDescription {
            get {
                return ResourceManager.GetString("EntlastungsfrachtDescription", resourceCulture);
            }
        }
        
        internal static string Entlastungsrate {
            get {
                return ResourceManager.GetString("Entlastungsrate", resourceCulture);
            }
        }
        
        internal static string EntlastungsrateCategory {
            get {
                return ResourceManager.GetString("EntlastungsrateCategory", resourceCulture);
            }
        }
        
        internal static string EntlastungsrateDescription {
            get {
                return ResourceManager.GetString("EntlastungsrateDescription", resourceCulture);
            }
        }
        
        internal static string FliesszeitMax {
            get {
                return ResourceManager.GetString("FliesszeitMax", resourceCulture);
            }
        }
        
        internal static string FliesszeitMaxCategory {
            get {
                return ResourceManager.GetString("FliesszeitMaxCategory", resourceCulture);
            }
        }
        
        internal static string FliesszeitMaxDescription {
            get {
                return ResourceManager.GetString("FliesszeitMaxDescription", resourceCulture);
            }
        }
        
        internal static string GesamtvolumenErforderlich {
            get {
                return ResourceManager.GetString("GesamtvolumenErforderlich", resourceCulture);
            }
        }
        
        internal static string GesamtvolumenErforderlichCategory {
            get {
                return ResourceManager.GetString("GesamtvolumenErforderlichCategory", resourceCulture);
            }
        }
        
        internal static string GesamtvolumenErforderlichDescription {
            get {
                return ResourceManager.GetString("GesamtvolumenErforderlichDescription", resourceCulture);
            }
        }
        
        internal static string GewaehltesVolumen {
            get {
                return ResourceManager.GetString("GewaehltesVolumen", resourceCulture);
            }
        }
        
        internal static string GewaehltesVolumenAlsVorhandenesEintragen {
            get {
                return ResourceManager.GetString("GewaehltesVolumenAlsVorhandenesEintragen", resourceCulture);
            }
        }
        
        internal static string GewaehltesVolumenAlsVorhandenesEintragenCategory {
            get {
                return ResourceManager.GetString("GewaehltesVolumenAlsVorhandenesEintragenCategory", resourceCulture);
            }
        }
        
        internal static string GewaehltesVolumenAlsVorhandenesEintragenDescription {
            get {
                return ResourceManager.GetString("GewaehltesVolumenAlsVorhandenesEintragenDescription", resourceCulture);
            }
        }
        
        internal static string GewaehltesVolumenCategory {
            get {
                return ResourceManager.GetString("GewaehltesVolumenCategory", resourceCulture);
            }
        }
        
        internal static string GewaehltesVolumenDescription {
            get {
                return ResourceManager.GetString("GewaehltesVolumenDescription", resourceCulture);
            }
        }
        
        internal static string HNA {
            get {
                return ResourceManager.GetString("HNA", resourceCulture);
            }
        }
        
        internal static string HNACategory {
            get {
                return ResourceManager.GetString("HNACategory", resourceCulture);
            }
        }
        
        internal static string HNADescription {
            get {
                return ResourceManager.GetString("HNADescription", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerktyp {
            get {
                return ResourceManager.GetString("Mischwasserbauwerktyp", resourceCulture);
            }
        }
        
        internal static string MischwasserbauwerktypCategory {
            get {
                return ResourceManager.GetString("MischwasserbauwerktypCategory", resourceCulture);
            }
        }
        
        internal static string MischwasserbauwerktypDescription {
            get {
                return ResourceManager.GetString("MischwasserbauwerktypDescription", resourceCulture);
            }
        }
        
        internal static string MNQ {
            get {
                return ResourceManager.GetString("MNQ", resourceCulture);
            }
        }
        
        internal static string MNQCategory {
            get {
                return ResourceManager.GetString("MNQCategory", resourceCulture);
            }
        }
        
        internal static string MNQDescription {
            get {
                return ResourceManager.GetString("MNQDescription", resourceCulture);
            }
        }
        
        internal static string MNQOhneBeruecksichtigung {
            get {
                return ResourceManager.GetString("MNQOhneBeruecksichtigung", resourceCulture);
            }
        }
        
        internal static string MNQOhneBeruecksichtigungCategory {
            get {
                return ResourceManager.GetString("MNQOhneBeruecksichtigungCategory", resourceCulture);
            }
        }
        
        internal static string MNQOhneBeruecksichtigungDescription {
            get {
                return ResourceManager.GetString("MNQOhneBeruecksichtigungDescription", resourceCulture);
            }
        }
        
        internal static string NeigungMitt {
            get {
                return ResourceManager.GetString("NeigungMitt", resourceCulture);
            }
        }
        
        internal static string NeigungMittCategory {
            get {
                return ResourceManager.GetString("NeigungMittCategory", resourceCulture);
            }
        }
        
        internal static string NeigungMittDescription {
            get {
                return ResourceManager.GetString("NeigungMittDescription", resourceCulture);
            }
        }
        
        internal static string Qf24 {
            get {
                return ResourceManager.GetString("Qf24", resourceCulture);
            }
        }
        
        internal static string Qf24Category {
            get {
                return ResourceManager.GetString("Qf24Category", resourceCulture);
            }
        }
        
        internal static string Qf24Description {
            get {
                return ResourceManager.GetString("Qf24Description", resourceCulture);
            }
        }
        
        internal static string Qm {
            get {
                return ResourceManager.GetString("Qm", resourceCulture);
            }
        }
        
        internal static string QmCategory {
            get {
                return ResourceManager.GetString("QmCategory", resourceCulture);
            }
        }
        
        internal static string QmDescription {
            get {
                return ResourceManager.GetString("QmDescription", resourceCulture);
            }
        }
        
        internal static string Qr {
            get {
                return ResourceManager.GetString("Qr", resourceCulture);
            }
        }
        
        internal static string QrCategory {
            get {
                return ResourceManager.GetString("QrCategory", resourceCulture);
            }
        }
        
        internal static string QrDescription {
            get {
                return ResourceManager.GetString("QrDescription", resourceCulture);
            }
        }
        
        internal static string Qrt24 {
            get {
                return ResourceManager.GetString("Qrt24", resourceCulture);
            }
        }
        
        internal static string Qrt24Category {
            get {
                return ResourceManager.GetString("Qrt24Category", resourceCulture);
            }
        }
        
        internal static string Qrt24Description {
            get {
                return ResourceManager.GetString("Qrt24Description", resourceCulture);
            }
        }
        
        internal static string Qt24 {
            get {
                return ResourceManager.GetString("Qt24", resourceCulture);
            }
        }
        
        internal static string Qt24Category {
            get {
                return ResourceManager.GetString("Qt24Category", resourceCulture);
            }
        }
        
        internal static string Qt24Description {
            get {
                return ResourceManager.GetString("Qt24Description", resourceCulture);
            }
        }
        
        internal static string Qtx {
            get {
                return ResourceManager.GetString("Qtx", resourceCulture);
            }
        }
        
        internal static string QtxCategory {
            get {
                return ResourceManager.GetString("QtxCategory", resourceCulture);
            }
        }
        
        internal static string QtxDescription {
            get {
                return ResourceManager.GetString("QtxDescription", resourceCulture);
            }
        }
        
        internal static string SpeichervolumenSpezifisch {
            get {
                return ResourceManager.GetString("SpeichervolumenSpezifisch", resourceCulture);
            }
        }
        
        internal static string SpeichervolumenSpezifischCategory {
            get {
                return ResourceManager.GetString("SpeichervolumenSpezifischCategory", resourceCulture);
            }
        }
        
        internal static string SpeichervolumenSpezifischDescription {
            get {
                return ResourceManager.GetString("SpeichervolumenSpezifischDescription", resourceCulture);
            }
        }
        
        internal static string VolumenAnrechenbar {
            get {
                return ResourceManager.GetString("VolumenAnrechenbar", resourceCulture);
            }
        }
        
        internal static string VolumenAnrechenbarCategory {
            get {
                return ResourceManager.GetString("VolumenAnrechenbarCategory", resourceCulture);
            }
        }
        
        internal static string VolumenAnrechenbarDescription {
            get {
                return ResourceManager.GetString("VolumenAnrechenbarDescription", resourceCulture);
            }
        }
        
        internal static string VolumenErforderlich {
            get {
                return ResourceManager.GetString("VolumenErforderlich", resourceCulture);
            }
        }
        
        internal static string VolumenErforderlichCategory {
            get {
                return ResourceManager.GetString("VolumenErforderlichCategory", resourceCulture);
            }
        }
        
        internal static string VolumenErforderlichDescription {
            get {
                return ResourceManager.GetString("VolumenErforderlichDescription", resourceCulture);
            }
        }
        
        internal static string VolumenVorhanden {
            get {
                return ResourceManager.GetString("VolumenVorhanden", resourceCulture);
            }
        }
        
        internal static string VolumenVorhandenCategory {
            get {
                return ResourceManager.GetString("VolumenVorhandenCategory", resourceCulture);
            }
        }
        
        internal static string VolumenVorhandenDescription {
            get {
                return ResourceManager.GetString("VolumenVorhandenDescription", resourceCulture);
            }
        }
        
        internal static string Vsmin {
            get {
                return ResourceManager.GetString("Vsmin", resourceCulture);
            }
        }
        
        internal static string VsminCategory {
            get {
                return ResourceManager.GetString("VsminCategory", resourceCulture);
            }
        }
        
        internal static string VsminDescription {
            get {
                return ResourceManager.GetString("VsminDescription", resourceCulture);
            }
        }
        
        internal static string Zuschlag {
            get {
                return ResourceManager.GetString("Zuschlag", resourceCulture);
            }
        }
        
        internal static string ZuschlagCategory {
            get {
                return ResourceManager.GetString("ZuschlagCategory", resourceCulture);
            }
        }
        
        internal static string ZuschlagDescription {
            get {
                return ResourceManager.GetString("ZuschlagDescription", resourceCulture);
            }
        }
    }
}

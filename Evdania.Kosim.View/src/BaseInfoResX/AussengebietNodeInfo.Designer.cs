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
    internal class AussengebietNodeInfo {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AussengebietNodeInfo() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.Kosim.View.BaseInfoResX.AussengebietNodeInfo", typeof(AussengebietNodeInfo).Assembly);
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
        
        internal static string Basisabfluss {
            get {
                return ResourceManager.GetString("Basisabfluss", resourceCulture);
            }
        }
        
        internal static string BasisabflussDescription {
            get {
                return ResourceManager.GetString("BasisabflussDescription", resourceCulture);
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
        
        internal static string Bodentyp {
            get {
                return ResourceManager.GetString("Bodentyp", resourceCulture);
            }
        }
        
        internal static string BodentypCategory {
            get {
                return ResourceManager.GetString("BodentypCategory", resourceCulture);
            }
        }
        
        internal static string BodentypDescription {
            get {
                return ResourceManager.GetString("BodentypDescription", resourceCulture);
            }
        }
        
        internal static string Flaechen {
            get {
                return ResourceManager.GetString("Flaechen", resourceCulture);
            }
        }
        
        internal static string FlaechenCategory {
            get {
                return ResourceManager.GetString("FlaechenCategory", resourceCulture);
            }
        }
        
        internal static string FlaechenDescription {
            get {
                return ResourceManager.GetString("FlaechenDescription", resourceCulture);
            }
        }
        
        internal static string GanglinieAblauf {
            get {
                return ResourceManager.GetString("GanglinieAblauf", resourceCulture);
            }
        }
        
        internal static string GanglinieAblaufCategory {
            get {
                return ResourceManager.GetString("GanglinieAblaufCategory", resourceCulture);
            }
        }
        
        internal static string GanglinieAblaufDescription {
            get {
                return ResourceManager.GetString("GanglinieAblaufDescription", resourceCulture);
            }
        }
        
        internal static string GanglinieAblaufNatuerlich {
            get {
                return ResourceManager.GetString("GanglinieAblaufNatuerlich", resourceCulture);
            }
        }
        
        internal static string GanglinieAblaufNatuerlichCategory {
            get {
                return ResourceManager.GetString("GanglinieAblaufNatuerlichCategory", resourceCulture);
            }
        }
        
        internal static string GanglinieAblaufNatuerlichDescription {
            get {
                return ResourceManager.GetString("GanglinieAblaufNatuerlichDescription", resourceCulture);
            }
        }
        
        internal static string GanglinieAblaufUrban {
            get {
                return ResourceManager.GetString("GanglinieAblaufUrban", resourceCulture);
            }
        }
        
        internal static string GanglinieAblaufUrbanCategory {
            get {
                return ResourceManager.GetString("GanglinieAblaufUrbanCategory", resourceCulture);
            }
        }
        
        internal static string GanglinieAblaufUrbanDescription {
            get {
                return ResourceManager.GetString("GanglinieAblaufUrbanDescription", resourceCulture);
            }
        }
        
        internal static string GanglinieZulauf {
            get {
                return ResourceManager.GetString("GanglinieZulauf", resourceCulture);
            }
        }
        
        internal static string GanglinieZulaufCategory {
            get {
                return ResourceManager.GetString("GanglinieZulaufCategory", resourceCulture);
            }
        }
        
        internal static string GanglinieZulaufDescription {
            get {
                return ResourceManager.GetString("GanglinieZulaufDescription", resourceCulture);
            }
        }
        
        internal static string GaussKrueger {
            get {
                return ResourceManager.GetString("GaussKrueger", resourceCulture);
            }
        }
        
        internal static string GaussKruegerCategory {
            get {
                return ResourceManager.GetString("GaussKruegerCategory", resourceCulture);
            }
        }
        
        internal static string GaussKruegerDescription {
            get {
                return ResourceManager.GetString("GaussKruegerDescription", resourceCulture);
            }
        }
        
        internal static string Gefaelle {
            get {
                return ResourceManager.GetString("Gefaelle", resourceCulture);
            }
        }
        
        internal static string GefaelleCategory {
            get {
                return ResourceManager.GetString("GefaelleCategory", resourceCulture);
            }
        }
        
        internal static string GefaelleDescription {
            get {
                return ResourceManager.GetString("GefaelleDescription", resourceCulture);
            }
        }
        
        internal static string HoeheOben {
            get {
                return ResourceManager.GetString("HoeheOben", resourceCulture);
            }
        }
        
        internal static string HoeheObenCategory {
            get {
                return ResourceManager.GetString("HoeheObenCategory", resourceCulture);
            }
        }
        
        internal static string HoeheObenDescription {
            get {
                return ResourceManager.GetString("HoeheObenDescription", resourceCulture);
            }
        }
        
        internal static string HoeheUnten {
            get {
                return ResourceManager.GetString("HoeheUnten", resourceCulture);
            }
        }
        
        internal static string HoeheUntenCategory {
            get {
                return ResourceManager.GetString("HoeheUntenCategory", resourceCulture);
            }
        }
        
        internal static string HoeheUntenDescription {
            get {
                return ResourceManager.GetString("HoeheUntenDescription", resourceCulture);
            }
        }
        
        internal static string Laenge {
            get {
                return ResourceManager.GetString("Laenge", resourceCulture);
            }
        }
        
        internal static string LaengeCategory {
            get {
                return ResourceManager.GetString("LaengeCategory", resourceCulture);
            }
        }
        
        internal static string LaengeDescription {
            get {
                return ResourceManager.GetString("LaengeDescription", resourceCulture);
            }
        }
        
        internal static string Regenstation {
            get {
                return ResourceManager.GetString("Regenstation", resourceCulture);
            }
        }
        
        internal static string RegenstationCategory {
            get {
                return ResourceManager.GetString("RegenstationCategory", resourceCulture);
            }
        }
        
        internal static string RegenstationDescription {
            get {
                return ResourceManager.GetString("RegenstationDescription", resourceCulture);
            }
        }
    }
}

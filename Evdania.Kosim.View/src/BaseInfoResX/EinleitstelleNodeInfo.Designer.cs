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
    internal class EinleitstelleNodeInfo {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EinleitstelleNodeInfo() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.Kosim.View.BaseInfoResX.EinleitstelleNodeInfo", typeof(EinleitstelleNodeInfo).Assembly);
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
        
        internal static string Gebiet {
            get {
                return ResourceManager.GetString("Gebiet", resourceCulture);
            }
        }
        
        internal static string GebietCategory {
            get {
                return ResourceManager.GetString("GebietCategory", resourceCulture);
            }
        }
        
        internal static string GebietDescription {
            get {
                return ResourceManager.GetString("GebietDescription", resourceCulture);
            }
        }
        
        internal static string SohlhoeheTiefpunkt {
            get {
                return ResourceManager.GetString("SohlhoeheTiefpunkt", resourceCulture);
            }
        }
        
        internal static string SohlhoeheTiefpunktCategory {
            get {
                return ResourceManager.GetString("SohlhoeheTiefpunktCategory", resourceCulture);
            }
        }
        
        internal static string SohlhoeheTiefpunktDescription {
            get {
                return ResourceManager.GetString("SohlhoeheTiefpunktDescription", resourceCulture);
            }
        }
    }
}

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Evdania.Gis.UI.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode()]
    public class Resources {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("Evdania.Gis.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Auslassschacht {
            get {
                return ResourceManager.GetString("Auslassschacht", resourceCulture);
            }
        }
        
        public static string Aussengebiet {
            get {
                return ResourceManager.GetString("Aussengebiet", resourceCulture);
            }
        }
        
        public static string Bauwerk {
            get {
                return ResourceManager.GetString("Bauwerk", resourceCulture);
            }
        }
        
        public static string Buchstabe_D {
            get {
                return ResourceManager.GetString("Buchstabe_D", resourceCulture);
            }
        }
        
        public static string Buchstabe_G {
            get {
                return ResourceManager.GetString("Buchstabe_G", resourceCulture);
            }
        }
        
        public static string Buchstabe_H {
            get {
                return ResourceManager.GetString("Buchstabe_H", resourceCulture);
            }
        }
        
        public static string Buchstabe_P {
            get {
                return ResourceManager.GetString("Buchstabe_P", resourceCulture);
            }
        }
        
        public static string Buchstabe_Q {
            get {
                return ResourceManager.GetString("Buchstabe_Q", resourceCulture);
            }
        }
        
        public static string Buchstabe_S {
            get {
                return ResourceManager.GetString("Buchstabe_S", resourceCulture);
            }
        }
        
        public static string Buchstabe_W {
            get {
                return ResourceManager.GetString("Buchstabe_W", resourceCulture);
            }
        }
        
        public static string Drossel {
            get {
                return ResourceManager.GetString("Drossel", resourceCulture);
            }
        }
        
        public static string Einzeleinleiter {
            get {
                return ResourceManager.GetString("Einzeleinleiter", resourceCulture);
            }
        }
        
        public static string Einzelflaeche {
            get {
                return ResourceManager.GetString("Einzelflaeche", resourceCulture);
            }
        }
        
        public static string Einzugsflaeche {
            get {
                return ResourceManager.GetString("Einzugsflaeche", resourceCulture);
            }
        }
        
        public static string Flurstueck {
            get {
                return ResourceManager.GetString("Flurstueck", resourceCulture);
            }
        }
        
        public static string Flächen {
            get {
                return ResourceManager.GetString("Flächen", resourceCulture);
            }
        }
        
        public static string GSAuslass {
            get {
                return ResourceManager.GetString("GSAuslass", resourceCulture);
            }
        }
        
        public static string HRegler {
            get {
                return ResourceManager.GetString("HRegler", resourceCulture);
            }
        }
        
        public static string Haltung {
            get {
                return ResourceManager.GetString("Haltung", resourceCulture);
            }
        }
        
        public static string Notiz {
            get {
                return ResourceManager.GetString("Notiz", resourceCulture);
            }
        }
        
        public static string Pumpe {
            get {
                return ResourceManager.GetString("Pumpe", resourceCulture);
            }
        }
        
        public static string QRegler {
            get {
                return ResourceManager.GetString("QRegler", resourceCulture);
            }
        }
        
        public static string Regenschreiber {
            get {
                return ResourceManager.GetString("Regenschreiber", resourceCulture);
            }
        }
        
        public static string Regenwasserbehandlung {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung", resourceCulture);
            }
        }
        
        public static string Schacht {
            get {
                return ResourceManager.GetString("Schacht", resourceCulture);
            }
        }
        
        public static string Schachtelemente {
            get {
                return ResourceManager.GetString("Schachtelemente", resourceCulture);
            }
        }
        
        public static string Schieber {
            get {
                return ResourceManager.GetString("Schieber", resourceCulture);
            }
        }
        
        public static string SonstigeElemente {
            get {
                return ResourceManager.GetString("SonstigeElemente", resourceCulture);
            }
        }
        
        public static string Speicherschacht {
            get {
                return ResourceManager.GetString("Speicherschacht", resourceCulture);
            }
        }
        
        public static string Strassenablauf {
            get {
                return ResourceManager.GetString("Strassenablauf", resourceCulture);
            }
        }
        
        public static string Transportelemente {
            get {
                return ResourceManager.GetString("Transportelemente", resourceCulture);
            }
        }
        
        public static string Versickerungselement {
            get {
                return ResourceManager.GetString("Versickerungselement", resourceCulture);
            }
        }
        
        public static string Wehr {
            get {
                return ResourceManager.GetString("Wehr", resourceCulture);
            }
        }
    }
}

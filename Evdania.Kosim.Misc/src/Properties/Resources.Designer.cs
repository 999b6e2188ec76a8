using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Evdania.Kosim.Misc.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode()]
    internal class Resources {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("Evdania.Kosim.Misc.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        internal static string Monat {
            get {
                return ResourceManager.GetString("Monat", resourceCulture);
            }
        }
        
        internal static string PunktSchonVorhanden {
            get {
                return ResourceManager.GetString("PunktSchonVorhanden", resourceCulture);
            }
        }
        
        internal static string Relativfaktor {
            get {
                return ResourceManager.GetString("Relativfaktor", resourceCulture);
            }
        }
        
        internal static string Rueckstauebene {
            get {
                return ResourceManager.GetString("Rueckstauebene", resourceCulture);
            }
        }
        
        internal static string Stunde {
            get {
                return ResourceManager.GetString("Stunde", resourceCulture);
            }
        }
        
        internal static string Tag {
            get {
                return ResourceManager.GetString("Tag", resourceCulture);
            }
        }
    }
}

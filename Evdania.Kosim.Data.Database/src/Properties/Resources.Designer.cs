using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Evdania.Kosim.Data.Database.Properties {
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
                    resourceMan = new ResourceManager("Evdania.Kosim.Data.Database.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string DateiXhatUnbekanteExt {
            get {
                return ResourceManager.GetString("DateiXhatUnbekanteExt", resourceCulture);
            }
        }
        
        internal static string EinfuegenDatenInTabelle {
            get {
                return ResourceManager.GetString("EinfuegenDatenInTabelle", resourceCulture);
            }
        }
        
        internal static string ErzeugenTabelleFehlgeschlagen {
            get {
                return ResourceManager.GetString("ErzeugenTabelleFehlgeschlagen", resourceCulture);
            }
        }
        
        internal static string FehlerBeimX {
            get {
                return ResourceManager.GetString("FehlerBeimX", resourceCulture);
            }
        }
        
        internal static string FehlerEinfuegenDatenInTabelle {
            get {
                return ResourceManager.GetString("FehlerEinfuegenDatenInTabelle", resourceCulture);
            }
        }
        
        internal static string FuellenDerTabellen {
            get {
                return ResourceManager.GetString("FuellenDerTabellen", resourceCulture);
            }
        }
        
        internal static string gelesen {
            get {
                return ResourceManager.GetString("gelesen", resourceCulture);
            }
        }
        
        internal static string geschrieben {
            get {
                return ResourceManager.GetString("geschrieben", resourceCulture);
            }
        }
        
        internal static string KeineDatenInTabelle {
            get {
                return ResourceManager.GetString("KeineDatenInTabelle", resourceCulture);
            }
        }
        
        internal static string LeereTabellenX {
            get {
                return ResourceManager.GetString("LeereTabellenX", resourceCulture);
            }
        }
        
        internal static string SaetzeErfolgreichX {
            get {
                return ResourceManager.GetString("SaetzeErfolgreichX", resourceCulture);
            }
        }
        
        internal static string StarteX {
            get {
                return ResourceManager.GetString("StarteX", resourceCulture);
            }
        }
        
        internal static string TabellenErfolgreichBearbeitetX {
            get {
                return ResourceManager.GetString("TabellenErfolgreichBearbeitetX", resourceCulture);
            }
        }
        
        internal static string TabellenMitFehlernX {
            get {
                return ResourceManager.GetString("TabellenMitFehlernX", resourceCulture);
            }
        }
        
        internal static string Xerfolgreich {
            get {
                return ResourceManager.GetString("Xerfolgreich", resourceCulture);
            }
        }
    }
}

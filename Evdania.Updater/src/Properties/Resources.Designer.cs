using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Evdania.Updater.Properties {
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
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("Evdania.Updater.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AktuellereVersionVerfuegbar {
            get {
                return ResourceManager.GetString("AktuellereVersionVerfuegbar", resourceCulture);
            }
        }
        
        internal static string DateiExistiertSchon {
            get {
                return ResourceManager.GetString("DateiExistiertSchon", resourceCulture);
            }
        }
        
        internal static string DownloadAbbrechen {
            get {
                return ResourceManager.GetString("DownloadAbbrechen", resourceCulture);
            }
        }
        
        internal static string DownloadDefekt {
            get {
                return ResourceManager.GetString("DownloadDefekt", resourceCulture);
            }
        }
        
        internal static string DownloadFertig {
            get {
                return ResourceManager.GetString("DownloadFertig", resourceCulture);
            }
        }
        
        internal static string DownloadNichtMoeglich {
            get {
                return ResourceManager.GetString("DownloadNichtMoeglich", resourceCulture);
            }
        }
        
        internal static string EinstUpdate {
            get {
                return ResourceManager.GetString("EinstUpdate", resourceCulture);
            }
        }
        
        internal static string EinstUpdatePortFehlt {
            get {
                return ResourceManager.GetString("EinstUpdatePortFehlt", resourceCulture);
            }
        }
        
        internal static string EinstUpdateProxyFehlt {
            get {
                return ResourceManager.GetString("EinstUpdateProxyFehlt", resourceCulture);
            }
        }
        
        internal static string EinstUpdateProxyPwdFehlt {
            get {
                return ResourceManager.GetString("EinstUpdateProxyPwdFehlt", resourceCulture);
            }
        }
        
        internal static string EinstUpdateProxyUser {
            get {
                return ResourceManager.GetString("EinstUpdateProxyUser", resourceCulture);
            }
        }
        
        internal static string FehlerLadenUpdateInfo {
            get {
                return ResourceManager.GetString("FehlerLadenUpdateInfo", resourceCulture);
            }
        }
        
        internal static string GeheZuDownloadseite {
            get {
                return ResourceManager.GetString("GeheZuDownloadseite", resourceCulture);
            }
        }
        
        internal static string GeheZuInfoSeite {
            get {
                return ResourceManager.GetString("GeheZuInfoSeite", resourceCulture);
            }
        }
        
        internal static string KeineAktuellereVersion {
            get {
                return ResourceManager.GetString("KeineAktuellereVersion", resourceCulture);
            }
        }
        
        internal static string KostenlosesUpgrade {
            get {
                return ResourceManager.GetString("KostenlosesUpgrade", resourceCulture);
            }
        }
        
        internal static string KostenpflichtigesUpgrade {
            get {
                return ResourceManager.GetString("KostenpflichtigesUpgrade", resourceCulture);
            }
        }
        
        internal static string Nachricht {
            get {
                return ResourceManager.GetString("Nachricht", resourceCulture);
            }
        }
    }
}

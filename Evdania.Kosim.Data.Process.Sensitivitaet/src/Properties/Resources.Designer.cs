using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Evdania.Kosim.Data.Process.Sensitivitaet.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    ///   (Properties/Resources.resx: the form's bitmaps and the texts of the result tree).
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
                    resourceMan = new ResourceManager("Evdania.Kosim.Data.Process.Sensitivitaet.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static Bitmap Copy {
            get {
                return (Bitmap)ResourceManager.GetObject("Copy", resourceCulture);
            }
        }
        
        internal static Bitmap iconContour {
            get {
                return (Bitmap)ResourceManager.GetObject("iconContour", resourceCulture);
            }
        }
        
        internal static Bitmap iconGraph {
            get {
                return (Bitmap)ResourceManager.GetObject("iconGraph", resourceCulture);
            }
        }
        
        internal static Bitmap iconGrid {
            get {
                return (Bitmap)ResourceManager.GetObject("iconGrid", resourceCulture);
            }
        }
        
        internal static Bitmap iconTabelle {
            get {
                return (Bitmap)ResourceManager.GetObject("iconTabelle", resourceCulture);
            }
        }
        
        internal static Bitmap iconZoneColor {
            get {
                return (Bitmap)ResourceManager.GetObject("iconZoneColor", resourceCulture);
            }
        }
        
        internal static Bitmap iconZoneNumber {
            get {
                return (Bitmap)ResourceManager.GetObject("iconZoneNumber", resourceCulture);
            }
        }
        
        internal static string ResxStrings_Laufzeitergebnisse__Regenrue {
            get {
                return ResourceManager.GetString("ResxStrings_Laufzeitergebnisse__Regenrue", resourceCulture);
            }
        }
        
        internal static string ResxStrings_Mittlere_Jahresergebnisse__M {
            get {
                return ResourceManager.GetString("ResxStrings_Mittlere_Jahresergebnisse__M", resourceCulture);
            }
        }
        
        internal static string ResxStrings_Summe__Mischwasserbauwerke_ {
            get {
                return ResourceManager.GetString("ResxStrings_Summe__Mischwasserbauwerke_", resourceCulture);
            }
        }
        
        internal static string ResxStrings_Summe__Regenrueckhaltebecken {
            get {
                return ResourceManager.GetString("ResxStrings_Summe__Regenrueckhaltebecken", resourceCulture);
            }
        }
    }
}

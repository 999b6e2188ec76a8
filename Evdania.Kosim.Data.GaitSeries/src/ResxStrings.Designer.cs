using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Evdania.Kosim.Data.GaitSeries {
    /// <summary>
    ///   Stark typisierte Ressourcenklasse der Meldungen (ResxStrings.resx).
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode()]
    internal class ResxStrings {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal ResxStrings() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("Evdania.Kosim.Data.GaitSeries.ResxStrings", typeof(ResxStrings).Assembly);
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
        
        internal static string MsgAnzahlWerte {
            get {
                return ResourceManager.GetString("MsgAnzahlWerte", resourceCulture);
            }
        }
        
        internal static string MsgKeinZahlenwert {
            get {
                return ResourceManager.GetString("MsgKeinZahlenwert", resourceCulture);
            }
        }
        
        internal static string MsgPruefsumme24 {
            get {
                return ResourceManager.GetString("MsgPruefsumme24", resourceCulture);
            }
        }
        
        internal static string MsgPruefsumme365 {
            get {
                return ResourceManager.GetString("MsgPruefsumme365", resourceCulture);
            }
        }
    }
}

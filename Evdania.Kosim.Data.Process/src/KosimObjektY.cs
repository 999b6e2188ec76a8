// Resources of the result reader (section names of the CSV result file, messages, object type names)
namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Each property looks its literal key up again on every read, so the key string, not the
    /// property name, must match the entry in the resource file.
    /// </summary>
    internal class KosimObjektY
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Built on first access and cached in the static field. The base name must equal
                // the manifest name of the embedded resource, or GetString throws
                // MissingManifestResourceException.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.Kosim.Data.Process.KosimObjektY", typeof(KosimObjektY).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Null means the calling thread's current UI culture. A value set here applies to every
        /// property of this class only.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string LesenErgebnisdatei { get { return ResourceManager.GetString("LesenErgebnisdatei", Culture); } }
        internal static string LesenRechenlauf { get { return ResourceManager.GetString("LesenRechenlauf", Culture); } }
        internal static string msgDateiKonnteNichtGeschriebenWerden { get { return ResourceManager.GetString("msgDateiKonnteNichtGeschriebenWerden", Culture); } }
        internal static string msgFehlerBeimLesen { get { return ResourceManager.GetString("msgFehlerBeimLesen", Culture); } }
        internal static string msgFormatfehler { get { return ResourceManager.GetString("msgFormatfehler", Culture); } }
    }
}

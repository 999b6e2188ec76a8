// Texts of the PDF report (xIndicies): variable names, indices and units
namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Typed access to one embedded string table for the PDF report. Each getter calls GetString
    /// with its own name as the literal key, so renaming a property leaves the lookup intact, while
    /// changing the literal breaks it and yields null.
    /// </summary>
    internal class PDFResxIndicies
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The first access creates the manager and later reads reuse it. If no embedded
                // resource carries this full base name, the first GetString throws
                // MissingManifestResourceException rather than returning null.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.Kosim.Data.Process.PDFResxIndicies", typeof(PDFResxIndicies).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Shared by every getter in this class. Null selects the current UI culture of the calling
        /// thread, and an entry missing in a specific culture falls back to the neutral one.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// With the manager's default IgnoreCase of false, keys are compared case-sensitively, so
        /// the resource file must spell each entry exactly as the literal here, capitals included.
        /// </summary>
        internal static string Becken { get { return ResourceManager.GetString("Becken", Culture); } }
        internal static string Ben { get { return ResourceManager.GetString("Ben", Culture); } }
        internal static string Bue { get { return ResourceManager.GetString("Bue", Culture); } }
        internal static string DDirekt { get { return ResourceManager.GetString("DDirekt", Culture); } }
        internal static string Dr { get { return ResourceManager.GetString("Dr", Culture); } }
        internal static string Drmax { get { return ResourceManager.GetString("Drmax", Culture); } }
        internal static string E { get { return ResourceManager.GetString("E", Culture); } }
        internal static string Enat { get { return ResourceManager.GetString("Enat", Culture); } }
        internal static string Enb { get { return ResourceManager.GetString("Enb", Culture); } }
        internal static string F { get { return ResourceManager.GetString("F", Culture); } }
        internal static string FK { get { return ResourceManager.GetString("FK", Culture); } }
        internal static string Filter { get { return ResourceManager.GetString("Filter", Culture); } }
        internal static string KA { get { return ResourceManager.GetString("KA", Culture); } }
        /// <summary>
        /// Krit15 and Krit30 are independent keys. The set of keys is fixed by these properties,
        /// and an entry added only to the resource file can be reached only through
        /// ResourceManager.GetString.
        /// </summary>
        internal static string Krit15 { get { return ResourceManager.GetString("Krit15", Culture); } }
        internal static string Krit30 { get { return ResourceManager.GetString("Krit30", Culture); } }
        internal static string Kue { get { return ResourceManager.GetString("Kue", Culture); } }
        internal static string Kuemax { get { return ResourceManager.GetString("Kuemax", Culture); } }
        internal static string Max { get { return ResourceManager.GetString("Max", Culture); } }
        internal static string Muld { get { return ResourceManager.GetString("Muld", Culture); } }
        internal static string O { get { return ResourceManager.GetString("O", Culture); } }
        internal static string RR { get { return ResourceManager.GetString("RR", Culture); } }
        internal static string RWB { get { return ResourceManager.GetString("RWB", Culture); } }
        internal static string Ref_102 { get { return ResourceManager.GetString("Ref_102", Culture); } }
        /// <summary>
        /// T_aM, T_aM_AFS and T_aM_CSB are three separate keys. The suffixed ones do not fall back
        /// to T_aM when missing; they return null.
        /// </summary>
        internal static string T_aM { get { return ResourceManager.GetString("T_aM", Culture); } }
        internal static string T_aM_AFS { get { return ResourceManager.GetString("T_aM_AFS", Culture); } }
        internal static string T_aM_CSB { get { return ResourceManager.GetString("T_aM_CSB", Culture); } }
        internal static string Verd { get { return ResourceManager.GetString("Verd", Culture); } }
        internal static string ba { get { return ResourceManager.GetString("ba", Culture); } }
        internal static string bakum { get { return ResourceManager.GetString("bakum", Culture); } }
        internal static string bued { get { return ResourceManager.GetString("bued", Culture); } }
        internal static string ges { get { return ResourceManager.GetString("ges", Culture); } }
        internal static string ges_s_kum { get { return ResourceManager.GetString("ges_s_kum", Culture); } }
        internal static string kued { get { return ResourceManager.GetString("kued", Culture); } }
        /// <summary>
        /// PDFResxEinheiten reads a key of the same name from its own resource file, so the two
        /// getters can return different text.
        /// </summary>
        internal static string min { get { return ResourceManager.GetString("min", Culture); } }
        internal static string refWGA { get { return ResourceManager.GetString("refWGA", Culture); } }
        internal static string s_aM { get { return ResourceManager.GetString("s_aM", Culture); } }
        internal static string s_h_max { get { return ResourceManager.GetString("s_h_max", Culture); } }
        internal static string spkum { get { return ResourceManager.GetString("spkum", Culture); } }
        internal static string stat { get { return ResourceManager.GetString("stat", Culture); } }
        internal static string ue { get { return ResourceManager.GetString("ue", Culture); } }
        internal static string ue128 { get { return ResourceManager.GetString("ue128", Culture); } }
        internal static string ue85Proz { get { return ResourceManager.GetString("ue85Proz", Culture); } }
        /// <summary>
        /// ued, ueskum and ue128 are separate entries, because GetString matches whole keys, never
        /// prefixes.
        /// </summary>
        internal static string ued { get { return ResourceManager.GetString("ued", Culture); } }
        internal static string ueskum { get { return ResourceManager.GetString("ueskum", Culture); } }
        internal static string vorh { get { return ResourceManager.GetString("vorh", Culture); } }
        /// <summary>
        /// Every read repeats the lookup in the cached resource set, so a change to Culture takes
        /// effect on the next read without recreating the manager.
        /// </summary>
        internal static string zu { get { return ResourceManager.GetString("zu", Culture); } }
    }
}

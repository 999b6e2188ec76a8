// Texts of the PDF report (xEinheiten): variable names, indices and units
namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Gives the report code typed access to one embedded string table. Nothing here formats
    /// numbers: each property returns the stored text as is, or null when no culture in the
    /// fallback chain holds the key.
    /// </summary>
    internal class PDFResxEinheiten
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created once on first use and kept in the static field. Its base name ties this
                // class to the embedded resource of the same full name in this assembly.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.Kosim.Data.Process.PDFResxEinheiten", typeof(PDFResxEinheiten).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Left null, lookups follow the calling thread's current UI culture. Setting it switches
        /// every text below at once and does not touch the other resource classes.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// With the manager's default IgnoreCase of false, keys match case-sensitively, so
        /// CbmProJahr, cbm and cbmProA are three distinct entries that must be spelled exactly so
        /// in the resource file.
        /// </summary>
        internal static string CbmProJahr { get { return ResourceManager.GetString("CbmProJahr", Culture); } }
        internal static string EinsProTag { get { return ResourceManager.GetString("EinsProTag", Culture); } }
        internal static string Prozent { get { return ResourceManager.GetString("Prozent", Culture); } }
        internal static string cbm { get { return ResourceManager.GetString("cbm", Culture); } }
        internal static string cbmProA { get { return ResourceManager.GetString("cbmProA", Culture); } }
        internal static string cbmProD { get { return ResourceManager.GetString("cbmProD", Culture); } }
        internal static string d { get { return ResourceManager.GetString("d", Culture); } }
        internal static string gProL { get { return ResourceManager.GetString("gProL", Culture); } }
        internal static string h { get { return ResourceManager.GetString("h", Culture); } }
        internal static string h_d { get { return ResourceManager.GetString("h_d", Culture); } }
        internal static string ha { get { return ResourceManager.GetString("ha", Culture); } }
        internal static string kg { get { return ResourceManager.GetString("kg", Culture); } }
        internal static string kgProA { get { return ResourceManager.GetString("kgProA", Culture); } }
        internal static string kgProD { get { return ResourceManager.GetString("kgProD", Culture); } }
        internal static string l_pro_s_qm { get { return ResourceManager.GetString("l_pro_s_qm", Culture); } }
        internal static string m { get { return ResourceManager.GetString("m", Culture); } }
        internal static string m_h { get { return ResourceManager.GetString("m_h", Culture); } }
        internal static string mgProL { get { return ResourceManager.GetString("mgProL", Culture); } }
        /// <summary>
        /// This key also exists in PDFResxIndicies. Each class reads its own resource file, so the
        /// two can hold different text.
        /// </summary>
        internal static string min { get { return ResourceManager.GetString("min", Culture); } }
        internal static string mm { get { return ResourceManager.GetString("mm", Culture); } }
        internal static string qm { get { return ResourceManager.GetString("qm", Culture); } }
    }
}

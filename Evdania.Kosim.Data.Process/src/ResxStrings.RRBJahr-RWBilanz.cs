/*
 * Exposes localized text as read-only static string properties. Each property asks the class's
 * ResourceManager for the entry whose key is written in the getter as a literal equal to the
 * property's name, passing resourceCulture as the culture. Nothing is cached in these getters, so
 * every read performs a fresh lookup and reflects the resource data and resourceCulture as they
 * are at that moment. The keys fall into prefix groups such as RRBLFZ_, RRBMJW_, RS_, RWB_ and
 * RWBBilanz_, and a suffix shared by several prefixes still names a separate entry in each group.
 */
namespace Evdania.Kosim.Data.Process {
    internal partial class ResxStrings {
        
        /// <summary>
        /// Only the literal key decides which entry is read; the property name plays no part in the
        /// lookup. Renaming the property leaves the key unchanged, so the text it returns stays the
        /// same. Editing the literal points the getter at a different entry, and if no entry with
        /// that exact key exists, the getter returns null instead of failing to compile.
        /// </summary>
        internal static string RRBJahr_VQRdirekt {
            get {
                // GetString(name, culture) searches the resource set for the given culture first
                // and then each parent culture up to the neutral resources, returning the first
                // match it finds. If resourceCulture is null, the current thread's UI culture is
                // used instead. For example, with culture de-AT and the entry present only in the
                // neutral resources, the search tries de-AT, then de, then neutral, and returns
                // the neutral text.
                return ResourceManager.GetString("RRBJahr_VQRdirekt", resourceCulture);
            }
        }
        
        /// <summary>
        /// The RRBJahr_ keys in this file use the suffixes VQRdirekt, VQsicker, VQue, VQzu and
        /// VVerd, and the RRBLFZ_ and RRBMJW_ groups below carry the same suffixes. Each is still
        /// its own entry, so translating or changing one does not affect the others.
        /// </summary>
        internal static string RRBJahr_VQsicker {
            get {
                return ResourceManager.GetString("RRBJahr_VQsicker", resourceCulture);
            }
        }
        
        /// <summary>
        /// When none of the searched resource sets holds the key, GetString returns null rather
        /// than throwing. Any caller that formats or concatenates this value has to allow for null.
        /// </summary>
        internal static string RRBJahr_VQue {
            get {
                return ResourceManager.GetString("RRBJahr_VQue", resourceCulture);
            }
        }
        
        internal static string RRBJahr_VQzu {
            get {
                return ResourceManager.GetString("RRBJahr_VQzu", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because the getter has no setter, changing the displayed wording means editing the
        /// resource entry for every culture that defines it. No code in this class needs to change
        /// for that.
        /// </summary>
        internal static string RRBJahr_VVerd {
            get {
                return ResourceManager.GetString("RRBJahr_VVerd", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins the RRBLFZ_ keys. Their suffixes match the RRBMJW_ group one for one, except
        /// r2, RegressionA and RegressionB, which exist only here. Code that treats both groups
        /// alike by building the suffix into a key will therefore find no RRBMJW_ counterpart for
        /// those three.
        /// </summary>
        internal static string RRBLFZ_Bezeichnung {
            get {
                return ResourceManager.GetString("RRBLFZ_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Cdirekt {
            get {
                return ResourceManager.GetString("RRBLFZ_Cdirekt", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Cdr1 {
            get {
                return ResourceManager.GetString("RRBLFZ_Cdr1", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Cdr2 {
            get {
                return ResourceManager.GetString("RRBLFZ_Cdr2", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Csicker {
            get {
                return ResourceManager.GetString("RRBLFZ_Csicker", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Cue {
            get {
                return ResourceManager.GetString("RRBLFZ_Cue", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Czu {
            get {
                return ResourceManager.GetString("RRBLFZ_Czu", resourceCulture);
            }
        }
        
        /// <summary>
        /// FFehler and FFehlerProzent are two separate entries, and reading one never yields the
        /// other's text. The VFehler and VFehlerProzent pair further down follows the same rule.
        /// </summary>
        internal static string RRBLFZ_FFehler {
            get {
                return ResourceManager.GetString("RRBLFZ_FFehler", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_FFehlerProzent {
            get {
                return ResourceManager.GetString("RRBLFZ_FFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_ID {
            get {
                return ResourceManager.GetString("RRBLFZ_ID", resourceCulture);
            }
        }
        
        /// <summary>
        /// IDRechenlauf keys also exist under RRBMJW_, RS_, RWB_ and RWBBilanz_. Each getter reads
        /// only the entry for its own prefix.
        /// </summary>
        internal static string RRBLFZ_IDRechenlauf {
            get {
                return ResourceManager.GetString("RRBLFZ_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        /// IDStoffgroesse and Stoffgroesse are distinct keys even though one ends with the other. A
        /// lookup never matches part of a key, so neither getter can return the other's text.
        /// </summary>
        internal static string RRBLFZ_IDStoffgroesse {
            get {
                return ResourceManager.GetString("RRBLFZ_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nein and Neind, like Nue and Nued below, differ only by a trailing letter. A slip of
        /// that one letter in the literal silently reads the neighbouring entry instead of causing
        /// an error.
        /// </summary>
        internal static string RRBLFZ_Nein {
            get {
                return ResourceManager.GetString("RRBLFZ_Nein", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Neind {
            get {
                return ResourceManager.GetString("RRBLFZ_Neind", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Nue {
            get {
                return ResourceManager.GetString("RRBLFZ_Nue", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Nued {
            get {
                return ResourceManager.GetString("RRBLFZ_Nued", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Nvorh {
            get {
                return ResourceManager.GetString("RRBLFZ_Nvorh", resourceCulture);
            }
        }
        
        /// <summary>
        /// QueMax and QzuMax differ by a single letter. The same pair appears in the RRBMJW_ and
        /// RWBBilanz_ groups with the same spelling.
        /// </summary>
        internal static string RRBLFZ_QueMax {
            get {
                return ResourceManager.GetString("RRBLFZ_QueMax", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_QzuMax {
            get {
                return ResourceManager.GetString("RRBLFZ_QzuMax", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key begins with a lowercase letter after the prefix. The default lookup
        /// distinguishes case, so an entry stored as RRBLFZ_R2 would not satisfy it, and the getter
        /// would return null.
        /// </summary>
        internal static string RRBLFZ_r2 {
            get {
                return ResourceManager.GetString("RRBLFZ_r2", resourceCulture);
            }
        }
        
        /// <summary>
        /// RegressionA and RegressionB are separate entries. Along with r2 above, they are the only
        /// RRBLFZ_ suffixes that have no RRBMJW_ counterpart.
        /// </summary>
        internal static string RRBLFZ_RegressionA {
            get {
                return ResourceManager.GetString("RRBLFZ_RegressionA", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_RegressionB {
            get {
                return ResourceManager.GetString("RRBLFZ_RegressionB", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_SFdirekt {
            get {
                return ResourceManager.GetString("RRBLFZ_SFdirekt", resourceCulture);
            }
        }
        
        /// <summary>
        /// SFQdr1 and SFQdr2 differ only in their final digit, as do Cdr1/Cdr2 and VQdr1/VQdr2. A
        /// digit change in the literal points the getter at the sibling entry without any warning.
        /// </summary>
        internal static string RRBLFZ_SFQdr1 {
            get {
                return ResourceManager.GetString("RRBLFZ_SFQdr1", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_SFQdr2 {
            get {
                return ResourceManager.GetString("RRBLFZ_SFQdr2", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_SFsicker {
            get {
                return ResourceManager.GetString("RRBLFZ_SFsicker", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_SFue {
            get {
                return ResourceManager.GetString("RRBLFZ_SFue", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_SFzu {
            get {
                return ResourceManager.GetString("RRBLFZ_SFzu", resourceCulture);
            }
        }
        
        /// <summary>
        /// Simulationstyp keys exist under the RRBLFZ_, RRBMJW_, RS_, RWB_ and RWBBilanz_ prefixes.
        /// Each group keeps its own entry, so their texts can differ per culture.
        /// </summary>
        internal static string RRBLFZ_Simulationstyp {
            get {
                return ResourceManager.GetString("RRBLFZ_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Stoffgroesse {
            get {
                return ResourceManager.GetString("RRBLFZ_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Tein {
            get {
                return ResourceManager.GetString("RRBLFZ_Tein", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Tue {
            get {
                return ResourceManager.GetString("RRBLFZ_Tue", resourceCulture);
            }
        }
        
        /// <summary>
        /// Typ keys occur under the same five prefixes as Simulationstyp. Reading this property
        /// returns only the RRBLFZ_ variant.
        /// </summary>
        internal static string RRBLFZ_Typ {
            get {
                return ResourceManager.GetString("RRBLFZ_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        /// Vbeginn and Vende are independent entries, so each may be translated separately. Either
        /// one returns null by itself if its key is missing.
        /// </summary>
        internal static string RRBLFZ_Vbeginn {
            get {
                return ResourceManager.GetString("RRBLFZ_Vbeginn", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Vende {
            get {
                return ResourceManager.GetString("RRBLFZ_Vende", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_Verf {
            get {
                return ResourceManager.GetString("RRBLFZ_Verf", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_VFehler {
            get {
                return ResourceManager.GetString("RRBLFZ_VFehler", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the percentage counterpart of VFehler as a separate key. It shares nothing with
        /// it at lookup time.
        /// </summary>
        internal static string RRBLFZ_VFehlerProzent {
            get {
                return ResourceManager.GetString("RRBLFZ_VFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_VQdr1 {
            get {
                return ResourceManager.GetString("RRBLFZ_VQdr1", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_VQdr2 {
            get {
                return ResourceManager.GetString("RRBLFZ_VQdr2", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_VQRdirekt {
            get {
                return ResourceManager.GetString("RRBLFZ_VQRdirekt", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_VQsicker {
            get {
                return ResourceManager.GetString("RRBLFZ_VQsicker", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_VQue {
            get {
                return ResourceManager.GetString("RRBLFZ_VQue", resourceCulture);
            }
        }
        
        internal static string RRBLFZ_VQzu {
            get {
                return ResourceManager.GetString("RRBLFZ_VQzu", resourceCulture);
            }
        }
        
        /// <summary>
        /// This ends the RRBLFZ_ group. The next getter starts RRBMJW_, whose entries are looked up
        /// entirely apart from these.
        /// </summary>
        internal static string RRBLFZ_VVerd {
            get {
                return ResourceManager.GetString("RRBLFZ_VVerd", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins the RRBMJW_ keys, which mirror the RRBLFZ_ suffixes without r2, RegressionA
        /// and RegressionB. Adding a key to one group does not add it to the other; each needs its
        /// own resource entry and its own getter.
        /// </summary>
        internal static string RRBMJW_Bezeichnung {
            get {
                return ResourceManager.GetString("RRBMJW_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Cdirekt {
            get {
                return ResourceManager.GetString("RRBMJW_Cdirekt", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Cdr1 {
            get {
                return ResourceManager.GetString("RRBMJW_Cdr1", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Cdr2 {
            get {
                return ResourceManager.GetString("RRBMJW_Cdr2", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Csicker {
            get {
                return ResourceManager.GetString("RRBMJW_Csicker", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Cue {
            get {
                return ResourceManager.GetString("RRBMJW_Cue", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Czu {
            get {
                return ResourceManager.GetString("RRBMJW_Czu", resourceCulture);
            }
        }
        
        internal static string RRBMJW_FFehler {
            get {
                return ResourceManager.GetString("RRBMJW_FFehler", resourceCulture);
            }
        }
        
        internal static string RRBMJW_FFehlerProzent {
            get {
                return ResourceManager.GetString("RRBMJW_FFehlerProzent", resourceCulture);
            }
        }
        
        /// <summary>
        /// If no resource set can be found at all, not even the neutral one, GetString throws
        /// MissingManifestResourceException instead of returning null. A missing resource file
        /// therefore surfaces here on the first property read.
        /// </summary>
        internal static string RRBMJW_ID {
            get {
                return ResourceManager.GetString("RRBMJW_ID", resourceCulture);
            }
        }
        
        internal static string RRBMJW_IDRechenlauf {
            get {
                return ResourceManager.GetString("RRBMJW_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string RRBMJW_IDStoffgroesse {
            get {
                return ResourceManager.GetString("RRBMJW_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Nein {
            get {
                return ResourceManager.GetString("RRBMJW_Nein", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Neind {
            get {
                return ResourceManager.GetString("RRBMJW_Neind", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Nue {
            get {
                return ResourceManager.GetString("RRBMJW_Nue", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Nued {
            get {
                return ResourceManager.GetString("RRBMJW_Nued", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Nvorh {
            get {
                return ResourceManager.GetString("RRBMJW_Nvorh", resourceCulture);
            }
        }
        
        internal static string RRBMJW_QueMax {
            get {
                return ResourceManager.GetString("RRBMJW_QueMax", resourceCulture);
            }
        }
        
        internal static string RRBMJW_QzuMax {
            get {
                return ResourceManager.GetString("RRBMJW_QzuMax", resourceCulture);
            }
        }
        
        /// <summary>
        /// SFdirekt, SFsicker, SFue and SFzu match the RRBLFZ_ suffixes exactly, letter case
        /// included. Lookups are case-sensitive by default, so that case must agree with the
        /// resource entries.
        /// </summary>
        internal static string RRBMJW_SFdirekt {
            get {
                return ResourceManager.GetString("RRBMJW_SFdirekt", resourceCulture);
            }
        }
        
        internal static string RRBMJW_SFQdr1 {
            get {
                return ResourceManager.GetString("RRBMJW_SFQdr1", resourceCulture);
            }
        }
        
        internal static string RRBMJW_SFQdr2 {
            get {
                return ResourceManager.GetString("RRBMJW_SFQdr2", resourceCulture);
            }
        }
        
        internal static string RRBMJW_SFsicker {
            get {
                return ResourceManager.GetString("RRBMJW_SFsicker", resourceCulture);
            }
        }
        
        internal static string RRBMJW_SFue {
            get {
                return ResourceManager.GetString("RRBMJW_SFue", resourceCulture);
            }
        }
        
        internal static string RRBMJW_SFzu {
            get {
                return ResourceManager.GetString("RRBMJW_SFzu", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Simulationstyp {
            get {
                return ResourceManager.GetString("RRBMJW_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Stoffgroesse {
            get {
                return ResourceManager.GetString("RRBMJW_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Tein {
            get {
                return ResourceManager.GetString("RRBMJW_Tein", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Tue {
            get {
                return ResourceManager.GetString("RRBMJW_Tue", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Typ {
            get {
                return ResourceManager.GetString("RRBMJW_Typ", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Vbeginn {
            get {
                return ResourceManager.GetString("RRBMJW_Vbeginn", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Vende {
            get {
                return ResourceManager.GetString("RRBMJW_Vende", resourceCulture);
            }
        }
        
        internal static string RRBMJW_Verf {
            get {
                return ResourceManager.GetString("RRBMJW_Verf", resourceCulture);
            }
        }
        
        internal static string RRBMJW_VFehler {
            get {
                return ResourceManager.GetString("RRBMJW_VFehler", resourceCulture);
            }
        }
        
        internal static string RRBMJW_VFehlerProzent {
            get {
                return ResourceManager.GetString("RRBMJW_VFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RRBMJW_VQdr1 {
            get {
                return ResourceManager.GetString("RRBMJW_VQdr1", resourceCulture);
            }
        }
        
        internal static string RRBMJW_VQdr2 {
            get {
                return ResourceManager.GetString("RRBMJW_VQdr2", resourceCulture);
            }
        }
        
        internal static string RRBMJW_VQRdirekt {
            get {
                return ResourceManager.GetString("RRBMJW_VQRdirekt", resourceCulture);
            }
        }
        
        internal static string RRBMJW_VQsicker {
            get {
                return ResourceManager.GetString("RRBMJW_VQsicker", resourceCulture);
            }
        }
        
        internal static string RRBMJW_VQue {
            get {
                return ResourceManager.GetString("RRBMJW_VQue", resourceCulture);
            }
        }
        
        internal static string RRBMJW_VQzu {
            get {
                return ResourceManager.GetString("RRBMJW_VQzu", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last RRBMJW_ getter. VVerd appears under RRBJahr_, RRBLFZ_ and RRBMJW_, and
        /// each prefix reads a different entry.
        /// </summary>
        internal static string RRBMJW_VVerd {
            get {
                return ResourceManager.GetString("RRBMJW_VVerd", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins the RS_ keys. Several of their suffixes, such as Bezeichnung, ID,
        /// IDRechenlauf, Simulationstyp and Typ, repeat those of other groups but name separate
        /// entries.
        /// </summary>
        internal static string RS_Beschreibung {
            get {
                return ResourceManager.GetString("RS_Beschreibung", resourceCulture);
            }
        }
        
        internal static string RS_Bestand {
            get {
                return ResourceManager.GetString("RS_Bestand", resourceCulture);
            }
        }
        
        internal static string RS_Bezeichnung {
            get {
                return ResourceManager.GetString("RS_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        /// Dateiname and Pfad are separate entries. What these getters return is only the stored
        /// resource text for the active culture.
        /// </summary>
        internal static string RS_Dateiname {
            get {
                return ResourceManager.GetString("RS_Dateiname", resourceCulture);
            }
        }
        
        internal static string RS_ID {
            get {
                return ResourceManager.GetString("RS_ID", resourceCulture);
            }
        }
        
        internal static string RS_IDRechenlauf {
            get {
                return ResourceManager.GetString("RS_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string RS_Pfad {
            get {
                return ResourceManager.GetString("RS_Pfad", resourceCulture);
            }
        }
        
        /// <summary>
        /// This returns null when the entry is missing in every searched culture. Callers that need
        /// a fallback text have to supply it themselves.
        /// </summary>
        internal static string RS_Regenformat {
            get {
                return ResourceManager.GetString("RS_Regenformat", resourceCulture);
            }
        }
        
        internal static string RS_Simulationstyp {
            get {
                return ResourceManager.GetString("RS_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string RS_Stationsname {
            get {
                return ResourceManager.GetString("RS_Stationsname", resourceCulture);
            }
        }
        
        internal static string RS_Typ {
            get {
                return ResourceManager.GetString("RS_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        /// The RW_Bilanz, RWB_Bilanz and RWBilanz_ prefixes differ by single characters from one
        /// another and from RWBBilanz_. Choosing the wrong property silently returns another
        /// entry's text instead of raising an error.
        /// </summary>
        internal static string RW_Bilanz {
            get {
                return ResourceManager.GetString("RW_Bilanz", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins the RWB_ keys. Several suffixes here, such as Abbauleistung, Einstauhoehe,
        /// Filterflaeche and Mindestkonzentration, reappear under RWBBilanz_ as separate entries.
        /// </summary>
        internal static string RWB_Abbauleistung {
            get {
                return ResourceManager.GetString("RWB_Abbauleistung", resourceCulture);
            }
        }
        
        internal static string RWB_Beckenueberlauf {
            get {
                return ResourceManager.GetString("RWB_Beckenueberlauf", resourceCulture);
            }
        }
        
        internal static string RWB_Beschreibung {
            get {
                return ResourceManager.GetString("RWB_Beschreibung", resourceCulture);
            }
        }
        
        internal static string RWB_Bezeichnung {
            get {
                return ResourceManager.GetString("RWB_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string RWB_Bilanz {
            get {
                return ResourceManager.GetString("RWB_Bilanz", resourceCulture);
            }
        }
        
        /// <summary>
        /// BUebKLBenDef, DroKLBenDef, KUebKLBenDef and VolKLBenDef share the KLBenDef ending but
        /// are four distinct keys. Each one is resolved on its own.
        /// </summary>
        internal static string RWB_BUebKLBenDef {
            get {
                return ResourceManager.GetString("RWB_BUebKLBenDef", resourceCulture);
            }
        }
        
        internal static string RWB_DroKLBenDef {
            get {
                return ResourceManager.GetString("RWB_DroKLBenDef", resourceCulture);
            }
        }
        
        internal static string RWB_Einstauhoehe {
            get {
                return ResourceManager.GetString("RWB_Einstauhoehe", resourceCulture);
            }
        }
        
        internal static string RWB_Filterflaeche {
            get {
                return ResourceManager.GetString("RWB_Filterflaeche", resourceCulture);
            }
        }
        
        internal static string RWB_GKKHoch {
            get {
                return ResourceManager.GetString("RWB_GKKHoch", resourceCulture);
            }
        }
        
        internal static string RWB_GKKRechts {
            get {
                return ResourceManager.GetString("RWB_GKKRechts", resourceCulture);
            }
        }
        
        internal static string RWB_ID {
            get {
                return ResourceManager.GetString("RWB_ID", resourceCulture);
            }
        }
        
        internal static string RWB_IDBeckenueberlauf {
            get {
                return ResourceManager.GetString("RWB_IDBeckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        /// IDBeckenueberlauf and IDKlaerueberlauf are separate from Beckenueberlauf and
        /// Klaerueberlauf. Each of the four getters reads only its own entry.
        /// </summary>
        internal static string RWB_IDKlaerueberlauf {
            get {
                return ResourceManager.GetString("RWB_IDKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string RWB_IDRechenlauf {
            get {
                return ResourceManager.GetString("RWB_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string RWB_IDStoffgroesse {
            get {
                return ResourceManager.GetString("RWB_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWB_IDZiel {
            get {
                return ResourceManager.GetString("RWB_IDZiel", resourceCulture);
            }
        }
        
        internal static string RWB_Jahr {
            get {
                return ResourceManager.GetString("RWB_Jahr", resourceCulture);
            }
        }
        
        internal static string RWB_Klaerueberlauf {
            get {
                return ResourceManager.GetString("RWB_Klaerueberlauf", resourceCulture);
            }
        }
        
        internal static string RWB_KUebKLBenDef {
            get {
                return ResourceManager.GetString("RWB_KUebKLBenDef", resourceCulture);
            }
        }
        
        internal static string RWB_LFZ {
            get {
                return ResourceManager.GetString("RWB_LFZ", resourceCulture);
            }
        }
        
        internal static string RWB_Mindestkonzentration {
            get {
                return ResourceManager.GetString("RWB_Mindestkonzentration", resourceCulture);
            }
        }
        
        internal static string RWB_MJW {
            get {
                return ResourceManager.GetString("RWB_MJW", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has a lowercase letter right after the prefix. The entry must be stored with
        /// that exact casing for the default lookup to find it.
        /// </summary>
        internal static string RWB_mNN {
            get {
                return ResourceManager.GetString("RWB_mNN", resourceCulture);
            }
        }
        
        /// <summary>
        /// RWB_QBuemax, RWBBilanz_QBuemax and RWBBilanz_QBueMax_Process are three different keys.
        /// The same applies to the QKuemax family.
        /// </summary>
        internal static string RWB_QBuemax {
            get {
                return ResourceManager.GetString("RWB_QBuemax", resourceCulture);
            }
        }
        
        internal static string RWB_Qdrmax {
            get {
                return ResourceManager.GetString("RWB_Qdrmax", resourceCulture);
            }
        }
        
        internal static string RWB_QKuemax {
            get {
                return ResourceManager.GetString("RWB_QKuemax", resourceCulture);
            }
        }
        
        internal static string RWB_Simulationstyp {
            get {
                return ResourceManager.GetString("RWB_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string RWB_Stoffgroesse {
            get {
                return ResourceManager.GetString("RWB_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWB_Te {
            get {
                return ResourceManager.GetString("RWB_Te", resourceCulture);
            }
        }
        
        internal static string RWB_Typ {
            get {
                return ResourceManager.GetString("RWB_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        /// TypUeberlauf is a key of its own, separate from Typ. A lookup compares the whole key, so
        /// the shared beginning does not link the two.
        /// </summary>
        internal static string RWB_TypUeberlauf {
            get {
                return ResourceManager.GetString("RWB_TypUeberlauf", resourceCulture);
            }
        }
        
        internal static string RWB_VolKLBenDef {
            get {
                return ResourceManager.GetString("RWB_VolKLBenDef", resourceCulture);
            }
        }
        
        internal static string RWB_Vvorh {
            get {
                return ResourceManager.GetString("RWB_Vvorh", resourceCulture);
            }
        }
        
        internal static string RWB_Ziel {
            get {
                return ResourceManager.GetString("RWB_Ziel", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins the RWBBilanz_ keys. Several of their suffixes repeat RWB_ keys, including
        /// Abbauleistung, Einstauhoehe, Filterflaeche, Mindestkonzentration, Qdrmax, Te and Vvorh,
        /// yet each prefix keeps its own entry.
        /// </summary>
        internal static string RWBBilanz_Abbauleistung {
            get {
                return ResourceManager.GetString("RWBBilanz_Abbauleistung", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_CBue {
            get {
                return ResourceManager.GetString("RWBBilanz_CBue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Cdr {
            get {
                return ResourceManager.GetString("RWBBilanz_Cdr", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_CKue {
            get {
                return ResourceManager.GetString("RWBBilanz_CKue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Cue {
            get {
                return ResourceManager.GetString("RWBBilanz_Cue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Czu {
            get {
                return ResourceManager.GetString("RWBBilanz_Czu", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Einstauhoehe {
            get {
                return ResourceManager.GetString("RWBBilanz_Einstauhoehe", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_FFehler {
            get {
                return ResourceManager.GetString("RWBBilanz_FFehler", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_FFehlerProzent {
            get {
                return ResourceManager.GetString("RWBBilanz_FFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Filterflaeche {
            get {
                return ResourceManager.GetString("RWBBilanz_Filterflaeche", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Frachtrate {
            get {
                return ResourceManager.GetString("RWBBilanz_Frachtrate", resourceCulture);
            }
        }
        
        /// <summary>
        /// hs and hsmax begin with lowercase letters. With the default case-sensitive lookup, the
        /// resource entries must use the same casing or these getters return null.
        /// </summary>
        internal static string RWBBilanz_hs {
            get {
                return ResourceManager.GetString("RWBBilanz_hs", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_hsmax {
            get {
                return ResourceManager.GetString("RWBBilanz_hsmax", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_HydrWirk {
            get {
                return ResourceManager.GetString("RWBBilanz_HydrWirk", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_IDRechenlauf {
            get {
                return ResourceManager.GetString("RWBBilanz_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_IDStoffgroesse {
            get {
                return ResourceManager.GetString("RWBBilanz_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Mindestkonzentration {
            get {
                return ResourceManager.GetString("RWBBilanz_Mindestkonzentration", resourceCulture);
            }
        }
        
        /// <summary>
        /// NBue and NBued, NKue and NKued, and Nue and Nued each differ only by a trailing d. A
        /// one-letter change in a literal reads the partner entry instead.
        /// </summary>
        internal static string RWBBilanz_NBue {
            get {
                return ResourceManager.GetString("RWBBilanz_NBue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_NBued {
            get {
                return ResourceManager.GetString("RWBBilanz_NBued", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Nein {
            get {
                return ResourceManager.GetString("RWBBilanz_Nein", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Neind {
            get {
                return ResourceManager.GetString("RWBBilanz_Neind", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_NKue {
            get {
                return ResourceManager.GetString("RWBBilanz_NKue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_NKued {
            get {
                return ResourceManager.GetString("RWBBilanz_NKued", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Nue {
            get {
                return ResourceManager.GetString("RWBBilanz_Nue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Nued {
            get {
                return ResourceManager.GetString("RWBBilanz_Nued", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Prozesstyp {
            get {
                return ResourceManager.GetString("RWBBilanz_Prozesstyp", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and RWBBilanz_QBuemax differ in the case of one letter and in the _Process
        /// suffix. Both exist, so callers must choose the intended property deliberately.
        /// </summary>
        internal static string RWBBilanz_QBueMax_Process {
            get {
                return ResourceManager.GetString("RWBBilanz_QBueMax_Process", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_QBuemax {
            get {
                return ResourceManager.GetString("RWBBilanz_QBuemax", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Qdrmax {
            get {
                return ResourceManager.GetString("RWBBilanz_Qdrmax", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_QKuemax {
            get {
                return ResourceManager.GetString("RWBBilanz_QKuemax", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the QKue counterpart of QBueMax_Process, with an uppercase M. The plain
        /// RWBBilanz_QKuemax getter above uses a lowercase m.
        /// </summary>
        internal static string RWBBilanz_QKueMax_Process {
            get {
                return ResourceManager.GetString("RWBBilanz_QKueMax_Process", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_QueinMax {
            get {
                return ResourceManager.GetString("RWBBilanz_QueinMax", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_QueMax {
            get {
                return ResourceManager.GetString("RWBBilanz_QueMax", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_QzuMax {
            get {
                return ResourceManager.GetString("RWBBilanz_QzuMax", resourceCulture);
            }
        }
        
        /// <summary>
        /// SFabUndSFue is its own entry and does not combine the texts of other keys. Reading it
        /// gives only the text stored under this exact key.
        /// </summary>
        internal static string RWBBilanz_SFabUndSFue {
            get {
                return ResourceManager.GetString("RWBBilanz_SFabUndSFue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_SFBue {
            get {
                return ResourceManager.GetString("RWBBilanz_SFBue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_SFKue {
            get {
                return ResourceManager.GetString("RWBBilanz_SFKue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_SFQdr {
            get {
                return ResourceManager.GetString("RWBBilanz_SFQdr", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_SFue {
            get {
                return ResourceManager.GetString("RWBBilanz_SFue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_SFzu {
            get {
                return ResourceManager.GetString("RWBBilanz_SFzu", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Simulationstyp {
            get {
                return ResourceManager.GetString("RWBBilanz_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Stoffgroesse {
            get {
                return ResourceManager.GetString("RWBBilanz_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_TBue {
            get {
                return ResourceManager.GetString("RWBBilanz_TBue", resourceCulture);
            }
        }
        
        /// <summary>
        /// Te and Tein are distinct keys. A lookup compares the whole key, so the shorter key never
        /// matches the longer one.
        /// </summary>
        internal static string RWBBilanz_Te {
            get {
                return ResourceManager.GetString("RWBBilanz_Te", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Tein {
            get {
                return ResourceManager.GetString("RWBBilanz_Tein", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_TKue {
            get {
                return ResourceManager.GetString("RWBBilanz_TKue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Tue {
            get {
                return ResourceManager.GetString("RWBBilanz_Tue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Typ {
            get {
                return ResourceManager.GetString("RWBBilanz_Typ", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_VFehler {
            get {
                return ResourceManager.GetString("RWBBilanz_VFehler", resourceCulture);
            }
        }
        
        /// <summary>
        /// This pairs with RWBBilanz_VFehler above only by naming. The two are looked up
        /// independently and may be missing independently.
        /// </summary>
        internal static string RWBBilanz_VFehlerProzent {
            get {
                return ResourceManager.GetString("RWBBilanz_VFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_VQabdr {
            get {
                return ResourceManager.GetString("RWBBilanz_VQabdr", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_VQBue {
            get {
                return ResourceManager.GetString("RWBBilanz_VQBue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_VQKue {
            get {
                return ResourceManager.GetString("RWBBilanz_VQKue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_VQue {
            get {
                return ResourceManager.GetString("RWBBilanz_VQue", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_VQuein {
            get {
                return ResourceManager.GetString("RWBBilanz_VQuein", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_VQzu {
            get {
                return ResourceManager.GetString("RWBBilanz_VQzu", resourceCulture);
            }
        }
        
        internal static string RWBBilanz_Vvorh {
            get {
                return ResourceManager.GetString("RWBBilanz_Vvorh", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins the RWBilanz_ keys, whose prefix lacks one B compared with RWBBilanz_. The C
        /// and Flaeche keys that follow are all separate entries.
        /// </summary>
        internal static string RWBilanz_CNFW {
            get {
                return ResourceManager.GetString("RWBilanz_CNFW", resourceCulture);
            }
        }
        
        internal static string RWBilanz_CRbefestigt {
            get {
                return ResourceManager.GetString("RWBilanz_CRbefestigt", resourceCulture);
            }
        }
        
        internal static string RWBilanz_CRgesamt {
            get {
                return ResourceManager.GetString("RWBilanz_CRgesamt", resourceCulture);
            }
        }
        
        internal static string RWBilanz_CRnatuerlich {
            get {
                return ResourceManager.GetString("RWBilanz_CRnatuerlich", resourceCulture);
            }
        }
        
        internal static string RWBilanz_CRteilbefestigt {
            get {
                return ResourceManager.GetString("RWBilanz_CRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string RWBilanz_CRunbefestigt {
            get {
                return ResourceManager.GetString("RWBilanz_CRunbefestigt", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlaecheBef, FlaecheGes, FlaecheNat, FlaecheNFW, FlaecheTeilbef and FlaecheUnbef are
        /// resolved one by one on every access. No getter here reads or combines another's value.
        /// </summary>
        internal static string RWBilanz_FlaecheBef {
            get {
                return ResourceManager.GetString("RWBilanz_FlaecheBef", resourceCulture);
            }
        }
        
        internal static string RWBilanz_FlaecheGes {
            get {
                return ResourceManager.GetString("RWBilanz_FlaecheGes", resourceCulture);
            }
        }
        
        internal static string RWBilanz_FlaecheNat {
            get {
                return ResourceManager.GetString("RWBilanz_FlaecheNat", resourceCulture);
            }
        }
        
        internal static string RWBilanz_FlaecheNFW {
            get {
                return ResourceManager.GetString("RWBilanz_FlaecheNFW", resourceCulture);
            }
        }
        
        internal static string RWBilanz_FlaecheTeilbef {
            get {
                return ResourceManager.GetString("RWBilanz_FlaecheTeilbef", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each getter is tied to its resource entry only by the literal key. Adding a new text
        /// therefore needs both a resource entry with that exact key and a getter quoting it, or
        /// the getter returns null.
        /// </summary>
        internal static string RWBilanz_FlaecheUnbef {
            get {
                return ResourceManager.GetString("RWBilanz_FlaecheUnbef", resourceCulture);
            }
        }
    }
}

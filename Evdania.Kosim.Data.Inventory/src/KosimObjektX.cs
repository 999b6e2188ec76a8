/*
 * Gives typed, static access to localized texts kept in this assembly's embedded resources under
 * the base name Evdania.Kosim.Data.Inventory.KosimObjektX. A single ResourceManager is created on
 * first use and serves every lookup. Each string property passes its own key and the shared
 * culture field to GetString, so the result follows whatever culture is in effect at the moment of
 * the read. Culture is process-wide static state: while it is null, lookups use the calling
 * thread's UI culture, and once it is assigned every later lookup uses the new value. No call
 * order is needed, because the first property read builds the manager itself.
 */
namespace Evdania.Kosim.Data.Inventory {
    /// <summary>
    ///   Texte der Objekte (stark typisierte Ressourcenklasse zu KosimObjektX.resx; dieselbe Ressource liest InventoryManager.rm).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class KosimObjektX {
        
        /// <summary>
        /// Backing field for ResourceManager. It stays null until the first read of that property
        /// and is then reused for all later lookups, so the resource sets are located through one
        /// manager only.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture handed to every GetString call below. It is null by default, and a null culture
        /// makes ResourceManager use CultureInfo.CurrentUICulture of the calling thread at lookup
        /// time.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Constructor with no body. Every member is static, so an instance holds nothing and
        /// callers use the type name directly.
        /// </summary>
        internal KosimObjektX() {
        }
        
        /// <summary>
        /// Builds the manager lazily from a base name and this type's assembly. The neutral texts
        /// are searched in that assembly and culture-specific texts in its satellite assemblies.
        /// Creating the manager loads nothing yet. If the base name stops matching the embedded
        /// resource, it is the first GetString call that throws MissingManifestResourceException,
        /// not this getter.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    // The literal must equal the manifest name of the embedded resources. Renaming
                    // the namespace or the resource file without updating this string makes every
                    // lookup fail.
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.Kosim.Data.Inventory.KosimObjektX", typeof(KosimObjektX).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Assigning a culture switches every property at once, for all threads, because the field
        /// is static. For example, after assigning new CultureInfo("de-CH"), the next read of
        /// Bezeichnung tries de-CH, then de, then the neutral resources. Assigning null restores
        /// the per-thread UI-culture behaviour. The value must be set before a text is read to
        /// affect that text.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every property below follows this pattern: a fresh GetString call with a literal key
        /// that equals the property name. Nothing is cached here, so the text reflects the culture
        /// at the time of the read, and a caller that stores the string keeps its old language.
        /// </summary>
        internal static string AblaufkonzentrationOrg_N {
            get {
                // When the key is absent from every culture in the fallback chain, GetString
                // returns null rather than throwing. Callers that concatenate or format the result
                // must allow for that.
                return ResourceManager.GetString("AblaufkonzentrationOrg_N", resourceCulture);
            }
        }
        
        internal static string Ablaufleistung {
            get {
                return ResourceManager.GetString("Ablaufleistung", resourceCulture);
            }
        }
        
        internal static string AbminderungsfaktorFD {
            get {
                return ResourceManager.GetString("AbminderungsfaktorFD", resourceCulture);
            }
        }
        
        internal static string AelteresDateiformat {
            get {
                return ResourceManager.GetString("AelteresDateiformat", resourceCulture);
            }
        }
        
        internal static string Anfangsvolumen {
            get {
                return ResourceManager.GetString("Anfangsvolumen", resourceCulture);
            }
        }
        
        internal static string AnteilDenitriVolGesamtVol {
            get {
                return ResourceManager.GetString("AnteilDenitriVolGesamtVol", resourceCulture);
            }
        }
        
        internal static string AnteilNH4_NGesamtzulauf {
            get {
                return ResourceManager.GetString("AnteilNH4_NGesamtzulauf", resourceCulture);
            }
        }
        
        internal static string ArrheniuskonstanteAutotrophe {
            get {
                return ResourceManager.GetString("ArrheniuskonstanteAutotrophe", resourceCulture);
            }
        }
        
        internal static string ArrheniuskonstanteHeterotrophe {
            get {
                return ResourceManager.GetString("ArrheniuskonstanteHeterotrophe", resourceCulture);
            }
        }
        
        /// <summary>
        /// By default, keys are matched case-sensitively, so the literal must match the resource
        /// entry exactly, letter case included.
        /// </summary>
        internal static string BSB {
            get {
                return ResourceManager.GetString("BSB", resourceCulture);
            }
        }
        
        /// <summary>
        /// The entries are laid out in ordinal order, which is why the all-uppercase BSB sorts
        /// before BackupProjektdatei. The order has no effect on lookup, so a new property can go
        /// anywhere.
        /// </summary>
        internal static string BackupProjektdatei {
            get {
                return ResourceManager.GetString("BackupProjektdatei", resourceCulture);
            }
        }
        
        internal static string Beckenueberlaufkennlinie {
            get {
                return ResourceManager.GetString("Beckenueberlaufkennlinie", resourceCulture);
            }
        }
        
        internal static string Bemessung {
            get {
                return ResourceManager.GetString("Bemessung", resourceCulture);
            }
        }
        
        internal static string BemessungNurGleichmaessigeUeberregnung {
            get {
                return ResourceManager.GetString("BemessungNurGleichmaessigeUeberregnung", resourceCulture);
            }
        }
        
        internal static string BemessungsgroesseKlaeranlage {
            get {
                return ResourceManager.GetString("BemessungsgroesseKlaeranlage", resourceCulture);
            }
        }
        
        internal static string BemessungshaeufigkeitSoll {
            get {
                return ResourceManager.GetString("BemessungshaeufigkeitSoll", resourceCulture);
            }
        }
        
        internal static string Beschreibung {
            get {
                return ResourceManager.GetString("Beschreibung", resourceCulture);
            }
        }
        
        internal static string Bezeichnung {
            get {
                return ResourceManager.GetString("Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Breite {
            get {
                return ResourceManager.GetString("Breite", resourceCulture);
            }
        }
        
        /// <summary>
        /// Being internal, these texts can be read only from inside this assembly or from an
        /// assembly it names as a friend.
        /// </summary>
        internal static string CSB {
            get {
                return ResourceManager.GetString("CSB", resourceCulture);
            }
        }
        
        internal static string DeniNichtMoeglichOhneNitri {
            get {
                return ResourceManager.GetString("DeniNichtMoeglichOhneNitri", resourceCulture);
            }
        }
        
        internal static string DenitrifikationVorhanden {
            get {
                return ResourceManager.GetString("DenitrifikationVorhanden", resourceCulture);
            }
        }
        
        internal static string Drosselkennlinie {
            get {
                return ResourceManager.GetString("Drosselkennlinie", resourceCulture);
            }
        }
        
        internal static string Drosselleistung {
            get {
                return ResourceManager.GetString("Drosselleistung", resourceCulture);
            }
        }
        
        internal static string Einzeleinleiter {
            get {
                return ResourceManager.GetString("Einzeleinleiter", resourceCulture);
            }
        }
        
        internal static string ErhoehungsfaktorSchmutz {
            get {
                return ResourceManager.GetString("ErhoehungsfaktorSchmutz", resourceCulture);
            }
        }
        
        internal static string ErhoehungsfaktorWasser {
            get {
                return ResourceManager.GetString("ErhoehungsfaktorWasser", resourceCulture);
            }
        }
        
        internal static string FZBAbflussAnVorlElement {
            get {
                return ResourceManager.GetString("FZBAbflussAnVorlElement", resourceCulture);
            }
        }
        
        internal static string FaktNO3Reduktion {
            get {
                return ResourceManager.GetString("FaktNO3Reduktion", resourceCulture);
            }
        }
        
        internal static string FaktorBiolPhopshorElimination {
            get {
                return ResourceManager.GetString("FaktorBiolPhopshorElimination", resourceCulture);
            }
        }
        
        internal static string FaktorOberflaechenErhoehung {
            get {
                return ResourceManager.GetString("FaktorOberflaechenErhoehung", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each key is an independent resource entry. A missing FehlerBeimLesen does not affect
        /// FehlerBeimLesenObjekt, and the reverse also holds.
        /// </summary>
        internal static string FehlerBeimLesen {
            get {
                return ResourceManager.GetString("FehlerBeimLesen", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLesenObjekt {
            get {
                return ResourceManager.GetString("FehlerBeimLesenObjekt", resourceCulture);
            }
        }
        
        internal static string FeststoffTropfkoerperAblauf {
            get {
                return ResourceManager.GetString("FeststoffTropfkoerperAblauf", resourceCulture);
            }
        }
        
        internal static string FiktivesZentralbecken {
            get {
                return ResourceManager.GetString("FiktivesZentralbecken", resourceCulture);
            }
        }
        
        internal static string Flaeche {
            get {
                return ResourceManager.GetString("Flaeche", resourceCulture);
            }
        }
        
        internal static string FzbModusMitRKBnichMoeglich {
            get {
                return ResourceManager.GetString("FzbModusMitRKBnichMoeglich", resourceCulture);
            }
        }
        
        internal static string Gebiet {
            get {
                return ResourceManager.GetString("Gebiet", resourceCulture);
            }
        }
        
        internal static string Gesim4StoffgroessenErf {
            get {
                return ResourceManager.GetString("Gesim4StoffgroessenErf", resourceCulture);
            }
        }
        
        internal static string GesimStoffe {
            get {
                return ResourceManager.GetString("GesimStoffe", resourceCulture);
            }
        }
        
        internal static string GesimZeitschrittNur5min {
            get {
                return ResourceManager.GetString("GesimZeitschrittNur5min", resourceCulture);
            }
        }
        
        internal static string GrundflaecheBelebungsbecken {
            get {
                return ResourceManager.GetString("GrundflaecheBelebungsbecken", resourceCulture);
            }
        }
        
        internal static string GrundflaecheNachklaerbecken {
            get {
                return ResourceManager.GetString("GrundflaecheNachklaerbecken", resourceCulture);
            }
        }
        
        internal static string GrundflaecheTropfkoerper {
            get {
                return ResourceManager.GetString("GrundflaecheTropfkoerper", resourceCulture);
            }
        }
        
        internal static string GrundflaecheVorklaerbecken {
            get {
                return ResourceManager.GetString("GrundflaecheVorklaerbecken", resourceCulture);
            }
        }
        
        internal static string HalbwertkonstanteNH4_N {
            get {
                return ResourceManager.GetString("HalbwertkonstanteNH4_N", resourceCulture);
            }
        }
        
        internal static string HoeheDauerstau {
            get {
                return ResourceManager.GetString("HoeheDauerstau", resourceCulture);
            }
        }
        
        internal static string HoeheFilterkoerper {
            get {
                return ResourceManager.GetString("HoeheFilterkoerper", resourceCulture);
            }
        }
        
        internal static string HoeheRetRaum {
            get {
                return ResourceManager.GetString("HoeheRetRaum", resourceCulture);
            }
        }
        
        internal static string Jahresgang {
            get {
                return ResourceManager.GetString("Jahresgang", resourceCulture);
            }
        }
        
        internal static string KN {
            get {
                return ResourceManager.GetString("KN", resourceCulture);
            }
        }
        
        internal static string KeinMischwasserbauwerkDefiniert {
            get {
                return ResourceManager.GetString("KeinMischwasserbauwerkDefiniert", resourceCulture);
            }
        }
        
        internal static string KeineKlaeranlageDefiniert {
            get {
                return ResourceManager.GetString("KeineKlaeranlageDefiniert", resourceCulture);
            }
        }
        
        internal static string KeineStoffgroesse {
            get {
                return ResourceManager.GetString("KeineStoffgroesse", resourceCulture);
            }
        }
        
        internal static string KfWert {
            get {
                return ResourceManager.GetString("KfWert", resourceCulture);
            }
        }
        
        /// <summary>
        /// The first lookup for a given culture loads that culture's resource set, and
        /// ResourceManager keeps it. Later properties read under the same culture therefore do not
        /// reload the resource data.
        /// </summary>
        internal static string Klaeranlage {
            get {
                return ResourceManager.GetString("Klaeranlage", resourceCulture);
            }
        }
        
        internal static string KlaeranlageNichtLetztesElement {
            get {
                return ResourceManager.GetString("KlaeranlageNichtLetztesElement", resourceCulture);
            }
        }
        
        internal static string Klaerueberlaufkennlinie {
            get {
                return ResourceManager.GetString("Klaerueberlaufkennlinie", resourceCulture);
            }
        }
        
        internal static string KosimSystem {
            get {
                return ResourceManager.GetString("KosimSystem", resourceCulture);
            }
        }
        
        internal static string Laenge {
            get {
                return ResourceManager.GetString("Laenge", resourceCulture);
            }
        }
        
        internal static string LesenProjektdatei {
            get {
                return ResourceManager.GetString("LesenProjektdatei", resourceCulture);
            }
        }
        
        internal static string MaxAbsinkgeschwindigkeit {
            get {
                return ResourceManager.GetString("MaxAbsinkgeschwindigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString throws InvalidOperationException when the entry under this key exists but is
        /// not a string. Every entry read through this class must therefore be stored as text.
        /// </summary>
        internal static string MaxEineKA {
            get {
                return ResourceManager.GetString("MaxEineKA", resourceCulture);
            }
        }
        
        internal static string MaxQrTr {
            get {
                return ResourceManager.GetString("MaxQrTr", resourceCulture);
            }
        }
        
        internal static string MaximalEinBauwerk {
            get {
                return ResourceManager.GetString("MaximalEinBauwerk", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerk {
            get {
                return ResourceManager.GetString("Mischwasserbauwerk", resourceCulture);
            }
        }
        
        internal static string MittlereHoeheBelebungsbecken {
            get {
                return ResourceManager.GetString("MittlereHoeheBelebungsbecken", resourceCulture);
            }
        }
        
        internal static string MittlereHoeheNachklaerbecken {
            get {
                return ResourceManager.GetString("MittlereHoeheNachklaerbecken", resourceCulture);
            }
        }
        
        internal static string MittlereHoeheTropfkoerper {
            get {
                return ResourceManager.GetString("MittlereHoeheTropfkoerper", resourceCulture);
            }
        }
        
        internal static string MittlereHoeheVorklaerbecken {
            get {
                return ResourceManager.GetString("MittlereHoeheVorklaerbecken", resourceCulture);
            }
        }
        
        internal static string MittlereJahresniederschlagshoehe0 {
            get {
                return ResourceManager.GetString("MittlereJahresniederschlagshoehe0", resourceCulture);
            }
        }
        
        internal static string MittlereTemperaturBB {
            get {
                return ResourceManager.GetString("MittlereTemperaturBB", resourceCulture);
            }
        }
        
        internal static string ModusNichtMoeglich {
            get {
                return ResourceManager.GetString("ModusNichtMoeglich", resourceCulture);
            }
        }
        
        internal static string MolVerhaeltnisFaellmittel {
            get {
                return ResourceManager.GetString("MolVerhaeltnisFaellmittel", resourceCulture);
            }
        }
        
        internal static string Mulde {
            get {
                return ResourceManager.GetString("Mulde", resourceCulture);
            }
        }
        
        internal static string P {
            get {
                return ResourceManager.GetString("P", resourceCulture);
            }
        }
        
        internal static string PAblaufkonzentration {
            get {
                return ResourceManager.GetString("PAblaufkonzentration", resourceCulture);
            }
        }
        
        internal static string Periode {
            get {
                return ResourceManager.GetString("Periode", resourceCulture);
            }
        }
        
        internal static string PfadNameZuLang {
            get {
                return ResourceManager.GetString("PfadNameZuLang", resourceCulture);
            }
        }
        
        internal static string Porenvolumen {
            get {
                return ResourceManager.GetString("Porenvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        /// An entry that is present but empty yields an empty string, not null, so only null
        /// signals a missing key.
        /// </summary>
        internal static string Projekt {
            get {
                return ResourceManager.GetString("Projekt", resourceCulture);
            }
        }
        
        internal static string Regenintensitaet {
            get {
                return ResourceManager.GetString("Regenintensitaet", resourceCulture);
            }
        }
        
        internal static string Regenrueckhaltebecken {
            get {
                return ResourceManager.GetString("Regenrueckhaltebecken", resourceCulture);
            }
        }
        
        internal static string Regenwasserbehandlung {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung", resourceCulture);
            }
        }
        
        internal static string Regenwassernutzung {
            get {
                return ResourceManager.GetString("Regenwassernutzung", resourceCulture);
            }
        }
        
        /// <summary>
        /// If a satellite for the active culture holds some keys but not this one, the
        /// neutral-culture text is returned. A screen can then show mixed languages rather than
        /// null.
        /// </summary>
        internal static string Rigole {
            get {
                return ResourceManager.GetString("Rigole", resourceCulture);
            }
        }
        
        internal static string Ruecklaufschlammverhaeltnis {
            get {
                return ResourceManager.GetString("Ruecklaufschlammverhaeltnis", resourceCulture);
            }
        }
        
        internal static string Schacht {
            get {
                return ResourceManager.GetString("Schacht", resourceCulture);
            }
        }
        
        internal static string SchlammalterBelebung {
            get {
                return ResourceManager.GetString("SchlammalterBelebung", resourceCulture);
            }
        }
        
        internal static string Schlammgehalt {
            get {
                return ResourceManager.GetString("Schlammgehalt", resourceCulture);
            }
        }
        
        internal static string Schlammindex {
            get {
                return ResourceManager.GetString("Schlammindex", resourceCulture);
            }
        }
        
        /// <summary>
        /// These texts should be read where they are displayed, not in static initialisers.
        /// Otherwise a Culture or UI-culture change made during startup would not be honoured.
        /// </summary>
        internal static string SimulationNichtMoeglich {
            get {
                return ResourceManager.GetString("SimulationNichtMoeglich", resourceCulture);
            }
        }
        
        internal static string Simulationsgrunddaten {
            get {
                return ResourceManager.GetString("Simulationsgrunddaten", resourceCulture);
            }
        }
        
        internal static string SpezBewuchsflaeche {
            get {
                return ResourceManager.GetString("SpezBewuchsflaeche", resourceCulture);
            }
        }
        
        internal static string SterberateAutotrophe {
            get {
                return ResourceManager.GetString("SterberateAutotrophe", resourceCulture);
            }
        }
        
        internal static string SteuerkennlinieDrossel1 {
            get {
                return ResourceManager.GetString("SteuerkennlinieDrossel1", resourceCulture);
            }
        }
        
        internal static string SummeMonatsfaktorenJahresgang {
            get {
                return ResourceManager.GetString("SummeMonatsfaktorenJahresgang", resourceCulture);
            }
        }
        
        internal static string TSGehaltKAZulauf {
            get {
                return ResourceManager.GetString("TSGehaltKAZulauf", resourceCulture);
            }
        }
        
        internal static string Tiefe {
            get {
                return ResourceManager.GetString("Tiefe", resourceCulture);
            }
        }
        
        internal static string Transport {
            get {
                return ResourceManager.GetString("Transport", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is looked up as the full literal with no shortening, so the resource entry must
        /// carry the identical long name.
        /// </summary>
        internal static string UngleichmUeberregungErfordertZeitreiheDirekt {
            get {
                return ResourceManager.GetString("UngleichmUeberregungErfordertZeitreiheDirekt", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because the class carries DebuggerNonUserCode, a debugger with Just My Code enabled
        /// steps over these getters. To inspect a lookup, break in the caller instead.
        /// </summary>
        internal static string UsedParRwBenDefStoffKonzentration {
            get {
                return ResourceManager.GetString("UsedParRwBenDefStoffKonzentration", resourceCulture);
            }
        }
        
        internal static string VerhaeltnisCSB_BSB {
            get {
                return ResourceManager.GetString("VerhaeltnisCSB_BSB", resourceCulture);
            }
        }
        
        internal static string VerrFaktNH4_N {
            get {
                return ResourceManager.GetString("VerrFaktNH4_N", resourceCulture);
            }
        }
        
        internal static string VerrFaktPhosphorAbflauf {
            get {
                return ResourceManager.GetString("VerrFaktPhosphorAbflauf", resourceCulture);
            }
        }
        
        internal static string VerrFaktTSAbtriebNB {
            get {
                return ResourceManager.GetString("VerrFaktTSAbtriebNB", resourceCulture);
            }
        }
        
        internal static string Verzweigung {
            get {
                return ResourceManager.GetString("Verzweigung", resourceCulture);
            }
        }
        
        internal static string Volumenkennlinie {
            get {
                return ResourceManager.GetString("Volumenkennlinie", resourceCulture);
            }
        }
        
        internal static string VorgaengerKeinMWB {
            get {
                return ResourceManager.GetString("VorgaengerKeinMWB", resourceCulture);
            }
        }
        
        /// <summary>
        /// With Culture set to CultureInfo.InvariantCulture, no satellite assembly is consulted.
        /// Only the neutral resources answer.
        /// </summary>
        internal static string WachstumsrateAutotrophe {
            get {
                return ResourceManager.GetString("WachstumsrateAutotrophe", resourceCulture);
            }
        }
        
        internal static string Zeitpunkt {
            get {
                return ResourceManager.GetString("Zeitpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal must stay exactly as written, letter for letter. Any edit to it that is not
        /// matched in the resource file turns the result into null.
        /// </summary>
        internal static string ZuVieleKlaeanlagen {
            get {
                return ResourceManager.GetString("ZuVieleKlaeanlagen", resourceCulture);
            }
        }
        
        /// <summary>
        /// Adding a text needs both an entry in the resource file and a property of this shape. A
        /// property whose key has no entry still compiles, and the gap only shows up as null at run
        /// time.
        /// </summary>
        internal static string Zusammenfuehren {
            get {
                return ResourceManager.GetString("Zusammenfuehren", resourceCulture);
            }
        }
    }
}

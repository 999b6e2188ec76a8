/*
 * Exposes named text entries as read-only static string properties on the internal partial class
 * ConfigRessources. Each property looks its text up by a fixed key through the class's
 * ResourceManager, using the culture held in resourceCulture. No property stores its result, so
 * every read performs a new lookup and a change to resourceCulture affects all later reads. In
 * each entry here the key literal passed to GetString equals the property's own name, and it is
 * that literal, not the property name, that decides which resource entry is found.
 */
namespace Evdania.Viewer.Core.Properties {
    
    internal partial class ConfigRessources {

        /// <summary>
        /// The key must match a resource entry name exactly. Renaming this property alone leaves
        /// the lookup untouched, while editing the literal changes which entry is read.
        /// </summary>
        internal static string ErgebnisdatenbankDP {
            get {
                // The getter adds no default or fallback of its own: whatever GetString yields for
                // this key and culture is returned to the caller as it is.
                return ResourceManager.GetString("ErgebnisdatenbankDP", resourceCulture);
            }
        }
        
        /// <summary>
        /// ErgebnisExportieren and the three Pp variants after it are four separate keys. Changing
        /// the text of one entry leaves the other three as they were.
        /// </summary>
        internal static string ErgebnisExportieren {
            get {
                return ResourceManager.GetString("ErgebnisExportieren", resourceCulture);
            }
        }
        
        internal static string ErgebnisExportierenPp {
            get {
                return ResourceManager.GetString("ErgebnisExportierenPp", resourceCulture);
            }
        }
        
        /// <summary>
        /// Example: reading ErgebnisExportierenPp3 calls GetString("ErgebnisExportierenPp3",
        /// resourceCulture). The 3 carries no count or index; it only helps select that one entry.
        /// </summary>
        internal static string ErgebnisExportierenPp3 {
            get {
                return ResourceManager.GetString("ErgebnisExportierenPp3", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pp44 is likewise part of the literal, and the lookup treats the whole string as one
        /// opaque key.
        /// </summary>
        internal static string ErgebnisExportierenPp44 {
            get {
                return ResourceManager.GetString("ErgebnisExportierenPp44", resourceCulture);
            }
        }

        /// <summary>
        /// The Importieren keys match the Exportieren ones only in how they are named. Nothing in
        /// these getters ties an import text to an export text.
        /// </summary>
        internal static string ErgebnisImportieren {
            get {
                return ResourceManager.GetString("ErgebnisImportieren", resourceCulture);
            }
        }
        
        internal static string ErgebnisImportierenPp {
            get {
                return ResourceManager.GetString("ErgebnisImportierenPp", resourceCulture);
            }
        }
        
        /// <summary>
        /// Digits and capitals inside a key, as in Ergebnisname2D, are passed exactly as written.
        /// </summary>
        internal static string Ergebnisname2D {
            get {
                return ResourceManager.GetString("Ergebnisname2D", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ergebnisse and the many keys after it that start the same way share only a prefix. Each
        /// lookup uses the whole key, so the prefix gives no grouping or inheritance between
        /// entries.
        /// </summary>
        internal static string Ergebnisse {
            get {
                return ResourceManager.GetString("Ergebnisse", resourceCulture);
            }
        }
        
        /// <summary>
        /// Long keys such as this one are still single literals. A slip in either the resource
        /// entry name or this string means the two no longer match.
        /// </summary>
        internal static string ErgebnisseFurHaltungenMitUberstauAmOberenSchacht {
            get {
                return ResourceManager.GetString("ErgebnisseFurHaltungenMitUberstauAmOberenSchacht", resourceCulture);
            }
        }

        internal static string ErgebnisseFurMischsystem {
            get {
                return ResourceManager.GetString("ErgebnisseFurMischsystem", resourceCulture);
            }
        }
        
        internal static string ErgebnisseFurRegenwassersystem {
            get {
                return ResourceManager.GetString("ErgebnisseFurRegenwassersystem", resourceCulture);
            }
        }
        
        internal static string ErgebnisseFurSchmutzwassersystem {
            get {
                return ResourceManager.GetString("ErgebnisseFurSchmutzwassersystem", resourceCulture);
            }
        }
        
        internal static string ErgebnisseFurWehreMitEntlastung {
            get {
                return ResourceManager.GetString("ErgebnisseFurWehreMitEntlastung", resourceCulture);
            }
        }
        
        internal static string ErgebnisseHaltung {
            get {
                return ResourceManager.GetString("ErgebnisseHaltung", resourceCulture);
            }
        }
        
        internal static string ErgebnisseHaltungen {
            get {
                return ResourceManager.GetString("ErgebnisseHaltungen", resourceCulture);
            }
        }
        
        /// <summary>
        /// ErgebnisseJeRegenschreiber follows the same pattern: one literal key, the current
        /// culture, and the result passed straight through.
        /// </summary>
        internal static string ErgebnisseJeRegenschreiber {
            get {
                return ResourceManager.GetString("ErgebnisseJeRegenschreiber", resourceCulture);
            }
        }
        
        internal static string ErgebnisseNachrechnung {
            get {
                return ResourceManager.GetString("ErgebnisseNachrechnung", resourceCulture);
            }
        }
        
        internal static string ErgebnisseSchacht {
            get {
                return ResourceManager.GetString("ErgebnisseSchacht", resourceCulture);
            }
        }
        
        internal static string ErgebnisseSpeicherschacht {
            get {
                return ResourceManager.GetString("ErgebnisseSpeicherschacht", resourceCulture);
            }
        }
        
        internal static string ErgebnisseUberflutung {
            get {
                return ResourceManager.GetString("ErgebnisseUberflutung", resourceCulture);
            }
        }
        
        /// <summary>
        /// ErgebnisseUberflutung3 sits right after ErgebnisseUberflutung but is its own key. The
        /// trailing 3 does not refer back to the shorter entry.
        /// </summary>
        internal static string ErgebnisseUberflutung3 {
            get {
                return ResourceManager.GetString("ErgebnisseUberflutung3", resourceCulture);
            }
        }
        
        /// <summary>
        /// ErgebnisseUberstauAHA and the DWA key below differ only in their final three letters.
        /// Reading the wrong property would show the other text without raising any error.
        /// </summary>
        internal static string ErgebnisseUberstauAHA {
            get {
                return ResourceManager.GetString("ErgebnisseUberstauAHA", resourceCulture);
            }
        }
        
        internal static string ErgebnisseUberstauDWA {
            get {
                return ResourceManager.GetString("ErgebnisseUberstauDWA", resourceCulture);
            }
        }
        
        /// <summary>
        /// The entries are ordered by key with upper and lower case compared alike.
        /// ErgebnisseUberstauDWA comes before ErgebnisVorhanden because s precedes v, even though V
        /// is a capital.
        /// </summary>
        internal static string ErgebnisVorhanden {
            get {
                return ResourceManager.GetString("ErgebnisVorhanden", resourceCulture);
            }
        }
        
        internal static string Erledigt {
            get {
                return ResourceManager.GetString("Erledigt", resourceCulture);
            }
        }
        
        internal static string ErweiterterAnsatzVonHorton {
            get {
                return ResourceManager.GetString("ErweiterterAnsatzVonHorton", resourceCulture);
            }
        }
        
        /// <summary>
        /// ErzeugtUm is read like every neighbour here, with no formatting applied. Any
        /// placeholders the text may hold are left for the caller to fill.
        /// </summary>
        internal static string ErzeugtUm {
            get {
                return ResourceManager.GetString("ErzeugtUm", resourceCulture);
            }
        }
        
        /// <summary>
        /// ESchachtBagatellgrenzeUeberstau starts with two capitals. The key keeps that casing, so
        /// writing it as Eschacht would point at a different key unless the resource manager
        /// ignores case.
        /// </summary>
        internal static string ESchachtBagatellgrenzeUeberstau {
            get {
                return ResourceManager.GetString("ESchachtBagatellgrenzeUeberstau", resourceCulture);
            }
        }
        
        /// <summary>
        /// Exponent and ExponentInfo below are two independent entries. The Info suffix gives
        /// ExponentInfo no link to Exponent in code, so each text is kept up on its own.
        /// </summary>
        internal static string Exponent {
            get {
                return ResourceManager.GetString("Exponent", resourceCulture);
            }
        }
        
        internal static string ExponentInfo {
            get {
                return ResourceManager.GetString("ExponentInfo", resourceCulture);
            }
        }
        
        internal static string ExternerZufluss {
            get {
                return ResourceManager.GetString("ExternerZufluss", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DP suffix in ExternerZuflussDP is part of the key, as in ErgebnisdatenbankDP above.
        /// It selects a different entry from ExternerZufluss.
        /// </summary>
        internal static string ExternerZuflussDP {
            get {
                return ResourceManager.GetString("ExternerZuflussDP", resourceCulture);
            }
        }

        internal static string Extran {
            get {
                return ResourceManager.GetString("Extran", resourceCulture);
            }
        }

        /// <summary>
        /// Underscores in keys such as Extran_Pumpe_DurchflussVolAmEnde are kept in the literal and
        /// match the property name. This preserves the one-to-one naming between getter and key.
        /// </summary>
        internal static string Extran_Pumpe_DurchflussVolAmEnde {
            get {
                return ResourceManager.GetString("Extran_Pumpe_DurchflussVolAmEnde", resourceCulture);
            }
        }

        internal static string Extran_Pumpe_DurchflussVolAmEndeInfo {
            get {
                return ResourceManager.GetString("Extran_Pumpe_DurchflussVolAmEndeInfo", resourceCulture);
            }
        }

        internal static string Extran_SpeicherschachtMaxVolumenInfo {
            get {
                return ResourceManager.GetString("Extran_SpeicherschachtMaxVolumenInfo", resourceCulture);
            }
        }

        /// <summary>
        /// Keys that start with EXTRAN in capitals and keys that start with Extran are distinct
        /// strings. For example, EXTRAN2DParameter and Extran2DParametersatz are looked up under
        /// differently cased keys.
        /// </summary>
        internal static string EXTRAN2DBilanz {
            get {
                return ResourceManager.GetString("EXTRAN2DBilanz", resourceCulture);
            }
        }
        
        internal static string EXTRAN2DErgebnisbericht {
            get {
                return ResourceManager.GetString("EXTRAN2DErgebnisbericht", resourceCulture);
            }
        }

        internal static string EXTRAN2DParameter {
            get {
                return ResourceManager.GetString("EXTRAN2DParameter", resourceCulture);
            }
        }

        /// <summary>
        /// Extran2DParametersatz and the DP key after it are separate lookups. Adding DP to a key
        /// never reuses the text of the key without it.
        /// </summary>
        internal static string Extran2DParametersatz {
            get {
                return ResourceManager.GetString("Extran2DParametersatz", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDP {
            get {
                return ResourceManager.GetString("Extran2DParametersatzDP", resourceCulture);
            }
        }

        /// <summary>
        /// EXTRANBilanz comes after the EXTRAN2D keys in this list because the digit 2 sorts before
        /// the letter B.
        /// </summary>
        internal static string EXTRANBilanz {
            get {
                return ResourceManager.GetString("EXTRANBilanz", resourceCulture);
            }
        }
        
        internal static string EXTRANErgebnisauswertung {
            get {
                return ResourceManager.GetString("EXTRANErgebnisauswertung", resourceCulture);
            }
        }
        
        internal static string EXTRANErgebnisbericht {
            get {
                return ResourceManager.GetString("EXTRANErgebnisbericht", resourceCulture);
            }
        }
        
        internal static string ExtranErgebnisse {
            get {
                return ResourceManager.GetString("ExtranErgebnisse", resourceCulture);
            }
        }
        
        internal static string ExtranOptionen {
            get {
                return ResourceManager.GetString("ExtranOptionen", resourceCulture);
            }
        }
        
        /// <summary>
        /// EXTRANParameter sits between ExtranOptionen and ExtranStammdaten because the ordering
        /// ignores case. The lookup itself still passes the key with its capitals.
        /// </summary>
        internal static string EXTRANParameter {
            get {
                return ResourceManager.GetString("EXTRANParameter", resourceCulture);
            }
        }
        
        internal static string ExtranStammdaten {
            get {
                return ResourceManager.GetString("ExtranStammdaten", resourceCulture);
            }
        }
        
        /// <summary>
        /// EXTRANStammdaten2 and ExtranStammdaten above differ both in case and in the trailing 2,
        /// so they are two entries.
        /// </summary>
        internal static string EXTRANStammdaten2 {
            get {
                return ResourceManager.GetString("EXTRANStammdaten2", resourceCulture);
            }
        }
        
        internal static string ExtranTestResult {
            get {
                return ResourceManager.GetString("ExtranTestResult", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExtranZeitschrittMax and ExtranZeitschrittMin differ only in their last two letters.
        /// Swapping the properties at a call site would quietly show the other entry's text.
        /// </summary>
        internal static string ExtranZeitschrittMax {
            get {
                return ResourceManager.GetString("ExtranZeitschrittMax", resourceCulture);
            }
        }
        
        internal static string ExtranZeitschrittMin {
            get {
                return ResourceManager.GetString("ExtranZeitschrittMin", resourceCulture);
            }
        }
        
        /// <summary>
        /// Faktor, FaktorInfo and the four Faktor keys after them are six separate lookups. None
        /// takes its text from another.
        /// </summary>
        internal static string Faktor {
            get {
                return ResourceManager.GetString("Faktor", resourceCulture);
            }
        }
        
        internal static string FaktorInfo {
            get {
                return ResourceManager.GetString("FaktorInfo", resourceCulture);
            }
        }
        
        /// <summary>
        /// FaktorMonat, FaktorStunde, FaktorWochenende and FaktorWochentag appear in alphabetical
        /// order of their endings, which is not the order of the periods they name.
        /// </summary>
        internal static string FaktorMonat {
            get {
                return ResourceManager.GetString("FaktorMonat", resourceCulture);
            }
        }
        
        internal static string FaktorStunde {
            get {
                return ResourceManager.GetString("FaktorStunde", resourceCulture);
            }
        }
        
        internal static string FaktorWochenende {
            get {
                return ResourceManager.GetString("FaktorWochenende", resourceCulture);
            }
        }
        
        internal static string FaktorWochentag {
            get {
                return ResourceManager.GetString("FaktorWochentag", resourceCulture);
            }
        }

        internal static string Farbe {
            get {
                return ResourceManager.GetString("Farbe", resourceCulture);
            }
        }
        
        internal static string FatalerFehler {
            get {
                return ResourceManager.GetString("FatalerFehler", resourceCulture);
            }
        }
        
        internal static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        internal static string FehlermeldungenUndWarnungen {
            get {
                return ResourceManager.GetString("FehlermeldungenUndWarnungen", resourceCulture);
            }
        }
        
        /// <summary>
        /// FehlerNrPu ends in Pu, not in the Pp used by the Ergebnis keys. The two suffixes are
        /// different strings and lead to different entries.
        /// </summary>
        internal static string FehlerNrPu {
            get {
                return ResourceManager.GetString("FehlerNrPu", resourceCulture);
            }
        }
        
        /// <summary>
        /// Feld_ keys use upper case after the underscore. Because each key literal copies the
        /// property name, both keep that casing.
        /// </summary>
        internal static string Feld_GESAMTFLAECHE {
            get {
                return ResourceManager.GetString("Feld_GESAMTFLAECHE", resourceCulture);
            }
        }
        
        internal static string Feld_GESAMTFLAECHEInfo {
            get {
                return ResourceManager.GetString("Feld_GESAMTFLAECHEInfo", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three Feld_ZUL keys share a long prefix and differ near the end, so each must be
        /// copied exactly into its resource entry.
        /// </summary>
        internal static string Feld_ZULUEBERFLUTUNGSHAEUFIGKEIT {
            get {
                return ResourceManager.GetString("Feld_ZULUEBERFLUTUNGSHAEUFIGKEIT", resourceCulture);
            }
        }
        
        internal static string Feld_ZULUEBERSTAUHAEUFIGKEIT {
            get {
                return ResourceManager.GetString("Feld_ZULUEBERSTAUHAEUFIGKEIT", resourceCulture);
            }
        }
        
        internal static string Feld_ZULUEBERSTAUVOLUMEN {
            get {
                return ResourceManager.GetString("Feld_ZULUEBERSTAUVOLUMEN", resourceCulture);
            }
        }
        
        internal static string Fiktiv {
            get {
                return ResourceManager.GetString("Fiktiv", resourceCulture);
            }
        }
        
        internal static string FiktivesZentralbecken {
            get {
                return ResourceManager.GetString("FiktivesZentralbecken", resourceCulture);
            }
        }
        
        internal static string Filled {
            get {
                return ResourceManager.GetString("Filled", resourceCulture);
            }
        }
        
        /// <summary>
        /// FilledCircularKreisMitSedimentablegerungen is matched letter for letter. Any spelling
        /// change must be made in the resource entry and here together, or the lookup stops finding
        /// it.
        /// </summary>
        internal static string FilledCircularKreisMitSedimentablegerungen {
            get {
                return ResourceManager.GetString("FilledCircularKreisMitSedimentablegerungen", resourceCulture);
            }
        }
        
        /// <summary>
        /// Flache and Flache2 are two keys. Flaeche, spelled with ae, appears further down as yet
        /// another separate key.
        /// </summary>
        internal static string Flache {
            get {
                return ResourceManager.GetString("Flache", resourceCulture);
            }
        }
        
        internal static string Flache2 {
            get {
                return ResourceManager.GetString("Flache2", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlacheAußengebiete contains ß. That character is part of the key and must appear the
        /// same way in the resource entry name.
        /// </summary>
        internal static string FlacheAußengebiete {
            get {
                return ResourceManager.GetString("FlacheAußengebiete", resourceCulture);
            }
        }
        
        internal static string FlacheBefestigt {
            get {
                return ResourceManager.GetString("FlacheBefestigt", resourceCulture);
            }
        }
        
        internal static string FlacheDerSiedlungstypen {
            get {
                return ResourceManager.GetString("FlacheDerSiedlungstypen", resourceCulture);
            }
        }
        
        internal static string FlacheEinzelflaechen {
            get {
                return ResourceManager.GetString("FlacheEinzelflaechen", resourceCulture);
            }
        }
        
        internal static string FlacheGesamt {
            get {
                return ResourceManager.GetString("FlacheGesamt", resourceCulture);
            }
        }
        
        internal static string FlacheHa {
            get {
                return ResourceManager.GetString("FlacheHa", resourceCulture);
            }
        }
        
        internal static string FlacheMulde {
            get {
                return ResourceManager.GetString("FlacheMulde", resourceCulture);
            }
        }
        
        internal static string Flachen {
            get {
                return ResourceManager.GetString("Flachen", resourceCulture);
            }
        }
        
        internal static string Flachenart {
            get {
                return ResourceManager.GetString("Flachenart", resourceCulture);
            }
        }
        
        internal static string FlachengemittelterCNWert {
            get {
                return ResourceManager.GetString("FlachengemittelterCNWert", resourceCulture);
            }
        }
        
        internal static string FlachengewCNWert {
            get {
                return ResourceManager.GetString("FlachengewCNWert", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlacheNichtBefestigt falls after FlachengewCNWert and before Flachensumme. Without case,
        /// FlacheNicht reads as flachenicht, which sorts between flacheng and flachens.
        /// </summary>
        internal static string FlacheNichtBefestigt {
            get {
                return ResourceManager.GetString("FlacheNichtBefestigt", resourceCulture);
            }
        }
        
        internal static string Flachensumme {
            get {
                return ResourceManager.GetString("Flachensumme", resourceCulture);
            }
        }
        
        internal static string FlacheRigole {
            get {
                return ResourceManager.GetString("FlacheRigole", resourceCulture);
            }
        }
        
        internal static string FlacheVersickerung {
            get {
                return ResourceManager.GetString("FlacheVersickerung", resourceCulture);
            }
        }

        /// <summary>
        /// FlaechBef is its own key and sorts just before Flaeche. It is not a shortened form that
        /// gets expanded when the program runs.
        /// </summary>
        internal static string FlaechBef {
            get {
                return ResourceManager.GetString("FlaechBef", resourceCulture);
            }
        }
        
        internal static string Flaeche {
            get {
                return ResourceManager.GetString("Flaeche", resourceCulture);
            }
        }

        /// <summary>
        /// Flaeche1 and Flaeche2 sit beside Flaeche, and Flache2 exists higher up. That gives four
        /// keys with near-identical spelling, so each call site has to name the one it means.
        /// </summary>
        internal static string Flaeche1 {
            get {
                return ResourceManager.GetString("Flaeche1", resourceCulture);
            }
        }
        
        internal static string Flaeche2 {
            get {
                return ResourceManager.GetString("Flaeche2", resourceCulture);
            }
        }
        
        internal static string FlaecheAngeschloseen {
            get {
                return ResourceManager.GetString("FlaecheAngeschloseen", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four FlaecheBelKategorie keys, Drei, Eins, Ohne and Zwei, are listed in alphabetical
        /// order of their endings rather than in counting order. Each is a separate lookup.
        /// </summary>
        internal static string FlaecheBelKategorieDrei {
            get {
                return ResourceManager.GetString("FlaecheBelKategorieDrei", resourceCulture);
            }
        }
        
        internal static string FlaecheBelKategorieEins {
            get {
                return ResourceManager.GetString("FlaecheBelKategorieEins", resourceCulture);
            }
        }
        
        internal static string FlaecheBelKategorieOhne {
            get {
                return ResourceManager.GetString("FlaecheBelKategorieOhne", resourceCulture);
            }
        }
        
        internal static string FlaecheBelKategorieZwei {
            get {
                return ResourceManager.GetString("FlaecheBelKategorieZwei", resourceCulture);
            }
        }
        
        internal static string FlaecheKeinAbfluss {
            get {
                return ResourceManager.GetString("FlaecheKeinAbfluss", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlaecheMit2DAbflussbildung carries a digit in mid-key, and it is matched as written,
        /// like Ergebnisname2D.
        /// </summary>
        internal static string FlaecheMit2DAbflussbildung {
            get {
                return ResourceManager.GetString("FlaecheMit2DAbflussbildung", resourceCulture);
            }
        }
        
        /// <summary>
        /// Flaechenart and Flachenart above are both present and differ only by the e. They reach
        /// two different entries.
        /// </summary>
        internal static string Flaechenart {
            get {
                return ResourceManager.GetString("Flaechenart", resourceCulture);
            }
        }

        internal static string Flaechengroesse {
            get {
                return ResourceManager.GetString("Flaechengroesse", resourceCulture);
            }
        }
        
        internal static string FlaechengroesseHa {
            get {
                return ResourceManager.GetString("FlaechengroesseHa", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlaechengroesseHFEFHa and FlaechengroesseTwEFHa share the EFHa ending and differ only in
        /// the letters before it. The capitals in both are kept as written.
        /// </summary>
        internal static string FlaechengroesseHFEFHa {
            get {
                return ResourceManager.GetString("FlaechengroesseHFEFHa", resourceCulture);
            }
        }
        
        internal static string FlaechengroesseTwEFHa {
            get {
                return ResourceManager.GetString("FlaechengroesseTwEFHa", resourceCulture);
            }
        }
        
        internal static string Flaechentyp {
            get {
                return ResourceManager.GetString("Flaechentyp", resourceCulture);
            }
        }
        
        internal static string FlaecheUnbef {
            get {
                return ResourceManager.GetString("FlaecheUnbef", resourceCulture);
            }
        }
        
        internal static string FlaecheWoertlich {
            get {
                return ResourceManager.GetString("FlaecheWoertlich", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fließzeit uses ß, while FliesszeitEinzugsgebiet below uses ss. The list interleaves the
        /// two spellings, but each getter passes its own exact string.
        /// </summary>
        internal static string Fließzeit {
            get {
                return ResourceManager.GetString("Fließzeit", resourceCulture);
            }
        }
        
        internal static string FliesszeitEinzugsgebiet {
            get {
                return ResourceManager.GetString("FliesszeitEinzugsgebiet", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fließzeiten is not derived from Fließzeit. The longer form is its own key with its own
        /// text.
        /// </summary>
        internal static string Fließzeiten {
            get {
                return ResourceManager.GetString("Fließzeiten", resourceCulture);
            }
        }
        
        internal static string FliesszeitKanal {
            get {
                return ResourceManager.GetString("FliesszeitKanal", resourceCulture);
            }
        }
        
        internal static string FliesszeitKanaltf {
            get {
                return ResourceManager.GetString("FliesszeitKanaltf", resourceCulture);
            }
        }
        
        /// <summary>
        /// FliesszeitOeberflaeche and FliesszeitOeberflaecheta differ only by the trailing ta, just
        /// as FliesszeitKanal and FliesszeitKanaltf differ by tf.
        /// </summary>
        internal static string FliesszeitOeberflaeche {
            get {
                return ResourceManager.GetString("FliesszeitOeberflaeche", resourceCulture);
            }
        }
        
        internal static string FliesszeitOeberflaecheta {
            get {
                return ResourceManager.GetString("FliesszeitOeberflaecheta", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Fließzeitparameter keys in this run all use ß, unlike the Fliesszeit keys just
        /// above, so the two families cannot be matched by one spelling.
        /// </summary>
        internal static string FließzeitparameterBefestigteFlache {
            get {
                return ResourceManager.GetString("FließzeitparameterBefestigteFlache", resourceCulture);
            }
        }
        
        internal static string FließzeitparameterDP {
            get {
                return ResourceManager.GetString("FließzeitparameterDP", resourceCulture);
            }
        }
        
        /// <summary>
        /// FließzeitparameterDP and FließzeitparameterDP5 are separate keys. The 5 is not a count.
        /// </summary>
        internal static string FließzeitparameterDP5 {
            get {
                return ResourceManager.GetString("FließzeitparameterDP5", resourceCulture);
            }
        }
        
        internal static string FließzeitparameterKBefestigt {
            get {
                return ResourceManager.GetString("FließzeitparameterKBefestigt", resourceCulture);
            }
        }
        
        internal static string FließzeitparameterKNichtBefestigt {
            get {
                return ResourceManager.GetString("FließzeitparameterKNichtBefestigt", resourceCulture);
            }
        }
        
        internal static string FließzeitparameterNichtBefestigteFlache {
            get {
                return ResourceManager.GetString("FließzeitparameterNichtBefestigteFlache", resourceCulture);
            }
        }
        
        internal static string FließzeitSumme {
            get {
                return ResourceManager.GetString("FließzeitSumme", resourceCulture);
            }
        }
        
        internal static string FlowClass {
            get {
                return ResourceManager.GetString("FlowClass", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlowClass2 is distinct from FlowClass above. Neither getter falls back to the other when
        /// a lookup returns nothing.
        /// </summary>
        internal static string FlowClass2 {
            get {
                return ResourceManager.GetString("FlowClass2", resourceCulture);
            }
        }
        
        internal static string Flurstueck {
            get {
                return ResourceManager.GetString("Flurstueck", resourceCulture);
            }
        }

        /// <summary>
        /// Flurstueck and Flurstuecknummer are adjacent but independent. The longer key is not
        /// built by adding to the shorter one.
        /// </summary>
        internal static string Flurstuecknummer {
            get {
                return ResourceManager.GetString("Flurstuecknummer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every Fracht key below carries its full string. None is made by joining Fracht with a
        /// suffix when the program runs, so there is no shared prefix to change in one place.
        /// </summary>
        internal static string Fracht {
            get {
                return ResourceManager.GetString("Fracht", resourceCulture);
            }
        }
        
        internal static string FrachtabflussAussengebiet {
            get {
                return ResourceManager.GetString("FrachtabflussAussengebiet", resourceCulture);
            }
        }
        
        internal static string FrachtabflussOberflache {
            get {
                return ResourceManager.GetString("FrachtabflussOberflache", resourceCulture);
            }
        }
        
        internal static string FrachtBeckenueberlauf {
            get {
                return ResourceManager.GetString("FrachtBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string FrachtDrosselabfluss {
            get {
                return ResourceManager.GetString("FrachtDrosselabfluss", resourceCulture);
            }
        }
        
        internal static string Frachtfehler {
            get {
                return ResourceManager.GetString("Frachtfehler", resourceCulture);
            }
        }
        
        internal static string FrachtGesamtuberlauf {
            get {
                return ResourceManager.GetString("FrachtGesamtuberlauf", resourceCulture);
            }
        }
        
        internal static string FrachtKlaerueberlauf {
            get {
                return ResourceManager.GetString("FrachtKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        /// Frachtrate and its five variants are looked up one by one. A new variant needs both a
        /// resource entry and a getter that pass the same string.
        /// </summary>
        internal static string Frachtrate {
            get {
                return ResourceManager.GetString("Frachtrate", resourceCulture);
            }
        }
        
        internal static string FrachtrateGewerblich {
            get {
                return ResourceManager.GetString("FrachtrateGewerblich", resourceCulture);
            }
        }

        internal static string FrachtrateHaeuslich {
            get {
                return ResourceManager.GetString("FrachtrateHaeuslich", resourceCulture);
            }
        }
        
        internal static string FrachtrateIndustriell {
            get {
                return ResourceManager.GetString("FrachtrateIndustriell", resourceCulture);
            }
        }
        
        internal static string FrachtratePp {
            get {
                return ResourceManager.GetString("FrachtratePp", resourceCulture);
            }
        }
        
        internal static string FrachtrateRegenwasser {
            get {
                return ResourceManager.GetString("FrachtrateRegenwasser", resourceCulture);
            }
        }
        
        internal static string Frachtsumme {
            get {
                return ResourceManager.GetString("Frachtsumme", resourceCulture);
            }
        }
        
        internal static string FrachtZulauf {
            get {
                return ResourceManager.GetString("FrachtZulauf", resourceCulture);
            }
        }
        
        internal static string Frage {
            get {
                return ResourceManager.GetString("Frage", resourceCulture);
            }
        }
        
        internal static string FreierAuslass {
            get {
                return ResourceManager.GetString("FreierAuslass", resourceCulture);
            }
        }
        
        internal static string FreierSchacht {
            get {
                return ResourceManager.GetString("FreierSchacht", resourceCulture);
            }
        }
        
        internal static string FreieSchachte {
            get {
                return ResourceManager.GetString("FreieSchachte", resourceCulture);
            }
        }
        
        internal static string Freispiegel {
            get {
                return ResourceManager.GetString("Freispiegel", resourceCulture);
            }
        }
        
        internal static string Fremdwasserabfluss {
            get {
                return ResourceManager.GetString("Fremdwasserabfluss", resourceCulture);
            }
        }
        
        internal static string FremdwasserDP {
            get {
                return ResourceManager.GetString("FremdwasserDP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fremdwasserzuschlag, FremdwasserZuschlag2 and FremdWasserZuschlag3 differ in casing as
        /// well as in the digit. The getters pass those casings unchanged, so each names its own
        /// entry.
        /// </summary>
        internal static string Fremdwasserzuschlag {
            get {
                return ResourceManager.GetString("Fremdwasserzuschlag", resourceCulture);
            }
        }
        
        internal static string FremdwasserZuschlag2 {
            get {
                return ResourceManager.GetString("FremdwasserZuschlag2", resourceCulture);
            }
        }
        
        internal static string FremdWasserZuschlag3 {
            get {
                return ResourceManager.GetString("FremdWasserZuschlag3", resourceCulture);
            }
        }
        
        internal static string FremdwasserzuschlagInfo {
            get {
                return ResourceManager.GetString("FremdwasserzuschlagInfo", resourceCulture);
            }
        }
        
        internal static string Frischwasserverbrauch {
            get {
                return ResourceManager.GetString("Frischwasserverbrauch", resourceCulture);
            }
        }
        
        /// <summary>
        /// FrischWasserVerbrauch3 capitalises W and V, while Frischwasserverbrauch and
        /// FrischwasserverbrauchInfo do not. The keys differ accordingly.
        /// </summary>
        internal static string FrischWasserVerbrauch3 {
            get {
                return ResourceManager.GetString("FrischWasserVerbrauch3", resourceCulture);
            }
        }
        
        internal static string FrischwasserverbrauchInfo {
            get {
                return ResourceManager.GetString("FrischwasserverbrauchInfo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Froude, Froude2 and FroudeZahl are three lookups returning three texts. The getter for
        /// one never substitutes another.
        /// </summary>
        internal static string Froude {
            get {
                return ResourceManager.GetString("Froude", resourceCulture);
            }
        }
        
        internal static string Froude2 {
            get {
                return ResourceManager.GetString("Froude2", resourceCulture);
            }
        }
        
        internal static string FroudeZahl {
            get {
                return ResourceManager.GetString("FroudeZahl", resourceCulture);
            }
        }
        
        internal static string Fullhohe {
            get {
                return ResourceManager.GetString("Fullhohe", resourceCulture);
            }
        }
        
        internal static string Funktional {
            get {
                return ResourceManager.GetString("Funktional", resourceCulture);
            }
        }
        
        internal static string FurNachtraglichDefinierteGanglinien {
            get {
                return ResourceManager.GetString("FurNachtraglichDefinierteGanglinien", resourceCulture);
            }
        }
        
        /// <summary>
        /// FurVordefinierteGanglinienAusEXTRANParameterdatei places EXTRAN in capitals inside an
        /// otherwise mixed-case key, and that casing is part of the string.
        /// </summary>
        internal static string FurVordefinierteGanglinienAusEXTRANParameterdatei {
            get {
                return ResourceManager.GetString("FurVordefinierteGanglinienAusEXTRANParameterdatei", resourceCulture);
            }
        }
        
        internal static string GanglinieDauer {
            get {
                return ResourceManager.GetString("GanglinieDauer", resourceCulture);
            }
        }
        
        internal static string GanglinieVolumen {
            get {
                return ResourceManager.GetString("GanglinieVolumen", resourceCulture);
            }
        }
        
        internal static string Gebaeudeflaeche {
            get {
                return ResourceManager.GetString("Gebaeudeflaeche", resourceCulture);
            }
        }

        internal static string Gefalle {
            get {
                return ResourceManager.GetString("Gefalle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gefalle has two numbered Info keys, while Gelandehohe below has four. The numbering
        /// exists only in the key names.
        /// </summary>
        internal static string GefalleInfo1 {
            get {
                return ResourceManager.GetString("GefalleInfo1", resourceCulture);
            }
        }
        
        internal static string GefalleInfo2 {
            get {
                return ResourceManager.GetString("GefalleInfo2", resourceCulture);
            }
        }
        
        internal static string GefallePro {
            get {
                return ResourceManager.GetString("GefallePro", resourceCulture);
            }
        }
        
        internal static string Gelandehohe {
            get {
                return ResourceManager.GetString("Gelandehohe", resourceCulture);
            }
        }
        
        internal static string GelandehoheInfo1 {
            get {
                return ResourceManager.GetString("GelandehoheInfo1", resourceCulture);
            }
        }
        
        internal static string GelandehoheInfo2 {
            get {
                return ResourceManager.GetString("GelandehoheInfo2", resourceCulture);
            }
        }
        
        internal static string GelandehoheInfo3 {
            get {
                return ResourceManager.GetString("GelandehoheInfo3", resourceCulture);
            }
        }
        
        internal static string GelandehoheInfo4 {
            get {
                return ResourceManager.GetString("GelandehoheInfo4", resourceCulture);
            }
        }
        
        /// <summary>
        /// GelandehoheMaximum and GelandehoheMinimum, like the ExtranZeitschritt pair, differ only
        /// near the end of the key.
        /// </summary>
        internal static string GelandehoheMaximum {
            get {
                return ResourceManager.GetString("GelandehoheMaximum", resourceCulture);
            }
        }
        
        internal static string GelandehoheMinimum {
            get {
                return ResourceManager.GetString("GelandehoheMinimum", resourceCulture);
            }
        }
        
        internal static string Gelandehohen {
            get {
                return ResourceManager.GetString("Gelandehohen", resourceCulture);
            }
        }
        
        /// <summary>
        /// Geometrie1 to Geometrie4 are four keys, and only Geometrie3 and Geometrie4 have an Info
        /// entry in this list.
        /// </summary>
        internal static string Geometrie1 {
            get {
                return ResourceManager.GetString("Geometrie1", resourceCulture);
            }
        }
        
        internal static string Geometrie2 {
            get {
                return ResourceManager.GetString("Geometrie2", resourceCulture);
            }
        }

        internal static string Geometrie3 {
            get {
                return ResourceManager.GetString("Geometrie3", resourceCulture);
            }
        }

        internal static string Geometrie3Info {
            get {
                return ResourceManager.GetString("Geometrie3Info", resourceCulture);
            }
        }

        internal static string Geometrie4 {
            get {
                return ResourceManager.GetString("Geometrie4", resourceCulture);
            }
        }
        
        internal static string Geometrie4Info {
            get {
                return ResourceManager.GetString("Geometrie4Info", resourceCulture);
            }
        }
        
        internal static string Geplant {
            get {
                return ResourceManager.GetString("Geplant", resourceCulture);
            }
        }
        
        internal static string Geringe {
            get {
                return ResourceManager.GetString("Geringe", resourceCulture);
            }
        }
        
        internal static string Gerinne {
            get {
                return ResourceManager.GetString("Gerinne", resourceCulture);
            }
        }
        
        internal static string Gerinnedarstellung {
            get {
                return ResourceManager.GetString("Gerinnedarstellung", resourceCulture);
            }
        }
        
        internal static string Gesamtabfluss {
            get {
                return ResourceManager.GetString("Gesamtabfluss", resourceCulture);
            }
        }
        
        internal static string GesamtAbflussfracht {
            get {
                return ResourceManager.GetString("GesamtAbflussfracht", resourceCulture);
            }
        }
        
        internal static string GesamtabflussvolumenAusDemSystemDP {
            get {
                return ResourceManager.GetString("GesamtabflussvolumenAusDemSystemDP", resourceCulture);
            }
        }
        
        internal static string Gesamtanzahl {
            get {
                return ResourceManager.GetString("Gesamtanzahl", resourceCulture);
            }
        }
        
        internal static string GesamtanzahlHaltungen {
            get {
                return ResourceManager.GetString("GesamtanzahlHaltungen", resourceCulture);
            }
        }
        
        internal static string Gesamtentlastungsfracht {
            get {
                return ResourceManager.GetString("Gesamtentlastungsfracht", resourceCulture);
            }
        }
        
        internal static string Gesamtflache {
            get {
                return ResourceManager.GetString("Gesamtflache", resourceCulture);
            }
        }
        
        internal static string GesamtFlache2 {
            get {
                return ResourceManager.GetString("GesamtFlache2", resourceCulture);
            }
        }
        
        internal static string GesamtflacheInfo {
            get {
                return ResourceManager.GetString("GesamtflacheInfo", resourceCulture);
            }
        }
        
        internal static string GesamtflacheSiedlungstypen {
            get {
                return ResourceManager.GetString("GesamtflacheSiedlungstypen", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gesamtflaeche_ha combines an underscore with a lower-case ha. Gesamtflache and
        /// GesamtFlache2 above use a without e, so all three lead to different entries.
        /// </summary>
        internal static string Gesamtflaeche_ha {
            get {
                return ResourceManager.GetString("Gesamtflaeche_ha", resourceCulture);
            }
        }
        
        internal static string Gesamtfracht {
            get {
                return ResourceManager.GetString("Gesamtfracht", resourceCulture);
            }
        }
        
        internal static string GesamtfrachtG {
            get {
                return ResourceManager.GetString("GesamtfrachtG", resourceCulture);
            }
        }

        /// <summary>
        /// GesamtKÜBÜ has Ü in both its property name and its key. C# accepts such identifiers, and
        /// the resource entry name must use the same characters.
        /// </summary>
        internal static string GesamtKÜBÜ {
            get {
                return ResourceManager.GetString("GesamtKÜBÜ", resourceCulture);
            }
        }

        internal static string GesamtlangeKanalnetz {
            get {
                return ResourceManager.GetString("GesamtlangeKanalnetz", resourceCulture);
            }
        }
        
        internal static string GesamtVolumen {
            get {
                return ResourceManager.GetString("GesamtVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        /// GesamtvolumenAbflusseRestvolumen and GesamtvolumenAbflussRestvolumenDP differ by an e as
        /// well as by the DP suffix. The DP entry is not simply the first key with DP added.
        /// </summary>
        internal static string GesamtvolumenAbflusseRestvolumen {
            get {
                return ResourceManager.GetString("GesamtvolumenAbflusseRestvolumen", resourceCulture);
            }
        }
        
        internal static string GesamtvolumenAbflussRestvolumenDP {
            get {
                return ResourceManager.GetString("GesamtvolumenAbflussRestvolumenDP", resourceCulture);
            }
        }
        
        internal static string GesamtvolumenDerGanglinie {
            get {
                return ResourceManager.GetString("GesamtvolumenDerGanglinie", resourceCulture);
            }
        }
        
        /// <summary>
        /// GesamtVolumenDerGanglinie2 capitalises V, unlike GesamtvolumenDerGanglinie just above,
        /// so it differs from that key in case as well as in the trailing 2.
        /// </summary>
        internal static string GesamtVolumenDerGanglinie2 {
            get {
                return ResourceManager.GetString("GesamtVolumenDerGanglinie2", resourceCulture);
            }
        }
        
        internal static string GesamtvolumenKanalnetz {
            get {
                return ResourceManager.GetString("GesamtvolumenKanalnetz", resourceCulture);
            }
        }
        
        /// <summary>
        /// GesamtvolumenZuflussAnfangsvolumenDP and GesamtvolumenZuflusseAnfangsvolumen below
        /// repeat the pattern of the Abfluss pair: the e and the DP suffix both differ.
        /// </summary>
        internal static string GesamtvolumenZuflussAnfangsvolumenDP {
            get {
                return ResourceManager.GetString("GesamtvolumenZuflussAnfangsvolumenDP", resourceCulture);
            }
        }
        
        internal static string GesamtvolumenZuflusse {
            get {
                return ResourceManager.GetString("GesamtvolumenZuflusse", resourceCulture);
            }
        }
        
        internal static string GesamtvolumenZuflusseAnfangsvolumen {
            get {
                return ResourceManager.GetString("GesamtvolumenZuflusseAnfangsvolumen", resourceCulture);
            }
        }
        
        internal static string GesamtzahlEinwohner {
            get {
                return ResourceManager.GetString("GesamtzahlEinwohner", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last two getters follow the same form as the rest: a fixed key, the current
        /// resourceCulture, and the result returned without change.
        /// </summary>
        internal static string GesamtzuflussModell {
            get {
                return ResourceManager.GetString("GesamtzuflussModell", resourceCulture);
            }
        }
        
        internal static string GesamtzuflussVorlaufig {
            get {
                return ResourceManager.GetString("GesamtzuflussVorlaufig", resourceCulture);
            }
        }
    }
}

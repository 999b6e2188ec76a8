
/*
 * Provides BaseSorter with the long name sequence for a Klaeranlage node, set once in the
 * constructor after the base constructor. The array starts with Bezeichnung, Beschreibung, Modus
 * and GesimParameter, then Qmax, Abbauleistung and Mindestkonzentration. It continues with the BB
 * and NKB entries and the Vorklaerbecken, PhosphorFaellung, Tropfkoerper and filter blocks. It
 * ends with the Arrhenius, rate and MaxAbsinkgeschwindigkeit entries.
 */
namespace Evdania.Kosim.View
{
   internal class KlaeranlageNodeSort : BaseSorter
	{
      #region Construction
      public KlaeranlageNodeSort()
         : base()
      {
         // Several blocks open with a Vorhanden or Nachgeschaltet name followed by the names
         // sharing its stem, for example VorklaerbeckenVorhanden, TropfkoerperVorhanden and
         // FilterNachgeschaltet. A new entry for such a block belongs after its opening name to
         // keep the block together.
         SortOrder = new string[] 
                           {"Bezeichnung", "Beschreibung", "Modus",
                           "GesimParameter",
                           "Qmax", "Abbauleistung", "Mindestkonzentration",
                           "GanglinieZulauf", "GanglinieAblauf", "GaussKrueger", 
                           "AnteilNH4_NGesamtzulauf",
                           "ErhoehungsfaktorWasser", "ErhoehungsfaktorSchmutz",
                           "TSGehaltKAZulauf",
                           "VerhaeltnisCSB_BSB",
                           "MittlereHoeheBB",
                           "GrundflaecheBB", "MaxZuflussBelebungsbecken", "Schlammindex", "Schlammgehalt", "SchlammalterBelebung",
                           "Ruecklaufschlammverhaeltnis", "NitrifikationVorhanden", "Denitrifikation", "AnteilDenitrifikation",
                           "MitJahresgang", "MittlereTemperaturBB",
                           "GrundflaecheNKB",
                           "MittlereHoeheNKB",
                           "VorklaerbeckenVorhanden",
                           "MittlereHoeheVorklaerbecken", "GrundflaecheVorklaerbecken", 
                           "PhosphorFaellung", "FaktorBiolPhopshorElimination", "MolVerhaeltnisFaellmittel", "PAblaufkonzentration",
                           "TropfkoerperVorhanden",
                           "MittlereHoeheTropfkoerper", "GrundflaecheTropfkoerper", "SpezBewuchsflaeche", "FeststoffTropfkoerperAblauf", "FaktNO3Reduktion",
                           "FilterNachgeschaltet",
                           "VerrFaktTSAbtriebNB", "VerrFaktNH4_N", "VerrFaktPhosphorAbflauf",
                           "ArrheniuskonstanteAutotrophe", "SterberateAutotrophe", "WachstumsrateAutotrophe", "HalbwertskonstanteNH4N",
                           "ArrheniuskonstanteHeterotrophe", "MaxAbsinkgeschwindigkeit"
                           };
      }
      #endregion
	}
}

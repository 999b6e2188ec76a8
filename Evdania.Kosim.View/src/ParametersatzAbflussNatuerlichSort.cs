
/*
 * Assigns BaseSorter the name sequence for the Natuerlich parameter set in the constructor, after
 * the base constructor has run.
 */
namespace Evdania.Kosim.View
{
   internal class ParametersatzAbflussNatuerlichSort : BaseSorter
   {
      #region Construction
      public ParametersatzAbflussNatuerlichSort()
         : base()
      {
		    // The Speicherkonstante entries come as two sets, suffixed 1 and 2, each with the same
		    // five-name sequence: Konstant, CharakteristischeRegenspende, Null, Max, Faktor. The
		    // three Startwert entries follow, then TypBerechnungsverfahren, CurveNumber, the two
		    // Basisabfluss entries and StoffRWElement.
		    SortOrder = new string[]
			 {
               "Bezeichnung",
               "Beschreibung",
               "Parametersatztyp",
               "VBen", 
               "VMuld", 
               "PsiA", 
               "PsiE",
               "Verdunstung", 
               "SpeicherkonstanteKonstant1", 
               "CharakteristischeRegenspende1", 
               "SpeicherkonstanteNull1", 
               "SpeicherkonstanteMax1", 
               "FaktorSpeicherkonstante1", 
               "SpeicherkonstanteKonstant2", 
               "CharakteristischeRegenspende2", 
               "SpeicherkonstanteNull2",
               "SpeicherkonstanteMax2",
               "FaktorSpeicherkonstante2", 
					"StartwertBenetzungsspeicher",
					"StartwertMuldenauffuellgrad",
               "StartwertInfiltrationsrate", 
					"TypBerechnungsverfahren", 
					"CurveNumber", 
					"Basisabflussspende",
					"PeriodeBasisabfluss",
					"StoffRWElement"
            };
      }
      #endregion


   }
}

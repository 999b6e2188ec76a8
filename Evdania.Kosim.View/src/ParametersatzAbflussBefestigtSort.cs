/*
 * Assigns BaseSorter the name sequence for the Befestigt parameter set in the constructor, after
 * the base constructor has run. Like the other two ParametersatzAbfluss sorters, it ends with
 * StoffRWElement.
 */
namespace Evdania.Kosim.View
{
   internal class ParametersatzAbflussBefestigtSort : BaseSorter
   {
      #region Construction
      public ParametersatzAbflussBefestigtSort()
         : base()
      {
         // Of the three ParametersatzAbfluss lists, only this one includes Flaechentyp and the two
         // AbmindFaktorFD entries, which sit between PsiE and Verdunstung.
         SortOrder = new string[] {"Bezeichnung", "Beschreibung", "Parametersatztyp",
                                    "Flaechentyp", "VBen", "VMuld", "PsiA", "PsiE",
                                    "AbmindFaktorFDStandard", "AbmindFaktorFD",  
                                    "Verdunstung", "StartwertBenetzungsspeicher", "StartwertMuldenauffuellgrad",
                                    "StartwertInfiltrationsrate",
                                    "SpeicherkonstanteKonstant", "CharakteristischeRegenspende",
                                    "SpeicherkonstanteNull", "SpeicherkonstanteMax", "FaktorSpeicherkonstante",
                                    "StoffRWElement"};
      }
      #endregion
   }
}

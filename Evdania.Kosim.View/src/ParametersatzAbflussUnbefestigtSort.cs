/*
 * Assigns BaseSorter the name sequence for the Unbefestigt parameter set in the constructor, after
 * the base constructor has run.
 */
namespace Evdania.Kosim.View
{
   internal class ParametersatzAbflussUnbefestigtSort : BaseSorter
   {
      #region Construction
      public ParametersatzAbflussUnbefestigtSort()
         : base()
      {
         // Verdunstung comes right after Parametersatztyp here, whereas the Befestigt and
         // Natuerlich lists place it later, after PsiE or the AbmindFaktorFD entries. Bodentyp
         // through Rueckgangskonstante sit between the Speicherkonstante group and the Startwert
         // entries.
         SortOrder = new string[] {"Bezeichnung", "Beschreibung", "Parametersatztyp", "Verdunstung",
                                   "VBen", "VMuld", "PsiA", "PsiE",
                                    "SpeicherkonstanteKonstant", "CharakteristischeRegenspende",
                                    "SpeicherkonstanteNull", "SpeicherkonstanteMax", "FaktorSpeicherkonstante",
                                    "Bodentyp", "Anfangsinfiltrationsrate", "Endinfiltrationsrate", 
                                    "Regenerationskonstante", "Rueckgangskonstante", 
                                    "StartwertBenetzungsspeicher", "StartwertMuldenauffuellgrad",
                                    "StartwertInfiltrationsrate", 
                                    "StoffRWElement"};
      }
      #endregion
   }
}

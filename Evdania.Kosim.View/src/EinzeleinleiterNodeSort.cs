/*
 * Fixes the sequence in which BaseSorter receives the 21 names for this node, assigned in the
 * constructor. It runs from Bezeichnung and Beschreibung through the Wasserverbrauch and
 * Fremdwasser entries, then ParametersatzAbfluss and the two EinleitungAlsZeitreihe entries, and
 * ends with GanglinieAblauf and GaussKrueger.
 */
namespace Evdania.Kosim.View
{
   internal class EinzeleinleiterNodeSort : BaseSorter
   {
      #region Construction
      public EinzeleinleiterNodeSort()
         : base()
      {
         // The array sequence is the only ordering information this class supplies, so a new name
         // goes exactly where it should appear. The groups differ: PeriodeWasserverbrauch precedes
         // Wasserverbrauch, whereas PeriodeFremdwasser follows TypFremdwasseranfall.
         SortOrder = new string[]  {"Bezeichnung", "Beschreibung", 
                                    "Schwerpunktlaufzeit", 
                                    "PeriodischeEinleitung", 
                                    "PeriodeWasserverbrauch", 
                                    "Wasserverbrauch", 
                                    "TypWasserverbrauch", 
                                    "Einwohnerwerte", 
                                    "Fremdwasseranfall", 
                                    "TypFremdwasseranfall", 
                                    "PeriodeFremdwasser", 
                                    "NiederschlagsbedingtesFremdwasser", 
                                    "MaxNiederschlagsbedingterFremdwasserabfluss", 
                                    "TypMaxNiederschlagsbedingterFremdwasserabfluss",
                                    "FiktiveFlaeche", 
                                    "ParametersatzAbfluss", "Regenstation", 
                                    "EinleitungAlsZeitreiheMenge", 
                                    "EinleitungAlsZeitreiheVerschmutzung", 
                                    "GanglinieAblauf", "GaussKrueger"};
      }
      #endregion
   }
}

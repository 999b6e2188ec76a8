/*
 * Assigns BaseSorter eight names in the constructor: Bezeichnung and Beschreibung, then the
 * Wasserverbrauch group and the Fremdwasseranfall group.
 */
namespace Evdania.Kosim.View
{
   /// <summary>
   /// Klasse zum Sortieren der Parameter der DocuChildForm ParametersatzTWAbflussspende
   /// </summary>
   internal class ParametersatzTWAbflussspendeSort : BaseSorter
   {
      #region Construction
      public ParametersatzTWAbflussspendeSort()
         : base()
      {
         // Both groups follow the same pattern: the value first, then its Typ entry, then its
         // Periode entry, so the two groups stay parallel in the sequence.
         SortOrder = new string[]
			{
				"Bezeichnung",
				"Beschreibung",
                "SpezifischerWasserverbrauch",
                "TypSpezifischerWasserverbrauch",
                "PeriodeSpezifischerWasserverbrauch",
                "SpezifischerFremdwasseranfall",
                "TypSpezifischerFremdwasseranfall",
                "PeriodeSpezifischerFremdwasseranfall"
			};
      }
      #endregion

   }
}

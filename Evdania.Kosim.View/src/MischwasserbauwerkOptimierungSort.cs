
/*
 * Orders eight names for BaseSorter. Six of them also appear in MischwasserbauwerkNodeSort;
 * RestriktionMischverhaeltnis and Mischverhaeltnis are added at the end.
 */
namespace Evdania.Kosim.View
{
   internal class MischwasserbauwerkOptimierungSort : BaseSorter
   {
      #region Construction
      public MischwasserbauwerkOptimierungSort()
         : base()
      {
         SortOrder = new string[] {"Bezeichnung", "Laenge", "Breite", "Tiefe", "Volumen",
                                    "DrosselleistungKonstant", 
                                    "RestriktionMischverhaeltnis", "Mischverhaeltnis"};
      }
      #endregion
   }
}

/*
 * Sets the sequence for BaseSorter in the constructor. Names such as Verfahren, Attribut, Trend
 * and the two Max entries come first, followed by the Population block.
 */
namespace Evdania.Kosim.View
{
   internal class OptimierungZielgroesseSort : BaseSorter
   {
      #region Construction
      public OptimierungZielgroesseSort()
         : base()
      {
         // From Population on, the list follows the sequence of OptimierungParameterSort, except
         // that DiskretisierungOptimierungGlobal is inserted after Population and ZykMin comes
         // before ZykMax.
         SortOrder = new string[] {"Verfahren", "Zielgroesse", "Attribut",
                                    "Trend", "TypMinimierungBeckenvolumen",
                                    "IndexStoffgroesse", "EntlastungsmengeMax",
                                    "EntlastungsfrachtMax", 
                                    "Population", "DiskretisierungOptimierungGlobal", "ZykMin", 
                                                   "ZykMax", "ZykSteady", 
                                    "MaxFailed", "CrossoverRate", "MutationRate", 
                                    "CrossoverMutationRate", "Zielgroesse", "Beschreibung",
                                    "IndexStoffgroesse", "Selektionsfunktion",
                                    "MaxSimultaneMutationen", "ObjektinterneKreuzung"
                                    };
      }
      #endregion
   }
}

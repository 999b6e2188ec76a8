/*
 * Orders 14 names, from Population through ObjektinterneKreuzung, assigned to SortOrder for
 * BaseSorter in the constructor.
 */
namespace Evdania.Kosim.View
{
   internal class OptimierungParameterSort : BaseSorter
   {
      #region Construction
      public OptimierungParameterSort()
         : base()
      {
         // The comma after the last entry is allowed in a C# array initializer and adds no
         // element.
         SortOrder = new string[] {"Population", "ZykMax", "ZykMin", "ZykSteady", 
                                    "MaxFailed", "CrossoverRate", "MutationRate", 
                                    "CrossoverMutationRate", "Zielgroesse", "Beschreibung",
                                    "IndexStoffgroesse", "Selektionsfunktion",
                                    "MaxSimultaneMutationen", "ObjektinterneKreuzung", 
                                    };
      }
      #endregion
   }
}

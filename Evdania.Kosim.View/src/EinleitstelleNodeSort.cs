
/*
 * Sets a seven-name order for BaseSorter in the constructor, with GaussKrueger placed after the
 * two Ganglinie entries.
 */
namespace Evdania.Kosim.View
{
   internal class EinleitstelleNodeSort : BaseSorter
   {
      #region Construction
      public EinleitstelleNodeSort()
         : base()
      {
         SortOrder = new string[] {"Bezeichnung", "Beschreibung", 
                                    "SohlhoeheTiefpunkt", "Gebiet", 
                                    "GanglinieZulauf", "GanglinieAblauf", 
                                    "GaussKrueger"};
      }
      #endregion
   }
}

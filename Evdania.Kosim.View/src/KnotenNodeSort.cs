
/*
 * Sets a five-name order in the constructor for BaseSorter, from Bezeichnung through GaussKrueger.
 */
namespace Evdania.Kosim.View
{
   internal class KnotenNodeSort : BaseSorter
   {
      #region Construction
      public KnotenNodeSort()
         : base()
      {
         SortOrder = new string[] { "Bezeichnung", "Beschreibung", "GanglinieZulauf", "GanglinieAblauf", "GaussKrueger" };
      }
      #endregion
   }
}

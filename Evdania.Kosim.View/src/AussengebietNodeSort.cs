
/*
 * Gives BaseSorter a fixed order of 13 names, set once in the constructor. It starts with
 * Bezeichnung and Beschreibung and ends with the four Ganglinie entries.
 */
namespace Evdania.Kosim.View
{
   internal class AussengebietNodeSort : BaseSorter
   {
      #region Construction
      public AussengebietNodeSort()
         : base()
      {
         SortOrder = new string[] { "Bezeichnung", "Beschreibung", "Flaechen", 
                                    "Regenstation", "GaussKrueger", "HoeheOben",
                                    "HoeheUnten", "Laenge", "Gefaelle",
                                    "GanglinieZulauf", "GanglinieAblauf",
                                    "GanglinieAblaufUrban", "GanglinieAblaufNatuerlich" };
      }
      #endregion
   }
}

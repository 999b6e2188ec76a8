/*
 * Orders eleven names for BaseSorter, starting with Navigationspanelposition and Objektanzahl.
 * Each Kum entry is placed directly after the entry it extends, such as Volumen then VolumenKum.
 */
namespace Evdania.Kosim.View
{
   internal class LaengsschnittSort : BaseSorter 
   {
      #region Construction
      public LaengsschnittSort()
         : base()
      {
         SortOrder = new string[] {"Navigationspanelposition", "Objektanzahl", 
                                    "Bezeichnung", "Sohlhoehe", "Querschnittshoehe", "Volumen", 
                                    "VolumenKum", "Laenge", "LaengeKum", "Fliesszeit", "FliesszeitKum" };
      }
      #endregion
   }
}

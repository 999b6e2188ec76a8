
/*
 * Sets the sequence of Mulde node names for BaseSorter in the constructor, ending with three
 * Kennlinie entries and then five Ganglinie entries.
 */
namespace Evdania.Kosim.View
{
   internal class MuldeNodeSort : BaseSorter
   {
      #region Construction
      public MuldeNodeSort()
         : base()
      {
         // GKK, BeckenOffen, Maechtigkeit, GesteuertDurch and Steuerkennlinie also appear in
         // MischwasserbauwerkNodeSort, but in a different relative order. Each class holds its own
         // array literal, so changing one list leaves the other as it is.
         SortOrder = new string[] {"Bezeichnung", "Beschreibung", "BemessungshaeufigkeitSoll", 
                             "GKK", 
                             "Laenge", 
                             "Breite", "MaxEinstautiefe", "Boeschungsneigung", 
                             "NutzbaresMuldenvolumen", "Anfangsvolumen", "BeckenOffen", "KfWert", "NutzbareFeldkapazitaet", 
                             "Maechtigkeit", "GesteuertDurch", 
                             "Steuerkennlinie", 
                             "Ueberlaufhoehe", 
                             "TypMaxUeberlauf", "MaxUeberlauf", 
                             "Volumenkennlinie", "Versickerungskennlinie", "Ueberlaufkennlinie", 
                             "GanglinieZulauf", "GanglinieAblauf", "GanglinieVersickerung", 
                             "GanglinieUeberlauf", "GanglinieWasserstand"
       };
      }
      #endregion
   }
}


/*
 * Assigns BaseSorter a 24-name order in the constructor. It begins with Bezeichnung and
 * Beschreibung and ends with the five Ganglinie entries, GanglinieZulauf through
 * GanglinieAblaufTrockenwetter.
 */
namespace Evdania.Kosim.View
{
   /// <summary>
   /// Klasse zum Sortieren der Parameter der DocuChildForm GebietNode
   /// </summary>
   internal class GebietNodeSort : BaseSorter
   {
      #region Construction
      public GebietNodeSort()
         : base()
      {
         // TypEinwohnerwerte follows Einwohnerwerte, but TypNeigungsberechnung precedes
         // Neigungsgruppe. The three Fremdwasser entries keep the same sequence as in
         // EinzeleinleiterNodeSort.
         SortOrder = new string[]
			{
				"Bezeichnung",
				"Beschreibung",
				"Gebietstyp", 
				"Flaechen",
				"Gesamtlaenge",
				"Einwohnerwerte",
				"TypEinwohnerwerte",
				"ParametersatzTWAbflussspende",
				"TypNeigungsberechnung",
				"Neigungsgruppe",
				"Gebietsgefaelle",
				"Regenstation",
				"GaussKrueger",
				"AbmindFaktorFD",
				"AbgemindFlaeche",
				"AngeschlFlaeche",
				"NiederschlagsbedingtesFremdwasser",
				"MaxNiederschlagsbedingterFremdwasserabfluss",
				"TypMaxNiederschlagsbedingterFremdwasserabfluss",
				"GanglinieZulauf",
				"GanglinieAblauf",
				"GanglinieAblaufUrban",
				"GanglinieAblaufNatuerlich",
				"GanglinieAblaufTrockenwetter"
			};
      }
      #endregion

   }
}

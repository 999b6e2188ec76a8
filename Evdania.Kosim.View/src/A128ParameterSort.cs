
/*
 * Defines the order of the A128 parameter names for BaseSorter. It assigns a 13-entry SortOrder
 * array in the constructor, after the base constructor has run.
 */
namespace Evdania.Kosim.View
{
   internal class A128ParameterSort : BaseSorter
   {
      #region Construction
      public A128ParameterSort()
         : base()
      {
         // Each Typ entry sits directly before the entry that shares its name stem, for example
         // TypNiedrigwasserabfluss before Niedrigwasserabfluss, so each pair stays adjacent in the
         // sequence.
         SortOrder = new string[]
			{
                "MittlereJahresniederschlagshoeheAusZeitreihe",
                "MittlereJahresniederschlagshoehe",             
                "TypNiedrigwasserabfluss", 
                "Niedrigwasserabfluss", 
                "StandardbemessungA128", 
                "MinimalerEinflusswertStarkverschmutzer", 
                "TypEinflusswertJahresniederschlagshoehe", 
                "EinflusswertJahresniederschlagshoehe", 
                "FaktorEinflusswertKanalablagerungen", 
                "MaximaleRegenabflussspende", 
                "EntlastungsrateGE25LE75", 
                "FaktorEntlastungsrate", 
                "GewaehltesVolumenAusVorhandenemUebernehmen"
			};
      }
      #endregion
   }

}

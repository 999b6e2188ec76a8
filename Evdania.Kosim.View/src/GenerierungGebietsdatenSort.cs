
/*
 * Orders eight names as four pairs, set in the constructor. In each pair an Anlegen entry is
 * followed by its Typ entry, for Befestigt, Teilbefestigt, Unbefestigt and Natuerlich in that
 * sequence.
 */
namespace Evdania.Kosim.View
{
   internal class GenerierungGebietsdatenSort : BaseSorter
   {
      #region Construction
      public GenerierungGebietsdatenSort()
         : base()
      {
         SortOrder = new string[]
			{
				"FlaecheBefestigtAnlegen",
				"TypFlaecheBefestigt",
				"FlaecheTeilbefestigtAnlegen",
				"TypFlaecheTeilbefestigt",
				"FlaecheUnbefestigtAnlegen", 
				"TypFlaecheUnbefestigt",
				"FlaecheNatuerlichAnlegen",
				"TypFlaecheNatuerlich"
			};
      }
      #endregion

   }
}


/*
 * Lists eight names, Buero1 through Bearbeiter, as the SortOrder given to BaseSorter in the
 * constructor.
 */
namespace Evdania.Kosim.View
{
   internal class FirmendatenSort : BaseSorter
   {
      #region Construction
      public FirmendatenSort()
         : base()
      {
         SortOrder = new string[]
			{
				"Buero1",
				"Buero2",
				"Strasse",
				"Ort",
				"Telefon",
				"Fax",
				"EMail",
				"Bearbeiter"
			};
      }
      #endregion
   }
}

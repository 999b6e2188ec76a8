/*
 * Assigns BaseSorter a three-name order in the constructor: Bezeichnung, Beschreibung, then
 * PvtNull.
 */
namespace Evdania.Kosim.View
{
    internal class AussengebietTeilflaecheSort : BaseSorter
    {
        #region Construction
        public AussengebietTeilflaecheSort()
            : base()
        {
            SortOrder = new string[] { "Bezeichnung", "Beschreibung", "PvtNull" };
        }
        #endregion

    }
}

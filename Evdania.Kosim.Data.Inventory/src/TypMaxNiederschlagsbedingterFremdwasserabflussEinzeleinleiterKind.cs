/*
 * ProzentVonQtx is code 0 and the default; LiterProSekunde is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypMaxNiederschlagsbedingterFremdwasserabflussEinzeleinleiterKind
	{
		ProzentVonQtx,
		LiterProSekunde
	}
}

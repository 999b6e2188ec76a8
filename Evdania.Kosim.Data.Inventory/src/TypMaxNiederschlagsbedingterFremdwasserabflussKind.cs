/*
 * Codes 0 and 1 match the Einzeleinleiter variant, plus LiterProSekundeHa as 2.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypMaxNiederschlagsbedingterFremdwasserabflussKind
	{
		ProzentVonQtx,
		LiterProSekunde,
		LiterProSekundeHa
	}
}

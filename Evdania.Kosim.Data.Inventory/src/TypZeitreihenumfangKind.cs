/*
 * total is code 0 and the default; kompakt is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypZeitreihenumfangKind
	{
		total,
		kompakt
	}
}

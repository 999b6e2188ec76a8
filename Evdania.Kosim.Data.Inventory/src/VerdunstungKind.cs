/*
 * konstant is code 0 and the default; periodisch is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum VerdunstungKind
	{
		konstant,
		periodisch
	}
}

/*
 * input is code 0 and the default; output is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypZeitreihenrichtungKind
	{
		input,
		output
	}
}

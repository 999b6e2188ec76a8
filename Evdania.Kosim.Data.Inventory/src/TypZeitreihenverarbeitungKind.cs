/*
 * Programm is code 0 and the default; Excel is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypZeitreihenverarbeitungKind
	{
		Programm,
		Excel
	}
}

/*
 * Five format choices coded 0 to 4; CSV is the default.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypZeitreihenformatKind
	{
		CSV,
		XML,
		FTN,
		WEL,
		BIN
	}
}

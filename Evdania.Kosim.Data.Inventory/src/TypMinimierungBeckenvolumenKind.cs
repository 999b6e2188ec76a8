/*
 * Entlastungsmenge is code 0 and the default; Entlastungsfracht is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypMinimierungBeckenvolumenKind
	{
		Entlastungsmenge,
		Entlastungsfracht
	}
}

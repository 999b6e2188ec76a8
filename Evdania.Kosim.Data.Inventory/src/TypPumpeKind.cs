/*
 * Kennlinie is code 0 and the default; Schaltstufen is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypPumpeKind
	{
		Kennlinie,
		Schaltstufen
	}
}

/*
 * Neigungsgruppe is code 0 and the default; DmalIausKanalartM177 is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypEinflusswertKanalablagerungKind
	{
		Neigungsgruppe,
		DmalIausKanalartM177
	}
}

/*
 * Optimierung is code 0 and the default; Sensitivitaet is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum VerfahrenKind
	{
		Optimierung,
		Sensitivitaet
	}
}

/*
 * Nein is code 0, so a default value selects it.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypQmaxKind
	{
		Nein,
		LiterProSekunde
	}
}

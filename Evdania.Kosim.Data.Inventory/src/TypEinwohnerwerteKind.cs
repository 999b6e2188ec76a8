/*
 * Einwohner is code 0 and the default; EinwohnerProHa is code 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypEinwohnerwerteKind
	{
		Einwohner,
		EinwohnerProHa
	}
}

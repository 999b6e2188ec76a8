/*
 * Single member, so Meter is code 0 and the only named value.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypLaengeKind
	{
		Meter
	}
}

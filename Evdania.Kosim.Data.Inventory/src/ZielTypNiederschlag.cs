/*
 * Gebiet is code 0 and the default; Flaeche is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum ZielTypNiederschlag
	{
		Gebiet,
		Flaeche
	}
}

/*
 * gleichmaessig is code 0 and the default; ungleichmaessig is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum UeberregnungKind
	{
		gleichmaessig,
		ungleichmaessig
	}
}

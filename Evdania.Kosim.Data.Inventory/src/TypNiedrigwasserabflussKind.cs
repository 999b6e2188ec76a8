/*
 * direkt is code 0 and the default; keineVolumenreduzierung is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypNiedrigwasserabflussKind
	{
		direkt,
		keineVolumenreduzierung
	}
}

/*
 * konstant, variabel and benutzerdefiniert take codes 0, 1, 2; konstant is the default.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypModusStoffRWElementKind
	{
		konstant,
		variabel,
		benutzerdefiniert
	}
}

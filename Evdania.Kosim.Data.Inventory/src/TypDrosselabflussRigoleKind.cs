/*
 * Codes 0 to 2 follow declaration order; inserting a member renumbers later ones.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypDrosselabflussRigoleKind
	{
		LiterProSekunde,
		LiterProSekundeHa,
		gesteuertDurch
	}
}

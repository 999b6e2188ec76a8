/*
 * Two choices coded 0 and 1; LiterProSekunde is the default value.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypDrosselleistungRegenwassernutzungKind
	{
		LiterProSekunde,
		gesteuertDurch
	}
}

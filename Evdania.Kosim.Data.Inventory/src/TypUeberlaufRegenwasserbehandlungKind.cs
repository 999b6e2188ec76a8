/*
 * Four choices coded 0 to 3; Becken is the default.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypUeberlaufRegenwasserbehandlungKind
	{
		Becken,
		Klaer,
		RkbMitDauerstau,
		RkbOhneDauerstau
	}
}

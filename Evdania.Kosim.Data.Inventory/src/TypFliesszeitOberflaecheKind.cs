/*
 * Three choices coded 0 to 2 in declaration order; direkt is the default.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypFliesszeitOberflaecheKind
	{
		direkt,
		AusGebietsneigung,
		AusFlaechengeometrie
	}
}

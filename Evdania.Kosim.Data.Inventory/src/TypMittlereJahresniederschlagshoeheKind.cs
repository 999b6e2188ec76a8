/*
 * Three choices coded 0 to 2; ausZeitreihe is the default.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypMittlereJahresniederschlagshoeheKind
	{
		ausZeitreihe,
		direkt,
		ungleichmaessig
	}
}

/*
 * Two choices, 0 and 1; AusJahresniederschlagshoehe is the zero default.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypEinflusswertJahresniederschlagshoeheKind
	{
		AusJahresniederschlagshoehe,
		Eingabewert
	}
}

/*
 * Four choices coded 0 to 3; NichtFestgelegt, marked Browsable(false), is 4, not the default.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypPeriodeKind
	{
		Schmutzwasserabfluss,
		Fremdwasserabfluss,
		Schmutzwasserfrachtraten,
		Regenwassernutzung,
		[System.ComponentModel.Browsable(false)]
		NichtFestgelegt
	}
}

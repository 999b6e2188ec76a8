/*
 * Five unit choices coded 0 to 4; aus_Abwasseranfall, marked Browsable(false), is 5.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypWasserverbrauchEinzeleinleiterKind
	{
		LiterProSekunde,
		LiterProTag,
		KubikmeterProJahr,
		LiterProEinwohnerTag,
		KubikmeterProEinwohnerJahr,
		[System.ComponentModel.Browsable(false)]
		aus_Abwasseranfall
	}
}

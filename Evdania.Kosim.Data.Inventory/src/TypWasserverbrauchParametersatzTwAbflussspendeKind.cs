/*
 * Codes 0 to 4 match the Einzeleinleiter variant; LiterProSekundeHaBef and LiterProSekundeHaGesamt
 * are 5 and 6.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypWasserverbrauchParametersatzTWAbflussspendeKind
	{
		LiterProSekunde,
		LiterProTag,
		KubikmeterProJahr,
		LiterProEinwohnerTag,
		KubikmeterProEinwohnerJahr,
		LiterProSekundeHaBef,
		LiterProSekundeHaGesamt
	}
}

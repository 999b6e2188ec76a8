/*
 * Same names as the Einzeleinleiter variant but different codes: ProzentQtd is 6 here, not 3.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypFremdwasseranfallParametersatzTWAbflussspendeKind
	{
		Prozent,
		LiterProSekunde,
		KubikmeterProJahr,
		LiterProSekundeHa,
		LiterProSekundeHaBef,
		LiterProSekundeHaGesamt,
		ProzentQtd
	}
}

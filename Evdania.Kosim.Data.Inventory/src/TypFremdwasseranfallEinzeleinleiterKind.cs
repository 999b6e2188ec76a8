/*
 * Five unit choices coded 0 to 4 in declaration order; Prozent is the default.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypFremdwasseranfallEinzeleinleiterKind
	{
		Prozent,
		LiterProSekunde,
		KubikmeterProJahr,
		ProzentQtd,
		LiterProSekundeHa
	}
}

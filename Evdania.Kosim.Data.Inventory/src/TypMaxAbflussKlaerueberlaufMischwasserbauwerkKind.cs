/*
 * direkt and Bauwerksdaten are 0 and 1; later codes jump to 100–104, the last three marked
 * Browsable(false).
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind
	{
		direkt,
		Bauwerksdaten,
		NichtVerfuegbar = 100,
		Kennlinie = 101,
		[System.ComponentModel.Browsable(false)]
		Unendlich = 102,
		[System.ComponentModel.Browsable(false)]
		der_Uebelauf = 103,
		[System.ComponentModel.Browsable(false)]
		der_Klaereinrichtung = 104
	}
}

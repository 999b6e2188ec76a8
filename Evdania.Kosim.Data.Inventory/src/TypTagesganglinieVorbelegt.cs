/*
 * Fifteen presets coded 0 to 14 in declaration order; TagesgangNull is the zero default.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypTagesganglinieVorbelegt
	{
		TagesgangNull,
		TagesgangKonstant,
		TagesgangGewerbe6_18Uhr,
		TagesgangATV0_5TsdE,
		TagesgangATV5_10TsdE,
		TagesgangATV10_50TsdE,
		TagesgangATV50_250TsdE,
		TagesgangATVGT250TsdE,
		TagesgangStoff0_5TsdE,
		TagesgangStoff5_10TsdE,
		TagesgangStoff10_50TsdE,
		TagesgangStoff50_250TsdE,
		TagesgangStoffGT250TsdE,
		TagegangVerdunstungsverlauf,
		/// <summary>
		/// Manuell, code 14, is marked Browsable(false) but stays a valid value.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		Manuell
	}
}

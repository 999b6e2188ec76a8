/*
 * keine is code 0 and the default; members from code 3 on are marked Browsable(false) but remain
 * valid values.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypZusatzanforderungenKind
	{
		keine,
		BadenWuerttemberg,
		Bayern,
		[System.ComponentModel.Browsable(false)]
		BodenfilterundGewBeleuchtung,
		[System.ComponentModel.Browsable(false)]
		RUE_Mod,
		[System.ComponentModel.Browsable(false)]
		MSR_FORDERUNGEN,
		[System.ComponentModel.Browsable(false)]
		Erwartungswertemitabminderung
	}
}

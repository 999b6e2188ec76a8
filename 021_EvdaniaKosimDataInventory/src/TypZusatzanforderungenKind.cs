namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// keine is 0, so an unset field means no regional rule set.
	/// </summary>
	public enum TypZusatzanforderungenKind
	{
		keine,
		BadenWuerttemberg,
		Bayern,
		BodenfilterundGewBeleuchtung,
		RUE_Mod,
		MSR_FORDERUNGEN,
		Erwartungswertemitabminderung
	}
}

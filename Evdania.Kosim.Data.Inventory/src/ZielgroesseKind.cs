namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// Codes run 0 to 4 in declaration order, so add new targets only at the end.
	/// </summary>
	public enum ZielgroesseKind
	{
		Entlastungsmenge,
		Entlastungsfracht,
		Beckenvolumen,
		Entlastungsrate,
		[System.ComponentModel.Browsable(false)]
		Trockenwettermenge,
		[System.ComponentModel.Browsable(false)]
		SensitivitaetMittel
	}
}

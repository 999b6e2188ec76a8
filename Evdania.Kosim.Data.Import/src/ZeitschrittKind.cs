namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Time step of a PGanglinie row (column zeitschritt). Tag = 0 as the inventory gives every
	/// curve that is not a daily curve (PGanglinie.Create); daily curves have hourly factors (2).
	/// </summary>
	public enum ZeitschrittKind
	{
		Tag = 0
	}
}

/*
 * Four unit choices coded 0 to 3; MilligrammProLiter is the default.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypVerschmutzungTrockenwetterKind
	{
		MilligrammProLiter,
		KilogrammProTag,
		TonnenProJahr,
		GrammProEinwohnerTag
	}
}

/*
 * Two choices: direkt is 0 and the default, AusVollfuelleistung is 1.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypFliesszeitKanalKind
	{
		direkt,
		AusVollfuelleistung
	}
}

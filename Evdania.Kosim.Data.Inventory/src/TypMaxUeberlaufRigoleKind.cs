/*
 * undefiniert is the sole member and the default, code 0.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypMaxUeberlaufRigoleKind
	{
		undefiniert
	}
}

/*
 * qm, ha and qkm are codes 0 to 2; the three members marked Browsable(false) take codes 3 to 5.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypEinheitFlaecheKind
	{
		qm,
		ha,
		qkm,
		[System.ComponentModel.Browsable(false)]
		TypEinheitFlaecheEZG,
		[System.ComponentModel.Browsable(false)]
		TypEinheitFlaecheFlaeche,
		[System.ComponentModel.Browsable(false)]
		TypEinheitFlaecheHeftigkeit
	}
}

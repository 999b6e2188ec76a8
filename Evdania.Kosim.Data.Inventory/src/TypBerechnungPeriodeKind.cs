/*
 * Four kinds as int 0 to 3; Browsable(false) hides BerechnungOhneTagesgang from property browsers.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TypBerechnungPeriodeKind : int
    {
        VorbelegteGanglinen = 0,
        BerechneteGanglinen = 1,
        BenutzerdefinierteGanglinen = 2,
        [System.ComponentModel.Browsable(false)]
        BerechnungOhneTagesgang = 3
    }
}

/*
 * Five modes as int 0 to 4; Browsable(false) hides the last two from property browsers.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum KlaeranlagenmodusKind : int
    {
        KeinStoffabbau = 0,
        AbbauleistungMitMindestkonzentration = 1, // 0x00000001
        GESIM = 2,
        [System.ComponentModel.Browsable(false)]
        Notbetrieb = 3,
        [System.ComponentModel.Browsable(false)]
        Abgekoppelt = 4
    }
}

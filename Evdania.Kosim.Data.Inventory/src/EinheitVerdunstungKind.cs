/*
 * Three units as int 0 to 2; Browsable(false) hides LiterProSekundeHa from property browsers.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum EinheitVerdunstungKind : int
    {
        mmProJahr = 0,
        mmProTag = 1,
        [System.ComponentModel.Browsable(false)]
        LiterProSekundeHa = 2
    }
}

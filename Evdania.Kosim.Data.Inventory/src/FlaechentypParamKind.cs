/*
 * Three kinds backed by int; Browsable(false) hides value 2 from property browsers.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum FlaechentypParamKind : int
    {
        befestigt = 0,
        teilbefestigt = 1,
        [System.ComponentModel.Browsable(false)]
        BefestigteFlaecheTGL213 = 2
    }
}

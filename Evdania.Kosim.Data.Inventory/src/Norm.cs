/*
 * Three kinds with the default int type; Browsable(false) hides OKanalisation, at 2, from property
 * browsers.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum Norm
    {
        A102 = 0,
        A128 = 1,
        [System.ComponentModel.Browsable(false)]
        OKanalisation = 2
    }
}

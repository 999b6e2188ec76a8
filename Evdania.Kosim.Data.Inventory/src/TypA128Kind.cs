/*
 * Lists A128 calculation types with no declared base, so codes 0 to 5 are int; MWB_A88, A102 and
 * KanalstauraumUeberlauf are hidden from property browsers.
 */
namespace Evdania.Kosim.Data.Inventory
{
     /// <summary>
     /// Zero, the default, is Bemessung.
     /// </summary>
     public enum TypA128Kind
    {
        Bemessung  = 0,
        FiktivesZentralbecken = 1,
        DigitalesFormblatt = 2,
        [System.ComponentModel.Browsable(false)]
        MWB_A88 = 3,
        [System.ComponentModel.Browsable(false)]
        A102 = 4,
        [System.ComponentModel.Browsable(false)]
        KanalstauraumUeberlauf = 5
    }
}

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
        MWB_A88 = 3,
        A102 = 4,
        KanalstauraumUeberlauf = 5
    }
}

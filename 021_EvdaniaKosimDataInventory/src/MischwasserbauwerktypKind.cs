namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Structure type codes are fixed from zero to six.
    /// </summary>
    public enum MischwasserbauwerktypKind : int
    {
        DBH = 0,
        DBN = 1,
        SKUE = 2,
        SKOE = 3,
        FBH = 4,
        FBN = 5,
        RUE = 6,
        KLAERANL = 7,
        DREHKOLBEN = 8,
        Regenueberfallbecken = 9,
        RegenueberfallbeckenAR = 10,
        REB = 11,
        QB = 12,
        DR = 13,
        Qd = 14,
        ZRB = 15,
        Qzu = 16,
        Drosselschuetz = 18,
        Fremdwasserabschlag = 19,
        Pumpwerk = 20,
        Speicher = 21,
        Fallschacht = 22,
        UeberlaufHaltung = 23,
        Becken = 24,
        Schlammfang = 25,
        Ueberlauf = 26,
        Entlastung = 27,
        Schmutzwassertank = 28,
        Schmutzwasserteich = 29,
        Oelabscheider = 30,
        Durchflussabtrennung = 31,
        Kombibecken = 32,
        Einfachbauwerk = 33,
        RegenhaltebeckenDrosselung = 34,
        ZentralbeckenNachweis = 35,
        Drosselabfluss = 36,
        rueckhaltebecken = 37,
        Eibauwerk = 38,
        DurchlaufbeckenGepumpt = 39,
        HochwasserRRB = 40,
        HochwasserRRBGepumpt = 41,
        Schacht = 42,
        Ruecklaufverhinderer = 43,
        Drosselgerinne = 44,
        Stauklappensystem = 45
    }
}

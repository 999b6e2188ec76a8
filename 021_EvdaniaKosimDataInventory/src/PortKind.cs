namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Port codes are fixed from zero; Zulauf is the only inflow.
    /// </summary>
    public enum PortKind : int
    {
        Zulauf = 0,
        Ablauf = 1,
        Ablauf1 = 2,
        Ablauf2 = 3,
        Ueberlauf = 4,
        Beckenueberlauf = 5,
        Klaerueberlauf = 6,
        XPort = 7,
        kFrom = 8,
        kTo = 9,
        kFromUserDefinedResource1 = 10,
        kFromUserDefinedResource2 = 11,
        MassnahmePort = 12,
        NachweisPort = 13,
        Undefined = 14,
        Start = 15,
        Qab3 = 16,
        InputUnit1 = 17,
        OutputUnit1 = 18,
        FromPort = 19,
        StartPort = 20,
        EndPort = 21,
        KAB = 22,
        RGB = 23,
        RKB = 24,
        AbflussUnten = 25,
        UeberlaufOben = 26,
        Surface = 27,
        unknown = 28,
        Zufluss1 = 29,
        Zufluss2 = 30,
        Zufluss3 = 31,
        ToPort = 32
    }
}

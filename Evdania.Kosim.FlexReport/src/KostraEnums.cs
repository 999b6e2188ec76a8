namespace Evdania.Kosim.FlexReport
{
    /// <summary>
    /// Part of the year that a KOSTRA data set covers (its Zeitspanne).
    /// </summary>
    public enum EJahresabschnitt
    {
        KeineAngabe,
        Januar_Dezember,
        Mai_September,
        Oktober_April
    }

    /// <summary>
    /// Edition of a KOSTRA data set, from its Datenbasis and Datenquelle.
    /// </summary>
    public enum EKostraTyp
    {
        KOS2000,
        KOS2010,
        KOS2010R,
        KOS2020
    }
}

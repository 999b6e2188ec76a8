namespace Evdania.Kosim.Misc
{
    /// <summary>
    /// Art des Objektes im Laengsschnitt
    /// </summary>
    public enum DataLSchnittType
    {
        /// <summary>
        /// ndef is the zero value, so a field of this type that was never assigned reads as ndef.
        /// </summary>
        ndef = 0,
        /// <summary>
        /// The numbers are explicit, so reordering members keeps their values; changing a number
        /// changes what any stored number means.
        /// </summary>
        Transportstrecke = 1,
        Haltung = 2,
        Schacht = 3,
        Knoten = 4,
        MWB = 5,
        RRB = 6
    }
}

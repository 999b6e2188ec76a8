using Evdania.Kosim.Misc;


namespace Evdania.Kosim.Misc
{
    /// <summary>
    /// Delegat, welches das Starten der Optionsmaske der jeweiligen Hilfssoftware regelt
    /// </summary>
    /// <param name="lsie">Der Besonderheiteninfoknoten des auszuwertenden Objektes</param>
    public delegate void StartOptionsFormDelegate(ref LaengsschnittInfoElement lsie);
}

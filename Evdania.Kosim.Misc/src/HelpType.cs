namespace Evdania.Kosim.Misc
{
    /// <summary>
    /// Art der Hilfe
    /// </summary>
    public enum HelpType
    {
        /// <summary>
        /// offline is the zero value and therefore the default of an unassigned field.
        /// </summary>
        offline = 0,
        online = 1
    }
}

namespace Evdania.Kosim.View.Licence
{
    // Enthält die zu lizenzierenden Programme.
    public enum EvdaniaProgram
    {
        /// <summary>
        /// Zero is the enum default, so unset fields select Kosim.
        /// </summary>
        Kosim = 0,
    }
}

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Typ für Ausgabeformate.
    /// </summary>
    public enum TypAusgabeProcessKind
    {
        /// <summary>
        /// ohne
        /// </summary>
        keine = 0,
        /// <summary>
        /// CSV-Ausgabe möglich
        /// </summary>
        CSV = 1,
        /// <summary>
        /// ASCII-Ausgabe
        /// </summary>
        Text = 2
    }

    /// <summary>
    /// Surface categories that select a runoff parameter set; the explicit values 0 to 3 keep each
    /// category's number fixed if members are reordered.
    /// </summary>
    internal enum TypParametersatzAbfluss
    {
        befestigt = 0,
        teilbefestigt = 1,
        unbefestigt = 2,
        natuerlich = 3,
    }

    /// <summary>
    /// Report writing receives the AsyncOperation so it can post progress and completion back to
    /// the caller's context.
    /// </summary>
    internal delegate void WriteHTMLEventHandler(System.ComponentModel.AsyncOperation asyncOp);
}

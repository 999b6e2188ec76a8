namespace Evdania.Kosim.Data.Process
{
    public partial class BINManager
    {
        /// <summary>
        /// Satzkennungen der Blöcke in .ktsb/.klsb, wie ReadProzessLFZ/Jahr/MJW sie erwarten
        /// </summary>
        public enum Blockkennung
        {
            Muldenprozess = 3065
        }

        /// <summary>
        /// Satzkennungen der Datensätze in .ktsb/.klsb, wie ReadProzessJahr sie erwartet
        /// </summary>
        public enum Typ
        {
            RWBProzessJahr = 3062
        }
    }

    /// <summary>
    /// Satzkennungen der Optimierungsdatensätze in .klsb (BINManager.ReadKonstant, Schlusssatz)
    /// </summary>
    public enum EBINTyp
    {
        OptimierungParameterKonstant = 3201,
        OptimierungStatus = 3204
    }

    /// <summary>
    /// Satzkennungen der Abflussparametersätze in .klsb (BINManager.ReadBestand)
    /// </summary>
    public enum Parametertyp
    {
        PAB = 1001,
        PAN = 1003
    }

    /// <summary>
    /// Überlauftyp einer Regenwasserbehandlung, solange er nicht gelesen ist
    /// (sonst TypUeberlaufRegenwasserbehandlungKind)
    /// </summary>
    public enum UeberlaufTyp
    {
        unbekannt = -1
    }
}

namespace Evdania.Basestructures.Enums
{
    /// <summary>
    /// Schwere eines Prüfergebnisses
    /// </summary>
    public enum ValidationType
    {
        Message,
        Info,
        Warning,
        Error,
        Fatal,
    }
}

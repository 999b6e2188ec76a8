/*
 * Two output categories; Einstau, being value 0, is the default.
 */
namespace Evdania.Kosim.Data.Process
{
    public enum TypAusgabeKind
    {
        Einstau,
        Process
    }
}

/*
 * Output format choice; keine is value 0, so it is the default.
 */
namespace Evdania.Kosim.Data.Process
{
    public enum TypAusgabeEinstauKind
    {
        keine,
        CSV,
        Text
    }
}

/*
 * Declares an empty internal class, Kostra, with no members.
 */
namespace Evdania.Kosim.FlexReport
{
    class Kostra
    {
    }
}

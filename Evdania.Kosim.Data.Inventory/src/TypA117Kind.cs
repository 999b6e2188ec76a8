/*
 * One member, NichtDefiniert, which is 0 and therefore the default value.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TypA117Kind
    {
        NichtDefiniert = 0,
    }
}

/*
 * Contract with one method that takes a name and two ref doubles and returns a bool.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public interface IProcessDatenUtil
    {
        bool GetTwWerteGebietBestand(string Bezeichnung, ref double dQf, ref double dQs);
    }
}

/*
 * Copies the Kosim Stoffgroessen rows, id and Bezeichnung, into the Mofa table. It also offers a
 * lookup of a Stoffgroesse's name by id in the Kosim table.
 */
using Evdania.Mofa.Data.Simulation;
using Evdania.Mofa.Data;

namespace Evdania.Kosim.Data.Simulation
{
    public class Stoffgroessen : KosimObjekt
    {

        public Stoffgroessen()
            : base()
        {
        }

        public static void Write(ref SimulationManager manager)
        {
            // Rows are appended in table order with no duplicate check.
            foreach (Inventory.KosimInventory.StoffgroessenRow rowNow in manager.dsKosimInventory.Stoffgroessen.Rows)
            {
                MofaInventory.StoffgroessenRow newRow = manager.dsMofaInventory.Stoffgroessen.NewStoffgroessenRow();
                // Init runs first, so columns other than ID and Bezeichnung keep its values.
                Evdania.Mofa.Data.Simulation.Stoffgroessen.Init(ref newRow);
                newRow.ID = rowNow.id;
                newRow.Bezeichnung = rowNow.Bezeichnung;
                manager.dsMofaInventory.Stoffgroessen.AddStoffgroessenRow(newRow);
            }
        }
        /// <summary>
        /// Liefert die Bezeichnung der Stoffgröße mit der angegebenen ID.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Findname(ref SimulationManager manager, int id)
        {
            // A linear search of the Kosim table, not of the Mofa copy. If ids repeat, the first
            // matching row wins.
            foreach (Inventory.KosimInventory.StoffgroessenRow rowNow in manager.dsKosimInventory.Stoffgroessen.Rows)
            {
                if (rowNow.id == id)
                {
                    return (rowNow.Bezeichnung.ToString());
                }
            }
            // An id that does not occur gives null, so callers must handle a missing name.
            return null;
        }
    }
}

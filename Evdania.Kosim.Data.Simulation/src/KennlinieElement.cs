/*
 * Copies each KennlinieElement row of the Kosim inventory into a new Mofa row; the element carries
 * no ID of its own and is tied to its Kennlinie only through IDKennlinie, along with its X and Y
 * values.
 */
using Evdania.Mofa.Data.Simulation;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Simulation
{
    public class KennlinieElement: Evdania.Kosim.Data.Inventory.KosimObjekt
    {
        public KennlinieElement() { }

        /// <summary>
        /// Erstellt neue KennlinieElement-Zeilen im Simulation-Inventory
        /// und fügt den Daten aus dem Katalog ein
        /// </summary>      
        public static void Write(ref SimulationManager manager)
        {

            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.KennlinieElementRow row in manager.dsKosimInventory.KennlinieElement)
            {
                MofaInventory.KennlinieElementRow newrow;

                // Init sets up the row first and the copied columns then override it before the
                // row is added.
                newrow = manager.dsMofaInventory.KennlinieElement.NewKennlinieElementRow();
                Evdania.Mofa.Data.Simulation.KennlinieElement.Init(ref newrow);

                newrow.IDKennlinie = row.IDKennlinie;
                newrow.X = row.X;
                newrow.Y = row.Y;

                manager.dsMofaInventory.KennlinieElement.AddKennlinieElementRow(newrow);
            }
        }

    }
}

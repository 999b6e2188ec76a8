/*
 * Copies each BauwerkSteuerung row of the Kosim inventory into a new Mofa simulation row, moving
 * id to ID and keeping the type, Bauwerk reference, target and IDGesteuertDurch columns unchanged.
 */
using Evdania.Mofa.Data.Simulation;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Simulation
{
    public class BauwerkSteuerung : Evdania.Kosim.Data.Inventory.KosimObjekt
    {
        public BauwerkSteuerung() { }

        /// <summary>
        /// Erstellt neue BauwerkSteuerung-Zeilen im Simulation-Inventory
        /// und fügt den Daten aus dem Katalog ein
        /// </summary>      
        public static void Write(ref SimulationManager manager)
        {

            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.BauwerkSteuerungRow row in manager.dsKosimInventory.BauwerkSteuerung)
            {
                MofaInventory.BauwerkSteuerungRow newrow;

                // Init fills the fresh row before the columns are copied, so the copied values
                // override its defaults; the row is added only after all assignments.
                newrow = manager.dsMofaInventory.BauwerkSteuerung.NewBauwerkSteuerungRow();
                Evdania.Mofa.Data.Simulation.BauwerkSteuerung.Init(ref newrow);

                newrow.ID = row.id;
                newrow.steuerungstyp = row.steuerungstyp;
                newrow.IDBauwerk = row.IDBauwerk;
                newrow.steuerungsziel = row.steuerungsziel;
                newrow.IDGesteuertDurch = row.IDGesteuertDurch;               

                manager.dsMofaInventory.BauwerkSteuerung.AddBauwerkSteuerungRow(newrow);
            }
        }

    }
}

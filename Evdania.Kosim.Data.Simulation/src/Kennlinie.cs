/*
 * Copies each Kennlinie row of the Kosim inventory into a new Mofa simulation row, moving id to
 * ID, keeping IDObjekt and kennlinientyp, and putting BenDef into Benutzerdefiniert.
 */
using Evdania.Mofa.Data.Simulation;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Simulation
{
    public class Kennlinie: Evdania.Kosim.Data.Inventory.KosimObjekt
    {
        public Kennlinie() { }

        /// <summary>
        /// Erstellt neue Kennlinie-Zeilen im Simulation-Inventory
        /// und fügt den Daten aus dem Katalog ein
        /// </summary>      
        public static void Write(ref SimulationManager manager)
        {

            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.KennlinieRow row in manager.dsKosimInventory.Kennlinie)
            {
                MofaInventory.KennlinieRow newrow;

                // Init runs on the new row before the four columns are copied, so the copied
                // values override its defaults.
                newrow = manager.dsMofaInventory.Kennlinie.NewKennlinieRow();
                Evdania.Mofa.Data.Simulation.Kennlinie.Init(ref newrow);

                newrow.ID = row.id;
                newrow.IDObjekt = row.IDObjekt;
                newrow.Benutzerdefiniert = row.BenDef;                
                newrow.kennlinientyp = row.kennlinientyp;                

                manager.dsMofaInventory.Kennlinie.AddKennlinieRow(newrow);
            }
        }

    }
}

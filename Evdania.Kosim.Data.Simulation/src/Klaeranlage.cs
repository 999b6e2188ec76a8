/*
 * Copies each Klaeranlage row of the Kosim inventory into the Mofa simulation inventory and
 * redirects the IDZiel of Kosim Klaeranlage rows. Write takes column values at call time, so
 * redirects have to run before it.
 */
namespace Evdania.Kosim.Data.Simulation
{
    public class Klaeranlage:KosimObjekt
    {
        public Klaeranlage() { }

        /// <summary>
        /// Erstellt neue Klaeranlage-Zeilen im Simulation-Inventory
        /// und fügt den Katalog-Inhalt ein
        /// </summary>   
        public static void Write(ref SimulationManager manager)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage)
            {
                Evdania.Mofa.Data.Simulation.MofaInventory.KlaeranlageRow newrow;

                // Init runs first, so the copied columns, from Qmax and Modus to the coordinates,
                // override its defaults; the row is added only once filled.
                newrow = manager.dsMofaInventory.Klaeranlage.NewKlaeranlageRow();
                Evdania.Mofa.Data.Simulation.Klaeranlage.Init(ref newrow);

                newrow.ID = row.id;
                newrow.Bezeichnung = row.Bezeichnung;
                newrow.Beschreibung = row.Beschreibung;
                newrow.Qmax = row.Qmax;
                newrow.IDZiel = row.IDZiel;
                newrow.Modus = row.Modus;
                newrow.GanglinieZulauf = row.GanglinieZulauf;
                newrow.GanglinieAblauf = row.GanglinieAblauf;
                newrow.GKKRechts = row.GKKRechts;
                newrow.GKKHoch = row.GKKHoch;
                newrow.mNN = row.mNN;            
                
                manager.dsMofaInventory.Klaeranlage.AddKlaeranlageRow(newrow);
            }

            
        }

        /// <summary>
        /// setzt die ZielID im Kosim-Inventory
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage)
            {
                // Only the first Klaeranlage whose IDZiel equals ID is changed; false means none
                // pointed to ID.
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// With calledFromKnoten true the scan continues and redirects every matching row,
        /// returning whether any matched; false returns after the first change. Example: one row
        /// targeting 6, call (6, 2, true): it ends on 2 and true comes back.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel,bool calledFromKnoten)
        {

            bool retVal = false;
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    if (calledFromKnoten)
                    {
                        retVal = true;  //SetIDZiel has to be called for every predecessor
                    }
                    else
                    { return true; }
                }
            }

            return retVal;
        }
    }
}

/*
 * Looks up and rewrites the targets of Knoten rows in the Kosim inventory, and takes Knoten out of
 * the flow path by pointing every object that drains into a Knoten at that Knoten's own target.
 * SetCurrentIDZielToSucessorZiel drives this by calling each object class's SetIDZiel for every
 * Knoten row.
 */
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
    public class Knoten:KosimObjekt
    {
        public Knoten() { }


        /// <summary>
        /// Gibt ZielID fuer ID aus
        /// </summary>      
        public static bool GetIDZiel(ref SimulationManager manager, int idZielOld, ref int idZielNew)
        {
            
            // Linear search by id; the first Knoten with id idZielOld supplies its IDZiel. When
            // none matches, idZielNew keeps the caller's value and false is returned.
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten)
            {
                if (row.id == idZielOld)
                {
                    idZielNew = row.IDZiel;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// setzt die ZielID im Kosim-Inventory
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;

                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same first-match versus all-matches rule as the other classes, applied to Knoten that
        /// target another Knoten.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {
            bool retVal = false;
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    if (calledFromKnoten == true)
                    {
                        retVal = true;  //SetIDZiel has to be called for every predecessor
                    }
                    else
                    { return true; }
                }
            }
            return retVal;
            
        }

        /// <summary>
        /// Setzt die ZielID aller Objekte, die auf einen Knoten zeigen, auf den Nachfolger des Knotens 
        /// </summary>
        public static void SetCurrentIDZielToSucessorZiel(ref SimulationManager manager)
        {
            // Knoten rows are changed in place during this loop, which lets a chain settle.
            // Example: Knoten A targets B, B targets 9. If A comes first, objects at A move to B,
            // then B's pass moves them to 9; if B comes first, A's IDZiel becomes 9, so A's pass
            // sends its objects straight to 9.
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten)
            {

                // Transport is called through its three-argument overload, unlike the other
                // classes here.
                Transport.SetIDZiel(ref manager, row.id, row.IDZiel);
                Einzeleinleiter.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Gebiet.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Aussengebiet.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Flaeche.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Klaeranlage.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Mischwasserbauwerk.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Mulde.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Pumpe.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Regenrueckhaltebecken.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Regenwasserbehandlung.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Regenwassernutzung.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Rigole.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Schacht.SetIDZiel(ref manager, row.id, row.IDZiel, true);
                SetIDZiel(ref manager, row.id, row.IDZiel, true);
                Verzweigung.SetIDZiel(ref manager, row.id, row.IDZiel, true);

            }
        }
    }
}

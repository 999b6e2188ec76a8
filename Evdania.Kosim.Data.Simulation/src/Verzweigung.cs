using Evdania.Mofa.Data.Simulation;
using Evdania.Kosim.Data.Inventory;


namespace Evdania.Kosim.Data.Simulation
{
    public class Verzweigung:KosimObjekt
    {
        public Verzweigung():base()
        {
        }
        /// <summary>
        /// Im Enddatensatz werden ausgehende Verzweigungen über den Knoten abgebildet!, dh Ziel-ID ist nur bei EZG geschrieben, nicht aber auf den abgehenden, was 
        /// in der Inventarklasse zum Wegschreiben verwendet wird.
        /// </summary>
        /// <param name="manager"></param>
        public static void Write(ref SimulationManager manager)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.VerzweigungRow rowNow in manager.dsKosimInventory.Verzweigung.Rows)
            {
                MofaInventory.VerzweigungRow newRow = manager.dsMofaInventory.Verzweigung.NewVerzweigungRow();
                Evdania.Mofa.Data.Simulation.Verzweigung.Init(ref newRow);

                newRow.ID = rowNow.id;
                newRow.Bezeichnung = rowNow.Bezeichnung;
                newRow.Beschreibung = rowNow.Beschreibung;
                newRow.IDZiel = rowNow.IDZiel1;  
                newRow.IDZiel2 = rowNow.IDZiel2;
                newRow.Ablauf = rowNow.Ablauf1;
                newRow.Ablauf2 = rowNow.Ablauf2;
                newRow.GanglinieZulauf = rowNow.GanglinieZulauf;
                newRow.GanglinieAblauf = rowNow.GanglinieAblauf1;
                newRow.GanglinieAblauf2 = rowNow.GanglinieAblauf2;
                newRow.AblaufkennlinieBenutzerdefiniert = rowNow.AblaufkennlinieBenDef;
                newRow.GKKRechts = rowNow.GKKRechts;
                newRow.GKKHoch = rowNow.GKKHoch;
                newRow.mNN = rowNow.mNN;

                manager.dsMofaInventory.Verzweigung.AddVerzweigungRow(newRow);
            }
        }

        /// <summary>
        /// Es wird innerhalb einer anderen rowNow.ID das newRowIDZiel gesetzt, um dem Konstrukt einer 
        /// zusätzlichen Verbindung zu entsprechen, welches Kosim verwendet
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="ID"></param>
        /// <param name="IDZiel"></param>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            // Only the first match is changed: the search stops at the first branch where either
            // target equals ID, and IDZiel1 is checked before IDZiel2.
            foreach (KosimInventory.VerzweigungRow rowNow in manager.dsKosimInventory.Verzweigung.Rows)
            {
                if (rowNow.IDZiel1 == ID)
                {
                    rowNow.IDZiel1 = IDZiel;
                    return true;
                }
                else if (rowNow.IDZiel2 == ID)
                {
                    rowNow.IDZiel2 = IDZiel;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Es wird innerhalb einer anderen rowNow.ID das newRowIDZiel gesetzt, um dem Konstrukt einer 
        /// zusätzlichen Verbindung zu entsprechen, welches Kosim verwendet
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="ID"></param>
        /// <param name="IDZiel"></param>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {
            // Unlike the public overload, this one changes both targets of a branch. When
            // calledFromKnoten is true it goes on through every branch; otherwise it stops after
            // the first branch that had a match.
            bool found = false;
            foreach (KosimInventory.VerzweigungRow rowNow in manager.dsKosimInventory.Verzweigung.Rows)
            {
                if (rowNow.IDZiel1 == ID)
                {
                    rowNow.IDZiel1 = IDZiel;
                    found = true;
                }
                if (rowNow.IDZiel2 == ID)
                {
                    rowNow.IDZiel2 = IDZiel;
                    found = true;
                }
                if (found & !calledFromKnoten)
                {
                    return found;
                }
            }
            return found;
        }
    }
}

/*
 * Copies every Aussengebiet row of the Kosim inventory into a new row of the Mofa simulation
 * inventory, and redirects the IDZiel targets of the Kosim rows. Write takes column values at call
 * time. The SetIDZiel overloads change only the Kosim rows, so a redirect reaches the Mofa copy
 * only if it runs before Write.
 */
namespace Evdania.Kosim.Data.Simulation
{
    public class Aussengebiet
    {

        public Aussengebiet() { }

        /// <summary>
        /// Erstellt neue Aussengebiet-Zeilen im Simulation-Inventory
        /// und fügt den Daten aus dem Katalog ein
        /// </summary>      
        public static void Write(ref SimulationManager manager)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.AussengebietRow row in manager.dsKosimInventory.Aussengebiet)
            {
                Evdania.Mofa.Data.Simulation.MofaInventory.AussengebietRow newrow;

                // The row comes from the Mofa table so it has that schema; Init runs before the
                // copy, so the assignments below override its defaults, and the row joins the
                // table only once filled.
                newrow = manager.dsMofaInventory.Aussengebiet.NewAussengebietRow();
                Evdania.Mofa.Data.Simulation.Aussengebiet.Init(ref newrow);

                newrow.ID = row.id;
                newrow.IDZiel = row.IDZiel;
                newrow.Bezeichnung = row.Bezeichnung;
                newrow.Beschreibung = row.Beschreibung;
                newrow.IDRegen = row.IDRegen;
                newrow.Laenge = row.Laenge;
                newrow.Gefaelle = row.Gefaelle;
                newrow.HoeheOben = row.HoeheOben;
                newrow.HoeheUnten = row.HoeheUnten;
                newrow.GanglinieZulauf = row.GanglinieZulauf;
                newrow.GanglinieAblauf = row.GanglinieAblauf;
                newrow.GanglinieAblaufUrban = row.GanglinieAblaufUrban;
                newrow.GanglinieAblaufNatuerlich = row.GanglinieAblaufNatuerlich;

                // Each call appends one row per source row and removes none; an empty source table
                // adds nothing.
                manager.dsMofaInventory.Aussengebiet.AddAussengebietRow(newrow);
            }
        }
        /// <summary>
        /// setzt die ZielID im Kosim-Inventory
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.AussengebietRow row in manager.dsKosimInventory.Aussengebiet)
            {
                // Only the first row whose target is ID is redirected, because the method returns
                // at once.
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;

                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// With calledFromKnoten true every row pointing to ID is redirected and the result tells
        /// whether any was; with false it stops at the first match like the public overload.
        /// Example: two rows with IDZiel 7, call (7, 12, true): both become 12, returns true.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel,bool calledFromKnoten)
        {

            bool retVal = false;

            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.AussengebietRow row in manager.dsKosimInventory.Aussengebiet)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;

                    if (calledFromKnoten)
                    {
                        retVal= true;  //SetIDZiel has to be called for every predecessor
                    }
                    else
                    {return true;}
                }
            }

            return retVal;
        }
    }
}

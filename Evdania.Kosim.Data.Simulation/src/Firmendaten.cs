/*
 * Copies each Firmendaten row of the Kosim inventory into a new Mofa simulation row; unlike the
 * object tables, no ID or IDZiel is carried over, only the office, address, contact and Bearbeiter
 * columns.
 */
namespace Evdania.Kosim.Data.Simulation
{
    public class Firmendaten:KosimObjekt
    {
        public Firmendaten() { }

        /// <summary>
        /// Erstellt neue Firmendaten-Zeile im Simulation-Inventory
        /// und fügt dem Katalog-Inhalt ein.
        /// </summary>      
        public static void Write(ref SimulationManager manager)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.FirmendatenRow row in manager.dsKosimInventory.Firmendaten)
            {
                Evdania.Mofa.Data.Simulation.MofaInventory.FirmendatenRow newrow;

                // Init sets up the new row first; the eight copied columns then replace its values
                // before the row is added.
                newrow = manager.dsMofaInventory.Firmendaten.NewFirmendatenRow();
                Evdania.Mofa.Data.Simulation.Firmendaten.Init(ref newrow);

                newrow.Buero1 = row.Buero1;
                newrow.Buero2 = row.Buero2;
                newrow.Strasse = row.Strasse;
                newrow.Ort = row.Ort;
                newrow.Telefon = row.Telefon;
                newrow.Fax = row.Fax; 
                newrow.eMail = row.eMail;
                newrow.Bearbeiter = row.Bearbeiter;               

                manager.dsMofaInventory.Firmendaten.AddFirmendatenRow(newrow);
            }
        }
    }
}

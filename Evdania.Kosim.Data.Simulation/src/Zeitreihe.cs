/*
 * Copies every Zeitreihe row of the Kosim inventory into the Zeitreihe table of the Mofa
 * inventory, creating one new row per source row.
 */
using Evdania.Kosim.Data.Inventory;
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
  /// <summary>
  /// Summary description for Zeitreihe.
  /// </summary>
  public class Zeitreihe : KosimObjekt
  {
    public Zeitreihe()
    {
    }

		public static void Write(ref SimulationManager manager)
		{
			foreach(Evdania.Kosim.Data.Inventory.KosimInventory.ZeitreiheRow row in manager.dsKosimInventory.Zeitreihe.Rows)
			{
				Evdania.Mofa.Data.Simulation.MofaInventory.ZeitreiheRow newRow =
					manager.dsMofaInventory.Zeitreihe.NewZeitreiheRow();

				// Init runs before the copies, so columns not assigned below keep whatever Init
				// gives them, while the copied ones overwrite it.
				Evdania.Mofa.Data.Simulation.Zeitreihe.Init(ref newRow); 

				newRow.ID = row.id;
				newRow.zeitreihenformat = row.zeitreihenformat;
				newRow.zeitreihenrichtung = row.zeitreihenrichtung;
				newRow.zeitreihenverarbeitung = row.zeitreihenverarbeitung;
				newRow.zeitreihenumfang = row.zeitreihenumfang;
				newRow.Bezeichnung = row.Bezeichnung;
				newRow.Beschreibung = row.Beschreibung;
				newRow.Datei = row.Datei;
		
				manager.dsMofaInventory.Zeitreihe.AddZeitreiheRow(newRow);
			}
		}
	}
}

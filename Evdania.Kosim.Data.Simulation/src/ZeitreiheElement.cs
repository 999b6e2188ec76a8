/*
 * Copies each ZeitreiheElement row from the Kosim inventory into the Mofa inventory, keeping its
 * own ID and its links to its Zeitreihe and object.
 */
using Evdania.Kosim.Data.Inventory;
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
  /// <summary>
  /// Summary description for ZeitreiheElement.
  /// </summary>
  public class ZeitreiheElement : KosimObjekt
  {
    public ZeitreiheElement()
    {
    }

	public static void Write(ref SimulationManager manager)
	{
		foreach(Evdania.Kosim.Data.Inventory.KosimInventory.ZeitreiheElementRow row in manager.dsKosimInventory.ZeitreiheElement.Rows)
		{
			Evdania.Mofa.Data.Simulation.MofaInventory.ZeitreiheElementRow newRow =
				manager.dsMofaInventory.ZeitreiheElement.NewZeitreiheElementRow();

			// Init precedes the three assignments, so any other Mofa columns keep Init's values.
			Evdania.Mofa.Data.Simulation.ZeitreiheElement.Init(ref newRow); 

			newRow.IDZeitreihe = row.IDZeitreihe;
			newRow.ID = row.id;
			newRow.IDObjekt = row.IDObjekt;

			manager.dsMofaInventory.ZeitreiheElement.AddZeitreiheElementRow(newRow);
		}
	}
	}
}

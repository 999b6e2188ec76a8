/*
 * Copies each ZeitreiheElementStream row of the Kosim inventory into the Mofa inventory, carrying
 * the element reference and its Stream value over unchanged.
 */
using Evdania.Kosim.Data.Inventory;
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
  /// <summary>
  /// Summary description for ZeitreiheElementStream.
  /// </summary>
  public class ZeitreiheElementStream : KosimObjekt
  {
    public ZeitreiheElementStream()
    {
    }

	public static void Write(ref SimulationManager manager)
	{
		foreach(Evdania.Kosim.Data.Inventory.KosimInventory.ZeitreiheElementStreamRow row in manager.dsKosimInventory.ZeitreiheElementStream.Rows)
		{
			Evdania.Mofa.Data.Simulation.MofaInventory.ZeitreiheElementStreamRow newRow =
				manager.dsMofaInventory.ZeitreiheElementStream.NewZeitreiheElementStreamRow();

			// Fields beyond IDZeitreiheElement and Stream are left as Init sets them, and an empty
			// source table adds no rows.
			Evdania.Mofa.Data.Simulation.ZeitreiheElementStream.Init(ref newRow); 

			newRow.IDZeitreiheElement = row.IDZeitreiheElement;
			newRow.Stream = row.Stream;
			
			manager.dsMofaInventory.ZeitreiheElementStream.AddZeitreiheElementStreamRow(newRow);
		}
	}
	}
}

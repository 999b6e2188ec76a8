using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Misc.Bemessung
{
	/// <summary>
	/// Bemessung eines Bauwerks nach A 128 (bzw. im Modus fiktives Zentralbecken). The worksheet's design
	/// formulas are not included: Calculate marks the row as not
	/// designed (status -1 with its reason) and leaves its values as they are.
	/// </summary>
	public class A128
	{
		/// <summary>Bemessung für das fiktive Zentralbecken statt für das einzelne Bauwerk.</summary>
		public bool ModusFZB;

		public void Calculate(ref InventoryManager manager, ref KosimInventory.A128Row row, MischwasserbauwerktypKind typ)
		{
			row.status = -1;
			row.statustext = "A 128: Bemessungsrechnung nicht enthalten";
		}
	}
}

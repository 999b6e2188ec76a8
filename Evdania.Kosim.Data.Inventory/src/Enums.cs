/*
 * Holds an empty public class with only a parameterless constructor.
 */
namespace Evdania.Kosim.Data.Inventory{
	public class Enums {
		public Enums() {
		}

	}
}

using System.Xml.Serialization;
using Evdania.IO;
using Evdania.Kosim.Data.Database;


namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// Handling für einen Inventory-Export in eine Kosim-MDB.
	/// </summary>
	internal class InventoryKosimAccessManager : Evdania.Kosim.Data.Database.KosimAccessManager
	{
		/// <summary>
		/// Referenz zu einem <see cref="InventoryManager"/>.
		/// </summary>
		private InventoryManager manager;
		/// <summary>
		/// Name der zu schreibenden Access-Datenbank.
		/// </summary>
		private string accessDbName = string.Empty;

		/// <summary>
		/// Erstellt ein KosimAccessManager-Objekt für <see cref="InventoryManager"/>.
		/// </summary>
		/// <param name="manager">Referenz zum <see cref="InventoryManager"/>.</param>
		/// <param name="accessDbName">Name der zu schreibenden Access-Datenbank.</param>
		internal InventoryKosimAccessManager(InventoryManager manager, string accessDbName)
		{
			// The manager is kept by reference, so the export writes whatever the dataset holds at
			// the moment Write is called.
			this.manager = manager;
			this.accessDbName = accessDbName;
		}

		/// <summary>
		/// Anstoß zum Export an den KosimAccessManager.
		/// </summary>
		/// <returns>Erfolg.</returns>
		internal bool Write()
		{
			return base.Write(this.accessDbName, true, manager.dsKosimInventory);
		}
	}
}

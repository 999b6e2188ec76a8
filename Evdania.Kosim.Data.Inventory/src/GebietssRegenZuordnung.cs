using System.Collections.Generic;
using System.Linq;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Zuordnung von Regenschreibern zu Gebieten: Bezeichnung des Gebiets → Stationsname des Regenschreibers.
    /// </summary>
    public class GebietssRegenZuordnung
    {
        public Dictionary<string, string> Zuordnung { get; } = new Dictionary<string, string>();
    }

    public partial class InventoryManager
    {
        /// <summary>
        /// Ordnet jedem genannten Gebiet seinen Regenschreiber zu (Gebiet.IDRegen); false, wenn ein Gebiet oder
        /// ein Regenschreiber fehlt (die übrigen werden zugeordnet).
        /// </summary>
        public bool RsZuordnung(ref InventoryManager manager, GebietssRegenZuordnung grz)
        {
            bool ok = true;
            foreach (KeyValuePair<string, string> z in grz.Zuordnung)
            {
                KosimInventory.GebietRow[] rows = manager.dsKosimInventory.Gebiet.Where(r => r.Bezeichnung == z.Key).ToArray();
                int idRegen = Regenschreiber.GetID(ref manager, z.Value);
                if (rows.Length == 0 || idRegen <= 0) { ok = false; continue; }
                foreach (KosimInventory.GebietRow row in rows) row.IDRegen = idRegen;
            }
            return ok;
        }
    }
}

/*
 * Copies Leistungsstufe and LeistungsstufeElement rows from the manager's Kosim inventory into new
 * rows of its Mofa inventory, one destination row per source row, in table order. Init runs on
 * each new row before any field is copied.
 */
using System;
using Evdania.Kosim.Data.Inventory;
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
    public class Leistungsstufe : Evdania.Kosim.Data.Inventory.KosimObjekt
    {
        public Leistungsstufe()
        {           
        }

        /// <summary>
        /// Konvertiert KOSIM-DS in MOFA-DS
        /// </summary>
        public static void Write(ref SimulationManager manager)
        {
            foreach (KosimInventory.LeistungsstufeRow row in manager.dsKosimInventory.Leistungsstufe)
            {
                // NewLeistungsstufeRow gives a detached row with the table's schema; it joins the
                // table only at AddLeistungsstufeRow.
                MofaInventory.LeistungsstufeRow dest = manager.dsMofaInventory.Leistungsstufe.NewLeistungsstufeRow();

                // Runs before the copies, so the id and IDPumpe values set below replace anything
                // Init wrote there.
                Evdania.Mofa.Data.Simulation.Leistungsstufe.Init(ref dest);

                dest.id = row.id;
                dest.IDPumpe = row.IDPumpe;

                manager.dsMofaInventory.Leistungsstufe.AddLeistungsstufeRow(dest);
            }
        }
    }

    public class LeistungsstufeElement : Evdania.Kosim.Data.Inventory.KosimObjekt
    {
        public LeistungsstufeElement()
        {
        }

        /// <summary>
        /// Konvertiert KOSIM-DS in MOFA-DS
        /// </summary>
        public static void Write(ref SimulationManager manager)
        {
            foreach (KosimInventory.LeistungsstufeElementRow row in manager.dsKosimInventory.LeistungsstufeElement)
            {
                MofaInventory.LeistungsstufeElementRow dest = manager.dsMofaInventory.LeistungsstufeElement.NewLeistungsstufeElementRow();

                Evdania.Mofa.Data.Simulation.LeistungsstufeElement.Init(ref dest);

                // The source column KIndex feeds the destination column Index; renaming either
                // side means updating this line.
                dest.Index = row.KIndex;
                dest.Leistung = row.Leistung;
                dest.IDLeistungsstufe = row.IDLeistungsstufe;

                manager.dsMofaInventory.LeistungsstufeElement.AddLeistungsstufeElementRow(dest);
            }
        }
    }
}

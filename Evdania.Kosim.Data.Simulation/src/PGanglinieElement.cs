/*
 * Copies each PGanglinie element of the Kosim inventory into the Mofa PGanglinieElement table,
 * creating one new row per source row with Init run first.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class PGanglinieElement : Inventory.KosimObjekt
    {
        public PGanglinieElement() {}

        public static void Write(ref SimulationManager manager)
        {
            //PGanglinieelemente
            foreach (Kosim.Data.Inventory.KosimInventory.PGanglinieElementRow pGanglinieElementRow in manager.dsKosimInventory.PGanglinieElement)
            {
                MofaInventory.PGanglinieElementRow PGanglinieElemAnzRow = manager.dsMofaInventory.PGanglinieElement.NewPGanglinieElementRow();
                Evdania.Mofa.Data.Simulation.PGanglinieElement.Init(ref PGanglinieElemAnzRow);

                // The position comes from the source column KIndex. IDPGanglinie keeps the element
                // tied to the header row whose ID PGanglinie.Write copies unchanged.
                PGanglinieElemAnzRow.Index = pGanglinieElementRow.KIndex;
                PGanglinieElemAnzRow.Wert = pGanglinieElementRow.Wert;
                PGanglinieElemAnzRow.IDPGanglinie = pGanglinieElementRow.IDPGanglinie;

                manager.dsMofaInventory.PGanglinieElement.AddPGanglinieElementRow(PGanglinieElemAnzRow);

            }
        }
    }
}

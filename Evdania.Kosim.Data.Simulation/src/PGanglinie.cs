/*
 * Copies each PGanglinie header row (type, time step, ID, name and description) into a new Mofa
 * PGanglinie row after Init. The values of the curve are written separately by
 * PGanglinieElement.Write.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class PGanglinie : Inventory.KosimObjekt
    {
        public PGanglinie() { }

        public static void Write(ref SimulationManager manager)
        {
            //PGanglinien
            foreach (Kosim.Data.Inventory.KosimInventory.PGanglinieRow pGanglinieRow in manager.dsKosimInventory.PGanglinie)
            {
                MofaInventory.PGanglinieRow pGanglinieAnzRow = manager.dsMofaInventory.PGanglinie.NewPGanglinieRow();
                Evdania.Mofa.Data.Simulation.PGanglinie.Init(ref pGanglinieAnzRow);

                pGanglinieAnzRow.pganglinietyp = pGanglinieRow.pganglinietyp;
                pGanglinieAnzRow.zeitschritt = pGanglinieRow.zeitschritt;
                // This ID is the value that PGanglinieElement rows point to through IDPGanglinie.
                pGanglinieAnzRow.ID = pGanglinieRow.id;
                pGanglinieAnzRow.Bezeichnung = pGanglinieRow.Bezeichnung;
                pGanglinieAnzRow.Beschreibung = pGanglinieRow.Beschreibung;

                manager.dsMofaInventory.PGanglinie.AddPGanglinieRow(pGanglinieAnzRow);
            }
        }
    }
}

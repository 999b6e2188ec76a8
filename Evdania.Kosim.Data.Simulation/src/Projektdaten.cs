/*
 * Copies the six project text fields (two each for Projekt, Auftraggeber and Info) from every
 * Projektdaten row of the Kosim inventory into a new Mofa Projektdaten row after Init. No ID is
 * copied, and several source rows give several Mofa rows.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class Projektdaten : KosimObjekt
    {
        public Projektdaten() { }

        public static void Write(ref SimulationManager manager)
        {
            //Projektdaten
            foreach (Kosim.Data.Inventory.KosimInventory.ProjektdatenRow projektdatenRow in manager.dsKosimInventory.Projektdaten)
            {
                MofaInventory.ProjektdatenRow mofaRow = manager.dsMofaInventory.Projektdaten.NewProjektdatenRow();
                Evdania.Mofa.Data.Simulation.Projektdaten.Init(ref mofaRow);

                mofaRow.Projekt1 = projektdatenRow.Projekt1;
                mofaRow.Projekt2 = projektdatenRow.Projekt2;
                mofaRow.Auftraggeber1 = projektdatenRow.Auftraggeber1;
                mofaRow.Auftraggeber2 = projektdatenRow.Auftraggeber2;
                mofaRow.Info1 = projektdatenRow.Info1;
                mofaRow.Info2 = projektdatenRow.Info2;

                manager.dsMofaInventory.Projektdaten.AddProjektdatenRow(mofaRow);
            }
        }
    }
}

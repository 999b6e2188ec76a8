/*
 * Copies the Rechenlaufdaten rows of the Kosim inventory (three labels and the result display
 * type) into new Mofa Rechenlaufdaten rows after Init. Every source row gives one target row, and
 * nothing else is set here.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class Rechenlaufdaten : KosimObjekt
    {
        public Rechenlaufdaten() { }

        public static void Write(ref SimulationManager manager)
        {
            //Rechenlaufdaten
            foreach (Kosim.Data.Inventory.KosimInventory.RechenlaufdatenRow rechenlaufdatenRow in manager.dsKosimInventory.Rechenlaufdaten)
            {
                MofaInventory.RechenlaufdatenRow mofaRow = manager.dsMofaInventory.Rechenlaufdaten.NewRechenlaufdatenRow();
                Evdania.Mofa.Data.Simulation.Rechenlaufdaten.Init(ref mofaRow);

                mofaRow.Bezeichnung1 = rechenlaufdatenRow.Bezeichnung1;
                mofaRow.Bezeichnung2 = rechenlaufdatenRow.Bezeichnung2;
                mofaRow.Bezeichnung3 = rechenlaufdatenRow.Bezeichnung3;
                mofaRow.TypErgebnisdarstellung = rechenlaufdatenRow.TypErgebnisdarstellung;
                
                manager.dsMofaInventory.Rechenlaufdaten.AddRechenlaufdatenRow(mofaRow);
            }
        }
    }
}

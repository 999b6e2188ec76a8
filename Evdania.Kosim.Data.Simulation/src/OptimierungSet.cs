/*
 * Copies each optimisation set row of the Kosim inventory into a new Mofa OptimierungSet row. Init
 * runs first, then thirteen columns are overwritten with the source values.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class OptimierungSet : KosimObjekt
    {
        public OptimierungSet() { }

        public static void Write(ref SimulationManager manager)
        {
            foreach (Kosim.Data.Inventory.KosimInventory.OptimierungSetRow optSetRow in manager.dsKosimInventory.OptimierungSet)
            {
                MofaInventory.OptimierungSetRow mofaRow = manager.dsMofaInventory.OptimierungSet.NewOptimierungSetRow();
                Evdania.Mofa.Data.Simulation.OptimierungSet.Init(ref mofaRow);

                mofaRow.ID = optSetRow.id;
                mofaRow.Typ = optSetRow.Typ;
                mofaRow.IDObjekt = optSetRow.IDObjekt;
                mofaRow.Attribut = optSetRow.Attribut;
                mofaRow.AttributAsInt = optSetRow.AttributAsInt;
                // The source columns Minimum and Maximum land in the shorter Min and Max columns;
                // Step and Wert follow unchanged.
                mofaRow.Min = optSetRow.Minimum;
                mofaRow.Max = optSetRow.Maximum;
                mofaRow.Step = optSetRow.Step;
                mofaRow.Wert = optSetRow.Wert;
                mofaRow.UnabhaengigeGroesse = optSetRow.UnabhaengigeGroesse;
                mofaRow.AuswahlOptimierung = optSetRow.AuswahlOptimierung;
                mofaRow.DiskretisierungOptimierung = optSetRow.DiskretisierungOptimierung;
                mofaRow.Einheit = optSetRow.Einheit;

                manager.dsMofaInventory.OptimierungSet.AddOptimierungSetRow(mofaRow);
            }
        }
    }
}

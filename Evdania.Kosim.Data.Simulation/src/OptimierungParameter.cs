/*
 * Transfers the genetic-algorithm settings of the Kosim inventory into the Mofa
 * OptimierungParameter table, one Mofa row per source row. Init runs first, then twenty-five
 * columns are copied. Unlike the criterion and set writers, this method copies no ID column.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class OptimierungParameter : KosimObjekt
    {
        public OptimierungParameter() { }

        public static void Write(ref SimulationManager manager)
        {
            foreach (Kosim.Data.Inventory.KosimInventory.OptimierungParameterRow optParaRow in manager.dsKosimInventory.OptimierungParameter)
            {
                MofaInventory.OptimierungParameterRow mofaRow = manager.dsMofaInventory.OptimierungParameter.NewOptimierungParameterRow();
                // The full namespace is needed here. Inside this class the bare name
                // OptimierungParameter binds to the class itself, not to the Mofa type of the same
                // name.
                Evdania.Mofa.Data.Simulation.OptimierungParameter.Init(ref mofaRow);

                mofaRow.TypGenAlgo = optParaRow.TypGenAlgo;
                mofaRow.Random = optParaRow.Random;
                mofaRow.Population = optParaRow.Population;
                mofaRow.Genotyp = optParaRow.Genotyp;
                mofaRow.ZykMax = optParaRow.ZykMax;
                mofaRow.ZykMin = optParaRow.ZykMin;
                mofaRow.ZykSteady = optParaRow.ZykSteady;
                mofaRow.MaxFailed = optParaRow.MaxFailed;
                mofaRow.CrossoverRate = optParaRow.CrossoverRate;
                mofaRow.MutationRate = optParaRow.MutationRate;
                mofaRow.CrossoverMutationRate = optParaRow.CrossoverMutationRate;
                mofaRow.Zielgroesse = optParaRow.Zielgroesse;
                mofaRow.IndexStoffgroesse = optParaRow.IndexStoffgroesse;
                mofaRow.Selektionsfunktion = optParaRow.Selektionsfunktion;
                mofaRow.MaxSimultaneMutationen = optParaRow.MaxSimultaneMutationen;
                mofaRow.ObjektinterneKreuzung = optParaRow.ObjektinterneKreuzung;
                mofaRow.HypercubeRate = optParaRow.HypercubeRate;
                mofaRow.SegmentRate = optParaRow.SegmentRate;
                mofaRow.Epsilon = optParaRow.Epsilon;
                mofaRow.Sigma = optParaRow.Sigma;
                mofaRow.UniformMutRate = optParaRow.UniformMutRate;
                mofaRow.DetMutRate = optParaRow.DetMutRate;
                mofaRow.NormalMutRate = optParaRow.NormalMutRate;
                // The source column is named DiskretisierungOptGlobal; only the target uses the
                // long spelling.
                mofaRow.DiskretisierungOptimierungGlobal = optParaRow.DiskretisierungOptGlobal;
                mofaRow.Verfahren = optParaRow.Verfahren;

                // Appending is the only write and existing Mofa rows are left as they are, so a
                // repeated call adds each parameter row again.
                manager.dsMofaInventory.OptimierungParameter.AddOptimierungParameterRow(mofaRow);
            }
        }
    }
}

/*
 * Runs the whole simulation start on a minimal inventory that holds only one combined-sewer
 * structure. The run is expected to fail at engine initialisation, report false, write its error
 * to the log, and leave no ProcessManager.
 */
using System.IO;
using Evdania.Kosim.Data.Inventory;
using SimulationsManagerX = Evdania.Kosim.Data.Simulation.SimulationsManagerX;
using SimulationsmodusKind = Evdania.Mofa.Data.Simulation.SimulationsmodusKind;
using SimulationstypKind = Evdania.Mofa.Data.Simulation.SimulationstypKind;
using Xunit;

namespace Evdania.Tests.Simulation
{
    /// <summary>
    /// The whole run (engine input, engine, post-processing) on a small inventory: the kosimptc stand-in refuses
    /// to prepare, which the run reports and logs.
    /// </summary>
    [Collection("Inventory")]
    public class SimulationsManagerXTests
    {
        [Fact]
        public void Simstart_EndsInTheEngineRefusal()
        {
            using (var folder = new TestFolder())
            {
                var m = new InventoryManager("kosim.default");
                m.Clear();
                m.New();
                Assert.True(m.ReadVorbelegung());
                m.Complete();
                Mischwasserbauwerk.Create(ref m, DatenKind.Kosimdaten);
                m.Complete();
                m.Filename = folder.File("netz.kdtb");
                // The log goes into the test folder so the test can read the error message back.
                Evdania.Logger.AddFile(folder.File("kosim.log"));
                try
                {
                    var run = new SimulationsManagerX();
                    Assert.False(run.Simstart(m, SimulationsmodusKind.default_Sim, SimulationstypKind.Standard));
                    Assert.Contains("Fehler beim Initialisieren der Simulation", File.ReadAllText(folder.File("kosim.log")));
                    Assert.Null(run.ProcessManager);
                }
                finally
                {
                    // Detaching the log file happens in finally, so it is released even when an
                    // assertion fails, and before TestFolder deletes the folder.
                    Evdania.Logger.AddFile(null);
                }
            }
        }
    }
}

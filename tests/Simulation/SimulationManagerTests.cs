using System.Xml;
using Evdania.Kosim.Data.Inventory;
using KosimSimulation = Evdania.Kosim.Data.Simulation.KosimSimulation;
using SimulationManager = Evdania.Kosim.Data.Simulation.SimulationManager;
using MofaInventory = Evdania.Mofa.Data.Simulation.MofaInventory;
using SimulationsmodusKind = Evdania.Mofa.Data.Simulation.SimulationsmodusKind;
using TypAusgabeKind = Evdania.Mofa.Data.Simulation.TypAusgabeKind;
using Xunit;

namespace Evdania.Tests.Simulation
{
    /// <summary>
    /// The engine input as the simulation run makes it (SimulationManager over an inventory), and the engine call
    /// that follows, which the kosimptc stand-in refuses.
    /// </summary>
    [Collection("Inventory")]
    public class SimulationManagerTests
    {
        private static InventoryManager SmallNetwork()
        {
            var m = new InventoryManager("kosim.default");
            m.Clear();
            m.New();
            Assert.True(m.ReadVorbelegung());
            m.Complete();
            int schacht = Schacht.Create(ref m, DatenKind.Kosimdaten);
            int mwb = Mischwasserbauwerk.Create(ref m, DatenKind.Kosimdaten);
            Schacht.Get(ref m, schacht).Bezeichnung = "S 1";
            Schacht.Get(ref m, schacht).IDZiel = Transport.CreateConnection(ref m, mwb);
            m.Complete();
            return m;
        }

        [Fact]
        public void WriteXML_WritesTheInventoryAndRunSettingsAsEngineInput()
        {
            using (var folder = new TestFolder())
            {
                InventoryManager m = SmallNetwork();
                // a pump's power stage goes in under its stage set, as the switch points do
                int stufen = Leistungsstufe.Create(ref m, Pumpe.Create(ref m, DatenKind.Kosimdaten));
                LeistungsstufeElement.Create(ref m, stufen, 1, 0.05);
                var sim = new SimulationManager(ref m);
                sim.Filename = folder.File("netz.kdtb");
                sim.Extension();
                Assert.EndsWith("netz.kstx", sim.Filename);
                sim.Simulationsmodus = SimulationsmodusKind.default_Sim;
                sim.Ausgabetyp = TypAusgabeKind.tkb;
                sim.SimStart = Simulationsgrunddaten.Simulationsbeginn(ref m);
                sim.SimEnde = Simulationsgrunddaten.Simulationsende(ref m);
                sim.WriteXML();

                var read = new MofaInventory();
                read.ReadXml(sim.Filename);
                Assert.Equal(stufen, (int)Assert.Single(read.LeistungsstufeElement)["IDLeistungsstufe"]);
                KosimInventory.SchachtRow schacht = Assert.Single(m.dsKosimInventory.Schacht);
                MofaInventory.SchachtRow written = Assert.Single(read.Schacht);
                Assert.Equal(schacht.id, written.ID);
                Assert.Equal("S 1", written.Bezeichnung);
                Assert.Equal(Assert.Single(m.dsKosimInventory.Mischwasserbauwerk).id, Assert.Single(read.Mischwasserbauwerk).ID);
                var doc = new XmlDocument();
                doc.Load(sim.Filename);
                Assert.Equal("default_Sim", doc.DocumentElement.GetAttribute("Simulationsmodus"));

                // the run that follows: the engine stand-in refuses to prepare, which the run reports as an error
                Assert.NotEqual(0, KosimSimulation.Prepare2(0, "kosimptc.config", sim.Filename, "netz"));
            }
        }

        /// <summary>
        /// A stored element type code names one type: characteristic-curve elements and time series have codes of their own.
        /// </summary>
        [Fact]
        public void ElementTypeCodesTellCurveElementsAndTimeSeriesApart()
        {
            Assert.Equal("KENNLINIEELEMENT", ((Evdania.Kosim.Data.Simulation.KosimObjekt.Objekttyp)1048).ToString());
            Assert.Equal("ZEITREIHE", Evdania.Kosim.Data.Simulation.KosimObjekt.Objekttyp.ZEITREIHE.ToString());
        }
    }
}

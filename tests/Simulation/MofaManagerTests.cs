using System;
using System.Xml;
using Evdania.Mofa.Data.Simulation;
using Xunit;

namespace Evdania.Tests.Simulation
{
    /// <summary>
    /// The engine input as 024's SimulationManager.WriteXML makes it: the writers fill MofaManager.DSMofa (new row,
    /// Init, the copied columns, add), the run settings are handed over, then MofaManager.WriteXML writes it.
    /// </summary>
    public class MofaManagerTests
    {
        private static MofaManager Filled()
        {
            var manager = new MofaManager();
            MofaInventory ds = manager.DSMofa;

            MofaInventory.SchachtRow schacht = ds.Schacht.NewSchachtRow();
            Schacht.Init(ref schacht);
            schacht.ID = 3040;
            schacht.Bezeichnung = "S 1";
            schacht.IDZiel = 3080;
            schacht.SohlhoeheTiefpunkt = 101.25;
            ds.Schacht.AddSchachtRow(schacht);

            MofaInventory.RegenwasserbehandlungRow rwb = ds.Regenwasserbehandlung.NewRegenwasserbehandlungRow();
            Regenwasserbehandlung.Init(ref rwb);
            rwb.ID = 3110;
            rwb.Volumen = 850.5;
            rwb.TypMaxAbflussKlaerueberlauf = (double)2;
            rwb.BeckenOffen = true;
            ds.Regenwasserbehandlung.AddRegenwasserbehandlungRow(rwb);

            MofaInventory.SimulationsgrunddatenRow sim = ds.Simulationsgrunddaten.NewSimulationsgrunddatenRow();
            Simulationsgrunddaten.Init(ref sim);
            sim.DeltaT = 300;
            sim.Simulationsbeginn = new DateTime(2020, 1, 1);
            sim.Simulationsende = new DateTime(2020, 12, 31, 23, 55, 0);
            ds.Simulationsgrunddaten.AddSimulationsgrunddatenRow(sim);

            manager.Simulationstyp = SimulationstypKind.Laengsschnitt;
            manager.Simulationsmodus = SimulationsmodusKind.Einfach;
            manager.Ausgabetyp = TypAusgabeKind.SimulationErgebnisListe;
            manager.SimStart = new DateTime(2020, 1, 1);
            manager.SimEnde = new DateTime(2020, 12, 31);
            return manager;
        }

        [Fact]
        public void WriteXML_WritesInventoryAndRunSettingsToKstxFile()
        {
            using (var folder = new TestFolder())
            {
                MofaManager manager = Filled();
                manager.Filename = folder.File("netz.kstx");
                manager.WriteXML();

                Assert.Equal(string.Empty, manager.XML);
                var doc = new XmlDocument();
                doc.Load(manager.Filename);
                XmlElement root = doc.DocumentElement;
                Assert.Equal("MofaInventory", root.LocalName);
                Assert.Equal("Laengsschnitt", root.GetAttribute("Simulationstyp"));
                Assert.Equal("Einfach", root.GetAttribute("Simulationsmodus"));
                Assert.Equal("SimulationErgebnisListe", root.GetAttribute("Ausgabetyp"));
                Assert.Equal("2020-01-01T00:00:00", root.GetAttribute("SimStart"));
                Assert.Equal("2020-12-31T00:00:00", root.GetAttribute("SimEnde"));

                var read = new MofaInventory();
                read.ReadXml(manager.Filename);
                MofaInventory.SchachtRow schacht = Assert.Single(read.Schacht);
                Assert.Equal(3040, schacht.ID);
                Assert.Equal("S 1", schacht.Bezeichnung);
                Assert.Equal(3080, schacht.IDZiel);
                Assert.Equal(101.25, schacht.SohlhoeheTiefpunkt);
                // columns the writer leaves unset carry Init's defaults
                Assert.Equal(string.Empty, schacht.Beschreibung);
                Assert.Equal(0, schacht.IDGebiet);
                MofaInventory.RegenwasserbehandlungRow rwb = Assert.Single(read.Regenwasserbehandlung);
                Assert.Equal(850.5, rwb.Volumen);
                Assert.Equal(2.0, rwb.TypMaxAbflussKlaerueberlauf);
                Assert.True(rwb.BeckenOffen);
                Assert.False(rwb.Schraegklaerer);
                MofaInventory.SimulationsgrunddatenRow sim = Assert.Single(read.Simulationsgrunddaten);
                Assert.Equal(300, sim.DeltaT);
                Assert.Equal(new DateTime(2020, 12, 31, 23, 55, 0), sim.Simulationsende);
                Assert.Empty(read.Abflusstransport);
            }
        }

        [Fact]
        public void WriteXML_WithMemory_GivesTheInputAsTextAndWritesNoFile()
        {
            using (var folder = new TestFolder())
            {
                MofaManager manager = Filled();
                manager.Filename = folder.File("netz.kstx");
                manager.Memory = true;
                manager.WriteXML();

                Assert.False(System.IO.File.Exists(manager.Filename));
                var doc = new XmlDocument();
                doc.LoadXml(manager.XML);
                Assert.Equal("Einfach", doc.DocumentElement.GetAttribute("Simulationsmodus"));
                var read = new MofaInventory();
                read.ReadXml(new XmlNodeReader(doc));
                Assert.Equal(3110, Assert.Single(read.Regenwasserbehandlung).ID);
            }
        }
    }
}

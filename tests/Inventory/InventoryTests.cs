/*
 * Tests for the inventory data model that build projects the way the main program does, change
 * them through the static element classes and inspect the resulting dataset. NewProject reads the
 * defaults into a fresh manager, and SmallNetwork adds linked elements on top of that. Rows turns
 * a dataset into sorted text so two projects compare by content alone, and ReadProject opens a
 * written file with a new manager. Writing needs Format and Filename set first. Merging needs
 * Merge set to true around Read and reset afterwards. Global checks write their messages into the
 * static Protokoll dataset, which the tests then search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Evdania.Kosim.Data.Inventory;
using Xunit;

namespace Evdania.Tests.Inventory
{
    /// <summary>
    /// The data model through InventoryManager, as the main program uses it. The inventory keeps static
    /// state (the current manager, the check protocol), so these tests run one after the other.
    /// </summary>
    [Collection("Inventory")]
    public class InventoryTests
    {
        /// <summary>
        /// A new project as the program makes it: defaults read, then completed.
        /// </summary>
        private static InventoryManager NewProject()
        {
            var m = new InventoryManager("kosim.default");
            m.Clear();
            m.New();
            // The assert makes a test fail here, at project creation, if the defaults can't be
            // read. Complete runs only after the defaults are in.
            Assert.True(m.ReadVorbelegung());
            m.Complete();
            return m;
        }

        /// <summary>
        /// A small network: an area with its surfaces, a manhole, a swale, a trench, a combined sewer
        /// overflow tank with a volume curve and the treatment plant, linked by sewers; a rain gauge.
        /// </summary>
        private static InventoryManager SmallNetwork()
        {
            // Each Create returns the id of the new object; the later steps use these ids to link
            // the objects and to look up their rows.
            InventoryManager m = NewProject();
            int gebiet = Gebiet.Create(ref m, DatenKind.Kosimdaten);
            Flaeche.Create(ref m, DatenKind.Kosimdaten, gebiet);
            int schacht = Schacht.Create(ref m, DatenKind.Kosimdaten);
            int mulde = Mulde.Create(ref m, DatenKind.Kosimdaten);
            int rigole = Rigole.Create(ref m, DatenKind.Kosimdaten);
            int mwb = Mischwasserbauwerk.Create(ref m, DatenKind.Kosimdaten);
            int ka = Klaeranlage.Create(ref m, DatenKind.Kosimdaten);
            Regenschreiber.Create(ref m, "Station 1", "regen.txt");

            // CreateConnection makes a transport element whose target is the given id and returns
            // the new element's id, which becomes the source's IDZiel. The area drains into the
            // manhole this way, and the manhole drains into the overflow tank.
            Gebiet.Get(ref m, gebiet).IDZiel = Transport.CreateConnection(ref m, schacht);
            Schacht.Get(ref m, schacht).IDZiel = Transport.CreateConnection(ref m, mwb);
            // A real sewer, unlike the plain connections, gets a length and a flow time. The
            // values 120.5 and 3.25 have fractions, so writing and reading must keep decimals.
            int haltung = Transport.Create(ref m, DatenKind.Kosimdaten, TransporttypKind.Haltung);
            KosimInventory.TransportRow t = Transport.Get(ref m, haltung);
            t.Laenge = 120.5;
            t.Fliesszeit = 3.25;
            t.IDZiel = ka;
            // The tank drains through the sewer into the plant, so the chain runs area, manhole,
            // tank, sewer, plant. The swale and trench form a second, separate chain.
            Mischwasserbauwerk.Get(ref m, mwb).IDZiel = haltung;
            Mulde.Get(ref m, mulde).IDZiel = Transport.CreateConnection(ref m, rigole);

            // The tank's volume curve gets two points, (0, 0) and (2.5, 800). Complete runs again
            // after the additions.
            int kennlinie = Kennlinie.Create(ref m, mwb, KennlinienartKind.Volumen);
            KennlinieElement.Create(ref m, kennlinie, 0.0, 0.0);
            KennlinieElement.Create(ref m, kennlinie, 2.5, 800.0);
            m.Complete();
            return m;
        }

        /// <summary>
        /// Every row of every table as text, so two projects can be compared.
        /// </summary>
        private static List<string> Rows(KosimInventory ds)
        {
            // Each row becomes its table name followed by its values joined with "|".
            var rows = new List<string>();
            foreach (DataTable table in ds.Tables)
                foreach (DataRow row in table.Rows)
                    rows.Add(table.TableName + ": " + string.Join("|", row.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
            // Ordinal sorting removes the effect of table order and row order. Two projects match
            // when they hold the same rows, whatever sequence those rows are in.
            rows.Sort(StringComparer.Ordinal);
            return rows;
        }

        private static InventoryManager ReadProject(Formattyp format, string file)
        {
            var m = new InventoryManager("kosim.default");
            m.Clear();
            m.Format = format;
            m.Filename = file;
            // Read reports through the ref flag whether the project needs saving again. A file
            // that was just written is expected to need no such save.
            bool saveRequired = false;
            Assert.True(m.Read(ref saveRequired));
            Assert.False(saveRequired);
            return m;
        }

        [Fact]
        public void NewProjectFromDefaults()
        {
            InventoryManager m = NewProject();
            // The defaults bring exactly these five substances in this order. They also bring one
            // row of simulation base data, one evaporation row and a constant period.
            Assert.Equal(new[] { "CSB", "AFS63", "BSB", "KN", "Phosphor" }, m.dsKosimInventory.Stoffgroessen.Select(s => s.Bezeichnung));
            Assert.Equal(1, m.dsKosimInventory.Simulationsgrunddaten.Count);
            Assert.Equal(1, m.dsKosimInventory.Verdunstung.Count);
            Assert.NotEqual(0, Periode.GetIDKonstant(ref m));
            Assert.NotEmpty(m.dsKosimInventory.ParametersatzAbflussBefestigt);
            // every preset runoff parameter set carries the pollutant parameters of every substance
            KosimInventory.StoffRWRow stoffe = StoffRW.GetByRWID(ref m, m.dsKosimInventory.ParametersatzAbflussBefestigt[0].id);
            // Five elements match the five substances, so the first preset parameter set has one
            // pollutant entry per substance.
            Assert.Equal(5, m.dsKosimInventory.StoffRWElement.Count(e => e.IDStoffRW == stoffe.id));
        }

        [Fact]
        public void ElementsAddedToProject()
        {
            InventoryManager m = NewProject();
            int id = Rigole.Create(ref m, DatenKind.Kosimdaten);
            int link = Transport.CreateConnection(ref m, id);

            Assert.Equal(KosimObjekt.Objekttyp.RIGOLE, KosimSystem.getTyp(ref m, id));
            // A new trench is named by its type followed by its id, and it gets a screen row at
            // once.
            Assert.Equal("Rigole " + id, KosimSystem.GetBezeichnung(ref m, id));
            Assert.NotNull(KosimSystemScreen.Get(ref m, id));
            Assert.Equal(KosimObjekt.Objekttyp.TRANSPORT, KosimSystem.getTyp(ref m, link));
            Assert.Equal(id, Transport.GetIDZiel(ref m, link));
            // Asking the trench for its linked objects yields exactly the connection that points
            // at it.
            Assert.Equal(new[] { link }, Transport.GetLinkedObjects(ref m, id));
        }

        [Fact]
        public void TwoEqualSurfacesOfAnAreaMergedIntoOne()
        {
            InventoryManager m = NewProject();
            // the new area comes with one paved surface; a second one is added
            int gebiet = Gebiet.Create(ref m, DatenKind.Kosimdaten);
            // Gebiet.Create already adds one paved surface, so one more Flaeche.Create gives the
            // two surfaces the next assert expects.
            Flaeche.Create(ref m, DatenKind.Kosimdaten, gebiet);
            List<KosimInventory.FlaecheRow> flaechen = m.dsKosimInventory.Flaeche.Where(f => f.IDGebiet == gebiet).ToList();
            Assert.Equal(2, flaechen.Count);
            foreach (KosimInventory.FlaecheRow f in flaechen)
                f.Flaeche = 1.5;

            Gebiet.MergeFlaechen(m, gebiet);

            // Deleted rows stay in the table with RowState Deleted, so they are filtered out here.
            // Only one surface of the area may be left after the merge.
            KosimInventory.FlaecheRow bleibt = Assert.Single(m.dsKosimInventory.Flaeche.Where(f => f.RowState != DataRowState.Deleted && f.IDGebiet == gebiet));
            // The two areas of 1.5 each add up to 3.0 on the surface that remains.
            Assert.Equal(3.0, bleibt.Flaeche);
        }

        [Theory]
        [InlineData(Formattyp.BIN, "kdtb")]
        [InlineData(Formattyp.XML, "kdtx")]
        [InlineData(Formattyp.CSV, "kdtc")]
        public void ProjectWrittenAndReadBack(Formattyp format, string extension)
        {
            using (var folder = new TestFolder())
            {
                InventoryManager m = SmallNetwork();
                m.Format = format;
                // The name always ends in .kdtb, yet the file written carries the format's own
                // extension: kdtb, kdtx or kdtc.
                m.Filename = folder.File("projekt.kdtb");
                m.Write();
                Assert.True(File.Exists(folder.File("projekt." + extension)));

                // The read is given the same .kdtb name and still succeeds in a folder that holds
                // only the written file. The format therefore also picks the extension when
                // reading.
                InventoryManager gelesen = ReadProject(format, folder.File("projekt.kdtb"));
                Assert.Equal(Rows(m.dsKosimInventory), Rows(gelesen.dsKosimInventory));
            }
        }

        [Fact]
        public void PlantMaximumInflowKeptInXmlFile()
        {
            using (var folder = new TestFolder())
            {
                InventoryManager m = SmallNetwork();
                KosimInventory.KlaeranlageRow ka = m.dsKosimInventory.Klaeranlage[0];
                // Both fields are set away from their defaults, so a value lost in the XML round
                // trip would show up as a mismatch.
                ka.Qmax = 250.5;
                ka.Hilf2 = 1.25;
                m.Format = Formattyp.XML;
                m.Filename = folder.File("projekt.kdtb");
                m.Write();

                InventoryManager gelesen = ReadProject(Formattyp.XML, folder.File("projekt.kdtb"));
                KosimInventory.KlaeranlageRow kaGelesen = gelesen.dsKosimInventory.Klaeranlage.Single(r => r.id == ka.id);
                Assert.Equal(250.5, kaGelesen.Qmax);
                Assert.Equal(1.25, kaGelesen.Hilf2);
            }
        }

        [Fact]
        public void BinaryHeaderCarriesFileTypeAndVersion()
        {
            using (var folder = new TestFolder())
            {
                InventoryManager m = SmallNetwork();
                m.Format = Formattyp.BIN;
                m.Filename = folder.File("projekt.kdtb");
                // KfWert is static, so it is saved here and restored in the finally block. Other
                // tests then see it unchanged.
                bool kfWert = InventoryManager.KfWert;
                try
                {
                    foreach (bool demo in new[] { false, true })
                    {
                        InventoryManager.KfWert = demo;
                        m.Write();
                        using (var bin = new BinaryReader(new MemoryStream(File.ReadAllBytes(folder.File("projekt.kdtb")))))
                        {
                            // The first integer of the file is 901 when KfWert is set and 101 when
                            // it is not. The four integers after it are fixed.
                            Assert.Equal(demo ? 901 : 101, bin.ReadInt32());
                            Assert.Equal(new[] { 7, 8, 1, 3 }, new[] { bin.ReadInt32(), bin.ReadInt32(), bin.ReadInt32(), bin.ReadInt32() });
                            int systemEnde = bin.ReadInt32();
                            int screenEnde = bin.ReadInt32();
                            // Seven Int32 values make a 28-byte header, so the first section must
                            // end beyond byte 28. The second section must end after the first and
                            // before the end of the file.
                            Assert.True(28 < systemEnde && systemEnde < screenEnde && screenEnde < bin.BaseStream.Length);
                        }
                    }
                }
                finally
                {
                    InventoryManager.KfWert = kfWert;
                }
            }
        }

        [Fact]
        public void JunctionBelowJunctionWithoutInflowDoesNotStopTheUpdate()
        {
            InventoryManager m = NewProject();
            int oben = Knoten.Create(ref m, DatenKind.Kosimdaten);
            int unten = Knoten.Create(ref m, DatenKind.Kosimdaten);
            Knoten.Get(ref m, oben).IDZiel = Transport.CreateConnection(ref m, unten);

            // the junctions have no screen position yet, so the update places them
            var update = System.Threading.Tasks.Task.Run(() => m.TryUpdate());
            Assert.True(update.Wait(TimeSpan.FromSeconds(60)));
        }

        [Fact]
        public void SecondProjectMergedIn()
        {
            using (var folder = new TestFolder())
            {
                // The project merged in is the same small network written as XML, so every object
                // and name in it clashes with the open project.
                InventoryManager zweites = SmallNetwork();
                zweites.Format = Formattyp.XML;
                zweites.Filename = folder.File("zweites.kdtx");
                zweites.Write();

                InventoryManager m = SmallNetwork();
                int schaechte = m.dsKosimInventory.Schacht.Count;
                m.Format = Formattyp.XML;
                m.Filename = folder.File("zweites.kdtx");
                // Merge is switched on only for this Read and reset right after it, so later reads
                // replace the project instead of adding to it.
                m.Merge = true;
                m.Read();
                m.Merge = false;

                KosimInventory ds = m.dsKosimInventory;
                Assert.Equal(2 * schaechte, ds.Schacht.Count);
                Assert.Equal(2, ds.Mulde.Count);
                Assert.Equal(2, ds.Rigole.Count);
                Assert.Equal(2, ds.Mischwasserbauwerk.Count);
                // The substances stay at five, so the merged defaults are not added a second time,
                // unlike the manholes, swales, trenches and tanks.
                Assert.Equal(5, ds.Stoffgroessen.Count);
                // the merged manhole drains through its own link into its own structure
                foreach (KosimInventory.SchachtRow schacht in ds.Schacht)
                {
                    KosimInventory.TransportRow link = Transport.Get(ref m, schacht.IDZiel);
                    Assert.NotNull(link);
                    Assert.NotNull(Mischwasserbauwerk.Get(ref m, link.IDZiel));
                }
                // The sewers lead to two distinct targets, so each project's sewer still reaches
                // its own plant after renumbering.
                Assert.Equal(2, ds.Transport.Where(t => t.transporttyp == (int)TransporttypKind.Haltung).Select(t => t.IDZiel).Distinct().Count());
            }
        }

        [Fact]
        public void MergedObjectsWithTakenIdsAreRenumberedWithTheirReferences()
        {
            using (var folder = new TestFolder())
            {
                InventoryManager zweites = SmallNetwork();
                zweites.Format = Formattyp.BIN;
                zweites.Filename = folder.File("zweites.kdtb");
                zweites.Write();

                InventoryManager m = SmallNetwork();
                // The highest id before the merge is the limit that every renumbered object must
                // exceed.
                int maxId = m.dsKosimInventory.KosimSystem.Max(r => r.id);
                KosimInventory.MischwasserbauwerkRow vorhanden = m.dsKosimInventory.Mischwasserbauwerk[0];
                m.Format = Formattyp.BIN;
                m.Filename = folder.File("zweites.kdtb");
                m.Merge = true;
                m.Read();
                m.Merge = false;

                KosimInventory ds = m.dsKosimInventory;
                KosimInventory.MischwasserbauwerkRow neu = ds.Mischwasserbauwerk.Single(r => r.id != vorhanden.id);
                Assert.True(neu.id > maxId);
                // The number of distinct ids equals the row count, so no id appears twice in
                // KosimSystem after renumbering.
                Assert.Equal(ds.KosimSystem.Count, ds.KosimSystem.Select(r => r.id).Distinct().Count());
                Assert.Equal(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, KosimSystem.getTyp(ref m, neu.id));
                // same name in both projects: the merged one gets a new one
                Assert.NotEqual(vorhanden.Bezeichnung, neu.Bezeichnung);
                // The merged tank's new name keeps the old name as its prefix.
                Assert.StartsWith(vorhanden.Bezeichnung, neu.Bezeichnung);
                // its curve and its dimensioning data follow the new id
                Assert.NotEqual(0, Kennlinie.GetID(ref m, neu.id, KennlinienartKind.Volumen));
                Assert.NotNull(A128.Get(ref m, neu.id, TypA128Kind.Bemessung));
                // Two curves in total means the merged tank brought its own curve, now keyed by
                // its new id.
                Assert.Equal(2, ds.Kennlinie.Count);
            }
        }

        /// <summary>
        /// A project whose elements lie right of the open one's is merged in where it is: its comment stays
        /// beside its manhole.
        /// </summary>
        [Fact]
        public void MergedCommentStaysBesideItsElements()
        {
            using (var folder = new TestFolder())
            {
                InventoryManager zweites = NewProject();
                // In the second project the manhole and the comment both lie at x = 1000, to the
                // right of the open project's manhole at x = 100.
                KosimSystemScreen.Get(ref zweites, Schacht.Create(ref zweites, DatenKind.Kosimdaten)).NodeX = 1000;
                Comment.Create(ref zweites);
                zweites.dsKosimInventory.Comment[0].LocX = 1000;
                zweites.Format = Formattyp.XML;
                zweites.Filename = folder.File("zweites.kdtx");
                zweites.Write();

                InventoryManager m = NewProject();
                KosimSystemScreen.Get(ref m, Schacht.Create(ref m, DatenKind.Kosimdaten)).NodeX = 100;
                m.Format = Formattyp.XML;
                m.Filename = folder.File("zweites.kdtx");
                m.Merge = true;
                m.Read();
                m.Merge = false;

                // The merged manhole keeps x = 1000 and the open one keeps x = 100, so the merge
                // places the second project's elements without shifting them.
                Assert.Equal(new[] { 100.0, 1000.0 }, m.dsKosimInventory.KosimSystemScreen.Select(r => r.NodeX).OrderBy(x => x));
                // The open project has no comment, so the single comment is the merged one, still
                // at x = 1000 beside its manhole.
                Assert.Equal(1000.0, m.dsKosimInventory.Comment.Single().LocX);
            }
        }

        [Fact]
        public void GlobalCheckReportsWrongAndMissingValues()
        {
            InventoryManager m = SmallNetwork();
            KosimInventory.MuldeRow mulde = m.dsKosimInventory.Mulde[0];
            // Two faults are planted: a negative swale length of -5 and an area with parameter set
            // id 0.
            mulde.Laenge = -5.0;
            KosimInventory.FlaecheRow flaeche = m.dsKosimInventory.Flaeche[0];
            flaeche.IDParametersatzAbfluss = 0;

            m.CheckGlobal(ref m, CheckKind.Nachweis, false, TypAusgabeProcessKind.keine);

            // The messages are read from the static protocol that CheckGlobal filled.
            var meldungen = Protokoll.dsProtokoll.Protokoll.ToList();
            Assert.Contains(meldungen, r => r.Objektname == mulde.Bezeichnung && r.Feldname == "Länge"
                && r.Meldungstyp == (int)Meldungstyp.Fehler && r.Meldung.Contains("-5"));
            Assert.Contains(meldungen, r => r.Objektname == flaeche.Bezeichnung && r.Feldname == "Abflussparametersatz"
                && r.Meldungstyp == (int)Meldungstyp.Fehler);
            // The trench was not changed, so no message names it. This shows the check reports
            // only the planted faults.
            Assert.DoesNotContain(meldungen, r => r.Objektname == m.dsKosimInventory.Rigole[0].Bezeichnung);
        }

        [Fact]
        public void UserDefinedCurveNeedsTwoPoints()
        {
            InventoryManager m = SmallNetwork();
            KosimInventory.RigoleRow rigole = m.dsKosimInventory.Rigole[0];
            int kennlinie = Kennlinie.Create(ref m, rigole.id, KennlinienartKind.Versickerung);
            // The infiltration curve gets only one point.
            KennlinieElement.Create(ref m, kennlinie, 0.0, 0.0);

            m.CheckGlobal(ref m, CheckKind.Nachweis, false, TypAusgabeProcessKind.keine);
            // While the curve is not marked as user-defined, the single point raises no message
            // for the trench.
            Assert.DoesNotContain(Protokoll.dsProtokoll.Protokoll, r => r.Objektname == rigole.Bezeichnung);

            rigole.VersickerungskennlinieBenDef = true;
            m.CheckGlobal(ref m, CheckKind.Nachweis, false, TypAusgabeProcessKind.keine);
            // Once the flag is set, the same one-point curve is reported, and the message gives
            // the count of 1.
            Assert.Contains(Protokoll.dsProtokoll.Protokoll, r => r.Objektname == rigole.Bezeichnung && r.Meldung.Contains("1 Stützstellen"));
        }

        /// <summary>
        /// An area without surfaces whose dry-weather parameter set is given has sewage only.
        /// </summary>
        [Fact]
        public void AreaWithDryWeatherSetOnlyIsSewageArea()
        {
            InventoryManager m = NewProject();
            // The area comes from CreateOverImport and gets a dry-weather parameter set but no
            // surfaces. Gebiet.Art then sets its type through the ref row.
            KosimInventory.GebietRow gebiet = Gebiet.Get(ref m, Gebiet.CreateOverImport(ref m, DatenKind.Kosimdaten));
            gebiet.IDParametersatzTWAbflussspende = ParametersatzTWAbflussspende.Create(ref m, DatenKind.Kosimdaten);
            Gebiet.Art(ref m, ref gebiet);
            Assert.Equal((int)GebietKind.SW, gebiet.gebietstyp);
        }
    }
}

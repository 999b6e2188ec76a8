using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Evdania.Kosim.Data.Import;
using Evdania.Kosim.Data.Inventory;
using Xunit;

namespace Evdania.Tests.Import
{
    /// <summary>
    /// The Moment 8 import past the Access connection: its steps in Import()'s order on a Moment80DataSet
    /// filled here instead of from Access, into a project made as KosimProject.Open makes it.
    /// </summary>
    [Collection("Inventory")]
    public class Moment8ConversionTests
    {
        private static object Step(Type type, object target, string name, params object[] args)
        {
            try
            {
                return type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static object Field(ImportMoment8Manager import, string name)
        {
            return typeof(ImportMoment8Manager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(import);
        }

        /// <summary>
        /// "$"-separated curve of a structure: nine fields per point (h, Qd, Qku, Qbu, Vbek, -, VKan, h_oben, -).
        /// </summary>
        private static string Curve(params double[][] points)
        {
            return string.Concat(points.Select(p => string.Format(System.Globalization.CultureInfo.InvariantCulture, "${0}${1}$0${2}${3}$$0$0$", p[0], p[1], p[2], p[3])));
        }

        /// <summary>
        /// A second Moment 8 import in the same session works on the same inventory manager, emptied by New as
        /// KosimProject.Open does; its runoff parameter sets must be made again.
        /// </summary>
        [Fact]
        public void SecondImportMakesItsRunoffParameterSets()
        {
            using (var folder = new TestFolder())
            {
                var m = new InventoryManager("kosim.default");
                m.Clear();
                Type fka = typeof(ImportMoment8Manager).Assembly.GetType("Evdania.Kosim.Data.Import.MomentFKA");
                for (int run = 0; run < 2; run++)
                {
                    var import = new ImportMoment8Manager(folder.File("netz" + run + ".mdb"));
                    m.New();
                    Assert.True(m.ReadVorbelegung());
                    m.Complete();
                    var db = new Moment80DataSet();
                    db.tbl_all_stoff.Addtbl_all_stoffRow(1, "AFS", "1", 100, 150, 10, 20, 30, 40);
                    typeof(ImportMoment8Manager).GetField("dsMoment8", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, db);
                    Step(typeof(ImportMoment8Manager), import, "Stoff", m);
                    Step(fka, null, "PAB", import, m);
                    ((System.IO.StreamWriter)Field(import, "stream")).Close();
                    Assert.Contains(m.dsKosimInventory.ParametersatzAbflussBefestigt, r => r.Bezeichnung == "PAB NG 1");
                }
            }
        }

        /// <summary>
        /// The separating structure V1 with the side tank B1 behind it becomes a fictitious tank: its
        /// multi-point curve gives it a throttle and a basin overflow curve; it keeps its fixed box volume.
        /// </summary>
        [Fact]
        public void FictitiousTankGetsItsOverflowCurve()
        {
            using (var folder = new TestFolder())
            {
                var import = new ImportMoment8Manager(folder.File("netz.mdb"));
                var m = new InventoryManager("kosim.default");
                m.Clear();
                m.New();
                Assert.True(m.ReadVorbelegung());
                m.Complete();
                var db = new Moment80DataSet();
                var v1 = db.tbl_bwk.Newtbl_bwkRow();
                v1.bez = "V1";
                v1.kl_kennl = Curve(new double[] { 0, 10, 0, 0 }, new double[] { 1, 20, 5, 0 }, new double[] { 2, 20, 30, 0 });
                db.tbl_bwk.Addtbl_bwkRow(v1);
                var b1 = db.tbl_bwk.Newtbl_bwkRow();
                b1.bez = "B1"; b1.typbek = "FGB"; b1.anord = "N";
                b1.kl_kennl = Curve(new double[] { 0, 0, 0, 0 }, new double[] { 1, 25, 0, 150 });
                db.tbl_bwk.Addtbl_bwkRow(b1);
                typeof(ImportMoment8Manager).GetField("dsMoment8", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, db);
                Step(typeof(ImportMoment8Manager).Assembly.GetType("Evdania.Kosim.Data.Import.MomentBWK"), null, "BWK", import, m);
                ((System.IO.StreamWriter)Field(import, "stream")).Close();

                KosimInventory ds = m.dsKosimInventory;
                var v = ds.Mischwasserbauwerk.Single(r => r.Bezeichnung == "V1");
                Assert.True(v.BeckenueberlaufkennlinieBenDef);
                Assert.Equal(1.0, v.Volumen, 3);
                int bue = Kennlinie.GetID(ref m, v.id, KennlinienartKind.Beckenueberlauf);
                Assert.Equal(new double[] { 0, 5, 30 }, ds.KennlinieElement.Where(e => e.IDKennlinie == bue && bue > 0).Select(e => e.Y));
            }
        }

        /// <summary>
        /// Runs the structure import on rows given as (name, type code, arrangement, curve) and returns the project
        /// and the import's log.
        /// </summary>
        private static KosimInventory ImportBWK(out string log, params string[][] rows)
        {
            using (var folder = new TestFolder())
            {
                var import = new ImportMoment8Manager(folder.File("netz.mdb"));
                var m = new InventoryManager("kosim.default");
                m.Clear();
                m.New();
                Assert.True(m.ReadVorbelegung());
                m.Complete();
                var db = new Moment80DataSet();
                foreach (string[] r in rows)
                {
                    var row = db.tbl_bwk.Newtbl_bwkRow();
                    if (r[0] != null) row.bez = r[0];
                    if (r[1] != null) row.typbek = r[1];
                    if (r[2] != null) row.anord = r[2];
                    if (r[3] != null) row.kl_kennl = r[3];
                    db.tbl_bwk.Addtbl_bwkRow(row);
                }
                typeof(ImportMoment8Manager).GetField("dsMoment8", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, db);
                Step(typeof(ImportMoment8Manager).Assembly.GetType("Evdania.Kosim.Data.Import.MomentBWK"), null, "BWK", import, m);
                ((System.IO.StreamWriter)Field(import, "stream")).Close();
                log = System.IO.File.ReadAllText(folder.File("netz-import-protokoll.txt"));
                return m.dsKosimInventory;
            }
        }

        /// <summary>
        /// A branch whose curve text holds no whole point is created without a curve.
        /// </summary>
        [Fact]
        public void BranchWithoutCurvePointsIsCreated()
        {
            string log;
            KosimInventory ds = ImportBWK(out log, new[] { "V1", null, null, "$1$2" });
            Assert.False(ds.Verzweigung.Single(r => r.Bezeichnung == "V1").AblaufkennlinieBenDef);
        }

        /// <summary>
        /// A separating structure whose curve text holds no whole point still becomes the fictitious tank that
        /// controls the side tank behind it.
        /// </summary>
        [Fact]
        public void FictitiousTankWithoutCurvePointsIsCreated()
        {
            string log;
            KosimInventory ds = ImportBWK(out log, new[] { "V1", null, null, "$1$2" }, new[] { "B1", "FGB", "N", Curve(new double[] { 0, 0, 0, 0 }, new double[] { 1, 25, 0, 150 }) });
            Assert.Equal(1.0, ds.Mischwasserbauwerk.Single(r => r.Bezeichnung == "V1").Volumen, 3);
            Assert.True(ds.Mischwasserbauwerk.Single(r => r.Bezeichnung == "B1").IDBauwerkSteuerung > 0);
        }

        /// <summary>
        /// Rows with an empty and without a name beside a separating structure and its side tank.
        /// </summary>
        [Fact]
        public void UnnamedRowsBesideSeparatingStructure()
        {
            string log;
            string curve = Curve(new double[] { 0, 10, 0, 0 }, new double[] { 1, 20, 5, 0 });
            KosimInventory ds = ImportBWK(out log, new[] { "", null, null, curve }, new[] { null, null, null, curve }, new[] { "V1", null, null, curve }, new[] { "B1", "FGB", "N", curve });
            Assert.True(ds.Mischwasserbauwerk.Single(r => r.Bezeichnung == "B1").IDBauwerkSteuerung > 0);
        }

        /// <summary>
        /// The basin overflow curve of a storage channel with top overflow (one point or several) ends at the
        /// overflow Moment reports, in Qbu or, when Qbu is 0, in Qku.
        /// </summary>
        [Theory]
        [InlineData("$0$10$0$3$7$$0$0$", 3)]
        [InlineData("$0$10$5$0$7$$0$0$", 5)]
        [InlineData("$0$10$0$0$0$$0$0$$1$20$5$0$8$$0$0$$2$20$30$0$40$$0$0$", 30)]
        public void TopOverflowStorageChannelTakesItsOverflow(string curve, double overflow)
        {
            string log;
            KosimInventory ds = ImportBWK(out log, new[] { "B1", "SKO", null, curve });
            int bue = ds.Kennlinie.Single(k => k.kennlinientyp == (int)KennlinienartKind.Beckenueberlauf).id;
            Assert.Equal(overflow, ds.KennlinieElement.Where(e => e.IDKennlinie == bue).Max(e => e.Y));
        }

        /// <summary>
        /// Tanks, a storage channel and an overflow whose curve text holds no whole point get their default
        /// dimensions, and nothing is reported as failed.
        /// </summary>
        [Fact]
        public void StructuresWithoutCurvePointsGetTheirDefaults()
        {
            string log;
            KosimInventory ds = ImportBWK(out log, new[] { "B1", "FGB", null, "$1$2" }, new[] { "B2", "DBH", null, "$1$2" }, new[] { "B3", "SKU", null, "$1$2" }, new[] { "R1", null, null, "$1$2" });
            Assert.Equal(2.0, ds.Mischwasserbauwerk.Single(r => r.Bezeichnung == "B1").Tiefe);
            Assert.Equal(2.0, ds.Mischwasserbauwerk.Single(r => r.Bezeichnung == "B2").Tiefe);
            Assert.Equal(100, ds.Mischwasserbauwerk.Single(r => r.Bezeichnung == "B3").Stauraumlaenge);
            Assert.DoesNotContain(" ** Bauwerk", log);
        }

        /// <summary>
        /// A structure whose setup fails (here: no curve text at all) is named in the import log.
        /// </summary>
        [Theory]
        [InlineData("B1", "FGB")]
        [InlineData("B1", "DBH")]
        [InlineData("B1", "SKU")]
        [InlineData("R1", null)]
        public void FailedStructureSetupIsLogged(string name, string typ)
        {
            string log;
            ImportBWK(out log, new[] { name, typ, null, null });
            Assert.Contains(" ** Bauwerk " + name + " -> ", log);
        }

        /// <summary>
        /// AFS and CSB, a yearly and a daily curve (key 1), the catchment G1 and the discharger E1 drain into
        /// the sewer T1, which leads to the Fangbecken B1 (curve up to 300 m³ and throttle 25), then the sewer
        /// T2, the overflow R1 (Moment type RUE) and the treatment plant.
        /// </summary>
        [Fact]
        public void Moment8DatabaseIsConvertedWithItsValues()
        {
            using (var folder = new TestFolder())
            {
                var import = new ImportMoment8Manager(folder.File("netz.mdb"));
                var m = new InventoryManager("kosim.default");
                m.Clear();
                m.New();
                Assert.True(m.ReadVorbelegung());
                m.Complete();

                var db = new Moment80DataSet();
                db.tbl_all_allg.Addtbl_all_allgRow("Netz", "", "", "2000-01-01", "2000-12-31", 600, 0, 0, 0);
                db.tbl_all_stoff.Addtbl_all_stoffRow(1, "AFS", "1", 100, 150, 10, 20, 30, 40);
                db.tbl_all_stoff.Addtbl_all_stoffRow(2, "CSB", "1", 600, 80, 5, 10, 15, 20);
                db.tbl_jgg.Addtbl_jggRow(1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1);
                db.tbl_tgg.Addtbl_tggRow(1, "00:00", 0.5);
                db.tbl_tgg.Addtbl_tggRow(1, "06:00", 1.5);
                db.tbl_tgg.Addtbl_tggRow(1, "22:00", 0.5);
                foreach (string t in new[] { "T1", "T2" })
                    db.tbl_sam.Addtbl_samRow(t, "K", 0, 0.5, 1.5, 100, 0.3, 100.5, 100, 0);
                var b1 = db.tbl_bwk.Newtbl_bwkRow();
                b1.bez = "B1"; b1.typbek = "FGB"; b1.askl = "m";
                b1.kl_kennl = Curve(new double[] { 0, 0, 0, 0 }, new double[] { 1, 25, 0, 150 }, new double[] { 2, 25, 0, 300 });
                db.tbl_bwk.Addtbl_bwkRow(b1);
                var r1 = db.tbl_bwk.Newtbl_bwkRow();
                r1.bez = "R1"; r1.typbek = "RUE";
                r1.kl_kennl = Curve(new double[] { 0, 0, 0, 0 }, new double[] { 1, 40, 0, 0 });
                db.tbl_bwk.Addtbl_bwkRow(r1);
                var g1 = db.tbl_fka.Newtbl_fkaRow();
                g1.bez = "G1"; g1.aek_fka = 4; g1.vg_fka = 0.5; g1.ng = 2; g1.ed_abs = 100; g1.qh_abs = 0.5; g1.qf_abs = 0.1; g1.kt_qh = 1; g1.kj_qf_fka = 1;
                db.tbl_fka.Addtbl_fkaRow(g1);
                db.tbl_ein.Addtbl_einRow("E1", 0.2, 0.05, 1, 1);
                string[][] logik = { new[] { "G1", "T1" }, new[] { "E1", "T1" }, new[] { "T1", "B1" }, new[] { "B1", "T2" },
                                     new[] { "T2", "R1" }, new[] { "R1", "KLA" }, new[] { "KLA", "" } };

                // what ImportMDB does after filling the null system's pollutants and flow logic
                typeof(ImportMoment8Manager).GetField("dsMoment8", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, db);
                Type reihenfolge = typeof(ImportMoment8Manager).Assembly.GetType("Evdania.Kosim.Data.Import.ReihenfolgeSG");
                object rs = Activator.CreateInstance(reihenfolge, true);
                reihenfolge.GetField("name").SetValue(rs, new[] { "AFS", "CSB", null, null, null, null, null });
                reihenfolge.GetField("index").SetValue(rs, new[] { 1, 2, 0, 0, 0, 0, 0 });
                ((IDictionary)Field(import, "reihenfolgeSG"))["0-System"] = rs;
                for (int i = 0; i < logik.Length; i++)
                {
                    db.haltungslogik.AddhaltungslogikRow(logik[i][0], logik[i][1], "", (i + 1) * 100000);
                    ((Dictionary<string, string>)Field(import, "NameTeilsystemHaltungslogik"))[logik[i][0]] = "0-System";
                    ((Moment80Logik)Field(import, "Moment8Logik")).Add(logik[i][0], logik[i][1], "", "0-System", (i + 1) * 100000);
                }

                // Import()'s steps after ImportMDB
                typeof(ImportMoment8Manager).GetField("bNurErzeugenWennInHaltungslogik", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, true);
                Type manager = typeof(ImportMoment8Manager);
                foreach (string step in new[] { "Allgemein", "Stoff", "Jahresgang", "Tagesgang", "SAM" })
                    Step(manager, import, step, m);
                Step(manager.Assembly.GetType("Evdania.Kosim.Data.Import.MomentBWK"), null, "BWK", import, m);
                Step(manager.Assembly.GetType("Evdania.Kosim.Data.Import.MomentFKA"), null, "FKA", import, m);
                Step(manager, import, "AUS", m);
                Step(manager, import, "EIN", import, m);
                Step(manager, import, "HaltungslogikErgaenzung", m);
                Step(manager, import, "Connect", m);
                ((System.IO.StreamWriter)Field(import, "stream")).Close();

                KosimInventory ds = m.dsKosimInventory;
                var b = ds.Mischwasserbauwerk.Single(r => r.Bezeichnung == "B1");
                Assert.Equal(300, b.Volumen, 3);
                Assert.Equal(25, b.DrosselleistungKonstant, 3);
                Assert.Equal((int)MischwasserbauwerktypKind.RUE, ds.Mischwasserbauwerk.Single(r => r.Bezeichnung == "R1").mischwasserbauwerktyp);
                Assert.Equal(new[] { "AFS", "CSB" }, ds.Stoffgroessen.Select(r => r.Bezeichnung));
                Assert.Equal(12, ds.PGanglinieElement.Count(e => e.IDPGanglinie == PGanglinie.GetID(m, "1", PGanglinieTypKind.Jahresgang)));
                Assert.Equal(24, ds.PGanglinieElement.Count(e => e.IDPGanglinie == PGanglinie.GetID(m, "1", PGanglinieTypKind.Tagesgang)));
            }
        }

        /// <summary>
        /// An outside area without a name is only logged; the import goes on.
        /// </summary>
        [Fact]
        public void OutsideAreaWithoutNameIsLogged()
        {
            using (var folder = new TestFolder())
            {
                var import = new ImportMoment8Manager(folder.File("netz.mdb"));
                var m = new InventoryManager("kosim.default");
                var db = new Moment80DataSet();
                db.tbl_aus.Addtbl_ausRow(db.tbl_aus.Newtbl_ausRow());
                typeof(ImportMoment8Manager).GetField("dsMoment8", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, db);
                typeof(ImportMoment8Manager).GetField("bNurErzeugenWennInHaltungslogik", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, true);
                Step(typeof(ImportMoment8Manager), import, "AUS", m);
                ((System.IO.StreamWriter)Field(import, "stream")).Close();
            }
        }

        /// <summary>
        /// The discharger E1 drains into the sewer C1, which leads to the treatment plant: a name beginning
        /// with C is an ordinary element, not a "C_" subsystem entry, and is connected.
        /// </summary>
        [Fact]
        public void ElementNamedWithCIsConnected()
        {
            using (var folder = new TestFolder())
            {
                var import = new ImportMoment8Manager(folder.File("netz.mdb"));
                var m = new InventoryManager("kosim.default");
                m.Clear();
                m.New();
                Assert.True(m.ReadVorbelegung());
                m.Complete();
                var db = new Moment80DataSet();
                db.tbl_all_stoff.Addtbl_all_stoffRow(1, "AFS", "1", 100, 150, 10, 20, 30, 40);
                db.tbl_sam.Addtbl_samRow("C1", "K", 0, 0.5, 1.5, 100, 0.3, 100.5, 100, 0);
                db.tbl_ein.Addtbl_einRow("E1", 0.2, 0.05, 1, 1);
                typeof(ImportMoment8Manager).GetField("dsMoment8", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, db);
                string[][] logik = { new[] { "E1", "C1" }, new[] { "C1", "KLA" }, new[] { "KLA", "" } };
                for (int i = 0; i < logik.Length; i++)
                {
                    db.haltungslogik.AddhaltungslogikRow(logik[i][0], logik[i][1], "", (i + 1) * 100000);
                    ((Dictionary<string, string>)Field(import, "NameTeilsystemHaltungslogik"))[logik[i][0]] = "0-System";
                    ((Moment80Logik)Field(import, "Moment8Logik")).Add(logik[i][0], logik[i][1], "", "0-System", (i + 1) * 100000);
                }
                typeof(ImportMoment8Manager).GetField("bNurErzeugenWennInHaltungslogik", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, true);
                Type manager = typeof(ImportMoment8Manager);
                Step(manager, import, "Stoff", m);
                Step(manager, import, "SAM", m);
                Step(manager, import, "EIN", import, m);
                Step(manager, import, "HaltungslogikErgaenzung", m);
                Step(manager, import, "Connect", m);
                ((System.IO.StreamWriter)Field(import, "stream")).Close();

                KosimInventory ds = m.dsKosimInventory;
                Assert.Equal(ds.Transport.Single(r => r.Bezeichnung == "C1").id, ds.Einzeleinleiter.Single(r => r.Bezeichnung == "E1").IDZiel);
            }
        }
    }
}

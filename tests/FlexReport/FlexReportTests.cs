using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.FlexReport;
using Xunit;

namespace Evdania.Tests.FlexReport
{
    /// <summary>
    /// The report dialog's jobs that run without the report engine: the XML template data (ExportXml) from a proof
    /// result (tests/data/flexreport/ergebnis.ktsc: a swale described "RM 1" with three overflow events, two areas) with
    /// the catalogue katalog.xml and the Firebird result database, and the KOSTRA design-rain files (ExportRegen) from
    /// kostra.xml (return period 5 years: 15 min 12 mm … 3 days 86.4 mm).
    /// </summary>
    [Collection("Inventory")]
    public class FlexReportTests
    {
        private static InventoryManager NewProject()
        {
            var m = new InventoryManager("kosim.default");
            m.Clear();
            m.New();
            Assert.True(m.ReadVorbelegung());
            m.Complete();
            InventoryManager.Manager = m;
            return m;
        }

        /// <summary>
        /// Runs an action that may show message boxes and answers each with its default button; returns their captions.
        /// </summary>
        private static List<string> AnsweringMessageBoxes(Action action)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        texts.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        [Fact]
        public void ExportXmlWritesTemplateData()
        {
            using (var folder = new TestFolder("flexreport"))
            {
                // the proof run's results as the simulation leaves them: final binary and Firebird result database
                InventoryManager inventory = NewProject();
                var result = new ProcessManager(ref inventory, Simulationstyp.KOSIM_NACHWEIS);
                result.Format = ProcessManager.Formattyp.CSV;
                result.Filename = folder.File("ergebnis.ktsc");
                result.Read();
                result.Format = ProcessManager.Formattyp.BINfinal;
                result.Filename = folder.File("ergebnis.klsb");
                result.Write();
                AnsweringMessageBoxes(() => result.WriteFirebirdDB());
                inventory.Filename = folder.File("ergebnis.kdtb");

                bool ok = false;
                List<string> messages = AnsweringMessageBoxes(() => ok = new ExportXml().Export(inventory, inventory.Filename, folder.File("katalog.xml"),
                    folder.File("ergebnis.kdbf"), "KOSTRA-DWD-2020", "4.2.2", "123", "45", "Musterstadt", "1", "5", true));
                Assert.True(ok);
                Assert.Single(messages); // "XML-Vorlagendatei erfolgreich geschrieben", no field failed

                XNamespace ns = "http://www.hydro-software.example";
                XElement root = XDocument.Load(folder.File("ergebnis.xml")).Root;
                XElement mulde = root.Elements(ns + "MuldeBestand").Single();
                Assert.Equal("rm 1", (string)mulde.Element(ns + "TypDorrinex"));
                Assert.Equal("Rasenmulde", (string)mulde.Element(ns + "Name"));
                Assert.Equal("Oberboden", (string)mulde.Element(ns + "SubstratTyp"));
                Assert.Equal("mulde.jpg", (string)mulde.Element(ns + "Bild"));
                Assert.Equal(300.0, (double)mulde.Element(ns + "EinstauMax"));   // largest overflow volume 30 × 10
                Assert.Equal(10.0, (double)mulde.Element(ns + "Ereignisse"));
                Assert.Equal("RM 1", (string)mulde.Element(ns + "TypBeschreibung"));

                // long-term simulation: the events of a structure ranked by return period, largest first
                var einstau = root.Elements(ns + "Einstau").ToList();
                Assert.Equal(new[] { 30.0, 20.0, 10.0 }, einstau.OrderBy(e => (int)e.Element(ns + "Rang")).Select(e => (double)e.Element(ns + "MaximalesEinstauvolumenUe")));
                XElement regen = root.Elements(ns + "NiederschlagDorrinex").Single();
                Assert.Equal("Musterstadt", (string)regen.Element(ns + "Ort"));
                Assert.Equal("5", (string)regen.Element(ns + "Wiederkehrzeit"));
            }
        }

        [Fact]
        public void KostraDesignRainFilesAreWritten()
        {
            using (var folder = new TestFolder("flexreport"))
            {
                bool ok = false;
                List<string> messages = AnsweringMessageBoxes(() => ok = new ExportRegen(folder.File("kostra.xml"), folder.Path, 5, false).Write());
                Assert.Empty(messages);
                Assert.True(ok);

                // one file a year, one duration a year from 2020 (15 min) to 2033 (3 days), the 5 and 10 minute rains left out
                Assert.Equal(Enumerable.Range(2020, 14).Select(y => "NT005N" + y + ".dat"),
                    Directory.GetFiles(folder.Path, "*.dat").Select(Path.GetFileName).OrderBy(n => n));

                string[] lines = File.ReadAllLines(folder.File("NT005N2020.dat"));
                Assert.StartsWith("T005", lines[0]);
                Assert.Contains("GKK", lines[0]);
                Assert.Equal("01012020000000", lines[1].Substring(30, 14));   // the whole year
                Assert.Equal("31122020235900", lines[1].Substring(44, 14));
                Assert.Equal(3, int.Parse(lines[1].Substring(58, 5)));       // comment lines
                string rain = lines.Single(l => l.Length > 20 && l[19] == ' ' && l[5] != ' ');
                Assert.Equal("T005 01052020000000", rain.Substring(0, 19));
                Assert.Equal(new[] { 4000, 4000, 4000, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, Values(rain)); // 12 mm over 15 min in 1/1000 mm
                Assert.Equal(2 + 3 + 366 * 24 + 1, lines.Length);          // an hour a line, end record
                Assert.Equal("E", lines.Last().Substring(19, 1));

                int sum = File.ReadAllLines(folder.File("NT005N2033.dat")).Where(l => l.Length > 20 && l[19] == ' ' && l[5] != ' ').SelectMany(Values).Sum();
                Assert.Equal(86400, sum);                                    // 86.4 mm over 3 days
            }
        }

        private static IEnumerable<int> Values(string line)
        {
            for (int i = 20; i + 5 <= line.Length; i += 5)
                yield return int.Parse(line.Substring(i, 5));
        }

        [Fact]
        public void DesignRainYearsGiveTheDurationOfEvents()
        {
            // the design rains of ExportRegen (with the 5 and 10 minute rains from 2018) named by ProcesEreignisTable
            var ds = new KosimProcess();
            foreach (int jahr in new[] { 2018, 2020, 2023, 2024, 2031, 2040 })
            {
                KosimProcess.EinstauRow row = ds.Einstau.NewEinstauRow();
                row.ID = jahr;
                row.Simulationstyp = (int)Simulationstyp.KOSIM_NACHWEIS;
                row.Jahr = jahr;
                ds.Einstau.AddEinstauRow(row);
            }
            new ExportXml().ProcesEreignisTable(ds, false);
            Assert.Equal(new object[] { "5 min", "15 min", "90 min", "2 h", "24 h", "" }, ds.Einstau.Select(r => r["Dauerstufe"]));
        }

        [Fact]
        public void Kostra2000IsRefused()
        {
            using (var folder = new TestFolder("flexreport"))
            {
                string file = folder.File("kostra.xml");
                File.WriteAllText(file, File.ReadAllText(file).Replace("1951-2020", "1951-2000"));
                bool ok = true;
                List<string> messages = AnsweringMessageBoxes(() => ok = new ExportRegen(file, folder.Path, 5, false).Write());
                Assert.False(ok);
                Assert.Single(messages); // the reason: this KOSTRA edition can't be read
                Assert.Empty(Directory.GetFiles(folder.Path, "*.dat"));
            }
        }
    }
}

using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Evdania.Kosim.Data.Import;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.View;
using Evdania.Kosim.View.Node;
using Xunit;

namespace Evdania.Tests.View
{
    /// <summary>
    /// Codes that the imports store and the main program's links read under the data model's enum members.
    /// </summary>
    [Collection("Inventory")]
    public class StoredCodesTests
    {
        public static string BackwaterLink(MainForm app, string file)
        {
            PartsJobsTests.ImportKosim6(app, file);
            // the transport element that replaces the structure's static backwater volume
            KosimInventory.TransportRow row = KosimProject.inventoryManager.dsKosimInventory.Transport.Single(r => r.Rueckstaugefaehrdet);
            TransportLink link = KosimProject.KosimDoc.OfType<TransportLink>().Single(l => l.UserFlags == row.id);
            app.GetCurrentNachweisView().Selection.Select(link);
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            string Offered(string property) => string.Join(",", TypeDescriptor.GetProperties(info)[property].Converter.GetStandardValues().Cast<object>());
            return "modus=" + row.transportmodus + " pen=" + link.Pen.DashStyle + "\ntypen=" + Offered("Transporttyp") + "\nmodi=" + Offered("Transportmodus");
        }

        /// <summary>
        /// A version-6 basin with static backwater (DBH, flag 1, backwater length 200 m) becomes a backwater-prone Haltung in
        /// RetentionMitRueckstau (2), as ISYBAU stores it, drawn with the dashed pen; the link's drop-downs offer the first
        /// commit's members only.
        /// </summary>
        [Fact]
        public void BackwaterHaltungOfAVersion6ImportIsStoredAsRetentionMitRueckstauAndDrawnDashed()
        {
            using (var folder = new TestFolder("import"))
            {
                File.WriteAllText(folder.File("netz.rdt"), File.ReadAllText(folder.File("netz.rdt")).Replace("csvMWB,RUE,B1,T1,,0,0,0,0,100,Kreis,0,0,0,0,0,", "csvMWB,DBH,B1,T1,,1,0,0,0,100,Kreis,0,200,0,3,800,"));
                string result = KosimRun.Run(typeof(StoredCodesTests), nameof(BackwaterLink), folder.Path, folder.File("netz.rdt"));
                Assert.Contains("modus=2 pen=Dash\ntypen=Haltung,Transportstrecke,Verknuepfung\nmodi=Translation,Retention,RetentionMitRueckstau\n", result);
            }
        }

        /// <summary>
        /// Moment 8 pipes (tbl_sam) as the import's SAM step makes them: a length and a cross-section give a Haltung, a length
        /// without one a Transportstrecke, neither a Verknuepfung; profile "M" is the mouth profile.
        /// </summary>
        [Fact]
        public void Moment8PipesGetTheLinkTypeOfWhatTheyHaveAndProfileMIsMaul()
        {
            using (var folder = new TestFolder())
            {
                var import = new ImportMoment8Manager(folder.File("netz.mdb"));
                var moment = new Moment80DataSet();
                moment.tbl_sam.Addtbl_samRow("H1", "M", 1.0, 1.2, 1.5, 100, 0.5, 100.5, 100.0, 0);
                moment.tbl_sam.Addtbl_samRow("S1", "K", 0, 0, 1.5, 50, 0.5, 100.5, 100.0, 0);
                moment.tbl_sam.Addtbl_samRow("V1", "K", 0, 0, 1.5, 0, 0.5, 100.0, 100.0, 0);
                foreach (var r in moment.tbl_sam) r.Settf_samNull();
                typeof(ImportMoment8Manager).GetField("dsMoment8", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(import, moment);
                var m = new InventoryManager("kosim.default");
                m.Clear();
                m.New();
                typeof(ImportMoment8Manager).GetMethod("SAM", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(import, new object[] { m });

                KosimInventory.TransportRow Pipe(string name) => m.dsKosimInventory.Transport.Single(t => t.Bezeichnung == name);
                Assert.Equal((int)TransporttypKind.Haltung, Pipe("H1").transporttyp);
                Assert.Equal((int)ProfiltypKind.Maul, Pipe("H1").Profiltyp);
                Assert.Equal((int)TransporttypKind.Transportstrecke, Pipe("S1").transporttyp);
                Assert.Equal((int)TransporttypKind.Verknuepfung, Pipe("V1").transporttyp);
            }
        }
        /// <summary>
        /// The PDF list of rainwater treatments names the soil filter of each: overflow type Becken (0) the one with basin
        /// overflow only (FFB), Klaer (1) the one with clarifier overflow (DFB).
        /// </summary>
        [Fact]
        public void SoilFilterListNamesTheFilterOfEachOverflowType()
        {
            using (var folder = new TestFolder())
            {
                var inventory = new InventoryManager("kosim.default");
                var manager = new ProcessManager(ref inventory, Simulationstyp.KOSIM_NACHWEIS);
                KosimProcess ds = manager.dsKosimProcess;
                foreach (int typ in new[] { 0, 1 })
                {
                    KosimProcess.RegenwasserbehandlungBestandRow row = ds.RegenwasserbehandlungBestand.NewRegenwasserbehandlungBestandRow();
                    foreach (System.Data.DataColumn c in ds.RegenwasserbehandlungBestand.Columns)
                        row[c] = c.DataType == typeof(string) ? "" : Activator.CreateInstance(c.DataType);
                    row.Simulationstyp = (int)Simulationstyp.KOSIM_NACHWEIS;
                    row.IDRechenlauf = 1;
                    row.ID = 10 + typ;
                    row.Bezeichnung = "RWB" + typ;
                    row.TypUeberlauf = typ;
                    ds.RegenwasserbehandlungBestand.AddRegenwasserbehandlungBestandRow(row);
                }
                var pdf = new PDFManager(manager);
                pdf.SetReportsEnabled(ref ds, Simulationstyp.KOSIM_NACHWEIS, 1);
                System.Data.DataView sections = pdf.CreateReportDataView("Alle", Simulationstyp.KOSIM_NACHWEIS, false);
                foreach (System.Data.DataRowView section in sections)
                    section["Anzeigen"] = (string)section["Name"] == "Regenwasserbehandlung_PDF";
                manager.Format = ProcessManager.Formattyp.PDF;
                manager.Filename = folder.File("liste.pdf");
                // opening the written file in a viewer fails here and is reported in a message box
                PartsJobsTests.WhenShown<System.Windows.Forms.Form>(f => f.Close(), f => f.GetType().Name.Contains("MessageBox"));
                pdf.Write((int)Simulationstyp.KOSIM_NACHWEIS, 1, sections, false, false, DateTime.Now, false, 0, "", "", "", "", "", "", "", "", "", false);
                // the PDF's text as poppler's pdftotext (a dependency of the PDF printer, printer-driver-cups-pdf) reads it
                var text = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + folder.File("liste.pdf") + "\" -")
                    { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
                Assert.Matches(@"RWB0 .* TypBodenfilter +TyBodenfilterFFB\n[\s\S]*RWB1 .* TypBodenfilter +TyBodenfilterDFB\n", text);
            }
        }
    }
}

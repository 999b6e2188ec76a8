using System.IO;
using System.Linq;
using System.Text;
using Evdania.IO;
using Xunit;

namespace Evdania.Tests.Gesim
{
    /// <summary>
    /// The command-line simulation GesimCLI.exe on a two-day plant run (data/gesim: gespar, plant file, inflow file).
    /// </summary>
    public class GesimCliTests
    {
        [Fact]
        public void RunOnFolderWritesReportAndCsvWithComputedValues()
        {
            using (var folder = new TestFolder("gesim"))
            {
                var (exitCode, output) = TestFolder.Run("GesimCLI.exe", "\"" + folder.Path + "\"");

                Assert.True(exitCode == 0, output);
                string report = File.ReadAllText(folder.File("ergebnis.gls"));
                Assert.StartsWith("EVDANIA GESIM 7.6", report);
                Assert.Contains("FEHLERMELDUNGEN UND WARNUNGEN", report);

                // the .csv as the result import reads it
                double[] zulauf = null, ablauf = null;
                using (var csv = new CSVReader(folder.File("ergebnis.csv"), Encoding.UTF8))
                {
                    Assert.Equal("EVDANIA GESIM 7.6", csv.ReadString());
                    while (csv.NextLine() && csv.ReadString() != "TROCKENWETTERFRACHTEN") { }
                    csv.NextLine();
                    csv.NextLine();
                    Assert.Equal("Zulauf", csv.ReadString());
                    zulauf = Enumerable.Range(0, 8).Select(i => csv.ReadDouble()).ToArray();
                    csv.NextLine();
                    Assert.Equal("Ablauf", csv.ReadString());
                    ablauf = Enumerable.Range(0, 8).Select(i => csv.ReadDouble()).ToArray();
                }
                // dry-weather inflow as given in the inflow file (ANTEIL 100 %)
                Assert.Equal(2592.0, zulauf[0], 1);
                Assert.Equal(599.62, zulauf[1], 1);
                // the plant passes the water on and removes most of the BOD and COD
                Assert.Equal(zulauf[0], ablauf[0], 1);
                Assert.InRange(ablauf[1], 0.1, zulauf[1] * 0.2);
                Assert.InRange(ablauf[2], 0.1, zulauf[2] * 0.2);
            }
        }

        [Fact]
        public void WithoutFolderPrintsUsageAndExitsWith5()
        {
            var (exitCode, output) = TestFolder.Run("GesimCLI.exe", "");

            Assert.Equal(5, exitCode);
            Assert.Contains("GesimCLI.exe <Verzeichnis", output);
        }

        [Fact]
        public void MissingInflowFileFailsWithExitCode1AndWritesNoResult()
        {
            using (var folder = new TestFolder("gesim"))
            {
                File.Delete(folder.File("zufluss.lfd"));

                var (exitCode, _) = TestFolder.Run("GesimCLI.exe", "\"" + folder.Path + "\"");

                Assert.Equal(1, exitCode);
                Assert.False(File.Exists(folder.File("ergebnis.csv")));
            }
        }
    }
}
